/*
 * Checks that FlowRuleList reports an index past its end with the OutOfRange text from the
 * library's Resource resources. It also checks that NameValuePair stores values by name, gives
 * null for an unknown name and throws on an empty name.
 */
using System;
using System.Resources;
using Xunit;

namespace MelveTec.RuleLib.Tests
{
    public class CollectionTests
    {
        [Fact]
        public void FlowRuleList_IndexPastTheEndThrowsTheResourceMessage()
        {
            string outOfRange = new ResourceManager("MelveTec.RuleLib.Resource", typeof(FlowRuleList).Assembly).GetString("OutOfRange");
            FlowRuleList list = new FlowRuleList();
            list.Add(new FlowRuleStru());

            Assert.False(string.IsNullOrEmpty(outOfRange));
            // With one item, index 1 is past the end; the message only has to start with the
            // resource text.
            Assert.StartsWith(outOfRange, Assert.Throws<ArgumentOutOfRangeException>(() => list[1]).Message);
            Assert.StartsWith(outOfRange, Assert.Throws<ArgumentOutOfRangeException>(() => list.Remove(1)).Message);
        }

        [Fact]
        public void NameValuePair_KeepsValuesByName()
        {
            NameValuePair para = new NameValuePair();
            para.Add("ID0", "5");
            para["ID0"] = "6";
            para.Add("UserID", "admin");

            Assert.Equal(2, para.Count);
            Assert.Equal("6", para["ID0"]);
            Assert.Null(para["CaseNo"]);
            Assert.True(para.ContainsKey("UserID"));
            Assert.False(para.ContainsKey(""));
            // Remove returns 0 when the name was present.
            Assert.Equal(0, para.Remove("UserID"));
            Assert.False(para.ContainsKey("UserID"));
            Assert.Throws<ArgumentNullException>(() => para[""]);
            Assert.Throws<ArgumentNullException>(() => para.Add("", "x"));
        }
    }
}
