/*
 * Tests the main window's jobs through the classes it calls, using the shared statics directly.
 * Generation expands a rule's placeholders with CreateDomain, and a user dictionary saved through
 * MyXmlHelper can be used as one of them. Import checks names with ImportCreateDomain and
 * Sys_Func. Result tests first lay out grid rows with StandInTests.ShowRows, then pass batches of
 * WhoisMode to SetItemsDataSource.set and read the rows and the Sys_Func counters back.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ValdeNo.Tests
{
    /// <summary>
    /// The main window's jobs, through the classes it calls: generation, dictionaries, import and
    /// result counting.
    /// </summary>
    public class MainWindowJobTests
    {
        [Fact]
        public void GenerationExpandsWordsLiteralsAndAUserDictionaryOverTheEndings()
        {
            // Saved as DictionaryEdit saves it.
            Assert.True(new MyXmlHelper().CreateOrUpdateNode("我的字典-颜色", new[] { "red", "blue" }));

            // The rule mixes literal text, the {数字} placeholder and a saved dictionary. The test
            // expects every combination to be crossed with every ending.
            CreateDomain cd = new CreateDomain { Rul = "go{数字}{我的字典-颜色}", Domains = new[] { ".com", ".中国" } };
            List<string> names = cd.CheckRul();

            // Expected order, with the digit outermost, then the word, then the ending:
            // go0red.com, go0red.中国, go0blue.com, and so on. That makes 10 × 2 × 2 = 40 names, and
            // Assert.Equal compares them in order.
            List<string> expected = new List<string>();
            foreach (string digit in "0123456789".Select(c => c.ToString()))
            {
                foreach (string color in new[] { "red", "blue" })
                {
                    expected.Add("go" + digit + color + ".com");
                    expected.Add("go" + digit + color + ".中国");
                }
            }
            Assert.Equal(expected, names);
            // {字母} on its own with one ending is expected to give 26 names.
            Assert.Equal(26, new CreateDomain { Rul = "{字母}", Domains = new[] { ".com" } }.CheckRul().Count);
            // A placeholder that names no saved dictionary is expected to throw instead of
            // yielding nothing.
            Assert.Throws<KeyNotFoundException>(() => new CreateDomain { Rul = "go{没有}", Domains = new[] { ".com" } }.CheckRul());
            // Removes the saved dictionary so it is not present in later runs.
            new MyXmlHelper().DelItem("我的字典-颜色");
        }

        [Fact]
        public void DictionariesAreSavedReplacedListedAndDeleted()
        {
            MyXmlHelper xml = new MyXmlHelper();
            // Clears any copy left by an earlier run. Deleting a name that is not there just
            // returns false, as the final check shows.
            xml.DelItem("我的字典-水果");
            Assert.True(xml.CreateOrUpdateNode("我的字典-水果", new[] { "apple", "pear" }));
            // Saving under an existing name replaces the word list instead of adding to it, so
            // only "plum" remains.
            Assert.True(xml.CreateOrUpdateNode("我的字典-水果", new[] { "plum" }));

            Assert.Equal(new[] { "plum" }, xml.GetAllItem("我的字典-水果"));
            // With true, GetAllNodeName lists plain names. Without it, it lists modes whose Value
            // is the name in braces, the form a generation rule uses.
            Assert.Single(xml.GetAllNodeName(true), n => n == "我的字典-水果");
            MyDictionaryMode listed = Assert.Single(xml.GetAllNodeName(), m => m.Display == "我的字典-水果");
            Assert.Equal("{我的字典-水果}", listed.Value);
            // Counts the one-word dictionary through its rule token.
            Assert.Equal(1, new MyDictionary { Dic = listed.Value }.GetMyDicCount(0));

            Assert.True(xml.DelItem("我的字典-水果"));
            // A missing dictionary gives null, not an empty list.
            Assert.Null(xml.GetAllItem("我的字典-水果"));
            Assert.False(xml.DelItem("我的字典-水果"));
            Assert.False(Sys_Func.InputTextValidate("水果 list"));
        }

        [Fact]
        public void ImportAcceptsOnlyDomainsWithAnOfferedEnding()
        {
            ImportCreateDomain icd = new ImportCreateDomain();
            // InDomainSuffix only accepts endings in this list, which the test sets because it is
            // shared state.
            Sys_Func.AllDomainSuffix = new List<string> { ".com", ".中国" };

            Assert.True(icd.IsDomain("abc-1.com") && Sys_Func.InDomainSuffix("abc-1.com"));
            Assert.True(icd.IsDomain("中文.中国") && Sys_Func.InDomainSuffix("中文.中国"));
            Assert.False(Sys_Func.InDomainSuffix("abc.org"));
            // The last label decides, so ".com.cn" fails even though ".com" is offered.
            Assert.False(Sys_Func.InDomainSuffix("abc.com.cn"));
            // IsDomain is expected to reject a name without a dot, an underscore, a one-letter
            // ending and upper-case letters.
            Assert.False(icd.IsDomain("abc"));
            Assert.False(icd.IsDomain("a_b.com"));
            Assert.False(icd.IsDomain("abc.c"));
            Assert.False(icd.IsDomain("ABC.com"));
        }

        [Fact]
        public void ResultsFillTheirRowsAndAFailureTurnedIntoAResultLowersSearchLose()
        {
            StandInTests.ShowRows("a.com", "b.com");
            SetItemsDataSource sids = new SetItemsDataSource();

            // Two failures for the same row, one written in upper case, are expected to leave
            // SearchLose at 1.
            sids.set(new List<WhoisMode> { new WhoisMode { DomainName = "A.com", RegisStatus = "查询失败" } });
            sids.set(new List<WhoisMode> { new WhoisMode { DomainName = "a.com", RegisStatus = "查询失败" } });
            Assert.Equal(1, Sys_Func.SearchLose);

            // A name with no row, like a reply's ASCII form of a Chinese name, leaves the rest of
            // the batch to fill its rows.
            sids.set(new List<WhoisMode> { new WhoisMode { DomainName = "xn--fiq228c.com", RegisStatus = "已经注册" }, new WhoisMode { DomainName = "a.com", RegisStatus = "未注册" }, new WhoisMode { DomainName = "b.com", RegisStatus = "已经注册", SponsoringRegistrar = "R", DnsNameServer = "ns1.b.com ns2.b.com" } });
            // The later 未注册 result for a.com replaces its failure, so SearchLose drops back to 0.
            Assert.Equal(0, Sys_Func.SearchLose);
            Assert.Equal(1, Sys_Func.NoRegDomain);
            Assert.Equal(1, Sys_Func.RegedDomain);
            // This is the progress count after all five results sent to this layout.
            Assert.Equal(4, Sys_Func.WhoisModeGetSerinfoProg);
            Assert.Equal("未注册", DataSource.items[0].RegisStatus);
            Assert.Equal("R", DataSource.items[1].SponsoringRegistrar);
            Assert.Equal("ns1.b.com ns2.b.com", DataSource.items[1].DnsNameServer);
        }

        [Fact]
        public void AResultFarDownTheGridReachesItsRow()
        {
            // Two hundred rows; the result must reach index 150 through DomainKeyID.
            StandInTests.ShowRows(Enumerable.Range(0, 200).Select(i => "n" + i + ".com").ToArray());
            new SetItemsDataSource().set(new List<WhoisMode> { new WhoisMode { DomainName = "n150.com", RegisStatus = "已经注册" } });
            Assert.Equal("已经注册", DataSource.items[150].RegisStatus);
            Assert.Equal(1, Sys_Func.RegedDomain);
        }
    }
}
