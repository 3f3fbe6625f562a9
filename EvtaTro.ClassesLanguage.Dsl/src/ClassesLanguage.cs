/*
 * Defines model element types for a modeling language built on the Visual Studio Modeling SDK:
 * Delegate, which derives from Type, Parameter, and the embedding relationship
 * ClassesModelHasTypes. Each string property keeps its value in a private field. Getters read that
 * field directly. Setters go through a singleton handler that compares the old and new values and
 * tells the framework before and after it writes. Delegate takes in dropped or merged Parameter
 * elements by linking them through DelegateHasParameters, and it removes those links on
 * disconnect. ClassesModelHasTypes gives static helpers that navigate between a ClassesModel and
 * its Types and find the links for a given source and target.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	#region ModelClasses
	/// <summary>
	/// A Type-derived element with a string return type, which starts as "void", and a collection
	/// of Parameter elements reached through the DelegateHasParameters relationship.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource(@"EvtaTro.ClassesLanguage.Delegate.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.ClassesLanguage.Delegate.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("5429ef49-a89d-4832-97da-0001878b35d8")]
	public class Delegate : Type
	{
		#region Constructor, domain class Id
		#region Constructor
		/// <summary>
		/// Delegate domain class constructor.
		/// </summary>
		public Delegate(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		/// <summary>
		/// Delegate domain class constructor.
		/// </summary>
		public Delegate(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain class Id
		/// <summary>
		/// The Delegate domain class Id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x5429ef49, 0xa89d, 0x4832, 0x97, 0xda, 0x00, 0x01, 0x87, 0x8b, 0x35, 0xd8);
		#endregion
		#endregion
		#region Domain Properties

		#region TypePropertyHandler
		/// <summary>
		/// Routes every write to Delegate.Type through one place, so the framework sees each real
		/// change of the value.
		/// </summary>
		internal sealed class TypePropertyHandler : DomainPropertyValueHandler<Delegate, string>
		{
			/// <summary>
			/// The constructor is private, so the only instance is the shared Instance field at the
			/// bottom of the class.
			/// </summary>
			private TypePropertyHandler()
			{
			}

			/// <summary>
			/// Ties this handler to the Type property's id, so change notifications name the right
			/// property.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return TypeDomainPropertyId; }
			}

			/// <summary>
			/// Reads the backing field directly and does no notification, the same as the public
			/// getter.
			/// </summary>
			public sealed override string GetValue(Delegate element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				return element.typePropertyStorage;
			}

			/// <summary>
			/// Assignments that leave the value unchanged are ignored. For example, setting "void"
			/// on a new Delegate raises nothing, while setting "int" raises a changing and a
			/// changed notification.
			/// </summary>
			public sealed override void SetValue(Delegate element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Uses string value equality, so null and "" count as different values and each
				// assignment between them is a change.
				if (newValue != oldValue)
				{
					// The changing notification goes out while the field still holds oldValue, and
					// the changed notification goes out only after the write, so listeners see the
					// right state at each point.
					this.ValueChanging(element, oldValue, newValue);
					element.typePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// This is the single shared handler, used by the Type setter.
			/// </summary>
			public static readonly TypePropertyHandler Instance = new TypePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Type DomainProperty Id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x07e9132e, 0x4462, 0x4340, 0x98, 0x6d, 0xd2, 0xe0, 0x66, 0x6d, 0x88, 0x5c);

		/// <summary>
		/// The initial "void" is the same value that the DefaultValue attribute below declares;
		/// change both together, or the designer will treat a new element's value as non-default.
		/// </summary>
		private string typePropertyStorage = "void";
		/// <summary>
		/// The DomainObjectId string and TypeDomainPropertyId hold the same GUID, and that GUID
		/// identifies the property to the framework.
		/// </summary>
		[DescriptionResource(@"EvtaTro.ClassesLanguage.Delegate/Type.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DefaultValue("void")]
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.Delegate/Type.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("07e9132e-4462-4340-986d-d2e0666d885c")]
		public string Type
		{
			// Returns the field without going through the handler.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return typePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writing typePropertyStorage here directly would skip the handler's equality
				// check and both notifications.
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion
		#region Domain Roles

		/// <summary>
		/// Returns an enumerable collection over the role source targets navigated from a specified element through the Parameters DomainRole.
		/// </summary>
		public virtual LinkedElementCollection<Parameter> Parameters
		{
			// Builds a new collection on every call; it is a live view of the
			// DelegateHasParameters links in which this element plays the Delegate role, so Add
			// and Remove on it create or delete links.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Parameter>(this as global::Microsoft.VisualStudio.Modeling.ModelElement, global::EvtaTro.ClassesLanguage.DelegateHasParameters.DelegateDomainRoleId); }
		}
		#endregion
		#region Merge method

		/// <summary>
		/// Accepts a merge whose root prototype is of a Parameter-derived class, and leaves every
		/// other case to the base class; a null prototype throws even when the root is null.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
				throw new ArgumentNullException("elementGroupPrototype");
			if (rootElement != null)
			{
				// Resolves the prototype's class id to its class info through the partition's
				// domain data directory, so that inheritance can be checked.
				DomainClassInfo rootElementClassInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementClassInfo.IsDerivedFrom(Parameter.DomainClassId)) {
					return true;
				}
			}
			// A null root, or one that is not Parameter-derived, ends up here, so the base class
			// rules decide.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Called once CanMerge has accepted the merge: a Parameter source is attached to this
		/// delegate, and any other element goes to the base class.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");
			Parameter sourceParameter = sourceElement as Parameter;
			if (sourceParameter != null) {
				// Adding to Parameters creates a DelegateHasParameters link with this element in
				// the Delegate role.
				Parameters.Add(sourceParameter);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Reverses MergeRelate: for a Parameter source it removes every DelegateHasParameters link
		/// between this delegate and that parameter, and it leaves every other element to the base
		/// class.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");
			Parameter sourceParameter = sourceElement as Parameter;
			if (sourceParameter != null) {
				// The role ids passed to Delete stop deletion from spreading through either end,
				// so removing the link leaves both this Delegate and the Parameter in the model.
				foreach (DelegateHasParameters link in DelegateHasParameters.GetLinks(this, sourceParameter))
					link.Delete(new Guid[] { DelegateHasParameters.DelegateDomainRoleId, DelegateHasParameters.ParameterDomainRoleId });
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
	/// <summary>
	/// A named element with a string type that starts as "object". Through the
	/// DelegateHasParameters relationship it links to at most one Delegate. The debugger shows its
	/// class name and its Name field.
	/// </summary>
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[CLSCompliant(true)]
	[DescriptionResource(@"EvtaTro.ClassesLanguage.Parameter.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.ClassesLanguage.Parameter.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("0eda98e9-2c3f-4a59-81f1-e094afde79dc")]
	public class Parameter : ModelElement
	{
		#region Constructor, domain class Id
		#region Constructor
		/// <summary>
		/// Parameter domain class constructor.
		/// </summary>
		public Parameter(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		/// <summary>
		/// Parameter domain class constructor.
		/// </summary>
		public Parameter(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain class Id
		/// <summary>
		/// The Parameter domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0eda98e9, 0x2c3f, 0x4a59, 0x81, 0xf1, 0xe0, 0x94, 0xaf, 0xde, 0x79, 0xdc);
		#endregion
		#endregion
		#region Domain Properties

		#region NamePropertyHandler
		/// <summary>
		/// Routes every write to Parameter.Name through one place, following the same
		/// compare-then-notify steps as the other handlers in this document.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<Parameter, string>
		{
			private NamePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return NameDomainPropertyId; }
			}

			public sealed override string GetValue(Parameter element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				// Reads the field directly, so reading causes no notification.
				return element.namePropertyStorage;
			}

			public sealed override void SetValue(Parameter element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				// The old value is taken before any change, so the equality check and both
				// notifications use the value from before the assignment.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// The changing notification is sent while the old name is still stored, and
					// the changed notification after it is replaced.
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion
		#region TypePropertyHandler
		/// <summary>
		/// A separate handler from Delegate's TypePropertyHandler: it stores into Parameter's own
		/// field and reports Parameter's TypeDomainPropertyId.
		/// </summary>
		internal sealed class TypePropertyHandler : DomainPropertyValueHandler<Parameter, string>
		{
			private TypePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return TypeDomainPropertyId; }
			}

			public sealed override string GetValue(Parameter element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				// Returns the Parameter's own type field, which defaults to "object", not the
				// Delegate's "void".
				return element.typePropertyStorage;
			}

			public sealed override void SetValue(Parameter element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				// Setting a value equal to the current one returns without notifying.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.typePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly TypePropertyHandler Instance = new TypePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Name DomainProperty Id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x4b41230e, 0x4fe5, 0x4e3f, 0x83, 0x76, 0xa8, 0xe8, 0x4e, 0x17, 0x23, 0x48);
		/// <summary>
		/// Type DomainProperty Id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0xf6201a30, 0xa284, 0x4021, 0x8c, 0x17, 0xfb, 0x38, 0x76, 0x88, 0x49, 0x60);

		/// <summary>
		/// A new Parameter starts with an empty name; the setter enforces no rules on names, such
		/// as non-empty or unique.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		/// <summary>
		/// This initial "object" must match the DefaultValue attribute on the Type property below.
		/// </summary>
		private string typePropertyStorage = "object";
		/// <summary>
		/// ElementName marks Name as the property the modeling framework treats as the element's
		/// name.
		/// </summary>
		[ElementName]
		[DescriptionResource(@"EvtaTro.ClassesLanguage.Parameter/Name.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.Parameter/Name.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("4b41230e-4fe5-4e3f-8376-a8e84e172348")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler so that renames are reported; writing the field
				// directly would skip that.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		[DescriptionResource(@"EvtaTro.ClassesLanguage.Parameter/Type.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DefaultValue("object")]
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.Parameter/Type.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("f6201a30-a284-4021-8c17-fb3876884960")]
		public string Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return typePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler so that type changes are reported.
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion
		#region Domain Roles

		/// <summary>
		/// Returns the role source targets navigated from a specified element through the Delegate DomainRole.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Delegate Delegate
		{
			// Follows the link in which this Parameter plays the Parameter role to its Delegate;
			// the as cast gives null if the linked element is not a Delegate.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return DomainRoleInfo.GetLinkedElement(this as global::Microsoft.VisualStudio.Modeling.ModelElement, global::EvtaTro.ClassesLanguage.DelegateHasParameters.ParameterDomainRoleId) as global::EvtaTro.ClassesLanguage.Delegate; }
			// Links this Parameter to the given Delegate through DelegateHasParameters, using the
			// Parameter role.
			[global::System.Diagnostics.DebuggerStepThrough]
			set { DomainRoleInfo.SetLinkedElement(this as global::Microsoft.VisualStudio.Modeling.ModelElement, global::EvtaTro.ClassesLanguage.DelegateHasParameters.ParameterDomainRoleId, value); }
		}
		#endregion
	}
	#endregion
	#region RelationshipClasses
	/// <summary>
	/// An embedding relationship through which a ClassesModel owns its Type elements. The Type role
	/// propagates delete and copy, so a Type goes along when its model is deleted or copied. On
	/// each side, the multiplicity lets a model hold any number of Types while each Type belongs to
	/// exactly one model.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("1400a86f-3d37-415c-b456-28ba9bd8b69a")]
	[DomainRelationship(IsEmbedding=true)]
	public class ClassesModelHasTypes : ElementLink
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ClassesModelHasTypes domain relationship constructor.
		/// </summary>
		public ClassesModelHasTypes(global::EvtaTro.ClassesLanguage.ClassesModel source, global::EvtaTro.ClassesLanguage.Type target)
			: base((source == null) ? null : source.Partition,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ClassesModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TypeDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// ClassesModelHasTypes domain relationship constructor.
		/// </summary>
		public ClassesModelHasTypes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store == null) ? null : store.DefaultPartition, roleAssignments)
		{
		}
		/// <summary>
		/// ClassesModelHasTypes domain relationship constructor.
		/// </summary>
		public ClassesModelHasTypes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ClassesModelHasTypes domain relationship constructor.
		/// </summary>
		public ClassesModelHasTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ClassesModelHasTypes domain relationship constructor.
		/// </summary>
		public ClassesModelHasTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// The ClassesModelHasTypes domain relationship Id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1400a86f, 0x3d37, 0x415c, 0xb4, 0x56, 0x28, 0xba, 0x9b, 0xd8, 0xb6, 0x9a);
		#endregion
		#region Domain Roles
		/// <summary>
		/// ClassesModel domain role Id.
		/// </summary>
		public static readonly global::System.Guid ClassesModelDomainRoleId = new global::System.Guid(0x6e3b415f, 0xeced, 0x4fee, 0xae, 0xbd, 0xc7, 0xbb, 0x4f, 0x1d, 0x0d, 0x8c);
		/// <summary>
		/// Type domain role Id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainRoleId = new global::System.Guid(0xe7259a53, 0x0f74, 0x491a, 0xad, 0x1e, 0x3b, 0x27, 0xf9, 0x1b, 0x29, 0xd5);
		/// <summary>
		/// Returns the role source target ClassesModel navigated from a specified element through the ClassesModel DomainRole.
		/// </summary>
		[DescriptionResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes/ClassesModel.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes/ClassesModel.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("6e3b415f-eced-4fee-aebd-c7bb4f1d0d8c")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Types", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassesModelHasTypes/ClassesModel.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		public virtual global::EvtaTro.ClassesLanguage.ClassesModel ClassesModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::EvtaTro.ClassesLanguage.ClassesModel)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ClassesModelDomainRoleId); }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ClassesModelDomainRoleId, value); }
		}
		/// <summary>
		/// Finds or returns the ClassesModel navigated from a specified element through the ClassesModel DomainRole.
		/// </summary>
		[DebuggerStepThrough]
		public static ClassesModel GetClassesModel(global::EvtaTro.ClassesLanguage.Type element)
		{
			// Navigates from a Type through the Type role to the model at the other end; the
			// result is null when the Type has no owning model.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, TypeDomainRoleId) as global::EvtaTro.ClassesLanguage.ClassesModel;
		}
		/// <summary>
		/// Sets the role source target ClassesModel for a specified element through the ClassesModel DomainRole.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetClassesModel(global::EvtaTro.ClassesLanguage.Type element, global::EvtaTro.ClassesLanguage.ClassesModel newClassesModel)
		{
			// Assigns the Type's owning model through this relationship, using the Type role.
			DomainRoleInfo.SetLinkedElement(element, TypeDomainRoleId, newClassesModel);
		}
		/// <summary>
		/// Returns the role target Type navigated from a specified element through the Type DomainRole.
		/// </summary>
		[DescriptionResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes/Type.Description", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource(@"EvtaTro.ClassesLanguage.ClassesModelHasTypes/Type.DisplayName", typeof(ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("e7259a53-0f74-491a-ad1e-3b27f91b29d5")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="ClassesModel", PropertyDisplayNameKey="EvtaTro.ClassesLanguage.ClassesModelHasTypes/Type.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		public virtual global::EvtaTro.ClassesLanguage.Type Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return (global::EvtaTro.ClassesLanguage.Type)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TypeDomainRoleId); }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TypeDomainRoleId, value); }
		}
		/// <summary>
		/// Returns an enumerable collection over the role target Type navigated from a specified element through the Type DomainRole.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type> GetTypes(global::EvtaTro.ClassesLanguage.ClassesModel element)
		{
			// Gives a live collection of the model's Types; Add and Remove on it create or delete
			// ClassesModelHasTypes links.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type>(element, ClassesModelDomainRoleId);
		}
		/// <summary>
		/// Finds all links from an element playing the source role in the relationships of type ClassesModelHasTypes.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> GetLinksToTypes(global::EvtaTro.ClassesLanguage.ClassesModel classesModelInstance)
		{
			// Returns the link objects themselves, not the Types, for every link in which the
			// model plays the source role.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes>(classesModelInstance, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId);
		}
		/// <summary>
		/// Finds the link in the ClassesModelHasTypes relationship from an element playing the target role.
		/// </summary>
		[DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.ClassesModelHasTypes GetLinkToClassesModel(global::EvtaTro.ClassesLanguage.Type typeInstance)
		{
			// Gets the links in which this Type plays the target role; the multiplicity of One
			// means there should be at most one.
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes>(typeInstance, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId);
			// The assertion only runs in debug builds; in release builds, if there are several
			// links, the first one is returned with no warning.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Type not obeyed.");
			// Returns null for a Type that is not yet embedded in any model.
			if (links.Count == 0) return null;
			return links[0];
		}
		/// <summary>
		/// Finds all links in the ClassesModelHasTypes relationship that match the given source and target.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> GetLinks(global::EvtaTro.ClassesLanguage.ClassesModel source, global::EvtaTro.ClassesLanguage.Type target)
		{
			// The result list starts empty, so if the model has no links to target, an empty
			// read-only collection is returned, not null.
			global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> links = new global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes>();
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes>(source, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId);
			foreach (ClassesModelHasTypes link in allLinks)
			{
				// Equals is called on target, so target must not be null. Each link whose Type
				// matches is kept, in the order the source's links were returned.
				if (target.Equals(link.Type)) links.Add(link);
			}
			return links.AsReadOnly();
		}
		/// <summary>
		/// Finds the link in the ClassesModelHasTypes relationship that matches the given source and target.
		/// </summary>
		[DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.ClassesModelHasTypes GetLink(global::EvtaTro.ClassesLanguage.ClassesModel source, global::EvtaTro.ClassesLanguage.Type target)
		{
			// Does the same scan as GetLinks but stops at the first match.
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.ClassesModelHasTypes>(source, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId);
			foreach (ClassesModelHasTypes link in links)
			{
				// Returns the first link whose Type equals target; target must not be null.
				if (target.Equals(link.Type)) return link;
			}
			// No link from this model reaches target.
			return null;
		}
		#endregion
	}
	#endregion
}
