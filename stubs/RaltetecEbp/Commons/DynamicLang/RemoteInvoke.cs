// 替代品：外部框架 RaltetecEbp.Commons.DynamicLang 的远程调用类，在可卸载的 AssemblyLoadContext 中加载规则程序集。
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace RaltetecEbp.Commons.DynamicLang
{
    /// <summary>
    /// 在独立的加载上下文中调用程序集的Main方法，Dispose时卸载
    /// </summary>
    public class RemoteInvoke : IDisposable
    {
        AssemblyLoadContext m_Context;

        Assembly m_Assembly;

        /// <summary>
        /// 构造函数，加载程序集字节
        /// </summary>
        /// <param name="assembly">程序集字节</param>
        public RemoteInvoke(byte[] assembly)
        {
            m_Context = new AssemblyLoadContext(null, true);
            // 规则引用的程序集不在框架与程序依赖中时，按程序集名在程序目录中查找
            m_Context.Resolving += (context, name) =>
            {
                string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return File.Exists(path) ? context.LoadFromAssemblyPath(path) : null;
            };
            using (MemoryStream stream = new MemoryStream(assembly))
            {
                m_Assembly = m_Context.LoadFromStream(stream);
            }
        }

        /// <summary>
        /// 调用规则类的公共Main方法
        /// </summary>
        /// <param name="args">Main的参数</param>
        /// <returns>Main的返回值</returns>
        public object InvokeMain(object[] args)
        {
            foreach (Type type in m_Assembly.GetExportedTypes())
            {
                MethodInfo main = type.GetMethod("Main", BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                if (main != null)
                    return main.Invoke(main.IsStatic ? null : Activator.CreateInstance(type), args);
            }
            throw new MissingMethodException("程序集中未找到公共的Main方法");
        }

        /// <summary>
        /// 卸载程序集
        /// </summary>
        public void Dispose()
        {
            m_Context.Unload();
        }
    }
}
