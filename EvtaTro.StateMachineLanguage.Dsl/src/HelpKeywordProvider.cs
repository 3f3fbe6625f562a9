/*
 * Looks up context help keyword strings for model elements, domain roles and domain properties in
 * one string dictionary. The keys are built from implementation class full names. The dictionary
 * is created on first use, either by the HelpKeywords getter or by a lookup that calls Initialize.
 * Every lookup returns an empty string when no key matches.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageHelpKeywordHelperBase

	/// <summary>
	/// Base class for HelpKeywordHelper
	/// </summary>
	public abstract class StateMachineLanguageHelpKeywordHelperBase
	{
		/// <summary>
		/// Keyed by a full type name, or by a full type name, a slash and a role or property name.
		/// It stays null until Initialize or the HelpKeywords getter assigns it.
		/// </summary>
		private IDictionary<string, string> helpKeywords;

		/// <summary>
		/// Hides the base default constructor to prevent instantiation.
		/// </summary>
		protected StateMachineLanguageHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// Initializes the helpKeywords dictionary
		/// </summary>
		protected virtual void Initialize()
		{
			// The base version adds no entries, so until an override fills the dictionary every
			// lookup returns an empty string.
			helpKeywords = new Dictionary<string, string>(0);
		}

		/// <summary>
		/// Gets a dictionary of help keywords.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Creates the dictionary on first access. After this, the lookup methods see a
				// non-null field and never call Initialize.
				if (helpKeywords == null)
				{
					helpKeywords = new Dictionary<string, string>(10);
				}

				return helpKeywords;
			}
		}

		/// <summary>
		/// Gets the help keyword for a ModelElement.
		/// </summary>
		/// <param name="modelElement">Model element to get help keyword for.</param>
		/// <returns>A help keyword string.</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null)
			{
				throw new ArgumentNullException("modelElement");
			}

			// Initialize runs only while the field is still null, so entries already added through
			// HelpKeywords are kept.
			if (helpKeywords == null)
			{
				Initialize();
			}

			string value;
			// Uses the element's runtime type, so an element of a derived class matches only an
			// entry for that class, not one for its base.
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out value))
			{
				return value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the help keyword for a DomainRole.
		/// </summary>
		/// <param name="domainRole">Domain role to get help keyword for.</param>
		/// <returns>A help keyword string.</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new ArgumentNullException("domainRole");
			}

			if (helpKeywords == null)
			{
				Initialize();
			}

			string value;
			// For a relationship class A.B and a role named R, the key is "A.B/R".
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out value))
			{
				return value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the help keyword for a DomainProperty.
		/// </summary>
		/// <param name="domainProperty">Domain property to get help keyword for.</param>
		/// <returns>A help keyword string.</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new ArgumentNullException("domainProperty");
			}

			if (helpKeywords == null)
			{
				Initialize();
			}

			string value;
			// The class part comes from the property's DomainClass, so a property is looked up
			// under that class's name plus "/" and the property name.
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out value))
			{
				return value;
			}

			return string.Empty;
		}
	}
	#endregion

	#region StateMachineLanguageHelpKeywordHelper
	/// <summary>
	/// Class to provide context sensitive help.
	/// </summary>
	public class StateMachineLanguageHelpKeywordHelper : StateMachineLanguageHelpKeywordHelperBase
	{
		/// <summary>
		/// Hides the default constructor to prevent instantiation.
		/// </summary>
		protected StateMachineLanguageHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Singleton property for the class.
		/// </summary>
		public static StateMachineLanguageHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
	}
	#endregion
}
