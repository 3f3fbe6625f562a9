namespace EvtaTro.ClassesLanguage
{
	#region ClassesModel domain class

	/// <summary>
	/// The ClassesModel domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0c0794c3-1081-401d-9db0-0d3055c1f801")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.ClassesModel.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.ClassesModel.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[System.CLSCompliant(true)]
	public class ClassesModel : global::Microsoft.VisualStudio.Modeling.ModelElement
	{

		#region Constructor, domain class Id
		/// <summary>
		/// ClassesModel domain class Id.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x0c0794c3, 0x1081, 0x401d, 0x9d, 0xb0, 0x0d, 0x30, 0x55, 0xc1, 0xf8, 0x01);
		
		/// <summary>
		/// ClassesModel domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ClassesModel(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}
		/// <summary>
		/// ClassesModel domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ClassesModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Association navigation properties

		/// <summary>
		/// Collection of Type instances related to this ClassesModel instance via an instance of ClassesModelHasTypes.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.ClassesModelHasTypes.Types.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("1623bd5f-1b75-449b-ad6a-b6d58b0c64a1")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type> Types
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type>(this, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId);
			}
		}
		#endregion

		#region MergeDisconnect
		/// <summary>
		/// Overrides ModelElement.MergeDisconnect.
		/// </summary>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if(sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			global::EvtaTro.ClassesLanguage.Type sourceType = sourceElement as global::EvtaTro.ClassesLanguage.Type;
			if(sourceType != null)
			{
				foreach(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes element in global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.GetLinks(this, sourceType))
				{
					element.Delete(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId);
				}
				return; // Done with ClassesModelHasTypes
			}
			// Let the base class handle disconnecting elements for which no merge directives were generated.
			base.MergeDisconnect(sourceElement);
		}
		#endregion

	// Decide how ClassesModel should participate in merge operations.
	#region CanMerge
		/// <summary>
		/// Overrides ModelElement.CanMerge, to enable more flexible merging across elements related to this element,
		/// and merging with the target of outgoing references.
		/// </summary>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null) throw new global::System.ArgumentNullException("elementGroupPrototype");
			if (rootElement != null && this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId).IsDerivedFrom(global::EvtaTro.ClassesLanguage.Type.DomainClassId)) return true;
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		#endregion
	#region Relate-related members

		/// <summary>
		/// Overrides ModelElement.MergeRelate.
		/// </summary>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if(sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			global::EvtaTro.ClassesLanguage.Type sourceType = sourceElement as global::EvtaTro.ClassesLanguage.Type;
			if(sourceType != null)
			{
				this.Types.Add(sourceType);
				return;
			}
			// Let the base class handle relating elements according to merge directives provided to element groups
			base.MergeRelate(sourceElement, elementGroup);
		}
	#endregion

		#region Validation Methods

		/// <summary>
		/// <para>Validates the model to check if it includes classes with some same names inside the same namespace.</para>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		public void CheckForUniqueNames(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Type>> namesMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Type>>();

			foreach(Type type in Types)
			{
				string qualifiedName = (type.Namespace.Length > 0 ? type.Namespace + "." : "") + type.Name;

				if(!namesMap.ContainsKey(qualifiedName)) namesMap[qualifiedName] = new System.Collections.Generic.List<Type>();
				namesMap[qualifiedName].Add(type);
			}

			foreach(string name in namesMap.Keys)
			{
				System.Collections.Generic.List<Type> typesWithSameNames = namesMap[name];
				if(typesWithSameNames.Count > 1) context.LogError("Classes can not have same names inside the same namespace", "SameNames", typesWithSameNames.ToArray());
			}
		}
		
		/// <summary>
		/// <para>Validates the model to check if it includes classes with more than one base class.</para>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		public void CheckForSingleClassInheritance(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			foreach(Type type in Types)
			{
				if(!(type is Class)) continue;

				System.Collections.Generic.List<Type> baseClasses = new System.Collections.Generic.List<Type>();

				foreach(Type baseType in type.BaseTypes)
					if(baseType is Class) baseClasses.Add(baseType);

				if(baseClasses.Count > 1)
					context.LogError("Class can not inherit from multiple classes", "MultipleClassInheritance", type);
			}
		}
		
		/// <summary>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		public void CheckForBaseClassAndInheritedClassAccessModifiers(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
		}
		
		/// <summary>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		public void CheckForNotImplementedAbstractMethods(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
		}
		
		/// <summary>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save)]
		public void CheckInheritanceForCycles(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			foreach(Type type in Types)
			{
				System.Collections.Generic.List<Type> cycle = null;
				if((cycle = GetCycle(type)) != null)
				{
					context.LogError("There must be no cycles in inheritance", "InheritanceCycle", cycle.ToArray());
					break;
				}
			}
		}

		private System.Collections.Generic.Dictionary<Type, Type> stack = new System.Collections.Generic.Dictionary<Type, Type>();
		private System.Collections.Generic.List<Type> GetCycle(Type type)
		{
			System.Collections.Generic.List<Type> result = null;
			if(stack.ContainsKey(type))
			{
				result = new System.Collections.Generic.List<Type>();
				bool inCycle = false;
				foreach(Type key in stack.Keys)
				{
					if(key == type) inCycle = true;
					if(inCycle) result.Add(key);
				}
				return result;
			}

			stack.Add(type, type);

			foreach(Type baseType in type.BaseTypes)
				if((result = GetCycle(baseType)) != null) break;

			stack.Remove(type);
			return result;
		}
		/// <summary>
		/// <para>Report errors when duplicate monikers exist in the model that would prevent unique moniker resolution of serialized references for the file.</para>
		/// <para>Category: <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load"/> <see cref="global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open"/></para>
		/// </summary>
		/// <param name="context">Context to store information for a validation session.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			System.Collections.Generic.IDictionary<System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> domainModelToResolverMap = global::EvtaTro.ClassesLanguage.ClassesLanguageSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			foreach(global::Microsoft.VisualStudio.Modeling.ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				System.Guid domainModelIdOfElement = element.GetDomainClass().DomainModel.Id;
				global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver = null;
				if(domainModelToResolverMap.TryGetValue(domainModelIdOfElement, out resolver) && resolver != null)
				{
					global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver smir = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
					if(smir != null)
					{
						try
						{
							smir.ProcessAddedElement(element);
						}
						catch(global::Microsoft.VisualStudio.Modeling.AmbiguousMonikerException e)
						{
							context.LogError(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), e.Moniker, global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element), global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(e.Element)), "AmbiguousMoniker", this, e.Element);
						}
					}
				}
			}
			// Dispose of all resolvers in the store at this point, so that future moniker resolution
			// doesn't break the ProcessAddedElement invariant that processed element trees
			// are not released. This allows identical monikers to be created within the same validation session.
			foreach(global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver in domainModelToResolverMap.Values)
			{
				global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver smir = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if(smir != null) smir.Dispose();
			}
			domainModelToResolverMap.Clear(); // Clean up to for next run of validation.
		}
		#endregion
	}
	#endregion
}
namespace EvtaTro.ClassesLanguage {
	#region Type domain class

