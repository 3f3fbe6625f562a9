// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>How a text field keeps its size inside the shape.</summary>
    public class AnchoringBehavior
    {
        public double MinimumHeightInLines { get; set; }
        public double MinimumWidthInCharacters { get; set; }
    }
}
