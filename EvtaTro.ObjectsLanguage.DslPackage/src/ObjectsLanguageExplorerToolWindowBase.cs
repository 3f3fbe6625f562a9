using System;
using System.Resources;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageExplorerToolWindowBase class

	/// <summary>
	/// Provides a tool window that contains the ObjectsLanguage designer model explorer.
	/// </summary>
	internal abstract class ObjectsLanguageExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructors
		/// <summary>
		/// Constructs a ObjectsLanguageExplorerToolWindowBase object.
		/// </summary>
		/// <param name="serviceProvider">A service provider.</param>
		protected ObjectsLanguageExplorerToolWindowBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets localized tool window title.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				ResourceManager resourceManager = ObjectsLanguageDomainModel.SingletonResourceManager;
				return resourceManager.GetString("ModelExplorerTitle");
			}
		}

		/// <summary>
		/// Returns the resource ID of the bitmap to use on the tab of this
		/// tool window.
		/// </summary>
		protected override int BitmapResource
		{
			get { return 104; }
		}

		/// <summary>
		/// Indicates which image in the tab bitmap to use for this tool
		/// window. Mapping is 0 to ModelBitmap, 1 to CategoryBitmap, 2 to
		/// ElementBitmap, 3 to RelationshipBitmap, and 4 to ModelingProjectBitmap.
		/// </summary>
		protected override int BitmapIndex
		{
			get { return 0; }
		}
		#endregion

		#region ModelExplorerToolWindow implementation
		/// <summary>
		/// Creates a model explorer container.
		/// </summary>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			return new ObjectsLanguageExplorer(this);
		}

		/// <summary>
		/// Updates the context help keyword for the current selection.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// Make us the owner of context help
            if (ObjectsLanguageHelpKeywordHelper.Instance != null)
            {
                ModelElement primaryElement = this.PrimarySelection as ModelElement;
                if (primaryElement != null)
                {
                    string helpKeyword = ObjectsLanguageHelpKeywordHelper.Instance.GetHelpKeyword(primaryElement);
                    if (!string.IsNullOrEmpty(helpKeyword) && this.SelectionHelpService != null)
                    {
                        this.SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, System.ComponentModel.Design.HelpKeywordType.F1Keyword);
                    }
                }
            }
		}
		#endregion
	}
	#endregion
}
