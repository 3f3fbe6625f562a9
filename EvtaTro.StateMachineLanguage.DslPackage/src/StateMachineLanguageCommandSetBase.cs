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
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// CommandSetBase class, with accessor properties to some common shell services.
	/// </summary>
	internal abstract class StateMachineLanguageCommandSetBase : CommandSet
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the StateMachineLanguageCommandSetBase class.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected StateMachineLanguageCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{

		}
		#endregion

		#region Command Implementation
		/// <summary>
		/// Return a list of MenuCommands, one for each command.
		/// </summary>
		/// <returns>IList of supported commands.</returns>
		protected override System.Collections.Generic.IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();

			// Right-Click Commands
			MenuCommand c = new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewStateMachineLanguageExplorerCommand, new Guid[] { typeof(StateMachineLanguageEditorFactory).GUID });
			menuCommands.Add(c);

			// Toolbox and main Tools menu Commands
			c = new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel);
			menuCommands.Add(c);
			c = new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate);
			menuCommands.Add(c);

			return menuCommands;
		}

		/// <summary>
		/// Implements menu command to show the model explorer tool window.
		/// </summary>
		/// <param name="sender">MenuCommand sending this event.</param>
		/// <param name="e">EventArgs associated with this event.</param>
		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			StateMachineLanguageExplorerToolWindow toolWindow = StateMachineLanguageExplorerToolWindow;
			if (null != toolWindow)
			{
				toolWindow.Show();
			}
		}

		#region Validation
		/// <summary>
		/// Command handler to set the visible and enabled state of the 
		/// validate model command on the model context tool strip and menu.
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="e">EventArgs payload</param>
		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			MenuCommand status = sender as MenuCommand;
			// Make the command always visible and enabled.
			status.Enabled = status.Visible = true;
		}

		/// <summary>
		/// Implements command handler to validate the whole model.
		/// </summary>
		/// <param name="sender">MenuCommand sending this event.</param>
		/// <param name="e">EventArgs associated with this event.</param>
		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			// Validate the entire model
			if (!(CurrentStateMachineLanguageDocData == null || CurrentStateMachineLanguageDocData.Store == null))
			{
				CurrentStateMachineLanguageDocData.ValidationController.Validate(CurrentStateMachineLanguageDocData.Store, ValidationCategories.Menu);
			}
		}

		/// <summary>
		/// Command handler to set the visible and enabled state of the 
		/// validate command on the model context tool strip and menu.
		/// </summary>
		/// <param name="sender">The MenuCommand object sending this event</param>
		/// <param name="e">EventArgs payload</param>
		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			MenuCommand status = sender as MenuCommand;
			status.Enabled = status.Visible = false;
			// Enable the command if any of the selected items is valid
			foreach (object currentObject in CurrentSelection)
			{
				ModelElement element = GetValidationTarget(currentObject);
				if (element != null)
				{
					status.Enabled = status.Visible = true;
					break;
				}
			}
		}

		/// <summary>
		/// Implements command handler to validate the curently selected models.
		/// </summary>
		/// <param name="sender">MenuCommand sending this event.</param>
		/// <param name="e">EventArgs associated with this event.</param>
		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			// Validate the current selection if we can
			if (!(CurrentStateMachineLanguageDocData == null || CurrentStateMachineLanguageDocData.Store == null))
			{
				// Create a list containing the current selection but also any elements embedded beneath them.
				// We don't want to validate those twice, but we DO have to include embedded elements
				// even if they are not selected.
				List<ModelElement> validationList = new List<ModelElement>();
				DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(validationList), new EmbeddingVisitorFilter(), true);
				// First, do an embedding walk.
				foreach (object currentObject in CurrentSelection)
				{
					ModelElement element = GetValidationTarget(currentObject);
					if (element != null && !validationList.Contains(element))
					{
						walker.DoTraverse(element);
					}
				}
				CurrentStateMachineLanguageDocData.ValidationController.Validate(validationList, ValidationCategories.Menu);
			}
		}

		/// <summary>
		/// Unwraps a presentation element to its model element subject
		/// </summary>
		/// <param name="selectedObject">A potential presentation element</param>
		/// <returns>The model element within the PresentationElement, if the input is a PresentationElement. Otherwise the input object itself</returns>
		private static ModelElement GetValidationTarget(object selectedObject)
		{
			ModelElement element = null;
			PresentationElement presentationElement = selectedObject as PresentationElement;
			if (presentationElement != null)
			{
				if (presentationElement.Subject != null)
				{
					element = presentationElement.Subject;
				}
			}
			else
			{
				element = selectedObject as ModelElement;
			}
			return element;
		}

		private sealed class ValidateCommandVisitor : IElementVisitor
		{
			IList<ModelElement> validationList;
			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				validationList = elementList;
			}
			public void StartTraverse(ElementWalker walker)
			{
			}

			public void EndTraverse(ElementWalker walker)
			{
			}

			public bool Visit(ElementWalker walker, ModelElement element)
			{
				validationList.Add(element);
				return true;
			}
		}
		#endregion

		#region Global accessors
		// Accessors to initial Visual Studio services
		/// <summary>
		/// Active <see cref="StateMachineLanguageDocData"/>.
		/// </summary>
		protected StateMachineLanguageDocData CurrentStateMachineLanguageDocData
		{
			get
			{
				return MonitorSelection.CurrentDocument as StateMachineLanguageDocData;
			}
		}

		/// <summary>
		/// Active <see cref="StateMachineLanguageDocView"/>
		/// </summary>
		protected StateMachineLanguageDocView CurrentStateMachineLanguageDocView
		{
			get
			{
				return MonitorSelection.CurrentDocumentView as StateMachineLanguageDocView;
			}
		}

		/// <summary>
		/// The StateMachineLanguageExplorerToolWindow for the modeling package
		/// </summary>
		/// <remarks>The explorer window is parented by the package, so invoke ShowToolWindow on the explorer at this point to create the explorer window.</remarks>
		protected StateMachineLanguageExplorerToolWindow StateMachineLanguageExplorerToolWindow
		{
			get
			{
				StateMachineLanguageExplorerToolWindow toolWindow = null;
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				if (package != null)
				{
					toolWindow = package.GetToolWindow(typeof(StateMachineLanguageExplorerToolWindow), true) as StateMachineLanguageExplorerToolWindow;
				}
				return toolWindow;
			}
		}

		/// <summary>
		/// Gets the selection within the model explorer window.
		/// </summary>
		/// <value>The selected item within the explorer window,
		/// <see langword="null"/> if the explorer is not active.</value>
		protected object ExplorerSelection
		{
			get
			{
				object selectedItem = null;
				StateMachineLanguageExplorerToolWindow explorerWindow = StateMachineLanguageExplorerToolWindow;
				if (explorerWindow != null)
				{
					foreach (object o in explorerWindow.GetSelectedComponents())
					{
						selectedItem = o;
						break;
					}
				}
				return selectedItem;
			}
		}
		#endregion
	}
	#endregion
}
