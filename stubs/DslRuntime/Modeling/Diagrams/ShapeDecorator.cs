// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Places a field inside a node shape, at a position plus an offset (inches).</summary>
    public class ShapeDecorator : Decorator
    {
        internal const double Margin = 0.05;

        public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset) : base(field, offset) { this.Position = position; }

        internal ShapeDecoratorPosition Position { get; }

        internal override RectangleD GetBounds(ShapeElement shape)
        {
            RectangleD area = shape.DecoratorArea;
            SizeD size = this.Measure(shape);
            double x, y;
            switch (this.Position)
            {
                case ShapeDecoratorPosition.InnerTopLeft: x = area.X + Margin; y = area.Y + Margin; break;
                case ShapeDecoratorPosition.InnerTopRight: x = area.Right - Margin - size.Width; y = area.Y + Margin; break;
                default: x = area.X + (area.Width - size.Width) / 2; y = area.Y + (area.Height - size.Height) / 2; break;
            }
            return new RectangleD(x + this.Offset.X, y + this.Offset.Y, size.Width, size.Height);
        }
    }
}
