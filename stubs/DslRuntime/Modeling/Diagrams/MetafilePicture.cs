// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the picture behind Diagram.CreateMetafile. Under Mono, System.Drawing (libgdiplus 6.1 here) creates a recording Metafile
// but never writes its records (the file stays empty, checked), so the enhanced metafile is written record by record here:
// a standard EMF at 96 dpi (header, pens, brushes, fonts, rectangles, 16-bit polylines and polygons, ExtTextOutW, EOF) that
// Windows opens. libgdiplus plays back only part of EMF (polygons, not rectangles or text). Decorator images are not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Writes shapes (outline, fill, texts, compartments) and connectors (lines, end marks, texts) as an EMF file.</summary>
    internal sealed class MetafilePicture
    {
        private const double Dpi = 96;
        private readonly MemoryStream stream = new MemoryStream();
        private readonly BinaryWriter writer;
        private readonly double originX, originY;
        private readonly bool[] created = new bool[4];
        private int records;

        private MetafilePicture(double originX, double originY)
        {
            this.writer = new BinaryWriter(this.stream);
            this.originX = originX;
            this.originY = originY;
        }

        internal static void Write(string fileName, IList<ShapeDescription> shapes)
        {
            RectangleD area = shapes.SelectMany(s => new[] { s.Bounds }.Concat(s.Decorators.Select(d => d.Bounds))).Where(r => r.Width > 0 || r.Height > 0)
                .DefaultIfEmpty(new RectangleD(0, 0, 1, 1)).Aggregate((a, b) => a.Union(b));
            MetafilePicture picture = new MetafilePicture(area.X - 0.25, area.Y - 0.25);
            int width = (int)Math.Ceiling((area.Width + 0.5) * Dpi), height = (int)Math.Ceiling((area.Height + 0.5) * Dpi);
            picture.writer.Write(new byte[88]);
            picture.Record(18, 1);
            picture.Record(22, 0);
            picture.Record(24, ColorRef(Color.Black));
            foreach (ShapeDescription shape in shapes) picture.Draw(shape);
            picture.Record(14, 0, 16, 20);
            picture.WriteHeader(width, height);
            File.WriteAllBytes(fileName, picture.stream.ToArray());
        }

        private void Draw(ShapeDescription description)
        {
            ShapeElement shape = description.Shape;
            StyleSet style = shape.StyleSet;
            if (!description.IsConnector)
            {
                RectangleD b = description.Bounds;
                PenSettings outline = style.GetPen(DiagramPens.ShapeOutline);
                this.SelectPen(outline.Color, outline.Width);
                this.SelectBrush(style.GetBrushColor(DiagramBrushes.ShapeBackground, Color.White));
                int[] box = { this.X(b.X), this.Y(b.Y), this.X(b.Right), this.Y(b.Bottom) };
                if (shape.ShapeGeometry == ShapeGeometries.RoundedRectangle) this.Record(44, box[0], box[1], box[2], box[3], 12, 12);
                else this.Record(43, box);
                foreach (CompartmentPaint compartment in description.Compartments)
                {
                    RectangleD c = compartment.Bounds;
                    this.Lines(new[] { new PointD(c.X, c.Y), new PointD(c.Right, c.Y) }, false);
                    double y = c.Y + 0.02;
                    if (compartment.Title != null)
                    {
                        this.Text(compartment.Title, c.X + 0.05, y, new FontSettings { Style = FontStyle.Bold });
                        y += CompartmentShape.TitleHeight;
                    }
                    foreach (string item in compartment.Items)
                    {
                        this.Text(item, c.X + 0.15, y, new FontSettings());
                        y += CompartmentShape.ItemHeight;
                    }
                }
            }
            else
            {
                BinaryLinkShape link = (BinaryLinkShape)shape;
                PenSettings pen = style.GetPen(DiagramPens.ConnectionLine);
                this.SelectPen(pen.Color, pen.Width);
                this.SelectBrush(Color.White);
                IList<PointD> points = description.EdgePoints;
                if (points.Count > 1)
                {
                    this.Lines(points, false);
                    this.EndMark(link.ToDecorator, points[points.Count - 2], points[points.Count - 1]);
                    this.EndMark(link.FromDecorator, points[1], points[0]);
                }
            }
            foreach (DecoratorPaint decorator in description.Decorators.Where(d => !string.IsNullOrEmpty(d.Text))) this.Text(decorator.Text, decorator.Bounds.X, decorator.Bounds.Y, decorator.Font);
        }

        /// <summary>An arrow at <paramref name="tip"/> coming from <paramref name="from"/>: a hollow triangle, or two strokes for an open arrow.</summary>
        private void EndMark(LinkDecorator mark, PointD from, PointD tip)
        {
            if (mark == null) return;
            double dx = tip.X - from.X, dy = tip.Y - from.Y, length = Math.Sqrt(dx * dx + dy * dy);
            if (length < 1e-9) return;
            dx /= length;
            dy /= length;
            PointD left = new PointD(tip.X - dx * 0.12 - dy * 0.06, tip.Y - dy * 0.12 + dx * 0.06);
            PointD right = new PointD(tip.X - dx * 0.12 + dy * 0.06, tip.Y - dy * 0.12 - dx * 0.06);
            this.Lines(new[] { left, tip, right }, mark == LinkDecorator.DecoratorHollowArrow);
        }

        private int X(double x) { return (int)Math.Round((x - this.originX) * Dpi); }

        private int Y(double y) { return (int)Math.Round((y - this.originY) * Dpi); }

        /// <summary>EMR_POLYLINE16 (open) or EMR_POLYGON16 (closed, filled with the current brush).</summary>
        private void Lines(IList<PointD> points, bool closed)
        {
            int[] xs = points.Select(p => this.X(p.X)).ToArray(), ys = points.Select(p => this.Y(p.Y)).ToArray();
            List<int> data = new List<int> { xs.Min(), ys.Min(), xs.Max(), ys.Max(), points.Count };
            data.AddRange(xs.Select((x, i) => (x & 0xFFFF) | (ys[i] << 16)));
            this.Record(closed ? 86 : 87, data.ToArray());
        }

        /// <summary>Creates a solid pen as object 1 and selects it (EMR_CREATEPEN, EMR_SELECTOBJECT); the previous one is deleted.</summary>
        private void SelectPen(Color color, float widthInches)
        {
            this.Release(1, 0x80000007);
            this.Record(38, 1, 0, Math.Max(1, (int)Math.Round(widthInches * Dpi)), 0, ColorRef(color));
            this.Record(37, 1);
        }

        /// <summary>Creates a solid brush as object 2 and selects it (EMR_CREATEBRUSHINDIRECT).</summary>
        private void SelectBrush(Color color)
        {
            this.Release(2, 0x80000000);
            this.Record(39, 2, 0, ColorRef(color), 0);
            this.Record(37, 2);
        }

        /// <summary>Draws a line of text with its top-left corner at (x, y): a font as object 3 (EMR_EXTCREATEFONTINDIRECTW), then EMR_EXTTEXTOUTW.</summary>
        private void Text(string text, double x, double y, FontSettings font)
        {
            if (string.IsNullOrEmpty(text)) return;
            int height = Math.Max(1, (int)Math.Round(font.Size * Dpi)), advance = Math.Max(1, (int)Math.Round(height * 0.55));
            byte[] face = new byte[64];
            Encoding.Unicode.GetBytes(font.FaceName, 0, font.FaceName.Length, face, 0);
            this.Release(3, 0x8000000D);
            using (MemoryStream logFont = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(logFont))
            {
                w.Write(3);
                w.Write(-height); w.Write(0); w.Write(0); w.Write(0);
                w.Write((font.Style & FontStyle.Bold) != 0 ? 700 : 400);
                w.Write(new byte[] { (byte)((font.Style & FontStyle.Italic) != 0 ? 1 : 0), (byte)((font.Style & FontStyle.Underline) != 0 ? 1 : 0), 0, 1, 0, 0, 0, 0 });
                w.Write(face);
                this.Record(82, logFont.ToArray());
            }
            this.Record(37, 3);
            int left = this.X(x), top = this.Y(y), right = left + advance * text.Length, bottom = top + height;
            byte[] chars = Encoding.Unicode.GetBytes(text);
            int padded = (chars.Length + 3) / 4 * 4;
            using (MemoryStream body = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(body))
            {
                foreach (int value in new[] { left, top, right, bottom, 1 }) w.Write(value);
                w.Write((float)(2540 / Dpi));
                w.Write((float)(2540 / Dpi));
                foreach (int value in new[] { left, top, text.Length, 76, 0, left, top, right, bottom, 76 + padded }) w.Write(value);
                w.Write(chars);
                w.Write(new byte[padded - chars.Length]);
                for (int i = 0; i < text.Length; i++) w.Write(advance);
                this.Record(84, body.ToArray());
            }
        }

        /// <summary>Selects a stock object in place of object <paramref name="handle"/> and deletes it (EMR_SELECTOBJECT, EMR_DELETEOBJECT), so it can be created anew.</summary>
        private void Release(int handle, uint stockObject)
        {
            if (this.created[handle])
            {
                this.Record(37, unchecked((int)stockObject));
                this.Record(40, handle);
            }
            this.created[handle] = true;
        }

        private void Record(int type, params int[] values)
        {
            byte[] body = new byte[values.Length * 4];
            Buffer.BlockCopy(values, 0, body, 0, body.Length);
            this.Record(type, body);
        }

        private void Record(int type, byte[] body)
        {
            this.writer.Write(type);
            this.writer.Write(8 + body.Length);
            this.writer.Write(body);
            this.records++;
        }

        /// <summary>EMR_HEADER: bounds in device pixels, frame in 0.01 mm, a 96 dpi reference device.</summary>
        private void WriteHeader(int width, int height)
        {
            this.writer.Flush();
            this.stream.Position = 0;
            foreach (int value in new[] { 1, 88, 0, 0, width - 1, height - 1, 0, 0, (int)(width * 2540 / Dpi), (int)(height * 2540 / Dpi), 0x464D4520, 0x10000, (int)this.stream.Length, this.records + 1 })
            {
                this.writer.Write(value);
            }
            this.writer.Write((short)4);
            this.writer.Write((short)0);
            foreach (int value in new[] { 0, 0, 0, 1920, 1080, 508, 286 }) this.writer.Write(value);
            this.writer.Flush();
        }

        private static int ColorRef(Color color) { return color.R | (color.G << 8) | (color.B << 16); }
    }
}
