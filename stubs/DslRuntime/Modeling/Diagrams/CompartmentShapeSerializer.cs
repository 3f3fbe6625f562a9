// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Base of the compartment shape serializers; it reads and writes what every node shape carries.</summary>
    public abstract class CompartmentShapeSerializer : NodeShapeSerializer
    {
    }
}
