/*
 * Models a Class's ownership of Property elements as an embedding link, with static lookups from
 * either end and accessors on the link itself. A Class may own any number of these links, but a
 * Property may sit in exactly one, so queries from the Property side end in either one link or
 * none. All reads and writes go through DomainRoleInfo, keyed by ClassDomainRoleId for the owner's
 * end and PropertyDomainRoleId for the owned end; passing the wrong id searches the opposite side.
 * Because the Property role propagates delete and copy, deleting the owning Class or the link
 * deletes the Property, and copying the Class copies its Properties.
 */
namespace EvtaTro.ClassesLanguage
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Describes the Properties relationship between a source Class and a target Property.
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasProperties.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasProperties.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("dbeea8d1-ff49-4606-8a40-dde3821197fb")]
	[DomainRelationship(IsEmbedding = true)]
	public class ClassHasProperties : ElementLink
	{
		#region Constructor, domain properties and domain roles

		#region Constructor
		/// <summary>
		/// ClassHasProperties domain relationship constructor.
		/// </summary>
		public ClassHasProperties(Class source, Property target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(ClassDomainRoleId, source), new RoleAssignment(PropertyDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='store'>Store where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		public ClassHasProperties(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='store'>Store where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		/// <param name='propertyAssignments'>List of domain property id/value pairs to set once the element has been created. Using this constructor,
		/// rather than setting domain properties in the returned element, may allow some code (such as code generated to support undo actions
		/// in the presence of custom code) to function more appropriately.</param>
		public ClassHasProperties(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='partition'>Partition where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		public ClassHasProperties(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='partition'>Partition where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		/// <param name='propertyAssignments'>List of domain property id/value pairs to set once the element has been created. Using this constructor,
		/// rather than setting domain properties in the returned element, may allow some code (such as code generated to support undo actions
		/// in the presence of custom code) to function more appropriately.</param>
		public ClassHasProperties(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Factory methods
		/// <summary>
		/// Factory method.
		/// </summary>
		/// <param name="classInstance">ModelElement instance serving in the ClassDomainRole.</param>
		/// <returns>A ReadOnlyCollection of ClassHasProperties instances.</returns>
		/// <remarks>Will never return null.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasProperties> GetLinksToProperties(Class classInstance)
		{
			// Returns the owner-side links of classInstance. For a Class with properties Name and
			// Age this holds two links, and for a Class with no properties it is empty, never
			// null.
			return DomainRoleInfo.GetElementLinks<ClassHasProperties>(classInstance, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Factory method for the PropertyDomainRole.
		/// </summary>
		/// <param name="propertyInstance">ModelElement instance serving in the PropertyDomainRole.</param>
		/// <returns>ClassHasProperties instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ClassHasProperties GetLinkToClass(Property propertyInstance)
		{
			// PropertyDomainRoleId searches from the owned end, so the list holds the links that
			// embed propertyInstance, which should number none or one.
			global::System.Collections.Generic.IList<ClassHasProperties> links = DomainRoleInfo.GetElementLinks<ClassHasProperties>(propertyInstance, PropertyDomainRoleId);
			// Guards the multiplicity-One rule of the Property role in debug builds only. In a
			// release build a second link goes unreported, and the first link is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Property not obeyed.");
			// An empty list means propertyInstance has no owning Class, and the caller gets null
			// instead of an exception from indexing.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// The single permitted link sits at index 0.
				return links[0];
			}
		}
		
		/// <summary>
		/// Factory method for ClassHasProperties.
		/// </summary>
		/// <param name='source'>Class instance.</param>
		/// <param name='target'>Property instance.</param>
		/// <returns>ClassHasProperties relationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasProperties> GetLinks(Class source, Property target)
		{
			// A separate list is filled so that the returned read-only wrapper does not expose the
			// store's own link list.
			global::System.Collections.Generic.List<ClassHasProperties> result = new global::System.Collections.Generic.List<ClassHasProperties>();
			// Scanning starts from source, so a Property owned by some other Class is never found
			// here.
			global::System.Collections.Generic.IList<ClassHasProperties> links = DomainRoleInfo.GetElementLinks<ClassHasProperties>(source, ClassDomainRoleId);
			foreach (ClassHasProperties link in links)
			{
				// Matching calls target's Equals against each link's Property end, so target must
				// not be null once source has any link. Example: for a Class owning Name and Age
				// with target Age, only the Age link is added.
				if (target.Equals(link.Property))
				{
					// Every match is kept, so a pair linked more than once returns all of its
					// links.
					result.Add(link);
				}
			}
			// An empty collection, never null, signals that source does not own target.
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Factory method for ClassHasProperties
		/// </summary>
		/// <param name='source'>Class instance.</param>
		/// <param name='target'>Property instance.</param>
		/// <returns>ClassHasProperties relationship, or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ClassHasProperties GetLink(Class source, Property target)
		{
			// Reads the same owner-side links as GetLinks, whose count grows with the number of
			// properties source owns.
			global::System.Collections.Generic.IList<ClassHasProperties> links = DomainRoleInfo.GetElementLinks<ClassHasProperties>(source, ClassDomainRoleId);
			foreach (ClassHasProperties link in links)
			{
				if (target.Equals(link.Property))
				{
					// Returns at the first match, so any further links for the same pair are not
					// reported here.
					return link;
				}
			}
			// No match yields null, and that includes a target owned by another Class.
			return null;
		}
		
		/// <summary>
		/// Factory method for the ClassDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the ClassDomainRole.</param>
		/// <returns>LinkedElementCollection instance.</returns>
		/// <remarks>will never return null.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<Property> GetProperties(Class element)
		{
			// Builds a new list view over the Property ends of element's owner-side links on each
			// call. The view is never null, and changes made through it create or delete
			// ClassHasProperties links.
			return new LinkedElementCollection<Property>(element, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Factory method for the PropertyDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the PropertyDomainRole.</param>
		/// <returns>Class instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Class GetClass(Property element)
		{
			// Reads the element at the far end of the Property's single link. Null comes back both
			// when the Property has no owner and when the far element is not a Class, because as
			// does not throw.
			return DomainRoleInfo.GetLinkedElement(element, PropertyDomainRoleId) as Class;
		}
		
		/// <summary>
		/// Factory method for the PropertyDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the PropertyDomainRole.</param>
		/// <param name="newClass">The new instance of Class to set.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetClass(Property element, Class newClass)
		{
			// Because the Property role is single-valued, setting its far end reassigns ownership
			// of element to newClass rather than adding a second owner.
			DomainRoleInfo.SetLinkedElement(element, PropertyDomainRoleId, newClass);
		}
		#endregion
		#region Accessor properties
		/// <summary>
		/// GetPropertyValue accessor for the Class source domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Properties", PropertyDisplayNameKey = "EvtaTro.ClassesLanguage.ClassHasProperties/Class.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasProperties/Class.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasProperties/Class.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("109e62a0-103c-4a14-ae98-f06eb43bcbc8")]
		public virtual Class Class
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws InvalidCastException if the Class-role player is not a
				// Class, whereas GetClass would return null in that case.
				return (Class)DomainRoleInfo.GetRolePlayer(this, ClassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link, and with it the embedded Property, to another owning Class
				// without creating a new link.
				DomainRoleInfo.SetRolePlayer(this, ClassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// GetPropertyValue accessor for the Property target domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Class", PropertyDisplayNameKey = "EvtaTro.ClassesLanguage.ClassHasProperties/Property.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Multiplicity.One)]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasProperties/Property.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasProperties/Property.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("e47457d7-1bab-41e0-9472-60a5154cefbc")]
		public virtual Property Property
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Gives the owned end, which is the value GetLinks and GetLink compare their
				// target against.
				return (Property)DomainRoleInfo.GetRolePlayer(this, PropertyDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-targets this link at another Property. The Property it held loses its only
				// owning link and has no Class until it is linked again.
				DomainRoleInfo.SetRolePlayer(this, PropertyDomainRoleId, value);
			}
		}
		#endregion
		#region Domain role Ids
		/// <summary>
		/// DomainRole Id for the ClassHasProperties Class domain role: Properties
		/// </summary>
		public static readonly global::System.Guid ClassDomainRoleId = new global::System.Guid(0x109e62a0, 0x103c, 0x4a14, 0xae, 0x98, 0xf0, 0x6e, 0xb4, 0x3b, 0xcb, 0xc8);
		/// <summary>
		/// DomainRole Id for the ClassHasProperties Property domain role: Class
		/// </summary>
		public static readonly global::System.Guid PropertyDomainRoleId = new global::System.Guid(0xe47457d7, 0x1bab, 0x41e0, 0x94, 0x72, 0x60, 0xa5, 0x15, 0x4c, 0xef, 0xbc);
		/// <summary>
		/// Domain Id for the ClassHasProperties relationship
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xdbeea8d1, 0xff49, 0x4606, 0x8a, 0x40, 0xdd, 0xe3, 0x82, 0x11, 0x97, 0xfb);
		#endregion
		#endregion
	}
}
