using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageCommandSetBase class

	/// <summary>
	/// Provides a command set that displays the ObjectsLanguage designer tool windows and menu commands.
	/// </summary>
	internal abstract class ObjectsLanguageCommandSetBase : CommandSet
	{
		#region Constructor
		/// <summary>
		/// Constructs a ObjectsLanguageCommandSetBase object.
		/// </summary>
		/// <param name="serviceProvider">A service provider.</param>
		protected ObjectsLanguageCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region Helper functions
		/// <summary>
		/// Returns list of menu commands available in this command set.
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			// NOTE: If you change the ordering of menu commands here, 
			// you must change the ordering of bitmaps in the
			// Resources/ObjectsLanguageCommandSet.ico bitmap resource.
			IList<MenuCommand> menuCommandList = base.GetMenuCommands();

			// View menu command for viewing the model explorer
			menuCommandList.Add(new CommandContextBoundMenuCommand(
				ServiceProvider,
				new EventHandler(OnMenuViewModelExplorer),
				Constants.ViewObjectsLanguageExplorerCommand,
				new Guid[] { typeof(ObjectsLanguageEditorFactory).GUID }));

			return menuCommandList;
		}

		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			ObjectsLanguageExplorerToolWindow toolWindow = ObjectsLanguageExplorerToolWindow;
			if (toolWindow != null)
			{
				toolWindow.Show();
			}
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Gets the currently active document.
		/// </summary>
		protected ObjectsLanguageDocData CurrentObjectsLanguageDocData
		{
			get { return MonitorSelection.CurrentDocument as ObjectsLanguageDocData; }
		}

		/// <summary>
		/// Gets the currently active document.
		/// </summary>
		protected ObjectsLanguageDocView CurrentObjectsLanguageDocView
		{
			get { return MonitorSelection.CurrentDocumentView as ObjectsLanguageDocView; }
		}

		/// <summary>
		/// Retrieves the ObjectsLanguageExplorerToolWindow
		/// </summary>
		protected ObjectsLanguageExplorerToolWindow ObjectsLanguageExplorerToolWindow
		{
			get
			{
				ObjectsLanguageExplorerToolWindow toolWindow = null;
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				if (package != null)
				{
					toolWindow = package.GetToolWindow(typeof(ObjectsLanguageExplorerToolWindow), true) as ObjectsLanguageExplorerToolWindow;
				}
				return toolWindow;
			}
		}

		/// <summary>
		/// Returns the currently selected explorer element, if any. One selection could be any. 
		/// </summary>
		protected object ExplorerSelection
		{
			get
			{
				object singleSelection = null;
				ObjectsLanguageExplorerToolWindow toolWindow = ObjectsLanguageExplorerToolWindow;
				if (toolWindow != null)
				{
                    foreach (object obj in toolWindow.GetSelectedComponents())
                    {
                        singleSelection = obj;
                        break; // Exit loop on first element
                    }
				}
				return singleSelection;
			}
		}
		#endregion
	}
	#endregion
}
