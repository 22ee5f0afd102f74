/*
 * Runs one stored rule by ID and reports failures through HaveError and ErrorMessage rather than
 * by throwing. Eval reads ISCOMPILE from the FLOWRULE row and takes one of three paths: compile
 * the C# source, run it and store the assembly; run the stored assembly; or evaluate the source as
 * a lookup expression through Eval2, DynamicExpress and XPath. Compile and CompileCSharpCode only
 * build source, without running or saving it. Eval and CompileCSharpCode reset the error state
 * when they start, so it always describes the latest of those calls.
 */
using System;
using System.Xml.XPath;
using MelveTec.DataTblCtrlLayer;
using RaltetecEbp.QuickDataBase;
using System.Collections;
using System.Xml.Serialization;
using RaltetecEbp.QuickDataBase.Adapter;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// 执行表达式的类
    /// </summary>
    public class EvalExpress : IEvalExpress
    {
        IDataBaseHandler m_handler;

        bool m_HaveError = false;
        /// <summary>
        /// 是否执行错误
        /// </summary>
        public bool HaveError
        {
            get
            {
                return m_HaveError;
            }
        }
        string m_ErrorMessage;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handler"></param>
        public EvalExpress(IDataBaseHandler handler)
        {
            m_handler = handler;
        }

        /// <summary>
        /// 执行数据表中的表达式 
        /// </summary>
        /// <param name="paraNameValuelst">输入的参数集合</param>
        /// <param name="ruleID">规则ID</param>
        /// <returns></returns>
        public object Eval(NameValuePair paraNameValuelst, int ruleID)
        {
            m_HaveError = false;
            m_ErrorMessage = null;
            try
            {
                FLOWRULE oneRule = new FLOWRULE();
                // Only the key is set; it is the sole value the entity carries into DAO4FLOWRULE
                // for the GetOneField reads.
                oneRule.GuiZeID = ruleID;
                MelveTec.DataTblCtrlLayer.DAO4FLOWRULE dao4rule = new DAO4FLOWRULE(oneRule, m_handler);

                //判断该规则是否已经进行编译 进行编译则直接生成程序集进行调用
                object ret = dao4rule.GetOneField("ISCOMPILE");
                // null, DBNull and "0" all mean the source has not been compiled yet. Any value
                // other than 0, 1 or 2 falls through to return null with no error.
                if (ret == null || ret == System.DBNull.Value||ret.ToString()=="0")
                {
                    dao4rule.ClearExpression();

                    object expression = dao4rule.GetOneField("规则表达式");

                    if (expression != null && expression != System.DBNull.Value)
                    {
                        string expressionStr = expression.ToString();
                        using (DynamicCSharpRule dynaInvoker=new DynamicCSharpRule(expressionStr))
                        {
                            // InvokeMain compiles before running, so AssamblyByte is filled only
                            // after this call. Saving sets ISCOMPILE to 1, which sends later calls
                            // down the assembly path.
                            object obj=dynaInvoker.InvokeMain(paraNameValuelst);

                            //动态编译后 将程序集保存
                            SaveAssemblyToTable(ruleID, dynaInvoker.AssamblyByte);
                            return obj;
                        }
                    }
                }
                else if (ret.ToString() == "1")
                {
                    dao4rule.ClearExpression();

                    object oassembly = dao4rule.GetOneField("ASSEMBLY");


                    if (oassembly != null && oassembly != System.DBNull.Value)
                    {
                        // The cast requires the column value to arrive as a byte[].
                        using (DynamicCSharpRule dynaInvoker = new DynamicCSharpRule((byte[])oassembly))
                        {
                            return dynaInvoker.InvokeMain(paraNameValuelst);
                        }
                    }
                }
                else if (ret.ToString() == "2")
                {
                    dao4rule.ClearExpression();
                    object expression = dao4rule.GetOneField("规则表达式");
                    if (expression != null && expression != System.DBNull.Value)
                    {
                      // Mode 2 never compiles, because the text is an expression, not C#.
                      return Eval2(paraNameValuelst, expression.ToString());
                      
                    }
                }


                // Reached when the needed column is null or the mode is unknown. HaveError stays
                // false, so a null result alone does not signal failure.
                return null;
            }
            catch (Exception ex)
            {

                m_HaveError = true;

                // Exceptions from compiling, invoking, lookups or saving all end up here, so
                // callers check HaveError to tell a failure from a rule that returned null.
                m_ErrorMessage = GetAllErrMsg(ex);

                return null;
            }

        }
        /// <summary>
        /// 执行表达式
        /// </summary>
        /// <param name="strExpress">传入的表达式</param>
        /// <param name="paraNameValuelst">输入的参数集合</param>
        /// <returns></returns>
        public object Eval2(NameValuePair paraNameValuelst,string strExpress)
        {
            // Each key gets the $ prefix, so an input named ID0 is seen as $ID0. Add cannot hit
            // duplicates because the source is itself a Hashtable.
            Hashtable ParamValueList=new Hashtable();

            foreach (string key in paraNameValuelst.NameValue.Keys)
            {
                ParamValueList.Add(DynamicExpress.ParameterHead+key, paraNameValuelst.NameValue[key]);
            }
           
            DynamicExpress dynaExpress = new DynamicExpress(m_handler);

            object result=dynaExpress.Evaluate(strExpress, ParamValueList);
            // Evaluate hands null input straight back, so null text ends here as null; otherwise
            // XPath yields a double, bool or string.
            if (result != null)
            {
                return DynamicExpress.EvaluateConstString(result.ToString());
            }
            return null;
        }
       /// <summary>
       /// 保存程序集内容到数据表中
       /// </summary>
       /// <param name="ruleID"></param>
       /// <param name="assembly"></param>
       /// <returns></returns>
        public bool SaveAssemblyToTable(int ruleID,byte[] assembly)
        {
            // Nothing is written for a null or empty assembly, so ISCOMPILE keeps its value and
            // the rule stays on the compile path.
            if (assembly == null||assembly.Length==0)
                return false;
            // Values are bound in ? order: the assembly first, then ruleID.
            string sql = "update FLOWRULE set ASSEMBLY= ? , ISCOMPILE = 1 where 规则ID = ? ";
            ParameterizedSQL ps = m_handler.DbAdapter.AdaptSQLAnonymousParams(sql, new object[] { assembly, ruleID });
            m_handler.ExecuteNonQuery(ps.SQL,ps.Parameters);
            return true;
        }

        /// <summary>
        /// 编译C#程序
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public byte[] CompileCSharpCode(string code)
        {
            m_HaveError = false;
            m_ErrorMessage = null;
            try
            {
               return DynamicCSharpRule.CompilerCSharpCode(code);
            }
            catch (Exception ex)
            {

                m_HaveError = true;

                m_ErrorMessage = GetAllErrMsg(ex);

                return null;
            }
        }


        /// <summary>
        /// 编译代码，成功返回空字符串，否则返回错误信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string Compile(string code)
        {
            // Failure returns the collected error text, and success returns an empty string.
            if (CompileCSharpCode(code) == null)
                return m_ErrorMessage;
            return "";
        }

        /// <summary>
        /// 获取异常的全部内容
        /// </summary>
        /// <param name="Err"></param>
        /// <returns></returns>
        private static string GetAllErrMsg(Exception Err)
        {
            if (null == Err)
                return "";
            // Recurses through InnerException, appending each level's message, source, stack trace
            // and target site, with the innermost level last.
            string ErrFullText = "\n Err.Message:\n" + Err.Message + "\n Err.Source:\n" + Err.Source
                + "\n Err.StackTrace:\n" + Err.StackTrace + "\n Err.TargetSite:\n" + Err.TargetSite;
            if (null != Err.InnerException)
                ErrFullText = ErrFullText + "\n Err.InnerException :\n" + GetAllErrMsg(Err.InnerException);
            return ErrFullText;
        }
       

    }
}
