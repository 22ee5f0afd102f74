using System;
using System.Runtime.InteropServices;
using RaltetecEbp.QuickDataBase;


namespace MelveTec.RuleLib
{
    /// <summary>
    /// 表达式控制接口
    /// </summary>
    [Guid("8E68A281-1A58-423b-A653-01EA0A9629D0")]
    [ComVisible(true)]
   public interface IFlowRuleCtrl
   {
       /// <summary>
       /// 添加规则
       /// </summary>
       /// <param name="newRule"></param>
       /// <returns></returns>
       [DispId(1)]
       int AddRule(FlowRuleStru newRule);

       /// <summary>
       /// 删除规则
       /// </summary>
       /// <param name="RuleID"></param>
       /// <returns></returns>
       [DispId(2)]
       bool DeleteRule(int RuleID);

       /// <summary>
       /// 修改规则
       /// </summary>
       /// <param name="CurRule"></param>
       /// <returns></returns>
       [DispId(3)]
       bool UpdateRule(FlowRuleStru CurRule);

       /// <summary>
       /// 获取规则
       /// </summary>
       /// <param name="RuleID"></param>
       /// <returns></returns>
        [DispId(4)]
       FlowRuleStru GetRule(int RuleID);

       /// <summary>
       /// 获取所有的规则
       /// </summary>
       /// <returns></returns>
        [DispId(5)]
       FlowRuleList GetAllRule();

        /// <summary>
        /// DispIds form the late-bound COM contract, so changing them breaks existing clients.
        /// Although Init is numbered last, clients must call it first.
        /// </summary>
        [DispId(6)]
        void Init(IDataBaseHandler handler);
   }
}
