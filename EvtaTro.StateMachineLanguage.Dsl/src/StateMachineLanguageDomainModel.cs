using System;
using System.Collections.Generic;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.StateMachineLanguage
{
	#region TransitionConnector class

	/// <summary>
	/// Connector TransitionConnector.
	/// </summary>
	[DescriptionResource(@"EvtaTro.StateMachineLanguage.TransitionConnector.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.StateMachineLanguage.TransitionConnector.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("d796b679-7dd1-47e3-bb2d-a4293ae6ea05")]
	public class TransitionConnector : BinaryLinkShape
	{
		#region Constructor

		/// <summary>
		/// TransitionConnector domain class constructor.
		/// </summary>
		public TransitionConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// TransitionConnector domain class constructor.
		/// </summary>
		public TransitionConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Styles/Resources

		/// <summary>
		/// Called when when the shape is initialized to allow the shape to set up any default styles and resources.
		/// Use StyleSet.OverRide methods to override default resources.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to add default resources to.</param>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings transitionPen = new PenSettings();
			transitionPen.Width = 0.015625F;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, transitionPen);
		}

		/// <summary>
		/// Called when the shape is initialized to allow overriding Shape instance variables.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			this.SetDecorators(null, LinkDecorator.DecoratorEmptyArrow, false);
		}

		#endregion

		#region InitializeShapeFields/Decorators

		/// <summary>
		/// Called in OnInitialize to allow the shape to initialize the ShapeField list.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			
		}

		/// <summary>
		/// Called in OnInitialize to allow the Shape to initialize the Decorator list.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			TextField notationDecoratorTextField = new TextField("NotationDecorator");
			notationDecoratorTextField.DefaultText = StateMachineLanguageDomainModel.SingletonResourceManager.GetString("TransitionConnectorNotationDecoratorDefaultText");
			notationDecoratorTextField.DefaultFocusable = true;
			notationDecoratorTextField.DefaultAutoSize = true;
			notationDecoratorTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			notationDecoratorTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			notationDecoratorTextField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			Decorator notationDecorator = new ConnectorDecorator(notationDecoratorTextField, ConnectorDecoratorPosition.SourceTop, PointD.Empty);
			decorators.Add(notationDecorator);
		}

		#endregion

		#region Decorators Properties and Methods

		/// <summary>Decorators Property</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (TransitionConnector.decorators == null)
				{
					TransitionConnector.decorators = base.CreateDecorators();
					EventHandler handler = TransitionConnector.decoratorsInitializedDelegate;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
				return TransitionConnector.decorators;
			}
		}

		/// <summary>Event that fires after the decorators are initialized.</summary>
		public static event EventHandler DecoratorsInitialized
		{
			add
			{
				TransitionConnector.decoratorsInitializedDelegate += value;
			}
			remove
			{
				TransitionConnector.decoratorsInitializedDelegate -= value;
			}
		}

		/// <summary>
		/// Searches the Decorators for a specific Decorator.
		/// </summary>
		public static Decorator FindTransitionConnectorDecorator(string decoratorName)
		{
			if (decorators == null) return null;
			return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(TransitionConnector.decorators, decoratorName);
		}
		#endregion

		#region OnInitialize

		/// <summary>
		/// Called when a Shape is initialized to allow the shape to override developer specified defaults.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{        
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region Member Variables

		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static EventHandler decoratorsInitializedDelegate;
		#endregion

		#region Properties

		/// <summary>ClassStyleSet Override</summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (TransitionConnector.classStyleSet == null)
				{
					TransitionConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return TransitionConnector.classStyleSet;
			}
		}
		/// <summary>ShapeFields Property</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (TransitionConnector.shapeFields == null)
				{
					TransitionConnector.shapeFields = base.CreateShapeFields();
				}
				return TransitionConnector.shapeFields;
			}
		}
		#endregion

		#region DomainClassId

		/// <summary>
		/// TransitionConnector domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xd796b679, 0x7dd1, 0x47e3, 0xbb, 0x2d, 0xa4, 0x29, 0x3a, 0xe6, 0xea, 0x5);
		#endregion
	}
	#endregion

	#region StateMachineLanguageDomainModel domain model

	/// <summary>
	/// DomainModel StateMachineLanguageDomainModel.
	/// </summary>
	[DescriptionResource(@"EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("ff3363a9-7609-4114-8c9d-6ff00dafd0b3")]
	public class StateMachineLanguageDomainModel : DomainModel
	{
		#region Constructor

		/// <summary>
		/// StateMachineLanguageDomainModel domain model constructor.
		/// </summary>
		public /*public - due to public class*/ StateMachineLanguageDomainModel(Store store) : base(store, DomainModelId)
		{
		}
		#endregion

		#region Domain Model Reflection
		/// <summary>
		/// Returns the set of generated domain types.
		/// </summary>
		/// <returns>Domain types.</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			Type[] types = new Type[15];
			types[0] = typeof(StateMachine);
			types[1] = typeof(BaseState);
			types[2] = typeof(InitialState);
			types[3] = typeof(State);
			types[4] = typeof(FinalState);
			types[5] = typeof(StateMachineHasStates);
			types[6] = typeof(Transition);
			types[7] = typeof(StateMachineLanguageDiagram);
			types[8] = typeof(TransitionConnector);
			types[9] = typeof(StateShape);
			types[10] = typeof(InitialStateShape);
			types[11] = typeof(FinalStateShape);
			types[12] = typeof(FixUpDiagram);
			types[13] = typeof(DecoratorPropertyChanged);
			types[14] = typeof(ConnectorRolePlayerChanged);
			return types;
		}
		/// <summary>
		/// Returns the set of domain properties added to other types.
		/// </summary>
		/// <returns>Property database.</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			DomainMemberInfo[] properties = new DomainMemberInfo[11];
			properties[0] = new DomainMemberInfo(typeof(StateMachine), "Namespace", StateMachine.NamespaceDomainPropertyId, typeof(StateMachine.NamespacePropertyHandler));
			properties[1] = new DomainMemberInfo(typeof(StateMachine), "ClassName", StateMachine.ClassNameDomainPropertyId, typeof(StateMachine.ClassNamePropertyHandler));
			properties[2] = new DomainMemberInfo(typeof(BaseState), "Name", BaseState.NameDomainPropertyId, typeof(BaseState.NamePropertyHandler));
			properties[3] = new DomainMemberInfo(typeof(InitialState), "InitialActivity", InitialState.InitialActivityDomainPropertyId, typeof(InitialState.InitialActivityPropertyHandler));
			properties[4] = new DomainMemberInfo(typeof(State), "EntryActivity", State.EntryActivityDomainPropertyId, typeof(State.EntryActivityPropertyHandler));
			properties[5] = new DomainMemberInfo(typeof(State), "ExitActivity", State.ExitActivityDomainPropertyId, typeof(State.ExitActivityPropertyHandler));
			properties[6] = new DomainMemberInfo(typeof(FinalState), "FinalActivity", FinalState.FinalActivityDomainPropertyId, typeof(FinalState.FinalActivityPropertyHandler));
			properties[7] = new DomainMemberInfo(typeof(Transition), "Trigger", Transition.TriggerDomainPropertyId, typeof(Transition.TriggerPropertyHandler));
			properties[8] = new DomainMemberInfo(typeof(Transition), "Guard", Transition.GuardDomainPropertyId, typeof(Transition.GuardPropertyHandler));
			properties[9] = new DomainMemberInfo(typeof(Transition), "Activity", Transition.ActivityDomainPropertyId, typeof(Transition.ActivityPropertyHandler));
			properties[10] = new DomainMemberInfo(typeof(Transition), "Notation", Transition.NotationDomainPropertyId, typeof(Transition.NotationPropertyHandler));
			return properties;
		}
		/// <summary>
		/// Returns the set of domain roles added to other domain types.
		/// </summary>
		/// <returns>Role database.</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			DomainRolePlayerInfo[] rolePlayers = new DomainRolePlayerInfo[4];
			rolePlayers[0] = new DomainRolePlayerInfo(typeof(StateMachineHasStates), "StateMachine", StateMachineHasStates.StateMachineDomainRoleId);
			rolePlayers[1] = new DomainRolePlayerInfo(typeof(StateMachineHasStates), "Element", StateMachineHasStates.ElementDomainRoleId);
			rolePlayers[2] = new DomainRolePlayerInfo(typeof(Transition), "Source", Transition.SourceDomainRoleId);
			rolePlayers[3] = new DomainRolePlayerInfo(typeof(Transition), "Target", Transition.TargetDomainRoleId);
			return rolePlayers;
		}

		#endregion

		#region CreateElement methods

		/// <summary>
		/// Creates an element of specified type.
		/// Use StateMachineLanguageDomainClasses enumeration as
		/// argument to access generated types, e.g. to create
		/// an element of the Shape domain class, call
		/// Partition.ElementFactory.CreateElement(StateMachineLanguageDomainClasses.Shape)
		/// </summary>
		/// <param name="partition">Partition where element should be created.</param>
		/// <param name="elementType">Type of element to create. Type must derive from ModelElement.</param>
		/// <param name="propertyAssignments">Array of assignments for properties which
		/// should be set before constructor call.</param>
		/// <returns>Created domain instance.</returns>
		public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			if (elementType == null) throw new ArgumentNullException("elementType");
			if (createElementMap == null) {
				createElementMap = new Dictionary<Type, int> (10);
				createElementMap.Add(typeof(StateMachine), 0);
				createElementMap.Add(typeof(InitialState), 1);
				createElementMap.Add(typeof(State), 2);
				createElementMap.Add(typeof(FinalState), 3);
				createElementMap.Add(typeof(StateMachineLanguageDiagram), 4);
				createElementMap.Add(typeof(TransitionConnector), 5);
				createElementMap.Add(typeof(StateShape), 6);
				createElementMap.Add(typeof(InitialStateShape), 7);
				createElementMap.Add(typeof(FinalStateShape), 8);
			}
			int index;
			if (!createElementMap.TryGetValue(elementType, out index)) {
				throw new ArgumentException ("elementType is not recognized as a type of domain class which belongs to this domain model.");
			}
			switch (index)
			{
				case 0:
					return new StateMachine(partition, propertyAssignments);
				case 1:
					return new InitialState(partition, propertyAssignments);
				case 2:
					return new State(partition, propertyAssignments);
				case 3:
					return new FinalState(partition, propertyAssignments);
				case 4:
					return new StateMachineLanguageDiagram(partition, propertyAssignments);
				case 5:
					return new TransitionConnector(partition, propertyAssignments);
				case 6:
					return new StateShape(partition, propertyAssignments);
				case 7:
					return new InitialStateShape(partition, propertyAssignments);
				case 8:
					return new FinalStateShape(partition, propertyAssignments);
				default:
					return null;
			}
		}
		/// <summary>
		/// Creates an element link of specified type.
		/// Use StateMachineLanguageDomainClasses enumeration as
		/// argument to access generated types, e.g. to create link between
		/// Company and Person (having "Employees" role), call
		/// Partition.ElementFactory.CreateElementLink
		/// (StateMachineLanguageDomainClasses.CompanyHasEmployees,
		/// new Role (StateMachineLanguageDomainClasses.CompanyHasEmployees, company),
		/// new Role (StateMachineLanguageDomainClasses.PersonWorksForCompany, employee))
		/// </summary>
		/// <param name="partition">Partition where element should be created.</param>
		/// <param name="elementLinkType">Type of element link to create.</param>
		/// <param name="propertyAssignments">Array of assignments for properties which
		/// should be set before constructor call.</param>
		/// <param name="roleAssignments">Array of assignments for the role players of the link.</param>
		/// Type must derive from ElementLink.
		/// <returns>Created domain instance.</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null) throw new ArgumentNullException("elementLinkType");
			if (roleAssignments == null) throw new ArgumentNullException("roleAssignments");
			if (createElementLinkMap == null) {
				createElementLinkMap = new Dictionary<Type, int> (2);
				createElementLinkMap.Add(typeof(StateMachineHasStates), 0);
				createElementLinkMap.Add(typeof(Transition), 1);
			}
			int index;
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index)) {
				throw new ArgumentException ("elementLinkType is not recognized as a type of domain relationship which belongs to this domain model.");
			}
			switch (index)
			{
				case 0:
					return new StateMachineHasStates(partition, roleAssignments, propertyAssignments);
				case 1:
					return new Transition(partition, roleAssignments, propertyAssignments);
				default:
					return null;
			}
		}
		#endregion

		#region Utility methods

		/// <summary>
		/// Returns the resource manager for this domain model.
		/// </summary>
		public override ResourceManager ResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return StateMachineLanguageDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// Returns singleton instance of the resource mangers for this domain used to access resources programmatically.
		/// </summary>
		public static ResourceManager SingletonResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager(ResourceBaseName, typeof(StateMachineLanguageDomainModel).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Returns a filter that can be applied to ElementWalker to traverse
		/// all elements in the closure of the specified type for the root types in this model.
		/// </summary>
		/// <param name="type">Type of the closure.</param>
		/// <param name="rootElements">Collection of root ModelElements.</param>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
				default:
					return base.GetClosureFilter(type, rootElements);
			}
		}

		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				if (copyClosure == null) {
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter ();
					filter.AddFilter (new StateMachineLanguageCopyClosure ());
					filter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = filter;
				}
				return	copyClosure;
			}
		}

		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (removeClosure == null) {
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new StateMachineLanguageDeleteClosure());
					filter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = filter;
				}
				return removeClosure;
			}
		}

		#endregion

		#region Diagram Abstracted API

		/// <summary>
		/// StateMachineLanguageDomainModel specific domain model abstract API.
		/// </summary>
		/// <remarks>
		/// These rules are disabled by default, call this API to enable them 
		/// to synchronize the shapes and connectors on the diagram
		/// with the domain model items.
		/// The rules are responsible for:
		/// - Mapping between graphical shape and connectors to underlying domain model items.
		/// - Setting sensible defaults for shape and connectors position and size when new shape or connector is dropped on the diagram. 
		/// - Deleting underlying model items when diagram items are deleted.
		/// </remarks>
		public static void EnableDiagramRules(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			ruleManager.EnableRule(typeof(global::EvtaTro.StateMachineLanguage.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::EvtaTro.StateMachineLanguage.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::EvtaTro.StateMachineLanguage.ConnectorRolePlayerChanged));
		}

		/// <summary>
		/// StateMachineLanguageDomainModel specific domain model abstract API.
		/// </summary>
		/// <remarks>
		/// Call this method to turn off synchronization rules 
		/// between diagram and the underlying domain model.
		/// </remarks>
		public static void DisableDiagramRules(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::EvtaTro.StateMachineLanguage.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::EvtaTro.StateMachineLanguage.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::EvtaTro.StateMachineLanguage.ConnectorRolePlayerChanged));
		}
		#endregion

		#region Member variables

		public /*public - due to public class*/ const string ResourceBaseName = @"EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx";
		private static Dictionary<Type, Int32> createElementMap;
		private static Dictionary<Type, Int32> createElementLinkMap;
		private static ResourceManager resourceManager;
		private static IElementVisitorFilter copyClosure;
		private static IElementVisitorFilter removeClosure;
		#endregion

		#region DomainModelId

		/// <summary>
		/// StateMachineLanguageDomainModel domain model id.
		/// </summary>
		public /*public - due to public class*/ static readonly Guid DomainModelId = new Guid(0xff3363a9, 0x7609, 0x4114, 0x8c, 0x9d, 0x6f, 0xf0, 0xd, 0xaf, 0xd0, 0xb3);
		#endregion
	}

	#endregion

	#region StateMachineLanguageDeleteClosureBase class

	/// <summary>
	/// Defines a closure and a preprocessor to be used in on-deleting rule
	/// </summary>
	public class StateMachineLanguageDeleteClosureBase : IElementVisitorFilter
	{
		#region Constructor

		/// <summary>
		/// Builds the object instance
		/// </summary>
		public StateMachineLanguageDeleteClosureBase ()
		{
			DomainRoles.Add(StateMachineHasStates.ElementDomainRoleId, true);
		}
		#endregion

		#region IElementVisitorFilter Members

		/// <summary>
		/// Returns visitor filter result, indicates state machine delete closure should visit relationships for a particular element.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Returns visitor filter result, indicates state machine delete closure should visit a role player.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return this.DomainRoles.ContainsKey(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
		#endregion

		#region Properties

		private Dictionary<Guid,bool> DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new Dictionary<Guid,bool>();
				}
				return domainRoles;
			}
		}
		#endregion

		#region Member Variables

		private Dictionary<Guid,bool> domainRoles;
		#endregion
	}
	#endregion

	#region StateMachineLanguageDeleteClosure class

	/// <summary>
	/// Defines a closure and a preprocessor to be used in on-deleting rule
	/// </summary>
	[CLSCompliant(true)]
	public class StateMachineLanguageDeleteClosure : StateMachineLanguageDeleteClosureBase, IElementVisitorFilter
	{
		#region Constructor

		/// <summary>
		/// Builds the object instance
		/// </summary>
		public StateMachineLanguageDeleteClosure () : base ()
		{
		}
		#endregion
	}
	#endregion

	#region StateMachineLanguageCopyClosureBase class

	/// <summary>
	/// Defines a closure and a preprocessor to be used in on-copying rule
	/// </summary>
	public class StateMachineLanguageCopyClosureBase : IElementVisitorFilter
	{
		#region IElementVisitorFilter Members

		/// <summary>
		/// Returns visitor filter result, indicates state machine copy closure should visit roles.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return this.DomainRoles.ContainsKey(sourceRoleInfo.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
		/// <summary>
		/// Returns visitor filter result, indicates state machine copy closure should visit a role player.
		/// </summary>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return this.DomainRoles.ContainsKey(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
		#endregion

		#region Properties

		private Dictionary<Guid,bool> DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new Dictionary<Guid,bool>();
				}
				return domainRoles;
			}
		}
		#endregion

		#region Member Variables

		private Dictionary<Guid,bool> domainRoles;
		#endregion
	}
	#endregion

	#region StateMachineLanguageCopyClosure class

	/// <summary>
	/// Defines a copy closure and a preprocessor to be used in on-copying rule
	/// </summary>
	[CLSCompliant(true)]
	public class StateMachineLanguageCopyClosure : StateMachineLanguageCopyClosureBase, IElementVisitorFilter
	{
	}
	#endregion

	#region InitialStateShape class

	/// <summary>
	/// ShapeElement InitialStateShape.
	/// </summary>
	[DisplayNameResource(@"EvtaTro.StateMachineLanguage.InitialStateShape.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource(@"EvtaTro.StateMachineLanguage.InitialStateShape.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("38bba2d1-059e-4cb6-b558-5307c620b0da")]
	public class InitialStateShape : ImageShape
	{
		#region Constructor

		/// <summary>
		/// InitialStateShape domain class constructor.
		/// </summary>
		public InitialStateShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// InitialStateShape domain class constructor.
		/// </summary>
		public InitialStateShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Decorators Properties and Methods

		/// <summary>Decorators Property</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (InitialStateShape.decorators == null)
				{
					InitialStateShape.decorators = base.CreateDecorators();
					EventHandler handler = InitialStateShape.decoratorsInitializedDelegate;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
				return InitialStateShape.decorators;
			}
		}

		/// <summary>Event that fires after the decorators are initialized.</summary>
		public static event EventHandler DecoratorsInitialized
		{
			add
			{
				InitialStateShape.decoratorsInitializedDelegate += value;
			}
			remove
			{
				InitialStateShape.decoratorsInitializedDelegate -= value;
			}
		}

		/// <summary>
		/// Searches the Decorators for a specific Decorator.
		/// </summary>
		public static Decorator FindInitialStateShapeDecorator(string decoratorName)
		{
			if (decorators == null) return null;
			return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(InitialStateShape.decorators, decoratorName);
		}
		#endregion

		#region Member Variables

		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static EventHandler decoratorsInitializedDelegate;
		#endregion

		#region Properties

		/// <summary>
		/// Image shown by the shape.
		/// </summary>
		protected override System.Drawing.Image Image
		{
			get { return Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel.SingletonResourceManager.GetObject("InitialStateShapeImage")); }
		}
		/// <summary>ClassStyleSet Override</summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (InitialStateShape.classStyleSet == null)
				{
					InitialStateShape.classStyleSet = this.CreateClassStyleSet();
				}
				return InitialStateShape.classStyleSet;
			}
		}
		/// <summary>ShapeFields Property</summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (InitialStateShape.shapeFields == null)
				{
					InitialStateShape.shapeFields = base.CreateShapeFields();
				}
				return InitialStateShape.shapeFields;
			}
		}
		#endregion

		#region DomainClassId

		/// <summary>
		/// InitialStateShape domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x38bba2d1, 0x059e, 0x4cb6, 0xb5, 0x58, 0x53, 0x07, 0xc6, 0x20, 0xb0, 0xda);
		#endregion
	}
	#endregion
}
