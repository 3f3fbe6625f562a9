// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Ids of the standard fonts.</summary>
    public static class DiagramFonts
    {
        public static StyleSetResourceId ShapeText { get; } = new StyleSetResourceId(string.Empty, "ShapeText");
    }
}
