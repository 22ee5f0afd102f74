using System;
using System.Runtime.InteropServices;

namespace MelveTec.RuleLib
{
	/// <summary>
	/// 规则库中操作的接口类
	/// </summary>
    [ComVisible(true)]
    [Guid("9A41D378-0932-4d7f-A582-4F1BC0E605AF")]
	public interface IEvalExpress
	{
        /// <summary>
        /// 规则计算调用,paraNameValuelst:规则执行参数名值对,RuleID:规则ID
        /// </summary>
        [DispId(1)]   
		object Eval(NameValuePair paraNameValuelst,int RuleID);

        /// <summary>
        /// 是否有错误消息
        /// </summary>
        [DispId(3)]   
        bool HaveError
		{
			// COM callers bind by these dispatch ids; 2 is unused, and renumbering any id breaks
			// late-bound clients.
			get;
		}

        /// <summary>
        /// 错误消息
        /// </summary>
        [DispId(4)]   
        string ErrorMessage
		{
			// Read-only over COM, so callers can read the message but never set or clear it.
			get;
		}

        /// <summary>
        /// 编译代码
        /// </summary>
        [DispId(5)]   
        string Compile(string code);
	}
}
