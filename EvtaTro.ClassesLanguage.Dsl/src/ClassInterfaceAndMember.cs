using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	#region Class
	[Microsoft.VisualStudio.Modeling.DomainObjectId("94879a5b-3eb2-4838-8182-3ed8725beed3")]
	[CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Class.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Class.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class Class : Type
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for Class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x94879a5b, 0x3eb2, 0x4838, 0x81, 0x82, 0x3e, 0xd8, 0x72, 0x5b, 0xee, 0xd3);
		/// <summary>
		/// Standard Visual Studio model element constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Class(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}
		/// <summary>
		/// Standard Visual Studio model element constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Class(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region InheritanceModifier domain property code

		/// <summary>
		/// InheritanceModifier domain property id.
		/// </summary>
		public static readonly global::System.Guid InheritanceModifierDomainPropertyId = new global::System.Guid(0x108422fc, 0x4277, 0x41c7, 0x80, 0x6b, 0x54, 0xc7, 0x3d, 0x55, 0x37, 0x6b);
		private string inheritanceModifierPropertyStorage = string.Empty;
		/// <summary>
		/// Gets or sets the value of the InheritanceModifier domain property.
		/// Specifies class inheritance modifiers.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Class/InheritanceModifier.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("108422fc-4277-41c7-806b-54c73d55376b")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Class/InheritanceModifier.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string InheritanceModifier
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return inheritanceModifierPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				InheritanceModifierPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// InheritanceModifier domain property handler.
		/// </summary>
		internal sealed class InheritanceModifierPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Class, string>
		{
			private InheritanceModifierPropertyHandler()
			{
			}
			/// <summary>
			/// InheritanceModifier domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Class.InheritanceModifierDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the InheritanceModifier domain property value for the specified Class instance.
			/// </summary>
			/// <param name="element">Instance of Class to get property value for.</param>
			/// <returns>InheritanceModifier domain property value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Class element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.inheritanceModifierPropertyStorage;
			}
			/// <summary>
			/// Sets the InheritanceModifier domain property value for the specified Class instance.
			/// </summary>
			/// <param name="element">Instance of Class to set property value for.</param>
			/// <param name="newValue">New InheritanceModifier domain property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Class element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.inheritanceModifierPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// InheritanceModifierPropertyHandler singleton.
			/// </summary>
			public static readonly Class.InheritanceModifierPropertyHandler Instance = new Class.InheritanceModifierPropertyHandler();
		}
		#endregion
		#region HasAutomatBehavior domain property code

		/// <summary>
		/// HasAutomatBehavior domain property id.
		/// </summary>
		public static readonly global::System.Guid HasAutomatBehaviorDomainPropertyId = new global::System.Guid(0x6281d9ce, 0x33b0, 0x48d3, 0xbe, 0xf2, 0x58, 0x7, 0x11, 0x2e, 0x18, 0x98);
		/// <summary>
		/// Gets the value of the HasAutomatBehavior domain property.
		/// This property returns true if the class has automat behavior else false.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind=DomainPropertyKind.Calculated)]
		[System.ComponentModel.ReadOnly(true)]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Class/HasAutomatBehavior.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("6281d9ce-33b0-48d3-bef2-5807112e1898")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Class/HasAutomatBehavior.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public bool HasAutomatBehavior
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return HasAutomatBehaviorPropertyHandler.Instance.GetValue(this);
			}
		}
		/// <summary>
		/// Calculates the value of the HasAutomatBehavior domain property.
		/// </summary>
		public bool GetHasAutomatBehaviorValue()
		{
			return DTEUtils.StateMachineDTEUtils.IsClassHasAutomat(Name, this.Store);
		}
		/// <summary>
		/// HasAutomatBehavior domain property handler.
		/// </summary>
		internal sealed class HasAutomatBehaviorPropertyHandler : Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<global::EvtaTro.ClassesLanguage.Class, bool>
		{
			private HasAutomatBehaviorPropertyHandler()
			{
			}
			/// <summary>
			/// HasAutomatBehavior domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Class.HasAutomatBehaviorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the HasAutomatBehavior domain property value for the specified Class instance.
			/// </summary>
			/// <param name="element">Instance of Class to get property value for.</param>
			/// <returns>HasAutomatBehavior domain property value.</returns>
			public sealed override bool GetValue(global::EvtaTro.ClassesLanguage.Class element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.GetHasAutomatBehaviorValue();
			}
			/// <summary>
			/// HasAutomatBehaviorPropertyHandler singleton.
			/// </summary>
			public static readonly Class.HasAutomatBehaviorPropertyHandler Instance = new Class.HasAutomatBehaviorPropertyHandler();
		}
		#endregion
		#region Properties are here

		/// <summary>
		/// ClassHasMethods.Methods collection data access accessor for the side of the Class class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method> Methods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method>(this, global::EvtaTro.ClassesLanguage.ClassHasMethods.ClassDomainRoleId);
			}
		}
		/// <summary>
		/// ClassHasProperties.Properties collection data access accessor for the side of the Class class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property> Properties
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property>(this, global::EvtaTro.ClassesLanguage.ClassHasProperties.ClassDomainRoleId);
			}
		}
		/// <summary>
		/// ClassHasFields.Fields collection data access accessor for the side of the Class class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Field> Fields
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Field>(this, global::EvtaTro.ClassesLanguage.ClassHasFields.ClassDomainRoleId);
			}
		}
		/// <summary>
		/// ClassHasEvents.Events collection data access accessor for the side of the Class class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event> Events
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event>(this, global::EvtaTro.ClassesLanguage.ClassHasEvents.ClassDomainRoleId);
			}
		}
		#endregion

		#region Merge methods

		/// <summary>
		/// Called when the model element is a target in a merge operation.
		/// </summary>
		/// <param name="rootElement">The root element being merged.</param>
		/// <param name="elementGroupPrototype">The element group to merge.</param>
		/// <returns>True if the element wants to merge the source element</returns>
		/// <remarks>This method is called once per model element and once for every embedded element.</remarks>
		protected override bool CanMerge(Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			if(rootElement != null)
			{
				DomainClassInfo classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Event.DomainClassId))
				{
					return true;
				}
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Property.DomainClassId))
				{
					return true;
				}
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Method.DomainClassId))
				{
					return true;
				}
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Field.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Relate a merged element to this element.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::EvtaTro.ClassesLanguage.Event modelEvent = sourceElement as global::EvtaTro.ClassesLanguage.Event;
			if (modelEvent != null)
			{
				this.Events.Add(modelEvent);
			}
			else
			{
				global::EvtaTro.ClassesLanguage.Property modelProperty = sourceElement as global::EvtaTro.ClassesLanguage.Property;
				if (modelProperty != null)
				{
					this.Properties.Add(modelProperty);
				}
				else
				{
					global::EvtaTro.ClassesLanguage.Method modelMethod = sourceElement as global::EvtaTro.ClassesLanguage.Method;
					if (modelMethod != null)
					{
						this.Methods.Add(modelMethod);
					}
					else
					{
						global::EvtaTro.ClassesLanguage.Field modelField = sourceElement as global::EvtaTro.ClassesLanguage.Field;
						if (modelField != null)
						{
							this.Fields.Add(modelField);
						}
						else
							base.MergeRelate(sourceElement, elementGroup);
					}
				}
			}
		}

		/// <summary>
		/// Removes links and child elements created as a result of a merge operation.
		/// </summary>
		/// <param name="sourceElement">The element being merged.</param>
		/// <remarks>This method is called once per model element and once for every embedded element.</remarks>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::EvtaTro.ClassesLanguage.Event modelEvent = sourceElement as global::EvtaTro.ClassesLanguage.Event;
			if (modelEvent != null)
			{
				foreach (global::EvtaTro.ClassesLanguage.ClassHasEvents link in global::EvtaTro.ClassesLanguage.ClassHasEvents.GetLinks(this, modelEvent))
				{
					link.Delete(global::EvtaTro.ClassesLanguage.ClassHasEvents.ClassDomainRoleId, global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId);
				}
			}
			else
			{
				global::EvtaTro.ClassesLanguage.Property modelProperty = sourceElement as global::EvtaTro.ClassesLanguage.Property;
				if (modelProperty != null)
				{
					foreach (global::EvtaTro.ClassesLanguage.ClassHasProperties link in global::EvtaTro.ClassesLanguage.ClassHasProperties.GetLinks(this, modelProperty))
					{
						link.Delete(global::EvtaTro.ClassesLanguage.ClassHasProperties.ClassDomainRoleId, global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId);
					}
				}
				else
				{
					global::EvtaTro.ClassesLanguage.Method modelMethod = sourceElement as global::EvtaTro.ClassesLanguage.Method;
					if (modelMethod != null)
					{
						foreach (global::EvtaTro.ClassesLanguage.ClassHasMethods link in global::EvtaTro.ClassesLanguage.ClassHasMethods.GetLinks(this, modelMethod))
						{
							link.Delete(global::EvtaTro.ClassesLanguage.ClassHasMethods.ClassDomainRoleId, global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId);
						}
					}
					else
					{
						global::EvtaTro.ClassesLanguage.Field modelField = sourceElement as global::EvtaTro.ClassesLanguage.Field;
						if (modelField != null)
						{
							foreach (global::EvtaTro.ClassesLanguage.ClassHasFields link in global::EvtaTro.ClassesLanguage.ClassHasFields.GetLinks(this, modelField))
							{
								link.Delete(global::EvtaTro.ClassesLanguage.ClassHasFields.ClassDomainRoleId, global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId);
							}
						}
						else
							base.MergeDisconnect(sourceElement);
					}
				}
			}
		}
		#endregion
	}
	#endregion
}
namespace EvtaTro.ClassesLanguage
{
	#region Interface
	[Microsoft.VisualStudio.Modeling.DomainObjectId("7e1ccc3e-e0f0-43f0-8157-f2e1e751f608")]
	[CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Interface.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Interface.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class Interface : Type
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for Interface.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x7e1ccc3e, 0xe0f0, 0x43f0, 0x81, 0x57, 0xf2, 0xe1, 0xe7, 0x51, 0xf6, 0x8);
		/// <summary>
		/// Standard Visual Studio model element constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Interface(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}
		/// <summary>
		/// Standard Visual Studio model element constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public Interface(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Properties are here

