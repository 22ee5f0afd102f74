/*
 * Opens a SQLite rule store and runs the FLOWRULE.sql script that sits beside the program. It then
 * adds one expression rule and one C# code rule through FlowRuleCtrl and prints what GetAllRule
 * returns. Finally it evaluates both rules with an ID0 parameter through EvalExpress and prints
 * ErrorMessage if HaveError is set.
 */
using System;
using System.IO;
using MelveTec.RuleLib;
using RaltetecEbp.QuickDataBase;

namespace MelveTec.RuleLibExample
{
    /// <summary>
    /// 示例：承担工作流宿主的部分，用法 RuleLibExample [SQLite文件] [ID0]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The first argument is the SQLite file, defaulting to rules.db; the second is the ID0
            // value passed to both rules, defaulting to "1".
            string dbFile = args.Length > 0 ? args[0] : "rules.db";
            string id0 = args.Length > 1 ? args[1] : "1";

            IDataBaseHandler handler = new SqliteDataBaseHandler("Data Source=" + dbFile);
            // The script is read from AppContext.BaseDirectory, not the working directory, so
            // FLOWRULE.sql must be deployed beside the executable; it runs on every start before
            // the controller is initialised.
            handler.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "FLOWRULE.sql")));

            FlowRuleCtrl ctrl = new FlowRuleCtrl();
            // The controller and the EvalExpress below share this handler, so the rules added here
            // are the ones evaluated.
            ctrl.Init(handler);

            FlowRuleStru expressRule = new FlowRuleStru();
            expressRule.Name = "ID0大于100";
            // $ID0 is replaced by the ID0 parameter when evaluated: with the default "1" this
            // becomes 1 > 100, which is false.
            expressRule.Content = "$ID0 > 100";
            expressRule.RuleType = 2;
            int expressID = ctrl.AddRule(expressRule);

            FlowRuleStru codeRule = new FlowRuleStru();
            codeRule.Name = "ID0乘以10";
            codeRule.Content = "using MelveTec.RuleLib;\n"
                + "public class Rule\n"
                + "{\n"
                + "    public static object Main(NameValuePair para)\n"
                + "    {\n"
                + "        return int.Parse(para[\"ID0\"]) * 10;\n"
                + "    }\n"
                + "}\n";
            codeRule.RuleType = 0;
            int codeID = ctrl.AddRule(codeRule);

            foreach (FlowRuleStru rule in ctrl.GetAllRule())
            {
                // Only the first line of Content is printed, so the code rule shows just its using
                // line.
                Console.WriteLine("规则 " + rule.ID + ": " + rule.Name + " | " + rule.Content.Split('\n')[0]);
            }

            NameValuePair para = new NameValuePair();
            para.Add("ID0", id0);
            EvalExpress eval = new EvalExpress(handler);
            Console.WriteLine("表达式规则 " + expressID + " 的结果: " + eval.Eval(para, expressID));
            Console.WriteLine("C#规则 " + codeID + " 的结果: " + eval.Eval(para, codeID));
            if (eval.HaveError)
                Console.WriteLine(eval.ErrorMessage);
        }
    }
}
