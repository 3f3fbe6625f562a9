// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Places a field along a connector, at a position plus an offset (inches).</summary>
    public class ConnectorDecorator : Decorator
    {
        public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset) : base(field, offset) { this.Position = position; }

        internal ConnectorDecoratorPosition Position { get; }

        internal override RectangleD GetBounds(ShapeElement shape)
        {
            BinaryLinkShape link = shape as BinaryLinkShape;
            IList<PointD> points = link == null ? new PointD[0] : link.EdgePoints;
            SizeD size = this.Measure(shape);
            if (points.Count == 0) return new RectangleD(this.Offset.X, this.Offset.Y, size.Width, size.Height);
            PointD first = points[0], last = points[points.Count - 1];
            PointD anchor;
            switch (this.Position)
            {
                case ConnectorDecoratorPosition.SourceTop:
                case ConnectorDecoratorPosition.SourceBottom: anchor = first; break;
                case ConnectorDecoratorPosition.TargetTop:
                case ConnectorDecoratorPosition.TargetBottom: anchor = last; break;
                default: anchor = new PointD((first.X + last.X) / 2, (first.Y + last.Y) / 2); break;
            }
            bool top = this.Position == ConnectorDecoratorPosition.SourceTop || this.Position == ConnectorDecoratorPosition.CenterTop || this.Position == ConnectorDecoratorPosition.TargetTop;
            double x = anchor.X + 0.05, y = top ? anchor.Y - size.Height - 0.02 : anchor.Y + 0.02;
            return new RectangleD(x + this.Offset.X, y + this.Offset.Y, size.Width, size.Height);
        }
    }
}
