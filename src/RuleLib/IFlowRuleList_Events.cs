using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// FlowRuleList的COM事件接口，该类不触发事件
    /// </summary>
    [Guid("061E4AD5-E87F-4642-A3CE-6D541B8902DE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IFlowRuleList_Events
    {
    }
}
