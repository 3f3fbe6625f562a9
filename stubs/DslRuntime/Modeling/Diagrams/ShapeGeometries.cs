// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The standard shape outlines.</summary>
    public static class ShapeGeometries
    {
        public static ShapeGeometry RoundedRectangle { get; } = new ShapeGeometry("RoundedRectangle");
        internal static ShapeGeometry Rectangle { get; } = new ShapeGeometry("Rectangle");
    }
}
