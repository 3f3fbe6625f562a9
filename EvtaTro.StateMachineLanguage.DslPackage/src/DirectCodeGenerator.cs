/*
 * Generates code by ignoring the input file's text, loading an embedded text template instead,
 * putting the input file's name in place of each %FILENAMEMARKER%, and passing the result to the
 * base templating generator.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.TextTemplating.VSHost;
namespace EvtaTro.StateMachineLanguage
{
    [Guid("276CCFDB-B389-4972-AAE1-1D06B11AA575")]
    public class DirectCodeGenerator : TemplatedCodeGenerator
    {
        protected override byte[] GenerateCode(string inputFileName, string inputFileContent)
        {
            // The passed-in content is overwritten, so only the embedded template is processed.
            inputFileContent = GetTemplateFromResource ("EvtaTro.StateMachineLanguage.Resources.StateMachine.tt");
            inputFileContent = inputFileContent.Replace("%FILENAMEMARKER%", inputFileName);
            return base.GenerateCode(inputFileName, inputFileContent);
        }

        private string GetTemplateFromResource (string resourceName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The name must match a manifest resource exactly, or no stream is found and the
            // reader throws.
            using (Stream stream = assembly.GetManifestResourceStream (resourceName))
            using (StreamReader reader = new StreamReader (stream)) {
                return reader.ReadToEnd ();
            }
        }
    }
}
