// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// A menu command whose state is set by a status handler each time the environment asks for it (when it
    /// reads <see cref="OleStatus"/> before showing a menu or running the command).
    /// </summary>
    public class DynamicStatusMenuCommand : MenuCommand
    {
        private readonly EventHandler statusHandler;

        /// <summary>Initializes the command with its status and invoke handlers.</summary>
        public DynamicStatusMenuCommand(EventHandler statusHandler, EventHandler invokeHandler, CommandID id)
            : base(invokeHandler, id)
        {
            this.statusHandler = statusHandler;
        }

        /// <summary>Runs the status handler, then returns the state it set.</summary>
        public override int OleStatus
        {
            get
            {
                if (this.statusHandler != null) this.statusHandler(this, EventArgs.Empty);
                return base.OleStatus;
            }
        }
    }
}
