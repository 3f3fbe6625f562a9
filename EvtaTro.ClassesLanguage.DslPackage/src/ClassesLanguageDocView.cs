/*
 * Binds a single-diagram view to loaded document data. LoadView shows the ClassesDiagram found in
 * the store, and refuses the view when the root element or the diagram is missing. The toolbox and
 * context-menu properties return shared helper and constant values. On selection changes, help
 * keywords are sent to the help service for the selected element and, when that element is a
 * shape, for the model element it presents.
 */
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Manages a view of a Classes diagram.
	/// </summary>
	abstract class ClassesLanguageDocViewBase : SingleDiagramDocView
	{
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="docData">Document data for this view.</param>
		/// <param name="serviceProvider">Service provider.</param>
		protected ClassesLanguageDocViewBase(ModelingDocData docData, System.IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Load the document data into this view.
		/// </summary>
		/// <returns>True on success.</returns>
		protected override bool LoadView()
		{
			base.LoadView();
			System.Diagnostics.Debug.Assert(DocData.RootElement != null);
			// The assert does nothing in release builds, so this check is what stops the view
			// loading without a model.
			if (DocData.RootElement == null)
			{
				return false;
			}
			// Searches the whole store for diagrams, not just the elements under the root.
			System.Collections.ObjectModel.ReadOnlyCollection<ClassesDiagram> diagrams = DocData.Store.ElementDirectory.FindElements<ClassesDiagram>();
			if (diagrams.Count > 0)
			{
				// When there are several diagrams, debug builds warn and the first one found is
				// shown.
				System.Diagnostics.Debug.Assert(diagrams.Count == 1, "Found more than one diagram, using the first one found.");
				Diagram = diagrams[0];
			}
			else
			{
				// With no diagram in the store, the view fails to load rather than opening an
				// empty surface.
				return false;
			}
			return true;
		}
		protected override string DefaultToolboxTabName
		{
			get
			{
				return ClassesLanguageToolboxHelperBase.DefaultToolboxTabName;
			}
		}
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return ClassesLanguageToolboxHelperBase.DefaultToolboxTabToolboxItemsCount;
			}
		}
		protected override CommandID ContextMenuId
		{
			get
			{
				return Constants.ClassesLanguageDiagramMenu;
			}
		}
		protected override void OnSelectionChanged(System.EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (ClassesLanguageHelpKeywordHelper.Instance != null)
			{
				ModelElement element = PrimarySelection as ModelElement;
				if (element != null)
				{
					string f1Keyword = ClassesLanguageHelpKeywordHelper.Instance.GetHelpKeyword(element);
					// For a shape, its own keyword stays the F1 keyword, and its model element's
					// keyword is added as a general keyword; if the shape has no keyword, the
					// model element's keyword becomes the F1 keyword instead.
					PresentationElement presentationElement = PrimarySelection as PresentationElement;
					if (presentationElement != null)
					{
						element = presentationElement.ModelElement;
						if (element != null)
						{
							string generalKeyword = ClassesLanguageHelpKeywordHelper.Instance.GetHelpKeyword(element);
							if (string.IsNullOrEmpty(f1Keyword))
							{
								f1Keyword = generalKeyword;
							}
							else if (!string.IsNullOrEmpty(generalKeyword) && SelectionHelpService != null)
							{
								SelectionHelpService.AddContextAttribute(string.Empty, generalKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
					// Nothing is added when no keyword was found or no help service is available.
					if (!string.IsNullOrEmpty(f1Keyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, f1Keyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Custom DocView class
	/// </summary>
	class ClassesLanguageDocView : ClassesLanguageDocViewBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="docData">Doc data</param>
		/// <param name="serviceProvider">Service provider</param>
		public ClassesLanguageDocView(Microsoft.VisualStudio.Modeling.Shell.ModelingDocData docData, System.IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
	}
}
