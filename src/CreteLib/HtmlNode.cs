/*
 * Holds one parsed HTML node: its tag name, node type, a link to its parent, a list of child nodes
 * and an attribute dictionary, all set from outside through properties. The string indexer reads
 * attributes without regard to case. InnerText builds text from the node's direct children only.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace CreteLib {
	/// <summary>
	/// HTMLに定義されている個々のノードを表すクラスです。
	/// </summary>
	public class HtmlNode {
		//Fields

		private string _tagName;//タグ名
		private NodeType _nodeType;//ノードタイプ
		private HtmlNodeList _childNodes;//子ノードリスト
		private HtmlNode _parentNode;//親ノード
		private Dictionary<string, string> _attributes;//属性

		/// <summary>
		/// クラスの新しいインスタンスを生成します。
		/// </summary>
		public HtmlNode() {
			// The child list and attribute dictionary are created up front, so ChildNodes,
			// Attributes and the indexer work on a new node with no null checks. The tag name and
			// parent start as null.
			_childNodes = new HtmlNodeList();
			_attributes = new Dictionary<string, string>();
		}

		//Indexers

		/// <summary>
		/// 指定した属性名の値を取得します。(aタグならhrefやクラス名など）
		/// </summary>
		/// <param name="name">属性名(大文字小文字の区別はしない)</param>
		public string this[string name] {
			get {
				// This scans every key rather than using a dictionary lookup, so a key stored as
				// "HREF" still matches "href". The first matching key wins. When nothing matches,
				// the result is null, which callers test for.
				foreach (string key in _attributes.Keys) {
					if (key.Equals(name, StringComparison.OrdinalIgnoreCase)) {
						return _attributes[key];
					}
				}
				return null;
			}
		}

		//Properties

		/// <summary>
		/// 属性を取得、または設定します。
		/// </summary>
		public Dictionary<string, string> Attributes {
			get { return _attributes; }
			set { _attributes = value; }
		}

		/// <summary>
		/// 子ノードリストを取得、または設定します。
		/// </summary>
		public HtmlNodeList ChildNodes {
			get { return _childNodes; }
			set { _childNodes = value; }
		}

		/// <summary>
		/// 内部テキストを取得します。
		/// </summary>
		public string InnerText {
			get {
				StringBuilder builder = new StringBuilder();
				// Only direct children are read. A text child adds its text, a self-completing
				// child adds "<name/>", and a tag child with no children adds "<name>". A tag
				// child that has children adds nothing, so deeper text is lost. Example: children
				// text "a", then <b> holding "x", then a self-completing br, give "a<br/>".
				if (NodeType == NodeType.Tag) {
					foreach (HtmlNode node in ChildNodes) {
						if (node is HtmlTextNode) {
							builder.Append((node as HtmlTextNode).Text);
						} else if (node.NodeType == NodeType.SelfComplete) {
							builder.Append(string.Format("<{0}/>", node.TagName));
						} else if (node.NodeType == NodeType.Tag && node.ChildNodes.Count == 0) {
							builder.Append(string.Format("<{0}>", node.TagName));
						}
					}
				} else if (NodeType == NodeType.Text) {
					// A node typed Text must be an HtmlTextNode instance, because the as-cast
					// gives null otherwise. Any other node type returns an empty string.
					builder.Append((this as HtmlTextNode).Text);
				}
				return builder.ToString();
			}
		}

		/// <summary>
		/// 親ノードを取得、または設定します。
		/// </summary>
		public HtmlNode ParentNode {
			get { return _parentNode; }
			set { _parentNode = value; }
		}

		/// <summary>
		/// ノードタイプを取得、または設定します。
		/// </summary>
		public NodeType NodeType {
			get { return _nodeType; }
			set { _nodeType = value; }
		}

		/// <summary>
		/// タグ名を取得、または設定します。
		/// </summary>
		public string TagName {
			get { return _tagName; }
			set { _tagName = value; }
		}
	}
}