	/// <summary>
	/// The Type domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("42af7339-9755-4b39-b6ab-8df0a75a9b82")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Type.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Type.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::System.Diagnostics.DebuggerDisplayAttribute("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::System.CLSCompliant(true)]
	public abstract class Type : global::Microsoft.VisualStudio.Modeling.ModelElement
	{

		#region Domain Properties

		#region Namespace domain property code

		/// <summary>
		/// Namespace domain property's value.
		/// </summary>
		private string namespacePropertyStorage = "Namespace";

		/// <summary>
		/// Namespace domain property's name.
		/// </summary>
		public static readonly global::System.Guid NamespaceDomainPropertyId = new global::System.Guid(0x1fa0a919, 0x928a, 0x4561, 0xa0, 0x91, 0x40, 0x75, 0x09, 0x86, 0xb3, 0x4e);
		/// <summary>
		/// Namespace domain property handler.
		/// </summary>
		internal sealed class NamespacePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Type, string>
		{
			public static readonly NamespacePropertyHandler Instance = new NamespacePropertyHandler();
			
			/// <summary>
			/// DomainProperty Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId {[global::System.Diagnostics.DebuggerStepThrough]get{return global::EvtaTro.ClassesLanguage.Type.NamespaceDomainPropertyId;}}
			
			/// <summary>
			/// Gets the value of Namespace in instance.
			/// </summary>
			/// <param name="element">Element to perform the get on.</param>
			/// <returns>Property Value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Type element)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.namespacePropertyStorage;
			}

			/// <summary>
			/// Sets the value of Namespace in instance.
			/// </summary>
			/// <param name="element">Element to perform the set on.</param>
			/// <param name="newValue">Property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Type element, string newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Private constructor for NamespacePropertyHandler.
			/// </summary>
			private NamespacePropertyHandler()
			{
			}
		}

		/// <summary>
		/// No description available.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("1fa0a919-928a-4561-a091-40750986b34e")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Type/Namespace.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Type/Namespace.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("Namespace")]
		public string Namespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namespacePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ClassesLanguage.Type.NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion //Namespace

		#region AccessModifier domain property code

		/// <summary>
		/// AccessModifier domain property's value.
		/// </summary>
		private string accessModifierPropertyStorage = "internal";

