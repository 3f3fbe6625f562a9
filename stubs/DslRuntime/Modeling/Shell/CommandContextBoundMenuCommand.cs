// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.ComponentModel.Design;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// A menu command that is visible and enabled only while the active document was opened by one of the given
    /// editors (its command contexts are editor factory guids), so that one designer's command does not show in
    /// another's windows.
    /// </summary>
    public class CommandContextBoundMenuCommand : MenuCommand
    {
        private readonly MonitorSelectionService monitorSelection;
        private readonly Guid[] commandContexts;

        /// <summary>Initializes the command with its invoke handler and the editor factories it belongs to.</summary>
        public CommandContextBoundMenuCommand(IServiceProvider serviceProvider, EventHandler invokeHandler, CommandID id, params Guid[] commandContexts)
            : base(invokeHandler, id)
        {
            this.monitorSelection = new MonitorSelectionService(serviceProvider);
            this.commandContexts = commandContexts ?? new Guid[0];
        }

        /// <summary>Visible and enabled while the active document belongs to one of the command contexts.</summary>
        public override int OleStatus
        {
            get
            {
                ModelingDocData docData = this.monitorSelection.CurrentDocument as ModelingDocData;
                this.Visible = this.Enabled = docData != null && this.commandContexts.Contains(docData.EditorFactoryId);
                return base.OleStatus;
            }
        }
    }
}
