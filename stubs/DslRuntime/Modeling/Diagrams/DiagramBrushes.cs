// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Ids of the standard brushes.</summary>
    public static class DiagramBrushes
    {
        public static StyleSetResourceId ShapeBackground { get; } = new StyleSetResourceId(string.Empty, "ShapeBackground");
        public static StyleSetResourceId ConnectionLineDecorator { get; } = new StyleSetResourceId(string.Empty, "ConnectionLineDecorator");
    }
}
