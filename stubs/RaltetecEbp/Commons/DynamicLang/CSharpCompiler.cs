// 替代品：外部框架 RaltetecEbp.Commons.DynamicLang 的C#编译器，交由 Roslyn（Microsoft.CodeAnalysis.CSharp）编译。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;

namespace RaltetecEbp.Commons.DynamicLang
{
    /// <summary>
    /// C#代码编译器
    /// </summary>
    public static class CSharpCompiler
    {
        /// <summary>
        /// 编译C#代码，引用框架与程序已加载的程序集，以及references中的程序集
        /// </summary>
        /// <param name="code">C#代码</param>
        /// <param name="references">程序集路径，或不分大小写的程序集文件名（已加载的或程序目录中的）</param>
        /// <returns>编译生成的程序集字节</returns>
        public static byte[] Compile(string code, string[] references)
        {
            // 文件名(不分大小写) -> 路径
            Dictionary<string, string> assemblies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string framework = (string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES") ?? "";
            IEnumerable<string> loaded = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic && assembly.Location.Length > 0)
                .Select(assembly => assembly.Location);
            foreach (string path in framework.Split(Path.PathSeparator).Concat(loaded))
            {
                if (path.Length > 0)
                    assemblies.TryAdd(Path.GetFileName(path), path);
            }
            foreach (string reference in references)
            {
                if (File.Exists(reference))
                    assemblies[Path.GetFileName(reference)] = reference;
                else if (!assemblies.ContainsKey(reference))
                {
                    // 程序目录中的程序集文件，不分大小写
                    string local = Directory.GetFiles(AppContext.BaseDirectory)
                        .FirstOrDefault(file => String.Equals(Path.GetFileName(file), reference, StringComparison.OrdinalIgnoreCase));
                    if (local == null)
                        throw new FileNotFoundException("未找到引用的程序集: " + reference, reference);
                    assemblies[Path.GetFileName(local)] = local;
                }
            }

            CSharpCompilation compilation = CSharpCompilation.Create(
                "DynamicRule" + Guid.NewGuid().ToString("N"),
                new[] { CSharpSyntaxTree.ParseText(code) },
                assemblies.Values.Select(path => MetadataReference.CreateFromFile(path)),
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            using (MemoryStream stream = new MemoryStream())
            {
                EmitResult result = compilation.Emit(stream);
                if (!result.Success)
                {
                    IEnumerable<Diagnostic> errors = result.Diagnostics.Where(diagnostic => diagnostic.Severity == DiagnosticSeverity.Error);
                    throw new InvalidOperationException("编译错误:\n" + String.Join("\n", errors));
                }
                return stream.ToArray();
            }
        }
    }
}
