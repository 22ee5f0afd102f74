/*
 * Tests C# code rules end to end against the test database. It covers compiling a rule and running
 * its Main through EvalExpress.Eval, and reusing the assembly stored in the rule's row. It also
 * covers recompiling after UpdateRule, the //DllImport: reference line, and how compile errors and
 * a missing Main show up through HaveError and ErrorMessage.
 */
using System;
using System.IO;
using System.Reflection;
using RaltetecEbp.QuickDataBase.Adapter;
using Xunit;

namespace MelveTec.RuleLib.Tests
{
    public class CSharpRuleTests : RuleDatabase
    {
        /// <summary>
        /// Main receives the NameValuePair and returns ID0 times ten, so "7" gives 70 and "3" gives
        /// 30.
        /// </summary>
        const string RuleCode = """
            using MelveTec.RuleLib;
            public class Rule
            {
                public static object Main(NameValuePair para)
                {
                    return int.Parse(para["ID0"]) * 10;
                }
            }
            """;

        [Fact]
        public void Eval_CompilesTheCodeAndStoresTheAssembly()
        {
            int id = AddRule(RuleCode, 0);
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.Equal(70, eval.Eval(Para("ID0", "7"), id));
            Assert.False(eval.HaveError);
            Assert.Equal("1", StoredField(id, "ISCOMPILE"));
            Assert.NotEmpty((byte[])StoredField(id, "ASSEMBLY"));
        }

        [Fact]
        public void Eval_RunsACompiledRuleFromTheStoredAssembly()
        {
            int id = AddRule(RuleCode, 0);
            EvalExpress eval = new EvalExpress(m_Handler);
            eval.Eval(Para("ID0", "1"), id);
            // Overwrites the stored source with text that is not C#; the next Eval still returning
            // 30 shows the stored assembly is run rather than the source being compiled again.
            ParameterizedSQL ps = m_Handler.DbAdapter.AdaptSQLAnonymousParams("update FLOWRULE set 规则表达式 = ? where 规则ID = ?", new object[] { "不是代码", id });
            m_Handler.ExecuteNonQuery(ps.SQL, ps.Parameters);

            Assert.Equal(30, eval.Eval(Para("ID0", "3"), id));
            Assert.False(eval.HaveError);

            // 经GetRule与UpdateRule修改代码后重新编译
            FlowRuleStru rule = m_Ctrl.GetRule(id);
            // After UpdateRule changes the source, Eval must use the new code: 3 * 100 = 300.
            rule.Content = RuleCode.Replace("* 10", "* 100");
            Assert.True(m_Ctrl.UpdateRule(rule));
            Assert.Equal(300, eval.Eval(Para("ID0", "3"), id));
        }

        [Fact]
        public void CompileCSharpCode_TakesTheDllImportLine()
        {
            // The reference is written in lower case, so system.xml.dll must be matched regardless
            // of case for XmlDocument to compile.
            string xmlCode = "//DllImport: system.xml.dll\n"
                + "public class Rule { public static object Main() { return new System.Xml.XmlDocument(); } }";
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.NotEmpty(eval.CompileCSharpCode(xmlCode));
            // Through IEvalExpress, Compile returns an empty string on success, while
            // CompileCSharpCode returns the assembly bytes, or null on failure.
            Assert.Equal("", ((IEvalExpress)eval).Compile(RuleCode));
            Assert.False(eval.HaveError);

            Assert.Null(eval.CompileCSharpCode("//DllImport: NoSuch.dll\n" + RuleCode));
            Assert.True(eval.HaveError);
            Assert.Contains("NOSUCH.DLL", eval.ErrorMessage);
        }

        [Fact]
        public void Eval_RunsARuleThatImportsAnAssemblyBesideTheProgram()
        {
            EvalExpress eval = new EvalExpress(m_Handler);
            // Compiles a helper, writes it into the program directory under its own assembly name,
            // and then references it as lower case with a .DLL extension; the fresh EvalExpress on
            // the next assertion runs the same rule again, 10 * 3 = 30.
            byte[] helper = eval.CompileCSharpCode("public static class Helper { public static int Triple(string s) { return int.Parse(s) * 3; } }");
            string helperName = Assembly.Load(helper).GetName().Name;
            File.WriteAllBytes(Path.Combine(AppContext.BaseDirectory, helperName + ".dll"), helper);
            int id = AddRule("//DllImport: " + helperName.ToLowerInvariant() + ".DLL\n"
                + "public class Rule { public static object Main(MelveTec.RuleLib.NameValuePair para) { return Helper.Triple(para[\"ID0\"]); } }", 0);

            Assert.Equal(21, eval.Eval(Para("ID0", "7"), id));
            Assert.Equal(30, new EvalExpress(m_Handler).Eval(Para("ID0", "10"), id));
            Assert.False(eval.HaveError);
        }

        [Fact]
        public void EvalAndCompile_ReportACompileError()
        {
            string badCode = RuleCode.Replace("* 10", "* ten");
            EvalExpress eval = new EvalExpress(m_Handler);

            Assert.Null(eval.Eval(Para("ID0", "1"), AddRule(badCode, 0)));
            Assert.True(eval.HaveError);
            // CS0103 is the C# compiler's error for an unknown name, raised here by "ten".
            Assert.Contains("CS0103", eval.ErrorMessage);
            // ID 1 has to be the rule added above; a failed compile leaves no assembly bytes in
            // its row.
            Assert.Null(StoredField(1, "ASSEMBLY") as byte[]);

            string message = ((IEvalExpress)new EvalExpress(m_Handler)).Compile(badCode);
            Assert.Contains("CS0103", message);
        }

        [Fact]
        public void Eval_ReportsARuleWithoutMain()
        {
            EvalExpress eval = new EvalExpress(m_Handler);

            // The rule's only method is Run, so Eval returns null and the error names Main.
            Assert.Null(eval.Eval(Para("ID0", "1"), AddRule("public class Rule { public static object Run() { return 1; } }", 0)));
            Assert.True(eval.HaveError);
            Assert.Contains("Main", eval.ErrorMessage);
        }
    }
}
