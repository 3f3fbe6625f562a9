// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// element walkers and the visitor filters that define the copy, delete and embedding closures.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>The closures a domain model defines.</summary>
    public enum ClosureType
    {
        CopyClosure,
        DeleteClosure,
    }

    /// <summary>A filter's answer for a link or role player.</summary>
    public enum VisitorFilterResult
    {
        DoNotCare,
        Yes,
        Never,
    }

    /// <summary>Receives the elements a walker visits.</summary>
    public interface IElementVisitor
    {
        void StartTraverse(ElementWalker walker);
        void EndTraverse(ElementWalker walker);
        bool Visit(ElementWalker walker, ModelElement element);
    }

    /// <summary>Decides which links and role players a walker follows.</summary>
    public interface IElementVisitorFilter
    {
        VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship);
        VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer);
    }

    /// <summary>Base of the walkers.</summary>
    public class ElementWalker
    {
        internal ElementWalker() { }
    }

    /// <summary>Visits an element, then depth first the role players (and, if asked, the links) the filter accepts.</summary>
    public class DepthFirstElementWalker : ElementWalker
    {
        private readonly IElementVisitor visitor;
        private readonly IElementVisitorFilter filter;
        private readonly bool includeRelationships;
        private HashSet<ModelElement> visited;

        public DepthFirstElementWalker(IElementVisitor visitor, IElementVisitorFilter filter, bool includeRelationships)
        {
            if (visitor == null) throw new ArgumentNullException("visitor");
            this.visitor = visitor;
            this.filter = filter;
            this.includeRelationships = includeRelationships;
        }

        public void DoTraverse(ModelElement rootElement)
        {
            if (rootElement == null) throw new ArgumentNullException("rootElement");
            this.visited = new HashSet<ModelElement>();
            this.visitor.StartTraverse(this);
            this.Traverse(rootElement);
            this.visitor.EndTraverse(this);
        }

        private void Traverse(ModelElement element)
        {
            if (!this.visited.Add(element)) return;
            if (!this.visitor.Visit(this, element)) return;
            if (this.filter == null) return;
            foreach (KeyValuePair<Guid, List<ElementLink>> entry in element.LinksByRole.ToList())
            {
                foreach (ElementLink link in entry.Value.ToList())
                {
                    DomainRoleInfo sourceRole = link.DomainRelationshipInfo.FindRole(entry.Key);
                    if (sourceRole == null) continue;
                    VisitorFilterResult linkResult = this.filter.ShouldVisitRelationship(this, element, sourceRole, link.DomainRelationshipInfo, link);
                    if (linkResult == VisitorFilterResult.Never) continue;
                    DomainRoleInfo targetRole = sourceRole.OppositeDomainRole;
                    ModelElement target = link.GetRolePlayer(targetRole);
                    bool visitTarget = target != null && this.filter.ShouldVisitRolePlayer(this, element, link, targetRole, target) == VisitorFilterResult.Yes;
                    if (this.includeRelationships && (linkResult == VisitorFilterResult.Yes || visitTarget)) this.Traverse(link);
                    if (visitTarget) this.Traverse(target);
                }
            }
        }
    }

    /// <summary>Combines filters: the first that does not answer DoNotCare decides.</summary>
    public class ChainingElementVisitorFilter : IElementVisitorFilter
    {
        private readonly List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();

        public void AddFilter(IElementVisitorFilter filter)
        {
            if (filter == null) throw new ArgumentNullException("filter");
            this.filters.Add(filter);
        }

        VisitorFilterResult IElementVisitorFilter.ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
        {
            foreach (IElementVisitorFilter filter in this.filters)
            {
                VisitorFilterResult result = filter.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, domainRelationshipInfo, targetRelationship);
                if (result != VisitorFilterResult.DoNotCare) return result;
            }
            return VisitorFilterResult.DoNotCare;
        }

        VisitorFilterResult IElementVisitorFilter.ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
        {
            foreach (IElementVisitorFilter filter in this.filters)
            {
                VisitorFilterResult result = filter.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetDomainRole, targetRolePlayer);
                if (result != VisitorFilterResult.DoNotCare) return result;
            }
            return VisitorFilterResult.DoNotCare;
        }
    }

    /// <summary>Follows embedding links from parent to child only.</summary>
    public class EmbeddingVisitorFilter : IElementVisitorFilter
    {
        VisitorFilterResult IElementVisitorFilter.ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
        {
            return sourceRoleInfo.IsEmbedding ? VisitorFilterResult.Yes : VisitorFilterResult.Never;
        }

        VisitorFilterResult IElementVisitorFilter.ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
        {
            return targetDomainRole.IsEmbedded ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
        }
    }
}
