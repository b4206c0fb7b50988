/*
 * Tests the HtmlDocument parser through GetNodesByTagName. Each test loads a string with Load,
 * then checks the matching nodes' InnerText, attribute indexer, ParentNode and NodeType. The cases
 * cover comments, text-only elements, upper-case names, a stray end tag, unquoted and empty
 * attributes, a missing match and null input.
 */
using System;
using System.Linq;
using CreteLib;
using Xunit;

namespace BSFdown.Tests
{
    public class HtmlDocumentTests
    {
        private static HtmlDocument Load(string html)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);
            return doc;
        }

        [Fact]
        public void TitleTextIsReadBehindAMetaAndTextElementsKeepTheirContent()
        {
            // The title inside the comment must not count, so Assert.Single sees only the real
            // one. The lookup uses "TITLE" against lower-case markup, so tag names match without
            // regard to case.
            HtmlDocument doc = Load("<!DOCTYPE html><!-- <title>no</title> --><HTML><head><meta charset=\"utf-8\">"
                + "<title>A &amp; <b>B</b></title><script>if (a < b) { x = '</div>'; }</script></head></html>");

            HtmlNode title = Assert.Single(doc.GetNodesByTagName("TITLE"));
            Assert.Equal("A &amp; <b>B</b>", title.InnerText);
            Assert.Equal("head", title.ParentNode.TagName);
            // The '</div>' and the '<' inside the script do not end or open anything.
            Assert.Equal("if (a < b) { x = '</div>'; }", doc.GetNodesByTagName("script")[0].InnerText);
            Assert.Empty(doc.GetNodesByTagName("b"));
        }

        [Fact]
        public void LinksAreFoundAtAnyDepthInOrderWithTheirAttributesUnquoted()
        {
            HtmlDocument doc = Load("<div><p><a href=\"one.html\" class='x y'>1</a></span></p>"
                + "<a HREF=two.html download><img src=\"i.png\"/></a></div><a href=three.html>3</a>");

            HtmlNodeList links = doc.GetNodesByTagName("a");
            Assert.Equal(new[] { "one.html", "two.html", "three.html" }, links.Select(a => a["href"]));
            Assert.Equal("x y", links[0]["class"]);
            Assert.Equal("", links[1]["download"]);
            Assert.Equal("div", links[1].ParentNode.TagName);
            Assert.Null(links[2].ParentNode.TagName);
            HtmlNode img = links[1].ChildNodes[0];
            Assert.Equal(NodeType.SelfComplete, img.NodeType);
            Assert.Equal("<img/>", links[1].InnerText);
        }

        [Fact]
        public void NoMatchGivesAnEmptyListAndNullHtmlIsRefused()
        {
            Assert.Empty(Load("<p>text</p>").GetNodesByTagName("title"));
            Assert.Throws<ArgumentNullException>(() => new HtmlDocument().LoadHtml(null));
        }
    }
}
