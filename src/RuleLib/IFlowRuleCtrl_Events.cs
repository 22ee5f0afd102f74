using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// FlowRuleCtrl的COM事件接口，该类不触发事件
    /// </summary>
    [Guid("77C63A36-0D84-445D-B8F8-0306BD8768F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IFlowRuleCtrl_Events
    {
    }
}
