/*
 * Defines the two embedding link types of the model: ClassHasFields ties one Class to one Field,
 * and ClassHasEvents ties one Class to one Event. On each link the Class plays the source role,
 * with ZeroMany multiplicity, and the member plays the target role, declared with multiplicity One
 * and with delete and copy propagation, so each field or event belongs to a single class. The
 * static role ids are the shared keys. Instance properties read and write role players through
 * them, and static helpers pass them to DomainRoleInfo to walk links either from the class side,
 * to list members or links, or from the member side, to find the owner. The source-and-target
 * constructors place a new link in the source's partition, while the store-based ones use the
 * store's default partition.
 */
namespace EvtaTro.ClassesLanguage
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	#region Domain Relationship: ClassHasFields
	/// <summary>
	/// The DomainRelationship that embeds Class to Field.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasFields.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasFields.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	[DomainObjectId("4ee096f5-cff9-40b8-85fb-9734ed8f4858")]
	public class ClassHasFields : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// The relationship ClassHasFields.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new System.Guid(0x4ee096f5,0xcff9,0x40b8,0x85,0xfb,0x97,0x34,0xed,0x8f,0x48,0x58);
		
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasFields"/>.
		/// </summary>
		/// <param name="source">The source of the link.</param>
		/// <param name="target">The target of the link.</param>
		public ClassHasFields(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Field target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[] { new RoleAssignment(ClassDomainRoleId, source),
				new RoleAssignment(FieldDomainRoleId, target) },
				null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasFields"/>.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ClassHasFields(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasFields"/>.
		/// </summary>  
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Optional property assignments.</param>
		public ClassHasFields(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasFields"/>.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ClassHasFields(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasFields"/>.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Optional property assignments.</param>
		public ClassHasFields(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ClassHasFields domain role 'Class'. Class the Field is inside
		/// RelationshipMultiplicities: ZeroMany
		/// </summary>
		[DomainObjectId("17204d69-8ca4-4a98-8c08-abe1f2c3f526")]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasFields/Class.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasFields/Class.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Fields", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassHasFields/Class.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the element that plays the source role on this link, found by
				// ClassDomainRoleId. The direct cast throws if that element is not a Class;
				// GetClass below uses as and returns null in that case instead.
				return (global::EvtaTro.ClassesLanguage.Class)DomainRoleInfo.GetRolePlayer(this, ClassDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Replaces the source role player on this same link object, so the embedded field
				// becomes attached to the given class while keeping its one link.
				DomainRoleInfo.SetRolePlayer(this, ClassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns the associated Class instance between this instance of Field and the given source.
		/// </summary>
		/// <param name="element">instance of Field from which to get the Class.</param>
		/// <returns>Associated instance of ClassHasFields. Null if there is no Class.</returns>
		[DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.Class GetClass(global::EvtaTro.ClassesLanguage.Field element)
		{
			// Starts at the field and looks across its target role (FieldDomainRoleId) to the
			// element at the far end. The as cast returns null both when the field has no owning
			// link and when the element found is not a Class.
			return DomainRoleInfo.GetLinkedElement(element, FieldDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
		}
		
		/// <summary>
		/// Sets the Class of the given instance of Field, the Class of which is the given source.
		/// </summary>
		/// <param name="element">Instance of Field, the Class for which is to be set.</param>
		/// <param name="newClass">New source for the given target.</param>
		[DebuggerStepThrough]
		public static void SetClass(global::EvtaTro.ClassesLanguage.Field element, global::EvtaTro.ClassesLanguage.Class newClass)
		{
			// Works from the field's side, through FieldDomainRoleId, the role declared with
			// multiplicity One, so newClass becomes the single owner that GetClass reads back.
			DomainRoleInfo.SetLinkedElement(element, FieldDomainRoleId, newClass);
		}
		
		/// <summary>
		/// The DomainRole representing the source of the relationship ClassHasFields.
		/// </summary>	
		public static readonly global::System.Guid ClassDomainRoleId = new System.Guid(0x17204d69,0x8ca4,0x4a98,0x8c,0x08,0xab,0xe1,0xf2,0xc3,0xf5,0x26);

		/// <summary>
		/// ClassHasFields domain role 'Field'. Fields inside the Class
		/// RelationshipMultiplicities: One
		/// </summary>
		[DomainObjectId("9c036066-c9e0-4aa9-8b7e-ebda89686d5e")]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasFields/Field.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasFields/Field.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Class", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassHasFields/Field.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		public virtual global::EvtaTro.ClassesLanguage.Field Field
		{
			[DebuggerStepThrough]
			get
			{
				// Direct cast of the target role player. FieldDomainRoleId is declared lower in
				// the class, but as a static readonly field it is set before any instance exists,
				// so the order of declaration has no effect here.
				return (global::EvtaTro.ClassesLanguage.Field)DomainRoleInfo.GetRolePlayer(this, FieldDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Swaps which field this link embeds and leaves the class end of the link
				// unchanged.
				DomainRoleInfo.SetRolePlayer(this, FieldDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns a LinkedElementCollection of the multiple Field instances associated with this instance of Class.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Field> GetFields(global::EvtaTro.ClassesLanguage.Class element)
		{
			// Builds the collection from the class and ClassDomainRoleId, so it holds the elements
			// at the far end of every ClassHasFields link in which this class is the source. Every
			// call returns a new collection object.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Field>(element, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Returns a ReadOnlyCollection of all associated instances of ClassHasFields in the model.
		/// </summary>
		/// <param name="classInstance">Instance of Class to find associated links of.</param>
		/// <returns>An IList of all the associated instances of ClassHasFields.</returns>	
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ClassHasFields> GetLinksToFields(global::EvtaTro.ClassesLanguage.Class classInstance)
		{
			// Returns the link objects rather than the fields, so callers can read or delete the
			// links themselves; the order is the one DomainRoleInfo reports.
			return DomainRoleInfo.GetElementLinks<ClassHasFields>(classInstance, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Returns the single associated link of type ClassHasFields in the model.
		/// </summary>
		/// <param name="fieldInstance">Instance of Field to find the associated link of.</param>
		/// <returns>Element that is linked. Null if none linked.</returns>
		[DebuggerStepThrough]
		public static ClassHasFields GetLinkToClass(global::EvtaTro.ClassesLanguage.Field fieldInstance)
		{
			// Gathers the links in which this field plays the target role. Because that role has
			// multiplicity One, a model that obeys it gives zero or one link here.
			IList<ClassHasFields> links = DomainRoleInfo.GetElementLinks<ClassHasFields>(fieldInstance, FieldDomainRoleId);
			// Debug.Assert runs only in debug builds. In a release build, a field with two links
			// passes silently and the first link is returned below.
			Debug.Assert(links.Count <= 1, "Multiplicity of Field not obeyed.");
			// No owning link means a null result, so callers must check it before use.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// With one link, or with more in a release build, the first entry in the list is
				// the result.
				return links[0];
			}
		}
		
		/// <summary>
		/// Returns a ReadOnlyCollection of associated instances of ClassHasFields in the model that have the specified 'Class' and 'Field'.
		/// </summary>
		/// <param name="source">Class to filter by.</param>
		/// <param name="target">Field to filter by.</param>
		/// <returns>IEnumerable of ClassHasFields, where all Class associated with the ClassHasFields are the given 'class'. Never null, but may be an empty IEnumerable.</returns>	
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ClassHasFields> GetLinks(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Field target)
		{
			// The result starts empty and is wrapped read-only at the end, so a query with no
			// match gives an empty collection, not null.
			List<ClassHasFields> retVal = new List<ClassHasFields>();
			// Only the source's own field links are scanned, so the work grows with the number of
			// fields on that class, not with the size of the model.
			IList<ClassHasFields> links =  DomainRoleInfo.GetElementLinks<ClassHasFields>(source, ClassDomainRoleId);
			foreach(ClassHasFields link in links)
			{
				// Equals is called on target, so target must not be null whenever source has at
				// least one field link. Each link's field is read through the Field property.
				if (target.Equals(link.Field))
				{
					// Every match is kept. For example, with three field links on the class and
					// the second field as target, three links are checked and one is added. Under
					// the multiplicity of One, the list holds at most one link.
					retVal.Add(link);
				}
			}
			// retVal is local and is not kept anywhere else, so the read-only view handed out
			// cannot be changed afterwards.
			return retVal.AsReadOnly();
		}
						
		/// <summary>
		/// Returns the associated instance of ClassHasFields if one exists.
		/// </summary>
		/// <param name="source">Class to filter by.</param>
		/// <param name="target">Field to filter by.</param>
		/// <returns>The found instance of ClassHasFields, or null if none were found.</returns>
		[DebuggerStepThrough]
		public static ClassHasFields GetLink(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Field target)
		{
			// Performs the same scan as GetLinks, but returns on the first match instead of
			// collecting all matches.
			IList<ClassHasFields> links =  DomainRoleInfo.GetElementLinks<ClassHasFields>(source, ClassDomainRoleId);
			foreach(ClassHasFields link in links)
			{
				// The same rule holds as in GetLinks: target must be non-null once any link
				// exists.
				if (target.Equals(link.Field))
				{
					// Early return, so links after the first match are never examined.
					return link;
				}
			}
			// Reached when source has no field links or none of them leads to target, for example
			// when target is embedded in another class.
			return null;
		}
		
		/// <summary>
		/// The DomainRole representing the target of the relationship ClassHasFields.
		/// </summary>	
		public static readonly global::System.Guid FieldDomainRoleId = new System.Guid(0x9c036066,0xc9e0,0x4aa9,0x8b,0x7e,0xeb,0xda,0x89,0x68,0x6d,0x5e);
		#endregion

	}
	#endregion




	#region Domain Relationship: ClassHasEvents
	/// <summary>
	/// The DomainRelationship that embeds Class to Event.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasEvents.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasEvents.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	[DomainObjectId("62219c3d-0919-4fac-bb03-e5536074137c")]
	public class ClassHasEvents : ElementLink
	{
		#region Constructor, domain properties
		/// <summary>
		/// The relationship ClassHasEvents.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new System.Guid(0x62219c3d,0x0919,0x4fac,0xbb,0x03,0xe5,0x53,0x60,0x74,0x13,0x7c);
		
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasEvents"/>.
		/// </summary>
		/// <param name="source">The source of the link.</param>
		/// <param name="target">The target of the link.</param>
		public ClassHasEvents(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Event target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[] { new RoleAssignment(ClassDomainRoleId, source),
				new RoleAssignment(EventDomainRoleId, target) },
				null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasEvents"/>.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ClassHasEvents(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasEvents"/>.
		/// </summary>  
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Optional property assignments.</param>
		public ClassHasEvents(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasEvents"/>.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ClassHasEvents(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
	
		/// <summary>
		/// Initializes a new instance of <see cref="ClassHasEvents"/>.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Optional property assignments.</param>
		public ClassHasEvents(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ClassHasEvents domain role 'Class'. Class that has the event
		/// RelationshipMultiplicities: ZeroMany
		/// </summary>
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasEvents/Class.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasEvents/Class.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("66342264-744c-4a84-bcb5-f169826e8455")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Events", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassHasEvents/Class.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the source role player by this relationship's own ClassDomainRoleId. That
				// id differs from the one in ClassHasFields, so the two relationships never see
				// each other's links. The direct cast throws if the element is not a Class.
				return (global::EvtaTro.ClassesLanguage.Class)DomainRoleInfo.GetRolePlayer(this, ClassDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Reattaches this same link, and so its event, to another class; the event keeps
				// its single link.
				DomainRoleInfo.SetRolePlayer(this, ClassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns the associated Class instance between this instance of Event and the given source.
		/// </summary>
		/// <param name="element">instance of Event from which to get the Class.</param>
		/// <returns>Associated instance of ClassHasEvents. Null if there is no Class.</returns>
		[DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.Class GetClass(global::EvtaTro.ClassesLanguage.Event element)
		{
			// Looks from the event across EventDomainRoleId to its owner. The as cast turns both
			// no link and a non-Class element into null.
			return DomainRoleInfo.GetLinkedElement(element, EventDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
		}
		
		/// <summary>
		/// Sets the Class of the given instance of Event, the Class of which is the given source.
		/// </summary>
		/// <param name="element">Instance of Event, the Class for which is to be set.</param>
		/// <param name="newClass">New source for the given target.</param>
		[DebuggerStepThrough]
		public static void SetClass(global::EvtaTro.ClassesLanguage.Event element, global::EvtaTro.ClassesLanguage.Class newClass)
		{
			// Goes through the event's role, declared with multiplicity One, so newClass becomes
			// the single owner reported by GetClass.
			DomainRoleInfo.SetLinkedElement(element, EventDomainRoleId, newClass);
		}
		
		/// <summary>
		/// The DomainRole representing the source of the relationship ClassHasEvents.
		/// </summary>	
		public static readonly global::System.Guid ClassDomainRoleId = new System.Guid(0x66342264,0x744c,0x4a84,0xbc,0xb5,0xf1,0x69,0x82,0x6e,0x84,0x55);

		/// <summary>
		/// ClassHasEvents domain role 'Event'. Event inside a Class
		/// RelationshipMultiplicities: One
		/// </summary>
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasEvents/Event.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("a3f62f86-13bf-4361-a0fb-2564412cec3e")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasEvents/Event.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Class", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassHasEvents/Event.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		public virtual global::EvtaTro.ClassesLanguage.Event Event
		{
			[DebuggerStepThrough]
			get
			{
				// Direct cast of the target role player found by EventDomainRoleId, which is
				// declared further down but set before any instance exists.
				return (global::EvtaTro.ClassesLanguage.Event)DomainRoleInfo.GetRolePlayer(this, EventDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Swaps the embedded event and keeps the same class at the source end.
				DomainRoleInfo.SetRolePlayer(this, EventDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Returns a LinkedElementCollection of the multiple Event instances associated with this instance of Class.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event> GetEvents(global::EvtaTro.ClassesLanguage.Class element)
		{
			// Lists the events at the far end of every ClassHasEvents link whose source is this
			// class. The fields of the same class do not appear, because they are reached by the
			// other relationship's role id.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event>(element, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Returns a ReadOnlyCollection of all associated instances of ClassHasEvents in the model.
		/// </summary>
		/// <param name="classInstance">Instance of Class to find associated links of.</param>
		/// <returns>An IList of all the associated instances of ClassHasEvents.</returns>	
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ClassHasEvents> GetLinksToEvents(global::EvtaTro.ClassesLanguage.Class classInstance)
		{
			// Returns the ClassHasEvents link objects of the class rather than the events
			// themselves.
			return DomainRoleInfo.GetElementLinks<ClassHasEvents>(classInstance, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Returns the single associated link of type ClassHasEvents in the model.
		/// </summary>
		/// <param name="eventInstance">Instance of Event to find the associated link of.</param>
		/// <returns>Element that is linked. Null if none linked.</returns>
		[DebuggerStepThrough]
		public static ClassHasEvents GetLinkToClass(global::EvtaTro.ClassesLanguage.Event eventInstance)
		{
			// Collects the links in which this event is the target, which is zero or one in a
			// model that obeys the declared multiplicity.
			IList<ClassHasEvents> links = DomainRoleInfo.GetElementLinks<ClassHasEvents>(eventInstance, EventDomainRoleId);
			// This check exists only in debug builds; release builds go on and use the first link.
			Debug.Assert(links.Count <= 1, "Multiplicity of Event not obeyed.");
			// An event with no owning link gives null.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// The first link found is the result, including in a release build with more than
				// one.
				return links[0];
			}
		}
		
		/// <summary>
		/// Returns a ReadOnlyCollection of associated instances of ClassHasEvents in the model that have the specified 'Class' and 'Event'.
		/// </summary>
		/// <param name="source">Class to filter by.</param>
		/// <param name="target">Event to filter by.</param>
		/// <returns>IEnumerable of ClassHasEvents, where all Class associated with the ClassHasEvents are the given 'class'. Never null, but may be an empty IEnumerable.</returns>	
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ClassHasEvents> GetLinks(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Event target)
		{
			// The result list starts empty, so a failed match still returns an empty read-only
			// collection.
			List<ClassHasEvents> retVal = new List<ClassHasEvents>();
			// Only the event links of source are scanned.
			IList<ClassHasEvents> links =  DomainRoleInfo.GetElementLinks<ClassHasEvents>(source, ClassDomainRoleId);
			// Each link is checked in the order DomainRoleInfo gives.
			foreach(ClassHasEvents link in links)
			{
				// target must be non-null when source has any event link, since Equals is called
				// on it.
				if (target.Equals(link.Event))
				{
					// All matches are kept; under the multiplicity of One there is at most one.
					retVal.Add(link);
				}
			}
			// The list is local and not kept elsewhere, so the returned read-only view stays
			// fixed.
			return retVal.AsReadOnly();
		}
						
		/// <summary>
		/// Returns the associated instance of ClassHasEvents if one exists.
		/// </summary>
		/// <param name="source">Class to filter by.</param>
		/// <param name="target">Event to filter by.</param>
		/// <returns>The found instance of ClassHasEvents, or null if none were found.</returns>
		[DebuggerStepThrough]
		public static ClassHasEvents GetLink(global::EvtaTro.ClassesLanguage.Class source, global::EvtaTro.ClassesLanguage.Event target)
		{
			// Performs the same scan as GetLinks for events, ending at the first match.
			IList<ClassHasEvents> links =  DomainRoleInfo.GetElementLinks<ClassHasEvents>(source, ClassDomainRoleId);
			foreach(ClassHasEvents link in links)
			{
				// The same comparison as in GetLinks, with the same need for a non-null target.
				if (target.Equals(link.Event))
				{
					// Later links are not examined once a match is found.
					return link;
				}
			}
			// Null when source has no event links or none of them leads to target.
			return null;
		}
		
		/// <summary>
		/// The DomainRole representing the target of the relationship ClassHasEvents.
		/// </summary>	
		public static readonly global::System.Guid EventDomainRoleId = new System.Guid(0xa3f62f86,0x13bf,0x4361,0xa0,0xfb,0x25,0x64,0x41,0x2c,0xec,0x3e);
		#endregion

	}
	#endregion
}
