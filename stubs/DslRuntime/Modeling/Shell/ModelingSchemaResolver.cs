// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Finds the XML schemas of a target namespace: every *.xsd file whose root targetNamespace is that namespace, in
    /// the folders of the assemblies loaded in the application domain (not the GAC). The designers ship their schemas
    /// beside their assemblies.
    /// </summary>
    public class ModelingSchemaResolver : ISchemaResolver
    {
        /// <summary>Initializes the resolver.</summary>
        public ModelingSchemaResolver(IServiceProvider serviceProvider)
        {
        }

        IList<string> ISchemaResolver.ResolveSchema(string targetNamespace)
        {
            List<string> result = new List<string>();
            IEnumerable<string> folders = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !a.GlobalAssemblyCache)
                .Select(a => { try { return Path.GetDirectoryName(a.Location); } catch (Exception) { return null; } })
                .Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f))
                .Distinct(StringComparer.OrdinalIgnoreCase);
            foreach (string folder in folders)
            {
                foreach (string file in Directory.GetFiles(folder, "*.xsd"))
                {
                    if (TargetNamespace(file) == targetNamespace && !result.Contains(file, StringComparer.OrdinalIgnoreCase)) result.Add(file);
                }
            }
            return result;
        }

        /// <summary>The targetNamespace of the schema file's root, or null when it cannot be read.</summary>
        private static string TargetNamespace(string file)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    return reader.MoveToContent() == XmlNodeType.Element ? reader.GetAttribute("targetNamespace") ?? string.Empty : null;
                }
            }
            catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
