namespace CreteLib {
	/// <summary>
	/// ノードの種類を表します。
	/// </summary>
	public enum NodeType {
		/// <summary>開始タグと終了タグを持つ(または持ちうる)要素</summary>
		Tag,
		/// <summary>「&lt;x /&gt;」のように自身で閉じている要素</summary>
		SelfComplete,
		/// <summary>テキスト</summary>
		Text
	}
}
