/*
 * Defines the state machine root element of a Visual Studio DSL model: two string properties, an
 * embedded collection of states, drag-and-drop merging of states, and validation rules. Property
 * setters go through singleton handlers that compare the old and new values and raise changing and
 * changed notifications around the field write. The validation methods walk States and each
 * state's outgoing Transition links and report problems to the ValidationContext. Most rules run
 * on save, open and menu validation; the moniker ambiguity check runs on open and load.
 */
namespace EvtaTro.StateMachineLanguage
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// This id repeats DomainClassId below; the two must stay equal for the store to match this
	/// class to its metadata.
	/// </summary>
	[DomainObjectId("7d966368-5f07-492e-8232-3266719106bd")]
	[DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachine.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.StateMachineLanguage.StateMachine.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	public class StateMachine : ModelElement
	{
		#region Constructors
		
		/// <summary>
		/// Delegates to the partition constructor using the store's default partition; a null store
		/// passes a null partition on to the base instead of failing here.
		/// </summary>
		public StateMachine(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		
		public StateMachine(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		#endregion
		
		#region Identifiers
		
		/// <summary>
		/// The property ids below repeat the DomainObjectId attributes on Namespace and ClassName
		/// and must stay in step with them.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("7d966368-5f07-492e-8232-3266719106bd");
		public static readonly global::System.Guid NamespaceDomainPropertyId = new global::System.Guid("6dc63235-50ac-4970-9e6c-373605048c76");
		public static readonly global::System.Guid ClassNameDomainPropertyId = new global::System.Guid("4065ea34-d8c3-4279-a615-edde4065de8c");
		
		#endregion
		
		#region Namespace domain property
		
		/// <summary>
		/// Starts as an empty string, so a new element reads "" rather than null; the handler
		/// stores whatever is assigned, including null.
		/// </summary>
		private string namespacePropertyStorage = string.Empty;
		
		[DescriptionResource("EvtaTro.StateMachineLanguage.StateMachine/Namespace.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachine/Namespace.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("6dc63235-50ac-4970-9e6c-373605048c76")]
		public string Namespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return namespacePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routing through the handler rather than writing the field fires ValueChanging
				// and ValueChanged; a direct field write would skip both.
				NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Singleton: the private constructor leaves Instance as the only object, shared by every
		/// StateMachine.
		/// </summary>
		internal sealed class NamespacePropertyHandler : DomainPropertyValueHandler<StateMachine, string>
		{
			private NamespacePropertyHandler()
			{
			}
			
			public static readonly NamespacePropertyHandler Instance = new NamespacePropertyHandler();
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return NamespaceDomainPropertyId;
				}
			}
			
			public sealed override string GetValue(StateMachine element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.namespacePropertyStorage;
			}
			
			public sealed override void SetValue(StateMachine element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				
				// String != compares by value, so assigning an equal string changes nothing and
				// raises no notifications.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// The order matters: ValueChanging sees the old stored value, and ValueChanged
					// runs only after the field holds the new one.
					ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		#endregion
		
		#region ClassName domain property
		
		/// <summary>
		/// Same pattern as Namespace: empty by default and written only through
		/// ClassNamePropertyHandler so change notifications fire.
		/// </summary>
		private string classNamePropertyStorage = string.Empty;
		
		[DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachine/ClassName.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("4065ea34-d8c3-4279-a615-edde4065de8c")]
		[DescriptionResource("EvtaTro.StateMachineLanguage.StateMachine/ClassName.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public string ClassName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return classNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				ClassNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		internal sealed class ClassNamePropertyHandler : DomainPropertyValueHandler<StateMachine, string>
		{
			private ClassNamePropertyHandler()
			{
			}
			
			public static readonly ClassNamePropertyHandler Instance = new ClassNamePropertyHandler();
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ClassNameDomainPropertyId;
				}
			}
			
			public sealed override string GetValue(StateMachine element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.classNamePropertyStorage;
			}
			
			/// <summary>
			/// Identical to the Namespace handler: no notifications and no write when the new
			/// string equals the stored one.
			/// </summary>
			public sealed override void SetValue(StateMachine element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.classNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		#endregion
		
		#region States opposite domain role accessor
		
		/// <summary>
		/// Each get builds a new collection view over the StateMachineHasStates links where this
		/// element plays the StateMachine role; adding to or removing from it creates or deletes
		/// those links.
		/// </summary>
		public virtual LinkedElementCollection<BaseState> States
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new LinkedElementCollection<BaseState>(this, StateMachineHasStates.StateMachineDomainRoleId);
			}
		}
		
		#endregion
		
		#region Element group prototype merging
		
		/// <summary>
		/// Accepts a dropped prototype whose root's domain class passes IsDerivedFrom(BaseState); a
		/// null root or any other class falls through to the base decision.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");
			
			if (rootElement != null)
			{
				DomainClassInfo rootElementDomainInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				
				if (rootElementDomainInfo.IsDerivedFrom(BaseState.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// A BaseState is embedded by adding it to States, which creates the StateMachineHasStates
		/// link; any other element is handled by the base.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			
			BaseState sourceBaseState = sourceElement as BaseState;
			if (sourceBaseState != null)
			{
				States.Add(sourceBaseState);
				return;
			}
			
			base.MergeRelate(sourceElement, elementGroup);
		}
		
		/// <summary>
		/// Undoes MergeRelate by deleting every StateMachineHasStates link between this machine and
		/// the state, so the state is detached from States.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			
			BaseState sourceBaseState = sourceElement as BaseState;
			if (sourceBaseState != null)
			{
				foreach (ElementLink link in StateMachineHasStates.GetLinks(this, sourceBaseState))
				{
					link.Delete(StateMachineHasStates.StateMachineDomainRoleId, StateMachineHasStates.ElementDomainRoleId);
				}
				return;
			}
			
			base.MergeDisconnect(sourceElement);
		}
		
		#endregion
		
		#region Method validation
		
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForOnlyInitialState(ValidationContext context)
		{
			List<BaseState> initialStates = new List<BaseState>();
			
			foreach (BaseState state in States)
			{
				if (state is InitialState)
					initialStates.Add(state);
			}
			
			if (initialStates.Count == 0)
				context.LogError("State machine has no initial states", "NoInitialStates", this);
			else if (initialStates.Count > 1)
				context.LogError("State machine has multiple initial states", "MultipleInitialStates", initialStates.ToArray());
		}
		
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForFinalStateExistence(ValidationContext context)
		{	
			bool finalStateExists = false;
			
			foreach (BaseState state in States)
			{
				if (state is FinalState)
				{
					finalStateExists = true;
					break;
				}
			}
			
			if (!finalStateExists)
				context.LogError("State machine has no final state", "NoFinalStates", this);
		}
		
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForUnreachableStates(ValidationContext context)
		{
			InitialState initialState = null;
			Dictionary<BaseState, BaseState> unmarkedStates = new Dictionary<BaseState, BaseState>();
			
			foreach (BaseState state in States)
			{
				if (state is InitialState)
				{
					initialState = (InitialState)state;
				}
				else
				{
					// The dictionary works as a set of states not yet reached; InitialState
					// entries are never added, so only the last initial state found becomes the
					// start and other initial states are not reported here.
					unmarkedStates[state] = state;
				}
			}
			
			// With no initial state there is nowhere to start; CheckForOnlyInitialState already
			// reports that case.
			if (initialState == null)
				return;

			Queue<BaseState> queue = new Queue<BaseState>();
			queue.Enqueue(initialState);
			
			while (queue.Count > 0)
			{
				BaseState state = queue.Dequeue();
				
				foreach (Transition transition in Transition.GetLinksToTargets(state))
				{
					// A target is enqueued only while still unmarked, and is removed at once, so
					// each state is visited once and cycles end. Targets outside States are never
					// in the set and are skipped.
					if (unmarkedStates.ContainsKey(transition.Target))
					{
						queue.Enqueue(transition.Target);
						unmarkedStates.Remove(transition.Target);
					}
				}
			}
			
			// Example: Start→A, A→B, C with no incoming transition; the search removes A and B,
			// leaving C, which is logged in one error.
			if (unmarkedStates.Count > 0)
			{
				List<BaseState> list = new List<BaseState>();
				list.AddRange(unmarkedStates.Keys);
				context.LogError("There are unreachable states in the state machine", "UnreachableStates", list.ToArray());
			}
		}

		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForUniqueStateNames(ValidationContext context)
		{
			Dictionary<string, List<BaseState>> states = new Dictionary<string, List<BaseState>>();
			
			foreach (BaseState state in States)
			{
				if (!states.ContainsKey(state.Name))
					states[state.Name] = new List<BaseState>();
				
				states[state.Name].Add(state);
			}
			
			foreach (string key in states.Keys)
			{
				if (states[key].Count > 1)
					context.LogError("States have the same names", "SameStateNames", states[key].ToArray());
			}
		}

		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForTransitionTriggers(ValidationContext context)
		{
			// Sorts each state's outgoing transitions by whether Trigger is an empty string. A
			// non-initial state with any untriggered transition, or an initial state with any
			// triggered one, gets an error; the else-if means at most one error per state.
			foreach (BaseState state in States)
			{
				ReadOnlyCollection<Transition> transitions = Transition.GetLinksToTargets(state);
				
				if (transitions == null)
					continue;
				
				List<Transition> nonTriggeredTransitions = new List<Transition>();
				List<Transition> triggeredTransitions = new List<Transition>();
				
				foreach (Transition transition in transitions)
				{
					if (transition.Trigger == string.Empty)
						nonTriggeredTransitions.Add(transition);
					else
						triggeredTransitions.Add(transition);
				}
				
				if (!(state is InitialState) && nonTriggeredTransitions.Count > 0)
					context.LogError("Some transitions have no trigger", "NonTriggeredTransitions", nonTriggeredTransitions.ToArray());
				
				else if (state is InitialState && triggeredTransitions.Count > 0)
					context.LogError("Transitions from initial state must not have any triggers", "TriggeredInitialTransitions", triggeredTransitions.ToArray());
			}
		}
		
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public void CheckForTransitionGuards(ValidationContext context)
		{
			Dictionary<string, List<Transition>> invalidStates = new Dictionary<string, List<Transition>>();
			
			foreach (BaseState state in States)
			{
				ReadOnlyCollection<Transition> transitions = Transition.GetLinksToTargets(state);
				
				if (transitions == null)
					continue;
				
				Dictionary<string, List<Transition>> stateTransitions = new Dictionary<string, List<Transition>>();
				
				foreach (Transition transition in transitions)
				{
					if (!stateTransitions.ContainsKey(transition.Trigger))
						stateTransitions[transition.Trigger] = new List<Transition>();

					stateTransitions[transition.Trigger].Add(transition);
				}
				
				foreach (string trigger in stateTransitions.Keys)
				{
					List<string> conditions = new List<string>();
					
					foreach (Transition transition in stateTransitions[trigger])
					{
						conditions.Add(transition.Guard);
					}

					if (!CheckForOrthogonalConditions(conditions))
						invalidStates[state.Id + "/" + trigger] = stateTransitions[trigger];
				}
			}
			
			if (invalidStates.Count > 0)
			{
				foreach (string key in invalidStates.Keys)
				{
					// One error per failing pair, listing the transitions in that group.
					context.LogError("State machine has a set of inconsistent transitions", "InconsistentTransitions", invalidStates[key].ToArray());
				}
			}
		}
		
		/// <summary>
		/// Returns false only when a group has more than one guard and at least one of them is
		/// empty. Guards are not evaluated against each other: guards "x&gt;0" and "x&lt;5" on the
		/// same trigger pass, while guards "" and "x&gt;0" fail. A null list or a single empty
		/// guard passes.
		/// </summary>
		private static bool CheckForOrthogonalConditions(List<string> conditions)
		{
			if (conditions == null) return true;
			
			bool emptyCondExists = false;
			
			foreach (string condition in conditions)
			{
				if (condition == string.Empty)
				{
					emptyCondExists = true;
					break;
				}
			}
			
			if (emptyCondExists && conditions.Count > 1)
				return false;
			
			return true;
		}
		
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			IDictionary<Guid, IMonikerResolver> monikerResolvers = StateMachineLanguageSerializationHelper.Instance.GetMonikerResolvers(Store);

			foreach (ModelElement element in Store.ElementDirectory.AllElements)
			{
				// Resolvers are keyed by domain model id, so elements of models with no resolver,
				// or a null one, are skipped.
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver resolver;
				if (monikerResolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					SimpleMonikerResolver smr = resolver as SimpleMonikerResolver;
					if (smr != null)
					{
						try
						{
							smr.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							// The message comes from the AmbiguousMoniker resource, formatted with
							// the moniker and both element names, and the error is attached to
							// this machine and the clashing element.
							context.LogError(String.Format(CultureInfo.CurrentCulture, StateMachineLanguageDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"),
								ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)),
								"AmbiguousMoniker", this, ex.Element);
						}
					}
				}
			}

			// Each SimpleMonikerResolver is disposed after the pass, and the dictionary is cleared
			// so none of the disposed resolvers remain in it.
			foreach (IMonikerResolver resolver in monikerResolvers.Values)
			{
				SimpleMonikerResolver smr = resolver as SimpleMonikerResolver;
				if (smr != null)
				{
					smr.Dispose();
				}
			}
			monikerResolvers.Clear();
		}
		
		#endregion
	}
}
