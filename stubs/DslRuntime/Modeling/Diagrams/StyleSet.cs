// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The brushes, pens and fonts of a shape class, by resource id.</summary>
    public class StyleSet
    {
        private readonly Dictionary<StyleSetResourceId, BrushSettings> brushes = new Dictionary<StyleSetResourceId, BrushSettings>();
        private readonly Dictionary<StyleSetResourceId, PenSettings> pens = new Dictionary<StyleSetResourceId, PenSettings>();
        private readonly Dictionary<StyleSetResourceId, FontSettings> fonts = new Dictionary<StyleSetResourceId, FontSettings>();

        /// <summary>Adds (or replaces) font <paramref name="id"/>: <paramref name="settings"/> laid over font <paramref name="baseId"/>.</summary>
        public void AddFont(StyleSetResourceId id, StyleSetResourceId baseId, FontSettings settings)
        {
            this.fonts[id] = (settings ?? new FontSettings()).Over(baseId == null ? null : this.GetFont(baseId));
        }

        public void OverrideBrush(StyleSetResourceId id, BrushSettings settings)
        {
            this.brushes[id] = new BrushSettings { Color = settings.Color };
        }

        public void OverridePen(StyleSetResourceId id, PenSettings settings)
        {
            PenSettings existing;
            this.pens.TryGetValue(id, out existing);
            this.pens[id] = settings.Over(existing);
        }

        internal Color GetBrushColor(StyleSetResourceId id, Color fallback)
        {
            BrushSettings brush;
            return id != null && this.brushes.TryGetValue(id, out brush) ? brush.Color : fallback;
        }

        internal PenSettings GetPen(StyleSetResourceId id)
        {
            PenSettings pen;
            return id != null && this.pens.TryGetValue(id, out pen) ? pen : new PenSettings();
        }

        internal FontSettings GetFont(StyleSetResourceId id)
        {
            FontSettings font;
            if (id != null && this.fonts.TryGetValue(id, out font)) return font;
            return this.fonts.TryGetValue(DiagramFonts.ShapeText, out font) ? font : new FontSettings();
        }
    }
}
