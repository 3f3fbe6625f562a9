// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The base of a designer package, on the real Shell <see cref="Microsoft.VisualStudio.Shell.Package"/>: it keeps
    /// the package's tool windows (created on demand through the environment's <see cref="IVsUIShell"/>) and puts its
    /// toolbox items (<see cref="CreateToolboxItems"/>) in the environment's toolbox.
    /// </summary>
    public abstract class ModelingPackage : Microsoft.VisualStudio.Shell.Package
    {
        private readonly List<Type> toolWindowTypes = new List<Type>();
        private readonly Dictionary<Type, Microsoft.VisualStudio.Shell.ToolWindowPane> toolWindows = new Dictionary<Type, Microsoft.VisualStudio.Shell.ToolWindowPane>();

        /// <summary>
        /// True when the package runs in a development instance of the environment that sets the toolbox up itself;
        /// the stand-in IDE is one, so the packages call <see cref="SetupDynamicToolbox"/>.
        /// </summary>
        protected bool DesignTimeRunMode { get { return true; } }

        /// <summary>Adds the package's toolbox items to the environment's toolbox, each in its tab.</summary>
        protected void SetupDynamicToolbox()
        {
            System.Drawing.Design.IToolboxService toolbox = this.GetService(typeof(System.Drawing.Design.IToolboxService)) as System.Drawing.Design.IToolboxService;
            if (toolbox == null) return;
            foreach (ModelingToolboxItem item in this.CreateToolboxItems() ?? new List<ModelingToolboxItem>()) toolbox.AddToolboxItem(item, item.TabName);
        }

        /// <summary>Registers a tool window type of the package; <see cref="GetToolWindow"/> creates its window.</summary>
        protected void AddToolWindow(Type toolWindowType)
        {
            if (toolWindowType == null) throw new ArgumentNullException("toolWindowType");
            if (!this.toolWindowTypes.Contains(toolWindowType)) this.toolWindowTypes.Add(toolWindowType);
        }

        /// <summary>
        /// The package's tool window of that type; when it does not exist yet and <paramref name="create"/> is true,
        /// creates the pane and asks the environment for its window frame.
        /// </summary>
        public Microsoft.VisualStudio.Shell.ToolWindowPane GetToolWindow(Type toolWindowType, bool create)
        {
            if (toolWindowType == null) throw new ArgumentNullException("toolWindowType");
            Microsoft.VisualStudio.Shell.ToolWindowPane pane;
            if (this.toolWindows.TryGetValue(toolWindowType, out pane) || !create) return pane;
            if (!this.toolWindowTypes.Contains(toolWindowType)) throw new ArgumentException(toolWindowType.Name + " is not a tool window of this package.", "toolWindowType");
            pane = (Microsoft.VisualStudio.Shell.ToolWindowPane)Activator.CreateInstance(toolWindowType, (IServiceProvider)this);
            IVsUIShell shell = (IVsUIShell)this.GetService(typeof(SVsUIShell));
            if (shell != null)
            {
                Guid toolClsid = Guid.Empty, persistenceSlot = toolWindowType.GUID, autoActivate = Guid.Empty;
                IVsWindowFrame frame;
                Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(shell.CreateToolWindow(0, 0, pane, ref toolClsid, ref persistenceSlot, ref autoActivate, null, pane.Caption, null, out frame));
                // Not pane.Frame: its setter runs ToolWindowPane.OnToolWindowCreated, which names an IVsWindowFrame5
                // member that the served Shell.Interop assembly lacks (MissingMethodException under these versions).
                ModelExplorerToolWindow explorer = pane as ModelExplorerToolWindow;
                if (explorer != null) explorer.WindowFrame = frame;
            }
            this.toolWindows[toolWindowType] = pane;
            return pane;
        }

        /// <summary>The package's toolbox items; none unless a designer overrides this.</summary>
        protected virtual IList<ModelingToolboxItem> CreateToolboxItems()
        {
            return new List<ModelingToolboxItem>();
        }
    }
}
