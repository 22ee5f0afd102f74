/*
 * Runs a rule written as C# source or supplied as compiled assembly bytes. The source constructor
 * keeps the code, so each InvokeMain compiles it again and replaces the stored bytes; the byte
 * constructor skips compiling. Either way, the bytes go to a RemoteInvoke, which receives the
 * parameter pair as the only argument of its main call. AssamblyByte exposes the compiled bytes so
 * a caller can store them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.IO;
using System.Globalization;
using RaltetecEbp.Commons.DynamicLang;

namespace MelveTec.RuleLib
{
    public class DynamicCSharpRule:IDisposable
    {
        string m_Code;
        byte[] m_Assambly;
        public byte[] AssamblyByte
        {
            get
            {
                return m_Assambly;
            }
        }

        public DynamicCSharpRule(string code)
        {
             m_Code=code;
        }

        public DynamicCSharpRule(byte[] assemblyCon)
        {
            m_Assambly = assemblyCon;
        }
        public  object InvokeMain(NameValuePair paraNameValuelst)
        {
            // Non-empty source is always compiled, even if bytes are already present. With neither
            // source nor bytes, InvokeMain returns null instead of throwing.
            if (!String.IsNullOrEmpty(m_Code))
            {
                m_Assambly = CompilerCSharpCode(m_Code);
            }
            if (m_Assambly == null)
                return null;
            using (var invoker = new RemoteInvoke(m_Assambly))
            {

                return invoker.InvokeMain(new object[] { paraNameValuelst });
            }
        }

        public static byte[] CompilerCSharpCode(string CSCode)
        {
            
             List<string> ReferencedAssemblies = new List<string>();

             // An optional first line such as //DllImport:a.dll,b.dll lists extra references. The
             // text between the 12-character prefix and the first newline is split on commas, so
             // that line must end in a newline; otherwise Substring gets a negative length and
             // throws.
             if (CSCode.StartsWith("//DllImport:"))
             {
                string assPath= System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath ?? "")+"\\";
                char[] arrTrim = new char[3] { '\r', ' ', '\t' };
                string importLine = CSCode.Substring(12, CSCode.IndexOf('\n') - 12);
                string[] dllNames = importLine.Split(',');
                for (int ii = 0; ii < dllNames.Length; ii++)
                {
                    string dllName = dllNames[ii];
                    if (dllName.Length == 0)
                    {
                        continue;
                    }
                    // Each name is trimmed and upper-cased, then looked up in the application base
                    // directory plus its private bin path. If no file exists there, the bare name
                    // is kept, and repeated names are added once.
                    string dll = dllName.Trim(arrTrim).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    string aDir = assPath.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                    string apath = aDir + dll;
                    string reference = System.IO.File.Exists(apath) ? apath : dll;
                    if (ReferencedAssemblies.Contains(reference) == false)
                        ReferencedAssemblies.Add(reference);
                }
            }
            try
            {
                return CSharpCompiler.Compile(CSCode, ReferencedAssemblies.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
            
        }
    }

}
