// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A band of a diagram that holds shapes; this project defines none.</summary>
    [DomainObjectId("b2f2bc87-f596-4ac2-92a8-87c37ef92ac4")]
    public abstract class SwimlaneShape : NodeShape
    {
        protected SwimlaneShape(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }

        /// <summary>Whether drops and connections on the swimlane go to its parent.</summary>
        public bool ForwardDragDropToParent { get { return false; } }
    }
}
