using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// 规则结构
    /// </summary>
    [ComVisible(true)]
    [Guid("64B2D8D8-8C3A-4B67-9B7E-B83766076576")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FlowRuleStru : IFlowRuleStru
    {
        #region IFlowRuleStru 成员

        /// <summary>
        /// 规则ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 规则表达式
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string Describe { get; set; }

        /// <summary>
        /// 参数列表
        /// </summary>
        public string Parameters { get; set; }

        #endregion

        /// <summary>
        /// 规则类型，存入ISCOMPILE："0" C#代码，"1" 已编译，"2" 表达式；读取时已编译的规则为0
        /// </summary>
        public int RuleType { get; set; }
    }
}
