using MelveTec.DBBase;
using MelveTec.WebSysModule;

namespace MelveTec.RuleLib
{
    /// <summary>
    /// 规则库中动态生成缓存Dll的类
    /// </summary>
    public class DynamicCompile : BaseDynamicCompile
    {
        /// <summary>
        /// 构造函数，初始化代码对象
        /// </summary>
        /// <param name="code"></param>
        public DynamicCompile(string code)
            :base(code)
        {
            //初始化相关成员方法
            CreateInstance(null);
        }

        /// <summary>
        /// 构造函数,通过Dll字节流加载程序集
        /// </summary>
        /// <param name="assemblyCon">Dll字节流</param>
        public DynamicCompile(byte[] assemblyCon)
            :base(assemblyCon)
        {
            //初始化相关成员方法
            CreateInstance(null);
        }

        /// <summary>
        /// 添加事前，事后规则使用
        /// </summary>
        /// <param name="paraNameValuelst"></param>
        /// <returns></returns>
        public object InvokeMain(NameValuePair paraNameValuelst) 
        {
            // The pair list is wrapped as the single element of an object array, so the rule's
            // main entry gets one argument and the call binds to the object[] overload rather than
            // back into this method.
            object[] objParams = new object[] { paraNameValuelst };
            return InvokeMain(objParams);
        }
    }
}
