using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// ObjectsModelHasObjects domain relationship.
	/// </summary>
	[DomainObjectId("cdedee3d-a007-4280-a1de-e77ed185ec68")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding = true)]
	[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	public class ObjectsModelHasObjects : ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ObjectsModelHasObjects domain relationship constructor.
		/// </summary>
		public ObjectsModelHasObjects(ObjectsModel source, EvtaTro.ObjectsLanguage.Object target) :
			base(source == null ? null : source.Partition, new RoleAssignment[] { new RoleAssignment(ObjectsModelDomainRoleId, source), new RoleAssignment(ObjectDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// ObjectsModelHasObjects domain relationship constructor. [For serialization]
		/// </summary>
		public ObjectsModelHasObjects(Store store, params RoleAssignment[] roleAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ObjectsModelHasObjects domain relationship constructor. [For serialization]
		/// </summary>
		public ObjectsModelHasObjects(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ObjectsModelHasObjects domain relationship constructor. [For serialization]
		/// </summary>
		public ObjectsModelHasObjects(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ObjectsModelHasObjects domain relationship constructor. [For serialization]
		/// </summary>
		public ObjectsModelHasObjects(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ObjectsModelHasObjects domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xcdedee3dU, 0xa007, 0x4280, 0xa1, 0xde, 0xe7, 0x7e, 0xd1, 0x85, 0xec, 0x68);
		#endregion
		#region Domain Roles
		/// <summary>
		/// Domain Role 'ObjectsModel' Id
		/// </summary>
		public static readonly Guid ObjectsModelDomainRoleId = new Guid(0x0163a5b4U, 0xdfae, 0x4ff7, 0xad, 0x61, 0xa6, 0x53, 0xaa, 0xe0, 0x1e, 0xa9);
		/// <summary>
		/// Gets or sets rolePlayer 'ObjectsModel'.
		/// </summary>
		[DomainObjectId("0163a5b4-dfae-4ff7-ad61-a653aae01ea9")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Objects", PropertyDisplayNameKey = "EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/ObjectsModel.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/ObjectsModel.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/ObjectsModel.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		public virtual ObjectsModel ObjectsModel
		{
			[DebuggerStepThrough]
			get
			{
				return (ObjectsModel)DomainRoleInfo.GetRolePlayer(this, ObjectsModelDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ObjectsModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Get ObjectsModel instance for this element participating in HasObjects.
		/// </summary>
		[DebuggerStepThrough]
		public static ObjectsModel GetObjectsModel(EvtaTro.ObjectsLanguage.Object element)
		{
			return DomainRoleInfo.GetLinkedElement(element, ObjectDomainRoleId) as ObjectsModel;
		}
		/// <summary>
		/// Set ObjectsModel instance for this element participating in HasObjects.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetObjectsModel(EvtaTro.ObjectsLanguage.Object element, ObjectsModel newObjectsModel)
		{
			DomainRoleInfo.SetLinkedElement(element, ObjectDomainRoleId, newObjectsModel);
		}
		/// <summary>
		/// Domain Role 'Object' Id
		/// </summary>
		public static readonly Guid ObjectDomainRoleId = new Guid(0xd3761cfdU, 0x2a2e, 0x4316, 0x90, 0x05, 0x04, 0xf3, 0xb7, 0x83, 0xdb, 0xd7);
		/// <summary>
		/// Gets or sets rolePlayer 'Object'.
		/// </summary>
		[DomainObjectId("d3761cfd-2a2e-4316-9005-04f3b783dbd7")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "ObjectsModel", PropertyDisplayNameKey = "EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/Object.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Multiplicity.One)]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/Object.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModelHasObjects/Object.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		public virtual EvtaTro.ObjectsLanguage.Object Object
		{
			[DebuggerStepThrough]
			get
			{
				return (EvtaTro.ObjectsLanguage.Object)DomainRoleInfo.GetRolePlayer(this, ObjectDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ObjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Get a collection of element participating in HasObjects instances for the DomainRole source.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<EvtaTro.ObjectsLanguage.Object> GetObjects(ObjectsModel element)
		{
			return new LinkedElementCollection<EvtaTro.ObjectsLanguage.Object>(element, ObjectsModelDomainRoleId);
		}
		#endregion
		#region Convenience methods
		/// <summary>
		/// Gets all ObjectsModelHasObjects instances sourced from this ObjectsModel instance (as ObjectsModel).
		/// </summary>
		/// <param name="objectsModelInstance">ObjectsModel instance to query</param>
		/// <returns>ReadOnlyCollection of ObjectsModelHasObjects instances sourced from this instance</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ObjectsModelHasObjects> GetLinksToObjects(ObjectsModel objectsModelInstance)
		{
			return DomainRoleInfo.GetElementLinks<ObjectsModelHasObjects>(objectsModelInstance, ObjectsModelDomainRoleId);
		}

		/// <summary>
		/// Gets ObjectsModelHasObjects instance targeting this elements (as Object).
		/// </summary>
		/// <param name="objectInstance">Object instance to target</param>
		/// <returns>ObjectsModelHasObjects instance targeting this instance</returns>
		[DebuggerStepThrough]
		public static ObjectsModelHasObjects GetLinkToObjectsModel(EvtaTro.ObjectsLanguage.Object objectInstance)
		{
			IList<ObjectsModelHasObjects> linksToObjectsModel = DomainRoleInfo.GetElementLinks<ObjectsModelHasObjects>(objectInstance, ObjectDomainRoleId);
			global::System.Diagnostics.Debug.Assert((linksToObjectsModel.Count <= 1), "Multiplicity of Object not obeyed.");
			return linksToObjectsModel.Count == 0 ? null : linksToObjectsModel[0];
		}

		/// <summary>
		/// Gets a list of ObjectsModelHasObjects instances where source of the the relationship plays a role of the source role.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<ObjectsModelHasObjects> GetLinks(ObjectsModel source, EvtaTro.ObjectsLanguage.Object target)
		{
			List<ObjectsModelHasObjects> links = new List<ObjectsModelHasObjects>();
			IList<ObjectsModelHasObjects> allLinks = DomainRoleInfo.GetElementLinks<ObjectsModelHasObjects>(source, ObjectsModelDomainRoleId);
			foreach (ObjectsModelHasObjects link in allLinks)
				if (target.Equals(link.Object))
					links.Add(link);

			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a ObjectsModelHasObjects instance where source of the the relationship plays a role of the source role.
		/// </summary>
		[DebuggerStepThrough]
		public static ObjectsModelHasObjects GetLink(ObjectsModel source, EvtaTro.ObjectsLanguage.Object target)
		{
			IList<ObjectsModelHasObjects> links = DomainRoleInfo.GetElementLinks<ObjectsModelHasObjects>(source, ObjectsModelDomainRoleId);
			foreach (ObjectsModelHasObjects link in links)
				if (target.Equals(link.Object))
					return link;
			return null;
		}
		#endregion
	}

	/// <summary>
	/// Composition domain relationship.
	/// </summary>
	[DomainRelationship]
	[DomainObjectId("fec4a705-e3fa-4c4a-bd41-53445247403d")]
	[DisplayNameResource("EvtaTro.ObjectsLanguage.Composition.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DescriptionResource("EvtaTro.ObjectsLanguage.Composition.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class Composition : ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Composition domain relationship constructor.
		/// </summary>
		public Composition(EvtaTro.ObjectsLanguage.Object source, EvtaTro.ObjectsLanguage.Object target) :
			base(source == null ? null : source.Partition, new RoleAssignment[] { new RoleAssignment(SourceObjectDomainRoleId, source), new RoleAssignment(TargetObjectDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Composition domain relationship constructor. [For serialization]
		/// </summary>
		public Composition(Store store, params RoleAssignment[] roleAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Composition domain relationship constructor. [For serialization]
		/// </summary>
		public Composition(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Composition domain relationship constructor. [For serialization]
		/// </summary>
		public Composition(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Composition domain relationship constructor. [For serialization]
		/// </summary>
		public Composition(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Composition domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xfec4a705U, 0xe3fa, 0x4c4a, 0xbd, 0x41, 0x53, 0x44, 0x52, 0x47, 0x40, 0x3d);
		#endregion
		#region Domain Roles
		/// <summary>
		/// Domain Role 'SourceObject' Id
		/// </summary>
		public static readonly Guid SourceObjectDomainRoleId = new Guid(0x56813990U, 0x745c, 0x4900, 0x8f, 0xbb, 0xed, 0x27, 0xd8, 0xc7, 0xff, 0xec);
		/// <summary>
		/// Gets or sets rolePlayer 'SourceObject'.
		/// </summary>
		[DomainObjectId("56813990-745c-4900-8fbb-ed27d8c7ffec")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Members", PropertyDisplayNameKey = "EvtaTro.ObjectsLanguage.Composition/SourceObject.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Composition/SourceObject.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Composition/SourceObject.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		public virtual EvtaTro.ObjectsLanguage.Object SourceObject
		{
			[DebuggerStepThrough]
			get
			{
				return (EvtaTro.ObjectsLanguage.Object)DomainRoleInfo.GetRolePlayer(this, SourceObjectDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SourceObjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Get a collection of element participating in Composition instances for the DomainRole target.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<EvtaTro.ObjectsLanguage.Object> GetOwners(EvtaTro.ObjectsLanguage.Object element)
		{
			return new LinkedElementCollection<EvtaTro.ObjectsLanguage.Object>(element, TargetObjectDomainRoleId);
		}
		/// <summary>
		/// Domain Role 'TargetObject' Id
		/// </summary>
		public static readonly Guid TargetObjectDomainRoleId = new Guid(0xd2ddd1e9U, 0xeb6a, 0x4541, 0x9d, 0x32, 0x0d, 0xbf, 0x18, 0x65, 0x90, 0xed);
		/// <summary>
		/// Gets or sets rolePlayer 'TargetObject'.
		/// </summary>
		[DomainObjectId("d2ddd1e9-eb6a-4541-9d32-0dbf186590ed")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owners", PropertyDisplayNameKey = "EvtaTro.ObjectsLanguage.Composition/TargetObject.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Composition/TargetObject.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Composition/TargetObject.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		public virtual EvtaTro.ObjectsLanguage.Object TargetObject
		{
			[DebuggerStepThrough]
			get
			{
				return (EvtaTro.ObjectsLanguage.Object)DomainRoleInfo.GetRolePlayer(this, TargetObjectDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, TargetObjectDomainRoleId, value);
			}
		}
		/// <summary>
		/// Get a collection of element participating in Composition instances for the DomainRole source.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<EvtaTro.ObjectsLanguage.Object> GetMembers(EvtaTro.ObjectsLanguage.Object element)
		{
			return new LinkedElementCollection<EvtaTro.ObjectsLanguage.Object>(element, SourceObjectDomainRoleId);
		}
		#endregion
		#region Properties
		internal sealed class MemberNamePropertyHandler : DomainPropertyValueHandler<Composition, string>
		{
			private MemberNamePropertyHandler()
			{
			}
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return MemberNameDomainPropertyId;
				}
			}
			public sealed override string GetValue(Composition element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.memberNamePropertyStorage;
			}
			public sealed override void SetValue(Composition element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.memberNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly MemberNamePropertyHandler Instance = new MemberNamePropertyHandler();
		}
		/// <summary>
		/// Gets or sets the MemberName domain property.
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.Composition/MemberName.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("210ba587-31b3-4497-b025-9a3d65699b8e")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Composition/MemberName.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		public string MemberName
		{
			[DebuggerStepThrough]
			get
			{
				return this.memberNamePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				MemberNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region Property storage and handlers
		/// <summary>
		/// MemberName domain property storage
		/// </summary>
		private string memberNamePropertyStorage = string.Empty;
		/// <summary>
		/// MemberName domain property Id.
		/// </summary>
		public static readonly Guid MemberNameDomainPropertyId = new Guid(0x210ba587U, 0x31b3, 0x4497, 0xb0, 0x25, 0x9a, 0x3d, 0x65, 0x69, 0x9b, 0x8e);
		#endregion
		#endregion
		#region Convenience methods
		/// <summary>
		/// Gets all Composition instances sourced from this Object instance (as SourceObject).
		/// </summary>
		/// <param name="sourceObjectInstance">EvtaTro.ObjectsLanguage.Object instance to query</param>
		/// <returns>ReadOnlyCollection of Composition instances sourced from this instance</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Composition> GetLinksToMembers(EvtaTro.ObjectsLanguage.Object sourceObjectInstance)
		{
			return DomainRoleInfo.GetElementLinks<Composition>(sourceObjectInstance, SourceObjectDomainRoleId);
		}

		/// <summary>
		/// Gets all Composition instances targeting this Object instance (as TargetObject).
		/// </summary>
		/// <param name="targetObjectInstance">EvtaTro.ObjectsLanguage.Object instance to target</param>
		/// <returns>ReadOnlyCollection of Composition instances targeting this instance</returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Composition> GetLinksToOwners(EvtaTro.ObjectsLanguage.Object targetObjectInstance)
		{
			return DomainRoleInfo.GetElementLinks<Composition>(targetObjectInstance, TargetObjectDomainRoleId);
		}

		/// <summary>
		/// Gets a list of Composition instances where source of the the relationship plays a role of the source role.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Composition> GetLinks(EvtaTro.ObjectsLanguage.Object source, EvtaTro.ObjectsLanguage.Object target)
		{
			List<Composition> links = new List<Composition>();
			IList<Composition> allLinks = DomainRoleInfo.GetElementLinks<Composition>(source, SourceObjectDomainRoleId);
			foreach (Composition link in allLinks)
				if (target.Equals(link.TargetObject))
					links.Add(link);

			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a Composition instance where source of the the relationship plays a role of the source role.
		/// </summary>
		[DebuggerStepThrough]
		public static Composition GetLink(EvtaTro.ObjectsLanguage.Object source, EvtaTro.ObjectsLanguage.Object target)
		{
			IList<Composition> links = DomainRoleInfo.GetElementLinks<Composition>(source, SourceObjectDomainRoleId);
			foreach (Composition link in links)
				if (target.Equals(link.TargetObject))
					return link;
			return null;
		}
		#endregion
	}
}
