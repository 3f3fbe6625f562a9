// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A domain property of the shape's subject that a decorator shows (its value) or depends on (its visibility).</summary>
    public class AssociatedPropertyInfo
    {
        public AssociatedPropertyInfo(Guid propertyId) { this.PropertyId = propertyId; }

        internal Guid PropertyId { get; }

        /// <summary>For visibility: the property's values (as text, e.g. "True") that show the decorator; empty means "shown while the value is true or not empty".</summary>
        public IList FilteringValues { get; } = new ArrayList();
    }
}
