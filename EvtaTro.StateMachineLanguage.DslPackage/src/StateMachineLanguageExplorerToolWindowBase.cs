using System;
using System.Resources;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageExplorerToolWindowBase class
	/// <summary>
	/// The base ModelTool class for the StateMachineLanguage ModelTool.
	/// Do not instantiate this class directly; instead, instantiate the
	/// StateMachineLanguageExplorerToolWindow class.
	/// </summary>
	/// <remarks>
	/// The ModelTool is the main service provider for the Visualization and Modeling SDK
	/// and provides services such as property browsing and hierarchy navigation.
	/// </remarks>
	/// <seealso cref="StateMachineLanguageExplorerToolWindow"/>
	internal abstract class StateMachineLanguageExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageExplorerToolWindowBase"/> class.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		/// <remarks>Do not instantiate this class directly; instead, instantiate the
		/// StateMachineLanguageExplorerToolWindow class.</remarks>
		protected StateMachineLanguageExplorerToolWindowBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the title of the explorer window.
		/// </summary>
		/// <value>The localized title of the model explorer.</value>
		public override string WindowTitle
		{
			get
			{
				ResourceManager resourceManager = StateMachineLanguageDomainModel.SingletonResourceManager;
				return resourceManager.GetString("ModelExplorerTitle");
			}
		}

		/// <summary>
		/// Gets the resource id of the embedded bitmap.
		/// </summary>
		/// <value>The resource id of the embedded bitmap that contains
		/// the tree node images.</value>
		protected override int BitmapResource
		{
			get
			{
				return 104;
			}
		}

		/// <summary>
		/// Gets the bitmap index of images within the embedded bitmap 
		/// that identify the type of tree nodes.
		/// </summary>
		/// <value>The index of the image that corresponds to the tree nodes.
		/// The image will be displayed in the tree view.</value>
		/// <seealso cref="BitmapResource"/> for more details concerning the embedded bitmap.
		protected override int BitmapIndex
		{
			get
			{
				return 0;
			}
		}
		#endregion

		#region Container management

		/// <summary>
		/// Implements <see cref="ModelExplorerToolWindow.CreateTreeContainer"/>
		/// </summary>
		/// <returns>ModelTreeContainer</returns>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			return new StateMachineLanguageExplorer(this);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Handle the <see cref="ModelExplorerToolWindow.SelectionChanged"/> event to track help focus.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);

			if (null != StateMachineLanguageHelpKeywordHelper.Instance)
			{
				// Simply set the help context attribute to the current selected item.
				ModelElement primarySelection = this.PrimarySelection as ModelElement;
				if (null != primarySelection)
				{
					string helpKeyword = StateMachineLanguageHelpKeywordHelper.Instance.GetHelpKeyword(primarySelection);
					if (!string.IsNullOrEmpty(helpKeyword))
					{
						if (null != this.SelectionHelpService)
							this.SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, System.ComponentModel.Design.HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion
	}
	#endregion
}
