using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageDocViewBase class

	/// <summary>
	/// Provides a splitter view containing a model explorer and diagram for a ObjectsLanguage designer model.
	/// </summary>
	internal abstract class ObjectsLanguageDocViewBase : SingleDiagramDocView
	{
		#region constructors

		/// <summary>
		/// Constructs a ObjectsLanguageDocViewBase object.
		/// </summary>
		/// <param name="docData">The parent document for this view.</param>
		/// <param name="serviceProvider">A service provider.</param>
		protected ObjectsLanguageDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
		#endregion

		#region member overrides

		/// <summary>
		/// Loads the view.
		/// </summary>
		protected override bool LoadView()
		{
			base.LoadView();

			// Display the root model as the Diagram in the Single Diagram document
			Debug.Assert(DocData.RootElement != null);
			if (DocData.RootElement == null)
			{
				return false;
			}
			System.Collections.ObjectModel.ReadOnlyCollection<ObjectsModelDiagram> diagrams = DocData.Store.ElementDirectory.FindElements<ObjectsModelDiagram>();
			if (diagrams.Count > 0)
			{
				Debug.Assert(diagrams.Count == 1, "Found more than one diagram, using the first one found.");
				Diagram = diagrams[0];
			}
			else
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Name of the default tab on the toolbox to select when this designer is activated. This is not the name of the ToolBoxTab. If
		/// this is not overridden then the first tab with toolbox items is selected. Override this if the default tab should be something
		/// other than the first tab with toolbox items. If on a dynamic toolbox, consider overriding DefaultToolboxTabToolboxItemsCount.
		/// Otherwise the dynamic toolbox may not work properly.
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get { return ObjectsLanguageToolboxHelperBase.DefaultToolboxTabName; }
		}

		/// <summary>
		/// The number of tool box items on the toolbox tab returned in DefaultToolBoxTabName. This is needed only when
		/// DefaultToolBoxTabName is overridden.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get { return ObjectsLanguageToolboxHelperBase.DefaultToolboxTabToolboxItemsCount; }
		}

		/// <summary>
		/// Gets the command id for the context menus in the document window.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get { return Constants.ObjectsLanguageDiagramMenu; }
		}

		/// <summary>
		/// Updates the context help keywords for the current selection.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
            if (ObjectsLanguageHelpKeywordHelper.Instance != null)
            {
                ModelElement primaryElement = this.PrimarySelection as ModelElement;
                if (primaryElement != null)
                {
                    string primaryHelpKeyword = ObjectsLanguageHelpKeywordHelper.Instance.GetHelpKeyword(primaryElement);

                    Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement primaryShape = this.PrimarySelection as Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement;
                    if (primaryShape != null)
                    {
                        primaryElement = primaryShape.ModelElement;
                        if (primaryElement != null)
                        {
                            string primaryShapeHelpKeyword = ObjectsLanguageHelpKeywordHelper.Instance.GetHelpKeyword(primaryElement);
                            if (string.IsNullOrEmpty(primaryHelpKeyword))
                            {
                                primaryHelpKeyword = primaryShapeHelpKeyword;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(primaryShapeHelpKeyword) && this.SelectionHelpService != null)
                                {
                                    this.SelectionHelpService.AddContextAttribute(string.Empty, primaryShapeHelpKeyword, HelpKeywordType.GeneralKeyword);
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(primaryHelpKeyword) && this.SelectionHelpService != null)
                    {
                        this.SelectionHelpService.AddContextAttribute(string.Empty, primaryHelpKeyword, HelpKeywordType.F1Keyword);
                    }
                }
            }
		}
		#endregion
	}
	#endregion //ObjectsLanguageDocViewBase
}
