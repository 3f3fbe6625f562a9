/*
 * Produces output by discarding the input file's own content and running a text template embedded
 * in this assembly instead, with the input file's name written into it. The template text is read
 * from a manifest resource, then handed to the base TemplatedCodeGenerator.
 */
using System;
using System.IO;
using System.CodeDom;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using System.Runtime.InteropServices;
using System.Reflection;

namespace EvtaTro.ObjectsLanguage
{
    [Guid("17A2D4C8-CAE2-422f-AC3E-4DA4CAB4A2D7")]
    public class DirectCodeGenerator : TemplatedCodeGenerator
    {
        protected override byte[] GenerateCode(string inputFileName, string inputFileContent)
        {
            // The caller's content is replaced entirely, so edits to the input file matter only
            // through its name.
            inputFileContent = GetTemplateFromResource("EvtaTro.ObjectsLanguage.Resources.Objects.tt"); 
            // Every occurrence of the marker becomes inputFileName.
            inputFileContent = inputFileContent.Replace("%FILENAMEMARKER%", inputFileName);
            return base.GenerateCode(inputFileName, inputFileContent);
        }

        private string GetTemplateFromResource(string resourceName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // An unknown resource name yields a null stream, which makes the StreamReader
            // constructor throw.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return streamReader.ReadToEnd();
            }
        }
    }
}