		/// <summary>
		/// InterfaceHasMethods.Methods collection data access accessor for the side of the Interface class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method> Methods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method>(this, global::EvtaTro.ClassesLanguage.InterfaceHasMethods.InterfaceDomainRoleId);
			}
		}
		/// <summary>
		/// InterfaceHasProperties.Properties collection data access accessor for the side of the Interface class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property> Properties
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property>(this, global::EvtaTro.ClassesLanguage.InterfaceHasProperties.InterfaceDomainRoleId);
			}
		}
		/// <summary>
		/// InterfaceHasEvents.Events collection data access accessor for the side of the Interface class.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event> Events
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event>(this, global::EvtaTro.ClassesLanguage.InterfaceHasEvents.InterfaceDomainRoleId);
			}
		}
		#endregion

		#region Merge methods

		/// <summary>
		/// Called when the model element is a target in a merge operation.
		/// </summary>
		/// <param name="rootElement">The root element being merged.</param>
		/// <param name="elementGroupPrototype">The element group to merge.</param>
		/// <returns>True if the element wants to merge the source element</returns>
		/// <remarks>This method is called once per model element and once for every embedded element.</remarks>
		protected override bool CanMerge(Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			if(rootElement != null)
			{
				DomainClassInfo classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Event.DomainClassId))
				{
					return true;
				}
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Property.DomainClassId))
				{
					return true;
				}
				if (classInfo.IsDerivedFrom(global::EvtaTro.ClassesLanguage.Method.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Relate a merged element to this element.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::EvtaTro.ClassesLanguage.Event modelEvent = sourceElement as global::EvtaTro.ClassesLanguage.Event;
			if (modelEvent != null)
			{
				this.Events.Add(modelEvent);
			}
			else
			{
				global::EvtaTro.ClassesLanguage.Property modelProperty = sourceElement as global::EvtaTro.ClassesLanguage.Property;
				if (modelProperty != null)
				{
					this.Properties.Add(modelProperty);
				}
				else
				{
					global::EvtaTro.ClassesLanguage.Method modelMethod = sourceElement as global::EvtaTro.ClassesLanguage.Method;
					if (modelMethod != null)
					{
						this.Methods.Add(modelMethod);
					}
					else
						base.MergeRelate(sourceElement, elementGroup);
				}
			}
		}

		/// <summary>
		/// Removes links and child elements created as a result of a merge operation.
		/// </summary>
		/// <param name="sourceElement">The element being merged.</param>
		/// <remarks>This method is called once per model element and once for every embedded element.</remarks>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			global::EvtaTro.ClassesLanguage.Event modelEvent = sourceElement as global::EvtaTro.ClassesLanguage.Event;
			if (modelEvent != null)
			{
				foreach (global::EvtaTro.ClassesLanguage.InterfaceHasEvents link in global::EvtaTro.ClassesLanguage.InterfaceHasEvents.GetLinks(this, modelEvent))
				{
					link.Delete(global::EvtaTro.ClassesLanguage.InterfaceHasEvents.InterfaceDomainRoleId, global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId);
				}
			}
			else
			{
				global::EvtaTro.ClassesLanguage.Property modelProperty = sourceElement as global::EvtaTro.ClassesLanguage.Property;
				if (modelProperty != null)
				{
					foreach (global::EvtaTro.ClassesLanguage.InterfaceHasProperties link in global::EvtaTro.ClassesLanguage.InterfaceHasProperties.GetLinks(this, modelProperty))
					{
						link.Delete(global::EvtaTro.ClassesLanguage.InterfaceHasProperties.InterfaceDomainRoleId, global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId);
					}
				}
				else
				{
					global::EvtaTro.ClassesLanguage.Method modelMethod = sourceElement as global::EvtaTro.ClassesLanguage.Method;
					if (modelMethod != null)
					{
						foreach (global::EvtaTro.ClassesLanguage.InterfaceHasMethods link in global::EvtaTro.ClassesLanguage.InterfaceHasMethods.GetLinks(this, modelMethod))
						{
							link.Delete(global::EvtaTro.ClassesLanguage.InterfaceHasMethods.InterfaceDomainRoleId, global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId);
						}
					}
					else
						base.MergeDisconnect(sourceElement);
				}
			}
		}
		#endregion
	}
	#endregion
}
namespace EvtaTro.ClassesLanguage
{
	#region Member
	/// <summary>
	/// Member: Class or interface member base.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("6622b4d7-cbf4-4550-86aa-ba783747b4d4")]
	[CLSCompliant(true)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Member.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Member.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public abstract class Member : Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for Member.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6622b4d7, 0xcbf4, 0x4550, 0x86, 0xaa, 0xba, 0x78, 0x37, 0x47, 0xb4, 0xd4);
		/// <summary>
		/// Standard Visual Studio model element constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		protected Member(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Name domain property code

