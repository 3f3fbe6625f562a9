// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// transactions with an undo log, rules fired at the outermost commit as their attributes say, and the
// store events raised after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>Opens transactions on a store; they nest.</summary>
    public class TransactionManager
    {
        private readonly Store store;
        private readonly Stack<Transaction> open = new Stack<Transaction>();

        internal TransactionManager(Store store) { this.store = store; }

        /// <summary>The innermost open transaction, or null.</summary>
        internal Transaction CurrentTransaction { get { return this.open.Count == 0 ? null : this.open.Peek(); } }

        /// <summary>Raised when an outermost transaction that changed the store commits.</summary>
        internal event EventHandler TransactionCommitted;

        /// <summary>True while a rollback replays the undo log (nothing is logged then).</summary>
        internal bool Undoing { get; set; }

        public Transaction BeginTransaction(string transactionName)
        {
            return this.BeginTransaction(transactionName, false);
        }

        public Transaction BeginTransaction(string transactionName, bool isSerializing)
        {
            Transaction transaction = new Transaction(this.store, transactionName, isSerializing, this.CurrentTransaction);
            this.open.Push(transaction);
            return transaction;
        }

        internal void Close(Transaction transaction)
        {
            if (this.CurrentTransaction != transaction) throw new InvalidOperationException("Transaction '" + transaction.Name + "' is not the innermost open transaction.");
            this.open.Pop();
        }

        /// <summary>Raises <see cref="TransactionCommitted"/> for a committed outermost transaction.</summary>
        internal void OnTransactionCommitted(Transaction transaction)
        {
            if (this.TransactionCommitted != null) this.TransactionCommitted(transaction, EventArgs.Empty);
        }

        /// <summary>The open transaction that a change is recorded in; throws when there is none.</summary>
        internal Transaction RequireTransaction()
        {
            if (this.CurrentTransaction == null) throw new InvalidOperationException("The store can only be changed inside a transaction.");
            return this.CurrentTransaction;
        }

        /// <summary>Records how to undo a change and the notification it raises.</summary>
        internal void Record(Action undo, Notification notification)
        {
            if (this.Undoing) return;
            Transaction transaction = this.RequireTransaction();
            if (undo != null) transaction.UndoLog.Add(undo);
            if (notification != null) transaction.Notifications.Add(notification);
        }
    }

    /// <summary>A unit of change: committed changes stay and fire rules and events, rolled back ones are undone.</summary>
    public class Transaction : IDisposable
    {
        private readonly Store store;
        private readonly Transaction parent;
        internal readonly List<Action> UndoLog = new List<Action>();
        internal readonly List<Notification> Notifications = new List<Notification>();

        internal Transaction(Store store, string name, bool isSerializing, Transaction parent)
        {
            this.store = store;
            this.Name = name;
            this.parent = parent;
            this.IsSerializing = isSerializing || (parent != null && parent.IsSerializing);
            this.IsActive = true;
        }

        internal string Name { get; }
        internal bool IsSerializing { get; }
        public bool IsActive { get; private set; }

        public void Commit()
        {
            if (!this.IsActive) throw new InvalidOperationException("Transaction '" + this.Name + "' is no longer active.");
            if (this.IsSerializing || this.parent == null) this.store.ResolveMonikers();
            if (this.parent == null) this.FireRules();
            this.store.TransactionManager.Close(this);
            this.IsActive = false;
            if (this.parent != null)
            {
                this.parent.UndoLog.AddRange(this.UndoLog);
                this.parent.Notifications.AddRange(this.Notifications);
                return;
            }
            foreach (Notification notification in this.Notifications)
            {
                this.store.EventManagerDirectory.Raise(notification);
            }
            if (this.UndoLog.Count > 0) this.store.TransactionManager.OnTransactionCommitted(this);
        }

        public void Rollback()
        {
            if (!this.IsActive) return;
            TransactionManager manager = this.store.TransactionManager;
            while (manager.CurrentTransaction != null && manager.CurrentTransaction != this) manager.CurrentTransaction.Rollback();
            manager.Undoing = true;
            try
            {
                for (int i = this.UndoLog.Count - 1; i >= 0; i--) this.UndoLog[i]();
            }
            finally
            {
                manager.Undoing = false;
            }
            manager.Close(this);
            this.IsActive = false;
        }

        public void Dispose()
        {
            if (this.IsActive) this.Rollback();
        }

        /// <summary>Runs the enabled rules for every change of the transaction, lowest priority first, including the changes the rules make.</summary>
        private void FireRules()
        {
            List<PendingRule> pending = new List<PendingRule>();
            int scanned = 0, sequence = 0;
            while (true)
            {
                for (; scanned < this.Notifications.Count; scanned++)
                {
                    Notification notification = this.Notifications[scanned];
                    foreach (RuleManager.RuleEntry rule in this.store.RuleManager.RulesFor(notification))
                    {
                        pending.Add(new PendingRule(rule, notification, sequence++));
                    }
                }
                if (pending.Count == 0) break;
                PendingRule next = pending.OrderBy(p => p.Rule.PriorityFor(p.Notification)).ThenBy(p => p.Sequence).First();
                pending.Remove(next);
                if (next.Rule.Enabled) next.Rule.Fire(next.Notification);
            }
        }

        private sealed class PendingRule
        {
            internal PendingRule(RuleManager.RuleEntry rule, Notification notification, int sequence)
            {
                this.Rule = rule;
                this.Notification = notification;
                this.Sequence = sequence;
            }

            internal RuleManager.RuleEntry Rule { get; }
            internal Notification Notification { get; }
            internal int Sequence { get; }
        }
    }

    internal enum NotificationKind
    {
        ElementAdded,
        ElementDeleted,
        PropertyChanged,
        RolePlayerChanged,
        RolePlayerOrderChanged,
    }

    /// <summary>One change of a transaction, as rules and event handlers see it.</summary>
    internal sealed class Notification
    {
        internal Notification(NotificationKind kind, ModelElement element, EventArgs arguments)
        {
            this.Kind = kind;
            this.Element = element;
            this.Arguments = arguments;
        }

        internal NotificationKind Kind { get; }
        /// <summary>The element the rules are chosen by: the element, or the link whose role players changed.</summary>
        internal ModelElement Element { get; }
        internal EventArgs Arguments { get; }
    }

    /// <summary>When a rule fires.</summary>
    public enum TimeToFire
    {
        /// <summary>
        /// This stub defines only TopLevelCommit. The real TimeToFire also has Inline and
        /// LocalCommit.
        /// </summary>
        TopLevelCommit,
    }

    /// <summary>Names the domain class (or relationship) a rule watches; a rule class may carry several.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RuleOnAttribute : Attribute
    {
        public RuleOnAttribute(Type typeRuleIsDefinedOn) { this.TypeRuleIsDefinedOn = typeRuleIsDefinedOn; }
        internal Type TypeRuleIsDefinedOn { get; }
        /// <summary>
        /// FireTime is stored but never read in this stub, so every rule runs at the outermost
        /// commit. The real runtime honours the setting: Inline rules run as soon as the change is
        /// made, and LocalCommit rules run when the transaction that made the change commits.
        /// </summary>
        public TimeToFire FireTime { get; set; }
        public int Priority { get; set; }
        public bool InitiallyDisabled { get; set; }
    }

    /// <summary>Fires when an element of the watched class is added.</summary>
    public abstract class AddRule
    {
        public virtual void ElementAdded(ElementAddedEventArgs e) { }
    }

    /// <summary>Fires when an element of the watched class is deleted.</summary>
    public abstract class DeleteRule
    {
        public virtual void ElementDeleted(ElementDeletedEventArgs e) { }
    }

    /// <summary>Fires when a domain property of an element of the watched class changes.</summary>
    public abstract class ChangeRule
    {
        public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e) { }
    }

    /// <summary>Fires when a link of the watched relationship gets another role player.</summary>
    public abstract class RolePlayerChangeRule
    {
        public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { }
    }

    /// <summary>Fires when links of the watched relationship change order.</summary>
    public abstract class RolePlayerPositionChangeRule
    {
        public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e) { }
    }

    /// <summary>The rules registered in a store and whether each is enabled.</summary>
    public class RuleManager
    {
        private readonly List<RuleEntry> rules = new List<RuleEntry>();

        internal RuleManager() { }

        public void EnableRule(Type ruleType) { this.Register(ruleType).Enabled = true; }

        public void DisableRule(Type ruleType) { this.Register(ruleType).Enabled = false; }

        internal static bool IsRuleType(Type type)
        {
            return typeof(AddRule).IsAssignableFrom(type) || typeof(DeleteRule).IsAssignableFrom(type) || typeof(ChangeRule).IsAssignableFrom(type)
                || typeof(RolePlayerChangeRule).IsAssignableFrom(type) || typeof(RolePlayerPositionChangeRule).IsAssignableFrom(type);
        }

        /// <summary>Registers a rule class once (disabled when its attributes say so) and returns it.</summary>
        internal RuleEntry Register(Type ruleType)
        {
            RuleEntry entry = this.rules.FirstOrDefault(r => r.RuleType == ruleType);
            if (entry == null)
            {
                if (!IsRuleType(ruleType) || ruleType.IsAbstract) throw new ArgumentException(ruleType.FullName + " is not a rule.", "ruleType");
                entry = new RuleEntry(ruleType);
                this.rules.Add(entry);
            }
            return entry;
        }

        /// <summary>The enabled rules that watch the element of a notification.</summary>
        internal IEnumerable<RuleEntry> RulesFor(Notification notification)
        {
            return this.rules.Where(r => r.Enabled && r.Handles(notification)).ToList();
        }

        internal sealed class RuleEntry
        {
            private readonly object instance;
            private readonly RuleOnAttribute[] attributes;

            internal RuleEntry(Type ruleType)
            {
                this.RuleType = ruleType;
                this.instance = Activator.CreateInstance(ruleType, true);
                this.attributes = (RuleOnAttribute[])Attribute.GetCustomAttributes(ruleType, typeof(RuleOnAttribute), true);
                this.Enabled = this.attributes.Length > 0 && !this.attributes.All(a => a.InitiallyDisabled);
                this.Priority = this.attributes.Length == 0 ? 0 : this.attributes.Min(a => a.Priority);
            }

            internal Type RuleType { get; }
            internal bool Enabled { get; set; }
            internal int Priority { get; }

            /// <summary>The priority of the RuleOn attribute that watches the notification's element (a rule class may watch classes at different priorities).</summary>
            internal int PriorityFor(Notification notification)
            {
                Type elementType = notification.Element.GetType();
                return this.attributes.Where(a => a.TypeRuleIsDefinedOn != null && a.TypeRuleIsDefinedOn.IsAssignableFrom(elementType)).Select(a => a.Priority).DefaultIfEmpty(this.Priority).Min();
            }

            internal bool Handles(Notification notification)
            {
                bool kindMatches;
                switch (notification.Kind)
                {
                    case NotificationKind.ElementAdded: kindMatches = this.instance is AddRule; break;
                    case NotificationKind.ElementDeleted: kindMatches = this.instance is DeleteRule; break;
                    case NotificationKind.PropertyChanged: kindMatches = this.instance is ChangeRule; break;
                    case NotificationKind.RolePlayerChanged: kindMatches = this.instance is RolePlayerChangeRule; break;
                    default: kindMatches = this.instance is RolePlayerPositionChangeRule; break;
                }
                Type elementType = notification.Element.GetType();
                return kindMatches && this.attributes.Any(a => a.TypeRuleIsDefinedOn != null && a.TypeRuleIsDefinedOn.IsAssignableFrom(elementType));
            }

            internal void Fire(Notification notification)
            {
                switch (notification.Kind)
                {
                    case NotificationKind.ElementAdded: ((AddRule)this.instance).ElementAdded((ElementAddedEventArgs)notification.Arguments); break;
                    case NotificationKind.ElementDeleted: ((DeleteRule)this.instance).ElementDeleted((ElementDeletedEventArgs)notification.Arguments); break;
                    case NotificationKind.PropertyChanged: ((ChangeRule)this.instance).ElementPropertyChanged((ElementPropertyChangedEventArgs)notification.Arguments); break;
                    case NotificationKind.RolePlayerChanged: ((RolePlayerChangeRule)this.instance).RolePlayerChanged((RolePlayerChangedEventArgs)notification.Arguments); break;
                    default: ((RolePlayerPositionChangeRule)this.instance).RolePlayerPositionChanged((RolePlayerOrderChangedEventArgs)notification.Arguments); break;
                }
            }
        }
    }

    public class ElementAddedEventArgs : EventArgs
    {
        internal ElementAddedEventArgs(ModelElement element) { this.ModelElement = element; }
        public ModelElement ModelElement { get; }
    }

    public class ElementDeletedEventArgs : EventArgs
    {
        internal ElementDeletedEventArgs(ModelElement element) { this.ModelElement = element; }
        public ModelElement ModelElement { get; }
    }

    public class ElementPropertyChangedEventArgs : EventArgs
    {
        internal ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo property)
        {
            this.ModelElement = element;
            this.DomainProperty = property;
        }

        public ModelElement ModelElement { get; }
        public DomainPropertyInfo DomainProperty { get; }
    }

    public class RolePlayerChangedEventArgs : EventArgs
    {
        internal RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo role, ModelElement newRolePlayer)
        {
            this.ElementLink = link;
            this.DomainRole = role;
            this.NewRolePlayer = newRolePlayer;
        }

        public ElementLink ElementLink { get; }
        public DomainRelationshipInfo DomainRelationship { get { return this.DomainRole.DomainRelationship; } }
        public DomainRoleInfo DomainRole { get; }
        public ModelElement NewRolePlayer { get; }
    }

    public class RolePlayerOrderChangedEventArgs : EventArgs
    {
        internal RolePlayerOrderChangedEventArgs(DomainRoleInfo sourceRole, ModelElement counterpart)
        {
            this.SourceDomainRole = sourceRole;
            this.CounterpartRolePlayer = counterpart;
        }

        internal DomainRoleInfo SourceDomainRole { get; }
        public DomainRelationshipInfo DomainRelationship { get { return this.SourceDomainRole.DomainRelationship; } }
        public DomainRoleInfo CounterpartDomainRole { get { return this.SourceDomainRole.OppositeDomainRole; } }
        public ModelElement CounterpartRolePlayer { get; }
    }

    /// <summary>Handlers of one kind of store event.</summary>
    public class StoreEventManager<TArgs> where TArgs : EventArgs
    {
        private readonly List<EventHandler<TArgs>> handlers = new List<EventHandler<TArgs>>();

        internal StoreEventManager() { }

        public void Add(EventHandler<TArgs> handler) { this.handlers.Add(handler); }

        public void Remove(EventHandler<TArgs> handler) { this.handlers.Remove(handler); }

        internal void Raise(object sender, TArgs arguments)
        {
            foreach (EventHandler<TArgs> handler in this.handlers.ToList()) handler(sender, arguments);
        }
    }

    public class ElementAddedEventManager : StoreEventManager<ElementAddedEventArgs> { internal ElementAddedEventManager() { } }
    public class ElementDeletedEventManager : StoreEventManager<ElementDeletedEventArgs> { internal ElementDeletedEventManager() { } }
    public class ElementPropertyChangedEventManager : StoreEventManager<ElementPropertyChangedEventArgs> { internal ElementPropertyChangedEventManager() { } }
    public class RolePlayerChangedEventManager : StoreEventManager<RolePlayerChangedEventArgs> { internal RolePlayerChangedEventManager() { } }
    public class RolePlayerOrderChangedEventManager : StoreEventManager<RolePlayerOrderChangedEventArgs> { internal RolePlayerOrderChangedEventManager() { } }

    /// <summary>The store events, raised after the outermost transaction commits.</summary>
    public class EventManagerDirectory
    {
        internal EventManagerDirectory() { }

        public ElementAddedEventManager ElementAdded { get; } = new ElementAddedEventManager();
        public ElementDeletedEventManager ElementDeleted { get; } = new ElementDeletedEventManager();
        public ElementPropertyChangedEventManager ElementPropertyChanged { get; } = new ElementPropertyChangedEventManager();
        public RolePlayerChangedEventManager RolePlayerChanged { get; } = new RolePlayerChangedEventManager();
        public RolePlayerOrderChangedEventManager RolePlayerOrderChanged { get; } = new RolePlayerOrderChangedEventManager();

        internal void Raise(Notification notification)
        {
            switch (notification.Kind)
            {
                case NotificationKind.ElementAdded: this.ElementAdded.Raise(notification.Element, (ElementAddedEventArgs)notification.Arguments); break;
                case NotificationKind.ElementDeleted: this.ElementDeleted.Raise(notification.Element, (ElementDeletedEventArgs)notification.Arguments); break;
                case NotificationKind.PropertyChanged: this.ElementPropertyChanged.Raise(notification.Element, (ElementPropertyChangedEventArgs)notification.Arguments); break;
                case NotificationKind.RolePlayerChanged: this.RolePlayerChanged.Raise(notification.Element, (RolePlayerChangedEventArgs)notification.Arguments); break;
                default: this.RolePlayerOrderChanged.Raise(notification.Element, (RolePlayerOrderChangedEventArgs)notification.Arguments); break;
            }
        }
    }
}
