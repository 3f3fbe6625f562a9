// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The colour of a brush.</summary>
    public class BrushSettings
    {
        public Color Color { get; set; }
    }
}
