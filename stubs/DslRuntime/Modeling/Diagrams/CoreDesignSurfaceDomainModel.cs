// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the domain model of the design surface, so that diagrams, shapes and connectors are elements of the store.
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The design-surface domain model: presentation classes, their bounds and the relationships that tie shapes to elements, parents and connectors.</summary>
    public class CoreDesignSurfaceDomainModel : DomainModel
    {
        public static readonly Guid DomainModelId = new Guid("8a4f2c61-0d3b-4e9a-b7c5-1e6d9f02a3c8");

        public CoreDesignSurfaceDomainModel(Store store) : base(store, DomainModelId) { }

        protected override Type[] GetGeneratedDomainModelTypes()
        {
            // Only these presentation classes and relationships are registered; the runtime's own
            // design-surface model has further classes, such as GeometryShape and PortShape, that
            // this stub leaves out.
            return new Type[]
            {
                typeof(PresentationElement), typeof(ShapeElement), typeof(NodeShape), typeof(CompartmentShape), typeof(Compartment),
                typeof(ElementListCompartment), typeof(Diagram), typeof(BinaryLinkShape), typeof(ImageShape), typeof(SwimlaneShape),
                typeof(PresentationViewsSubject), typeof(ParentShapeContainsNestedChildShapes), typeof(LinkConnectsFromNode), typeof(LinkConnectsToNode),
            };
        }

        protected override DomainMemberInfo[] GetGeneratedDomainProperties()
        {
            // Only three domain properties are declared; the runtime's shapes and connectors carry
            // many more, which this stub does not register.
            return new DomainMemberInfo[]
            {
                new DomainMemberInfo(typeof(ShapeElement), "AbsoluteBounds", ShapeElement.AbsoluteBoundsDomainPropertyId, typeof(ShapeElement.AbsoluteBoundsPropertyHandler)),
                new DomainMemberInfo(typeof(NodeShape), "IsExpanded", NodeShape.IsExpandedDomainPropertyId, typeof(NodeShape.IsExpandedPropertyHandler)),
                new DomainMemberInfo(typeof(Compartment), "Name", Compartment.NameDomainPropertyId, typeof(Compartment.NamePropertyHandler)),
            };
        }

        protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
        {
            return new DomainRolePlayerInfo[]
            {
                new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
                new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
                new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "ParentShape", ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId),
                new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "NestedChildShape", ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId),
                new DomainRolePlayerInfo(typeof(LinkConnectsFromNode), "Link", LinkConnectsFromNode.LinkDomainRoleId),
                new DomainRolePlayerInfo(typeof(LinkConnectsFromNode), "Node", LinkConnectsFromNode.NodeDomainRoleId),
                new DomainRolePlayerInfo(typeof(LinkConnectsToNode), "Link", LinkConnectsToNode.LinkDomainRoleId),
                new DomainRolePlayerInfo(typeof(LinkConnectsToNode), "Node", LinkConnectsToNode.NodeDomainRoleId),
            };
        }

        /// <summary>Copying leaves presentation behind; deleting takes it along.</summary>
        public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
        {
            return type == ClosureType.CopyClosure ? (IElementVisitorFilter)new CoreDesignSurfaceCopyClosure() : new CoreDesignSurfaceDeleteClosure();
        }
    }
}
