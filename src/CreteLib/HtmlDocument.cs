/*
 * Parses an HTML string in one forward pass into a tree of HtmlNode objects under an unnamed root,
 * and finds elements by tag name with a depth-first walk. LoadHtml keeps a current parent. Text
 * between tags becomes text children. A start tag becomes the new parent unless it is void or
 * self-closed. An end tag pops back to the nearest open element with that name. Comments and
 * declarations are skipped. The contents of title, script and style are kept as one raw text
 * child.
 */
using System;
using System.Collections.Generic;

namespace CreteLib {
	/// <summary>
	/// HTML文書を解析し、ノードの木として保持するクラスです。
	/// </summary>
	public class HtmlDocument {
		//Fields

		private HtmlNode _root;//文書全体を子に持つノード

		/// <summary>子を持たない要素(空要素)の名前</summary>
		private static readonly string[] VoidElements = {
			"meta", "link", "img", "br", "hr", "input", "base", "area", "param", "col", "embed", "source", "wbr"
		};

		/// <summary>中身をタグとして解析せず、テキストのまま保持する要素の名前</summary>
		private static readonly string[] TextElements = { "title", "script", "style" };

		/// <summary>
		/// クラスの新しいインスタンスを生成します。
		/// </summary>
		public HtmlDocument() {
			_root = new HtmlNode();
		}

		//Methods

		/// <summary>
		/// HTML文字列を読み込みます。
		/// </summary>
		/// <param name="html">HTML文字列</param>
		public void LoadHtml(string html) {
			if (html == null) {
				throw new ArgumentNullException("html");
			}
			// Each call discards the earlier tree. An empty string leaves the root with no
			// children.
			_root = new HtmlNode();
			HtmlNode current = _root;
			int pos = 0;
			while (pos < html.Length) {
				int lt = html.IndexOf('<', pos);
				if (lt < 0) {
					AddText(current, html.Substring(pos));
					break;
				}
				AddText(current, html.Substring(pos, lt - pos));
				pos = lt;

				// The comment test must come before the generic '<!' test, or '<!--' would end at
				// the first '>' instead of at '-->'.
				if (string.CompareOrdinal(html, pos, "<!--", 0, 4) == 0) {
					//コメントは読み飛ばす
					pos = SkipPast(html, pos + 4, "-->");
				} else if (pos + 1 < html.Length && (html[pos + 1] == '!' || html[pos + 1] == '?')) {
					//<!DOCTYPE ...> などは読み飛ばす
					pos = SkipPast(html, pos + 2, ">");
				} else if (pos + 1 < html.Length && html[pos + 1] == '/') {
					//終了タグ：同じ名前の開いている要素のうち一番近いものを閉じる
					int end = SkipPast(html, pos + 2, ">");
					// For '</p >' the slice after '</' is 'p >', and TrimEnd followed by Trim
					// gives 'p'.
					string name = html.Substring(pos + 2, end - pos - 2).TrimEnd('>').Trim();
					// An end tag with no matching open ancestor is ignored and current stays put.
					// A match also closes any unclosed elements inside it.
					for (HtmlNode node = current; node != _root; node = node.ParentNode) {
						if (string.Equals(node.TagName, name, StringComparison.OrdinalIgnoreCase)) {
							current = node.ParentNode;
							break;
						}
					}
					pos = end;
				} else if (pos + 1 < html.Length && char.IsLetter(html[pos + 1])) {
					HtmlNode node = new HtmlNode();
					pos = ReadTag(html, pos + 1, node);
					node.ParentNode = current;
					current.ChildNodes.Add(node);
					if (node.NodeType == NodeType.SelfComplete || Contains(VoidElements, node.TagName)) {
						continue;
					}
					if (Contains(TextElements, node.TagName)) {
						//終了タグまでをテキストとして保持する
						int close = html.IndexOf("</" + node.TagName, pos, StringComparison.OrdinalIgnoreCase);
						if (close < 0) {
							close = html.Length;
						}
						AddText(node, html.Substring(pos, close - pos));
						pos = SkipPast(html, close, ">");
						continue;
					}
					current = node;
				} else {
					//タグではない「<」はテキストとして扱う
					AddText(current, "<");
					pos++;
				}
			}
		}

