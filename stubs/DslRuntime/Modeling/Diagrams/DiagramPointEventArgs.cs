// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A mouse event at a point of a diagram view.</summary>
    public class DiagramPointEventArgs : DiagramEventArgs
    {
        internal DiagramPointEventArgs(DiagramClientView view)
        {
            this.DiagramClientView = view;
        }

        public DiagramClientView DiagramClientView { get; }
    }
}
