// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A mouse event at a point of a diagram view.</summary>
    public class DiagramPointEventArgs : DiagramEventArgs
    {
        internal DiagramPointEventArgs(DiagramClientView view, PointD point) : base(view == null ? null : view.DiagramView.Diagram)
        {
            this.DiagramClientView = view;
            this.MousePosition = point;
        }

        public DiagramClientView DiagramClientView { get; }

        internal PointD MousePosition { get; }
    }
}