		/// <summary>
		/// AccessModifier domain property's name.
		/// </summary>
		public static readonly global::System.Guid AccessModifierDomainPropertyId = new global::System.Guid(0xb2f0e4cc, 0x6b3b, 0x4ec5, 0xa2, 0x98, 0x48, 0x90, 0x5f, 0x55, 0x13, 0x89);
		/// <summary>
		/// AccessModifier domain property handler.
		/// </summary>
		internal sealed class AccessModifierPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Type, string>
		{
			public static readonly AccessModifierPropertyHandler Instance = new AccessModifierPropertyHandler();
			
			/// <summary>
			/// DomainProperty Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId {[global::System.Diagnostics.DebuggerStepThrough]get{return global::EvtaTro.ClassesLanguage.Type.AccessModifierDomainPropertyId;}}
			
			/// <summary>
			/// Gets the value of AccessModifier in instance.
			/// </summary>
			/// <param name="element">Element to perform the get on.</param>
			/// <returns>Property Value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Type element)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.accessModifierPropertyStorage;
			}

			/// <summary>
			/// Sets the value of AccessModifier in instance.
			/// </summary>
			/// <param name="element">Element to perform the set on.</param>
			/// <param name="newValue">Property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Type element, string newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.accessModifierPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Private constructor for AccessModifierPropertyHandler.
			/// </summary>
			private AccessModifierPropertyHandler()
			{
			}
		}

		/// <summary>
		/// AccessModifier of the Class/Field/Method/Property (Default is internal)
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("b2f0e4cc-6b3b-4ec5-a298-48905f551389")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Type/AccessModifier.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Type/AccessModifier.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("internal")][global::System.ComponentModel.Editor(typeof(AccessModifierEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		public string AccessModifier
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.accessModifierPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ClassesLanguage.Type.AccessModifierPropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion //AccessModifier

		#region Name domain property code

		/// <summary>
		/// Name domain property's value.
		/// </summary>
		private string namePropertyStorage = global::System.String.Empty;

		/// <summary>
		/// Name domain property's name.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x8944cd3f, 0x1b5e, 0x4f32, 0x92, 0x51, 0xf7, 0x58, 0x8a, 0x6f, 0x6d, 0x0c);
		/// <summary>
		/// Name domain property handler.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Type, string>
		{
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			
			/// <summary>
			/// DomainProperty Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId {[global::System.Diagnostics.DebuggerStepThrough]get{return global::EvtaTro.ClassesLanguage.Type.NameDomainPropertyId;}}
			
			/// <summary>
			/// Gets the value of Name in instance.
			/// </summary>
			/// <param name="element">Element to perform the get on.</param>
			/// <returns>Property Value.</returns>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Type element)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets the value of Name in instance.
			/// </summary>
			/// <param name="element">Element to perform the set on.</param>
			/// <param name="newValue">Property value.</param>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Type element, string newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Private constructor for NamePropertyHandler.
			/// </summary>
			private NamePropertyHandler()
			{
			}
		}

		/// <summary>
		/// Name of the Type (Name is mandatory)
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("8944cd3f-1b5e-4f32-9251-f7588a6f6d0c")]
		[Microsoft.VisualStudio.Modeling.ElementName()]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Type/Name.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Type/Name.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::EvtaTro.ClassesLanguage.Type.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion //Name

		#endregion //Domain Properties

		#region Domain Roles

		#endregion //Domain Roles
		#region Constructor, domain class Id

		/// <summary>
		/// Type domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x42af7339, 0x9755, 0x4b39, 0xb6, 0xab, 0x8d, 0xf0, 0xa7, 0x5a, 0x9b, 0x82);
		/// <summary>
		/// Type domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected Type(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			 : base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Association navigation properties

		/// <summary>
		/// The ClassesModel in which the Type element is contained.
		/// Derived from ClassesModelHasTypes.Types.
		/// Domain Role Id: <see cref="EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId">ClassesModelHasTypes.Type</see>.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.ClassesModel ClassesModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId) as global::EvtaTro.ClassesLanguage.ClassesModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId, value);
			}
		}
		/// <summary>
		/// Collection of Type instances related to this Type instance via an instance of Inherited.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("f928e020-9e2a-455f-8040-34e3d57ab613")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type> BaseTypes
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type>(this, global::EvtaTro.ClassesLanguage.Inherited.SourceTypeDomainRoleId);
			}
		}
		/// <summary>
		/// Collection of Type instances related to this Type instance via an instance of Inherited.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("e011985c-e5d6-4ec3-ac4c-89e2a1b42f4d")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type> DerrivedTypes
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Type>(this, global::EvtaTro.ClassesLanguage.Inherited.TargetTypeDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}
