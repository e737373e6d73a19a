using System.Linq;
using HtmlDocument;
using Xunit;

namespace Tests
{
    public class HtmlDocumentTests
    {
        /// <summary>
        /// Quoting styles, an entity, a br and a script holding a td string are mixed, to check
        /// each is parsed rather than matched as text.
        /// </summary>
        const string kPage =
            "<html><body><div id=\"list\">\n" +
            "<table class=\"shop\"><tr><th>店名</th><td><a href='/shop/1'>山田商店</a></td></tr>\n" +
            "<tr><th>住所</th><td>大阪府大阪市北区梅田1-1<br>梅田ビル2F</td></tr></table>\n" +
            "<table class=\"shop\"><tr><th>店名</th><td><a href=\"/shop/2\">佐藤&amp;鈴木</a></td></tr></table>\n" +
            "<script>var t = \"<td>x</td>\";</script></div></body></html>";

        [Fact]
        public void SearchesTagsByAttributeAndReadsTheirText()
        {
            var dom = new HtmlDom(kPage);

            var shops = dom.searchTags("table", "class", "shop");
            Assert.Equal(2, shops.Count);
            var link = shops[1].searchTag("a");
            Assert.Equal("/shop/2", link.tryGetAttribute("href"));
            // A missing attribute reads as "", not null.
            Assert.Equal("", link.tryGetAttribute("title"));
            Assert.Equal("佐藤&鈴木", link.innerPlainText);

            var address = shops[0].searchTags("td")[1];
            // The br splits the cell text into separate lines.
            Assert.Equal(new[] { "大阪府大阪市北区梅田1-1", "梅田ビル2F" }, address.innerPlainTextLines);
            // Script contents are left out of the plain text.
            Assert.DoesNotContain("var t", dom.searchTag("div", "id", "list").innerPlainText);

            // Encoded brackets are text, not markup, and "<br/>" is a br tag.
            var note = new HtmlDom("<td>定休日 &lt;水曜&gt;<br/>祝日営業</td>").searchTag("td");
            Assert.Equal("定休日 <水曜>\n祝日営業", note.innerPlainText);
            Assert.Single(note.searchTags("br"));
        }
    }
}
