using System;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Utility;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// The script holds a decoy company name, the comment markers bracket the company block,
        /// and the pager hrefs carry encoded ampersands.
        /// </summary>
        const string kCompanyPage =
            "<html><head><script type=\"text/javascript\">var x = \"<b>株式会社ダミー</b>\";</script></head>\n" +
            "<body>\n" +
            "<!-- 会社概要 -->\n" +
            "<table class=\"company\">\n" +
            "<tr><th>会社名</th><td>株式会社サンプル商事</td></tr>\n" +
            "<tr><th>所在地</th><td>〒100-0005<br>\n東京都千代田区丸の内1-1-1</td></tr>\n" +
            "<tr><th>電話番号</th><td>03-1234-5678</td></tr>\n" +
            "<tr><th>事業内容</th><td>文具・事務用品の&quot;卸売&quot; &amp; 通信販売</td></tr>\n" +
            "</table>\n" +
            "<!-- /会社概要 -->\n" +
            "<div class=\"pager\"><a href=\"list.php?page=1&amp;area=13\">前の20件</a>\n" +
            "<a href=\"list.php?page=3&amp;area=13\">次の20件</a></div>\n" +
            "</body></html>";

        [Fact]
        public void CaptureAndTrimCutOutBlocksOfAPage()
        {
            Assert.Equal("03-1234-5678", HTMLParser.capture1(kCompanyPage, @"<th>電話番号</th><td>([-0-9]+)</td>"));
            // The upper-case pattern matches only because the option is passed through to the
            // regex.
            Assert.Equal("株式会社サンプル商事",
                HTMLParser.capture1(kCompanyPage, @"<TH>会社名</TH><TD>(.+?)</TD>", RegexOptions.IgnoreCase));
            // No match and a null source both give "".
            Assert.Equal("", HTMLParser.capture1(kCompanyPage, @"<th>FAX</th><td>(.+?)</td>"));
            Assert.Equal("", HTMLParser.capture1(null, "(.+)"));

            // Both markers are left out, the block may span lines, and a missing marker gives "".
            string block = HTMLParser.triming(kCompanyPage, "<!-- 会社概要 -->", "<!-- /会社概要 -->");
            Assert.StartsWith("\n<table class=\"company\">", block);
            Assert.EndsWith("</table>\n", block);
            Assert.Equal("", HTMLParser.triming(kCompanyPage, "<!-- 店舗一覧 -->", "</table>"));
            Assert.Equal("", HTMLParser.triming(kCompanyPage, "<!-- 会社概要 -->", "<!-- 存在しない -->"));
            // ZipCodeGetter's use: the address up to its first digit, half- or full-width.
            Assert.Equal("東京都千代田区丸の内", HTMLParser.triming("東京都千代田区丸の内１－１", "^", "[0-9０-９]"));

            // takeCapture1 returns group 1 and removes the whole match from the source.
            string address = "東京都千代田区丸の内1-1-1（〒100-0005）";
            // The optional brackets sit outside the group but inside the match, so they are
            // removed from the address along with the zip code.
            Assert.Equal("〒100-0005", HTMLParser.takeCapture1(ref address, @"[（\(]?(〒[0-9]{3}-[0-9]{4})[）\)]?"));
            Assert.Equal("東京都千代田区丸の内1-1-1", address);
        }

        [Fact]
        public void TextIsCleanedForCsvOutput()
        {
            string body = HTMLParser.triming(kCompanyPage, "<body>", "</body>");
            // Singleline is needed because the cell spans the newline after its br.
            string addressCell = HTMLParser.capture1(body, @"<th>所在地</th><td>(.+?)</td>", RegexOptions.Singleline);
            // The br and the newline are dropped with no separator, so the zip code runs into the
            // address.
            Assert.Equal("〒100-0005東京都千代田区丸の内1-1-1", HTMLParser.removeTagAndNewline(addressCell));

            string withBreak = addressCell;
            HTMLParser.replaceNewlineTag(ref withBreak);
            // The br becomes "\n" and the existing newline is kept, which gives two.
            Assert.Equal("〒100-0005\n\n東京都千代田区丸の内1-1-1", withBreak);

            string business = HTMLParser.capture1(body, @"<th>事業内容</th><td>(.+?)</td>");
            string decoded = HTMLParser.htmlDecode(business);
            Assert.Equal("文具・事務用品の\"卸売\" & 通信販売", decoded);
            // Double quotes are dropped for CSV; & is kept.
            Assert.Equal("文具・事務用品の卸売 & 通信販売", HTMLParser.removeCsvInvalidCharactor(decoded));
            // Lengths are counted in characters: 5 keeps 文具・事務.
            Assert.Equal("文具・事務", HTMLParser.limitLength(decoded, 5));
            Assert.Equal("短い", HTMLParser.limitLength("短い", 512));

            // Scripts are stripped first; removing tags alone would keep the decoy text of the
            // script body.
            Assert.DoesNotContain("ダミー", HTMLParser.removeTag(HTMLParser.removeScriptTag(kCompanyPage)));
            // Full-width spaces are trimmed as well as ASCII spaces and newlines.
            Assert.Equal("株式会社サンプル", HTMLParser.removeFirstEndSpaceAndNewLineCode(" \n　株式会社サンプル\r\n　"));
            // Full- and half-width brackets are both removed together with what the pattern
            // matches inside them.
            Assert.Equal("全国/東京都/千代田区", HTMLParser.replaceBracket("全国（120件）/東京都(12件)/千代田区", ".*?件", ""));
            Assert.Equal("住所", HTMLParser.removeFirstEndBracket("［住所］"));
        }

        [Fact]
        public void NextPageLinkResolvesAgainstThePage()
        {
            string next = HTMLParser.getLinkUrl(kCompanyPage, "次の.+?件");
            // The href's &amp; is decoded to &.
            Assert.Equal("list.php?page=3&area=13", next);
            // A relative link replaces the last path segment and the query of the page URL; a
            // root-relative link keeps only scheme and host.
            Assert.Equal("http://www.example.co.jp/shop/list.php?page=3&area=13",
                HTMLParser.getAbsoluteURL("http://www.example.co.jp/shop/list.php?page=2", next));
            Assert.Equal("http://www.example.co.jp/top.html",
                HTMLParser.getAbsoluteURL("http://www.example.co.jp/shop/list.php", "/top.html"));
            Assert.Equal("", HTMLParser.getLinkUrl(kCompanyPage, "次へ&gt;&gt;"));
        }

        [Fact]
        public void CandidatesArePickedFromFreeText()
        {
            string contact = "株式会社サンプル商事 人事部\nFAX：03-1234-5679\nTEL：03-1234-5678\n東京都千代田区丸の内1-1-1";
            // The TEL number is chosen even though the FAX line comes first.
            Assert.Equal("03-1234-5678", HTMLParser.getTelCandidate(contact));
            Assert.Equal("東京都千代田区丸の内1-1-1", HTMLParser.getAddressCandidate(contact.Split('\n')));
            // When no line looks like an address, the result is "".
            Assert.Equal("", HTMLParser.getAddressCandidate(new[] { "担当：山田", "受付 9:00～18:00" }));
        }

        [Fact]
        public void ServerReplyBecomesTextDictionary()
        {
            var dic = TextUtl.jsonToDic(
                "{\"Name\":\"山田太郎\",\"Course\":\"standard\",\"Trial\":false,\"RemainGettableNum\":1500,\"OptionSite\":\"楽天,Yahoo\",\"Msg\":null}");
            Assert.Equal("山田太郎", dic["Name"]);
            Assert.False(Convert.ToBoolean(dic["Trial"]));
            Assert.Equal(1500, Convert.ToInt32(dic["RemainGettableNum"]));
            Assert.Equal("楽天,Yahoo", dic["OptionSite"]);
            // A JSON null becomes "", and numbers and booleans become strings that Convert parses
            // back.
            Assert.Equal("", dic["Msg"]);

            Assert.Equal("3,000", TextUtl.convertNumericString(3000));
        }

        [Fact]
        public void RegistryStoresEncryptedNamesAndValues()
        {
            // A fresh key name keeps the test off existing entries; the tree is deleted in
            // finally, and the false argument means no throw if it was never created.
            string guid = Guid.NewGuid().ToString().ToUpper();
            var reg = new RegistryUtl(guid);
            try
            {
                reg.write("UserName", "山田太郎@example.co.jp");
                reg.write("GotNum", 42);
                Assert.Equal("山田太郎@example.co.jp", reg.readString("UserName"));
                Assert.Equal(42, reg.readInt("GotNum"));
                Assert.Equal("", reg.readString("NotWritten"));

                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\{" + guid + @"}\sub"))
                {
                    Assert.DoesNotContain("UserName", key.GetValueNames());
                    // The value name is found by encoding "UserName" again, so encode must give
                    // the same output for the same input.
                    string stored = (string)key.GetValue(TripleDESUtl.encode("UserName"));
                    Assert.NotEqual("山田太郎@example.co.jp", stored);
                    Assert.Equal("山田太郎@example.co.jp", TripleDESUtl.decode(stored));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\{" + guid + "}", false);
            }
        }

        [Fact]
        public void ZipCodeComesFromBundledList()
        {
            Assembly asm = typeof(ZipCodeGetter).Assembly;
            // Rows of the bundled list read as code, prefecture, city, town.
            string kenAll = new ResourceManager("Utility.Properties.Resources", asm).GetString("KEN_ALL");
            Assert.Contains("1000005,東京都,千代田区,丸の内", kenAll);

            // The list loads on a background worker started by the static constructor.
            ZipCodeGetter.init();
            // The private static worker is read by reflection, and lookups are only asserted once
            // it is idle.
            var worker = (System.ComponentModel.BackgroundWorker)typeof(ZipCodeGetter)
                .GetField("m_worker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            DataGetterTests.pump(() => !worker.IsBusy);
            Assert.False(worker.IsBusy);

            Assert.Equal("100-0005", ZipCodeGetter.getZipCode("東京都千代田区丸の内1-9-1"));
            // Full-width digits and 丁目 after the town name still resolve to the town's code.
            Assert.Equal("160-0023", ZipCodeGetter.getZipCode("東京都新宿区西新宿２丁目８－１"));
            // A 〒 prefix is accepted on the zip code.
            Assert.Equal("大阪府大阪市北区梅田", ZipCodeGetter.getAddressFromZipCode("〒530-0001"));
        }
    }
}
