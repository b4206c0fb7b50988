namespace CreteLib {
	/// <summary>
	/// テキストノードを表すクラスです。
	/// </summary>
	public class HtmlTextNode : HtmlNode {
		//Fields

		private string _text;//テキスト

		/// <summary>
		/// クラスの新しいインスタンスを生成します。
		/// </summary>
		/// <param name="text">テキスト(実体参照は書かれたまま)</param>
		public HtmlTextNode(string text) {
			_text = text;
			NodeType = NodeType.Text;
		}

		//Properties

		/// <summary>
		/// テキストを取得、または設定します。
		/// </summary>
		public string Text {
			get { return _text; }
			set { _text = value; }
		}
	}
}
