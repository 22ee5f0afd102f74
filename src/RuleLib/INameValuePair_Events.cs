using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// NameValuePair的COM事件接口，该类不触发事件
    /// </summary>
    [Guid("1DF50261-2CBF-48EC-B245-A13F88A3DEAB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface INameValuePair_Events
    {
    }
}
