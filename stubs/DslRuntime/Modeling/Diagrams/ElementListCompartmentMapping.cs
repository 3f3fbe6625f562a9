// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Fills a compartment with the elements a getter returns for the shape's subject, each shown by a display property.</summary>
    public class ElementListCompartmentMapping : CompartmentMapping
    {
        private readonly Guid displayPropertyId;
        private readonly Guid domainClassId;
        private readonly ElementListGetter elementListGetter;

        public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter)
            : base(compartmentId)
        {
            this.displayPropertyId = displayPropertyId;
            this.domainClassId = domainClassId;
            this.elementListGetter = elementListGetter;
        }

        /// <summary>The last three (property element, display string and image getters) are not used by this project; they are always null.</summary>
        public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter, object a, object b, object c)
            : this(compartmentId, displayPropertyId, domainClassId, elementListGetter)
        {
        }

        /// <summary>The class of the compartment's items (the Shell command set's compartment "Add" commands create one).</summary>
        internal Guid DomainClassId { get { return this.domainClassId; } }

        internal override void Fill(CompartmentShape parent)
        {
            ElementListCompartment compartment = parent.FindCompartment(this.CompartmentId);
            ModelElement subject = parent.ModelElement;
            if (compartment == null || subject == null || this.elementListGetter == null) return;
            IList list = this.elementListGetter(subject) ?? new ModelElement[0];
            compartment.SetItems(list.OfType<ModelElement>().Where(e => e.GetDomainClass().IsDerivedFrom(this.domainClassId)), this.displayPropertyId);
        }
    }
}
