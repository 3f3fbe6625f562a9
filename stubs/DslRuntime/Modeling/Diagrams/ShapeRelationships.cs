// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the relationships of the design surface between shapes: nesting, and the two ends of a connector.
using System;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A shape (or diagram) holds its nested child shapes and connectors; deleting it deletes them.</summary>
    [DomainObjectId("02788d27-b1b9-4968-a95d-c466f0998ec0")]
    [DomainRelationship(IsEmbedding = true)]
    internal sealed class ParentShapeContainsNestedChildShapes : ElementLink
    {
        /// <summary>
        /// This relationship is internal in this stub, whereas the SDK declares
        /// ParentShapeContainsNestedChildShapes as a public class.
        /// </summary>
        internal static readonly Guid DomainClassId = new Guid("02788d27-b1b9-4968-a95d-c466f0998ec0");
        internal static readonly Guid ParentShapeDomainRoleId = new Guid("f4d427e4-cecc-422a-b624-d699eca54927");
        internal static readonly Guid NestedChildShapeDomainRoleId = new Guid("4dd8d2e2-1825-42a7-8a9a-869dea9ae2e3");

        public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments)
        {
        }

        [DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes", Multiplicity = Multiplicity.ZeroMany)]
        internal ShapeElement ParentShape { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); } }

        [DomainRole(DomainRoleOrder.Target, PropertyName = "ParentShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
        internal ShapeElement NestedChildShape { get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapeDomainRoleId); } }
    }

    /// <summary>The source end of a connector; deleting the node shape deletes the connector.</summary>
    [DomainObjectId("21206e7d-0b79-47e2-8a00-fa8e1f9afc13")]
    [DomainRelationship]
    internal sealed class LinkConnectsFromNode : ElementLink
    {
        internal static readonly Guid DomainClassId = new Guid("21206e7d-0b79-47e2-8a00-fa8e1f9afc13");
        internal static readonly Guid LinkDomainRoleId = new Guid("1016c829-2668-4276-ab7b-6fdb06cd8e39");
        internal static readonly Guid NodeDomainRoleId = new Guid("de0c151e-3954-4c11-8fff-aac2e7ecac48");

        public LinkConnectsFromNode(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments)
        {
        }

        [DomainRole(DomainRoleOrder.Source, PropertyName = "FromShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
        internal BinaryLinkShape Link { get { return (BinaryLinkShape)DomainRoleInfo.GetRolePlayer(this, LinkDomainRoleId); } }

        [DomainRole(DomainRoleOrder.Target, PropertyName = "FromLinks", Multiplicity = Multiplicity.ZeroMany)]
        internal NodeShape Node { get { return (NodeShape)DomainRoleInfo.GetRolePlayer(this, NodeDomainRoleId); } }
    }

    /// <summary>The target end of a connector; deleting the node shape deletes the connector.</summary>
    [DomainObjectId("7880c0c9-b993-46c4-8cee-a6ba666b0a29")]
    [DomainRelationship]
    internal sealed class LinkConnectsToNode : ElementLink
    {
        internal static readonly Guid DomainClassId = new Guid("7880c0c9-b993-46c4-8cee-a6ba666b0a29");
        internal static readonly Guid LinkDomainRoleId = new Guid("9fad1fe1-0bc6-4df6-b93c-9ab157340eb3");
        internal static readonly Guid NodeDomainRoleId = new Guid("7d56ed28-5121-493e-b987-df3dcade0fb4");

        public LinkConnectsToNode(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, roleAssignments, propertyAssignments)
        {
        }

        [DomainRole(DomainRoleOrder.Source, PropertyName = "ToShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
        internal BinaryLinkShape Link { get { return (BinaryLinkShape)DomainRoleInfo.GetRolePlayer(this, LinkDomainRoleId); } }

        [DomainRole(DomainRoleOrder.Target, PropertyName = "ToLinks", Multiplicity = Multiplicity.ZeroMany)]
        internal NodeShape Node { get { return (NodeShape)DomainRoleInfo.GetRolePlayer(this, NodeDomainRoleId); } }
    }

    /// <summary>Sets the single player at the far end of a one-to-one role without deleting the element on this end.</summary>
    internal static class ShapeLinks
    {
        internal static void SetEnd(ModelElement element, Guid roleId, Guid oppositeRoleId, Guid relationshipId, ModelElement player)
        {
            ElementLink link = DomainRoleInfo.GetElementLinks<ElementLink>(element, roleId).FirstOrDefault();
            if (link == null)
            {
                if (player == null) return;
                DomainRelationshipInfo relationship = (DomainRelationshipInfo)element.Partition.DomainDataDirectory.GetDomainClass(relationshipId);
                element.Store.CreateLink(element.Partition, relationship, new RoleAssignment(roleId, element), new RoleAssignment(oppositeRoleId, player));
            }
            else if (player == null) link.Delete(roleId);
            else if (DomainRoleInfo.GetRolePlayer(link, oppositeRoleId) != player) DomainRoleInfo.SetRolePlayer(link, oppositeRoleId, player);
        }
    }
}
