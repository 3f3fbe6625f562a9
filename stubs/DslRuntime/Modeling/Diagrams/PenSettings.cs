// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The colour and width (inches) of a pen; unset parts keep the style set's values.</summary>
    public class PenSettings
    {
        private Color? color;
        private float? width;

        public Color Color { get { return this.color ?? Color.Black; } set { this.color = value; } }
        public float Width { get { return this.width ?? 1f / 96; } set { this.width = value; } }

        /// <summary>These settings laid over <paramref name="basis"/> (a copy).</summary>
        internal PenSettings Over(PenSettings basis)
        {
            return new PenSettings { color = this.color ?? (basis == null ? null : basis.color), width = this.width ?? (basis == null ? null : basis.width) };
        }
    }
}
