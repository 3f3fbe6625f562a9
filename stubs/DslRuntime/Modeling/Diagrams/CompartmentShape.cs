// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// a node shape with a header (its decorators) and element-list compartments stacked below it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A node shape whose compartments list elements related to its subject; its height follows the compartments.</summary>
    [DomainObjectId("98c537d5-2af7-41c0-9962-619ddddf4ab8")]
    public abstract class CompartmentShape : NodeShape
    {
        internal const double TitleHeight = 0.2;
        internal const double ItemHeight = 0.16;
        internal const double CompartmentPadding = 0.04;

        protected CompartmentShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The compartments of shapes of this class; the base has none.</summary>
        public virtual CompartmentDescription[] GetCompartmentDescriptions() { return new CompartmentDescription[0]; }

        /// <summary>The compartment mappings for subjects of <paramref name="melType"/>; the base has none.</summary>
        protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType) { return new CompartmentMapping[0]; }

        /// <summary>The compartment mappings for this shape's subject.</summary>
        public CompartmentMapping[] GetCompartmentMappings()
        {
            ModelElement subject = this.ModelElement;
            return (subject == null ? null : this.GetCompartmentMappings(subject.GetType())) ?? new CompartmentMapping[0];
        }

        /// <summary>Whether a lone compartment shows its title.</summary>
        public virtual bool IsSingleCompartmentHeaderVisible { get { return false; } }

        /// <summary>The header: the shape's default height at its top.</summary>
        internal double HeaderHeight { get { return this.DefaultSize.IsEmpty ? 0.3 : this.DefaultSize.Height; } }

        internal override RectangleD DecoratorArea
        {
            get { RectangleD b = this.Bounds; return new RectangleD(b.X, b.Y, b.Width, Math.Min(b.Height, this.HeaderHeight)); }
        }

        internal bool ShowsCompartmentTitles { get { return (this.GetCompartmentDescriptions() ?? new CompartmentDescription[0]).Length > 1 || this.IsSingleCompartmentHeaderVisible; } }

        /// <summary>The compartment named <paramref name="name"/>, or null.</summary>
        internal ElementListCompartment FindCompartment(string name)
        {
            return this.NestedChildShapes.OfType<ElementListCompartment>().FirstOrDefault(c => c.Name == name);
        }

        /// <summary>The compartments in the order of the descriptions.</summary>
        internal IList<ElementListCompartment> Compartments
        {
            get { return (this.GetCompartmentDescriptions() ?? new CompartmentDescription[0]).Select(d => this.FindCompartment(d.Name)).Where(c => c != null).ToList(); }
        }

        /// <summary>Creates the missing compartments and fills every compartment from its mapping.</summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            if (!this.Store.TransactionActive) return;
            foreach (CompartmentDescription description in this.GetCompartmentDescriptions() ?? new CompartmentDescription[0])
            {
                if (this.FindCompartment(description.Name) != null) continue;
                ElementListCompartment compartment = new ElementListCompartment(this.Partition);
                compartment.Name = description.Name;
                compartment.SetParentShape(this);
            }
            foreach (CompartmentMapping mapping in this.GetCompartmentMappings()) mapping.InitializeCompartmentShape(this);
            this.LayOutCompartments();
        }

        /// <summary>Stacks the compartments below the header and sets the shape's height to hold them (collapsed: the header only).</summary>
        internal void LayOutCompartments()
        {
            if (!this.Store.TransactionActive) return;
            RectangleD bounds = this.AbsoluteBounds;
            double y = bounds.Y + this.HeaderHeight;
            bool titles = this.ShowsCompartmentTitles;
            foreach (ElementListCompartment compartment in this.Compartments)
            {
                double height = this.IsExpanded ? (titles ? TitleHeight : 0) + compartment.Items.Count * ItemHeight + CompartmentPadding : 0;
                compartment.AbsoluteBounds = new RectangleD(bounds.X, y, bounds.Width, height);
                y += height;
            }
            this.AbsoluteBounds = new RectangleD(bounds.X, bounds.Y, bounds.Width, y - bounds.Y);
        }

        public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            this.LayOutCompartments();
        }
    }
}
