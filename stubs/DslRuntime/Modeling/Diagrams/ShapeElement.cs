// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the base of shapes, connectors and diagrams: bounds, nesting, style set, shape fields and decorators.
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A shape of the design surface: its bounds (a domain property), its parent and nested shapes, and its class-wide style set, shape fields and decorators.</summary>
    [DomainObjectId("ed92cc15-d3f9-4c2a-aeea-a66b7f30f519")]
    public abstract class ShapeElement : PresentationElement
    {
        internal static readonly Guid AbsoluteBoundsDomainPropertyId = new Guid("e5e6a7ba-c77d-460c-8a23-a1d17b383fbe");
        private static readonly Dictionary<Type, StyleSet> styleSets = new Dictionary<Type, StyleSet>();
        private static readonly Dictionary<Type, IList<ShapeField>> shapeFieldLists = new Dictionary<Type, IList<ShapeField>>();
        private static readonly Dictionary<Type, IList<Decorator>> decoratorLists = new Dictionary<Type, IList<Decorator>>();
        private RectangleD absoluteBoundsStorage;

        protected ShapeElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>Bounds in diagram coordinates (inches); changes are recorded in the transaction.</summary>
        internal RectangleD AbsoluteBounds
        {
            get { return this.absoluteBoundsStorage; }
            set { AbsoluteBoundsPropertyHandler.Instance.SetValue(this, value); }
        }

        /// <summary>The bounds the shape is shown in (a connector's come from its edge points).</summary>
        internal virtual RectangleD Bounds { get { return this.AbsoluteBounds; } }

        /// <summary>The area that Center/InnerTop decorators are placed in.</summary>
        internal virtual RectangleD DecoratorArea { get { return this.Bounds; } }

        /// <summary>Sets the bounds without recording a change (for an element being created).</summary>
        internal void InitializeBounds(RectangleD bounds) { this.absoluteBoundsStorage = bounds; }

        public ShapeElement ParentShape
        {
            get { return DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId) as ShapeElement; }
        }

        /// <summary>The shapes and connectors nested in this one, in z-order.</summary>
        internal IList<ShapeElement> NestedChildShapes
        {
            get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId).ToList(); }
        }

        /// <summary>Nests this shape (last) in <paramref name="parent"/>.</summary>
        internal void SetParentShape(ShapeElement parent)
        {
            ShapeLinks.SetEnd(this, ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId, ParentShapeContainsNestedChildShapes.DomainClassId, parent);
        }

        /// <summary>The shapes nested in this one, at any depth, parents before children.</summary>
        internal IEnumerable<ShapeElement> Descendants
        {
            get { return this.NestedChildShapes.SelectMany(child => new[] { child }.Concat(child.Descendants)); }
        }

        /// <summary>The diagram this shape is on (the diagram itself for a diagram).</summary>
        public Diagram Diagram
        {
            get
            {
                for (ShapeElement shape = this; shape != null; shape = shape.ParentShape)
                {
                    Diagram diagram = shape as Diagram;
                    if (diagram != null) return diagram;
                }
                return null;
            }
        }

        public SizeD Size
        {
            get { return this.AbsoluteBounds.Size; }
            set { this.AbsoluteBounds = new RectangleD(this.AbsoluteBounds.X, this.AbsoluteBounds.Y, value.Width, value.Height); }
        }

        /// <summary>Moves the shape and everything nested in it.</summary>
        internal void MoveBy(double dx, double dy)
        {
            if (dx == 0 && dy == 0) return;
            foreach (ShapeElement shape in new[] { this }.Concat(this.Descendants))
            {
                RectangleD b = shape.AbsoluteBounds;
                shape.AbsoluteBounds = new RectangleD(b.X + dx, b.Y + dy, b.Width, b.Height);
            }
        }

        public virtual LinearGradientMode BackgroundGradientMode { get { return LinearGradientMode.Horizontal; } }
        public virtual bool HasBackgroundGradient { get { return false; } }
        public virtual SizeD DefaultSize { get { return new SizeD(1, 1); } }
        public virtual ShapeGeometry ShapeGeometry { get { return ShapeGeometries.Rectangle; } }

        /// <summary>The style set shared by the shapes of this class.</summary>
        protected virtual StyleSet ClassStyleSet { get { return Cached(styleSets, this.CreateClassStyleSet); } }

        /// <summary>The shape fields shared by the shapes of this class.</summary>
        public virtual IList<ShapeField> ShapeFields { get { return Cached(shapeFieldLists, this.CreateShapeFields); } }

        /// <summary>The decorators shared by the shapes of this class.</summary>
        public virtual IList<Decorator> Decorators { get { return Cached(decoratorLists, this.CreateDecorators); } }

        internal StyleSet StyleSet { get { return this.ClassStyleSet; } }

        private T Cached<T>(Dictionary<Type, T> cache, Func<T> create) where T : class
        {
            lock (cache)
            {
                T value;
                if (!cache.TryGetValue(this.GetType(), out value)) cache[this.GetType()] = value = create();
                return value;
            }
        }

        protected StyleSet CreateClassStyleSet()
        {
            StyleSet styleSet = new StyleSet();
            this.InitializeResources(styleSet);
            return styleSet;
        }

        protected IList<ShapeField> CreateShapeFields()
        {
            List<ShapeField> shapeFields = new List<ShapeField>();
            this.InitializeShapeFields(shapeFields);
            return shapeFields;
        }

        protected IList<Decorator> CreateDecorators()
        {
            List<Decorator> decorators = new List<Decorator>();
            this.InitializeDecorators(this.ShapeFields, decorators);
            return decorators;
        }

        /// <summary>Sets the default brushes, pens and fonts of the class style set.</summary>
        protected virtual void InitializeResources(StyleSet classStyleSet)
        {
            classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, new BrushSettings { Color = System.Drawing.Color.White });
            classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, new BrushSettings { Color = System.Drawing.Color.Black });
            classStyleSet.OverridePen(DiagramPens.ShapeOutline, new PenSettings { Color = System.Drawing.Color.Black, Width = 1f / 96 });
            classStyleSet.OverridePen(DiagramPens.ConnectionLine, new PenSettings { Color = System.Drawing.Color.Black, Width = 1f / 96 });
            classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, new PenSettings { Color = System.Drawing.Color.Black, Width = 1f / 96 });
            classStyleSet.AddFont(DiagramFonts.ShapeText, null, new FontSettings());
        }

        protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields) { }

        protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators) { }

        /// <summary>Called once the shape is tied to its element and parent: makes sure the decorator maps of every diagram are hooked before this class's decorators are built.</summary>
        public virtual void OnInitialize()
        {
            this.EnsureDecoratorMaps();
            StyleSet styleSet = this.ClassStyleSet;
        }

        /// <summary>Builds the shape fields of each diagram in the store first: their InitializeShapeFields hooks the DecoratorsInitialized handlers.</summary>
        internal void EnsureDecoratorMaps()
        {
            foreach (Diagram diagram in this.Store.ElementDirectory.FindElements<Diagram>())
            {
                IList<ShapeField> fields = diagram.ShapeFields;
            }
        }

        /// <summary>Asks for a repaint; the stand-in view paints on demand, so there is nothing to do.</summary>
        public void Invalidate() { }

        /// <summary>Called for a shape left without its element after a load: the shape is removed (fix-up recreates what the model needs).</summary>
        public void OnOrphaned(SerializationResult serializationResult)
        {
            if (!this.IsDeleted && this.Store.TransactionActive) this.Delete();
        }

        public static Decorator FindDecorator(IList<Decorator> decorators, string decoratorName)
        {
            return decorators == null ? null : decorators.FirstOrDefault(d => d.Name == decoratorName);
        }

        public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string shapeFieldName)
        {
            return shapeFields == null ? null : shapeFields.FirstOrDefault(f => f.Name == shapeFieldName);
        }

        /// <summary>The subject's name (its ElementName property), or null.</summary>
        internal string SubjectName
        {
            get
            {
                ModelElement subject = this.ModelElement;
                DomainPropertyInfo name = subject == null ? null : subject.GetDomainClass().NameDomainProperty;
                return name == null ? null : name.GetValue(subject) as string;
            }
        }

        internal sealed class AbsoluteBoundsPropertyHandler : DomainPropertyValueHandler<ShapeElement, RectangleD>
        {
            public static readonly AbsoluteBoundsPropertyHandler Instance = new AbsoluteBoundsPropertyHandler();

            private AbsoluteBoundsPropertyHandler() { }

            public override Guid DomainPropertyId { get { return AbsoluteBoundsDomainPropertyId; } }

            public override RectangleD GetValue(ShapeElement element) { return element.absoluteBoundsStorage; }

            public override void SetValue(ShapeElement element, RectangleD newValue)
            {
                RectangleD oldValue = element.absoluteBoundsStorage;
                if (oldValue.Equals(newValue)) return;
                this.ValueChanging(element, oldValue, newValue);
                element.absoluteBoundsStorage = newValue;
                this.ValueChanged(element, oldValue, newValue);
            }
        }
    }
}
