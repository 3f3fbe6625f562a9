using System.IO;
using System.Reflection;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.Interfaces;
using Microsoft.VisualStudio.TextTemplating.VSHost;


namespace EvtaTro.ClassesLanguage
{
	[System.Runtime.InteropServices.Guid("16C6090D-6A3E-494d-9593-0DF5C49C9852")]
	public class DirectCodeGenerator : TemplatedCodeGenerator
	{
		protected override byte[] GenerateCode(string inputFileName, string inputFileContent)
		{
			//Ignore the inputFileContent for this example, get an embedded template
			inputFileContent = GetTemplateFromResource(
			     "EvtaTro.ClassesLanguage.Resources.Classes.tt");
			//Pass the DSL file name to the template
			inputFileContent = inputFileContent.Replace("%FILENAMEMARKER%", inputFileName);

			//Generate using the updated content
			return base.GenerateCode(inputFileName, inputFileContent);
		}

		private string GetTemplateFromResource(string resourceName)
		{
			Assembly assem = Assembly.GetExecutingAssembly();
			using (Stream s = assem.GetManifestResourceStream(resourceName))
			using (StreamReader sr = new StreamReader(s))
			{
				return sr.ReadToEnd();
			}
		}	
	}
}
