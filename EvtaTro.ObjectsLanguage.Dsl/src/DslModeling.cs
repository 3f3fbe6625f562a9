/*
 * Maps model elements, relationship roles and domain properties to help keywords by building a
 * string key and looking it up in a dictionary. The dictionary is filled lazily by Initialize on
 * the first lookup, and a missing key returns an empty string instead of failing. The concrete
 * helper's Instance property returns null, so callers cannot reach the lookups through it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Abstract base class for all help keyword helper singletons for generated domain
	/// classes, domain relationships and domain properties.
	/// </summary>
	#region ObjectsLanguageHelpKeywordHelperBase
	public abstract class ObjectsLanguageHelpKeywordHelperBase
	{
		/// <summary>
		/// Stays null until Initialize or the HelpKeywords property creates it. The lookup methods
		/// test this field, not the property.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, string> helpKeywords;

		/// <summary>
		/// Initializes a new <see cref="ObjectsLanguageHelpKeywordHelperBase"/> instance.
		/// </summary>
		protected ObjectsLanguageHelpKeywordHelperBase()
			: base()
		{
		}

		/// <summary>
		/// Population of helpKeywords dictionary called prior to first use of dictionary.
		/// </summary>
		protected virtual void Initialize()
		{
			// The base version creates an empty dictionary, so without an override every lookup
			// returns an empty string.
			helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(0);
		}
		/// <summary>
		/// Access to the HelpKeywords dictionary, created on first use.
		/// </summary>
		protected global::System.Collections.Generic.IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Creates the dictionary without calling Initialize. If HelpKeywords is read
				// before any lookup, the field is no longer null and the lookups then skip
				// Initialize.
				if (helpKeywords == null)
				{
					helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(10);
				}
				return helpKeywords;
			}
		}
		/// <summary>
		/// Given a model element, return the help keyword (if any) associated with it.
		/// </summary>
		/// <param name="modelElement">A <see cref="ModelElement"/>.</param>
		/// <returns>a <see cref="string"/> of the help keyword for the specified
		/// <see cref="ModelElement"/>.</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			string result;
			if (modelElement == null)
			throw new ArgumentNullException("modelElement");

			// Populated on first use, so building the keywords costs nothing until help is
			// actually needed.
			if (helpKeywords == null)
			{
				Initialize();
			}
			// The key is the full name of the element's runtime type, for example
			// "EvtaTro.ObjectsLanguage.ObjectsModel".
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out result))
			{
				return result;
			}
			return string.Empty;
		}

		/// <summary>
		/// Get the help keyword associated with a specific role within this
		/// domain.
		/// </summary>
		/// <param name="domainRole">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainRoleInfo"/> role to check.</param>
		/// <returns>a <see cref="string"/> of the help keyword for the specified
		/// <see cref="global::Microsoft.VisualStudio.Modeling.DomainRoleInfo"/>.</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			string result;
			if (domainRole == null)
				throw new ArgumentNullException("domainRole");

			if (helpKeywords == null)
			{
				Initialize();
			}
			// The key joins the full name of the relationship's implementation class and the role
			// name with "/", in the form "<relationship class>/<role name>".
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out result))
			{
				return result;
			}
			return string.Empty;
		}
		/// <summary>
		/// Get the help keyword associated with a specific property for a
		/// domain class.
		/// </summary>
		/// <param name="domainProperty">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo"/> property to check.</param>
		/// <returns>a <see cref="string"/> of the help keyword for the specified
		/// <see cref="global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo"/>.</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			string result;
			if (domainProperty == null)
				throw new ArgumentNullException("domainProperty");

			if (helpKeywords == null)
			{
				Initialize();
			}
			// The key joins the owning class's full name and the property name, for example
			// "EvtaTro.ObjectsLanguage.ObjectsModel/Namespace".
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out result))
			{
				return result;
			}
			return string.Empty;
		}
	}
	#endregion // ObjectsLanguageHelpKeywordHelperBase

	/// <summary>
	/// Helper class for resolving help keywords, which are the topic
	/// identifiers used to locate user help topics.
	/// </summary>
	public class ObjectsLanguageHelpKeywordHelper : ObjectsLanguageHelpKeywordHelperBase
	{
		/// <summary>
		/// Initializes a new <see cref="ObjectsLanguageHelpKeywordHelper"/> instance.
		/// </summary>
		protected ObjectsLanguageHelpKeywordHelper()
			: base()
		{
		}

		/// <summary>
		/// Gets the helper instance. No instance is provided, so this always returns null.
		/// </summary>
		public static ObjectsLanguageHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
	}
}
