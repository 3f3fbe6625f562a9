using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

// Disable the "identifier uses one or more characters that require escaping" warning.
#pragma warning disable 3005
namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// DomainClass Object.
	/// Description for EvtaTro.ObjectsLanguage.Object
	/// </summary>
	[DomainObjectId("69ee423d-b75f-47d5-b8b9-5d214f1243f3")]
	[DescriptionResource("EvtaTro.ObjectsLanguage.Object.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ObjectsLanguage.Object.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[CLSCompliant(true)]
	public class Object : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Object domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x69ee423d, 0xb75f, 0x47d5, 0xb8, 0xb9, 0x5d, 0x21, 0x4f, 0x12, 0x43, 0xf3);
		/// <summary>
		/// Domain property id for 'Name'.
		/// Description for EvtaTro.ObjectsLanguage.Object.Name
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x537c77df, 0x751b, 0x4710, 0x9c, 0xe6, 0xac, 0xef, 0xb1, 0xd9, 0x2b, 0x6d);

		/// <summary>
		/// Domain property id for 'Namespace'.
		/// Description for EvtaTro.ObjectsLanguage.Object.Namespace
		/// </summary>
		public static readonly global::System.Guid NamespaceDomainPropertyId = new global::System.Guid(0x36a11ba0, 0x6005, 0x4b6c, 0x8d, 0xe7, 0x4f, 0x2f, 0xe5, 0x42, 0x8f, 0x2f);



		/// <summary>
		/// Object  constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public Object(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Object  constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public Object(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Name domain property code

		/// <summary>
		/// Storage for Name
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of the 'Name' domain property.
		/// Description for EvtaTro.ObjectsLanguage.Object.Name
		/// </summary>
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Object/Name.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Object/Name.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("537c77df-751b-4710-9ce6-acefb1d92b6d")]
		[global::Microsoft.VisualStudio.Modeling.ElementNameAttribute]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "External users are not permitted to derive from this class.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is the generated name for the Name domain property.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.ObjectsLanguage.Object.NamePropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ObjectsLanguage.Object.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamePropertyHandler
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated code.")]
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ObjectsLanguage.Object, string>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// The DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.ObjectsLanguage.Object.NameDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the Name domain property for the specified element.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ObjectsLanguage.Object element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Name domain property on the specified element.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override void SetValue(global::EvtaTro.ObjectsLanguage.Object element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton NamePropertyHandler instance.
			/// </summary>
			public static readonly global::EvtaTro.ObjectsLanguage.Object.NamePropertyHandler Instance = new global::EvtaTro.ObjectsLanguage.Object.NamePropertyHandler();
		}
		#endregion
		#region ClassName domain property code

		/// <summary>
		/// Domain property id for 'ClassName'.
		/// Description for EvtaTro.ObjectsLanguage.Object.ClassName
		/// </summary>
		public static readonly global::System.Guid ClassNameDomainPropertyId = new global::System.Guid(0x51e8ce47, 0xb473, 0x4116, 0xbd, 0x6c, 0xeb, 0x42, 0xc0, 0x86, 0x49, 0x0f);

		/// <summary>
		/// Storage for ClassName
		/// </summary>
		private string classNamePropertyStorage = "ClassName";

		/// <summary>
		/// Gets or sets the value of the 'ClassName' domain property.
		/// Description for EvtaTro.ObjectsLanguage.Object.ClassName
		/// </summary>
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Object/ClassName.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("ClassName")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Object/ClassName.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("51e8ce47-b473-4116-bd6c-eb42c086490f")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "External users are not permitted to derive from this class.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is the generated name for the ClassName domain property.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public string ClassName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.ObjectsLanguage.Object.ClassNamePropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ObjectsLanguage.Object.ClassNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ClassNamePropertyHandler
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated code.")]
		internal sealed class ClassNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ObjectsLanguage.Object, string>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private ClassNamePropertyHandler()
			{
			}

			/// <summary>
			/// The DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.ObjectsLanguage.Object.ClassNameDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the ClassName domain property for the specified element.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ObjectsLanguage.Object element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				return element.classNamePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the ClassName domain property on the specified element.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override void SetValue(global::EvtaTro.ObjectsLanguage.Object element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.classNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton ClassNamePropertyHandler instance.
			/// </summary>
			public static readonly global::EvtaTro.ObjectsLanguage.Object.ClassNamePropertyHandler Instance = new global::EvtaTro.ObjectsLanguage.Object.ClassNamePropertyHandler();
		}
		#endregion
		#region Parameters domain property code

		/// <summary>
		/// Domain property id for 'Parameters'.
		/// Description for EvtaTro.ObjectsLanguage.Object.Parameters
		/// </summary>
		public static readonly global::System.Guid ParametersDomainPropertyId = new global::System.Guid(0xfce63f93, 0x53c4, 0x45dd, 0xa7, 0x39, 0xaa, 0x4d, 0xcd, 0xa9, 0x56, 0xd5);

		/// <summary>
		/// Storage for Parameters
		/// </summary>
		private string parametersPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of the 'Parameters' domain property.
		/// Description for EvtaTro.ObjectsLanguage.Object.Parameters
		/// </summary>
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Object/Parameters.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Object/Parameters.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("fce63f93-53c4-45dd-a739-aa4dcda956d5")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is the generated name for the Parameters domain property.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public string Parameters
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.ObjectsLanguage.Object.ParametersPropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ObjectsLanguage.Object.ParametersPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ParametersPropertyHandler
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated code.")]
		internal sealed class ParametersPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ObjectsLanguage.Object, string>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private ParametersPropertyHandler()
			{
			}

			/// <summary>
			/// The DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.ObjectsLanguage.Object.ParametersDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the Parameters domain property for the specified element.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ObjectsLanguage.Object element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				return element.parametersPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Parameters domain property on the specified element.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override void SetValue(global::EvtaTro.ObjectsLanguage.Object element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.parametersPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton ParametersPropertyHandler instance.
			/// </summary>
			public static readonly global::EvtaTro.ObjectsLanguage.Object.ParametersPropertyHandler Instance = new global::EvtaTro.ObjectsLanguage.Object.ParametersPropertyHandler();
		}
		#endregion
		#region HasAutomatBehavior domain property code

		/// <summary>
		/// Domain property id for 'HasAutomatBehavior'.
		/// Description for EvtaTro.ObjectsLanguage.Object.HasAutomatBehavior
		/// </summary>
		public static readonly global::System.Guid HasAutomatBehaviorDomainPropertyId = new global::System.Guid(0x6ab98da6, 0x4cb4, 0x435f, 0x9d, 0xce, 0x44, 0xa4, 0x6a, 0xa0, 0x9f, 0xa0);

		/// <summary>
		/// Storage for HasAutomatBehavior
		/// </summary>
		private bool hasAutomatBehaviorPropertyStorage;

		/// <summary>
		/// Gets or sets the value of the 'HasAutomatBehavior' domain property.
		/// Description for EvtaTro.ObjectsLanguage.Object.HasAutomatBehavior
		/// </summary>
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Object/HasAutomatBehavior.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DescriptionResource("EvtaTro.ObjectsLanguage.Object/HasAutomatBehavior.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6ab98da6-4cb4-435f-9dce-44a46aa09fa0")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This is the generated name for the HasAutomatBehavior domain property.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public bool HasAutomatBehavior
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorPropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// HasAutomatBehaviorPropertyHandler
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated code.")]
		internal sealed class HasAutomatBehaviorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ObjectsLanguage.Object, bool>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private HasAutomatBehaviorPropertyHandler()
			{
			}

			/// <summary>
			/// The DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the HasAutomatBehavior domain property for the specified element.
			/// </summary>
			public sealed override bool GetValue(global::EvtaTro.ObjectsLanguage.Object element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				return element.hasAutomatBehaviorPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the HasAutomatBehavior domain property on the specified element.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ObjectsLanguage.Object element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.hasAutomatBehaviorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton HasAutomatBehaviorPropertyHandler instance.
			/// </summary>
			public static readonly global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorPropertyHandler Instance = new global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorPropertyHandler();
		}
		#endregion
		#region Namespace domain property code

		/// <summary>
		/// Storage for Namespace
		/// </summary>
		private string namespacePropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of the 'Namespace' domain property.
		/// Description for EvtaTro.ObjectsLanguage.Object.Namespace
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.Object/Namespace.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.Object/Namespace.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("36a11ba0-6005-4b6c-8de7-4f2fe5428f2f")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "External users are not permitted to derive from this class.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is the generated name for the Namespace domain property.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public string Namespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::EvtaTro.ObjectsLanguage.Object.NamespacePropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ObjectsLanguage.Object.NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamespacePropertyHandler
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated code.")]
		internal sealed class NamespacePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ObjectsLanguage.Object, string>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private NamespacePropertyHandler()
			{
			}

			/// <summary>
			/// The DomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::EvtaTro.ObjectsLanguage.Object.NamespaceDomainPropertyId; }
			}

			/// <summary>
			/// Returns the value of the Namespace domain property for the specified element.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ObjectsLanguage.Object element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				return element.namespacePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Namespace domain property on the specified element.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
			public sealed override void SetValue(global::EvtaTro.ObjectsLanguage.Object element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton NamespacePropertyHandler instance.
			/// </summary>
			public static readonly global::EvtaTro.ObjectsLanguage.Object.NamespacePropertyHandler Instance = new global::EvtaTro.ObjectsLanguage.Object.NamespacePropertyHandler();
		}
		#endregion
		#region Links to other objects
		#region ObjectsModel domain role code

		/// <summary>
		/// Returns a strongly-typed wrapper for the ObjectsModel domain role.
		/// </summary>
		virtual public ObjectsModel ObjectsModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
			get
			{
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.ObjectDomainRoleId) as global::EvtaTro.ObjectsLanguage.ObjectsModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ObjectsLanguage.ObjectsModelHasObjects.ObjectDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns a strongly-typed wrapper for the Members domain role.
		/// </summary>
		virtual public global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ObjectsLanguage.Object> Members
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ObjectsLanguage.Object>(this, global::EvtaTro.ObjectsLanguage.Composition.SourceObjectDomainRoleId);
			}
		}

		/// <summary>
		/// Returns a strongly-typed wrapper for the Owners domain role.
		/// </summary>
		virtual public global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ObjectsLanguage.Object> Owners
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ObjectsLanguage.Object>(this, global::EvtaTro.ObjectsLanguage.Composition.TargetObjectDomainRoleId);
			}
		}
		#endregion

		#endregion
		#region ParseClassName method
		private string ParseClassName(string fullClassName)
		{
			string[] splitted = fullClassName.Split('.');
			return splitted[splitted.Length - 1];
		}
		#endregion		// ParseClassName method
	}

	/// <summary>
	/// A diagram that defines the visual representation of a set of elements.
	/// </summary>
	/// <remarks>
	/// Diagrams generally have a Toolbox and a surface on which graphical items can be placed.
	/// </remarks>
	[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModelDiagram.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModelDiagram.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("6b3530a9-343e-47b9-bed8-2158618f4da8")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "External users are not permitted to derive from this class.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Diagram", Justification = "The name of the Diagram class used in a domain model may here conflict with the name of an existing class.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[CLSCompliant(true)]
	public class ObjectsModelDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ObjectsModelDiagram domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x6b3530a9, 0x343e, 0x47b9, 0xbe, 0xd8, 0x21, 0x58, 0x61, 0x8f, 0x4d, 0xa8);

		/// <summary>
		/// Returns the style set associated with this diagram class. Will cause it to be created if not already done.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Returns the style set associated with this diagram class. Will cause it to be created if not already done.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Gets the shape fields for the ObjectsModelDiagram Diagram.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		public override IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		private static IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Gets a collection of attributes that are applied to target toolbox items.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}

		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new System.ComponentModel.ToolboxItemFilterAttribute[] 
		{
			new System.ComponentModel.ToolboxItemFilterAttribute("ObjectsLanguage.1.0", System.ComponentModel.ToolboxItemFilterType.Require)
			};

		#endregion
		#region Child shape and connector layout

		/// <summary>
		/// Gets a value indicating whether the shapes should be automatically placed when being dropped outside the
		/// bounds of their parent shape.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indicates whether a shape should be added for a given element.
		/// </summary>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			return true;
		}

		/// <summary>
		/// Called to initialize settings for a newly created child shape or connector.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (null != connector)
			{
				NodeShape sourceShape;
				NodeShape targetShape;
				GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);
				// Set the source and target explicitly, this can be needed to support AutoSize property.
				global::System.Diagnostics.Debug.Assert(null != sourceShape && null != targetShape, "Unable to find source and target shapes for connector.");
				connector.Connect(sourceShape, targetShape);
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		/// <summary>
		/// Called to get the source and target shapes for a connector.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			if (sourceShape == null || targetShape == null)
			{
				NodeShape[] endShapes = GetEndShapesForConnector(connector);
				if (sourceShape == null)
				{
					sourceShape = endShapes[0];
				}
				if (targetShape == null)
				{
					targetShape = endShapes[1];
				}
			}
		}

		/// <summary>
		/// Returns the shapes on top of the specified connector's source and target.
		/// </summary>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			global::Microsoft.VisualStudio.Modeling.ElementLink link = connector.ModelElement as global::Microsoft.VisualStudio.Modeling.ElementLink;
			NodeShape fromNodeShape = null;
			NodeShape toNodeShape = null;
			if (null != link)
			{
				global::System.Collections.ObjectModel.ReadOnlyCollection<ModelElement> linkedElements = link.LinkedElements;
				if (2 == linkedElements.Count)
				{
					global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram = this.Diagram;
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						NodeShape shape = pel as NodeShape;
						if (null != shape && shape.Diagram == diagram)
						{
							fromNodeShape = shape;
							break;
						}
					}
					foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						NodeShape shape = pel as NodeShape;
						if (null != shape && shape.Diagram == diagram)
						{
							toNodeShape = shape;
							break;
						}
					}
				}
			}
			return new NodeShape[] { fromNodeShape, toNodeShape };
		}
		#endregion
		#region CreateChildShape overrides

		/// <summary>
		/// Creates a child shape for a given element.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			if (element is global::EvtaTro.ObjectsLanguage.Object)
			{
				ObjectShape objectShape = new ObjectShape(this.Partition);
				if (objectShape != null)
					objectShape.Size = objectShape.DefaultSize;
				return objectShape;
			}
			if (element is global::EvtaTro.ObjectsLanguage.Composition)
			{
				return new CompositionConnector(this.Partition);
			}
			return base.CreateChildShape(element);
		}
		#endregion
		#region InitializeShapeFields method override

		/// <summary>
		/// Initialize the shape maps.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
		protected override void InitializeShapeFields(IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			global::EvtaTro.ObjectsLanguage.ObjectShape.DecoratorsInitialized += new EventHandler(ObjectShapeDecoratorMap.OnDecoratorsInitialized);
			global::EvtaTro.ObjectsLanguage.CompositionConnector.DecoratorsInitialized += new EventHandler(CompositionConnectorDecoratorMap.OnDecoratorsInitialized);
		}
		#endregion
		#region MouseActions

		/// <summary>
		/// Connect mouse action, cached for efficiency.
		/// </summary>
		private CompositionToolConnectAction compositionToolConnectAction;

		/// <summary>
		/// Called when the mouse enters the view. Start connect mouse action if appropriate.
		/// </summary>
		/// <param name="pointArgs">Information about the state of the mouse buttons and mouse position.</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new global::System.ArgumentNullException("pointArgs");
			DiagramView view = this.ActiveDiagramView;
			if (view != null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction newMouseAction = null;
				if (view.SelectedToolboxItemSupportsFilterString("CompositionTool.1.0"))
				{
					if (compositionToolConnectAction == null)
					{
						compositionToolConnectAction = new CompositionToolConnectAction(this);
						compositionToolConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					newMouseAction = compositionToolConnectAction;
				}
				else
				{
					newMouseAction = null;
				}
				if (pointArgs.DiagramClientView.ActiveMouseAction != newMouseAction)
				{
					pointArgs.DiagramClientView.ActiveMouseAction = newMouseAction;
				}

			}
		}
		/// <summary>
		/// Event handler for when the connect mouse action is deactivated.
		/// </summary>
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Dispose mouse actions.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (compositionToolConnectAction != null)
					{
						compositionToolConnectAction.Dispose();
						compositionToolConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
		#region Constructor

		/// <summary>
		/// ObjectsModelDiagram  constructor.
		/// </summary>
		/// <param name="store">Store where the diagram is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public ObjectsModelDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// ObjectsModelDiagram  constructor.
		/// </summary>
		/// <param name="partition">Partition where the diagram is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
		public ObjectsModelDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Decorator maps

		internal static class ObjectShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo info0 = new AssociatedPropertyInfo(global::EvtaTro.ObjectsLanguage.Object.ClassNameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "ClassDecorator").AssociateValueWith(shape.Store, info0);
				AssociatedPropertyInfo info1 = new AssociatedPropertyInfo(global::EvtaTro.ObjectsLanguage.Object.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "NameDecorator").AssociateValueWith(shape.Store, info1);
				AssociatedPropertyInfo info2 = new AssociatedPropertyInfo(global::EvtaTro.ObjectsLanguage.Object.HasAutomatBehaviorDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "AutomatIconDecorator").AssociateVisibilityWith(shape.Store, info2);
				AssociatedPropertyInfo info3 = new AssociatedPropertyInfo(global::EvtaTro.ObjectsLanguage.Object.NamespaceDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "NamespaceDecorator").AssociateValueWith(shape.Store, info3);
			}
		}

		internal static class CompositionConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo info0 = new AssociatedPropertyInfo(global::EvtaTro.ObjectsLanguage.Composition.MemberNameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "MemberNameDecorator").AssociateValueWith(shape.Store, info0);
			}
		}
		#endregion		// Decorator maps
	}
}
#pragma warning restore 3005
