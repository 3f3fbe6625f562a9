using System;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageSerializationBehaviorSerializationMessages static class
	/// <summary>
	/// Reports error conditions encountered during a serialization or deserialization operation,
	/// such as Load or Save, by adding localized messages to the serialization result.
	/// </summary>
	public static class ObjectsLanguageSerializationBehaviorSerializationMessages
	{
		#region Message generators
		/// <summary>
		/// Resource manager for the DomainModel's serialization behavior
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ResourceManager ResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				return ObjectsLanguageDomainModel.SingletonResourceManager;
			}
		}

		/// <summary>
		/// Called when a given namespace has multiple schemas.
		/// </summary>
		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(!string.IsNullOrEmpty(targetNamespace));
			if (string.IsNullOrEmpty(targetNamespace))
				throw new ArgumentNullException("targetNamespace");
			Debug.Assert(!string.IsNullOrEmpty(schemaPath));
			if (string.IsNullOrEmpty(schemaPath))
				throw new ArgumentNullException("schemaPath");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousSchema"), targetNamespace, schemaPath), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when a domain relationship had a short form but a full form was required.
		/// </summary>
		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, System.Type relationshipType)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(relationshipType != null);
			if (relationshipType == null)
				throw new ArgumentNullException("relationshipType");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingFullFormRelationship"), reader.Name, relationshipType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when a domain relationship had a full form but a short form was required.
		/// </summary>
		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, System.Type relationshipType)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(relationshipType != null);
			if (relationshipType == null)
				throw new ArgumentNullException("relationshipType");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingShortFormRelationship"), relationshipType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when a property value being loaded, copied or pasted cannot be deserialized
		/// because it has a type that does not support IFormattable.
		/// </summary>
		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, System.Type propertyType, string value)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(propertyType != null);
			if (propertyType == null)
				throw new ArgumentNullException("propertyType");
			Debug.Assert(!string.IsNullOrEmpty(propertyName));
			if (string.IsNullOrEmpty(propertyName))
				throw new ArgumentNullException("propertyName");
			if (value == null) value = "<null>";
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("IgnoredPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when a domain model element is loaded without an Id, or an Id that
		/// already exists in the model.
		/// </summary>
		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MissingId"), newId.ToString("D", CultureInfo.CurrentCulture)), reader as IXmlLineInfo);
		}

		/// <summary>
		/// This method is called when a moniker resolved to a link but another link was added later with the same name.
		/// </summary>
		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			Debug.Assert(serializationResult != null);
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			Debug.Assert(moniker != null);
			if (moniker == null)
				throw new ArgumentNullException("moniker");
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), moniker.MonikerName), moniker.Line, moniker.Column);
		}

		/// <summary>
		/// Called when a given namespace has no corresponding schema.
		/// </summary>
		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(!string.IsNullOrEmpty(targetNamespace));
			if (string.IsNullOrEmpty(targetNamespace))
				throw new ArgumentNullException("targetNamespace");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("NoSchema"), targetNamespace), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when schema validation of an input file returns an error.
		/// </summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(!string.IsNullOrEmpty(message));
			if (string.IsNullOrEmpty(message))
				throw new ArgumentNullException("message");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, message, reader as IXmlLineInfo);
		}

		/// <summary>
		/// Called when an XmlElement is nested in a manner such that it can't be interpreted by its containing element.
		/// </summary>
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("UnexpectedXmlElement"), reader.Name), reader as IXmlLineInfo);
		}

		///<summary>
		/// Ambiguous moniker during deserialization
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(moniker != null);
			if (moniker == null)
				throw new ArgumentNullException("moniker");
			Debug.Assert(element1 != null);
			if (element1 == null)
				throw new ArgumentNullException("element1");
			Debug.Assert(element2 != null);
			if (element2 == null)
				throw new ArgumentNullException("element2");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousMoniker"), moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)), null);
		}

		///<summary>
		/// Error generated when a moniker cannot be generated for an element
		/// because one or more of its monikerized properties are blank
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(!string.IsNullOrEmpty(domainClassName));
			if (string.IsNullOrEmpty(domainClassName))
				throw new ArgumentNullException("domainClassName");
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("CannotMonikerizeElement"), domainClassName), 0, 0);
		}

		///<summary>
		/// Called when a relationship refers to an element that cannot be found.
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(!string.IsNullOrEmpty(relationshipType));
			if (string.IsNullOrEmpty(relationshipType))
				throw new ArgumentNullException("relationshipType");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("DanglingRelationship"), relationshipType), reader as IXmlLineInfo);
		}

		///<summary>
		/// Called when a property value being loaded, copied or pasted cannot be deserialized
		/// because it has the wrong format or is out of range of the allowed values for that
		/// property type.
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, System.Type propertyType, string value)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(propertyType != null);
			if (propertyType == null)
				throw new ArgumentNullException("propertyType");
			Debug.Assert(!string.IsNullOrEmpty(propertyName));
			if (string.IsNullOrEmpty(propertyName))
				throw new ArgumentNullException("propertyName");
			if (value == null) value = "<null>";
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("InvalidPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		///<summary>
		/// Called when a property value is missing during deserialization because no moniker 
		/// attribute could be found.  
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(!string.IsNullOrEmpty(monikerAttributeName));
			if (string.IsNullOrEmpty(monikerAttributeName))
				throw new ArgumentNullException("monikerAttributeName");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MissingMoniker"), monikerAttributeName), reader as IXmlLineInfo);
		}

		///<summary>
		/// Called when a moniker cannot be resolved to an element.
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			Debug.Assert(serializationResult != null);
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			Debug.Assert(moniker != null);
			if (moniker == null)
				throw new ArgumentNullException("moniker");
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), moniker.MonikerName), moniker.Line, moniker.Column);
		}

		///<summary>
		/// Called when a file is loaded whose version does not match that of the DslDefinition.
		///<para>INTERNAL ONLY. For use by serialization logic only.</para>
		///</summary>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(expectedVersion != null);
			if (expectedVersion == null)
				throw new ArgumentNullException("expectedVersion");
			Debug.Assert(actualVersion != null);
			if (actualVersion == null)
				throw new ArgumentNullException("actualVersion");
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("VersionMismatch"), actualVersion.ToString(4), expectedVersion.ToString(4)), reader as IXmlLineInfo);
		}
		#endregion // Message generators
	}
	#endregion // ObjectsLanguageSerializationBehaviorSerializationMessages static class
}
