using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using EvtaTro.StateMachineLanguage;
namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Base class for StateMachineLanguage doc view.
	/// </summary>
	internal abstract class StateMachineLanguageDocViewBase : SingleDiagramDocView
	{
	    protected StateMachineLanguageDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

        #region Overriden protected properties and methods
        /// <summary>
        /// Loads the view inside the document
        /// </summary>
        /// <returns>True if successful, False otherwise</returns>
        protected override bool LoadView()
        {
            base.LoadView();

            Debug.Assert(DocData.RootElement != null);      

	        if (DocData.RootElement == null )
            {
                return false;
            }

            ReadOnlyCollection<StateMachineLanguageDiagram> foundDiagrams = DocData.Store.ElementDirectory.FindElements<StateMachineLanguageDiagram>();

            if (foundDiagrams.Count > 0)
            {
                Debug.Assert(foundDiagrams.Count == 1, "Found more than one diagram, using the first one found.");

                Diagram = foundDiagrams[0];
            }
            else
            {
                return false;
            }

            return true;
        }
    
        /// <summary>
        /// Gets default toolbox tab's name.  Used by <see cref="SetupToolbox"/> method.
        /// </summary>
        protected override string DefaultToolboxTabName
        {
            get
            {
                return StateMachineLanguageToolboxHelperBase.DefaultToolboxTabName;
            }
        }

        /// <summary>
        /// Gets default toolbox tab's toolbox items count. for inserting mm toolbox items into Toolbox.
        /// Used by <see cref="SetupToolbox"/> method.
        /// </summary>
        protected override int DefaultToolboxTabToolboxItemsCount
        {
            get 
            { 
                return StateMachineLanguageToolboxHelperBase.DefaultToolboxTabToolboxItemsCount; 
            }
        }

        /// <summary>
        /// Gets the context menu ID that will be used by this diagram.
        /// </summary>
        protected override CommandID ContextMenuId
        {
		    get
            { 
                return Constants.StateMachineLanguageDiagramMenu; 
            }
        }

        /// <summary>
        /// Called whenever selection has changed, it provides attributes for F1 help.  It is raised
        /// frequently, even when element hasn't been selected. This is helpful for following situations.
        /// For example, when a shape is deleted but link hasn't been deleted.  When user selects the link
        /// F1 help is gone by OnSelectionChange().
        /// </summary>
        /// <param name="e">EventArgs is not used</param>
        protected override void OnSelectionChanged(EventArgs e)
		{
            base.OnSelectionChanged(e);

            if (StateMachineLanguageHelpKeywordHelper.Instance != null)
            {
                ModelElement selected = PrimarySelection as ModelElement;

                if (selected != null)
                {
                    string modelElementHelpKeyword = StateMachineLanguageHelpKeywordHelper.Instance.GetHelpKeyword(selected);

                    PresentationElement presentationElement = PrimarySelection as PresentationElement;

                    if (presentationElement != null)
                    {
                        selected = presentationElement.ModelElement;

                        if (selected != null)
                        {
                            string presentationElementHelpKeyword = StateMachineLanguageHelpKeywordHelper.Instance.GetHelpKeyword(selected);

                            if (string.IsNullOrEmpty(modelElementHelpKeyword))
                            {
                                modelElementHelpKeyword = presentationElementHelpKeyword;
                            }
                            else if (!(string.IsNullOrEmpty(presentationElementHelpKeyword) || SelectionHelpService == null))
                            {
                                this.SelectionHelpService.AddContextAttribute(
                                    string.Empty, 
                                    presentationElementHelpKeyword, 
                                    HelpKeywordType.GeneralKeyword);
                            }
                        }
                    }

                    if (!(string.IsNullOrEmpty(modelElementHelpKeyword) || SelectionHelpService == null))
                    {
                        this.SelectionHelpService.AddContextAttribute(
                            string.Empty,
                            modelElementHelpKeyword,
                            HelpKeywordType.F1Keyword);
                    }
                }
            }
        }
        #endregion
    }
}
