// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Delete closure of the design surface: deleting an element reaches its shapes, a shape its nested shapes, a node shape its connectors.</summary>
    public class CoreDesignSurfaceDeleteClosure : IElementVisitorFilter
    {
        VisitorFilterResult IElementVisitorFilter.ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
        {
            return VisitorFilterResult.DoNotCare;
        }

        VisitorFilterResult IElementVisitorFilter.ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
        {
            return targetDomainRole.Id == PresentationViewsSubject.PresentationDomainRoleId
                || targetDomainRole.Id == ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId
                || targetDomainRole.Id == LinkConnectsFromNode.LinkDomainRoleId
                || targetDomainRole.Id == LinkConnectsToNode.LinkDomainRoleId
                ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
        }
    }
}
