// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Copy closure of the design surface: a copy never follows an element to its shapes, nor a shape to its parts.</summary>
    public class CoreDesignSurfaceCopyClosure : IElementVisitorFilter
    {
        VisitorFilterResult IElementVisitorFilter.ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
        {
            return domainRelationshipInfo.DomainModel.Id == CoreDesignSurfaceDomainModel.DomainModelId ? VisitorFilterResult.Never : VisitorFilterResult.DoNotCare;
        }

        VisitorFilterResult IElementVisitorFilter.ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
        {
            return targetDomainRole.DomainRelationship.DomainModel.Id == CoreDesignSurfaceDomainModel.DomainModelId ? VisitorFilterResult.Never : VisitorFilterResult.DoNotCare;
        }
    }
}
