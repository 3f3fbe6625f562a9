// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the relationship that ties a shape or connector (presentation) to the model element it shows (subject).
using System;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Links a model element (Subject) to each presentation element that shows it; deleting the subject deletes its presentations.</summary>
    [DomainObjectId("3d7da19e-9db6-4a79-8c9b-4559558258c2")]
    [DomainRelationship]
    public class PresentationViewsSubject : ElementLink
    {
        public static readonly Guid DomainClassId = new Guid("3d7da19e-9db6-4a79-8c9b-4559558258c2");
        public static readonly Guid SubjectDomainRoleId = new Guid("22100383-c513-40d7-9dfc-1a04c323b26b");
        public static readonly Guid PresentationDomainRoleId = new Guid("70f43ca7-6512-4d59-9d28-f252e15da192");

        public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments)
        {
        }

        /// <summary>The model element shown.</summary>
        [DomainRole(DomainRoleOrder.Source, PropertyName = "Presentation", Multiplicity = Multiplicity.ZeroMany)]
        public ModelElement Subject { get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); } }

        /// <summary>The shape or connector that shows it.</summary>
        [DomainRole(DomainRoleOrder.Target, PropertyName = "Subject", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
        public PresentationElement Presentation { get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); } }

        /// <summary>The presentation elements of <paramref name="element"/> on every diagram.</summary>
        public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element)
        {
            return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId);
        }

        public static ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement element)
        {
            return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(element, SubjectDomainRoleId);
        }

        /// <summary>Makes <paramref name="subject"/> the subject of <paramref name="presentation"/>: re-targets the existing link, or removes it (keeping the presentation), or creates one.</summary>
        internal static void SetSubject(PresentationElement presentation, ModelElement subject)
        {
            ShapeLinks.SetEnd(presentation, PresentationDomainRoleId, SubjectDomainRoleId, DomainClassId, subject);
        }
    }
}
