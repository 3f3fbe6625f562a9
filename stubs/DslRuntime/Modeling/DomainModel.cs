// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// the base of every domain model, and the core model of ModelElement and ElementLink that every store loads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>A domain model: its classes, properties and roles, its element factory and its closures.</summary>
    public abstract class DomainModel
    {
        protected DomainModel(Store store, Guid domainModelId)
        {
            if (store == null) throw new ArgumentNullException("store");
            this.DomainModelId = domainModelId;
        }

        internal Guid DomainModelId { get; }

        protected virtual Type[] GetGeneratedDomainModelTypes() { return new Type[0]; }
        protected virtual DomainMemberInfo[] GetGeneratedDomainProperties() { return new DomainMemberInfo[0]; }
        protected virtual DomainRolePlayerInfo[] GetGeneratedDomainRoles() { return new DomainRolePlayerInfo[0]; }

        internal Type[] GeneratedDomainModelTypes { get { return this.GetGeneratedDomainModelTypes() ?? new Type[0]; } }
        internal DomainMemberInfo[] GeneratedDomainProperties { get { return this.GetGeneratedDomainProperties() ?? new DomainMemberInfo[0]; } }
        internal DomainRolePlayerInfo[] GeneratedDomainRoles { get { return this.GetGeneratedDomainRoles() ?? new DomainRolePlayerInfo[0]; } }

        /// <summary>Creates an element of <paramref name="elementType"/>; the base uses the (Partition, PropertyAssignment[]) constructor.</summary>
        public virtual ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
        {
            return (ModelElement)Activator.CreateInstance(elementType, partition, propertyAssignments);
        }

        /// <summary>Creates a link of <paramref name="elementLinkType"/>; the base uses the (Partition, RoleAssignment[], PropertyAssignment[]) constructor.</summary>
        public virtual ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
        {
            return (ElementLink)Activator.CreateInstance(elementLinkType, partition, roleAssignments, propertyAssignments);
        }

        /// <summary>The filter of the copy or delete closure; the base has none.</summary>
        public virtual IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
        {
            return null;
        }

        public virtual System.Resources.ResourceManager ResourceManager { get { return null; } }

        /// <summary>A domain property: the class that declares it, its name, id and value handler.</summary>
        public class DomainMemberInfo
        {
            public DomainMemberInfo(Type declaringType, string name, Guid id, Type handlerType)
            {
                this.DeclaringType = declaringType;
                this.Name = name;
                this.Id = id;
                this.HandlerType = handlerType;
            }

            internal Type DeclaringType { get; }
            internal string Name { get; }
            internal Guid Id { get; }
            internal Type HandlerType { get; }
        }

        /// <summary>A domain role: the relationship that declares it, its property name and id.</summary>
        public class DomainRolePlayerInfo
        {
            public DomainRolePlayerInfo(Type declaringType, string name, Guid id)
            {
                this.DeclaringType = declaringType;
                this.Name = name;
                this.Id = id;
            }

            internal Type DeclaringType { get; }
            internal string Name { get; }
            internal Guid Id { get; }
        }
    }

    /// <summary>The model every store loads first: ModelElement and ElementLink.</summary>
    internal sealed class CoreDomainModel : DomainModel
    {
        internal static readonly Guid DomainModelId = new Guid("5a9e0d1c-7b42-4c6e-9a3f-2f61d0c8e4b7");

        public CoreDomainModel(Store store) : base(store, DomainModelId) { }

        protected override Type[] GetGeneratedDomainModelTypes()
        {
            return new Type[] { typeof(ModelElement), typeof(ElementLink) };
        }
    }
}
