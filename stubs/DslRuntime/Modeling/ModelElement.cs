// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// elements, links, property handlers and the live collections of linked elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>An element of a store: an instance of a domain class.</summary>
    [DomainObjectId("5f1c8f0e-34a7-4e0b-9d52-7f2b8c6a1e01")]
    public abstract class ModelElement
    {
        private readonly DomainClassInfo domainClass;
        private bool isDeleting;
        /// <summary>The links this element plays a role in, by role id, in link order.</summary>
        internal readonly Dictionary<Guid, List<ElementLink>> LinksByRole = new Dictionary<Guid, List<ElementLink>>();

        protected ModelElement(Partition partition, PropertyAssignment[] propertyAssignments)
        {
            if (partition == null) throw new ArgumentNullException("partition");
            Store store = partition.Store;
            store.TransactionManager.RequireTransaction();
            this.Partition = partition;
            this.domainClass = store.DomainDataDirectory.FindDomainClass(this.GetType());
            if (this.domainClass == null) throw new InvalidOperationException(this.GetType().FullName + " is not a domain class of a domain model loaded in the store.");
            PropertyAssignment idAssignment = propertyAssignments == null ? null : propertyAssignments.FirstOrDefault(p => p != null && p.PropertyId == ElementFactory.IdPropertyAssignment);
            this.Id = idAssignment != null ? (Guid)idAssignment.Value : Guid.NewGuid();
            if (store.Elements.ContainsKey(this.Id)) throw new InvalidOperationException("An element with id " + this.Id + " already exists in the store.");
            this.Register();
            store.TransactionManager.Record(this.Unregister, new Notification(NotificationKind.ElementAdded, this, new ElementAddedEventArgs(this)));
            if (propertyAssignments == null) return;
            this.IsInitializing = true;
            try
            {
                foreach (PropertyAssignment assignment in propertyAssignments)
                {
                    if (assignment == null || assignment == idAssignment) continue;
                    DomainPropertyInfo property = this.domainClass.FindDomainProperty(assignment.PropertyId);
                    if (property == null) throw new ArgumentException("No domain property " + assignment.PropertyId + " on " + this.domainClass.Name + ".");
                    property.SetValue(this, assignment.Value);
                }
            }
            finally
            {
                this.IsInitializing = false;
            }
        }

        public Guid Id { get; }
        public Partition Partition { get; }
        public Store Store { get { return this.Partition.Store; } }
        public bool IsDeleted { get; private set; }
        /// <summary>True while the constructor sets the initial property values (they raise no change notifications).</summary>
        internal bool IsInitializing { get; private set; }

        public DomainClassInfo GetDomainClass() { return this.domainClass; }

        /// <summary>The links in which this element plays the role (an empty list when there are none).</summary>
        internal IList<ElementLink> GetLinks(Guid domainRoleId)
        {
            List<ElementLink> links;
            return this.LinksByRole.TryGetValue(domainRoleId, out links) ? (IList<ElementLink>)links : new ElementLink[0];
        }

        /// <summary>Deletes the element, its links, and what those links propagate deletion to.</summary>
        public void Delete()
        {
            this.Delete(new Guid[0]);
        }

        /// <summary>Deletes the element without propagating deletion through the given roles.</summary>
        public void Delete(params Guid[] domainRoleIds)
        {
            if (this.IsDeleted) return;
            this.Store.TransactionManager.RequireTransaction();
            this.DeleteCore(new HashSet<Guid>(domainRoleIds ?? new Guid[0]));
        }

        internal virtual void DeleteCore(HashSet<Guid> rolesNotToPropagate)
        {
            if (this.IsDeleted || this.isDeleting) return;
            this.isDeleting = true;
            try
            {
                foreach (List<ElementLink> links in this.LinksByRole.Values.ToList())
                {
                    foreach (ElementLink link in links.ToList()) link.DeleteCore(rolesNotToPropagate);
                }
                this.OnDeleting(rolesNotToPropagate);
                this.Unregister();
                this.Store.TransactionManager.Record(this.Register, new Notification(NotificationKind.ElementDeleted, this, new ElementDeletedEventArgs(this)));
            }
            finally
            {
                this.isDeleting = false;
            }
        }

        /// <summary>Called while the element is deleted, after its links are gone.</summary>
        internal virtual void OnDeleting(HashSet<Guid> rolesNotToPropagate) { }

        /// <summary>
        /// IsDeleting is internal in this stub, but the runtime's ModelElement makes it public, so
        /// code outside this assembly cannot read it here.
        /// </summary>
        internal bool IsDeleting { get { return this.isDeleting; } }

        private void Register()
        {
            this.Store.Elements[this.Id] = this;
            this.Store.ElementOrder.Add(this);
            this.IsDeleted = false;
        }

        private void Unregister()
        {
            this.Store.Elements.Remove(this.Id);
            this.Store.ElementOrder.Remove(this);
            this.IsDeleted = true;
        }

        /// <summary>Whether the elements of a prototype can be merged into this element; the base accepts none.</summary>
        protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype) { return false; }

        /// <summary>Removes the links that tie a merged element to this one; the base has none to remove.</summary>
        protected virtual void MergeDisconnect(ModelElement sourceElement) { }

        /// <summary>Links a merged element to this one; the base links nothing.</summary>
        protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup) { }

        internal bool CallCanMerge(ProtoElementBase rootElement, ElementGroupPrototype prototype) { return this.CanMerge(rootElement, prototype); }
        internal void CallMergeRelate(ModelElement sourceElement, ElementGroup elementGroup) { this.MergeRelate(sourceElement, elementGroup); }

        public override string ToString()
        {
            DomainPropertyInfo name = this.domainClass == null ? null : this.domainClass.NameDomainProperty;
            return name == null ? this.GetType().Name : this.GetType().Name + " " + name.GetValue(this);
        }
    }

    /// <summary>An instance of a domain relationship: a link between a source and a target element.</summary>
    [DomainObjectId("5f1c8f0e-34a7-4e0b-9d52-7f2b8c6a1e02")]
    public abstract class ElementLink : ModelElement
    {
        private readonly ModelElement[] rolePlayers = new ModelElement[2];
        private readonly Moniker[] rolePlayerMonikers = new Moniker[2];

        protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments)
            : this(partition, roleAssignments, null)
        {
        }

        protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
            if (roleAssignments == null) throw new ArgumentNullException("roleAssignments");
            foreach (RoleAssignment assignment in roleAssignments)
            {
                DomainRoleInfo role = this.GetRole(assignment.DomainRoleId);
                if (assignment.RolePlayer != null) this.SetRolePlayer(role, assignment.RolePlayer);
                else if (assignment.RolePlayerMoniker != null) this.SetRolePlayerMoniker(role, assignment.RolePlayerMoniker);
            }
        }

        /// <summary>The source and the target element.</summary>
        public ReadOnlyCollection<ModelElement> LinkedElements
        {
            get { return this.rolePlayers.Where(p => p != null).ToList().AsReadOnly(); }
        }

        internal DomainRelationshipInfo DomainRelationshipInfo { get { return (DomainRelationshipInfo)this.GetDomainClass(); } }

        internal DomainRoleInfo GetRole(Guid domainRoleId)
        {
            DomainRoleInfo role = this.DomainRelationshipInfo.FindRole(domainRoleId);
            if (role == null) throw new ArgumentException("Role " + domainRoleId + " is not a role of " + this.GetDomainClass().Name + ".");
            return role;
        }

        internal ModelElement GetRolePlayer(DomainRoleInfo role) { return this.rolePlayers[role.IsSource ? 0 : 1]; }

        internal Moniker GetRolePlayerMoniker(DomainRoleInfo role) { return this.rolePlayerMonikers[role.IsSource ? 0 : 1]; }

        /// <summary>Gives the role a new player; a change of an existing player raises RolePlayerChanged.</summary>
        internal void SetRolePlayer(DomainRoleInfo role, ModelElement rolePlayer)
        {
            int index = role.IsSource ? 0 : 1;
            ModelElement old = this.rolePlayers[index];
            Moniker oldMoniker = this.rolePlayerMonikers[index];
            if (old == rolePlayer && oldMoniker == null) return;
            this.SetRolePlayerCore(index, role, rolePlayer, null);
            Notification notification = old == null ? null : new Notification(NotificationKind.RolePlayerChanged, this, new RolePlayerChangedEventArgs(this, role, rolePlayer));
            this.Store.TransactionManager.Record(() => this.SetRolePlayerCore(index, role, old, oldMoniker), notification);
        }

        /// <summary>Makes the role's player a moniker that the store resolves when the serializing transaction commits.</summary>
        internal void SetRolePlayerMoniker(DomainRoleInfo role, Moniker moniker)
        {
            int index = role.IsSource ? 0 : 1;
            ModelElement old = this.rolePlayers[index];
            Moniker oldMoniker = this.rolePlayerMonikers[index];
            this.SetRolePlayerCore(index, role, null, moniker);
            if (moniker != null) this.Store.PendingMonikers.Add(new PendingMoniker(this, role, moniker));
            this.Store.TransactionManager.Record(() => this.SetRolePlayerCore(index, role, old, oldMoniker), null);
        }

        private void SetRolePlayerCore(int index, DomainRoleInfo role, ModelElement rolePlayer, Moniker moniker)
        {
            ModelElement old = this.rolePlayers[index];
            if (old != null && !this.IsDeleted) Unindex(old, role, this);
            this.rolePlayers[index] = rolePlayer;
            this.rolePlayerMonikers[index] = moniker;
            if (rolePlayer != null && !this.IsDeleted) Index(rolePlayer, role, this, -1);
        }

        internal static void Index(ModelElement player, DomainRoleInfo role, ElementLink link, int position)
        {
            List<ElementLink> links;
            if (!player.LinksByRole.TryGetValue(role.Id, out links)) player.LinksByRole[role.Id] = links = new List<ElementLink>();
            if (position < 0 || position > links.Count) links.Add(link); else links.Insert(position, link);
        }

        internal static int Unindex(ModelElement player, DomainRoleInfo role, ElementLink link)
        {
            List<ElementLink> links;
            if (!player.LinksByRole.TryGetValue(role.Id, out links)) return -1;
            int position = links.IndexOf(link);
            if (position >= 0) links.RemoveAt(position);
            return position;
        }

        /// <summary>Takes the link off its role players and deletes the players whose role propagates deletion.</summary>
        internal override void OnDeleting(HashSet<Guid> rolesNotToPropagate)
        {
            foreach (DomainRoleInfo role in this.DomainRelationshipInfo.DomainRoles)
            {
                ModelElement player = this.GetRolePlayer(role);
                if (player == null) continue;
                int position = Unindex(player, role, this);
                this.Store.TransactionManager.Record(() => Index(player, role, this, position), null);
            }
            foreach (DomainRoleInfo role in this.DomainRelationshipInfo.DomainRoles)
            {
                ModelElement player = this.GetRolePlayer(role);
                if (player != null && role.PropagatesDelete && !rolesNotToPropagate.Contains(role.Id) && !player.IsDeleting) player.DeleteCore(new HashSet<Guid>());
            }
        }
    }

    /// <summary>A role and its player, given when a link is created.</summary>
    public class RoleAssignment
    {
        public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer)
        {
            this.DomainRoleId = domainRoleId;
            this.RolePlayer = rolePlayer;
        }

        public RoleAssignment(Guid domainRoleId, Moniker rolePlayerMoniker)
        {
            this.DomainRoleId = domainRoleId;
            this.RolePlayerMoniker = rolePlayerMoniker;
        }

        private RoleAssignment(Guid domainRoleId) { this.DomainRoleId = domainRoleId; }

        internal Guid DomainRoleId { get; }
        internal ModelElement RolePlayer { get; }
        internal Moniker RolePlayerMoniker { get; }

        /// <summary>A role left without a player, set later (by the deserializer).</summary>
        public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId) { return new RoleAssignment(domainRoleId); }
    }

    /// <summary>A domain property and its value, given when an element is created.</summary>
    public class PropertyAssignment
    {
        public PropertyAssignment(Guid domainPropertyId, object value)
        {
            this.PropertyId = domainPropertyId;
            this.Value = value;
        }

        internal Guid PropertyId { get; }
        internal object Value { get; }
    }

    /// <summary>Gets and sets one domain property; changes are recorded in the open transaction.</summary>
    public abstract class DomainPropertyValueHandler<TElement, TValue>
    {
        public virtual Guid DomainPropertyId { get { throw new InvalidOperationException(this.GetType().Name + " does not name its domain property."); } }

        public virtual TValue GetValue(TElement element) { throw new InvalidOperationException(this.GetType().Name + " cannot read its property."); }

        public virtual void SetValue(TElement element, TValue newValue) { throw new InvalidOperationException(this.GetType().Name + " cannot write its property."); }

        /// <summary>Checks that the change happens inside a transaction.</summary>
        protected virtual void ValueChanging(TElement element, TValue oldValue, TValue newValue)
        {
            ((ModelElement)(object)element).Store.TransactionManager.RequireTransaction();
        }

        /// <summary>Records the change for rollback and for the change rules and events.</summary>
        protected virtual void ValueChanged(TElement element, TValue oldValue, TValue newValue)
        {
            ModelElement modelElement = (ModelElement)(object)element;
            TransactionManager manager = modelElement.Store.TransactionManager;
            if (manager.Undoing) return;
            Notification notification = null;
            if (!modelElement.IsInitializing)
            {
                DomainPropertyInfo property = modelElement.GetDomainClass().FindDomainProperty(this.DomainPropertyId);
                notification = new Notification(NotificationKind.PropertyChanged, modelElement, new ElementPropertyChangedEventArgs(modelElement, property));
            }
            manager.Record(() => this.SetValue(element, oldValue), notification);
        }
    }

    /// <summary>Handler of a property whose value is calculated: it can be read, not set.</summary>
    public abstract class CalculatedPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue>
    {
        public override void SetValue(TElement element, TValue newValue)
        {
            throw new InvalidOperationException("A calculated property cannot be set.");
        }
    }

    /// <summary>The elements linked to a source element through one of its roles: a live view over the links.</summary>
    public class LinkedElementCollection<T> : IList<T>, IList
    {
        private readonly ModelElement sourceElement;
        private readonly DomainRoleInfo sourceRole;

        public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
        {
            if (sourceElement == null) throw new ArgumentNullException("sourceElement");
            this.sourceElement = sourceElement;
            this.sourceRole = sourceElement.Partition.DomainDataDirectory.GetDomainRole(sourceDomainRoleId);
        }

        private DomainRoleInfo TargetRole { get { return this.sourceRole.OppositeDomainRole; } }

        private List<ElementLink> Links
        {
            get { return this.sourceElement.GetLinks(this.sourceRole.Id).Where(l => l.GetRolePlayer(this.TargetRole) is T).ToList(); }
        }

        private List<T> Items { get { return this.Links.Select(l => (T)(object)l.GetRolePlayer(this.TargetRole)).ToList(); } }

        /// <summary>Links <paramref name="item"/> to the source element.</summary>
        public void Add(T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            this.sourceElement.Store.CreateLink(this.sourceElement.Partition, this.sourceRole.DomainRelationship,
                new RoleAssignment(this.sourceRole.Id, this.sourceElement), new RoleAssignment(this.TargetRole.Id, (ModelElement)(object)item));
        }

        public IEnumerator<T> GetEnumerator() { return this.Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public int Count { get { return this.Links.Count; } }
        int ICollection.Count { get { return this.Links.Count; } }
        bool ICollection<T>.IsReadOnly { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }

        T IList<T>.this[int index]
        {
            get { return this.Items[index]; }
            set { ((IList<T>)this).RemoveAt(index); ((IList<T>)this).Insert(index, value); }
        }

        object IList.this[int index]
        {
            get { return this.Items[index]; }
            set { ((IList<T>)this)[index] = (T)value; }
        }

        int IList<T>.IndexOf(T item) { return this.Items.IndexOf(item); }

        /// <summary>Links <paramref name="item"/> and moves its link to <paramref name="index"/>.</summary>
        void IList<T>.Insert(int index, T item)
        {
            this.Add(item);
            this.Move(this.Links.Count - 1, index);
        }

        void IList<T>.RemoveAt(int index) { this.Links[index].Delete(); }

        void ICollection<T>.Clear() { foreach (ElementLink link in this.Links) link.Delete(); }

        bool ICollection<T>.Contains(T item) { return this.Items.Contains(item); }

        void ICollection<T>.CopyTo(T[] array, int arrayIndex) { this.Items.CopyTo(array, arrayIndex); }

        bool ICollection<T>.Remove(T item)
        {
            ElementLink link = this.Links.FirstOrDefault(l => Equals(l.GetRolePlayer(this.TargetRole), item));
            if (link == null) return false;
            link.Delete();
            return true;
        }

        int IList.Add(object value) { this.Add((T)value); return this.Links.Count - 1; }
        void IList.Clear() { ((ICollection<T>)this).Clear(); }
        bool IList.Contains(object value) { return value is T && ((ICollection<T>)this).Contains((T)value); }
        int IList.IndexOf(object value) { return value is T ? ((IList<T>)this).IndexOf((T)value) : -1; }
        void IList.Insert(int index, object value) { ((IList<T>)this).Insert(index, (T)value); }
        void IList.Remove(object value) { if (value is T) ((ICollection<T>)this).Remove((T)value); }
        void IList.RemoveAt(int index) { ((IList<T>)this).RemoveAt(index); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)this.Items).CopyTo(array, index); }

        /// <summary>Moves the link at position <paramref name="from"/> to position <paramref name="to"/> and raises RolePlayerOrderChanged.</summary>
        private void Move(int from, int to)
        {
            // Move is private in this stub, but the runtime's LinkedElementCollection makes Move
            // public. Here it is only reached through Insert, so callers cannot reorder existing
            // links directly.
            List<ElementLink> visible = this.Links;
            if (from == to || from < 0 || to < 0 || from >= visible.Count || to >= visible.Count) return;
            ElementLink link = visible[from];
            List<ElementLink> all = this.sourceElement.LinksByRole[this.sourceRole.Id];
            int oldPosition = all.IndexOf(link);
            all.RemoveAt(oldPosition);
            int newPosition = all.IndexOf(visible[to]);
            if (to > from) newPosition++;
            all.Insert(newPosition, link);
            ModelElement counterpart = link.GetRolePlayer(this.TargetRole);
            this.sourceElement.Store.TransactionManager.Record(
                () => { all.Remove(link); all.Insert(Math.Min(oldPosition, all.Count), link); },
                new Notification(NotificationKind.RolePlayerOrderChanged, link, new RolePlayerOrderChangedEventArgs(this.sourceRole, counterpart)));
        }
    }
}
