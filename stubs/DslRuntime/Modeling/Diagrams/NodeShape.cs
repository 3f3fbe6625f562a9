// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A shape with bounds of its own that connectors attach to; it can be expanded or collapsed.</summary>
    [DomainObjectId("e462142b-5ac1-4ea1-bacb-be567fb952fc")]
    public abstract class NodeShape : ShapeElement
    {
        internal static readonly Guid IsExpandedDomainPropertyId = new Guid("d11b867c-cb5f-4ab2-9ef7-dc70737e48dc");
        private bool isExpandedStorage = true;

        protected NodeShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>False when the shape is collapsed to its header.</summary>
        internal bool IsExpanded
        {
            get { return this.isExpandedStorage; }
            set { IsExpandedPropertyHandler.Instance.SetValue(this, value); }
        }

        public virtual SizeD MinimumSize { get { return new SizeD(0.2, 0.2); } }

        public virtual NodeSides ResizableSides { get { return NodeSides.All; } }

        /// <summary>Gives a shape without a size its default size and keeps it at least its minimum size.</summary>
        public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            SizeD size = this.Size.IsEmpty ? this.DefaultSize : this.Size;
            SizeD minimum = this.MinimumSize;
            size = new SizeD(Math.Max(size.Width, minimum.Width), Math.Max(size.Height, minimum.Height));
            if (!size.Equals(this.Size)) this.Size = size;
        }

        /// <summary>Sides of the shape the user can drag.</summary>
        [Flags]
        public enum NodeSides
        {
            Left = 1,
            Right = 2,
            Top = 4,
            Bottom = 8,
            All = Left | Right | Top | Bottom,
        }

        internal sealed class IsExpandedPropertyHandler : DomainPropertyValueHandler<NodeShape, bool>
        {
            public static readonly IsExpandedPropertyHandler Instance = new IsExpandedPropertyHandler();

            private IsExpandedPropertyHandler() { }

            public override Guid DomainPropertyId { get { return IsExpandedDomainPropertyId; } }

            public override bool GetValue(NodeShape element) { return element.isExpandedStorage; }

            public override void SetValue(NodeShape element, bool newValue)
            {
                bool oldValue = element.isExpandedStorage;
                if (oldValue == newValue) return;
                this.ValueChanging(element, oldValue, newValue);
                element.isExpandedStorage = newValue;
                this.ValueChanged(element, oldValue, newValue);
            }
        }
    }
}
