/*
 * Turns a rule expression into constant XPath text by running embedded database lookups and
 * substituting parameters. Evaluate stores the parameter table in a field, then expands every
 * GetTblValue(...) call and then every GetTblFloatValue(...) call into the scalar it reads. Next
 * it turns an expression that starts with SELECT into a row-count comparison, and finally replaces
 * $CaseNo, $ID0 and $UserID with their values. All lookup SQL passes through AdaptSQLParams, which
 * reads that same stored table, so it works only after Evaluate has set it. EvalExpress then hands
 * the resulting text to EvaluateConstString.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Xml.XPath;
using RaltetecEbp.QuickDataBase;
using System.Data;
using System.Text.RegularExpressions;
using RaltetecEbp.QuickDataBase.Adapter;

namespace MelveTec.RuleLib
{
   public class DynamicExpress
    {

        /// <summary>
        /// EvalExpress puts this before each parameter name, so an input named CaseNo is keyed as
        /// $CaseNo.
        /// </summary>
        public const string ParameterHead="$";
       
        public const string GetTblValFunName = "GetTblValue";

        public const string GetTblFloatValFunName = "GetTblFloatValue";

        IDataBaseHandler m_handler;

        /// <summary>
        /// Set by Evaluate and read by AdaptSQLParams during the same call; all Evaluate calls on
        /// one instance share it.
        /// </summary>
        Hashtable m_ParamValueList;
       public DynamicExpress(IDataBaseHandler handler)
       {
           m_handler = handler;
       }

       /// <summary>
       /// 执行动态表达式
       /// </summary>
       /// <param name="strExpress"></param>
       /// <param name="ParamValueList">传入表达式的参数集合</param>
       /// <returns></returns>
       public string Evaluate(string strExpress,Hashtable ParamValueList)
       {
           if (String.IsNullOrEmpty(strExpress))
               return strExpress;
           
           //SQL中的参数以SQL参数传入，其余的参数最后替换为具体值
           m_ParamValueList = ParamValueList;

           // Example with $ID0=7: GetTblFloatValue("AMT","T","ID='$ID0'")>100 runs SELECT AMT FROM
           // T WHERE ID=? with "7" bound and becomes, for instance, 250>100, or 0.0>100 when the
           // scalar is empty.
           strExpress = EvaluateGetValue(strExpress, GetTblValFunName);

           strExpress = EvaluateGetValue(strExpress, GetTblFloatValFunName);

           // The whole expression must start with SELECT (checked after trimming and
           // upper-casing). It is run and replaced by a row count compared with zero; for example,
           // 3 rows give 3>0, which XPath evaluates to true.
           strExpress = EvaluatePureSQLVal(strExpress);

           strExpress = ReplaceVariable(strExpress, ParamValueList);

           return strExpress;
       }

       /// <summary>
       ///  返回常量XPath表达式的值，如(((1+2) * 3) =9)
       /// </summary>
       /// <param name="strExpress"></param>
       /// <returns></returns>
       public static object EvaluateConstString(string strExpress)
       {
           XmlDocument doc = new XmlDocument();
           XPathNavigator nav = doc.CreateNavigator();
           return nav.Evaluate(strExpress);
       }

        /// <summary>
       /// 将参数替换为具体值
       /// </summary>
       /// <param name="strExpress"></param>
       /// <param name="paramValueList"></param>
       /// <returns></returns>
       string ReplaceVariable(string strExpress,Hashtable paramValueList)
       {
           // Only these three names are substituted here; any other $ key in the table stays as
           // literal text.
           string  strCaseNo = "$CaseNo", strId0 = "$ID0", strUserId = "$UserID";

           // paramValueList must not be null, even when it is empty, because ContainsKey is called
           // on it.
           if (strExpress == null)
               return "";

           if (paramValueList.ContainsKey(strCaseNo))
               strExpress = strExpress.Replace(strCaseNo, Convert.ToString(paramValueList[strCaseNo]));

           if (paramValueList.ContainsKey(strId0))
               strExpress = strExpress.Replace(strId0, Convert.ToString(paramValueList[strId0]));

           if (paramValueList.ContainsKey(strUserId))
               strExpress = strExpress.Replace(strUserId, Convert.ToString(paramValueList[strUserId]));

           return strExpress;
       }

       /// <summary>
       /// 动态执行SQL表达式为true 则返回true 否则为false
       /// </summary>
       /// <param name="strExpress"></param>
       /// <returns></returns>
       string EvaluatePureSQLVal(string strExpress)
       {

           if (String.IsNullOrEmpty(strExpress))
               return "0";

           string strTmp = strExpress.ToUpper().Trim();
           if (strTmp.StartsWith("SELECT"))
           {
               ParameterizedSQL ps = AdaptSQLParams(strExpress);
               DataSet ds = m_handler.ExecuteQuery(ps.SQL, ps.Parameters);
               if (ds != null && ds.Tables[0] != null)
               {
                   return ds.Tables[0].Rows.Count.ToString()+">0";
               }
           }
           // When the query yields no DataSet, or the text is not a SELECT, the expression passes
           // through unchanged.
           return strExpress;
          
       }

        /// <summary>
       /// 将所有的指定关键字 的表达式全部替换为SQL运行结果
       /// </summary>
       /// <param name="strExpress"></param>
       /// <param name="KeyWords"></param>
       /// <returns></returns>
        string EvaluateGetValue(string strExpress,string KeyWords)
        {
           // The loop runs until the keyword no longer appears. Replace swaps every identical copy
           // of the call at once, so repeated identical calls cost one query.
           int offset =strExpress.IndexOf(KeyWords);
           
            int leftParanIndex,rightParanIndex;
            while (offset!=-1)
            {
                // The search for ( starts after the keyword, so spaces before the bracket are
                // allowed; a missing bracket throws.
                leftParanIndex = strExpress.IndexOf("(", offset + KeyWords.Length);
                if (leftParanIndex == -1)
                    throw new ArgumentException("未找到表达式左括号");

                //根据成对出现规则找右侧括号处
                rightParanIndex = FindPairChar(strExpress, leftParanIndex, '(', ')');

                if (rightParanIndex == -1)
                    throw new ArgumentException("未找到表达式匹配的右括号");
                // strFun runs from the first letter of the keyword to its matching ), for example
                // GetTblValue("A","T","").
                string strFun = strExpress.Substring(offset, rightParanIndex - offset + 1);

                string strFunVal= GetFunctionValue(strFun, KeyWords);

                strExpress =  strExpress.Replace(strFun, strFunVal);

                offset=strExpress.IndexOf(KeyWords);
            }
            return strExpress;
        }

        /*字段值, 	表名, 	条件*/
        string GetFunctionValue(string strExpress, string KeyWords)
        {
                // Keeps the text between the first ( and the last character, which is taken to be
                // ). With the quote character as both left and right, FindPairChar returns the
                // next quote after the opening one, so an argument cannot itself contain a double
                // quote.
                string strTmp = strExpress.Substring(strExpress.IndexOf("(") + 1);

                strTmp = strTmp.Substring(0, strTmp.Length - 1);
                //取得字段名
                int pos1 = strTmp.IndexOf("\"");
                int pos2 = FindPairChar(strTmp, pos1, '\"', '\"');
                //取得表名
                int pos3 = strTmp.IndexOf("\"", pos2 + 1);
                int pos4 = FindPairChar(strTmp, pos3, '\"', '\"');

                int pos5 = strTmp.IndexOf("\"", pos4 + 1);
                int pos6 = FindPairChar(strTmp, pos5, '\"', '\"');

                // Reached with pos6 > 0 when the third quoted argument is closed; commas between
                // the arguments are not checked. An empty condition "" produces SQL without a
                // WHERE clause.
                if (pos6 > 0)
                {
                    string strFieldName = strTmp.Substring(pos1 + 1, pos2 - (pos1 + 1));

                    string strTableName = strTmp.Substring(pos3 + 1, pos4 - (pos3 + 1));

                    string strWhere = strTmp.Substring(pos5 + 1, pos6 - (pos5 + 1));

                    string result = GetTblValue(strFieldName, strTableName, strWhere);
                    // This is the only difference for GetTblFloatValue: an empty result becomes
                    // 0.0, so the numeric comparison still parses.
                    if (GetTblFloatValFunName == KeyWords)
                    {

                        if (null == result || result.Length == 0)
                            result = "0.0";

                    }
                    return result;
                }
                throw new ArgumentException("无效的参数个数");
       }

       /*字段值, 	表名, 	条件*/
        string GetTblValue(string FieldName, string tblNme, string Where)
        {
            // Field, table and condition are inserted as written. Only the $CaseNo, $ID0 and
            // $UserID markers are then turned into parameters.
            string strSQL = "SELECT " + FieldName + " FROM " + tblNme;
            if (!String.IsNullOrEmpty(Where))
                strSQL += " WHERE " + Where;
            ParameterizedSQL ps = AdaptSQLParams(strSQL);
            object val = m_handler.ExecuteScalar(ps.SQL, ps.Parameters);
            if (val==null|| val==System.DBNull.Value)
            {
                return String.Empty;
            }
           string strVal=val.ToString();
            // A byte array prints as its type name, which marks binary results; these are decoded
            // with the system default code page.
            if( strVal=="System.Byte[]")
            {
                return Encoding.Default.GetString((byte[])val);
            }

            return strVal;
        }

        /// <summary>
        /// 将SQL中的参数（连同两侧的单引号）替换为SQL参数，参数值不拼入SQL；
        /// 位于较长字符串常量中的参数替换为具体值，值中的单引号加倍
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        ParameterizedSQL AdaptSQLParams(string strSQL)
        {
            // The alternatives are tried left to right at each position: a quoted lone variable
            // such as '$ID0' (group 1), any other quoted literal, or a bare variable. Example with
            // $ID0=7: ID='$ID0' and ID=$ID0 both become ID=? with "7" bound, while NAME='a$ID0b'
            // stays inline as NAME='a7b'. Keys missing from the table keep their original text.
            const string strVariable = @"\$(?:CaseNo|ID0|UserID)";
            ArrayList values = new ArrayList();
            strSQL = Regex.Replace(strSQL, "'(" + strVariable + ")'|'[^']*'|" + strVariable, match =>
            {
                if (match.Value.StartsWith("'") && !match.Groups[1].Success)
                    return Regex.Replace(match.Value, strVariable, m => m_ParamValueList.ContainsKey(m.Value) ? Convert.ToString(m_ParamValueList[m.Value]).Replace("'", "''") : m.Value);
                string strName = match.Groups[1].Success ? match.Groups[1].Value : match.Value;
                if (!m_ParamValueList.ContainsKey(strName))
                    return match.Value;
                // Values are collected in the same left-to-right order as the ? markers this
                // replacement emits, always as strings.
                values.Add(Convert.ToString(m_ParamValueList[strName]));
                return "?";
            });
            return m_handler.DbAdapter.AdaptSQLAnonymousParams(strSQL, values.ToArray());
        }



        /// <summary>
        /// 寻找匹配的配对字符
        /// 比如
        /// Abs(Div(Add(m,n),2)*((a+b)))
        /// 查找第一个的开始括号至结束括号处
        /// </summary>
        /// <param name="express"></param>
        /// <param name="startIndex"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        int FindPairChar(string express, int startIndex, char left, char right)
        {
            // startIndex must not be -1, or IndexOf throws. The count starts at 1 for the bracket
            // found at or after startIndex, and right is tested before left, so when both are the
            // same character the next occurrence closes the pair.
            int leftIndex= express.IndexOf(left, startIndex);
            int pairCount = 1;
            // startIndex 及之前的字符串认为是合格的

            for (int ii = leftIndex + 1; ii < express.Length; ii++)
            {
                char cp = express[ii];
                if (cp == right)
                {
                    pairCount--;
                }
                else if (cp == left)
                {
                    pairCount++;
                }
                if (pairCount == 0)
                    return ii;
            }
            return -1;
        }


    }
}