		/// <summary>
		/// 指定したタグ名の要素を、文書内の出現順にすべて取得します。
		/// </summary>
		/// <param name="name">タグ名(大文字小文字の区別はしない)</param>
		/// <returns>見つかった要素のリスト(無い場合は空のリスト)</returns>
		public HtmlNodeList GetNodesByTagName(string name) {
			HtmlNodeList list = new HtmlNodeList();
			Collect(_root, name, list);
			return list;
		}

		//Private methods

		private static void Collect(HtmlNode parent, string name, HtmlNodeList list) {
			foreach (HtmlNode node in parent.ChildNodes) {
				if (node.NodeType != NodeType.Text) {
					if (string.Equals(node.TagName, name, StringComparison.OrdinalIgnoreCase)) {
						list.Add(node);
					}
					Collect(node, name, list);
				}
			}
		}

		/// <summary>
		/// タグ名と属性を読み込み、タグの直後の位置を返します。
		/// </summary>
		private static int ReadTag(string html, int pos, HtmlNode node) {
			// The name runs up to whitespace, '>' or '/', so '<br/>' yields 'br'. Case is kept as
			// written.
			int start = pos;
			while (pos < html.Length && !char.IsWhiteSpace(html[pos]) && html[pos] != '>' && html[pos] != '/') {
				pos++;
			}
			node.TagName = html.Substring(start, pos - start);
			node.NodeType = NodeType.Tag;
			while (pos < html.Length) {
				char c = html[pos];
				if (char.IsWhiteSpace(c)) {
					pos++;
				} else if (c == '>') {
					return pos + 1;
				} else if (c == '/') {
					pos++;
					if (pos < html.Length && html[pos] == '>') {
						node.NodeType = NodeType.SelfComplete;
						return pos + 1;
					}
				} else {
					//属性名
					start = pos;
					while (pos < html.Length && !char.IsWhiteSpace(html[pos]) && html[pos] != '=' && html[pos] != '>' && html[pos] != '/') {
						pos++;
					}
					string attrName = html.Substring(start, pos - start);
					string attrValue = "";
					// Looks ahead past whitespace for '=' without moving pos. A bare 'checked'
					// gets an empty value, and 'a = "b"' still pairs.
					int next = pos;
					while (next < html.Length && char.IsWhiteSpace(html[next])) {
						next++;
					}
					if (next < html.Length && html[next] == '=') {
						//属性値(引用符は外す)
						pos = next + 1;
						while (pos < html.Length && char.IsWhiteSpace(html[pos])) {
							pos++;
						}
						if (pos < html.Length && (html[pos] == '"' || html[pos] == '\'')) {
							// An unterminated quote takes the rest of the input as the value, and
							// pos is clamped to the length.
							int close = html.IndexOf(html[pos], pos + 1);
							if (close < 0) {
								close = html.Length;
							}
							attrValue = html.Substring(pos + 1, close - pos - 1);
							pos = Math.Min(close + 1, html.Length);
						} else {
							start = pos;
							while (pos < html.Length && !char.IsWhiteSpace(html[pos]) && html[pos] != '>') {
								pos++;
							}
							attrValue = html.Substring(start, pos - start);
						}
					}
					// If an attribute name repeats, the first value is kept.
					if (!node.Attributes.ContainsKey(attrName)) {
						node.Attributes.Add(attrName, attrValue);
					}
				}
			}
			return pos;
		}

		private static void AddText(HtmlNode parent, string text) {
			if (text.Length > 0) {
				HtmlTextNode node = new HtmlTextNode(text);
				node.ParentNode = parent;
				parent.ChildNodes.Add(node);
			}
		}

		/// <summary>
		/// 指定した文字列の直後の位置を返します。見つからない場合は末尾を返します。
		/// </summary>
		private static int SkipPast(string html, int pos, string token) {
			// Clamping keeps IndexOf in range when an offset such as pos + 4 passes the end. A
			// missing token consumes the rest of the input.
			int index = html.IndexOf(token, Math.Min(pos, html.Length), StringComparison.Ordinal);
			return index < 0 ? html.Length : index + token.Length;
		}

		private static bool Contains(string[] names, string name) {
			foreach (string s in names) {
				if (s.Equals(name, StringComparison.OrdinalIgnoreCase)) {
					return true;
				}
			}
			return false;
		}
	}
}
