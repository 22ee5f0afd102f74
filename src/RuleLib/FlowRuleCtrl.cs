/*
 * Exposes adding, reading, updating and deleting FLOWRULE rows to COM clients, mapping between
 * FlowRuleStru and the FLOWRULE entity. Init must be called with a database handler before any
 * other method, because the parameterless constructor leaves the handler unset. Writes go through
 * DAO4FLOWRULE, while reads use direct SQL. Reads report RuleType as 2 for expression rules and 0
 * for everything else.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using MelveTec.DataTblCtrlLayer;
using RaltetecEbp.QuickDataBase;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach the class only through IFlowRuleCtrl, and
    /// events are raised through IFlowRuleCtrl_Events.
    /// </summary>
    [ComVisible(true)]
    [Guid("52E65688-966B-4505-A728-113FA886BB4F")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFlowRuleCtrl_Events))]
    public class FlowRuleCtrl: IFlowRuleCtrl
    {
        private IDataBaseHandler m_handler;

        public FlowRuleCtrl()
        {

        }
        public void Init(IDataBaseHandler handler)
        {
            m_handler = handler;
        }
        #region IFlowRuleCtrl 成员
        /// <summary>
        /// 添加规则
        /// </summary>
        /// <param name="newRule"></param>
        /// <returns></returns>
        public int AddRule(FlowRuleStru newRule)
        {
            // A new entity starts with GuiZeID 0; the method returns whatever the entity holds
            // after Save.
            FLOWRULE values=new FLOWRULE();
            values.CanShuLieBiao=newRule.Parameters;
            values.GuiZeBiaoDaShi=newRule.Content;
            values.GuiZeMingCheng=newRule.Name;
            values.MiaoShuXinXi=newRule.Describe;
            // RuleType is stored as its decimal text, so 0, 1 or 2 select the run mode that
            // EvalExpress reads.
            values.ISCOMPILE = newRule.RuleType.ToString();

            DAO4FLOWRULE dao=new DAO4FLOWRULE(values,m_handler);
            dao.Save();

            return values.GuiZeID;
        }

        /// <summary>
        /// 删除规则
        /// </summary>
        /// <param name="RuleID"></param>
        /// <returns></returns>
        public bool DeleteRule(int RuleID)
        {
            FLOWRULE entity=new FLOWRULE();
            entity.GuiZeID=RuleID;

            DAO4FLOWRULE dao=new DAO4FLOWRULE(entity,m_handler);

            // Returns true only when Delete returns a positive number.
            int retVal=dao.Delete();

            return retVal>0;
        }

        /// <summary>
        /// 修改规则
        /// </summary>
        /// <param name="CurRule"></param>
        /// <returns></returns>
        public bool UpdateRule(FlowRuleStru CurRule)
        {
            FLOWRULE entity=new FLOWRULE();
            entity.GuiZeID=CurRule.ID;

            DAO4FLOWRULE dao=new DAO4FLOWRULE(entity,m_handler);

            // Loads the stored row first; an unknown ID returns false without writing anything.
            FLOWRULE enBuf=dao.GetOne();
            if (enBuf == null)
                return false;
            enBuf.CanShuLieBiao=CurRule.Parameters;
            enBuf.GuiZeBiaoDaShi=CurRule.Content;

            enBuf.GuiZeMingCheng=CurRule.Name;
            enBuf.MiaoShuXinXi=CurRule.Describe;

            // GetRule hands out 0 for compiled rules, so saving that value sends the next Eval
            // back to compiling the current source.
            enBuf.ISCOMPILE = CurRule.RuleType.ToString();
            dao.SetEntity(enBuf);

            int retVal=dao.Save();

            return retVal>0;
        }


        /// <summary>
        /// 获取规则
        /// </summary>
        /// <param name="RuleID"></param>
        /// <returns></returns>
        public FlowRuleStru GetRule(int RuleID)
        {
            // ASSEMBLY is left out of the column list, so no binary data is read.
            string sql="select 规则ID,规则名称,规则表达式,描述信息,参数列表,ISCOMPILE from FLOWRULE where 规则ID ="+RuleID;

            DataSet ds=m_handler.ExecuteQuery(sql);

            // Only the first row is used, and no row returns null. Null text columns become empty
            // strings, because DBNull.ToString gives an empty string.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow DR = ds.Tables[0].Rows[0];

                FlowRuleStru oneRule = new FlowRuleStru();

                oneRule.ID = Convert.ToInt32(DR["规则ID"]);
                oneRule.Name = DR["规则名称"].ToString();

                oneRule.Content = DR["规则表达式"].ToString();
                oneRule.Describe = DR["描述信息"].ToString();

                oneRule.Parameters = DR["参数列表"].ToString();
                //已编译的规则仍按C#代码返回，修改后重新编译
                oneRule.RuleType = DR["ISCOMPILE"].ToString() == "2" ? 2 : 0;

                return oneRule;
            }
            return null;
        }

        /// <summary>
        /// 获取所有的规则
        /// </summary>
        /// <returns></returns>
        public FlowRuleList GetAllRule()
        {
            // Uses the same column list and mapping as GetRule, over every row. The result is an
            // empty list, never null, when nothing is found.
            string sql = "select 规则ID,规则名称,规则表达式,描述信息,参数列表,ISCOMPILE from FLOWRULE ";

            DataSet ds =m_handler.ExecuteQuery(sql);

            FlowRuleList rList = new FlowRuleList();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow DR in ds.Tables[0].Rows)
                {
                    FlowRuleStru oneRule = new FlowRuleStru();

                    oneRule.ID = Convert.ToInt32(DR["规则ID"]);
                    oneRule.Name= DR["规则名称"].ToString();
                    
                    oneRule.Content = DR["规则表达式"].ToString();
                    oneRule.Describe =DR["描述信息"].ToString();
                   
                    oneRule.Parameters = DR["参数列表"].ToString();
                    oneRule.RuleType = DR["ISCOMPILE"].ToString() == "2" ? 2 : 0;
                    rList.Add(oneRule);
                }
            }

            return rList;
        }
        #endregion
    }
}
