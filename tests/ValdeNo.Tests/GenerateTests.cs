/*
 * Checks name generation, import filtering and the saved-list store against the real classes;
 * tests run one at a time because they share Sys_Func statics and the XML store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdeNo.Tests
{
    public class GenerateTests
    {
        [Fact]
        public void CheckRulMixesBuiltInSavedAndFixedTextOverEndings()
        {
            new MyXmlHelper().CreateOrUpdateNode("我的字典t", new[] { "x", "y" });
            new MyXmlHelper().DelItem("我的字典无");

            // 10 digits × 2 words × 2 endings gives 40, and the deleted list adds nothing; the
            // order shows the endings vary fastest, then the saved words, then the digits.
            List<string> names = new CreateDomain { Rul = "{数字}{我的字典t}ab{我的字典无}", Domains = new[] { ".com", ".cn" } }.CheckRul();

            Assert.Equal(10 * 2 * 2, names.Count);
            Assert.Equal(new[] { "0xab.com", "0xab.cn", "0yab.com", "0yab.cn", "1xab.com" }, names.Take(5));
            Assert.Equal("9yab.cn", names.Last());
            Assert.Equal(26, new CreateDomain { Rul = "{字母}", Domains = new[] { ".com" } }.CheckRul().Count);
            // A braced name that is neither built in nor saved throws rather than being kept as
            // text.
            Assert.Throws<KeyNotFoundException>(() => new CreateDomain { Rul = "{未知}", Domains = new[] { ".com" } }.CheckRul());
        }

        [Fact]
        public void ImportKeepsTrimmedLinesThatAreNamesUnderAChosenFullEnding()
        {
            Sys_Func.AllDomainSuffix = new List<string> { ".com", ".cn" };
            ImportCreateDomain import = new ImportCreateDomain();
            string[] lines = { "  example.com ", "example.com.cn", "Example.com" };

            // As Import_Click does for each line of the file.
            Assert.Equal(new[] { "example.com" }, lines.Select(l => l.Trim()).Where(l => import.IsDomain(l) && Sys_Func.InDomainSuffix(l)));
        }

        [Fact]
        public void SavedListsAreCreatedReplacedByNameInAnyCaseCountedAndDeleted()
        {
            MyXmlHelper xml = new MyXmlHelper();
            xml.CreateOrUpdateNode("我的字典Abc", new[] { "a", "b", "c" });
            // Names are matched in any case: Abc is read back as abc with 3 words, and saving aBC
            // replaces it, keeping the newest spelling.
            Assert.Equal(3, new MyDictionary { Dic = "{我的字典abc}" }.GetMyDicCount(0));

            xml.CreateOrUpdateNode("我的字典aBC", new[] { "d" });

            Assert.Single(xml.GetAllNodeName(true), n => n.Equals("我的字典abc", StringComparison.OrdinalIgnoreCase));
            Assert.Contains(xml.GetAllNodeName(), m => m.Display == "我的字典aBC" && m.Value == "{我的字典aBC}");
            Assert.Equal(new[] { "d" }, xml.GetAllItem("我的字典ABC"));
            Assert.Equal(new[] { "d" }, new MyDictionary { Dic = "{我的字典abc}" }.GetMyDicItems());

            // A second delete finds nothing and gives false; a missing list then reads as null
            // items and a count of 0.
            Assert.True(xml.DelItem("我的字典abc"));
            Assert.False(xml.DelItem("我的字典abc"));
            Assert.Null(xml.GetAllItem("我的字典abc"));
            Assert.Equal(0, new MyDictionary { Dic = "{我的字典abc}" }.GetMyDicCount(0));
        }
    }
}
