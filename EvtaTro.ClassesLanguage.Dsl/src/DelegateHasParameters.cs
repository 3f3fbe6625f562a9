/*
 * Defines the embedding relationship that ties each Parameter to the Delegate that owns it, as an
 * ElementLink kept in the modeling store. Links are made through the constructors, whose role
 * assignments pair DelegateDomainRoleId with the owner and ParameterDomainRoleId with the owned
 * element. Every accessor passes one of these two ids to DomainRoleInfo to say which end an
 * element sits on. Instance properties read or replace one end of a single link, static methods go
 * from a player to its partner, and the link accessors return the link objects themselves.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace EvtaTro.ClassesLanguage
{
	#region DelegateHasParameters domain relationship

	/// <summary>
	/// DomainRelationship DelegateHasParameters
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("6743099d-6da8-4369-a55a-920959448cb2")]
	[DomainRelationship(IsEmbedding=true)]
	public class DelegateHasParameters : ElementLink
	{
		#region Constructor, domain role and domain relationship id methods

		/// <summary>
		/// DelegateHasParameters domain relationship constructor.
		/// </summary>
		public DelegateHasParameters(Delegate source, Parameter target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(DelegateDomainRoleId, source), new RoleAssignment(ParameterDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// DelegateHasParameters domain relationship constructor.
		/// </summary>
		public DelegateHasParameters(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// DelegateHasParameters domain relationship constructor.
		/// </summary>
		public DelegateHasParameters(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DelegateHasParameters domain relationship constructor.
		/// </summary>
		public DelegateHasParameters(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// DelegateHasParameters domain relationship constructor.
		/// </summary>
		public DelegateHasParameters(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainRelationship domain class id for DelegateHasParameters.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6743099d, 0x6da8, 0x4369, 0xa5, 0x5a, 0x92, 0x09, 0x59, 0x44, 0x8c, 0xb2);

		/// <summary>
		///  DomainRole Delegate id.
		/// </summary>
		public static readonly global::System.Guid DelegateDomainRoleId = new global::System.Guid(0xa0669697, 0x6531, 0x4ae2, 0xb1, 0x50, 0xa3, 0x54, 0xc3, 0x95, 0x9e, 0x8c);
		/// <summary>
		///  DomainRole Parameter id.
		/// </summary>
		public static readonly global::System.Guid ParameterDomainRoleId = new global::System.Guid(0xd6b9e5b5, 0x1d22, 0x49da, 0xb5, 0x17, 0xca, 0xae, 0x64, 0xee, 0xa3, 0x68);
		#endregion // Constructor, domain role and domain relationship id methods

		#region Property Accessors

		/// <summary>
		/// Gets and returns the Delegate domain role player.
		/// </summary>
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters/Delegate.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters/Delegate.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Parameters", PropertyDisplayNameKey=@"EvtaTro.ClassesLanguage.DelegateHasParameters/Delegate.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("a0669697-6531-4ae2-b150-a354c3959e8c")]
		public virtual global::EvtaTro.ClassesLanguage.Delegate Delegate
		{
			// The debugger steps over this accessor, so stepping into a caller does not stop
			// inside the role lookup.
			[DebuggerStepThrough]
			get
			{
				// The store returns the player as a ModelElement; the explicit cast throws
				// InvalidCastException if that end holds anything other than a Delegate, and there
				// is no null check before the cast.
				return (Delegate)DomainRoleInfo.GetRolePlayer(this, DelegateDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Replaces the owner at the Delegate end of this one link while the link object
				// stays the same, which moves the Parameter to another delegate.
				DomainRoleInfo.SetRolePlayer(this, DelegateDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the related DelegateHasParameters in which the supplied DomainClass is playing the Delegate domain role.
		/// </summary>
		/// <param name="element">ModelElement in Parameter role.</param>
		/// <returns>Delegate instance.</returns>
		[DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.Delegate GetDelegate(global::EvtaTro.ClassesLanguage.Parameter element)
		{
			// The element is looked up by its own role, the Parameter end, so the result is the
			// player at the opposite Delegate end; "as" turns a player of another type into null
			// instead of throwing.
			return DomainRoleInfo.GetLinkedElement(element, ParameterDomainRoleId) as global::EvtaTro.ClassesLanguage.Delegate;
		}

		/// <summary>
		/// Modifies the related DelegateHasParameters in which the supplied DomainClass is playing the Parameter domain role.
		/// </summary>
		/// <param name="element">ModelElement in Delegate role.</param>
		/// <param name="newDelegate">ObjectType to relate.</param>
		[DebuggerStepThrough]
		public static void SetDelegate(global::EvtaTro.ClassesLanguage.Parameter element, global::EvtaTro.ClassesLanguage.Delegate newDelegate)
		{
			// The role id names the end the element plays, so the given parameter is matched as
			// the Parameter end and newDelegate becomes the element on the opposite end.
			DomainRoleInfo.SetLinkedElement(element, ParameterDomainRoleId, newDelegate);
		}

		/// <summary>
		/// Gets and returns the Parameter domain role player.
		/// </summary>
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters/Parameter.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"EvtaTro.ClassesLanguage.DelegateHasParameters/Parameter.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Delegate", PropertyDisplayNameKey=@"EvtaTro.ClassesLanguage.DelegateHasParameters/Parameter.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		[DomainObjectId("d6b9e5b5-1d22-49da-b517-caae64eea368")]
		public virtual global::EvtaTro.ClassesLanguage.Parameter Parameter
		{
			// Same step-over behaviour as the Delegate accessor, for the owned end.
			[DebuggerStepThrough]
			get
			{
				// Mirrors the Delegate getter: this link's Parameter end is fetched by its role id
				// and cast, and the cast throws if that player is not a Parameter.
				return (Parameter)DomainRoleInfo.GetRolePlayer(this, ParameterDomainRoleId);
			}
			// Marks the setter the same way, so stepping through assignments to the Parameter end
			// skips it.
			[DebuggerStepThrough]
			set
			{
				// Puts a different Parameter at the owned end of this link; since each parameter
				// may have exactly one owning delegate, the new parameter should not already
				// belong to another link of this relationship.
				DomainRoleInfo.SetRolePlayer(this, ParameterDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the related collection of DelegateHasParameters in which the supplied DomainClass is playing the Delegate domain role.
		/// </summary>
		/// <param name="element">ModelElement in Parameter role.</param>
		/// <returns>LinkedElementCollection Parameter.</returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::EvtaTro.ClassesLanguage.Parameter> GetParameters(global::EvtaTro.ClassesLanguage.Delegate element)
		{
			// A new collection object is built on each call, anchored at the delegate in its
			// Delegate role, so its items are the Parameters found at the far end of each of that
			// delegate's links.
			return new LinkedElementCollection<global::EvtaTro.ClassesLanguage.Parameter>(element, DelegateDomainRoleId);
		}
		#endregion // Property Accessors

		#region Related Link Accessors

		/// <summary>
		/// Gets an <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection{TElement}"/> of <see cref="DelegateHasParameters"/> relationships in which the specified instance of <see cref="Delegate" /> plays the
		/// role of <c>Delegate</c>.
		/// </summary>
		/// <param name="delegateInstance">An instance of <see cref="Delegate" />.</param>
		/// <returns>An <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection{TElement}"/> of <see cref="DelegateHasParameters"/> instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.DelegateHasParameters> GetLinksToParameters(global::EvtaTro.ClassesLanguage.Delegate delegateInstance)
		{
			// Returns the link objects rather than the parameters, which gives callers each link
			// itself, for example to delete a single link; the list is empty when the delegate
			// owns no parameters.
			return DomainRoleInfo.GetElementLinks<DelegateHasParameters>(delegateInstance, DelegateDomainRoleId);
		}

		/// <summary>
		/// Gets an instance of <see cref="DelegateHasParameters"/>relationship in which the specified instance of <see cref="Parameter" /> plays the
		/// role of <c>Parameter</c>.
		/// </summary>
		/// <param name="parameterInstance">An instance of <see cref="Parameter" />.</param>
		/// <returns>An instance of <see cref="DelegateHasParameters"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::EvtaTro.ClassesLanguage.DelegateHasParameters GetLinkToDelegate(global::EvtaTro.ClassesLanguage.Parameter parameterInstance)
		{
			// Starting from the Parameter end finds the links that own this parameter; the
			// multiplicity of One means there should be at most one.
			IList<global::EvtaTro.ClassesLanguage.DelegateHasParameters> links = DomainRoleInfo.GetElementLinks<DelegateHasParameters>(parameterInstance, ParameterDomainRoleId);
			// Debug.Assert runs only in debug builds; in a release build, surplus links are not
			// reported and the first one is returned.
			Debug.Assert(links.Count <= 1, "Multiplicity of Parameter not obeyed.");
			// A parameter that no delegate owns yet gives null, not an exception.
			return (links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Gets an <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection{TElement}"/> of <see cref="DelegateHasParameters"/> relationships that exist between the two specified role players.
		/// </summary>
		/// <param name="source">An instance of <see cref="global::EvtaTro.ClassesLanguage.Delegate"/> that plays the role of the source.</param>
		/// <param name="target">An instance of <see cref="global::EvtaTro.ClassesLanguage.Parameter"/> that plays the role of the target.</param>
		/// <returns>An <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection{TElement}"/> of <see cref="DelegateHasParameters"/> instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.DelegateHasParameters> GetLinks(global::EvtaTro.ClassesLanguage.Delegate source, global::EvtaTro.ClassesLanguage.Parameter target)
		{
			// Results go into a new list, so the returned read-only view is not tied to the
			// store's own link list.
			List<global::EvtaTro.ClassesLanguage.DelegateHasParameters> links = new List<global::EvtaTro.ClassesLanguage.DelegateHasParameters>();
			// Only the source's links are scanned, so the cost grows with the number of parameters
			// the delegate owns, not with the size of the store.
			IList<global::EvtaTro.ClassesLanguage.DelegateHasParameters> sourceLinks = DomainRoleInfo.GetElementLinks<DelegateHasParameters>(source, DelegateDomainRoleId);
			// Each link from the source is checked in the store's order, so matches keep that
			// order.
			foreach (global::EvtaTro.ClassesLanguage.DelegateHasParameters link in sourceLinks)
			{
				// Equals is called on target, so target must not be null; the comparison uses
				// whatever equality Parameter defines.
				if (target.Equals(link.Parameter))
				{
					// Every match is kept; a single parameter normally yields at most one link,
					// but the list would hold any extra ones.
					links.Add(link);
				}
			}

			// Wraps the list in a read-only collection; an empty collection, not null, means the
			// two elements are not linked.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a <see cref="DelegateHasParameters"/> that exists between the two specified role players.
		/// </summary>
		/// <param name="source">An instance of <see cref="global::EvtaTro.ClassesLanguage.Delegate"/> that plays the role of the source.</param>
		/// <param name="target">An instance of <see cref="global::EvtaTro.ClassesLanguage.Parameter"/> that plays the role of the target.</param>
		/// <returns>An existing instance of <see cref="DelegateHasParameters"/> or a null reference if no such link exists.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::EvtaTro.ClassesLanguage.DelegateHasParameters GetLink(global::EvtaTro.ClassesLanguage.Delegate source, global::EvtaTro.ClassesLanguage.Parameter target)
		{
			// Uses the same source-side scan as GetLinks, so the same non-null precondition on
			// target applies.
			IList<global::EvtaTro.ClassesLanguage.DelegateHasParameters> sourceLinks = DomainRoleInfo.GetElementLinks<DelegateHasParameters>(source, DelegateDomainRoleId);
			// The loop ends at the first match, so GetLink gives the first element of what
			// GetLinks would return for the same pair.
			foreach (global::EvtaTro.ClassesLanguage.DelegateHasParameters link in sourceLinks)
			{
				// Matches by calling Equals on target against the Parameter end of each link.
				if (target.Equals(link.Parameter))
				{
					// Returning here skips the remaining links, unlike GetLinks, which keeps
					// scanning and collects every match.
					return link;
				}
			}

			// Null means the delegate has no link to this parameter, including when the parameter
			// is owned by a different delegate.
			return null;
		}
		#endregion // Related Link Accessors
	}
	#endregion // DelegateHasParameters domain relationship
}

#pragma warning restore 1591
