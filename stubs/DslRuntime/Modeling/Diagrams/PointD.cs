// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Globalization;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A point in diagram coordinates (inches).</summary>
    public struct PointD
    {
        public PointD(double x, double y) { this.X = x; this.Y = y; }

        public static readonly PointD Empty;

        internal double X { get; }
        internal double Y { get; }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0} : {1})", Math.Round(this.X, 3), Math.Round(this.Y, 3)); }
    }
}
