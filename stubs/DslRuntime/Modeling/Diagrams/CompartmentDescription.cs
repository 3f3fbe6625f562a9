// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Describes a compartment of a compartment shape: its name and title.</summary>
    public class CompartmentDescription
    {
        internal string Name { get; set; }
        internal string Title { get; set; }
    }
}