		/// <summary>
		/// Name domain property id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x53a465bb, 0x8a0d, 0x4def, 0xbf, 0xd0, 0x83, 0xd5, 0x98, 0xaf, 0xf5, 0x27);
		private string namePropertyStorage = string.Empty;
		/// <summary>
		/// Gets or sets the value of the Name domain property.
		/// Member name.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Member/Name.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.ElementName]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("53a465bb-8a0d-4def-bfd0-83d598aff527")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Member/Name.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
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
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Name domain property handler.
		/// </summary>
		internal sealed class NamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Member, string>
		{
			private NamePropertyHandler()
			{
			}
			/// <summary>
			/// Name domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the Name domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to get property value for.</param>
			/// <returns>Name domain property value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Member element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}
			/// <summary>
			/// Sets the Name domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to set property value for.</param>
			/// <param name="newValue">New Name domain property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Member element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// NamePropertyHandler singleton.
			/// </summary>
			public static readonly Member.NamePropertyHandler Instance = new Member.NamePropertyHandler();
		}
		#endregion
		#region AccessModifier domain property code

		/// <summary>
		/// AccessModifier domain property id.
		/// </summary>
		public static readonly global::System.Guid AccessModifierDomainPropertyId = new global::System.Guid(0x62065ce2, 0x2db7, 0x4f44, 0xaf, 0x29, 0xa6, 0x1b, 0x16, 0x54, 0xc6, 0xe2);
		private string accessModifierPropertyStorage = "private";
		/// <summary>
		/// Gets or sets the value of the AccessModifier domain property.
		/// Member access modifier.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Member/AccessModifier.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("private")]
		[global::System.ComponentModel.Editor(typeof(global::EvtaTro.ClassesLanguage.AccessModifierEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("62065ce2-2db7-4f44-af29-a61b1654c6e2")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Member/AccessModifier.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string AccessModifier
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return accessModifierPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				AccessModifierPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// AccessModifier domain property handler.
		/// </summary>
		internal sealed class AccessModifierPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Member, string>
		{
			private AccessModifierPropertyHandler()
			{
			}
			/// <summary>
			/// AccessModifier domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Member.AccessModifierDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the AccessModifier domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to get property value for.</param>
			/// <returns>AccessModifier domain property value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Member element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.accessModifierPropertyStorage;
			}
			/// <summary>
			/// Sets the AccessModifier domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to set property value for.</param>
			/// <param name="newValue">New AccessModifier domain property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Member element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.accessModifierPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// AccessModifierPropertyHandler singleton.
			/// </summary>
			public static readonly Member.AccessModifierPropertyHandler Instance = new Member.AccessModifierPropertyHandler();
		}
		#endregion
		#region Type domain property code

		/// <summary>
		/// Type domain property id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x11f39089, 0x99e9, 0x42ab, 0xac, 0x79, 0x58, 0xe7, 0x3d, 0x67, 0xa, 0xe4);
		private string typePropertyStorage = string.Empty;
		/// <summary>
		/// Gets or sets the value of the Type domain property.
		/// Member type.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Member/Type.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("11f39089-99e9-42ab-ac79-58e73d670ae4")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Member/Type.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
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
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Type domain property handler.
		/// </summary>
		internal sealed class TypePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Member, string>
		{
			private TypePropertyHandler()
			{
			}
			/// <summary>
			/// Type domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Member.TypeDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the Type domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to get property value for.</param>
			/// <returns>Type domain property value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Member element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.typePropertyStorage;
			}
			/// <summary>
			/// Sets the Type domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to set property value for.</param>
			/// <param name="newValue">New Type domain property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Member element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.typePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// TypePropertyHandler singleton.
			/// </summary>
			public static readonly Member.TypePropertyHandler Instance = new Member.TypePropertyHandler();
		}
		#endregion
		#region Static domain property code

		/// <summary>
		/// Static domain property id.
		/// </summary>
		public static readonly global::System.Guid StaticDomainPropertyId = new global::System.Guid(0x6c805326, 0xaa5a, 0x4202, 0xbc, 0x3e, 0xc9, 0x80, 0xd6, 0x24, 0x5, 0x6c);
		private bool staticPropertyStorage;
		/// <summary>
		/// Gets or sets the value of the Static domain property.
		/// Whether the member is static.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Member/Static.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("6c805326-aa5a-4202-bc3e-c980d624056c")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Member/Static.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public bool Static
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return staticPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				StaticPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Static domain property handler.
		/// </summary>
		internal sealed class StaticPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Member, bool>
		{
			private StaticPropertyHandler()
			{
			}
			/// <summary>
			/// Static domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::EvtaTro.ClassesLanguage.Member.StaticDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the Static domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to get property value for.</param>
			/// <returns>Static domain property value.</returns>
			public sealed override bool GetValue(global::EvtaTro.ClassesLanguage.Member element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.staticPropertyStorage;
			}
			/// <summary>
			/// Sets the Static domain property value for the specified Member instance.
			/// </summary>
			/// <param name="element">Instance of Member to set property value for.</param>
			/// <param name="newValue">New Static domain property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Member element, bool newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.staticPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// StaticPropertyHandler singleton.
			/// </summary>
			public static readonly Member.StaticPropertyHandler Instance = new Member.StaticPropertyHandler();
		}
		#endregion
	}
	#endregion
}
