// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A shape (or part of one) in a diagram view.</summary>
    public class DiagramItem
    {
        internal DiagramItem(ShapeElement shape) { this.Shape = shape; }

        public ShapeElement Shape { get; }
    }
}
