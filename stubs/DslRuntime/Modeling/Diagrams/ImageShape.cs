// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A node shape drawn as an image; its default size is the image's (96 dpi, at least a quarter inch).</summary>
    [DomainObjectId("233ed6b4-e642-4843-9492-8bcf91874116")]
    public abstract class ImageShape : NodeShape
    {
        protected ImageShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The image shown; the base has none.</summary>
        protected virtual Image Image { get { return null; } }

        internal Image ShapeImage { get { return this.Image; } }

        public override SizeD DefaultSize
        {
            get
            {
                Image image = this.Image;
                return image == null ? new SizeD(0.5, 0.5) : new SizeD(Math.Max(0.25, image.Width / 96.0), Math.Max(0.25, image.Height / 96.0));
            }
        }
    }
}
