using System;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageExplorerToolWindow class
	/// <summary>
	/// The ModelTool class for the StateMachineLanguage ModelTool.
	/// Instantiates a ModelExplorerTreeContainer.
	/// </summary>
	/// <remarks>
	/// The ModelTool is the main service provider for the Visualization and Modeling SDK
	/// and provides services such as property browsing and hierarchy navigation.
	/// </remarks>
	[Guid("6e967b1e-075c-4c63-a1db-092955882d19")]
	internal class StateMachineLanguageExplorerToolWindow : StateMachineLanguageExplorerToolWindowBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageExplorerToolWindow"/> class.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public StateMachineLanguageExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
	#endregion
}
