namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineHasStates domain relationship

	/// <summary>
	/// StateMachineHasStates relationship.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachineHasStates.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ca1954c8-89fd-4ec9-8a7c-2c2aaefdab03")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.StateMachineHasStates.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	public class StateMachineHasStates : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// StateMachineHasStates domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xca1954c8, 0x89fd, 0x4ec9, 0x8a, 0x7c, 0x2c, 0x2a, 0xae, 0xfd, 0xab, 0x03);

		/// <summary>
		/// Relationship StateMachineHasStates
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachine (States) 0..*
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.Element (StateMachine) 1..1 (Embedding)
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		public StateMachineHasStates(global::EvtaTro.StateMachineLanguage.StateMachine source, global::EvtaTro.StateMachineLanguage.BaseState target)
			:
				base(source != null ? source.Partition : null,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId, target))
		{
		}

		/// <summary>
		/// Relationship StateMachineHasStates
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachine (States) 0..*
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.Element (StateMachine) 1..1 (Embedding)
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public StateMachineHasStates(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			:
				base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship StateMachineHasStates
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachine (States) 0..*
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.Element (StateMachine) 1..1 (Embedding)
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the new relationship.</param>
		public StateMachineHasStates(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Relationship StateMachineHasStates
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachine (States) 0..*
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.Element (StateMachine) 1..1 (Embedding)
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public StateMachineHasStates(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			:
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship StateMachineHasStates
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachine (States) 0..*
		/// EvtaTro.StateMachineLanguage.StateMachineHasStates.Element (StateMachine) 1..1 (Embedding)
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the new relationship.</param>
		public StateMachineHasStates(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Ids
		/// <summary>
		/// Role StateMachine.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName=@"States", PropertyDisplayNameKey=@"EvtaTro.StateMachineLanguage.StateMachineHasStates/StateMachine.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.StateMachineHasStates/StateMachine.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("7f508b6e-76e0-47bf-93c1-f9c7a1155409")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachineHasStates/StateMachine.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.StateMachineLanguage.StateMachine StateMachine
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::EvtaTro.StateMachineLanguage.StateMachine)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId, value);
			}
		}

		/// <summary>
		/// StateMachineHasStates.GetStateMachine(EvtaTro.StateMachineLanguage.BaseState element)
		/// </summary>
		/// <param name="element">Cast the element to StateMachineLanguage.BaseState.</param>
		/// <returns>Link's StateMachine</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.StateMachineLanguage.StateMachine GetStateMachine(global::EvtaTro.StateMachineLanguage.BaseState element)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId) as global::EvtaTro.StateMachineLanguage.StateMachine;
		}

		/// <summary>
		/// StateMachineHasStates.SetStateMachine(StateMachineLanguage.BaseState element, EvtaTro.StateMachineLanguage.StateMachine newStateMachine)
		/// </summary>
		/// <param name="element">Cast the element to StateMachineLanguage.BaseState.</param>
		/// <param name="newStateMachine"></param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetStateMachine(global::EvtaTro.StateMachineLanguage.BaseState element, global::EvtaTro.StateMachineLanguage.StateMachine newStateMachine)
		{
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId, newStateMachine);
		}

		/// <summary>
		/// Role Element.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName=@"StateMachine", PropertyDisplayNameKey=@"EvtaTro.StateMachineLanguage.StateMachineHasStates/Element.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesDelete=true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.StateMachineHasStates/Element.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("afa5c476-f882-4b94-9598-b1031064c9f2")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.StateMachineHasStates/Element.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.StateMachineLanguage.BaseState Element
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::EvtaTro.StateMachineLanguage.BaseState)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// StateMachineHasStates.GetStates(EvtaTro.StateMachineLanguage.StateMachine element)
		/// </summary>
		/// <param name="element"></param>
		/// <returns>List of StateMachineLanguage.BaseState.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState> GetStates(global::EvtaTro.StateMachineLanguage.StateMachine element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState>(element, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId);
		}

		/// <summary>
		/// StateMachineHasStates.GetLinksToStates(StateMachine stateMachineInstance)
		/// </summary>
		/// <param name="stateMachineInstance">Cast the StateMachine instance to EvtaTro.StateMachineLanguage.StateMachine.</param>
		/// <returns>list of EvtaTro.StateMachineLanguage.StateMachineHasStates linking the specified element and StateMachine</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> GetLinksToStates(global::EvtaTro.StateMachineLanguage.StateMachine stateMachineInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.StateMachineHasStates>(stateMachineInstance, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId);
		}

		/// <summary>
		/// StateMachineHasStates.GetLinkToStateMachine(BaseState elementInstance)
		/// </summary>
		/// <param name="elementInstance">Cast the BaseState instance to EvtaTro.StateMachineLanguage.BaseState.</param>
		/// <returns>EvtaTro.StateMachineLanguage.StateMachineHasStates linking the specified BaseState to a StateMachine</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.StateMachineLanguage.StateMachineHasStates GetLinkToStateMachine(global::EvtaTro.StateMachineLanguage.BaseState elementInstance)
		{
			global::System.Collections.Generic.IList<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.StateMachineHasStates>(elementInstance, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.ElementDomainRoleId);
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Element not obeyed.");
			return links.Count == 0 ? null : links[0];
		}
                
		/// <summary>
		/// StateMachineHasStates.GetLinks(EvtaTro.StateMachineLanguage.StateMachine source, EvtaTro.StateMachineLanguage.BaseState target)
		/// </summary>
		/// <param name="source">EvtaTro.StateMachineLanguage.StateMachine instance.</param>
		/// <param name="target">EvtaTro.StateMachineLanguage.BaseState instance.</param>
		/// <returns>IList of EvtaTro.StateMachineLanguage.StateMachineHasStates links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> GetLinks(global::EvtaTro.StateMachineLanguage.StateMachine source, global::EvtaTro.StateMachineLanguage.BaseState target)
		{
			global::System.Collections.Generic.List<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> linksList = new global::System.Collections.Generic.List<global::EvtaTro.StateMachineLanguage.StateMachineHasStates>();
			global::System.Collections.Generic.IList<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.StateMachineHasStates>(source, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId);
			foreach (global::EvtaTro.StateMachineLanguage.StateMachineHasStates link in links)
			{
				if (target.Equals(link.Element))
					linksList.Add(link);
			}
			return linksList.AsReadOnly();
		}
		/// <summary>
		/// StateMachineHasStates.GetLink(EvtaTro.StateMachineLanguage.StateMachine source, EvtaTro.StateMachineLanguage.BaseState target)
		/// </summary>
		/// <param name="source">EvtaTro.StateMachineLanguage.StateMachine instance.</param>
		/// <param name="target">EvtaTro.StateMachineLanguage.BaseState instance.</param>
		/// <returns>EvtaTro.StateMachineLanguage.StateMachineHasStates link.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.StateMachineLanguage.StateMachineHasStates GetLink(global::EvtaTro.StateMachineLanguage.StateMachine source, global::EvtaTro.StateMachineLanguage.BaseState target)
		{
			global::System.Collections.Generic.IList<global::EvtaTro.StateMachineLanguage.StateMachineHasStates> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.StateMachineHasStates>(source, global::EvtaTro.StateMachineLanguage.StateMachineHasStates.StateMachineDomainRoleId);
			foreach (global::EvtaTro.StateMachineLanguage.StateMachineHasStates link in links)
			{
				if (target.Equals(link.Element))
				{
					return link;
				}
			}
			return null;
		}
		#endregion

		#region Domain Roles
		/// <summary>
		/// StateMachine domain role Id.
		/// </summary>
		public static readonly global::System.Guid StateMachineDomainRoleId = new global::System.Guid(0x7f508b6e, 0x76e0, 0x47bf, 0x93, 0xc1, 0xf9, 0xc7, 0xa1, 0x15, 0x54, 0x09);

		/// <summary>
		/// Element domain role Id.
		/// </summary>
		public static readonly global::System.Guid ElementDomainRoleId = new global::System.Guid(0xafa5c476, 0xf882, 0x4b94, 0x95, 0x98, 0xb1, 0x03, 0x10, 0x64, 0xc9, 0xf2);
		#endregion
	}
	#endregion
	#region Transition domain relationship

	/// <summary>
	/// Transition relationship.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("4d9e3e8b-3f5b-4593-8e8b-afe838c4ccf0")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(AllowsDuplicates = true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	public class Transition : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Transition domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x4d9e3e8b, 0x3f5b, 0x4593, 0x8e, 0x8b, 0xaf, 0xe8, 0x38, 0xc4, 0xcc, 0xf0);

		/// <summary>
		/// Relationship Transition
		/// EvtaTro.StateMachineLanguage.Transition.Source (Source) 0..* -> 0..*
		/// EvtaTro.StateMachineLanguage.Transition.Target (Target) 0..* -> 0..*
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		public Transition(global::EvtaTro.StateMachineLanguage.BaseState source, global::EvtaTro.StateMachineLanguage.BaseState target)
			:
				base(source != null ? source.Partition : null,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::EvtaTro.StateMachineLanguage.Transition.TargetDomainRoleId, target))
		{
		}

		/// <summary>
		/// Relationship Transition
		/// EvtaTro.StateMachineLanguage.Transition.Source (Source) 0..* -> 0..*
		/// EvtaTro.StateMachineLanguage.Transition.Target (Target) 0..* -> 0..*
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public Transition(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			:
				base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship Transition
		/// EvtaTro.StateMachineLanguage.Transition.Source (Source) 0..* -> 0..*
		/// EvtaTro.StateMachineLanguage.Transition.Target (Target) 0..* -> 0..*
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the new relationship.</param>
		public Transition(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Relationship Transition
		/// EvtaTro.StateMachineLanguage.Transition.Source (Source) 0..* -> 0..*
		/// EvtaTro.StateMachineLanguage.Transition.Target (Target) 0..* -> 0..*
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public Transition(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			:
				base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship Transition
		/// EvtaTro.StateMachineLanguage.Transition.Source (Source) 0..* -> 0..*
		/// EvtaTro.StateMachineLanguage.Transition.Target (Target) 0..* -> 0..*
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the new relationship.</param>
		public Transition(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			:
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Ids
		/// <summary>
		/// Role Source.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName=@"Targets", PropertyDisplayNameKey=@"EvtaTro.StateMachineLanguage.Transition/Source.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Source.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("f278780f-802f-4470-a16b-a4c6f9ce45a0")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Source.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.StateMachineLanguage.BaseState Source
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::EvtaTro.StateMachineLanguage.BaseState)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Transition.GetSources(EvtaTro.StateMachineLanguage.BaseState element)
		/// </summary>
		/// <param name="element"></param>
		/// <returns>List of StateMachineLanguage.BaseState.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState> GetSources(global::EvtaTro.StateMachineLanguage.BaseState element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState>(element, global::EvtaTro.StateMachineLanguage.Transition.TargetDomainRoleId);
		}

		/// <summary>
		/// Role Target.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName=@"Sources", PropertyDisplayNameKey=@"EvtaTro.StateMachineLanguage.Transition/Target.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Target.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6e90c9f0-4a51-40c7-b929-e118ab488f74")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Target.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.StateMachineLanguage.BaseState Target
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::EvtaTro.StateMachineLanguage.BaseState)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::EvtaTro.StateMachineLanguage.Transition.TargetDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::EvtaTro.StateMachineLanguage.Transition.TargetDomainRoleId, value);
			}
		}

		/// <summary>
		/// Transition.GetTargets(EvtaTro.StateMachineLanguage.BaseState element)
		/// </summary>
		/// <param name="element"></param>
		/// <returns>List of StateMachineLanguage.BaseState.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState> GetTargets(global::EvtaTro.StateMachineLanguage.BaseState element)
		{
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.StateMachineLanguage.BaseState>(element, global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId);
		}
		#endregion
		#region Domain Roles
		/// <summary>
		/// Source domain role Id.
		/// </summary>
		public static readonly global::System.Guid SourceDomainRoleId = new global::System.Guid(0xf278780f, 0x802f, 0x4470, 0xa1, 0x6b, 0xa4, 0xc6, 0xf9, 0xce, 0x45, 0xa0);

		/// <summary>
		/// Target domain role Id.
		/// </summary>
		public static readonly global::System.Guid TargetDomainRoleId = new global::System.Guid(0x6e90c9f0, 0x4a51, 0x40c7, 0xb9, 0x29, 0xe1, 0x18, 0xab, 0x48, 0x8f, 0x74);
		#endregion
		#region Domain Properties
		/// <summary>
		/// Trigger domain property storage.
		/// </summary>
		private string triggerPropertyStorage = string.Empty;

		/// <summary>
		/// Trigger domain property Id.
		/// </summary>
		public static readonly global::System.Guid TriggerDomainPropertyId = new global::System.Guid(0xc3a66b40, 0xc92d, 0x47fa, 0xab, 0x02, 0xd7, 0xbc, 0x90, 0x63, 0x9c, 0x09);

		/// <summary>
		/// Guard domain property storage.
		/// </summary>
		private string guardPropertyStorage = string.Empty;

		/// <summary>
		/// Guard domain property Id.
		/// </summary>
		public static readonly global::System.Guid GuardDomainPropertyId = new global::System.Guid(0xcab51c05, 0x9879, 0x4aac, 0xaa, 0x48, 0x62, 0x43, 0xd7, 0x79, 0xce, 0xa8);

		/// <summary>
		/// Activity domain property storage.
		/// </summary>
		private string activityPropertyStorage = string.Empty;

		/// <summary>
		/// Activity domain property Id.
		/// </summary>
		public static readonly global::System.Guid ActivityDomainPropertyId = new global::System.Guid(0x04cfb272, 0xea75, 0x4361, 0x9f, 0xdd, 0x81, 0x24, 0xa1, 0x7e, 0xe6, 0x16);

		/// <summary>
		/// Notation domain property Id.
		/// </summary>
		public static readonly global::System.Guid NotationDomainPropertyId = new global::System.Guid(0x5bd4495c, 0x124a, 0x434f, 0x8d, 0xe1, 0x8b, 0xf6, 0x19, 0xbe, 0x8f, 0xbf);
		#endregion
		#region Domain Properties

		/// <summary>
		/// Returns link's Trigger
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c3a66b40-c92d-47fa-ab02-d7bc90639c09")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Trigger.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Trigger.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public string Trigger
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.triggerPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.StateMachineLanguage.Transition.TriggerPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Returns link's Guard
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("cab51c05-9879-4aac-aa48-6243d779cea8")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Guard.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Guard.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public string Guard
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.guardPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.StateMachineLanguage.Transition.GuardPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Returns link's Activity
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("04cfb272-ea75-4361-9fdd-8124a17ee616")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Activity.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Activity.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public string Activity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.activityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.StateMachineLanguage.Transition.ActivityPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Returns link's Notation
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("5bd4495c-124a-434f-8de1-8bf619be8fbf")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.StateMachineLanguage.Transition/Notation.Description", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.StateMachineLanguage.Transition/Notation.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
		public string Notation
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.StateMachineLanguage.Transition.NotationPropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.StateMachineLanguage.Transition.NotationPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Relationship navigation methods

		/// <summary>
		/// Transition.GetLinksToTargets(EvtaTro.StateMachineLanguage.BaseState sourceInstance)
		/// </summary>
		/// <param name="sourceInstance">Cast the BaseState instance to EvtaTro.StateMachineLanguage.BaseState.</param>
		/// <returns>list of EvtaTro.StateMachineLanguage.Transition linking the specified sourceInstance and BaseState</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.StateMachineLanguage.Transition> GetLinksToTargets(global::EvtaTro.StateMachineLanguage.BaseState sourceInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.Transition>(sourceInstance, global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId);
		}

		/// <summary>
		/// Transition.GetLinksToSources(EvtaTro.StateMachineLanguage.BaseState targetInstance)
		/// </summary>
		/// <param name="targetInstance">Cast the BaseState instance to EvtaTro.StateMachineLanguage.BaseState.</param>
		/// <returns>list of EvtaTro.StateMachineLanguage.Transition linking the specified targetInstance and BaseState</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.StateMachineLanguage.Transition> GetLinksToSources(global::EvtaTro.StateMachineLanguage.BaseState targetInstance)
		{
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.Transition>(targetInstance, global::EvtaTro.StateMachineLanguage.Transition.TargetDomainRoleId);
		}

		/// <summary>
		/// Transition.GetLinks(StateMachineLanguage.BaseState source, StateMachineLanguage.BaseState target)
		/// </summary>
		/// <param name="source">EvtaTro.StateMachineLanguage.BaseState instance.</param>
		/// <param name="target">EvtaTro.StateMachineLanguage.BaseState instance.</param>
		/// <returns>IList of EvtaTro.StateMachineLanguage.Transition links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.StateMachineLanguage.Transition> GetLinks(global::EvtaTro.StateMachineLanguage.BaseState source, global::EvtaTro.StateMachineLanguage.BaseState target)
		{
			global::System.Collections.Generic.List<global::EvtaTro.StateMachineLanguage.Transition> linksList = new global::System.Collections.Generic.List<global::EvtaTro.StateMachineLanguage.Transition>();
			global::System.Collections.Generic.IList<global::EvtaTro.StateMachineLanguage.Transition> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.StateMachineLanguage.Transition>(source, global::EvtaTro.StateMachineLanguage.Transition.SourceDomainRoleId);
			foreach (global::EvtaTro.StateMachineLanguage.Transition link in links)
			{
				if (target.Equals(link.Target))
					linksList.Add(link);
			}
			return linksList.AsReadOnly();
		}
	#endregion

		#region Notation handler
		/// <summary>
		/// Returns link's Notation
		/// </summary>
		private string GetNotationValue()
		{
			// First, the part of the trigger with just valid identifier chars
			string tOnlyValidIdentChars = string.Empty;
			string tTrigger = this.Trigger;
			for (int i = 0; i < tTrigger.Length; ++i)
			{
				char tCurChar = tTrigger[i];
				if ((tCurChar >= 'a' && tCurChar <= 'z') ||
					(tCurChar >= 'A' && tCurChar <= 'Z') ||
					(tCurChar >= '0' && tCurChar <= '9') ||
					(tCurChar == '_'))
					tOnlyValidIdentChars += tCurChar;
				else
					break;
			}

			string tGuard = this.Guard.Length > 0 ? " [ " + this.Guard + " ]" : "";
			string tActivity = this.Activity.Length > 0 ? "/ " + this.Activity : "";

			return tOnlyValidIdentChars + tGuard + tActivity;
		}
		private void SetNotationValue(string newValue)
		{
			// Don't do anything. The notation property is an abstraction of multiple domain properties
		}
		#endregion

		#region Property handlers
	
			#region TriggerPropertyHandler

		/// <summary>
		/// Provides methods and properties for handling changes to the Trigger DomainProperty for the Transition DomainClass.
		/// </summary>
		internal sealed class TriggerPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.StateMachineLanguage.Transition, string>
		{
			/// <summary>
			/// Private constructor for TriggerPropertyHandler.
			/// Prevents a default instance of the <see cref="TriggerPropertyHandler"/> class from being created.
			/// </summary>
			private TriggerPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Static instance for singleton.
			/// </summary>
			public static readonly TriggerPropertyHandler Instance = new TriggerPropertyHandler();

			/// <summary>
			/// DomainPropertyId for this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.StateMachineLanguage.Transition.TriggerDomainPropertyId; }
			}

			/// <summary>
			/// Returns property value.
			/// </summary>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(global::EvtaTro.StateMachineLanguage.Transition element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.triggerPropertyStorage;
			}

			/// <summary>
			/// Sets new property value.
			/// </summary>
			/// <param name="newValue">New value.</param>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			public sealed override void SetValue(global::EvtaTro.StateMachineLanguage.Transition element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.triggerPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region GuardPropertyHandler

		/// <summary>
		/// Provides methods and properties for handling changes to the Guard DomainProperty for the Transition DomainClass.
		/// </summary>
		internal sealed class GuardPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.StateMachineLanguage.Transition, string>
		{
			/// <summary>
			/// Private constructor for GuardPropertyHandler.
			/// Prevents a default instance of the <see cref="GuardPropertyHandler"/> class from being created.
			/// </summary>
			private GuardPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Static instance for singleton.
			/// </summary>
			public static readonly GuardPropertyHandler Instance = new GuardPropertyHandler();

			/// <summary>
			/// DomainPropertyId for this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.StateMachineLanguage.Transition.GuardDomainPropertyId; }
			}

			/// <summary>
			/// Returns property value.
			/// </summary>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(global::EvtaTro.StateMachineLanguage.Transition element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.guardPropertyStorage;
			}

			/// <summary>
			/// Sets new property value.
			/// </summary>
			/// <param name="newValue">New value.</param>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			public sealed override void SetValue(global::EvtaTro.StateMachineLanguage.Transition element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.guardPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region ActivityPropertyHandler

		/// <summary>
		/// Provides methods and properties for handling changes to the Activity DomainProperty for the Transition DomainClass.
		/// </summary>
		internal sealed class ActivityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.StateMachineLanguage.Transition, string>
		{
			/// <summary>
			/// Private constructor for ActivityPropertyHandler.
			/// Prevents a default instance of the <see cref="ActivityPropertyHandler"/> class from being created.
			/// </summary>
			private ActivityPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Static instance for singleton.
			/// </summary>
			public static readonly ActivityPropertyHandler Instance = new ActivityPropertyHandler();

			/// <summary>
			/// DomainPropertyId for this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.StateMachineLanguage.Transition.ActivityDomainPropertyId; }
			}

			/// <summary>
			/// Returns property value.
			/// </summary>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(global::EvtaTro.StateMachineLanguage.Transition element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.activityPropertyStorage;
			}

			/// <summary>
			/// Sets new property value.
			/// </summary>
			/// <param name="newValue">New value.</param>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			public sealed override void SetValue(global::EvtaTro.StateMachineLanguage.Transition element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.activityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region NotationPropertyHandler

		/// <summary>
		/// Provides methods and properties for handling changes to the Notation DomainProperty for the Transition DomainClass.
		/// </summary>
		internal sealed class NotationPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.StateMachineLanguage.Transition, string>
		{
			/// <summary>
			/// Private constructor for NotationPropertyHandler.
			/// Prevents a default instance of the <see cref="NotationPropertyHandler"/> class from being created.
			/// </summary>
			private NotationPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Static instance for singleton.
			/// </summary>
			public static readonly NotationPropertyHandler Instance = new NotationPropertyHandler();

			/// <summary>
			/// DomainPropertyId for this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.StateMachineLanguage.Transition.NotationDomainPropertyId; }
			}

			/// <summary>
			/// Returns property value.
			/// </summary>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			/// <returns>Property value.</returns>
			public sealed override string GetValue(global::EvtaTro.StateMachineLanguage.Transition element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.GetNotationValue();
			}

			/// <summary>
			/// Sets new property value.
			/// </summary>
			/// <param name="newValue">New value.</param>
			/// <param name="element">Cast element to global::EvtaTro.StateMachineLanguage.Transition.</param>
			public sealed override void SetValue(global::EvtaTro.StateMachineLanguage.Transition element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.SetNotationValue(newValue);
					this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
