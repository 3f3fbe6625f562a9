// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// the in-memory store with its partition, element directory, element factory and moniker resolvers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>Holds the elements and links of the loaded domain models, with transactions, rules and events.</summary>
    public class Store : IDisposable
    {
        private readonly IServiceProvider serviceProvider;
        private readonly List<DomainModel> domainModels = new List<DomainModel>();
        private readonly Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
        /// <summary>The live elements by id, in creation order.</summary>
        internal readonly Dictionary<Guid, ModelElement> Elements = new Dictionary<Guid, ModelElement>();
        internal readonly List<ModelElement> ElementOrder = new List<ModelElement>();
        /// <summary>Links whose role players are monikers still to resolve.</summary>
        internal readonly List<PendingMoniker> PendingMonikers = new List<PendingMoniker>();

        public Store(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
            this.DomainDataDirectory = new DomainDataDirectory();
            this.DefaultPartition = new Partition(this);
            this.ElementDirectory = new ElementDirectory(this);
            this.ElementFactory = new ElementFactory(this);
            this.EventManagerDirectory = new EventManagerDirectory();
            this.RuleManager = new RuleManager();
            this.TransactionManager = new TransactionManager(this);
            this.LoadDomainModels(typeof(CoreDomainModel));
        }

        public Partition DefaultPartition { get; }
        public ElementDirectory ElementDirectory { get; }
        public ElementFactory ElementFactory { get; }
        public EventManagerDirectory EventManagerDirectory { get; }
        public RuleManager RuleManager { get; }
        public TransactionManager TransactionManager { get; }
        internal DomainDataDirectory DomainDataDirectory { get; }

        /// <summary>True while a transaction is open.</summary>
        public bool TransactionActive { get { return this.TransactionManager.CurrentTransaction != null; } }

        /// <summary>A service of the host that created the store.</summary>
        public object GetService(Type serviceType)
        {
            return this.serviceProvider == null ? null : this.serviceProvider.GetService(serviceType);
        }

        /// <summary>Loads domain models (each once) and registers their classes, properties, roles and rules.</summary>
        public void LoadDomainModels(params Type[] domainModelTypes)
        {
            if (domainModelTypes == null) throw new ArgumentNullException("domainModelTypes");
            foreach (Type type in domainModelTypes)
            {
                if (this.domainModels.Any(m => m.GetType() == type)) continue;
                DomainModel model = (DomainModel)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                this.domainModels.Add(model);
                this.DomainDataDirectory.Add(model, this.RuleManager);
            }
        }

        public void AddMonikerResolver(Guid domainModelId, IMonikerResolver monikerResolver)
        {
            this.monikerResolvers[domainModelId] = monikerResolver;
        }

        public IMonikerResolver FindMonikerResolver(Guid domainModelId)
        {
            IMonikerResolver result;
            this.monikerResolvers.TryGetValue(domainModelId, out result);
            return result;
        }

        /// <summary>Creates an element of a domain class through its domain model's factory.</summary>
        internal ModelElement CreateElement(Partition partition, DomainClassInfo domainClass, params PropertyAssignment[] propertyAssignments)
        {
            return domainClass.DomainModel.Model.CreateElement(partition, domainClass.ImplementationClass, propertyAssignments)
                ?? (ModelElement)Activator.CreateInstance(domainClass.ImplementationClass, partition, propertyAssignments);
        }

        /// <summary>Creates a link of a domain relationship through its domain model's factory.</summary>
        internal ElementLink CreateLink(Partition partition, DomainRelationshipInfo relationship, params RoleAssignment[] roleAssignments)
        {
            return this.CreateLink(partition, relationship, roleAssignments, null);
        }

        internal ElementLink CreateLink(Partition partition, DomainRelationshipInfo relationship, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
        {
            return relationship.DomainModel.Model.CreateElementLink(partition, relationship.ImplementationClass, roleAssignments, propertyAssignments)
                ?? (ElementLink)Activator.CreateInstance(relationship.ImplementationClass, partition, roleAssignments, propertyAssignments);
        }

        /// <summary>Resolves the monikers of links created since the last resolution; unresolved links are removed.</summary>
        internal void ResolveMonikers()
        {
            while (this.PendingMonikers.Count > 0)
            {
                PendingMoniker pending = this.PendingMonikers[0];
                this.PendingMonikers.RemoveAt(0);
                if (pending.Link.IsDeleted || pending.Link.GetRolePlayerMoniker(pending.Role) != pending.Moniker) continue;
                DomainClassInfo targetClass = this.DomainDataDirectory.Find(pending.Moniker.Key.DomainClassId) as DomainClassInfo ?? pending.Role.RolePlayer;
                SimpleMonikerResolver resolver = this.FindMonikerResolver(targetClass.DomainModel.Id) as SimpleMonikerResolver;
                SerializationResult result = resolver != null && resolver.SerializationContext != null ? resolver.SerializationContext.Result : null;
                ModelElement target = resolver == null ? null : resolver.Resolve(pending.Moniker, targetClass);
                if (target == null)
                {
                    if (resolver != null) resolver.UnresolvedMoniker(result, pending.Moniker);
                    pending.Link.Delete();
                    continue;
                }
                ElementLink link = pending.Link;
                ModelElement other = link.GetRolePlayer(pending.Role.OppositeDomainRole);
                bool duplicate = !link.DomainRelationshipInfo.AllowsDuplicates && other != null && other.GetLinks(pending.Role.OppositeDomainRole.Id)
                    .Any(l => l != link && l.GetType() == link.GetType() && l.GetRolePlayer(pending.Role) == target);
                if (duplicate)
                {
                    resolver.MonikerResolvedToDuplicateLink(result, pending.Moniker);
                    link.Delete();
                    continue;
                }
                link.SetRolePlayer(pending.Role, target);
            }
        }

        /// <summary>Releases the store; the stand-in holds nothing outside its own objects.</summary>
        void IDisposable.Dispose()
        {
        }
    }

    /// <summary>A link role whose player is still a moniker.</summary>
    internal sealed class PendingMoniker
    {
        internal PendingMoniker(ElementLink link, DomainRoleInfo role, Moniker moniker)
        {
            this.Link = link;
            this.Role = role;
            this.Moniker = moniker;
        }

        internal ElementLink Link { get; }
        internal DomainRoleInfo Role { get; }
        internal Moniker Moniker { get; }
    }

    /// <summary>A part of a store; this store has one.</summary>
    public class Partition
    {
        internal Partition(Store store) { this.Store = store; }

        public Store Store { get; }
        public DomainDataDirectory DomainDataDirectory { get { return this.Store.DomainDataDirectory; } }
    }

    /// <summary>Finds the live elements of a store.</summary>
    public class ElementDirectory
    {
        private readonly Store store;

        internal ElementDirectory(Store store) { this.store = store; }

        /// <summary>Every live element and link, in creation order.</summary>
        public ICollection<ModelElement> AllElements { get { return this.store.ElementOrder.ToList(); } }

        /// <summary>The elements of the domain class with that id or of classes derived from it.</summary>
        public IList FindElements(Guid domainClassId)
        {
            return new ArrayList(this.store.ElementOrder.Where(e => e.GetDomainClass().IsDerivedFrom(domainClassId)).ToList());
        }

        /// <summary>The elements of type <typeparamref name="T"/>.</summary>
        public ReadOnlyCollection<T> FindElements<T>()
        {
            return this.store.ElementOrder.OfType<T>().ToList().AsReadOnly();
        }

        internal ModelElement FindElement(Guid id)
        {
            ModelElement result;
            this.store.Elements.TryGetValue(id, out result);
            return result;
        }
    }

    /// <summary>Creates elements by domain class id.</summary>
    public class ElementFactory
    {
        private static readonly Guid idPropertyAssignment = new Guid("d3b8f2a6-1c4e-4f57-8e0a-6b9c2d7f1a35");
        private readonly Store store;

        internal ElementFactory(Store store) { this.store = store; }

        /// <summary>The key of a PropertyAssignment that gives a new element its id.</summary>
        public static Guid IdPropertyAssignment { get { return idPropertyAssignment; } }

        public ModelElement CreateElement(Guid domainClassId)
        {
            return this.store.CreateElement(this.store.DefaultPartition, this.store.DomainDataDirectory.GetDomainClass(domainClassId));
        }
    }
}
