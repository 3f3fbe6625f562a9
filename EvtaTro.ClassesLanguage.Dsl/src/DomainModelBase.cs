/*
 * Defines the role filters behind the model's copy and delete closures and a lookup helper for
 * help keywords. Both closure bases fill a per-instance dictionary in their constructors with the
 * second-end role ids of nine relationships, every one except Inherited. They then answer the
 * element walker by checking role ids against that dictionary. The delete filter accepts every
 * relationship but only the listed role players, while the copy filter also tests the role the
 * source element plays. The help keyword helper maps type names, and relationship/role or
 * class/property strings, to keywords, and fills its map through Initialize on the first lookup.
 */
namespace EvtaTro.ClassesLanguage
{
	#region DeleteClosure

	/// <summary>Provides an implementation of the ClassesLanguage DeleteClosure.</summary>
	public class ClassesLanguageDeleteClosureBase : global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{

		#region Constructor, domain model reference
		/// <summary>Creates an ElementVisitorFilter that can be used to remove the specified element and all related ModelElements that satisfy the closure filter by deleting DomainRelationships that are explicitly marked as part of the DeleteClosure.</summary>
		public ClassesLanguageDeleteClosureBase()
		{
			// Only the contained end of each relationship is listed, for example the Method end of
			// ClassHasMethods. The two ends of Inherited are absent, so this filter returns
			// DoNotCare for a type reached through an Inherited link. Lookups test only whether a
			// key is present, so the true values play no part.
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.DelegateHasParameters.ParameterDomainRoleId, true);
		}
		#endregion
		#region IElementVisitorFilter implementation

