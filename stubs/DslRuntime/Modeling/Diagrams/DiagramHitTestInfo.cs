// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The result of a hit test in a diagram view.</summary>
    public class DiagramHitTestInfo
    {
        public DiagramHitTestInfo(DiagramClientView view) { }

        /// <summary>The item under the point (the diagram itself when no shape is).</summary>
        public DiagramItem HitDiagramItem { get; internal set; }
    }
}
