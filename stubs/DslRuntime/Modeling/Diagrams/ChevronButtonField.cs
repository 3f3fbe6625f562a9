// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The chevron that expands or collapses a compartment shape.</summary>
    public class ChevronButtonField : ToggleButtonField
    {
        public ChevronButtonField(string fieldName) : base(fieldName) { }
    }
}
