using System.Collections.Generic;

namespace CreteLib {
	/// <summary>
	/// ノードのリストを表すクラスです。
	/// </summary>
	public class HtmlNodeList : List<HtmlNode> {
	}
}
