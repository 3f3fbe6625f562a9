using System;

using Microsoft.VisualStudio.Shell.Interop;

using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Editor factory for ObjectsLanguage designer.
	/// </summary>
	internal abstract class ObjectsLanguageEditorFactoryBase : ModelingEditorFactory
	{
		/// <summary>
		/// Constructs a ObjectsLanguageEditorFactoryBase object.
		/// </summary>
		/// <param name="serviceProvider">A service provider.</param>
		protected ObjectsLanguageEditorFactoryBase(IServiceProvider serviceProvider)
			:base(serviceProvider)
		{
		}

		/// <summary>
		/// Factory method for ObjectsLanguageDocData.
		/// MPF calls this when asked to open a new ObjectsLanguage designer.
		/// </summary>
		/// <param name="fileName">File name to open</param>
		/// <param name="hierarchy">IVsHierarchy from the document in the project system to create a DocData for.</param>
		/// <param name="itemId">Item id from the document in the project system to create a DocData for.</param>
		protected override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
		{

			return new ObjectsLanguageDocData(ServiceProvider, typeof(ObjectsLanguageEditorFactory).GUID);
		}

		/// <summary>
		/// Factory method for ObjectsLanguageDocView.
		/// MPF calls this when asked to open a new ObjectsLanguage designer.
		/// </summary>
		/// <param name="docData">Document to show in this view.</param>
		/// <param name="editorCaption">This method should set this value to its window caption, if any.</param>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			editorCaption = string.Empty;

			return new ObjectsLanguageDocView(docData, ServiceProvider);
		}
	}
}
