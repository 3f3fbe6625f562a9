using System;
using EvtaTro.StateMachineLanguage;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;
namespace EvtaTro.StateMachineLanguage
{
    /// <summary>
    /// Base class for StateMachineLanguage editor factory.
    /// </summary>
	internal abstract class StateMachineLanguageEditorFactoryBase : ModelingEditorFactory
	{
		protected StateMachineLanguageEditorFactoryBase(IServiceProvider serviceProvider)
		: base(serviceProvider)
		{
		}

        #region Overriden protected properties and methods
        /// <summary>
        /// Creates a new language specific document data object.
        /// </summary>
        /// <param name="fileName">File name of document data.</param>
        /// <param name="hierarchy">An IVsHierarchy.</param>
        /// <param name="itemId">An item ID.</param>
        /// <returns>The language specific document data.</returns>
        protected override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
        {
            return new StateMachineLanguageDocData(ServiceProvider, typeof(StateMachineLanguageEditorFactory).GUID);
        }

        /// <summary>
        /// This function creates an instance of DocView that can be displayed and edited inside Visual Studio.
        /// </summary>
        /// <param name="docData">Instance of document data</param>
        /// <param name="physicalView">Not used at this time. It is used when there are multiple views of a document</param>
        /// <param name="editorCaption">Not used at this time, but it can be use to state what part of the DocData
        /// is this editor responsible for</param>
        /// <returns>An instance of <see cref="StateMachineLanguageDocView"/> that will be shown by VS</returns>
        protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
        {
            editorCaption = string.Empty;
            return new StateMachineLanguageDocView(docData, ServiceProvider);
        }
        #endregion
    }
    #region Generated StateMachineLanguageEditorFactory Implementation
    [System.Runtime.InteropServices.GuidAttribute("d99f4c35-8232-4b01-a084-480c15a05710")]
    internal class StateMachineLanguageEditorFactory : EvtaTro.StateMachineLanguage.StateMachineLanguageEditorFactoryBase
    {
        public StateMachineLanguageEditorFactory(System.IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
    #endregion
}
