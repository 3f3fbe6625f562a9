// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.ComponentModel.Design;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Ids of the commands that the modeling command set contributes to every designer's menus. The packages' .vsct
    /// files place them with this guid and these ids.
    /// </summary>
    public static class CommonModelingCommands
    {
        /// <summary>The command set of the modeling commands.</summary>
        public static readonly Guid CommandSetId = new Guid("10897748-2960-4b18-a7df-4332f2a8097a");
        /// <summary>Validate All: validates the whole model.</summary>
        public static readonly CommandID ValidateModel = new CommandID(CommandSetId, 0x0101);
        /// <summary>Validate: validates the selected elements.</summary>
        public static readonly CommandID Validate = new CommandID(CommandSetId, 0x0102);
        /// <summary>
        /// The first of the "Add &lt;item&gt;" commands of a selected compartment shape: one command per compartment
        /// mapping, with ids counting up from this one (a .vsct DynamicItemStart button).
        /// </summary>
        internal static readonly CommandID AddCompartmentItem = new CommandID(CommandSetId, 0x0110);
    }
}
