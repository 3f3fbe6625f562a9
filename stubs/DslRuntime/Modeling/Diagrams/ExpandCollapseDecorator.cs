// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The chevron in a compartment shape's header that expands or collapses it (NodeShape.IsExpanded).</summary>
    public class ExpandCollapseDecorator : ShapeDecorator
    {
        public ExpandCollapseDecorator(Store store, ToggleButtonField field, ShapeDecoratorPosition position, PointD offset) : base(field, position, offset) { }
    }
}
