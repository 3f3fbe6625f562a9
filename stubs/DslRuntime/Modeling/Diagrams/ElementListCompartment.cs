// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the compartment that lists the elements its mapping gets from the shape's subject.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A compartment listing elements, each shown by its display property.</summary>
    [DomainObjectId("21823c62-02ab-4bd3-b044-a7abab9391b1")]
    internal sealed class ElementListCompartment : Compartment
    {
        internal static readonly Guid DomainClassId = new Guid("21823c62-02ab-4bd3-b044-a7abab9391b1");
        private List<ModelElement> items = new List<ModelElement>();

        public ElementListCompartment(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The listed elements, as the mapping last filled them.</summary>
        internal IList<ModelElement> Items { get { return this.items.Where(e => !e.IsDeleted).ToList(); } }

        /// <summary>The property each item is shown by.</summary>
        internal Guid DisplayPropertyId { get; private set; }

        /// <summary>Replaces the items (recorded in the open transaction, if any).</summary>
        internal void SetItems(IEnumerable<ModelElement> newItems, Guid displayPropertyId)
        {
            List<ModelElement> oldItems = this.items;
            Guid oldProperty = this.DisplayPropertyId;
            this.items = newItems.ToList();
            this.DisplayPropertyId = displayPropertyId;
            if (this.Store.TransactionActive) this.Store.TransactionManager.Record(() => { this.items = oldItems; this.DisplayPropertyId = oldProperty; }, null);
        }

        /// <summary>The text of each item: its display property's value.</summary>
        internal IList<string> ItemTexts
        {
            get
            {
                return this.Items.Select(item =>
                {
                    DomainPropertyInfo property = item.GetDomainClass().FindDomainProperty(this.DisplayPropertyId) ?? item.GetDomainClass().NameDomainProperty;
                    return property == null ? item.ToString() : Convert.ToString(property.GetValue(item), CultureInfo.InvariantCulture);
                }).ToList();
            }
        }

        /// <summary>The title of the compartment, from its parent's description.</summary>
        internal string Title
        {
            get
            {
                CompartmentShape parent = this.ParentShape as CompartmentShape;
                CompartmentDescription description = parent == null ? null : (parent.GetCompartmentDescriptions() ?? new CompartmentDescription[0]).FirstOrDefault(d => d.Name == this.Name);
                return description == null ? this.Name : description.Title;
            }
        }
    }
}