		/// <summary>Returns a VisitorFilterResult indicating whether the <paramref name="targetRelationship"/> should be processed.</summary>
		/// <param name="walker">The ElementWalker instance that is calling the method.</param>
		/// <param name="sourceElement">The source end of the <paramref name="targetRelationship"/>.</param>
		/// <param name="sourceRoleInfo">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainRoleInfo"/> of the <paramref name="sourceElement"/>.</param>
		/// <param name="domainRelationshipInfo">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo"/> of the <paramref name="targetRelationship"/>.</param>
		/// <param name="targetRelationship">The DomainRelationship being tested.</param>
		/// <returns>Always VisitorFilterResult.Yes.</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, global::Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			// Accepting every link means all links attached to an element being deleted are
			// walked. Whether the element at a link's far end is also visited is decided by
			// ShouldVisitRolePlayer.
			return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes;
		}
		/// <summary>Returns a VisitorFilterResult indicating whether the <paramref name="targetRolePlayer"/> should be processed.</summary>
		/// <param name="walker">The ElementWalker instance that is calling the method.</param>
		/// <param name="sourceElement">The ModelElement processed by this visitor.</param>
		/// <param name="elementLink">The DomainRelationship that determined the <paramref name="targetRolePlayer"/>.</param>
		/// <param name="targetDomainRole">The DomainRoleInfo that determined the <paramref name="targetRolePlayer"/>.</param>
		/// <param name="targetRolePlayer">The DomainRolePlayerModelElement associated with the <paramref name="targetDomainRole"/> being tested.</param>
		/// <returns>VisitorFilterResult.Yes if the <paramref name="targetRolePlayer"/> should be processed, VisitorFilterResult.DoNotCare otherwise.</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementLink elementLink, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			// Worked case: deleting a Class walks its ClassHasMethods link and reaches the Method
			// end, whose role id is listed, so the Method is visited too. Walking an Inherited
			// link reaches a SourceType or TargetType end, which is not listed, so the answer is
			// DoNotCare, which abstains rather than forbidding the visit.
			return DomainRoles.ContainsKey(targetDomainRole.Id) ? global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}

		/// <summary>Gets the DomainRole dictionary.</summary>
		/// <value>A Dictionary containing DomainRoles and the RoleFilter for each role (bool).</value>
		private global::System.Collections.Generic.Dictionary<global::System.Guid, bool> DomainRoles
		{
			get
			{
				// Created on first access, which is the constructor's first Add, so each filter
				// instance owns its own dictionary. The domain model caches one chained instance
				// in a static field.
				if (domainRoles == null)
				{
					domainRoles = new global::System.Collections.Generic.Dictionary<global::System.Guid, bool>();
				}
				return domainRoles;
			}
		}

		/// <summary>Holds the DomainRole dictionary.</summary>
		private global::System.Collections.Generic.Dictionary<global::System.Guid, bool> domainRoles;

		#endregion
	}
	#endregion
	#region CopyClosure

	/// <summary>Provides an implementation of the ClassesLanguage CopyClosure.</summary>
	public class ClassesLanguageCopyClosureBase : global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{

		#region Constructor
		/// <summary>Creates an ElementVisitorFilter that can be used to copy the specified element and all related ModelElements that satisfy the closure filter.</summary>
		public ClassesLanguageCopyClosureBase()
		{
			// The same nine contained-end roles as the delete filter; keeping the two lists in
			// step makes copy and delete carry along the same children.
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId, true);
			DomainRoles.Add(global::EvtaTro.ClassesLanguage.DelegateHasParameters.ParameterDomainRoleId, true);
		}
		#endregion
		#region IElementVisitorFilter implementation

		/// <summary>Returns a VisitorFilterResult indicating whether the <paramref name="targetRelationship"/> should be processed.</summary>
		/// <param name="walker">The ElementWalker instance that is calling the method.</param>
		/// <param name="sourceElement">The source end of the <paramref name="targetRelationship"/>.</param>
		/// <param name="sourceRoleInfo">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainRoleInfo"/> of the <paramref name="sourceElement"/>.</param>
		/// <param name="domainRelationshipInfo">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo"/> of the <paramref name="targetRelationship"/>.</param>
		/// <param name="targetRelationship">The DomainRelationship being tested.</param>
		/// <returns>VisitorFilterResult.Yes if the <paramref name="targetRelationship"/> should be processed, VisitorFilterResult.DoNotCare otherwise.</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, global::Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			// Unlike the delete filter, links are tested by the role the source element plays.
			// Walking from a Method, the ClassHasMethods link gets Yes because the Method end is
			// listed. Walking from the Class side, the Class role is not listed and the result is
			// DoNotCare.
			return DomainRoles.ContainsKey(sourceRoleInfo.Id) ? global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}

		/// <summary>Returns a VisitorFilterResult indicating whether the <paramref name="targetRolePlayer"/> should be processed.</summary>
		/// <param name="walker">The ElementWalker instance that is calling the method.</param>
		/// <param name="sourceElement">The ModelElement processed by this visitor.</param>
		/// <param name="elementLink">The DomainRelationship that determined the <paramref name="targetRolePlayer"/>.</param>
		/// <param name="targetDomainRole">The DomainRoleInfo that determined the <paramref name="targetRolePlayer"/>.</param>
		/// <param name="targetRolePlayer">The DomainRolePlayerModelElement associated with the <paramref name="targetDomainRole"/> being tested.</param>
		/// <returns>VisitorFilterResult.Yes if the <paramref name="targetRolePlayer"/> should be processed, VisitorFilterResult.DoNotCare otherwise.</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementLink elementLink, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			// The same test as in the delete filter: a role player is accepted only when it stands
			// at a listed contained end. Copying across an InterfaceHasProperties link therefore
			// accepts the Property, while the far end of an Inherited link gets DoNotCare.
			return DomainRoles.ContainsKey(targetDomainRole.Id) ? global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Yes : global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
		/// <summary>Gets the DomainRole dictionary.</summary>
		/// <value>A Dictionary containing DomainRoles and the RoleFilter for each role (bool).</value>
		private global::System.Collections.Generic.Dictionary<global::System.Guid, bool> DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new global::System.Collections.Generic.Dictionary<global::System.Guid, bool>();
				}
				return domainRoles;
			}
		}

		/// <summary>Holds the DomainRole dictionary.</summary>
		private global::System.Collections.Generic.Dictionary<global::System.Guid, bool> domainRoles;

		#endregion
	}
	#endregion
	#region ClosureImplementation Classes
	/// <summary>
	/// Provides an empty implementation of the ClassesLanguage Delete/Copy Closure to be used as a base
	/// for customization.
	/// </summary>
	[global::System.CLSCompliant(true)] 
	public class ClassesLanguageDeleteClosure : ClassesLanguageDeleteClosureBase, global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
	}
	/// <summary>
	/// Provides an empty implementation of the ClassesLanguage Delete/Copy Closure to be used as a base
	/// for customization.
	/// </summary>
	[global::System.CLSCompliant(true)] 
	public class ClassesLanguageCopyClosure : ClassesLanguageCopyClosureBase, global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
	}
	#endregion

	#region HelpKeywordHelper

	/// <summary>This type supports the Domain-Specific Language (DSL) tools infrastructure and is not intended to be used directly from your code.</summary>
	public abstract class ClassesLanguageHelpKeywordHelperBase
	{
		#region Member variables

		/// <summary>
		/// Stays null until Initialize runs or HelpKeywords is read; the lookup methods treat null
		/// as the signal to call Initialize.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, string> helpKeywords;
		#endregion
		#region Constructors

		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		protected ClassesLanguageHelpKeywordHelperBase()
		{
		}
		#endregion
		#region Customizable properties

		/// <summary>Gets the dictionary of help keywords.</summary>
		/// <value>The dictionary of help keywords.</value>
		protected global::System.Collections.Generic.IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Reading this property first creates an empty map with capacity 10. Because the
				// lookup methods call Initialize only while the field is null, touching
				// HelpKeywords before the first lookup means Initialize is skipped.
				if (helpKeywords == null)
				{
					helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(10);
				}
				return helpKeywords;
			}
		}
		#endregion
		#region Methods for override by customization

		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		protected virtual void Initialize()
		{
			// Replaces the field with an empty map, so with this base implementation every lookup
			// returns String.Empty. An override that fills HelpKeywords after calling this method
			// keeps its entries, while one that fills it before the call loses them.
			helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(0);
		}
		#endregion
		#region Methods

		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		/// <param name="modelElement">A graphical type of element in a designer.</param>
		/// <returns>The help keyword string for the specified element.</returns>
		public virtual string GetHelpKeyword(global::Microsoft.VisualStudio.Modeling.ModelElement modelElement)
		{
			if (modelElement == null) throw new global::System.ArgumentNullException("modelElement");
			// Initialization is deferred to the first lookup and, with the base Initialize,
			// happens only once, because it leaves a non-null map behind.
			if (helpKeywords == null)
			{
				Initialize();
			}
			string retVal;
			// The key is the runtime type's full name, so a Class element is looked up under
			// EvtaTro.ClassesLanguage.Class. A missing key gives String.Empty, never null.
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out retVal))
			{
				return retVal;
			}
			return global::System.String.Empty;
		}
		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		/// <param name="domainRole">A domain role.</param>
		/// <returns>The help keyword string for the specified element.</returns>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			// A null argument throws before anything else happens, so a bad call never triggers
			// Initialize.
			if (domainRole == null) throw new global::System.ArgumentNullException("domainRole");
			if (helpKeywords == null)
			{
				Initialize();
			}
			string retVal;
			// Key example: the Method end of ClassHasMethods gives
			// EvtaTro.ClassesLanguage.ClassHasMethods/Method, built from the relationship's
			// implementation class and the role name.
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out retVal))
			{
				return retVal;
			}
			return global::System.String.Empty;
		}
		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		/// <param name="domainProperty">A domain property.</param>
		/// <returns>The help keyword string for the specified element.</returns>
			public virtual string GetDomainPropertyHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null) throw new global::System.ArgumentNullException("domainProperty");
			if (helpKeywords == null)
			{
				Initialize();
			}
			string retVal;
			// Key example: the Name property registered on Member gives
			// EvtaTro.ClassesLanguage.Member/Name, so the same property name on different owning
			// classes maps to different keys.
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out retVal))
			{
				return retVal;
			}
			return global::System.String.Empty;
		}
		#endregion
	}
	/// <summary>This type supports the Domain-Specific Language (DSL) tools infrastructure and is not intended to be used directly from your code.</summary>
	public class ClassesLanguageHelpKeywordHelper : ClassesLanguageHelpKeywordHelperBase
	{
		#region Constructors, instance

		/// <summary>This type supports the Domain-Specific Language (DSL) tools infrastructure and is not intended to be used directly from your code.</summary>
		protected ClassesLanguageHelpKeywordHelper()
		{
		}
		/// <summary>This type supports the DSL Definition infrastructure and is not intended to be used directly from your code.</summary>
		public static ClassesLanguageHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
		#endregion
	}
	#endregion
}
