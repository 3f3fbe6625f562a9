/*
 * Defines the member elements of a class-diagram domain model: an abstract base that adds an
 * inheritance-modifier string and a New flag, plus concrete Method, Property, Field and Event
 * elements that carry their own text and flag values. Every domain property keeps its value in a
 * private field. Each setter hands the write to a nested singleton handler, which compares the old
 * and new values and, only when they differ, wraps the write in ValueChanging and ValueChanged
 * calls. Owners are not kept in fields: the Class and Interface accessors read and write links
 * through DomainRoleInfo, keyed by each relationship's role Guid. Each domain class and property
 * Guid appears twice, once as a static field built from numeric parts and once as a DomainObjectId
 * attribute string, and the two must name the same value.
 */
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Because this class is abstract, only Method, Property and Event instances carry the
	/// inheritance values. Its protected constructor only forwards the partition and the property
	/// assignments to Member. DomainClassId is built from numeric parts that spell
	/// 0dd01a36-bcbc-4d99-970f-328c0427c6ba, the same value as the DomainObjectId attribute, so the
	/// two must be kept equal.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.InheritedMember.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.InheritedMember.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("0dd01a36-bcbc-4d99-970f-328c0427c6ba")]
	public abstract class InheritedMember : global::EvtaTro.ClassesLanguage.Member
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// InheritedMember domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0dd01a36, 0xbcbc, 0x4d99, 0x97, 0x0f, 0x32, 0x8c, 0x04, 0x27, 0xc6, 0xba);
		
		/// <summary>
		/// Initializes a new instance of <see cref="InheritedMember"/>.
		/// </summary>
		protected InheritedMember(DslModeling::Partition partition, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		/// <summary>
		/// InheritanceModifier domain property Id.
		/// </summary>
		public static readonly global::System.Guid InheritanceModifierDomainPropertyId = new global::System.Guid(0xdeb4e218, 0x74cb, 0x4d47, 0x96, 0x41, 0x77, 0xd7, 0xa8, 0x33, 0x8c, 0xd1);
		/// <summary>
		/// The Editor attribute makes property grids open InheritanceModifierEditor for this string
		/// instead of a plain text box. Whatever string reaches the setter is stored as it is,
		/// because nothing in the setter path checks it against a list. It starts as the empty
		/// string from its field initializer.
		/// </summary>
		[System.ComponentModel.Editor(typeof(InheritanceModifierEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.InheritedMember/InheritanceModifier.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("deb4e218-74cb-4d47-9641-77d7a8338cd1")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.InheritedMember/InheritanceModifier.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string InheritanceModifier
		{
			// DebuggerStepThrough makes the debugger step over this accessor, so stepping into a
			// read goes straight back to the caller.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the storage field directly rather than through the handler, so a read
				// raises no notification. The result is whatever the last SetValue stored, which
				// can be null if null was assigned.
				return inheritanceModifierPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Every write goes through the shared handler instance so that its equality check
				// and notifications apply. Assigning the storage field anywhere else would skip
				// both.
				global::EvtaTro.ClassesLanguage.InheritedMember.InheritanceModifierPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region InheritanceModifierPropertyHandler
		
		/// <summary>
		/// Nested inside InheritedMember so it can reach the private storage field. The private
		/// constructor means only the static Instance ever exists, and since the class holds no
		/// per-element fields of its own, that one instance serves every InheritedMember element.
		/// </summary>
		internal sealed class InheritanceModifierPropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.InheritedMember, string>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private InheritanceModifierPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for InheritanceModifier domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Step-through, like the property accessors, so the debugger does not stop on this
				// constant lookup.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Ties this handler to InheritanceModifierDomainPropertyId, whose numeric
					// parts spell deb4e218-74cb-4d47-9641-77d7a8338cd1, the same Guid as the
					// property's DomainObjectId attribute. Changing one without the other would
					// leave the attribute and the handler naming different properties.
					return global::EvtaTro.ClassesLanguage.InheritedMember.InheritanceModifierDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of InheritanceModifier.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.InheritedMember element)
			{
				// A null element is rejected here with ArgumentNullException naming the parameter,
				// before any field access could fail with a NullReferenceException.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Reads the same field as the property getter, so the handler and the property
				// always report the same value.
				return element.inheritanceModifierPropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of InheritanceModifier.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.InheritedMember element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Going through GetValue reuses its null check and captures the value as it stands
				// before this write, for the comparison and both notifications.
				string oldValue = GetValue(element);
				// String inequality compares contents, not references, so assigning an equal
				// string does nothing and raises nothing. Null and the empty string count as
				// different: assigning null while the field still holds its initial empty string
				// passes this test and stores null.
				if (newValue != oldValue)
				{
					// ValueChanging runs while the field still holds oldValue, so anything it
					// triggers sees the element before the change.
					this.ValueChanging(element, oldValue, newValue);
					// The only place in this file that writes this storage field.
					element.inheritanceModifierPropertyStorage = newValue;
					// ValueChanged runs only after the write, so anything it triggers reads
					// newValue from the element. Moving it above the assignment would announce a
					// change that has not happened yet.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// InheritanceModifierPropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.InheritedMember.InheritanceModifierPropertyHandler Instance = new InheritanceModifierPropertyHandler();
		}
		#endregion

		/// <summary>
		/// New domain property Id.
		/// </summary>
		public static readonly global::System.Guid NewDomainPropertyId = new global::System.Guid(0x47edac53, 0xa06f, 0x41f9, 0xa7, 0xa9, 0x16, 0x7e, 0x89, 0xe1, 0x70, 0xb8);
		/// <summary>
		/// A plain bool flag with no custom editor. It starts false because its storage field has
		/// no initializer.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("47edac53-a06f-41f9-a7a9-167e89e170b8")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.InheritedMember/New.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.InheritedMember/New.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public bool New
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct field read; the handler plays no part in reading.
				return newPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the singleton handler, which decides whether the flag actually
				// changes before it touches storage.
				global::EvtaTro.ClassesLanguage.InheritedMember.NewPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region NewPropertyHandler
		
		/// <summary>
		/// Same singleton pattern as the inheritance-modifier handler, typed to bool so that old
		/// and new values compare by value.
		/// </summary>
		internal sealed class NewPropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.InheritedMember, bool>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private NewPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for New domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Returns NewDomainPropertyId, which spells
					// 47edac53-a06f-41f9-a7a9-167e89e170b8 to match the New property's
					// DomainObjectId attribute.
					return global::EvtaTro.ClassesLanguage.InheritedMember.NewDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of New.
			/// </summary>
			public sealed override bool GetValue(global::EvtaTro.ClassesLanguage.InheritedMember element)
			{
				// Rejects a null element before the private field is dereferenced.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Returns the same storage field that the New getter reads.
				return element.newPropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of New.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.InheritedMember element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Captures the current flag through GetValue, which also guards against a null
				// element.
				bool oldValue = GetValue(element);
				// Bool comparison is exact: setting true on a false flag passes once, while a
				// second assignment of true finds oldValue already true and is a no-op.
				if (newValue != oldValue)
				{
					// The notification before the write sees the flag still at oldValue.
					this.ValueChanging(element, oldValue, newValue);
					// Sole write to the New storage field.
					element.newPropertyStorage = newValue;
					// The notification after the write, so listeners read the updated flag.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// NewPropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.InheritedMember.NewPropertyHandler Instance = new NewPropertyHandler();
		}
		#endregion
		#endregion
		#region Private Member Storage And Constructor
		
		/// <summary>
		/// Storage for InheritanceModifier.
		/// </summary>
		private string inheritanceModifierPropertyStorage = string.Empty;

		/// <summary>
		/// Storage for New.
		/// </summary>
		private bool newPropertyStorage;
		#endregion
	}

	/// <summary>
	/// Adds a parameter text and a code body to the inherited values. The store constructor passes
	/// store.DefaultPartition, or null when store is null, on to the partition constructor, which
	/// forwards to InheritedMember. A null store is therefore not rejected in this class but left
	/// to the base constructors.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Method.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("4b2613ab-e645-42b7-9922-42e1b4a383e7")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Method.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class Method : global::EvtaTro.ClassesLanguage.InheritedMember
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Method domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x4b2613ab, 0xe645, 0x42b7, 0x99, 0x22, 0x42, 0xe1, 0xb4, 0xa3, 0x83, 0xe7);
		
		/// <summary>
		/// Initializes a new instance of <see cref="Method"/>.
		/// </summary>
		/// <param name="store">DomainModel enclosing this element</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the partition constructor.</remarks>
		public Method(DslModeling::Store store, params DslModeling::PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Method"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the TransactionContext and a rule context of New, or use the R:EvtaTro.ClassesLanguage.MethodPropertyAssignment.</remarks>
		public Method(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		/// <summary>
		/// Parameters domain property Id.
		/// </summary>
		public static readonly global::System.Guid ParametersDomainPropertyId = new global::System.Guid(0x957d596e, 0x05ee, 0x4831, 0xb8, 0xb8, 0x4b, 0xcf, 0x37, 0x77, 0x3d, 0x37);
		/// <summary>
		/// Parameters is free text with no editor attribute. It starts empty, and nothing in Method
		/// parses or validates its contents.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Method/Parameters.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Method/Parameters.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("957d596e-05ee-4831-b8b8-4bcf37773d37")]
		public string Parameters
		{
			// Step-through accessor; the debugger skips this one-line read.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Plain field read with no notification.
				return parametersPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through ParametersPropertyHandler so that equal values are ignored and
				// real changes are announced.
				global::EvtaTro.ClassesLanguage.Method.ParametersPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region ParametersPropertyHandler
		
		/// <summary>
		/// Nested in Method and typed to it, so it can read and write Method's private parameters
		/// storage.
		/// </summary>
		internal sealed class ParametersPropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Method, string>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private ParametersPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for Parameters domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// ParametersDomainPropertyId spells 957d596e-05ee-4831-b8b8-4bcf37773d37,
					// matching the DomainObjectId attribute on Parameters.
					return global::EvtaTro.ClassesLanguage.Method.ParametersDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of Parameters.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Method element)
			{
				// Null elements fail fast with ArgumentNullException.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Same field the Parameters getter reads.
				return element.parametersPropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of Parameters.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Method element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Old value captured through GetValue before anything changes.
				string oldValue = GetValue(element);
				// Contents comparison: the same parameter text assigned again causes no
				// notifications, while null against an empty string counts as a change.
				if (newValue != oldValue)
				{
					// Raised while the old parameter text is still stored.
					this.ValueChanging(element, oldValue, newValue);
					// Only write to the parameters storage field.
					element.parametersPropertyStorage = newValue;
					// Raised after the store so that listeners see the new text.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// ParametersPropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.Method.ParametersPropertyHandler Instance = new ParametersPropertyHandler();
		}
		#endregion

		/// <summary>
		/// InnerCode domain property Id.
		/// </summary>
		public static readonly global::System.Guid InnerCodeDomainPropertyId = new global::System.Guid(0xc3319bde, 0x14d8, 0x448f, 0xaa, 0x4a, 0xbd, 0x1e, 0xa0, 0xca, 0x11, 0xfc);
		/// <summary>
		/// CodeEditor is registered as the UITypeEditor for InnerCode, so property grids open it to
		/// edit the method body. The value itself is still a plain string that starts empty.
		/// </summary>
		[System.ComponentModel.Editor(typeof(CodeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c3319bde-14d8-448f-aa4a-bd1ea0ca11fc")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Method/InnerCode.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Method/InnerCode.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string InnerCode
		{
			// Step-through accessor, like the others in this file.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the stored code text directly, without passing through the handler.
				return innerCodePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through InnerCodePropertyHandler, so an edit that produces identical text
				// raises no change.
				global::EvtaTro.ClassesLanguage.Method.InnerCodePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region InnerCodePropertyHandler
		
		/// <summary>
		/// Handler for InnerCode; it follows the same compare, notify, write, notify sequence as
		/// the other handlers.
		/// </summary>
		internal sealed class InnerCodePropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Method, string>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private InnerCodePropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for InnerCode domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// InnerCodeDomainPropertyId spells c3319bde-14d8-448f-aa4a-bd1ea0ca11fc, which
					// must stay equal to the attribute on InnerCode.
					return global::EvtaTro.ClassesLanguage.Method.InnerCodeDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of InnerCode.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Method element)
			{
				// Guards against a null element.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Reads the private code storage shared with the getter.
				return element.innerCodePropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of InnerCode.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Method element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Current code text taken through GetValue before the comparison.
				string oldValue = GetValue(element);
				// Equal code text, compared by contents, skips the notifications and the write
				// altogether.
				if (newValue != oldValue)
				{
					// Notification before the write, with the old code still in place.
					this.ValueChanging(element, oldValue, newValue);
					// Sole write to the code storage field.
					element.innerCodePropertyStorage = newValue;
					// Notification after the write, with the new code in place.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// InnerCodePropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.Method.InnerCodePropertyHandler Instance = new InnerCodePropertyHandler();
		}
		#endregion
		#endregion
		#region DomainRole accessor Properties

		/// <summary>
		/// Provides the Class for the Methods relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Looks up the element linked to this method through
				// ClassHasMethods.MethodDomainRoleId. The as cast yields null when there is no
				// link or when the linked element is not a Class.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes through the relationship, so the owning class lives only in the link and
				// never in a field of Method.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides the Interface for the Methods relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Interface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Same lookup through InterfaceHasMethods. This accessor and Class read separate
				// relationships, and nothing in Method stops both from returning an owner at the
				// same time.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId) as global::EvtaTro.ClassesLanguage.Interface;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Sets the interface link by role Guid, just as the Class setter does for its
				// relationship.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId, value);
			}
		}
		#endregion
		#region Private Member Storage And Constructor
		
		/// <summary>
		/// Storage for Parameters.
		/// </summary>
		private string parametersPropertyStorage = string.Empty;

		/// <summary>
		/// Storage for InnerCode.
		/// </summary>
		private string innerCodePropertyStorage = string.Empty;

		#endregion
	}

	/// <summary>
	/// Adds only an initial-value text to the inherited values. The constructors behave like
	/// Method's: the store overload passes the default partition, or null, to the partition
	/// overload.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Property.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("cc5a4305-a639-40a7-92ce-cd2b79f8648a")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Property.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class Property : global::EvtaTro.ClassesLanguage.InheritedMember
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Property domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xcc5a4305, 0xa639, 0x40a7, 0x92, 0xce, 0xcd, 0x2b, 0x79, 0xf8, 0x64, 0x8a);
		
		/// <summary>
		/// Initializes a new instance of <see cref="Property"/>.
		/// </summary>
		/// <param name="store">DomainModel enclosing this element</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the partition constructor.</remarks>
		public Property(DslModeling::Store store, params DslModeling::PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Property"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the TransactionContext and a rule context of New, or use the R:EvtaTro.ClassesLanguage.PropertyPropertyAssignment.</remarks>
		public Property(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		/// <summary>
		/// InitialValue domain property Id.
		/// </summary>
		public static readonly global::System.Guid InitialValueDomainPropertyId = new global::System.Guid(0xe7d5f357, 0x1b6c, 0x41d6, 0xb9, 0xc6, 0x96, 0x1b, 0x16, 0x6d, 0x48, 0x82);
		/// <summary>
		/// InitialValue starts empty. Its Guid, e7d5f357-1b6c-41d6-b9c6-961b166d4882, differs from
		/// Field's InitialValue Guid, so the two same-named properties remain separate domain
		/// properties.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("e7d5f357-1b6c-41d6-b9c6-961b166d4882")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Property/InitialValue.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Property/InitialValue.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public string InitialValue
		{
			// Step-through accessor for reads.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct read of the initial-value storage.
				return initialValuePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes pass through the Property-specific handler, not the Field one of the same
				// name.
				global::EvtaTro.ClassesLanguage.Property.InitialValuePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region InitialValuePropertyHandler
		
		/// <summary>
		/// Shares its name with the handler nested in Field, but each is nested in its own class
		/// and typed to that class.
		/// </summary>
		internal sealed class InitialValuePropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Property, string>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private InitialValuePropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for InitialValue domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Returns Property's own InitialValueDomainPropertyId, which matches the
					// e7d5f357 attribute above.
					return global::EvtaTro.ClassesLanguage.Property.InitialValueDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of InitialValue.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Property element)
			{
				// Rejects a null element.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Reads the same field as the getter.
				return element.initialValuePropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of InitialValue.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Property element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Captures the old value through GetValue.
				string oldValue = GetValue(element);
				// A string compared by contents; assigning identical text leaves the element
				// untouched.
				if (newValue != oldValue)
				{
					// Fires while the previous initial value is still stored.
					this.ValueChanging(element, oldValue, newValue);
					// The only write to this storage field.
					element.initialValuePropertyStorage = newValue;
					// Fires once the new initial value is stored.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// InitialValuePropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.Property.InitialValuePropertyHandler Instance = new InitialValuePropertyHandler();
		}
		#endregion
		#endregion
		#region DomainRole accessor Properties

		/// <summary>
		/// Provides the Class for the Properties relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the owning class through ClassHasProperties.PropertyDomainRoleId, and
				// yields null when the property is unlinked.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Sets the owning class by writing the ClassHasProperties link rather than a
				// field.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides the Interface for the Properties relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Interface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the owner through InterfaceHasProperties, a relationship separate from the
				// Class one.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId) as global::EvtaTro.ClassesLanguage.Interface;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes the interface link by its role Guid.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId, value);
			}
		}
		#endregion
		#region Private Member Storage And Constructor
		
		/// <summary>
		/// Storage for InitialValue.
		/// </summary>
		private string initialValuePropertyStorage = string.Empty;
		#endregion
	}

	/// <summary>
	/// Derives directly from Member, so it has no InheritanceModifier or New. It adds InitialValue
	/// and a ConstantKind flag and has a Class owner accessor but no Interface accessor. Its
	/// constructors follow the same store-to-partition forwarding as the other concrete members.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Field.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Field.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("37837c6c-4ddf-44a2-9c82-364dd98a3544")]
	[global::System.CLSCompliant(true)]
	public class Field : global::EvtaTro.ClassesLanguage.Member
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Field domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x37837c6c, 0x4ddf, 0x44a2, 0x9c, 0x82, 0x36, 0x4d, 0xd9, 0x8a, 0x35, 0x44);
		
		/// <summary>
		/// Initializes a new instance of <see cref="Field"/>.
		/// </summary>
		/// <param name="store">DomainModel enclosing this element</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the partition constructor.</remarks>
		public Field(DslModeling::Store store, params DslModeling::PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Field"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the TransactionContext and a rule context of New, or use the R:EvtaTro.ClassesLanguage.FieldPropertyAssignment.</remarks>
		public Field(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		/// <summary>
		/// InitialValue domain property Id.
		/// </summary>
		public static readonly global::System.Guid InitialValueDomainPropertyId = new global::System.Guid(0x2aa2f323, 0x5139, 0x4a3c, 0xb5, 0x4e, 0xf2, 0x61, 0xeb, 0x14, 0x6c, 0x8e);
		/// <summary>
		/// Field's own InitialValue, identified by 2aa2f323-5139-4a3c-b54e-f261eb146c8e. It starts
		/// empty and is unrelated to the property of the same name on Property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Field/InitialValue.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Field/InitialValue.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("2aa2f323-5139-4a3c-b54e-f261eb146c8e")]
		public string InitialValue
		{
			// Step-through accessor.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct read of Field's initial-value storage.
				return initialValuePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Always routed through Field.InitialValuePropertyHandler.Instance.
				global::EvtaTro.ClassesLanguage.Field.InitialValuePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region InitialValuePropertyHandler
		
		/// <summary>
		/// Nested in Field and typed to it, so it can reach Field's private storage.
		/// </summary>
		internal sealed class InitialValuePropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Field, string>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private InitialValuePropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for InitialValue domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must keep returning the Guid that matches this property's DomainObjectId
					// attribute.
					return global::EvtaTro.ClassesLanguage.Field.InitialValueDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of InitialValue.
			/// </summary>
			public sealed override string GetValue(global::EvtaTro.ClassesLanguage.Field element)
			{
				// Null elements fail with ArgumentNullException.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Same field as the getter.
				return element.initialValuePropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of InitialValue.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Field element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The old value is read before any change.
				string oldValue = GetValue(element);
				// Identical text, by contents, means no notifications and no write.
				if (newValue != oldValue)
				{
					// Raised with the old value still stored.
					this.ValueChanging(element, oldValue, newValue);
					// Only write to this storage field.
					element.initialValuePropertyStorage = newValue;
					// Raised after the store.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// InitialValuePropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.Field.InitialValuePropertyHandler Instance = new InitialValuePropertyHandler();
		}
		#endregion

		/// <summary>
		/// ConstantKind domain property Id.
		/// </summary>
		public static readonly global::System.Guid ConstantKindDomainPropertyId = new global::System.Guid(0xd60213f4, 0x41a1, 0x458a, 0xa8, 0xe5, 0x8f, 0x4c, 0x6c, 0xec, 0x14, 0x0d);
		/// <summary>
		/// A bool flag with no editor attribute. It starts false because its storage field has no
		/// initializer.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Field/ConstantKind.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Field/ConstantKind.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("d60213f4-41a1-458a-a8e5-8f4c6cec140d")]
		public bool ConstantKind
		{
			// Step-through accessor.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the stored flag directly.
				return constantKindPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignments go through the handler, so repeating the current value is ignored.
				global::EvtaTro.ClassesLanguage.Field.ConstantKindPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region ConstantKindPropertyHandler
		
		/// <summary>
		/// Singleton handler for ConstantKind, typed to bool.
		/// </summary>
		internal sealed class ConstantKindPropertyHandler : DslModeling::DomainPropertyValueHandler<global::EvtaTro.ClassesLanguage.Field, bool>
		{
			/// <summary>
			/// Private constructor to ensure only the singleton instance exists.
			/// </summary>
			private ConstantKindPropertyHandler()
				: base()
			{
			}
			
			/// <summary>
			/// Overridden. Returns the DomainPropertyId for ConstantKind domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// ConstantKindDomainPropertyId spells d60213f4-41a1-458a-a8e5-8f4c6cec140d,
					// the attribute's value.
					return global::EvtaTro.ClassesLanguage.Field.ConstantKindDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Overridden. Returns the value of ConstantKind.
			/// </summary>
			public sealed override bool GetValue(global::EvtaTro.ClassesLanguage.Field element)
			{
				// Rejects a null element.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Reads the flag storage shared with the getter.
				return element.constantKindPropertyStorage;
			}
			
			/// <summary>
			/// Overridden. Sets the new value of ConstantKind.
			/// </summary>
			public sealed override void SetValue(global::EvtaTro.ClassesLanguage.Field element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Captures the current flag before any change.
				bool oldValue = GetValue(element);
				// Only a true-to-false or false-to-true assignment passes this test.
				if (newValue != oldValue)
				{
					// Notification before the flag flips.
					this.ValueChanging(element, oldValue, newValue);
					// Sole write to the flag storage.
					element.constantKindPropertyStorage = newValue;
					// Notification after the flag has flipped.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// ConstantKindPropertyHandler singleton.
			/// </summary>
			public static readonly global::EvtaTro.ClassesLanguage.Field.ConstantKindPropertyHandler Instance = new ConstantKindPropertyHandler();
		}
		#endregion
		#endregion
		#region DomainRole accessor Properties

		/// <summary>
		/// Provides the Class for the Fields relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the owner through ClassHasFields.FieldDomainRoleId. A field has no
				// interface relationship in this class.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigns the owning class by writing the ClassHasFields link.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId, value);
			}
		}
		#endregion
		#region Private Member Storage And Constructor
		
		/// <summary>
		/// Storage for InitialValue.
		/// </summary>
		private string initialValuePropertyStorage = string.Empty;
		
		/// <summary>
		/// Storage for ConstantKind.
		/// </summary>
		private bool constantKindPropertyStorage;
		#endregion
	}

	/// <summary>
	/// Adds no domain properties of its own: an event carries only the inherited
	/// InheritanceModifier and New values and two owner accessors. Its constructors forward the
	/// partition the same way as Method's.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.Event.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d111d98b-c423-4281-98f5-674ef0527ee0")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.Event.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class Event : global::EvtaTro.ClassesLanguage.InheritedMember
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Event domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd111d98b, 0xc423, 0x4281, 0x98, 0xf5, 0x67, 0x4e, 0xf0, 0x52, 0x7e, 0xe0);
		
		/// <summary>
		/// Initializes a new instance of <see cref="Event"/>.
		/// </summary>
		/// <param name="store">DomainModel enclosing this element</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the partition constructor.</remarks>
		public Event(DslModeling::Store store, params DslModeling::PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Event"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. Can be empty.</param>
		/// <remarks>Calling this constructor will cause all rules over the element to fire. If you need to suppress rule execution, please use the TransactionContext and a rule context of New, or use the R:EvtaTro.ClassesLanguage.EventPropertyAssignment.</remarks>
		public Event(DslModeling::Partition partition, params DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region DomainRole accessor Properties

		/// <summary>
		/// Provides the Class for the Events relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Class Class
		{
			// Step-through accessor.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the owner through ClassHasEvents.EventDomainRoleId, yielding null when
				// there is no link or the linked element is not a Class.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId) as global::EvtaTro.ClassesLanguage.Class;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes the ClassHasEvents link, which is where the owning class is recorded.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides the Interface for the Events relationship.
		/// </summary>
		public virtual global::EvtaTro.ClassesLanguage.Interface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads through InterfaceHasEvents. Class and Interface are independent lookups,
				// and nothing here stops both from being set.
				return DslModeling::DomainRoleInfo.GetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId) as global::EvtaTro.ClassesLanguage.Interface;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Sets the interface owner by writing the InterfaceHasEvents link, keyed by its
				// role Guid.
				DslModeling::DomainRoleInfo.SetLinkedElement(this, global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId, value);
			}
		}
		#endregion
	}
}
