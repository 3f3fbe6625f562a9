namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageDomainModel Domain Model
	/// <summary>
	/// DomainModel ObjectsLanguageDomainModel
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("7eef335d-4d63-445a-b9c4-56321179c5cd")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	public class ObjectsLanguageDomainModel : Microsoft.VisualStudio.Modeling.DomainModel
	{
		#region Constructor, domain model Id
		
		/// <summary>
		/// ObjectsLanguageDomainModel domain model Id.
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0x7eef335d, 0x4d63, 0x445a, 0xb9, 0xc4, 0x56, 0x32, 0x11, 0x79, 0xc5, 0xcd);
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store containing the domain model.</param>
		public ObjectsLanguageDomainModel(Microsoft.VisualStudio.Modeling.Store store)
			: base(store, DomainModelId)
		{
		}
			
		#endregion
		#region Domain Model reflection
		
		/// <summary>
		/// Gets a list of generated domain classes.
		/// </summary>
		protected sealed override System.Type[] GetGeneratedDomainModelTypes()
		{
			System.Type[] types = new System.Type[10];
			types[0] = typeof(ObjectsModel);
			types[1] = typeof(Object);
			types[2] = typeof(ObjectsModelHasObjects);
			types[3] = typeof(Composition);
			types[4] = typeof(ObjectsModelDiagram);
			types[5] = typeof(CompositionConnector);
			types[6] = typeof(ObjectShape);
			types[7] = typeof(FixUpDiagram);
			types[8] = typeof(DecoratorPropertyChanged);
			types[9] = typeof(ConnectorRolePlayerChanged);
			return types;
		}
		/// <summary>
		/// Gets a list of generated domain properies.
		/// </summary>
		protected sealed override Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] properties = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[10];
			properties[0] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(ObjectsModel), "GenerateStartPoint", ObjectsModel.GenerateStartPointDomainPropertyId, typeof(ObjectsModel.GenerateStartPointPropertyHandler));
			properties[1] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(ObjectsModel), "OutputMethod", ObjectsModel.OutputMethodDomainPropertyId, typeof(ObjectsModel.OutputMethodPropertyHandler));
			properties[2] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(ObjectsModel), "ClassName", ObjectsModel.ClassNameDomainPropertyId, typeof(ObjectsModel.ClassNamePropertyHandler));
			properties[3] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(ObjectsModel), "Namespace", ObjectsModel.NamespaceDomainPropertyId, typeof(ObjectsModel.NamespacePropertyHandler));
			properties[4] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Object), "Name", Object.NameDomainPropertyId, typeof(Object.NamePropertyHandler));
			properties[5] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Object), "ClassName", Object.ClassNameDomainPropertyId, typeof(Object.ClassNamePropertyHandler));
			properties[6] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Object), "Parameters", Object.ParametersDomainPropertyId, typeof(Object.ParametersPropertyHandler));
			properties[7] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Object), "HasAutomatBehavior", Object.HasAutomatBehaviorDomainPropertyId, typeof(Object.HasAutomatBehaviorPropertyHandler));
			properties[8] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Object), "Namespace", Object.NamespaceDomainPropertyId, typeof(Object.NamespacePropertyHandler));
			properties[9] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Composition), "MemberName", Composition.MemberNameDomainPropertyId, typeof(Composition.MemberNamePropertyHandler));
			return properties;
		}
		/// <summary>
		/// Gets a list of generated domain roles.
		/// </summary>
		protected sealed override Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] rolePlayers = new Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[4];
			rolePlayers[0] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(ObjectsModelHasObjects), "ObjectsModel", ObjectsModelHasObjects.ObjectsModelDomainRoleId);
			rolePlayers[1] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(ObjectsModelHasObjects), "Object", ObjectsModelHasObjects.ObjectDomainRoleId);
			rolePlayers[2] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(Composition), "SourceObject", Composition.SourceObjectDomainRoleId);
			rolePlayers[3] = new Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(Composition), "TargetObject", Composition.TargetObjectDomainRoleId);
			return rolePlayers;
		}
		#endregion
		#region Factory methods
		private static System.Collections.Generic.Dictionary<System.Type, int> createElementMap;
		/// <summary>
		/// Creates a new instance of the specified type of element and registers it 
		/// with the supplied partition. The element will have all optional
		/// domain properties set.
		/// <param name="partition">A partition to create element in.</param>
		/// <param name="elementType">Type of element to create.</param>
		/// <param name="propertyAssignments">Property assignments attachet to new instance of element.</param>
		/// </summary>
		public sealed override Microsoft.VisualStudio.Modeling.ModelElement CreateElement(Microsoft.VisualStudio.Modeling.Partition partition, System.Type elementType, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			if (elementType == null) throw new System.ArgumentNullException("elementType");
			if (createElementMap == null)
			{
				createElementMap = new System.Collections.Generic.Dictionary<System.Type, int>(5);
				createElementMap.Add(typeof(ObjectsModel), 0);
				createElementMap.Add(typeof(Object), 1);
				createElementMap.Add(typeof(ObjectsModelDiagram), 2);
				createElementMap.Add(typeof(CompositionConnector), 3);
				createElementMap.Add(typeof(ObjectShape), 4);
			}
			int index;
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				throw new System.ArgumentException("elementType is not recognized as a type of domain class which belongs to this domain model.");
			}
			switch (index)
			{
				case 0:
					return new ObjectsModel(partition, propertyAssignments);
				case 1:
					return new Object(partition, propertyAssignments);
				case 2:
					return new ObjectsModelDiagram(partition, propertyAssignments);
				case 3:
					return new CompositionConnector(partition, propertyAssignments);
				case 4:
					return new ObjectShape(partition, propertyAssignments);
			}
			return null;
		}
		private static System.Collections.Generic.Dictionary<System.Type, int> createElementLinkMap;
		/// <summary>
		/// Creates a new instance of the specified type of element link.
		/// </summary>
		/// <param name="partition">A partition to create element in.</param>
		/// <param name="elementLinkType">Type of element to create.</param>
		/// <param name="propertyAssignments">Property assignments attachet to new instance of element.</param>
		/// <param name="roleAssignments">Role assignments attachet to new instance of element (two roles of relationship).</param>
		public sealed override Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(Microsoft.VisualStudio.Modeling.Partition partition, System.Type elementLinkType, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null) throw new System.ArgumentNullException("elementType");
			if (roleAssignments == null) throw new System.ArgumentNullException("roleAssignments");
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new System.Collections.Generic.Dictionary<System.Type, int>(2);
				createElementLinkMap.Add(typeof(ObjectsModelHasObjects), 0);
				createElementLinkMap.Add(typeof(Composition), 1);
			}
			int index;
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				throw new System.ArgumentException("elementLinkType is not recognized as a type of domain relationship which belongs to this domain model.");
			}
			switch (index)
			{
				case 0:
					return new ObjectsModelHasObjects(partition, roleAssignments, propertyAssignments);
				case 1:
					return new Composition(partition, roleAssignments, propertyAssignments);
			}
			return null;
		}
		#endregion
		#region Resource manager
		
		private static System.Resources.ResourceManager resourceManager;
		
		/// <summary>
		/// ResourceManager resource base name for resources of the domain model.
		/// </summary>
		public const string ResourceBaseName = "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx";
		
		/// <summary>
		/// Gets the ResourceManager instance for the domain model using the
		/// ResourceBaseName value.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ObjectsLanguageDomainModel.SingletonResourceManager;
			}
		}
		
		/// <summary>
		/// Singleton ResourceManager instance for the ResourceSource value of the provider.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (ObjectsLanguageDomainModel.resourceManager == null)
				{
					ObjectsLanguageDomainModel.resourceManager = new System.Resources.ResourceManager(ObjectsLanguageDomainModel.ResourceBaseName, typeof(ObjectsLanguageDomainModel).Assembly);
				}
				return ObjectsLanguageDomainModel.resourceManager;
			}
		}
		#endregion
		#region Copy/Remove closures
		
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		
		/// <summary>
		/// Returns the filter corresponding to the type of closure specified by type,
		/// or null if the model does not define a closure of the specific type.
		/// <param name="type">Type of the closure filter.</param>
		/// <param name="rootElements">The elements the closure will be applied to.</param>
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(Microsoft.VisualStudio.Modeling.ClosureType type, System.Collections.Generic.ICollection<Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			if (type == Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure)
			{
				return CopyClosure;
			}
			if (type == Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure)
			{
				return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				if (copyClosure == null)
				{
					
					Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter filter = new Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					filter.AddFilter(new global::EvtaTro.ObjectsLanguage.ObjectsLanguageCopyClosure());
					filter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = filter;
				}
				return copyClosure;
			}
		}
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (removeClosure == null)
				{
					
					Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter filter = new Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					filter.AddFilter(new global::EvtaTro.ObjectsLanguage.ObjectsLanguageDeleteClosure());
					filter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = filter;
				}
				return removeClosure;
			}
		}
		#endregion

		#region Rule helpers
		/// <summary>
		/// Enables diagram fixup rules and graph and view model maintenance and synchronization.
		/// </summary>
		/// <param name="store">The store to use this domain model with.</param>
		public static void EnableDiagramRules(Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null) throw new System.ArgumentNullException("store");
			Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			ruleManager.EnableRule(typeof(FixUpDiagram));
			ruleManager.EnableRule(typeof(global::EvtaTro.ObjectsLanguage.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::EvtaTro.ObjectsLanguage.ConnectorRolePlayerChanged));
		}
		/// <summary>
		/// Disables diagram fixup rules and graph and view model maintenance and synchronization.
		/// </summary>
		/// <param name="store">The store to use this domain model with.</param>
		public static void DisableDiagramRules(Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null) throw new System.ArgumentNullException("store");
			Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(FixUpDiagram));
			ruleManager.DisableRule(typeof(global::EvtaTro.ObjectsLanguage.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::EvtaTro.ObjectsLanguage.ConnectorRolePlayerChanged));
		}
		#endregion
	}
	#endregion
	/// <summary>
	/// Represents ObjectsLanguage element closure type.
	/// </summary>
	public class ObjectsLanguageDeleteClosureBase : Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		
		private System.Collections.Generic.Dictionary<System.Guid, bool> domainRoles;
		
		/// <summary>
		/// Default constructor for ObjectsLanguageDeleteClosure.
		/// </summary>
		public ObjectsLanguageDeleteClosureBase()
		{
			this.DomainRoles.Add(global::EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.ObjectDomainRoleId, true);
		}
		/// <summary>
		/// Determines whether the closure should traverse a given ModelRelationship instance.
		/// </summary>
		/// <param name="walker">Element walker reference.</param>
		/// <param name="sourceElement">The source element of current link during traversal.</param>
		/// <param name="sourceRoleInfo">The source role of domainRelationshipInfo.</param>
		/// <param name="domainRelationshipInfo">The relationship type being traversed.</param>
		/// <param name="targetRelationship">The relationship being traversed.</param>
		public virtual Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(Microsoft.VisualStudio.Modeling.ElementWalker walker, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			return Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Determines whether the closure should consider traversing a given ModelingElement instance.
		/// </summary>
		/// <param name="walker">Element walker reference.</param>
		/// <param name="sourceElement">The source element of current link during traversal.</param>
		/// <param name="elementLink">The relationship linking the sourceElement to targetRolePlayer.</param>
		/// <param name="targetDomainRole">The role of the element being traversed.</param>
		/// <param name="targetRolePlayer">The element being traversed.</param>
		public virtual Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(Microsoft.VisualStudio.Modeling.ElementWalker walker, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ElementLink elementLink, Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			return this.DomainRoles.ContainsKey(targetDomainRole.Id) ? Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
		private System.Collections.Generic.Dictionary<System.Guid, bool> DomainRoles
		{
			get
			{
				if (this.domainRoles == null)
				{
					this.domainRoles = new System.Collections.Generic.Dictionary<System.Guid, bool>();
				}
				return this.domainRoles;
			}
		}
	}
	/// <summary>
	/// Represents ObjectsLanguage element closure type.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ObjectsLanguageDeleteClosure : ObjectsLanguageDeleteClosureBase, Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		
		/// <summary>
		/// Default constructor for ObjectsLanguageDeleteClosure.
		/// </summary>
		public ObjectsLanguageDeleteClosure() : 
				base()
		{
		}
	}
	/// <summary>
	/// Represents ObjectsLanguage element closure type.
	/// </summary>
	public class ObjectsLanguageCopyClosureBase : Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		
		private System.Collections.Generic.Dictionary<System.Guid, bool> domainRoles;
		
		/// <summary>
		/// Default constructor for ObjectsLanguageCopyClosure.
		/// </summary>
		public ObjectsLanguageCopyClosureBase()
		{
			this.DomainRoles.Add(global::EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.ObjectDomainRoleId, true);
		}
		/// <summary>
		/// Determines whether the closure should traverse a given ModelRelationship instance.
		/// </summary>
		/// <param name="walker">Element walker reference.</param>
		/// <param name="sourceElement">The source element of current link during traversal.</param>
		/// <param name="sourceRoleInfo">The source role of domainRelationshipInfo.</param>
		/// <param name="domainRelationshipInfo">The relationship type being traversed.</param>
		/// <param name="targetRelationship">The relationship being traversed.</param>
		public virtual Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(Microsoft.VisualStudio.Modeling.ElementWalker walker, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			return this.DomainRoles.ContainsKey(sourceRoleInfo.Id) ? Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
		/// <summary>
		/// Determines whether the closure should consider traversing a given ModelingElement instance.
		/// </summary>
		/// <param name="walker">Element walker reference.</param>
		/// <param name="sourceElement">The source element of current link during traversal.</param>
		/// <param name="elementLink">The relationship linking the sourceElement to targetRolePlayer.</param>
		/// <param name="targetDomainRole">The role of the element being traversed.</param>
		/// <param name="targetRolePlayer">The element being traversed.</param>
		public virtual Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(Microsoft.VisualStudio.Modeling.ElementWalker walker, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ElementLink elementLink, Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			return this.DomainRoles.ContainsKey(targetDomainRole.Id) ? Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
		private System.Collections.Generic.Dictionary<System.Guid, bool> DomainRoles
		{
			get
			{
				if (this.domainRoles == null)
				{
					this.domainRoles = new System.Collections.Generic.Dictionary<System.Guid, bool>();
				}
				return this.domainRoles;
			}
		}
	}
	/// <summary>
	/// Represents ObjectsLanguage element closure type.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ObjectsLanguageCopyClosure : ObjectsLanguageCopyClosureBase, Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		
		/// <summary>
		/// Default constructor for ObjectsLanguageCopyClosure.
		/// </summary>
		public ObjectsLanguageCopyClosure() : 
				base()
		{
		}
	}

	#region CompositionConnector class

	/// <summary>
	/// CompositionConnector
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d6ee09f5-26b0-49ab-821f-9ae0976489d5")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ObjectsLanguage.CompositionConnector.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ObjectsLanguage.CompositionConnector.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	public class CompositionConnector : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructors

		#region Store constructor
		/// <summary>
		/// CompositionConnector Constructor for an Element being instantiated in a Store. 
		/// </summary>
		/// <param name="store">Store which will own this instance of the link shape.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public CompositionConnector(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		#endregion
		#region Partition constructor
		/// <summary>
		/// CompositionConnector Constructor for an Element being instantiated in a Partition.
		/// </summary> 
		/// <param name="partition">Partition which will own this instance of the link shape.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public CompositionConnector(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
		#region Static fields

		/// <summary>
		/// DomainClass id for CompositionConnector.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xd6ee09f5, 0x26b0, 0x49ab, 0x82, 0x1f, 0x9a, 0xe0, 0x97, 0x64, 0x89, 0xd5);
		#endregion
		#region Private/protected/internal members
		
		/// <summary>
		/// Gets the slot resource.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (global::EvtaTro.ObjectsLanguage.CompositionConnector.classStyleSet == null)
				{
					
					global::EvtaTro.ObjectsLanguage.CompositionConnector.classStyleSet = this.CreateClassStyleSet();
				}
				return global::EvtaTro.ObjectsLanguage.CompositionConnector.classStyleSet;
			}
		}
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		
		/// <summary>
		/// Gets shape fields list for CompositionConnector.
		/// </summary>
		public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (global::EvtaTro.ObjectsLanguage.CompositionConnector.shapeFields == null)
				{
					
					global::EvtaTro.ObjectsLanguage.CompositionConnector.shapeFields = base.CreateShapeFields();
				}
				return global::EvtaTro.ObjectsLanguage.CompositionConnector.shapeFields;
			}
		}
		private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Raised once the shared decorators list has been created.
		/// </summary>
		public static event System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets decorators list for CompositionConnector.
		/// </summary>
		public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (global::EvtaTro.ObjectsLanguage.CompositionConnector.decorators == null)
				{
					
					global::EvtaTro.ObjectsLanguage.CompositionConnector.decorators = base.CreateDecorators();
					
					if (DecoratorsInitialized != null)
					{
						
						DecoratorsInitialized(this, System.EventArgs.Empty);
					}
				}
				return global::EvtaTro.ObjectsLanguage.CompositionConnector.decorators;
			}
		}
		private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// Find a decorator of given name in a list of decorators of the CompositionConnector shape.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to find.</param>
		/// <returns>Requested decorator or null if not found.</returns>
		public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindCompositionConnectorDecorator(string decoratorName)
		{
			if (global::EvtaTro.ObjectsLanguage.CompositionConnector.decorators == null)
			{
				return null;
			}
			return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(global::EvtaTro.ObjectsLanguage.CompositionConnector.decorators, decoratorName);
		}
		/// <summary>
		/// This method is called right after the shape is initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)//if decorator is connected to a field, we have to initialize the field
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}


		/// <summary>
		/// Initializes resources for the shared style set of this shape type. You typically override this method to change
		/// the default settings of existing resources or to add new ones.
		/// </summary>
		/// <param name="classStyleSet">Shared style set to initialize.</param>
		protected override void InitializeResources(Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			Microsoft.VisualStudio.Modeling.Diagrams.PenSettings decoratorPen = new Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			decoratorPen.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.DarkGoldenrod);
			classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, decoratorPen);
			decoratorPen.Width = 0.015625f;
			classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, decoratorPen);
			Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brush = new Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brush.Color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.DarkGoldenrod);
			classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, brush);
		}
		
		/// <summary>
		/// Initializes resources for this instance of connector shape.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			//Set decorators on both ends.
			this.SetDecorators(null, Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyArrow, false);
		}
		/// <summary>
		/// Initializes shape fields and decorators
		/// </summary>
		protected override void InitializeShapeFields(System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		/// <summary>
		/// Initializes decorators.
		/// </summary>
		protected override void InitializeDecorators(System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			Microsoft.VisualStudio.Modeling.Diagrams.TextField memberNameText = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("MemberNameDecorator");
			memberNameText.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("CompositionConnectorMemberNameDecoratorDefaultText");
			memberNameText.DefaultFocusable = true;
			memberNameText.DefaultAutoSize = true;
			memberNameText.AnchoringBehavior.MinimumHeightInLines = 1;
			memberNameText.AnchoringBehavior.MinimumWidthInCharacters = 1;
			memberNameText.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			Microsoft.VisualStudio.Modeling.Diagrams.Decorator memberNameDecoratorInstance = new Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(memberNameText, Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop, Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(memberNameDecoratorInstance);
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// Toolbox helper for ObjectsLanguage
	/// </summary>
	public abstract class ObjectsLanguageToolboxHelperBase
	{
		
		/// <summary>
		/// Constructor
		/// </summary>
		protected ObjectsLanguageToolboxHelperBase(System.IServiceProvider serviceProvider)
		{
			if (serviceProvider == null) throw new System.ArgumentNullException("serviceProvider");
			this.sp = serviceProvider;
		}
		/// <summary>
		/// DslDesign ServiceProvider
		/// </summary>
		protected System.IServiceProvider ServiceProvider
		{
			get
			{
				return this.sp;
			}
		}
		private System.IServiceProvider sp;

		/// <summary>
		/// Toolbox filter string to filter the tool items displayed by the toolbox
		/// </summary>
		public const string ToolboxFilterString = "ObjectsLanguage.1.0";

		/// <summary>
		/// Gets the name of the Default Modeling Toolbox Tab for ObjectsLanguage
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				return ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectsLanguageToolboxTab", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// The number of tools contained in the default tab of the ObjectsLanguage toolbox
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return 2; 
			}
		}

		/// <summary>
		/// Filter string for the CompositionToolToolboxItem tool
		/// </summary>
		public const string CompositionToolFilterString = "CompositionTool.1.0";

		/// <summary>
		/// Create ObjectsLanguage Toolbox Items
		/// </summary>
		public virtual System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem> CreateToolboxItems()
		{
			System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem> toolboxItems = new System.Collections.Generic.List<Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem>();
			// Create a store that includes the CoreDesignSurface domain model 
			// and the ObjectsLanguage domain model 
			using (Microsoft.VisualStudio.Modeling.Store toolboxStore = new Microsoft.VisualStudio.Modeling.Store(this.ServiceProvider))
			{
				toolboxStore.LoadDomainModels(typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel));
			
				System.Resources.ResourceManager resources = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager;
				System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
				// We need to do the element group work inside a transaction so that we can rollback
				// the transaction later. 
				using (Microsoft.VisualStudio.Modeling.Transaction tr = toolboxStore.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					
					// Create a ModelingToolboxItem for the ObjectTool tool
					toolboxItems.Add(new Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem(
							"ObjectToolToolboxItem", // ItemId
							1, // SortOrder
							resources.GetString("ObjectToolToolboxItem", ci), // LabelResource
							(System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("ObjectToolToolboxBitmap", ci)), // BitmapResource
							"ObjectsLanguageToolboxTab", // TabName
							resources.GetString("ObjectsLanguageToolboxTab", ci), // TabLabelResource
							"ObjectTool", // Category
							resources.GetString("ObjectToolToolboxTooltip", ci), // TooltipResource
							this.CreateElementToolPrototype(toolboxStore, global::EvtaTro.ObjectsLanguage.Object.DomainClassId), // Prototype
							new System.ComponentModel.ToolboxItemFilterAttribute[] { new System.ComponentModel.ToolboxItemFilterAttribute(ToolboxFilterString, System.ComponentModel.ToolboxItemFilterType.Require) } ) );
					
					// Create a ModelingToolboxItem for the CompositionTool tool
					toolboxItems.Add(new Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem(
							"CompositionToolToolboxItem", // ItemId
							2, // SortOrder
							resources.GetString("CompositionToolToolboxItem", ci), // LabelResource
							(System.Drawing.Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("CompositionToolToolboxBitmap", ci)), // BitmapResource
							"ObjectsLanguageToolboxTab", // TabName
							resources.GetString("ObjectsLanguageToolboxTab", ci), // TabLabelResource
							"CompositionTool", // Category
							resources.GetString("CompositionToolToolboxTooltip", ci), // TooltipResource
							null, // Prototype
							new System.ComponentModel.ToolboxItemFilterAttribute[] { 
								new System.ComponentModel.ToolboxItemFilterAttribute(ToolboxFilterString, System.ComponentModel.ToolboxItemFilterType.Require), 
								new System.ComponentModel.ToolboxItemFilterAttribute(CompositionToolFilterString), 
								} ) );
					
					tr.Rollback();
				}
			}
			return toolboxItems;
		}
		/// <summary>
		/// Creates an element group wrapping the element. This allows an element to be created 
		/// on the design surface. 
		/// </summary>
		/// <param name="store">A store to create the element in.</param>
		/// <param name="domainClassId">DomainClass id of the element being wrapped.</param>
		/// <returns>The prototype describing the element to be created.</returns>
		protected virtual Microsoft.VisualStudio.Modeling.ElementGroupPrototype CreateElementToolPrototype(Microsoft.VisualStudio.Modeling.Store store, System.Guid domainClassId)
		{
			// Create the item through the store's element factory
			Microsoft.VisualStudio.Modeling.ModelElement modelElement = store.ElementFactory.CreateElement(domainClassId);
			// store the items in an element group
			Microsoft.VisualStudio.Modeling.ElementGroup elementGroup = new Microsoft.VisualStudio.Modeling.ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(modelElement, true);
			return elementGroup.CreatePrototype();
		}
	}
	#region ObjectsLanguageToolboxHelper
	/// <summary>
	/// ObjectsLanguageToolboxHelper.
	/// </summary>
	public class ObjectsLanguageToolboxHelper
		: ObjectsLanguageToolboxHelperBase
	{
		/// <summary>
		/// Constructor.
		/// </summary> 
		/// <param name="serviceProvider">VSPackage service provider.</param>
		public ObjectsLanguageToolboxHelper(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
	#endregion
}
