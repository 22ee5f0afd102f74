/*
 * Gives each test its own temporary SQLite file, creates FLOWRULE from FLOWRULE.sql in the output
 * directory, and hands the handler to FlowRuleCtrl.Init. Helpers add rules and read single columns
 * straight from the table, and Dispose removes the file.
 */
using System;
using System.IO;
using RaltetecEbp.QuickDataBase;
using RaltetecEbp.QuickDataBase.Adapter;

namespace MelveTec.RuleLib.Tests
{
    /// <summary>
    /// 每个测试自己的SQLite文件，表FLOWRULE由FLOWRULE.sql生成
    /// </summary>
    public abstract class RuleDatabase : IDisposable
    {
        /// <summary>
        /// The GUID in N format is 32 hex digits, giving each test instance a distinct file name.
        /// </summary>
        readonly string m_File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

        protected readonly IDataBaseHandler m_Handler;

        protected readonly FlowRuleCtrl m_Ctrl = new FlowRuleCtrl();

        protected RuleDatabase()
        {
            m_Handler = new SqliteDataBaseHandler("Data Source=" + m_File);
            m_Handler.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "FLOWRULE.sql")));
            // Init runs after the script, so the controller starts with the table already created.
            m_Ctrl.Init(m_Handler);
        }

        protected int AddRule(string content, int ruleType)
        {
            FlowRuleStru rule = new FlowRuleStru();
            rule.Name = "规则";
            rule.Content = content;
            rule.RuleType = ruleType;
            return m_Ctrl.AddRule(rule);
        }

        protected object StoredField(int id, string column)
        {
            // Only the ID is passed as a ? parameter; the column name goes into the SQL text as
            // given.
            ParameterizedSQL ps = m_Handler.DbAdapter.AdaptSQLAnonymousParams("select " + column + " from FLOWRULE where 规则ID = ?", new object[] { id });
            return m_Handler.ExecuteScalar(ps.SQL, ps.Parameters);
        }

        protected static NameValuePair Para(string name, string value)
        {
            NameValuePair para = new NameValuePair();
            para.Add(name, value);
            return para;
        }

        public void Dispose()
        {
            File.Delete(m_File);
        }
    }
}
