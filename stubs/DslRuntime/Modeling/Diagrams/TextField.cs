// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A text on a shape: a fixed default text, or a domain property's value once a decorator is associated with one.</summary>
    public class TextField : ShapeField
    {
        public TextField(string fieldName) : base(fieldName) { }

        public string DefaultText { get; set; }
        public bool DefaultAutoSize { get; set; }
        public System.Windows.Forms.AccessibleStates DefaultAccessibleState { get; set; }
        /// <summary>The font of the text, looked up in the shape's class style set (DiagramFonts.ShapeText when unset).</summary>
        public StyleSetResourceId DefaultFontId { get; set; }
        public AnchoringBehavior AnchoringBehavior { get; } = new AnchoringBehavior();
    }
}
