/*
 * Defines the root element of a model held in the modeling store, with four code-generation
 * settings, the collection of contained objects, and the rules for attaching pasted or dropped
 * element groups. Each setting lives in a plain field. The getter reads that field directly, while
 * the setter goes through a singleton handler that compares the old and new values and raises
 * changing and changed notifications around the field write. Contained objects are reached through
 * ObjectsModelHasObjects links, which the merge overrides create and delete. A validation method
 * run on open and load passes every element in the store to its moniker resolver, reports clashing
 * monikers as errors, and then disposes the resolvers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Root domain class of the model. It holds the objects of the model and the
	/// settings used for code generation.
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModel.Description", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModel.DisplayName", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[DomainObjectId("8ed4b52d-e528-4755-896f-f2d641ad5fe6")]
	[CLSCompliant(true)]
	public class ObjectsModel : ModelElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ObjectsModel domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x8ed4b52d, 0xe528, 0x4755, 0x89, 0x6f, 0xf2, 0xd6, 0x41, 0xad, 0x5f, 0xe6);
		/// <summary>
		/// Initializes a new instance of <see cref="ObjectsModel"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> where the new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ObjectsModel(global::Microsoft.VisualStudio.Modeling.Store store, params PropertyAssignment[] propertyAssignments) : 
				this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ObjectsModel"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where the new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ObjectsModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Validation methods
		/// <summary>
		/// Runs only when validation is requested for the Open or Load categories, so ambiguous
		/// monikers are reported when a model is opened or loaded.
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// The dictionary maps a domain model Id to that model's resolver, obtained from the
			// serialization helper for this store.
			global::System.Collections.Generic.IDictionary<Guid, IMonikerResolver> resolvers = ObjectsLanguageSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			#region Check fixup constraints
			// Walks every element in the store, not just those this model contains, so one
			// validation pass covers the whole store.
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				// The key is the Id of the domain model that defines the element's class, not the
				// class Id itself. All element classes from one domain model therefore share a
				// single resolver.
				global::System.Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				
				IMonikerResolver resolver = null;
				// Elements whose domain model has no resolver entry, or a null one, are skipped
				// without any report.
				if (resolvers.TryGetValue(domainModelId, out resolver) &&
					 resolver != null)
				{
					// Only a SimpleMonikerResolver is checked for ambiguity; other resolver types
					// are ignored here.
					SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Registers the element's moniker with the resolver. A clash with an
							// element already registered surfaces as an AmbiguousMonikerException
							// naming that other element.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							// The message is built from the "AmbiguousMoniker" resource with the
							// moniker and both element names. The error is attached to this model
							// and the clashing element. Because the exception is caught for each
							// element separately, the loop goes on and every clash is reported in
							// one pass.
							context.LogError(String.Format(CultureInfo.CurrentCulture, ObjectsLanguageDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)), "AmbiguousMoniker", this, ex.Element);
						}
					}
				}
			}
			#endregion // Check fixup constraints
			#region Clean-up and destroy cached per-resolution data
			// Resolvers hold the monikers registered during the loop, so each simple resolver is
			// disposed once the check is done.
			foreach (IMonikerResolver resolver in resolvers.Values)
			{
				SimpleMonikerResolver smr;
				smr = resolver as SimpleMonikerResolver;
				if (smr != null)
					smr.Dispose();
			}
			// Emptying the dictionary after disposal means no disposed resolver can still be
			// reached through it.
			resolvers.Clear();
			#endregion // Clean-up and destroy cached per-resolution data
		}
		#endregion // Validation methods
		#region Constructored properties
		/// <summary>
		/// Storage for GenerateStartPoint.
		/// </summary>
		private bool generateStartPointPropertyStorage;
		/// <summary>
		/// Storage for OutputMethod.
		/// </summary>
		private string outputMethodPropertyStorage = "DefaultOutputMethod";
		/// <summary>
		/// Storage for ClassName.
		/// </summary>
		private string classNamePropertyStorage = "DefaultClassName";
		/// <summary>
		/// Storage for Namespace.
		/// </summary>
		private string namespacePropertyStorage = "DefaultNamespace";
		/// <summary>
		/// DomainProperty Id for GenerateStartPoint.
		/// </summary>
		public static readonly Guid GenerateStartPointDomainPropertyId = new Guid(0x6d8d78c3, 0x1e06, 0x403f, 0xb8, 0x03, 0xce, 0x48, 0x8d, 0x69, 0xde, 0xf1);
		/// <summary>
		/// Gets or sets the value of GenerateStartPoint.
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModel/GenerateStartPoint.Description", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModel/GenerateStartPoint.DisplayName", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DomainObjectId("6d8d78c3-1e06-403f-b803-ce488d69def1")]
		public bool GenerateStartPoint
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly, so reading never raises change notifications.
				return this.generateStartPointPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler rather than the field so that the change
				// notifications are raised; assigning the field directly would skip them.
				ObjectsModel.GenerateStartPointPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// DomainProperty Id for OutputMethod.
		/// </summary>
		public static readonly Guid OutputMethodDomainPropertyId = new Guid(0x6e571a08, 0xfed5, 0x4b39, 0x86, 0x90, 0x90, 0x9c, 0x58, 0x0c, 0x7d, 0xb6);
		/// <summary>
		/// Gets or sets the value of OutputMethod.
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModel/OutputMethod.Description", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModel/OutputMethod.DisplayName", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DefaultValue("DefaultOutputMethod")]
		[DomainObjectId("6e571a08-fed5-4b39-8690-909c580c7db6")]
		public string OutputMethod
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Starts as "DefaultOutputMethod". This matches the DefaultValue attribute, which
				// the property grid uses to decide whether the value counts as changed and can be
				// reset.
				return this.outputMethodPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler like the other settings; a null value is stored as
				// given, with no check.
				ObjectsModel.OutputMethodPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// DomainProperty Id for ClassName.
		/// </summary>
		public static readonly Guid ClassNameDomainPropertyId = new Guid(0x5b554b49, 0xa88d, 0x4f72, 0xab, 0xde, 0x30, 0xd8, 0xe7, 0xca, 0x99, 0xf8);
		/// <summary>
		/// Gets or sets the value of ClassName.
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModel/ClassName.Description", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModel/ClassName.DisplayName", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DefaultValue("DefaultClassName")]
		[DomainObjectId("5b554b49-a88d-4f72-abde-30d8e7ca99f8")]
		public string ClassName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The field initializer "DefaultClassName" must stay equal to the DefaultValue
				// attribute above, or a new model will look as if its value had been changed.
				return this.classNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Delegates to ClassNamePropertyHandler, which skips the write when the value is
				// unchanged.
				ObjectsModel.ClassNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// DomainProperty Id for Namespace.
		/// </summary>
		public static readonly Guid NamespaceDomainPropertyId = new Guid(0xf3aedb45, 0x6eb8, 0x4f29, 0xa8, 0x7a, 0x2c, 0x4d, 0x5d, 0x4d, 0x7b, 0xb2);
		/// <summary>
		/// Gets or sets the value of Namespace.
		/// </summary>
		[DescriptionResource("EvtaTro.ObjectsLanguage.ObjectsModel/Namespace.Description", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("EvtaTro.ObjectsLanguage.ObjectsModel/Namespace.DisplayName", typeof(ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
		[DefaultValue("DefaultNamespace")]
		[DomainObjectId("f3aedb45-6eb8-4f29-a87a-2c4d5d4d7bb2")]
		public string Namespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the stored value, which starts as "DefaultNamespace" to match the
				// DefaultValue attribute.
				return this.namespacePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Delegates to NamespacePropertyHandler so that the change is raised as a
				// notification.
				ObjectsModel.NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region GenerateStartPoint
		
		/// <summary>
		/// Handler for GenerateStartPoint values.
		/// Represents DomainProperty 'GenerateStartPoint'.
		/// </summary>
		internal sealed class GenerateStartPointPropertyHandler : DomainPropertyValueHandler<ObjectsModel, bool>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private GenerateStartPointPropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// Singleton handler instance.
			/// </summary>
			public static readonly GenerateStartPointPropertyHandler Instance = new GenerateStartPointPropertyHandler();
			/// <summary>
			/// Gets the Id of this DomainProperty.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This Id links the handler to the GenerateStartPoint domain property, so the
				// store attributes its notifications to that property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ObjectsModel.GenerateStartPointDomainPropertyId; }
			}
			/// <summary>
			/// Gets value of GenerateStartPoint
			/// </summary>
			public sealed override bool GetValue(ObjectsModel element)
			{
				// A null element throws at once, so the store machinery never reads a field of a
				// missing element.
				if(element == null) throw new ArgumentNullException("element");
				return element.generateStartPointPropertyStorage;
			}
			/// <summary>
			/// Sets new value of GenerateStartPoint.
			/// </summary>
			public sealed override void SetValue(ObjectsModel element, bool newValue)
			{
				if(element == null) throw new ArgumentNullException("element");
				// The old value is read through GetValue so that the comparison and the
				// notifications use the same value.
				bool oldValue = GetValue(element);
				// Writing the current value is a no-op. For example, setting true over true raises
				// no notifications and leaves the store unchanged.
				if(newValue != oldValue)
				{
					// ValueChanging runs before the field changes and ValueChanged after it.
					// Observers therefore find the old value in the field at the first call and
					// the new value at the second.
					this.ValueChanging(element, oldValue, newValue);
					element.generateStartPointPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // GenerateStartPoint
		#region OutputMethod
		/// <summary>
		/// Handler for OutputMethod values.
		/// Represents DomainProperty 'OutputMethod'.
		/// </summary>
		internal sealed class OutputMethodPropertyHandler : DomainPropertyValueHandler<ObjectsModel, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private OutputMethodPropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// Singleton handler instance.
			/// </summary>
			public static readonly OutputMethodPropertyHandler Instance = new OutputMethodPropertyHandler();
			/// <summary>
			/// Gets the Id of this DomainProperty.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ObjectsModel.OutputMethodDomainPropertyId; }
			}
			/// <summary>
			/// Gets value of OutputMethod
			/// </summary>
			public sealed override string GetValue(ObjectsModel element)
			{
				if(element == null) throw new ArgumentNullException("element");
				// Returns the field, which may be null if null was ever assigned, since no setter
				// rejects it.
				return element.outputMethodPropertyStorage;
			}
			/// <summary>
			/// Sets new value of OutputMethod.
			/// </summary>
			public sealed override void SetValue(ObjectsModel element, string newValue)
			{
				if(element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// String != compares by value, ordinally. For example, "Write" over "Write" is a
				// no-op, and null over null is too. But "" over null counts as a change and raises
				// both notifications.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.outputMethodPropertyStorage = newValue;
					// Raised after the field write, so handlers reading OutputMethod at this point
					// already see the new value.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // OutputMethod
		#region ClassName
		/// <summary>
		/// Handler for ClassName values.
		/// Represents DomainProperty 'ClassName'.
		/// </summary>
		internal sealed class ClassNamePropertyHandler : DomainPropertyValueHandler<ObjectsModel, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private ClassNamePropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// Singleton handler instance.
			/// </summary>
			public static readonly ClassNamePropertyHandler Instance = new ClassNamePropertyHandler();
			/// <summary>
			/// Gets the Id of this DomainProperty.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ObjectsModel.ClassNameDomainPropertyId; }
			}
			/// <summary>
			/// Gets value of ClassName
			/// </summary>
			public sealed override string GetValue(ObjectsModel element)
			{
				if(element == null) throw new ArgumentNullException("element");
				return element.classNamePropertyStorage;
			}
			/// <summary>
			/// Sets new value of ClassName.
			/// </summary>
			public sealed override void SetValue(ObjectsModel element, string newValue)
			{
				if(element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Same value comparison as OutputMethod: an identical class name raises nothing,
				// while a change in letter case such as "Foo" to "foo" counts as a change.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.classNamePropertyStorage = newValue;
					// The change notification follows the write so that listeners observe the
					// final class name.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // ClassName
		#region Namespace
		/// <summary>
		/// Handler for Namespace values.
		/// Represents DomainProperty 'Namespace'.
		/// </summary>
		internal sealed class NamespacePropertyHandler : DomainPropertyValueHandler<ObjectsModel, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private NamespacePropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// Singleton handler instance.
			/// </summary>
			public static readonly NamespacePropertyHandler Instance = new NamespacePropertyHandler();
			/// <summary>
			/// Gets the Id of this DomainProperty.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ObjectsModel.NamespaceDomainPropertyId; }
			}
			/// <summary>
			/// Gets value of Namespace
			/// </summary>
			public sealed override string GetValue(ObjectsModel element)
			{
				if(element == null) throw new ArgumentNullException("element");
				return element.namespacePropertyStorage;
			}
			/// <summary>
			/// Sets new value of Namespace.
			/// </summary>
			public sealed override void SetValue(ObjectsModel element, string newValue)
			{
				if(element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Only a real change, compared by value, reaches the notifications; the same
				// namespace string assigned again is ignored.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion // Namespace
		#endregion // Constructored properties
		#region Constructored roles
		/// <summary>
		/// Gets the collection of <see cref="Object"/> objects associated with this <see cref="ObjectsModel"/> instance through one or more instances of <see cref="ObjectsModelHasObjects"/>.
		/// </summary>
		public virtual LinkedElementCollection<Object> Objects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Builds a new collection on every call. It is a view over the
				// ObjectsModelHasObjects links from the model side, so it always reflects the
				// current links, and adding to it creates a link.
				return new LinkedElementCollection<Object>(this, ObjectsModelHasObjects.ObjectsModelDomainRoleId);
			}
		}
		#endregion
		#region Merge overrides
		/// <summary>
		/// Returns true if the given root element of an element group prototype is an <see cref="Object"/>
		/// (or derived from it) and can therefore be merged into this model; otherwise defers to the base class.
		/// </summary>
		/// <param name="rootElement">The incoming root element to merge with the elementGroupPrototype. May be null.</param>
		/// <param name="elementGroupPrototype">The group containing elements that are scheduled for merging with the rootElement. Cannot be null.</param>
		/// <returns>true if the ModelElement can merge another element; otherwise, false.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// The prototype is required even when rootElement is null, so a missing prototype
			// always throws.
			if(elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");
			// With a null root element the decision is left to the base class.
			if ((rootElement != null))
			{
				DomainClassInfo rootClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom also matches Object itself, so a prototype rooted at Object or any
				// subclass is accepted without asking the base class.
				if (rootClass.IsDerivedFrom(Object.DomainClassId))
				{
					return true;
				}
			}
			// Reached for any root that is not an Object, and for a null root.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Relates a merged <see cref="Object"/> to this model by adding it to <see cref="Objects"/>;
		/// other elements are handled by the base class.
		/// </summary>
		/// <param name="sourceElement">ModelElement requested for a relationship merge.</param>
		/// <param name="elementGroup">ElementGroup with which to perform the relationship merge.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if(sourceElement == null) throw new ArgumentNullException("sourceElement");
			// The cast keeps Object merges here; any other element falls through to the base
			// class.
			Object sourceObject = sourceElement as Object;
			if (sourceObject != null)
			{
				// Adding to Objects creates an ObjectsModelHasObjects link, which makes the merged
				// object a child of this model.
				this.Objects.Add(sourceObject);
			}
			else
			{
				// Elements that are not Objects get the default merge handling.
				base.MergeRelate(sourceElement, elementGroup);
			}
		}
		
		/// <summary>
		/// Removes the links between this model and a disconnected <see cref="Object"/>;
		/// other elements are handled by the base class.
		/// </summary>
		/// <param name="sourceElement">ModelElement requested for a relationship merge (disconnect phase).</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if(sourceElement == null) throw new ArgumentNullException("sourceElement");
			// Only Objects have links from this model that can be removed here; other elements go
			// to the base class.
			Object sourceObject = sourceElement as Object;
			if (sourceObject != null)
			{
				// GetLinks returns every link between this model and the object, so duplicate
				// links are removed too.
				foreach (ObjectsModelHasObjects link in ObjectsModelHasObjects.GetLinks(this, sourceObject))
				{
					// Passing both role Ids deletes only the link and does not spread the deletion
					// across either role, so neither the model nor the object is deleted.
					link.Delete(ObjectsModelHasObjects.ObjectsModelDomainRoleId, ObjectsModelHasObjects.ObjectDomainRoleId);
				}
			}
			else
			{
				// Non-Object elements keep the base disconnect behaviour.
				base.MergeDisconnect(sourceElement);
			}
		}
		#endregion // Merge overrides
	}
}
