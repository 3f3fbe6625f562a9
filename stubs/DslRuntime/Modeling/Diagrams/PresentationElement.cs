// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>An element of the design surface that shows a model element (its subject).</summary>
    [DomainObjectId("75873186-19e1-4f2e-a5f1-ddc7b442eedf")]
    public abstract class PresentationElement : ModelElement
    {
        protected PresentationElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>The model element shown, through PresentationViewsSubject; setting it re-targets the link.</summary>
        public ModelElement ModelElement
        {
            get { return DomainRoleInfo.GetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId); }
            set { PresentationViewsSubject.SetSubject(this, value); }
        }

        /// <summary>The model element shown.</summary>
        public ModelElement Subject { get { return this.ModelElement; } }
    }
}
