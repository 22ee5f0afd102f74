/*
 * Checks FlowRuleCtrl's add, read, list, update and delete against the empty FLOWRULE table that
 * RuleDatabase builds for each test. xUnit constructs a new test class instance for every test, so
 * IDs start at 1 each time and no rows carry over. Rules are built with NewRule, then read back
 * through the controller or, for ISCOMPILE, straight from the table via StoredField.
 */
using Xunit;

namespace MelveTec.RuleLib.Tests
{
    public class FlowRuleCtrlTests : RuleDatabase
    {
        /// <summary>
        /// Every rule built here gets RuleType 2, so a test that needs another type must overwrite
        /// it, as the UpdateRule test does.
        /// </summary>
        static FlowRuleStru NewRule(string name, string content, string describe, string parameters)
        {
            FlowRuleStru rule = new FlowRuleStru();
            rule.Name = name;
            rule.Content = content;
            rule.Describe = describe;
            rule.Parameters = parameters;
            rule.RuleType = 2;
            return rule;
        }

        [Fact]
        public void AddRule_ReturnsTheNewID()
        {
            Assert.Equal(1, m_Ctrl.AddRule(NewRule("a", "1 > 0", "", "")));
            Assert.Equal(2, m_Ctrl.AddRule(NewRule("b", "1 > 0", "", "")));
            // RuleType is stored in the ISCOMPILE column and comes back from the table as the
            // string "2".
            Assert.Equal("2", StoredField(2, "ISCOMPILE"));
        }

        [Fact]
        public void GetRule_ReadsTheStoredFieldsAndGivesNullForAnUnknownID()
        {
            int id = m_Ctrl.AddRule(NewRule("审批", "$ID0 > 100", "金额审批", "ID0"));

            FlowRuleStru rule = m_Ctrl.GetRule(id);

            Assert.Equal(id, rule.ID);
            Assert.Equal("审批", rule.Name);
            Assert.Equal("$ID0 > 100", rule.Content);
            Assert.Equal("金额审批", rule.Describe);
            Assert.Equal("ID0", rule.Parameters);
            Assert.Equal(2, rule.RuleType);
            // The next ID was never inserted, so GetRule returns null rather than a rule.
            Assert.Null(m_Ctrl.GetRule(id + 1));
        }

        [Fact]
        public void GetAllRule_ListsEveryRule()
        {
            Assert.Empty(m_Ctrl.GetAllRule());
            m_Ctrl.AddRule(NewRule("a", "1 > 0", "", ""));
            m_Ctrl.AddRule(NewRule("b", "2 > 0", "", ""));

            FlowRuleList list = m_Ctrl.GetAllRule();

            Assert.Equal(2, list.Count);
            // Indexing and enumeration both follow insertion order, a before b.
            Assert.Equal("b", list[1].Name);
            Assert.Equal(2, list[1].RuleType);
            string names = "";
            foreach (FlowRuleStru rule in list)
                names += rule.Name;
            Assert.Equal("ab", names);
        }

        [Fact]
        public void UpdateRule_ChangesTheStoredFields()
        {
            int id = m_Ctrl.AddRule(NewRule("a", "1 > 0", "旧", "x"));
            FlowRuleStru changed = NewRule("b", "2 > 0", "新", "y");
            changed.ID = id;
            // Setting RuleType to 0 shows that the update also writes ISCOMPILE, which is checked
            // below as "0".
            changed.RuleType = 0;

            Assert.True(m_Ctrl.UpdateRule(changed));

            FlowRuleStru rule = m_Ctrl.GetRule(id);
            Assert.Equal("b", rule.Name);
            Assert.Equal("2 > 0", rule.Content);
            Assert.Equal("新", rule.Describe);
            Assert.Equal("y", rule.Parameters);
            Assert.Equal("0", StoredField(id, "ISCOMPILE"));
            Assert.Single(m_Ctrl.GetAllRule());
        }

        [Fact]
        public void DeleteRule_IsTrueOnceThenFalse()
        {
            int id = m_Ctrl.AddRule(NewRule("a", "1 > 0", "", ""));

            Assert.True(m_Ctrl.DeleteRule(id));
            // The row is gone after the first call, so the second delete finds nothing and returns
            // false.
            Assert.False(m_Ctrl.DeleteRule(id));
            Assert.Null(m_Ctrl.GetRule(id));
        }
    }
}
