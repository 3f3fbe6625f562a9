// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A named part of a shape class's look (a text, an image, a button) that decorators place on the shape.</summary>
    public abstract class ShapeField
    {
        internal ShapeField(string fieldName) { this.Name = fieldName; }

        internal string Name { get; }
        public bool DefaultFocusable { get; set; }
        public bool DefaultSelectable { get; set; }
    }
}
