/*
 * Defines the element classes of a state-machine model held in a modeling store: an abstract named
 * base state plus initial, ordinary and final states, each with activity text. Each text property
 * keeps its value in a private field. Reads return the field directly, while writes go through a
 * shared per-property handler that raises change notifications around the assignment. A base
 * state's owning machine and its transition neighbours are not stored in fields. They are resolved
 * through domain role ids on each access, so links and properties both live in the store rather
 * than in plain object state.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

#pragma warning disable 1591

namespace EvtaTro.StateMachineLanguage
{
	#region BaseState domain class

	/// <summary>
	/// The EvtaTro.StateMachineLanguage.BaseState domain class.
	/// </summary>
	
	[DisplayNameResource("EvtaTro.StateMachineLanguage.BaseState.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.StateMachineLanguage.BaseState.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[DomainObjectId("dfa8ff9a-07c7-4115-b008-b9016f1469a8")]
	public abstract class BaseState : ModelElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// The EvtaTro.StateMachineLanguage.BaseState domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xdfa8ff9a, 0x07c7, 0x4115, 0xb0, 0x08, 0xb9, 0x01, 0x6f, 0x14, 0x69, 0xa8);

		/// <summary>
		/// BaseState domain property 'Name'.
		/// </summary>
		[DescriptionResource("EvtaTro.StateMachineLanguage.BaseState/Name.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.BaseState/Name.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DomainObjectId("f18428e0-4c10-4a4a-8ee5-3012146dd284")]
		public string Name
		{
			// Reads bypass the handler, so getting the name never raises a notification.
			[DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writing through the handler instead of the field is what makes the change raise
				// ValueChanging and ValueChanged. Assigning the field directly would skip both.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts as an empty string, so a new state reads "" rather than null. The setter does not
		/// reject null, so null can be stored later.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Internal domain property handler for property 'Name'
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<BaseState, string>
		{
			/// <summary>
			/// The private constructor and the static Instance mean there is one handler per
			/// property, shared by every BaseState. The handler holds no per-element data and works
			/// only on the element passed in.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Singleton instance of the handler.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();

			/// <summary>
			/// DomainPropertyId
			/// </summary>
			public override Guid DomainPropertyId
			{
				// Returns the property id declared on BaseState, tying this handler to the Name
				// property.
				[DebuggerStepThrough]
				get { return NameDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value associated with the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.BaseState instance to get value from.</param>
			/// <returns>System.String value associated with the element.</returns>
			public override string GetValue(BaseState element)
			{
				// Rejects a null element before its storage field is touched.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Returns the raw stored value, which is "" for a new element.
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets the specified value to the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.BaseState instance to set value to.</param>
			/// <param name="newValue">System.String value to be set.</param>
			public override void SetValue(BaseState element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Reads the current value through GetValue, so the null check and field access
				// stay in one place.
				string oldValue = GetValue(element);
				// String inequality compares by value. Setting "Idle" when the name is already
				// "Idle" does nothing and raises no events, while changing "" to null counts as a
				// change.
				if (newValue != oldValue)
				{
					// ValueChanging runs while the field still holds the old value, so handlers of
					// that notification still read the previous name.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					// Runs after the assignment, so anything reacting to it reads the new name
					// from the element.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// EvtaTro.StateMachineLanguage.BaseState domain class property Name id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0xf18428e0, 0x4c10, 0x4a4a, 0x8e, 0xe5, 0x30, 0x12, 0x14, 0x6d, 0xd2, 0x84);
		#endregion
		#region DomainRole RolePlayers
		/// <summary>
		/// Gets the StateMachine associated with this State via the 
		/// StateMachineHasStates relationship.
		/// </summary>
		public virtual StateMachine StateMachine
		{
			[DebuggerStepThrough]
			get
			{
				// Follows the link where this state plays the element role of
				// StateMachineHasStates. The cast with as returns null when there is no linked
				// element or it is not a StateMachine.
				return DomainRoleInfo.GetLinkedElement(this, StateMachineHasStates.ElementDomainRoleId) as StateMachine;
			}
			[DebuggerStepThrough]
			set
			{
				// Sets the owning machine through the same element role that the getter reads.
				DomainRoleInfo.SetLinkedElement(this, StateMachineHasStates.ElementDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the targets collection for Transition instances via the 
		/// Transition relationship.
		/// </summary>
		public virtual LinkedElementCollection<BaseState> Targets
		{
			[DebuggerStepThrough]
			get
			{
				// This state plays the source role of Transition here, so the collection holds the
				// states at the other end of outgoing transitions. A new collection object is
				// created on every get.
				return new LinkedElementCollection<BaseState>(this, Transition.SourceDomainRoleId);
			}
		}
		/// <summary>
		/// Gets the sources collection for Transition instances via the 
		/// Transition relationship.
		/// </summary>
		public virtual LinkedElementCollection<BaseState> Sources
		{
			[DebuggerStepThrough]
			get
			{
				// Uses the target role, the reverse of Targets. For transitions A→B and C→B, B's
				// Sources holds A and C, and A's Targets holds B.
				return new LinkedElementCollection<BaseState>(this, Transition.TargetDomainRoleId);
			}
		}
		#endregion
		#region Constructor

		/// <summary>
		/// BaseState domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where element needs to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected BaseState(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region InitialState
	/// <summary>
	/// The EvtaTro.StateMachineLanguage.InitialState domain class.
	/// </summary>
	
	[DisplayNameResource("EvtaTro.StateMachineLanguage.InitialState.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.StateMachineLanguage.InitialState.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("1a7f004a-5f3b-4b54-b28d-ca21b85a848b")]
	public class InitialState : BaseState
	{
		#region Constructor, domain properties
		/// <summary>
		/// The EvtaTro.StateMachineLanguage.InitialState domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x1a7f004a, 0x5f3b, 0x4b54, 0xb2, 0x8d, 0xca, 0x21, 0xb8, 0x5a, 0x84, 0x8b);

		/// <summary>
		/// InitialState domain property 'InitialActivity'.
		/// </summary>
		[DescriptionResource("EvtaTro.StateMachineLanguage.InitialState/InitialActivity.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.InitialState/InitialActivity.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("f39a873d-7b16-4c03-918a-80380263e094")]
		public string InitialActivity
		{
			// Like Name, the getter reads the field directly and raises no notification.
			[DebuggerStepThrough]
			get
			{
				return this.initialActivityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Goes through the shared handler so the change notifications fire. Writing the
				// field directly would skip them.
				InitialActivityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Defaults to an empty string, so an initial state created without an assignment reports
		/// "" for its activity.
		/// </summary>
		private string initialActivityPropertyStorage = string.Empty;

		/// <summary>
		/// Internal domain property handler for property 'InitialActivity'
		/// </summary>
		internal sealed class InitialActivityPropertyHandler : DomainPropertyValueHandler<InitialState, string>
		{
			/// <summary>
			/// A private constructor with a single static Instance gives one handler shared by all
			/// InitialState elements.
			/// </summary>
			private InitialActivityPropertyHandler()
			{
			}

			/// <summary>
			/// Singleton instance of the handler.
			/// </summary>
			public static readonly InitialActivityPropertyHandler Instance = new InitialActivityPropertyHandler();

			/// <summary>
			/// DomainPropertyId
			/// </summary>
			public override Guid DomainPropertyId
			{
				// Links this handler to InitialActivityDomainPropertyId, declared further down in
				// the class.
				[DebuggerStepThrough]
				get { return InitialActivityDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value associated with the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.InitialState instance to get value from.</param>
			/// <returns>System.String value associated with the element.</returns>
			public override string GetValue(InitialState element)
			{
				// A null element fails here, before any field is read.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.initialActivityPropertyStorage;
			}

			/// <summary>
			/// Sets the specified value to the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.InitialState instance to set value to.</param>
			/// <param name="newValue">System.String value to be set.</param>
			public override void SetValue(InitialState element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// The old value is read first so that the notifications can carry both the old and
				// the new value.
				string oldValue = GetValue(element);
				// An unchanged value leaves the field alone and raises nothing, so repeated
				// identical assignments are free of side effects.
				if (newValue != oldValue)
				{
					// Raised before the field changes, so the element still holds the previous
					// activity text during this call.
					ValueChanging(element, oldValue, newValue);
					element.initialActivityPropertyStorage = newValue;
					// Raised only after the new text is stored.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// EvtaTro.StateMachineLanguage.InitialState domain class property InitialActivity id.
		/// </summary>
		public static readonly Guid InitialActivityDomainPropertyId = new Guid(0xf39a873d, 0x7b16, 0x4c03, 0x91, 0x8a, 0x80, 0x38, 0x02, 0x63, 0xe0, 0x94);
		#endregion
		#region Constructor

		/// <summary>
		/// InitialState domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public InitialState(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// InitialState domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where element needs to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public InitialState(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
	#region State
	/// <summary>
	/// The EvtaTro.StateMachineLanguage.State domain class.
	/// </summary>
	[DisplayNameResource("EvtaTro.StateMachineLanguage.State.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.StateMachineLanguage.State.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("e12ce112-aa90-4895-ac9d-dfae0064d316")]
	public class State : BaseState
	{
		#region Constructor, domain properties
		/// <summary>
		/// The EvtaTro.StateMachineLanguage.State domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xe12ce112, 0xaa90, 0x4895, 0xac, 0x9d, 0xdf, 0xae, 0x00, 0x64, 0xd3, 0x16);

		/// <summary>
		/// State domain property 'EntryActivity'.
		/// </summary>
		[DescriptionResource("EvtaTro.StateMachineLanguage.State/EntryActivity.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.State/EntryActivity.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("0cf154e3-7108-46e8-aa41-2ad3dbb30ec7")]
		public string EntryActivity
		{
			// Returns the stored entry activity without a notification.
			[DebuggerStepThrough]
			get
			{
				return this.entryActivityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// The setter routes through EntryActivityPropertyHandler, which compares the old
				// and new values and raises events only on a real change.
				EntryActivityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// EntryActivity and ExitActivity each have their own field and handler, so changing one
		/// never raises a notification for the other.
		/// </summary>
		private string entryActivityPropertyStorage = string.Empty;

		/// <summary>
		/// State domain property 'ExitActivity'.
		/// </summary>
		[DescriptionResource("EvtaTro.StateMachineLanguage.State/ExitActivity.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.State/ExitActivity.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d026b146-3f87-4200-86a5-8e7a2d2ed7dc")]
		public string ExitActivity
		{
			[DebuggerStepThrough]
			get
			{
				return this.exitActivityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Uses ExitActivityPropertyHandler, not the entry handler. Swapping the two would
				// write to the wrong field and report the wrong property id.
				ExitActivityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Also starts as an empty string.
		/// </summary>
		private string exitActivityPropertyStorage = string.Empty;

		/// <summary>
		/// Internal domain property handler for property 'EntryActivity'
		/// </summary>
		internal sealed class EntryActivityPropertyHandler : DomainPropertyValueHandler<State, string>
		{
			/// <summary>
			/// Private, so the static Instance below is the only EntryActivity handler.
			/// </summary>
			private EntryActivityPropertyHandler()
			{
			}

			/// <summary>
			/// Singleton instance of the handler.
			/// </summary>
			public static readonly EntryActivityPropertyHandler Instance = new EntryActivityPropertyHandler();

			/// <summary>
			/// DomainPropertyId
			/// </summary>
			public override Guid DomainPropertyId
			{
				// Returns EntryActivityDomainPropertyId, which identifies which State property a
				// notification from this handler refers to.
				[DebuggerStepThrough]
				get { return EntryActivityDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value associated with the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.State instance to get value from.</param>
			/// <returns>System.String value associated with the element.</returns>
			public override string GetValue(State element)
			{
				// Throws for a null element, matching the other handlers.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.entryActivityPropertyStorage;
			}

			/// <summary>
			/// Sets the specified value to the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.State instance to set value to.</param>
			/// <param name="newValue">System.String value to be set.</param>
			public override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Value comparison, so assigning the same entry text twice raises events only the
				// first time.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// This assignment sits between the two notifications. Moving it before
					// ValueChanging would let that notification see the new value.
					element.entryActivityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// EvtaTro.StateMachineLanguage.State domain class property EntryActivity id.
		/// </summary>
		public static readonly Guid EntryActivityDomainPropertyId = new Guid(0x0cf154e3, 0x7108, 0x46e8, 0xaa, 0x41, 0x2a, 0xd3, 0xdb, 0xb3, 0x0e, 0xc7);

		/// <summary>
		/// Internal domain property handler for property 'ExitActivity'
		/// </summary>
		internal sealed class ExitActivityPropertyHandler : DomainPropertyValueHandler<State, string>
		{
			/// <summary>
			/// One shared instance serves every State element for ExitActivity.
			/// </summary>
			private ExitActivityPropertyHandler()
			{
			}

			/// <summary>
			/// Singleton instance of the handler.
			/// </summary>
			public static readonly ExitActivityPropertyHandler Instance = new ExitActivityPropertyHandler();

			/// <summary>
			/// DomainPropertyId
			/// </summary>
			public override Guid DomainPropertyId
			{
				// Returns the ExitActivity id, which differs from the EntryActivity id so the two
				// properties can be told apart.
				[DebuggerStepThrough]
				get { return ExitActivityDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value associated with the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.State instance to get value from.</param>
			/// <returns>System.String value associated with the element.</returns>
			public override string GetValue(State element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Reads only the exit field, never the entry field.
				return element.exitActivityPropertyStorage;
			}

			/// <summary>
			/// Sets the specified value to the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.State instance to set value to.</param>
			/// <param name="newValue">System.String value to be set.</param>
			public override void SetValue(State element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Only a real change continues. For example, "close" to "close" returns at once,
				// while "close" to "" goes on to notify and store.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// Stores the new exit text after observers have been told it is about to
					// change.
					element.exitActivityPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// EvtaTro.StateMachineLanguage.State domain class property ExitActivity id.
		/// </summary>
		public static readonly Guid ExitActivityDomainPropertyId = new Guid(0xd026b146, 0x3f87, 0x4200, 0x86, 0xa5, 0x8e, 0x7a, 0x2d, 0x2e, 0xd7, 0xdc);
		#endregion
		#region Constructor

		/// <summary>
		/// State domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public State(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// State domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where element needs to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public State(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region FinalState
	/// <summary>
	/// The EvtaTro.StateMachineLanguage.FinalState domain class.
	/// </summary>
	
	[DisplayNameResource("EvtaTro.StateMachineLanguage.FinalState.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.StateMachineLanguage.FinalState.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("a014d120-35bc-46c4-879e-ad226d21250b")]
	public class FinalState : BaseState
	{
		#region Constructor, domain properties
		/// <summary>
		/// The EvtaTro.StateMachineLanguage.FinalState domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xa014d120, 0x35bc, 0x46c4, 0x87, 0x9e, 0xad, 0x22, 0x6d, 0x21, 0x25, 0x0b);

		/// <summary>
		/// FinalState domain property 'FinalActivity'.
		/// </summary>
		[DescriptionResource("EvtaTro.StateMachineLanguage.FinalState/FinalActivity.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.FinalState/FinalActivity.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d499ad39-051a-4500-8f6b-374a4fe912ea")]
		public string FinalActivity
		{
			[DebuggerStepThrough]
			get
			{
				// Returns the final activity text directly from the field.
				return this.finalActivityPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes via the handler so that final activity edits raise the same notifications
				// as the other properties.
				FinalActivityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty by default. null can still be set through the property.
		/// </summary>
		private string finalActivityPropertyStorage = string.Empty;

		/// <summary>
		/// Internal domain property handler for property 'FinalActivity'
		/// </summary>
		internal sealed class FinalActivityPropertyHandler : DomainPropertyValueHandler<FinalState, string>
		{
			/// <summary>
			/// The private constructor keeps FinalActivityPropertyHandler a single shared instance.
			/// </summary>
			private FinalActivityPropertyHandler()
			{
			}

			/// <summary>
			/// Singleton instance of the handler.
			/// </summary>
			public static readonly FinalActivityPropertyHandler Instance = new FinalActivityPropertyHandler();

			/// <summary>
			/// DomainPropertyId
			/// </summary>
			public override Guid DomainPropertyId
			{
				// Returns FinalActivityDomainPropertyId for this handler.
				[DebuggerStepThrough]
				get { return FinalActivityDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value associated with the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.FinalState instance to get value from.</param>
			/// <returns>System.String value associated with the element.</returns>
			public override string GetValue(FinalState element)
			{
				// Rejects a null element before reading the field.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.finalActivityPropertyStorage;
			}

			/// <summary>
			/// Sets the specified value to the specified element
			/// </summary>
			/// <param name="element">EvtaTro.StateMachineLanguage.FinalState instance to set value to.</param>
			/// <param name="newValue">System.String value to be set.</param>
			public override void SetValue(FinalState element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// When the text is unchanged, the method ends without touching the field or
				// raising events.
				if (newValue != oldValue)
				{
					// Raised with the final activity still unchanged in the element.
					ValueChanging(element, oldValue, newValue);
					element.finalActivityPropertyStorage = newValue;
					// Raised last, once the element holds the new final activity text.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		/// <summary>
		/// EvtaTro.StateMachineLanguage.FinalState domain class property FinalActivity id.
		/// </summary>
		public static readonly Guid FinalActivityDomainPropertyId = new Guid(0xd499ad39, 0x051a, 0x4500, 0x8f, 0x6b, 0x37, 0x4a, 0x4f, 0xe9, 0x12, 0xea);
		#endregion
		#region Constructor

		/// <summary>
		/// FinalState domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FinalState(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// FinalState domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where element needs to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FinalState(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
