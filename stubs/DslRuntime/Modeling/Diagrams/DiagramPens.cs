// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Ids of the standard pens.</summary>
    public static class DiagramPens
    {
        public static StyleSetResourceId ConnectionLine { get; } = new StyleSetResourceId(string.Empty, "ConnectionLine");
        public static StyleSetResourceId ConnectionLineDecorator { get; } = new StyleSetResourceId(string.Empty, "ConnectionLineDecorator");
        internal static StyleSetResourceId ShapeOutline { get; } = new StyleSetResourceId(string.Empty, "ShapeOutline");
    }
}
