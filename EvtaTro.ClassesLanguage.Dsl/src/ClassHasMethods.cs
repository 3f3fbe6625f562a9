/*
 * Defines the embedding link that ties one Class to each Method it owns, along with static helpers
 * that read and change those links in a modeling store. Every lookup starts from one of two role
 * ids: ClassDomainRoleId finds links from the owning Class's side and MethodDomainRoleId from the
 * owned Method's side, while DomainRoleInfo runs the actual store query or update. The Class role
 * allows any number of links but the Method role allows exactly one, so Method-side helpers return
 * a single link or element. The Method role propagates delete and copy, so deleting the owning
 * Class or the link deletes the Method, and copying the Class copies its Methods.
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
	/// Describes the Methods relationship between a source Class and a target Method.
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasMethods.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasMethods.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("0227087a-898f-4904-a4b5-3a108e8eef17")]
	[DomainRelationship(IsEmbedding = true)]
	public class ClassHasMethods : ElementLink
	{
		#region Constructor, domain properties and domain roles

		#region Constructor
		/// <summary>
		/// ClassHasMethods domain relationship constructor.
		/// </summary>
		public ClassHasMethods(Class source, Method target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(ClassDomainRoleId, source), new RoleAssignment(MethodDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='store'>Store where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		public ClassHasMethods(Store store, params RoleAssignment[] roleAssignments)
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
		public ClassHasMethods(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='partition'>Partition where new element is to be created.</param>
		/// <param name='roleAssignments'>List of relationship role assignments for the new link.</param>
		public ClassHasMethods(Partition partition, params RoleAssignment[] roleAssignments)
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
		public ClassHasMethods(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Factory methods
		/// <summary>
		/// Factory method.
		/// </summary>
		/// <param name="classInstance">ModelElement instance serving in the ClassDomainRole.</param>
		/// <returns>A ReadOnlyCollection of ClassHasMethods instances.</returns>
		/// <remarks>Will never return null.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasMethods> GetLinksToMethods(Class classInstance)
		{
			// Queries the store for every link in which classInstance fills the Class role. A
			// Class owning three Methods yields three links, and a Class owning none yields an
			// empty collection rather than null.
			return DomainRoleInfo.GetElementLinks<ClassHasMethods>(classInstance, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Factory method for the MethodDomainRole.
		/// </summary>
		/// <param name="methodInstance">ModelElement instance serving in the MethodDomainRole.</param>
		/// <returns>ClassHasMethods instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ClassHasMethods GetLinkToClass(Method methodInstance)
		{
			// Looks from the Method's side: MethodDomainRoleId selects the links in which
			// methodInstance is the owned end.
			global::System.Collections.Generic.IList<ClassHasMethods> links = DomainRoleInfo.GetElementLinks<ClassHasMethods>(methodInstance, MethodDomainRoleId);
			// The Method role has multiplicity One, so more than one link breaks the model's rule.
			// This check runs only in debug builds; a release build falls through and returns the
			// first link.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Method not obeyed.");
			// Zero links means methodInstance has no owning Class, and the caller gets null
			// instead of an exception from indexing an empty list.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// While the multiplicity holds, index 0 is the only link.
				return links[0];
			}
		}
		
		/// <summary>
		/// Factory method for ClassHasMethods.
		/// </summary>
		/// <param name='source'>Class instance.</param>
		/// <param name='target'>Method instance.</param>
		/// <returns>ClassHasMethods relationship.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ClassHasMethods> GetLinks(Class source, Method target)
		{
			// Matches are collected into a fresh list, so the caller gets a read-only snapshot
			// rather than the store's own collection.
			global::System.Collections.Generic.List<ClassHasMethods> result = new global::System.Collections.Generic.List<ClassHasMethods>();
			// Only the source Class's links are scanned, so the cost grows with that Class's
			// method count, not with the size of the store.
			global::System.Collections.Generic.IList<ClassHasMethods> links = DomainRoleInfo.GetElementLinks<ClassHasMethods>(source, ClassDomainRoleId);
			foreach (ClassHasMethods link in links)
			{
				// target must be non-null whenever source has links, because Equals is called on
				// it for each link's Method end. Example: source owns m1 and m2 and target is m2,
				// so only the second link passes.
				if (target.Equals(link.Method))
				{
					// Every match is kept, so if the same pair were linked twice, both links are
					// returned; GetLink would show only the first.
					result.Add(link);
				}
			}
			// An empty result, never null, means source does not own target.
			return result.AsReadOnly();
		}
		
		/// <summary>
		/// Factory method for ClassHasMethods
		/// </summary>
		/// <param name='source'>Class instance.</param>
		/// <param name='target'>Method instance.</param>
		/// <returns>ClassHasMethods relationship, or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ClassHasMethods GetLink(Class source, Method target)
		{
			// This is the same owner-side scan as GetLinks, but it stops at the first match
			// instead of collecting all of them.
			global::System.Collections.Generic.IList<ClassHasMethods> links = DomainRoleInfo.GetElementLinks<ClassHasMethods>(source, ClassDomainRoleId);
			foreach (ClassHasMethods link in links)
			{
				if (target.Equals(link.Method))
				{
					// Returning the first hit means any later link for the same pair is not
					// reported here.
					return link;
				}
			}
			// Null means no link joins this Class to this Method, which includes the case where
			// the Method belongs to another Class.
			return null;
		}
		
		/// <summary>
		/// Factory method for the ClassDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the ClassDomainRole.</param>
		/// <returns>LinkedElementCollection instance.</returns>
		/// <remarks>will never return null.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<Method> GetMethods(Class element)
		{
			// Wraps the links where element plays the Class role as a list of their Method ends. A
			// new wrapper is built on each call and is never null, and adding to or removing from
			// it creates or deletes ClassHasMethods links.
			return new LinkedElementCollection<Method>(element, ClassDomainRoleId);
		}
		
		/// <summary>
		/// Factory method for the MethodDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the MethodDomainRole.</param>
		/// <returns>Class instance or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Class GetClass(Method element)
		{
			// Follows the Method's single link to the element at the opposite end. The as cast
			// yields null both when no link exists and when the linked element is not a Class.
			return DomainRoleInfo.GetLinkedElement(element, MethodDomainRoleId) as Class;
		}
		
		/// <summary>
		/// Factory method for the MethodDomainRole.
		/// </summary>
		/// <param name="element">ModelElement instance serving in the MethodDomainRole.</param>
		/// <param name="newClass">The new instance of Class to set.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetClass(Method element, Class newClass)
		{
			// Sets the opposite end of the Method's single-valued role, which changes the Class
			// that owns element rather than adding a second owner.
			DomainRoleInfo.SetLinkedElement(element, MethodDomainRoleId, newClass);
		}
		#endregion
		#region Accessor properties
		/// <summary>
		/// GetPropertyValue accessor for the Class source domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Methods", PropertyDisplayNameKey = "EvtaTro.ClassesLanguage.ClassHasMethods/Class.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasMethods/Class.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasMethods/Class.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("0fc7a433-0d8a-44f3-820c-8184f0c22722")]
		public virtual Class Class
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws if the Class-role player is not a Class, unlike GetClass,
				// which yields null in that case.
				return (Class)DomainRoleInfo.GetRolePlayer(this, ClassDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this existing link to a different Class, so the embedded Method moves
				// to that owner while the link object itself stays the same.
				DomainRoleInfo.SetRolePlayer(this, ClassDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// GetPropertyValue accessor for the Method target domain role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Class", PropertyDisplayNameKey = "EvtaTro.ClassesLanguage.ClassHasMethods/Method.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Multiplicity.One)]
		[DisplayNameResource("EvtaTro.ClassesLanguage.ClassHasMethods/Method.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ClassesLanguage.ClassHasMethods/Method.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("3da48ea9-f09b-4734-89b7-5ef12eee3082")]
		public virtual Method Method
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the embedded Method, which is the end that the search loops in GetLinks
				// and GetLink compare against their target.
				return (Method)DomainRoleInfo.GetRolePlayer(this, MethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Swaps which Method this link embeds. Because each Method must sit in exactly one
				// owning link, the Method taken off this link has no Class until it is linked
				// again.
				DomainRoleInfo.SetRolePlayer(this, MethodDomainRoleId, value);
			}
		}
		#endregion
		#region Domain role Ids
		/// <summary>
		/// DomainRole Id for the ClassHasMethods Class domain role: Methods
		/// </summary>
		public static readonly global::System.Guid ClassDomainRoleId = new global::System.Guid(0x0fc7a433, 0x0d8a, 0x44f3, 0x82, 0x0c, 0x81, 0x84, 0xf0, 0xc2, 0x27, 0x22);
		/// <summary>
		/// DomainRole Id for the ClassHasMethods Method domain role: Class
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid(0x3da48ea9, 0xf09b, 0x4734, 0x89, 0xb7, 0x5e, 0xf1, 0x2e, 0xee, 0x30, 0x82);
		/// <summary>
		/// Domain Id for the ClassHasMethods relationship
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0227087a, 0x898f, 0x4904, 0xa4, 0xb5, 0x3a, 0x10, 0x8e, 0x8e, 0xef, 0x17);
		#endregion
		#endregion
	}
}
