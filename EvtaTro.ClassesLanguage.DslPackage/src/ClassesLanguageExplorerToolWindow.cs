using System;
using System.ComponentModel.Design;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// A <see cref="ModelExplorerToolWindow" /> that hosts an <see cref="ClassesLanguageExplorer" /> .
	/// </summary>
    abstract class ClassesLanguageExplorerToolWindowBase : Microsoft.VisualStudio.Modeling.Shell.ModelExplorerToolWindow
	{
		/// <summary>
		/// Initialize a new <see cref="ClassesLanguageExplorerToolWindowBase"/>.
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		protected ClassesLanguageExplorerToolWindowBase(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Gets the title of the tool window. This will be displayed in the window's title bar.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				ResourceManager resources = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager;
				return resources.GetString("ModelExplorerTitle");
			}
		}

		/// <summary>
		/// Gets the explorer's icon bitmap resource ID from the Package resource
		/// </summary>
		protected override int BitmapResource
		{
			get { return 104; }
		}

		/// <summary>
		/// Gets the index of the bitmap.
		/// Not actually used for the explorer, but necessary as to use a stock icon. Crazy? You bet.
		/// </summary>
		protected override int BitmapIndex
		{
			get { return 0; }
		}

		/// <summary>
		/// Create the the Tool Window's container control.
		/// </summary>
		/// <returns>The TreeContainer hosted by the window.</returns>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			return new ClassesLanguageExplorer(this);
		}
		protected override void OnSelectionChanged(System.EventArgs e)
		{
			base.OnSelectionChanged(e);

			// Get the keyword attribute from the selection, to provide help.
			if (ClassesLanguageHelpKeywordHelper.Instance != null)
			{
				ModelElement element = PrimarySelection as ModelElement;
				if (element != null)
				{
					string f1Keyword = ClassesLanguageHelpKeywordHelper.Instance.GetHelpKeyword(element);
					if (!string.IsNullOrEmpty(f1Keyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, f1Keyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
	}

	[Guid("2d9fe1a0-168b-419a-a1c0-11adff96ffee")]
	class ClassesLanguageExplorerToolWindow : ClassesLanguageExplorerToolWindowBase
	{
		public ClassesLanguageExplorerToolWindow(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
