using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.ClassesLanguage
{
    /// <summary>
    /// Defines a factory class for creating instances of the ClassesLanguage editor.
    /// </summary>
    abstract class ClassesLanguageEditorFactoryBase : ModelingEditorFactory
    {
        /// <summary>
        /// Initializes a new instance of the ClassesLanguageEditorFactory class.
        /// </summary>
        /// <param name="serviceProvider">A service provider object.</param>
        protected ClassesLanguageEditorFactoryBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// Called by Visual Studio when the file needs a DocData-derived object.
        /// </summary>
        /// <param name="fileName">The file to load. If null, you must create a new document dat object.</param>
        /// <param name="hierarchy">Vs hierarchy.</param>
        /// <param name="itemId">Vs item id.</param>
        /// <returns>The newly created document data instance.</returns>
        protected override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
        {
            // Get the Guid that has been assigned to the ClassesEditorFactory class, which derives
            // from this class. We need that Guid to assign it to our ModelingDocData-derived object.
            return new ClassesLanguageDocData(ServiceProvider, typeof(ClassesLanguageEditorFactory).GUID);
        }

        /// <summary>
        /// Called by Visual Studio to create the DocView.
        /// </summary>
        /// <param name="docData">The ClassesDocData-derived object returned by CreateDocData.</param>
        /// <param name="physicalView">The friendly name of the physical view, which is always "Design", if it has a value.</param>
        /// <param name="editorCaption">To return a caption to Visual Studio, such as a filename.</param>
        /// <returns>The ClassesDocView-derived instance.</returns>
        protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
        {
            editorCaption = String.Empty;
            // Create the ClassesDocView instance.
            return new ClassesLanguageDocView(docData, this.ServiceProvider);
        }
    }

    [Guid("30d3d36a-fe98-4bdc-b7ec-3a8dc0260e0f")]
    class ClassesLanguageEditorFactory : ClassesLanguageEditorFactoryBase
    {
        public ClassesLanguageEditorFactory(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
}
