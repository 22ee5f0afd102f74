/*
 * Tests expression rules against an 订单 table that the constructor creates and fills before each
 * test. It covers $ parameter substitution, the GetTblFloatValue and GetTblValue lookups, a bare
 * select judged by whether it returns rows, and how quoted parameter values are bound. It also
 * covers an unbalanced bracket and the Eval2, DynamicExpress.Evaluate and EvaluateConstString
 * entry points.
 */
using RaltetecEbp.QuickDataBase.Adapter;
using Xunit;

namespace MelveTec.RuleLib.Tests
{
    public class ExpressionRuleTests : RuleDatabase
    {
        public ExpressionRuleTests()
        {
            m_Handler.ExecuteNonQuery("create table 订单 (编号 INTEGER, 金额 REAL, 客户 TEXT)");
            // Row 1 holds 150.5 for 张三 and row 2 holds 50.0 for 李四, so the amounts fall on either
            // side of the 100 threshold used below.
            ParameterizedSQL ps = m_Handler.DbAdapter.AdaptSQLAnonymousParams("insert into 订单 values (?, ?, ?), (?, ?, ?)", new object[] { 1, 150.5, "张三", 2, 50.0, "李四" });
            m_Handler.ExecuteNonQuery(ps.SQL, ps.Parameters);
        }

        [Fact]
        public void Eval_ExpressionRuleLooksUpTheTableByID0()
        {
            // ID0 "1" gives 150.5 > 100, true; "2" gives 50.0 > 100, false; "3" matches no row.
            int id = AddRule("GetTblFloatValue(\"金额\",\"订单\",\"编号=$ID0\") > 100", 2);
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.Equal(true, eval.Eval(Para("ID0", "1"), id));
            Assert.Equal(false, eval.Eval(Para("ID0", "2"), id));
            // 无记录时按0.0计算
            Assert.Equal(false, eval.Eval(Para("ID0", "3"), id));
            Assert.False(eval.HaveError);
        }

        [Fact]
        public void Eval_ReplacesCaseNoAndUserIDInATextLookUp()
        {
            // The lookup sits inside single quotes, so it is compared as text with the substituted
            // $UserID; row 2's customer is 李四, so the first call is true and 张三 is false.
            int id = AddRule("'GetTblValue(\"客户\",\"订单\",\"编号=$CaseNo\")' = '$UserID'", 2);
            NameValuePair para = Para("CaseNo", "2");
            para.Add("UserID", "李四");

            Assert.Equal(true, new EvalExpress(m_Handler).Eval(para, id));
            para["UserID"] = "张三";
            Assert.Equal(false, new EvalExpress(m_Handler).Eval(para, id));
        }

        [Fact]
        public void Eval_BareSelectAnswersFromItsRowCount()
        {
            // ID0 "2" returns a row, so the result is true; "9" returns none, so it is false.
            int id = AddRule("select 编号 from 订单 where 编号 = $ID0", 2);
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.Equal(true, eval.Eval(Para("ID0", "2"), id));
            Assert.Equal(false, eval.Eval(Para("ID0", "9"), id));
        }

        [Fact]
        public void Eval_BindsTheParametersInTheSQLOfALookUpAndABareSelect()
        {
            int lookUp = AddRule("GetTblFloatValue(\"金额\",\"订单\",\"客户 = '$UserID'\") > 10", 2);
            int select = AddRule("select 编号 from 订单 where 客户 = '$UserID'", 2);
            int likeLookUp = AddRule("GetTblFloatValue(\"金额\",\"订单\",\"客户 like '$UserID%'\") > 10", 2);
            int likeSelect = AddRule("select 编号 from 订单 where 客户 like '$UserID%'", 2);
            EvalExpress eval = new EvalExpress(m_Handler);

            // 李四 owns row 2, whose 50.0 exceeds 10.
            Assert.Equal(true, eval.Eval(Para("UserID", "李四"), lookUp));
            Assert.Equal(true, eval.Eval(Para("UserID", "李四"), select));
            // 含引号的参数值作为SQL参数传入，不改变SQL
            Assert.Equal(false, eval.Eval(Para("UserID", "O'Neil"), lookUp));
            Assert.Equal(false, eval.Eval(Para("UserID", "O'Neil"), select));
            Assert.False(eval.HaveError);
            // 较长字符串常量中的参数替换为值，值中的单引号加倍
            Assert.Equal(true, eval.Eval(Para("UserID", "李"), likeLookUp));
            Assert.Equal(true, eval.Eval(Para("UserID", "李"), likeSelect));
            // 李' is written into the literal as 李'', giving the pattern 李''%, which 李四 does not
            // match.
            Assert.Equal(false, eval.Eval(Para("UserID", "李'"), likeLookUp));
            Assert.Equal(false, eval.Eval(Para("UserID", "李'"), likeSelect));
            Assert.False(eval.HaveError);
        }

        [Fact]
        public void Eval_UnbalancedBracketReportsTheError()
        {
            // The GetTblValue call never closes its bracket, so Eval returns null and sets the
            // error.
            int id = AddRule("GetTblValue(\"客户\",\"订单\",\"编号=1\" = 'x'", 2);
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.Null(eval.Eval(Para("ID0", "1"), id));
            Assert.True(eval.HaveError);
            Assert.Contains("未找到表达式匹配的右括号", eval.ErrorMessage);
        }

        [Fact]
        public void Eval2AndDynamicExpress_EvaluateAnExpressionString()
        {
            // Row 1 gives 150.5 * 2 = 301, which is true.
            Assert.Equal(true, new EvalExpress(m_Handler).Eval2(Para("ID0", "1"), "GetTblFloatValue(\"金额\",\"订单\",\"编号=$ID0\") * 2 = 301"));
            // Evaluate returns the expression text with the lookup replaced by its value, not the
            // evaluated result.
            Assert.Equal("150.5 > 100", new DynamicExpress(m_Handler).Evaluate("GetTblValue(\"金额\",\"订单\",\"编号=1\") > 100", new System.Collections.Hashtable()));
            // EvaluateConstString is static and uses no database: ((1+2)*3) equals 9.
            Assert.Equal(true, DynamicExpress.EvaluateConstString("((1+2)*3) = 9"));
        }
    }
}
