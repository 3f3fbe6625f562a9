// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A font: style and size (inches: 8 pt is 8/72); unset parts come from the font it is based on.</summary>
    public class FontSettings
    {
        private FontStyle? style;
        private float? size;

        public FontStyle Style { get { return this.style ?? FontStyle.Regular; } set { this.style = value; } }
        public float Size { get { return this.size ?? 8f / 72; } set { this.size = value; } }
        internal string FaceName { get { return "Tahoma"; } }

        /// <summary>These settings laid over <paramref name="basis"/> (a copy).</summary>
        internal FontSettings Over(FontSettings basis)
        {
            return new FontSettings { style = this.style ?? (basis == null ? null : basis.style), size = this.size ?? (basis == null ? null : basis.size) };
        }
    }
}
