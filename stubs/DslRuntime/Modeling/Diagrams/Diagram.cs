// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the diagram: the shape that holds the others and keeps them tied to the model (view fix-up), plus the entry points
// through which the stand-in IDE drops toolbox items, draws connectors, lists shapes and exports pictures.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The root shape of a diagram; its subject is the model root.</summary>
    [DomainObjectId("f7e7db40-1f50-43dc-b6e9-0d5db1cf753f")]
    public abstract class Diagram : NodeShape
    {
        private PointD? dropPoint;

        protected Diagram(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
        {
            this.InitializeBounds(new RectangleD(0, 0, 11, 8.5));
        }

        /// <summary>The view showing the diagram (set by the host's document view), or null.</summary>
        public DiagramView ActiveDiagramView { get; internal set; }

        /// <summary>Whether the view shows the grid (view state, not saved).</summary>
        public bool ShowGrid { get; set; } = true;

        public override SizeD DefaultSize { get { return new SizeD(11, 8.5); } }

        /// <summary>Whether new shapes are placed on a free spot; otherwise they stay at the diagram's top-left corner.</summary>
        public virtual bool ShouldAutoPlaceChildShapes { get { return false; } }

        /// <summary>The filters toolbox items must match to be used on this diagram.</summary>
        public virtual ICollection TargetToolboxItemFilterAttributes { get { return new ToolboxItemFilterAttribute[0]; } }

        /// <summary>Whether fix-up gives <paramref name="element"/> a shape on this diagram.</summary>
        protected virtual bool ShouldAddShapeForElement(ModelElement element) { return true; }

        /// <summary>Creates the shape or connector for a new element; the base creates none.</summary>
        protected virtual ShapeElement CreateChildShape(ModelElement element) { return null; }

        /// <summary>Called once a new child is tied to its element and parent; the base connects a connector to the node shapes of its link's ends.</summary>
        protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
        {
            BinaryLinkShape connector = child as BinaryLinkShape;
            ElementLink link = child.ModelElement as ElementLink;
            if (connector != null && link != null && link.LinkedElements.Count == 2) connector.Connect(this.FindNodeShape(link.LinkedElements[0]), this.FindNodeShape(link.LinkedElements[1]));
        }

        /// <summary>The mouse entered the view; the base does nothing (designers switch to their connect actions here).</summary>
        public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs) { }

        protected virtual void Dispose(bool disposing) { }

        #region View fix-up

        /// <summary>Gives <paramref name="newChild"/> a shape in every shape that shows <paramref name="existingParent"/> (its diagrams, for a model root), unless it has one on that diagram already.</summary>
        public static void FixUpDiagram(ModelElement existingParent, ModelElement newChild)
        {
            if (existingParent == null) throw new ArgumentNullException("existingParent");
            if (newChild == null) throw new ArgumentNullException("newChild");
            foreach (ShapeElement parentShape in PresentationViewsSubject.GetPresentation(existingParent).OfType<ShapeElement>().ToList())
            {
                Diagram diagram = parentShape.Diagram;
                if (diagram != null && !parentShape.IsDeleted) diagram.FixUpChild(parentShape, newChild);
            }
        }

        /// <summary>Creates, ties, configures, initializes and places the shape of <paramref name="element"/> in <paramref name="parentShape"/>.</summary>
        internal ShapeElement FixUpChild(ShapeElement parentShape, ModelElement element)
        {
            if (element.IsDeleted || this.FindShapes(element).Any() || !this.ShouldAddShapeForElement(element)) return null;
            ShapeElement child = this.CreateChildShape(element);
            if (child == null) return null;
            child.ModelElement = element;
            child.SetParentShape(parentShape);
            this.OnChildConfiguring(child, false);
            NodeShape node = child as NodeShape;
            if (node != null && node.Size.IsEmpty) node.Size = node.DefaultSize;
            child.OnInitialize();
            if (node != null)
            {
                this.Place(parentShape, node);
                node.OnBoundsFixup(BoundsFixupState.ViewFixup, 0, false);
            }
            return child;
        }

        /// <summary>Moves a new shape to the drop point, or (when auto-placing) to the first free spot, row by row.</summary>
        private void Place(ShapeElement parentShape, NodeShape shape)
        {
            RectangleD bounds = shape.AbsoluteBounds, area = parentShape.AbsoluteBounds;
            PointD target = new PointD(area.X, area.Y);
            if (this.dropPoint.HasValue && parentShape == this)
            {
                target = this.dropPoint.Value;
                this.dropPoint = null;
            }
            else if (this.ShouldAutoPlaceChildShapes)
            {
                List<RectangleD> taken = parentShape.NestedChildShapes.OfType<NodeShape>().Where(s => s != shape).Select(s => s.AbsoluteBounds).ToList();
                double right = Math.Max(area.Right - 0.5, area.X + 0.5 + bounds.Width);
                target = Enumerable.Range(0, 4000).Select(row => area.Y + 0.5 + row * 0.25)
                    .SelectMany(y => Enumerable.Range(0, 1000).Select(column => new PointD(area.X + 0.5 + column * 0.25, y)).TakeWhile(p => p.X + bounds.Width <= right + 1e-9))
                    .FirstOrDefault(p => !taken.Any(t => t.IntersectsWith(new RectangleD(p.X, p.Y, bounds.Width, bounds.Height), 0.5)));
            }
            shape.MoveBy(target.X - bounds.X, target.Y - bounds.Y);
        }

        /// <summary>The shapes and connectors of <paramref name="element"/> on this diagram.</summary>
        internal IEnumerable<ShapeElement> FindShapes(ModelElement element)
        {
            return PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().Where(s => s.Diagram == this);
        }

        /// <summary>The first node shape of <paramref name="element"/> on this diagram.</summary>
        internal NodeShape FindNodeShape(ModelElement element)
        {
            return element == null ? null : this.FindShapes(element).OfType<NodeShape>().FirstOrDefault();
        }

        #endregion

        #region Load support

        /// <summary>After a load: initializes every shape now that monikers are resolved (compartments are filled, connectors get their end marks), ties connectors saved without their link to the link between their ends, and fixes up bounds.</summary>
        public void PostDeserialization(bool loadSucceeded)
        {
            if (!loadSucceeded || !this.Store.TransactionActive) return;
            this.OnInitialize();
            List<ShapeElement> shapes = this.Descendants.ToList();
            foreach (ShapeElement shape in shapes.Where(s => !(s is BinaryLinkShape) && !s.IsDeleted)) shape.OnInitialize();
            foreach (BinaryLinkShape connector in shapes.OfType<BinaryLinkShape>().Where(s => !s.IsDeleted))
            {
                if (connector.ModelElement == null) this.Rebind(connector);
                connector.OnInitialize();
            }
            foreach (NodeShape node in shapes.OfType<NodeShape>().Where(s => !s.IsDeleted)) node.OnBoundsFixup(BoundsFixupState.ViewFixup, 0, false);
        }

        /// <summary>Ties a connector without an element to a link from its source's element to its target's element that has no connector here.</summary>
        private void Rebind(BinaryLinkShape connector)
        {
            ModelElement from = connector.FromShape == null ? null : connector.FromShape.ModelElement;
            ModelElement to = connector.ToShape == null ? null : connector.ToShape.ModelElement;
            if (from == null || to == null) return;
            connector.ModelElement = from.LinksByRole.Values.SelectMany(links => links).Distinct()
                .FirstOrDefault(l => l.LinkedElements.Count == 2 && l.LinkedElements[0] == from && l.LinkedElements[1] == to && !this.FindShapes(l).Any());
        }

        /// <summary>A shape without an element (other than a compartment), or a connector with a missing end.</summary>
        public bool IsOrphaned(ShapeElement shape)
        {
            if (shape == null || shape == this || shape is Compartment) return false;
            BinaryLinkShape connector = shape as BinaryLinkShape;
            return shape.ModelElement == null || (connector != null && (connector.FromShape == null || connector.ToShape == null));
        }

        /// <summary>Calls the iterator for every shape on the diagram, parents before children.</summary>
        public void IterateShapes(IShapeIterator iterator)
        {
            if (iterator == null) throw new ArgumentNullException("iterator");
            foreach (ShapeElement shape in this.Descendants.ToList()) iterator.OnShape(shape);
        }

        #endregion

        #region Hit test, pictures and the IDE's entry points

        /// <summary>Finds the innermost shape under <paramref name="point"/> (the diagram when no shape is there).</summary>
        public void DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
        {
            if (hitTestInfo == null) throw new ArgumentNullException("hitTestInfo");
            hitTestInfo.HitDiagramItem = new DiagramItem(this.HitTest(this, point) ?? this);
        }

        private ShapeElement HitTest(ShapeElement parent, PointD point)
        {
            foreach (ShapeElement child in parent.NestedChildShapes.Where(s => !(s is BinaryLinkShape)).Reverse())
            {
                if (child.Bounds.Contains(point)) return this.HitTest(child, point) ?? child;
            }
            return null;
        }

        /// <summary>Writes an enhanced metafile of the selection (the whole diagram when it is selected): each shape's outline and texts, compartments and connector lines.</summary>
        public void CreateMetafile(object[] selection, string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");
            IEnumerable<ShapeElement> selected = (selection ?? new object[] { this }).OfType<ShapeElement>();
            IEnumerable<ShapeElement> shapes = selected.Any(s => s is Diagram) ? this.Descendants : selected.SelectMany(s => new[] { s }.Concat(s.Descendants)).Distinct();
            MetafilePicture.Write(fileName, ShapeDescription.Describe(shapes));
        }

        /// <summary>
        /// Drops a toolbox item's prototype: merges it (in one transaction) into the subject of <paramref name="target"/> (a compartment
        /// counts as its shape), or into the diagram's subject when <paramref name="target"/> is null or the diagram. The new elements get
        /// their shapes from fix-up; a new top-level shape goes to <paramref name="point"/> when given. Returns the new root elements,
        /// or null when the target does not accept the prototype.
        /// </summary>
        internal IList<ModelElement> Drop(ElementGroupPrototype prototype, ShapeElement target, PointD? point)
        {
            if (prototype == null) throw new ArgumentNullException("prototype");
            ShapeElement targetShape = target is Compartment ? target.ParentShape : target ?? this;
            ModelElement mergeTarget = targetShape.ModelElement;
            if (mergeTarget == null || !ElementOperations.CanMerge(mergeTarget, prototype)) return null;
            this.dropPoint = targetShape == this ? point : null;
            try
            {
                using (Transaction transaction = this.Store.TransactionManager.BeginTransaction("Drop"))
                {
                    IList<ModelElement> roots = ElementOperations.Merge(mergeTarget, prototype);
                    transaction.Commit();
                    return roots;
                }
            }
            finally
            {
                this.dropPoint = null;
            }
        }

        /// <summary>
        /// The connect gesture from <paramref name="from"/> to <paramref name="to"/> with the tool selected in the view's toolbox: the
        /// mouse enters the view (the designer picks its connect action), then the action runs. Returns whether a connector was created.
        /// </summary>
        internal bool RunConnectGesture(ShapeElement from, ShapeElement to)
        {
            DiagramView view = this.ActiveDiagramView;
            if (view == null || from == null || to == null) return false;
            this.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView));
            ConnectAction action = view.DiagramClientView.ActiveMouseAction as ConnectAction;
            if (action == null) return false;
            try
            {
                return action.Run(from, to);
            }
            finally
            {
                view.DiagramClientView.ClearActiveMouseAction();
            }
        }

        /// <summary>What a view paints: every node shape, then every connector, with bounds, visible decorators and compartments.</summary>
        internal IList<ShapeDescription> DescribeShapes()
        {
            return ShapeDescription.Describe(this.Descendants);
        }

        #endregion
    }
}
