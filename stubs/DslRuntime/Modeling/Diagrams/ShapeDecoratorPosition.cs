// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Where a decorator sits on its shape (on a compartment shape: in its header).</summary>
    public enum ShapeDecoratorPosition
    {
        Center,
        InnerTopLeft,
        InnerTopRight,
    }
}
