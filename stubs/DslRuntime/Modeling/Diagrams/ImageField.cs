// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>An image on a shape.</summary>
    public class ImageField : ShapeField
    {
        public ImageField(string fieldName) : base(fieldName) { }

        public Image DefaultImage { get; set; }
    }
}
