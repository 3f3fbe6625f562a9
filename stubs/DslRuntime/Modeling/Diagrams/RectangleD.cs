// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the bounds of a shape in diagram coordinates (inches), as stored in the absoluteBounds attribute.
using System;
using System.Globalization;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A rectangle in diagram coordinates (inches).</summary>
    internal struct RectangleD
    {
        /// <summary>
        /// The struct and its members are internal here, whereas the modeling SDK's RectangleD is
        /// public, as it is the type of public shape properties such as AbsoluteBounds.
        /// </summary>
        internal RectangleD(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        internal double X { get; }
        internal double Y { get; }
        internal double Width { get; }
        internal double Height { get; }
        internal double Right { get { return this.X + this.Width; } }
        internal double Bottom { get { return this.Y + this.Height; } }
        internal PointD Center { get { return new PointD(this.X + this.Width / 2, this.Y + this.Height / 2); } }
        internal SizeD Size { get { return new SizeD(this.Width, this.Height); } }

        internal bool Contains(PointD point)
        {
            return point.X >= this.X && point.X <= this.Right && point.Y >= this.Y && point.Y <= this.Bottom;
        }

        internal bool IntersectsWith(RectangleD other, double margin)
        {
            return other.X < this.Right + margin && this.X < other.Right + margin && other.Y < this.Bottom + margin && this.Y < other.Bottom + margin;
        }

        internal RectangleD Union(RectangleD other)
        {
            double x = Math.Min(this.X, other.X), y = Math.Min(this.Y, other.Y);
            return new RectangleD(x, y, Math.Max(this.Right, other.Right) - x, Math.Max(this.Bottom, other.Bottom) - y);
        }

        /// <summary>The text of an absoluteBounds attribute: "x, y, width, height".</summary>
        public override string ToString()
        {
            return string.Join(", ", new[] { this.X, this.Y, this.Width, this.Height }.Select(v => Math.Round(v, 6).ToString("R", CultureInfo.InvariantCulture)));
        }

        internal static bool TryParse(string text, out RectangleD result)
        {
            result = default(RectangleD);
            string[] parts = (text ?? string.Empty).Split(',');
            double[] values = new double[4];
            if (parts.Length != 4) return false;
            for (int i = 0; i < 4; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])) return false;
            }
            result = new RectangleD(values[0], values[1], values[2], values[3]);
            return true;
        }
    }
}
