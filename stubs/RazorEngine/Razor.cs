// Stand-in for the RazorEngine library (not served here): Razor.Parse(template, model), the only member
// the program calls. The template is turned into a C# class by System.Web.Razor (Microsoft.AspNet.Razor),
// compiled with CodeDom and run against the model.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Razor;
using Microsoft.CSharp;
using RazorEngine.Templating;

namespace RazorEngine
{
    /// <summary>
    /// Parses Razor templates against a model.
    /// </summary>
    public static class Razor
    {
        private const string TemplateNamespace = "RazorEngine.Dynamic";
        private const string TemplateClassName = "Template";
        private static readonly Dictionary<string, Type> _cache = new Dictionary<string, Type>();
        private static readonly object _lock = new object();

        /// <summary>
        /// Runs the Razor template with the given model and returns the text it produces.
        /// </summary>
        public static string Parse<T>(string razorTemplate, T model)
        {
            if (razorTemplate == null)
                return null;
            Type templateType = GetTemplateType(razorTemplate, typeof(T));
            var template = (TemplateBase<T>)Activator.CreateInstance(templateType);
            template.Model = model;
            return template.Run();
        }

        /// <summary>
        /// Generates and compiles the template class once per template text and model type.
        /// </summary>
        private static Type GetTemplateType(string razorTemplate, Type modelType)
        {
            string key = modelType.AssemblyQualifiedName + "\n" + razorTemplate;
            lock (_lock)
            {
                Type type;
                if (_cache.TryGetValue(key, out type))
                    return type;

                var host = new RazorEngineHost(new CSharpRazorCodeLanguage());
                host.DefaultBaseClass = "RazorEngine.Templating.TemplateBase<" + CSharpName(modelType) + ">";
                host.DefaultNamespace = TemplateNamespace;
                host.DefaultClassName = TemplateClassName;
                host.NamespaceImports.Add("System");
                host.NamespaceImports.Add("System.Linq");
                host.NamespaceImports.Add("System.Collections.Generic");

                GeneratorResults generated;
                using (var reader = new StringReader(razorTemplate))
                    generated = new RazorTemplateEngine(host).GenerateCode(reader);
                if (!generated.Success)
                    throw new InvalidOperationException("Razor template parse error: " + string.Join("; ", generated.ParserErrors.Select(e => e.ToString())));

                var parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
                foreach (var assembly in new[] { typeof(object).Assembly, typeof(Enumerable).Assembly, typeof(Razor).Assembly, modelType.Assembly })
                    if (!parameters.ReferencedAssemblies.Contains(assembly.Location))
                        parameters.ReferencedAssemblies.Add(assembly.Location);
                foreach (var name in modelType.Assembly.GetReferencedAssemblies())
                {
                    string location = System.Reflection.Assembly.Load(name).Location;
                    if (!parameters.ReferencedAssemblies.Contains(location))
                        parameters.ReferencedAssemblies.Add(location);
                }

                CompilerResults compiled;
                using (var provider = new CSharpCodeProvider())
                    compiled = provider.CompileAssemblyFromDom(parameters, generated.GeneratedCode);
                if (compiled.Errors.HasErrors)
                    throw new InvalidOperationException("Razor template compile error: " + string.Join("; ", compiled.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ErrorText)));

                type = compiled.CompiledAssembly.GetType(TemplateNamespace + "." + TemplateClassName);
                _cache[key] = type;
                return type;
            }
        }

        /// <summary>
        /// The C# spelling of a type name (nested types with '.', generic arguments spelled out).
        /// </summary>
        private static string CSharpName(Type type)
        {
            if (!type.IsGenericType)
                return "global::" + type.FullName.Replace('+', '.');
            string name = type.GetGenericTypeDefinition().FullName;
            name = name.Substring(0, name.IndexOf('`')).Replace('+', '.');
            return "global::" + name + "<" + string.Join(", ", type.GetGenericArguments().Select(CSharpName)) + ">";
        }
    }
}
