using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

// Disable "Missing XML comment" and "Internal Field Is Unused" compiler warnings.
#pragma warning disable 1591, 169

namespace EvtaTro.ClassesLanguage
{
	#region InterfaceHasEvents relationship
	/// <summary>
	/// DomainRelationship InterfaceHasEvents.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("0d91b1ef-e0be-4e23-8ec9-1b2dbed80bf7")]
	[DomainRelationship(IsEmbedding = true)]
	[DisplayNameResource("EvtaTro.ClassesLanguage.InterfaceHasEvents.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.ClassesLanguage.InterfaceHasEvents.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class InterfaceHasEvents : ElementLink
	{
		#region Constructors

		/// <summary>
		/// InterfaceHasEvents domain relationship constructor.
		/// </summary>
		public InterfaceHasEvents(Interface source, Event target)
			: base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(InterfaceDomainRoleId, source), new RoleAssignment(EventDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// InterfaceHasEvents domain relationship constructor.
		/// </summary>
		public InterfaceHasEvents(Store store, params RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// InterfaceHasEvents domain relationship constructor.
		/// </summary>
		public InterfaceHasEvents(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// InterfaceHasEvents domain relationship constructor.
		/// </summary>
		public InterfaceHasEvents(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// InterfaceHasEvents domain relationship constructor.
		/// </summary>
		public InterfaceHasEvents(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Domain Roles
		/// <summary>
		/// DomainRole Interface.
		/// </summary>
		[DisplayNameResource("EvtaTro.ClassesLanguage.InterfaceHasEvents/Interface.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.InterfaceHasEvents/Interface.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Events", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasEvents/Interface.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("6c0545d7-cbb1-4084-acf6-d7ab356f5c55")]
		public virtual Interface Interface
		{
			[DebuggerStepThrough]
			get
			{
				return ((Interface)(DomainRoleInfo.GetRolePlayer(this, InterfaceDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, InterfaceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Interface that owns an Event.
		/// </summary>
		[DebuggerStepThrough]
		public static Interface GetInterface(Event element)
		{
			return DomainRoleInfo.GetLinkedElement(element, EventDomainRoleId) as Interface;
		}

		/// <summary>
		/// Sets the Interface that owns an Event.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetInterface(Event element, Interface newInterface)
		{
			DomainRoleInfo.SetLinkedElement(element, EventDomainRoleId, newInterface);
		}
		/// <summary>
		/// DomainRole Event, PropagatesCopy, PropagatesDelete.
		/// </summary>
		[DisplayNameResource("EvtaTro.ClassesLanguage.InterfaceHasEvents/Event.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.InterfaceHasEvents/Event.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Interface", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasEvents/Event.PropertyDisplayName", PropagatesCopy=true, PropagatesDelete=true, Multiplicity=Multiplicity.One)]
		[DomainObjectId("f54909ed-fa6f-4344-8a10-061ecb03b6bd")]
		public virtual Event Event
		{
			[DebuggerStepThrough]
			get
			{
				return ((Event)(DomainRoleInfo.GetRolePlayer(this, EventDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, EventDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Events of an Interface.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Event> GetEvents(Interface element)
		{
			return new LinkedElementCollection<Event>(element, InterfaceDomainRoleId);
		}
		#endregion
		#region Helper methods

		/// <summary>
		/// Gets the links from an Interface to its Events.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<InterfaceHasEvents> GetLinksToEvents(Interface interfaceInstance)
		{
			return DomainRoleInfo.GetElementLinks<InterfaceHasEvents>(interfaceInstance, InterfaceDomainRoleId);
		}

		/// <summary>
		/// Gets the link from an Event to its Interface.
		/// </summary>
		[DebuggerStepThrough]
		public static InterfaceHasEvents GetLinkToInterface(Event eventInstance)
		{
			IList<InterfaceHasEvents> links = DomainRoleInfo.GetElementLinks<InterfaceHasEvents>(eventInstance, EventDomainRoleId);
			Debug.Assert(links.Count<=1, "Multiplicity of Event not obeyed.");
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Find elements along path InterfaceHasEvents.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<InterfaceHasEvents> GetLinks(Interface source, Event target)
		{
			List<InterfaceHasEvents> results = new List<InterfaceHasEvents>();
			foreach (InterfaceHasEvents link in DomainRoleInfo.GetElementLinks<InterfaceHasEvents>(source, InterfaceDomainRoleId))
			{
				if (target.Equals(link.Event))
				{
					results.Add(link);
				}
			}
			return results.AsReadOnly();
		}

		/// <summary>
		/// Find elements along path InterfaceHasEvents.
		/// </summary>
		[DebuggerStepThrough]
		public static InterfaceHasEvents GetLink(Interface source, Event target)
		{
			foreach (InterfaceHasEvents link in DomainRoleInfo.GetElementLinks<InterfaceHasEvents>(source, InterfaceDomainRoleId))
			{
				if (target.Equals(link.Event))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
		#region Id and serialization helpers
		#region Public IDs

		// These IDs are used in the serialization format as well as for programmatic access.
		// Version 1.0.0.0
		/// <summary>
		/// Domain Relationship InterfaceHasEvents domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xd91b1ef, 0xe0be, 0x4e23, 0x8e, 0xc9, 0x1b, 0x2d, 0xbe, 0xd8, 0xb, 0xf7);
		/// <summary>
		/// Role Interface.Interface DomainRoleId.
		/// </summary>
		public static readonly Guid InterfaceDomainRoleId = new Guid(0x6c0545d7, 0xcbb1, 0x4084, 0xac, 0xf6, 0xd7, 0xab, 0x35, 0x6f, 0x5c, 0x55);
		/// <summary>
		/// Role Event.Event DomainRoleId.
		/// </summary>
		public static readonly Guid EventDomainRoleId = new Guid(0xf54909ed, 0xfa6f, 0x4344, 0x8a, 0x10, 0x6, 0x1e, 0xcb, 0x3, 0xb6, 0xbd);

		#endregion
		#endregion
	}
	#endregion
	#region Inherited relationship
	/// <summary>
	/// DomainRelationship Inherited.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("5182d2c5-1768-40a4-995e-3e1cb52a6009")]
	[DomainRelationship]
	[DisplayNameResource("EvtaTro.ClassesLanguage.Inherited.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.ClassesLanguage.Inherited.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class Inherited : ElementLink
	{
		#region Constructors

		/// <summary>
		/// Inherited domain relationship constructor.
		/// </summary>
		public Inherited(Type source, Type target)
			: base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SourceTypeDomainRoleId, source), new RoleAssignment(TargetTypeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Inherited domain relationship constructor.
		/// </summary>
		public Inherited(Store store, params RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Inherited domain relationship constructor.
		/// </summary>
		public Inherited(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Inherited domain relationship constructor.
		/// </summary>
		public Inherited(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Inherited domain relationship constructor.
		/// </summary>
		public Inherited(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Domain Roles
		/// <summary>
		/// DomainRole SourceType.
		/// </summary>
		[DisplayNameResource("EvtaTro.ClassesLanguage.Inherited/SourceType.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.Inherited/SourceType.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="BaseTypes", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.Inherited/SourceType.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("c18128c1-197e-4dc3-a01a-44b155f115fc")]
		public virtual Type SourceType
		{
			[DebuggerStepThrough]
			get
			{
				return ((Type)(DomainRoleInfo.GetRolePlayer(this, SourceTypeDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SourceTypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the elements linked to a Type through the TargetType role.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Type> GetDerrivedTypes(Type element)
		{
			return new LinkedElementCollection<Type>(element, TargetTypeDomainRoleId);
		}
		/// <summary>
		/// DomainRole TargetType.
		/// </summary>
		[DisplayNameResource("EvtaTro.ClassesLanguage.Inherited/TargetType.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.Inherited/TargetType.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="DerrivedTypes", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.Inherited/TargetType.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("666af783-2409-463f-b33b-4a5a0c86d97e")]
		public virtual Type TargetType
		{
			[DebuggerStepThrough]
			get
			{
				return ((Type)(DomainRoleInfo.GetRolePlayer(this, TargetTypeDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, TargetTypeDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the elements linked to a Type through the SourceType role.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Type> GetBaseTypes(Type element)
		{
			return new LinkedElementCollection<Type>(element, SourceTypeDomainRoleId);
		}
		#endregion
		#region Helper methods

		/// <summary>
		/// Gets the links in which a Type plays the SourceType role.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Inherited> GetLinksToBaseTypes(Type sourceTypeInstance)
		{
			return DomainRoleInfo.GetElementLinks<Inherited>(sourceTypeInstance, SourceTypeDomainRoleId);
		}

		/// <summary>
		/// Gets the links in which a Type plays the TargetType role.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Inherited> GetLinksToDerrivedTypes(Type targetTypeInstance)
		{
			return DomainRoleInfo.GetElementLinks<Inherited>(targetTypeInstance, TargetTypeDomainRoleId);
		}

		/// <summary>
		/// Find elements along path Inherited.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Inherited> GetLinks(Type source, Type target)
		{
			List<Inherited> results = new List<Inherited>();
			foreach (Inherited link in DomainRoleInfo.GetElementLinks<Inherited>(source, SourceTypeDomainRoleId))
			{
				if (target.Equals(link.TargetType))
				{
					results.Add(link);
				}
			}
			return results.AsReadOnly();
		}

		/// <summary>
		/// Find elements along path Inherited.
		/// </summary>
		[DebuggerStepThrough]
		public static Inherited GetLink(Type source, Type target)
		{
			foreach (Inherited link in DomainRoleInfo.GetElementLinks<Inherited>(source, SourceTypeDomainRoleId))
			{
				if (target.Equals(link.TargetType))
				{
					return link;
				}
			}
			return null;
		}
		#endregion
		#region Id and serialization helpers
		#region Public IDs

		// These IDs are used in the serialization format as well as for programmatic access.
		// Version 1.0.0.0
		/// <summary>
		/// Domain Relationship Inherited domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x5182d2c5, 0x1768, 0x40a4, 0x99, 0x5e, 0x3e, 0x1c, 0xb5, 0x2a, 0x60, 0x09);
		/// <summary>
		/// Role Inherited.SourceType DomainRoleId.
		/// </summary>
		public static readonly Guid SourceTypeDomainRoleId = new Guid(0xc18128c1, 0x197e, 0x4dc3, 0xa0, 0x1a, 0x44, 0xb1, 0x55, 0xf1, 0x15, 0xfc);
		/// <summary>
		/// Role Inherited.TargetType DomainRoleId.
		/// </summary>
		public static readonly Guid TargetTypeDomainRoleId = new Guid(0x666af783, 0x2409, 0x463f, 0xb3, 0x3b, 0x4a, 0x5a, 0x0c, 0x86, 0xd9, 0x7e);

		#endregion
		#endregion
	}
	#endregion
}
#pragma warning restore 1591, 169
