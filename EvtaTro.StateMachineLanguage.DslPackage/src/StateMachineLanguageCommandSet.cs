using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageCommandSet class
	/// <summary>
	/// CommandSet class, which provides methods to configure and implement commands.
	/// </summary>
	/// <remarks>
	/// This class is responsible for implementing methods that:
	/// <list type="bullet">
	/// 	<item>
	/// 		Provide the commands to be merged with commands from the Visual Studio 
	/// 		environment and other packages
	/// 		<description>See <see cref="GetMenuCommands"/></description> 
	/// 	</item>
	/// 	<item>
	/// 		Handle status changes of the commands merged into the Visual Studio environment
	/// 		<description>See <see cref="OnStatusShowHideGrid"/> and <see cref="OnStatusExportDiagramToImage"/></description>
	/// 	</item>
	/// 	<item>
	/// 		Handle requests from the user to execute the merged commands
	/// 		<description>See <see cref="OnMenuShowHideGrid"/> and <see cref="OnMenuExportDiagramToImage"/></description>
	/// 	</item>
	/// </list>
	/// </remarks>
	internal class StateMachineLanguageCommandSet : StateMachineLanguageCommandSetBase
	{
		#region Construction and Initialization

		/// <summary>
		/// the Id of command defined in provided .vsct file associated
		/// with the ShowHide grid menu command
		/// </summary>
		private const int ShowHideGridCommandId = 0x0123;

		/// <summary>
		/// the Id of the command defined in provided .vsct file associated with the
		/// export diagram to image command
		/// </summary>
		private const int ExportDiagramToImageCommandId = 0x0125;

		/// <summary>
		/// Initializes a new instance of the StateMachineLanguageCommandSet class.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public StateMachineLanguageCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region Command implementation
		/// <summary>
		/// Return a list of MenuCommands, one for each command.
		/// </summary>
		/// <returns>IList of supported commands.</returns>
		protected override System.Collections.Generic.IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();

			DynamicStatusMenuCommand showHideMenuCommand = new DynamicStatusMenuCommand(
				new EventHandler(OnStatusShowHideGrid),
				new EventHandler(OnMenuShowHideGrid),
				new CommandID(new Guid("b2e046c4-4c7b-4952-868d-7430981cac63"), ShowHideGridCommandId));
			menuCommands.Add(showHideMenuCommand);

			DynamicStatusMenuCommand exportToImageMenuCommand = new DynamicStatusMenuCommand(
				new EventHandler(OnStatusExportDiagramToImage),
				new EventHandler(OnMenuExportDiagramToImage),
				new CommandID(new Guid("b2e046c4-4c7b-4952-868d-7430981cac63"), ExportDiagramToImageCommandId));
			menuCommands.Add(exportToImageMenuCommand);

			return menuCommands;
		}

		#region Command Implementation - ShowHideGrid menu command
		/// <summary>
		/// Command handler to set the visible and enabled state of the 
		/// show/hide grid command on the model context menu.
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="args">EventArgs payload</param>
		private void OnStatusShowHideGrid(object sender, EventArgs args)
		{
			MenuCommand command = sender as MenuCommand;
			if (command == null) return;

			command.Visible = command.Enabled = IsDiagramSelected();
		}

		/// <summary>
		/// Implements command handler to
		/// show/hide grid command on the model context menu
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="args">EventArgs payload</param>
		private void OnMenuShowHideGrid(object sender, EventArgs args)
		{
			Diagram currentDiagram = CurrentDocView.CurrentDiagram;
			currentDiagram.ShowGrid = !currentDiagram.ShowGrid;
		}
		#endregion

		#region Command Implementation - Export Diagram to Image command
		/// <summary>
		/// Command handler to set the visible and enabled state of the 
		/// export diagram to image command on the model context menu.
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="args">EventArgs payload</param>
		private void OnStatusExportDiagramToImage(object sender, EventArgs args)
		{
			MenuCommand command = sender as MenuCommand;
			if (command == null) return;

			command.Visible = command.Enabled = IsDiagramSelected();
		}

		/// <summary>
		/// Implements command handler to export diagram to image. This method writes an image with the current diagram
		/// to an file with the extension ".emf" in the same directory as the current diagram's document.
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="args">EventArgs payload</param>
		private void OnMenuExportDiagramToImage(object sender, EventArgs args)
		{
			// Get the current document view and then, through it, the Diagram.
			Diagram diagram = CurrentDocView.CurrentDiagram;

			// Create an EMF image file with the same name as the current document (and locate it in the same
			// directory as the file).
			diagram.CreateMetafile(new object[] { CurrentDocView.CurrentDiagram }, CurrentDocView.DocData.FileName + ".emf");
		}
		#endregion
		#endregion
	}
	#endregion
}
