// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A named part of a compartment shape, nested in it.</summary>
    [DomainObjectId("a6e9bdc8-3539-4072-bcbc-4f2b448fac05")]
    public abstract class Compartment : ShapeElement
    {
        internal static readonly Guid NameDomainPropertyId = new Guid("020c78e5-aeb5-4992-8a33-aeac2557278f");
        private string nameStorage = string.Empty;

        protected Compartment(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The compartment's name: the name of its description and mapping.</summary>
        internal string Name
        {
            get { return this.nameStorage; }
            set { NamePropertyHandler.Instance.SetValue(this, value); }
        }

        internal sealed class NamePropertyHandler : DomainPropertyValueHandler<Compartment, string>
        {
            public static readonly NamePropertyHandler Instance = new NamePropertyHandler();

            private NamePropertyHandler() { }

            public override Guid DomainPropertyId { get { return NameDomainPropertyId; } }

            public override string GetValue(Compartment element) { return element.nameStorage; }

            public override void SetValue(Compartment element, string newValue)
            {
                string oldValue = element.nameStorage;
                if (oldValue == newValue) return;
                this.ValueChanging(element, oldValue, newValue);
                element.nameStorage = newValue;
                this.ValueChanged(element, oldValue, newValue);
            }
        }
    }
}
