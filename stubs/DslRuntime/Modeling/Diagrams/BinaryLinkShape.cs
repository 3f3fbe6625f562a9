// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// a connector between two node shapes; its route is drawn from centre to centre, cut at the shapes' outlines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A connector from one node shape to another, with marks at its ends.</summary>
    [DomainObjectId("18b83704-f8d2-4f56-9991-ab8db014292f")]
    public abstract class BinaryLinkShape : ShapeElement
    {
        protected BinaryLinkShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The source end.</summary>
        public NodeShape FromShape
        {
            get { return DomainRoleInfo.GetLinkedElement(this, LinkConnectsFromNode.LinkDomainRoleId) as NodeShape; }
            set { ShapeLinks.SetEnd(this, LinkConnectsFromNode.LinkDomainRoleId, LinkConnectsFromNode.NodeDomainRoleId, LinkConnectsFromNode.DomainClassId, value); }
        }

        /// <summary>The target end.</summary>
        public NodeShape ToShape
        {
            get { return DomainRoleInfo.GetLinkedElement(this, LinkConnectsToNode.LinkDomainRoleId) as NodeShape; }
            set { ShapeLinks.SetEnd(this, LinkConnectsToNode.LinkDomainRoleId, LinkConnectsToNode.NodeDomainRoleId, LinkConnectsToNode.DomainClassId, value); }
        }

        /// <summary>Attaches the connector to its two ends.</summary>
        public void Connect(NodeShape fromShape, NodeShape toShape)
        {
            this.FromShape = fromShape;
            this.ToShape = toShape;
        }

        internal LinkDecorator FromDecorator { get; private set; }
        internal LinkDecorator ToDecorator { get; private set; }

        /// <summary>Chooses the marks drawn at the source and target ends.</summary>
        protected void SetDecorators(LinkDecorator fromDecorator, LinkDecorator toDecorator, bool fixedSize)
        {
            this.FromDecorator = fromDecorator;
            this.ToDecorator = toDecorator;
        }

        /// <summary>Sets what each connector shows for itself (its end marks); the base shows none.</summary>
        protected virtual void InitializeInstanceResources() { }

        public override void OnInitialize()
        {
            base.OnInitialize();
            this.InitializeInstanceResources();
        }

        /// <summary>The route: from the source's outline to the target's, or a small loop on the right of a shape linked to itself.</summary>
        internal IList<PointD> EdgePoints
        {
            get
            {
                NodeShape from = this.FromShape, to = this.ToShape;
                if (from == null || to == null) return new PointD[0];
                RectangleD a = from.AbsoluteBounds, b = to.AbsoluteBounds;
                if (from == to)
                {
                    double y = a.Center.Y;
                    return new[] { new PointD(a.Right, y - 0.1), new PointD(a.Right + 0.3, y - 0.1), new PointD(a.Right + 0.3, y + 0.1), new PointD(a.Right, y + 0.1) };
                }
                return new[] { Clip(a, b.Center), Clip(b, a.Center) };
            }
        }

        internal override RectangleD Bounds
        {
            get
            {
                IList<PointD> points = this.EdgePoints;
                if (points.Count == 0) return default(RectangleD);
                double x = points.Min(p => p.X), y = points.Min(p => p.Y);
                return new RectangleD(x, y, points.Max(p => p.X) - x, points.Max(p => p.Y) - y);
            }
        }

        /// <summary>Where the line from the centre of <paramref name="bounds"/> towards <paramref name="toward"/> leaves it.</summary>
        private static PointD Clip(RectangleD bounds, PointD toward)
        {
            PointD c = bounds.Center;
            double dx = toward.X - c.X, dy = toward.Y - c.Y;
            double t = 1;
            if (Math.Abs(dx) > 1e-9) t = Math.Min(t, bounds.Width / 2 / Math.Abs(dx));
            if (Math.Abs(dy) > 1e-9) t = Math.Min(t, bounds.Height / 2 / Math.Abs(dy));
            return new PointD(c.X + dx * t, c.Y + dy * t);
        }
    }
}
