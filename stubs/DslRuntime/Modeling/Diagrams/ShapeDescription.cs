// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// what a diagram view would paint for one shape or connector, for the stand-in IDE's listing and the metafile.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>What is painted for one shape or connector: bounds or route, visible decorators, compartments and end marks.</summary>
    internal sealed class ShapeDescription
    {
        private ShapeDescription(ShapeElement shape)
        {
            this.Shape = shape;
            shape.EnsureDecoratorMaps();
            this.Bounds = shape.Bounds;
            this.Decorators = shape.Decorators.Where(d => (d.Field is TextField || d.Field is ImageField) && d.IsVisible(shape))
                .Select(d => new DecoratorPaint(d.Name, d.GetText(shape), d.GetImage(shape), d.GetBounds(shape), d.GetFont(shape))).ToList();
            BinaryLinkShape link = shape as BinaryLinkShape;
            this.EdgePoints = link == null ? new PointD[0] : link.EdgePoints;
            CompartmentShape compartmentShape = shape as CompartmentShape;
            this.Compartments = compartmentShape == null || !compartmentShape.IsExpanded ? new List<CompartmentPaint>()
                : compartmentShape.Compartments.Select(c => new CompartmentPaint(c.Name, compartmentShape.ShowsCompartmentTitles ? c.Title : null, c.ItemTexts, c.AbsoluteBounds)).ToList();
        }

        internal ShapeElement Shape { get; }
        internal RectangleD Bounds { get; }
        internal IList<PointD> EdgePoints { get; }
        internal IList<DecoratorPaint> Decorators { get; }
        internal IList<CompartmentPaint> Compartments { get; }
        internal bool IsConnector { get { return this.Shape is BinaryLinkShape; } }

        /// <summary>Describes every shape of <paramref name="shapes"/> that is painted on its own: node shapes first, then connectors (compartments are part of their shape).</summary>
        internal static IList<ShapeDescription> Describe(IEnumerable<ShapeElement> shapes)
        {
            List<ShapeElement> list = shapes.Where(s => !s.IsDeleted && !(s is Compartment) && !(s is Diagram)).ToList();
            return list.Where(s => !(s is BinaryLinkShape)).Concat(list.Where(s => s is BinaryLinkShape)).Select(s => new ShapeDescription(s)).ToList();
        }

        /// <summary>One line for the shape, then one indented line for each decorator and compartment.</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            ModelElement subject = this.Shape.ModelElement;
            string subjectText = subject == null ? "no element" : subject.GetType().Name + (this.Shape.SubjectName == null ? string.Empty : " " + this.Shape.SubjectName);
            BinaryLinkShape link = this.Shape as BinaryLinkShape;
            if (link == null)
            {
                text.AppendFormat(CultureInfo.InvariantCulture, "{0} ({1}) at {2}", this.Shape.GetType().Name, subjectText, this.Bounds);
                NodeShape node = this.Shape as NodeShape;
                if (node != null && !node.IsExpanded) text.Append(" collapsed");
                ImageShape imageShape = this.Shape as ImageShape;
                Image image = imageShape == null ? null : imageShape.ShapeImage;
                if (image != null) text.AppendFormat(CultureInfo.InvariantCulture, " image {0}x{1}", image.Width, image.Height);
            }
            else
            {
                text.AppendFormat(CultureInfo.InvariantCulture, "{0} ({1}) from {2} to {3} [{4}]", this.Shape.GetType().Name, subjectText, NameOf(link.FromShape), NameOf(link.ToShape), string.Join("; ", this.EdgePoints));
                if (link.FromDecorator != null) text.Append(" source end " + link.FromDecorator);
                if (link.ToDecorator != null) text.Append(" target end " + link.ToDecorator);
            }
            foreach (DecoratorPaint decorator in this.Decorators) text.AppendLine().Append("  ").Append(decorator);
            foreach (CompartmentPaint compartment in this.Compartments) text.AppendLine().Append("  ").Append(compartment);
            return text.ToString();
        }

        private static string NameOf(ShapeElement shape)
        {
            return shape == null ? "(none)" : shape.SubjectName ?? shape.GetType().Name;
        }
    }

    /// <summary>A visible text or image decorator of a shape.</summary>
    internal sealed class DecoratorPaint
    {
        internal DecoratorPaint(string name, string text, Image image, RectangleD bounds, FontSettings font)
        {
            this.Name = name;
            this.Text = text;
            this.Image = image;
            this.Bounds = bounds;
            this.Font = font;
        }

        internal string Name { get; }
        internal string Text { get; }
        internal Image Image { get; }
        internal RectangleD Bounds { get; }
        internal FontSettings Font { get; }

        public override string ToString()
        {
            if (this.Text != null) return this.Name + ": \"" + this.Text + "\"";
            return this.Name + ": " + (this.Image == null ? "image (none)" : string.Format(CultureInfo.InvariantCulture, "image {0}x{1}", this.Image.Width, this.Image.Height));
        }
    }

    /// <summary>A compartment of a shown compartment shape: its title (when shown) and the texts of its items.</summary>
    internal sealed class CompartmentPaint
    {
        internal CompartmentPaint(string name, string title, IList<string> items, RectangleD bounds)
        {
            this.Name = name;
            this.Title = title;
            this.Items = items;
            this.Bounds = bounds;
        }

        internal string Name { get; }
        internal string Title { get; }
        internal IList<string> Items { get; }
        internal RectangleD Bounds { get; }

        public override string ToString()
        {
            return (this.Title ?? this.Name) + ": " + (this.Items.Count == 0 ? "(empty)" : string.Join(", ", this.Items));
        }
    }
}
