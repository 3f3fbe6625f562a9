// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A button on a shape that switches a state (such as expanded/collapsed).</summary>
    public class ToggleButtonField : ShapeField
    {
        internal ToggleButtonField(string fieldName) : base(fieldName) { }
    }
}
