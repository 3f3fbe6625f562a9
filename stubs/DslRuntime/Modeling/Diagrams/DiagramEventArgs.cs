// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>An event of a diagram view.</summary>
    public class DiagramEventArgs : EventArgs
    {
        public DiagramEventArgs() { }
    }
}
