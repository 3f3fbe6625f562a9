/*
 * Declares the identity and construction of two diagram element types: DelegateCompartmentShape, a
 * compartment shape, and InheritanceConnector, a binary link shape. Each has a domain class Guid.
 * It holds the same value as the DomainObjectId attribute on its class, so the two must be changed
 * together. The display name and description attributes look up resource strings by key in the
 * domain model's resource set. The store constructor passes the store's default partition to the
 * partition constructor, or null for a null store, and that constructor hands the property
 * assignments to the base. The connector also chooses its end decorations for each instance.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// CompartmentShape DelegateCompartmentShape.
	/// </summary>
	[DisplayNameResource("EvtaTro.ClassesLanguage.DelegateCompartmentShape.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("994b4ac5-6045-4135-af5a-6ee9dc8e22a1")]
	[DescriptionResource("EvtaTro.ClassesLanguage.DelegateCompartmentShape.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class DelegateCompartmentShape : CompartmentShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// DelegateCompartmentShape domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x994b4ac5, 0x6045, 0x4135, 0xaf, 0x5a, 0x6e, 0xe9, 0xdc, 0x8e, 0x22, 0xa1);

		/// <summary>
		/// Initializes a new instance of DelegateCompartmentShape.
		/// </summary>
		/// <param name="store">Store in which this shape instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs. Can be empty or null.</param>
		/// <remarks>Calls OnInitialize().</remarks>
		public DelegateCompartmentShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{

		}

		/// <summary>
		/// Initializes a new instance of DelegateCompartmentShape.
		/// </summary>
		/// <param name="partition">Partition in which this shape instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs. Can be empty or null.</param>
		/// <remarks>Calls OnInitialize().</remarks>
		public DelegateCompartmentShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{

		}
		#endregion

	}

	/// <summary>
	/// Connector InheritanceConnector.
	/// </summary>
	[DomainObjectId("0e3c658b-5090-4156-96dc-0ff52758cec2")]
	[CLSCompliant(true)]
	[DescriptionResource("EvtaTro.ClassesLanguage.InheritanceConnector.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ClassesLanguage.InheritanceConnector.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public partial class InheritanceConnector : BinaryLinkShape
	{
		#region Constructor, domain class Id
		/// <summary>
		/// InheritanceConnector domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x0e3c658b, 0x5090, 0x4156, 0x96, 0xdc, 0x0f, 0xf5, 0x27, 0x58, 0xce, 0xc2);

		/// <summary>
		/// Initializes a new instance of InheritanceConnector.
		/// </summary>
		/// <param name="store">Store in which this shape instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs. Can be empty or null.</param>
		/// <remarks>Calls OnInitialize().</remarks>
		public InheritanceConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{

		}

		/// <summary>
		/// Initializes a new instance of InheritanceConnector.
		/// </summary>
		/// <param name="partition">Partition in which this shape instance will be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs. Can be empty or null.</param>
		/// <remarks>Calls OnInitialize().</remarks>
		public InheritanceConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			
		}

		/// <summary>
		/// Runs for each connector instance, unlike the class style set, which is shared by all
		/// connectors, so the link ends are set on every new InheritanceConnector.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			// The base setup runs first, so the decorator choice below takes precedence over
			// anything the base sets for the link ends.
			base.InitializeInstanceResources();
			// The first argument leaves the source end undecorated and the second puts a hollow
			// arrow at the target end of the inheritance link.
			SetDecorators(null, LinkDecorator.DecoratorHollowArrow, false);
		}
		#endregion
	}
}
