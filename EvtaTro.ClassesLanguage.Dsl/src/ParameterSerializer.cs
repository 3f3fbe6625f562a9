using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

// Disable the following warnings:
//  CS1591 "Missing XML comment for publicly visible type or member"
#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Helper class to serialize data for the <see cref="Parameter"/> domain class.
	/// </summary>
	public class ParameterSerializer : DomainClassXmlSerializer
	{
		private Dictionary<String, DomainClassInfo> derivedClasses;
		private Dictionary<String, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ParameterSerializer()
			: base()
		{
		}
		
		/// <summary>
		/// Data XML tag to use for the class
		/// </summary>
		public override string XmlTagName
		{
		    [DebuggerStepThrough]
		    get
		    {
		        return "parameter";
		    }
		}
		
		/// <summary>
		/// Moniker XML tag to use for the class
		/// </summary>
		public override String MonikerTagName
		{
    		[DebuggerStepThrough]
		    get
		    {
		        return String.Empty;
		    }
		}
		
		/// <summary>
		/// Moniker XML attribute name to use for the class
		/// </summary>
		public override String MonikerAttributeName
		{
    		[DebuggerStepThrough]
		    get
		    {
		        return String.Empty;
		    }
		}
		
		/// <summary>
		/// Read XML to create and initialize an instance of the class
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element with data to serialize.</param>
		/// <param name="reader">The XmlReader to use.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		    Debug.Assert(serializationContext != null);
		    if (serializationContext == null)
		        throw new ArgumentNullException("serializationContext");
		    Debug.Assert(element != null);
		    if (element == null)
		        throw new ArgumentNullException("element");
		    Debug.Assert(reader != null);
		    if (reader == null)
		        throw new ArgumentNullException("reader");

            // Read properties being serialized as XmlAttributes
		    ReadPropertiesFromAttributes(serializationContext, element, reader);
		    if (!serializationContext.Result.Failed)
		    {
			    if (!reader.IsEmptyElement)
			    {
				    // start reading all the child elements
				    SerializationUtilities.SkipToFirstChild(reader);
				    for (; !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element; )
				    {
		                ReadElements(serializationContext, element, reader);
				        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				        {
				            // Unexpected child element
				            ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				            SerializationUtilities.Skip(reader);
				        }
				    }
			    }
		    }
		    SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Read properties serialized as XmlAttributes
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		    Parameter instance = element as Parameter;
		    Debug.Assert(instance != null, "Expecting an instance of Parameter");

		    if (!serializationContext.Result.Failed)
		    {
		        string xmlAttribute = reader.GetAttribute("name");
                if (xmlAttribute != null)
                {
                    System.String nameValue;
                    if (SerializationUtilities.TryGetValue<System.String>(SerializationUtilities.UnescapeXmlString(xmlAttribute), out nameValue))
                    {
                        instance.Name = nameValue;
                    }
                    else
                    {
                        ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(System.String), xmlAttribute);
                    }
                }
		    }
		    if (!serializationContext.Result.Failed)
		    {
		        string xmlAttribute = reader.GetAttribute("type");
                if (xmlAttribute != null)
                {
                    System.String typeValue;
                    if (SerializationUtilities.TryGetValue<System.String>(SerializationUtilities.UnescapeXmlString(xmlAttribute), out typeValue))
                    {
                        instance.Type = typeValue;
                    }
                    else
                    {
                        ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(System.String), xmlAttribute);
                    }
                }
		    }
		}
		
		/// <summary>
		/// Read child elements of this element
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Create an instance of the element to read.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The <see cref="Partition"/> to create the element in.</param>
		/// <returns>An instance of the element being read, if it can be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
		    Debug.Assert(serializationContext != null);
		    if (serializationContext == null)
		        throw new ArgumentNullException("serializationContext");
		    Debug.Assert(reader != null);
		    if (reader == null)
		        throw new ArgumentNullException("reader");
		    Debug.Assert(partition != null);
		    if (partition == null)
		        throw new ArgumentNullException("partition");

            ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Element is of the exact class being read by this serializer instance
					element = CreateInstance(serializationContext, reader, partition);
				}
				else 
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
					    ParameterSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ParameterSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of the element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader to use.</param>
		/// <param name="partition">The <see cref="Partition"/> to create the element in.</param>
		/// <returns>An instance of the element being read.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
		    return new Parameter(partition, new PropertyAssignment[0]);
		}
		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
		    Debug.Assert(derivedClasses == null);
		    derivedClasses = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
		    
		    DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Parameter.DomainClassId);
		    Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
	    	ReadOnlyCollection<DomainClassInfo> derivedList = domainClassInfo.AllDescendants;
		    if (derivedList != null)
		    {
			    foreach (DomainClassInfo derivedClass in derivedList)
			    {
			        System.Type implClass = derivedClass.ImplementationClass;
				    if (!implClass.IsAbstract)
				    {
					    // Note that we only check to see if a derived class has a serializer -
					    // we do not check to see if this object can be serialized by inspecting
					    // the hint to see if it is included in the resulting serialization.
					    //
					    // This means that if there is no serializer for the type of an object, then
					    // the serializer will not try to serialize these objects - EVEN IF
					    // they would not have a serializer anyway. This is much more efficient
					    // than the alternative of constructing the entire serialized object,
					    // being serialized by the actual serializer for that object,
					    // and then discarding these change steps because the
					    // hint says they should not actually be serialized.
					    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					    if (serializer != null)
					    {
						    string tagName = serializer.XmlTagName;
						    if (!String.IsNullOrEmpty(tagName))
						    {
							    Debug.Assert(!derivedClasses.ContainsKey(tagName));
							    derivedClasses.Add(tagName, derivedClass);
						    }
					    }
				    }
			    }
		    }
		}
		
		/// <summary>
		/// Create an instance of the moniker
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
		    Debug.Assert(serializationContext != null);
		    if (serializationContext == null)
		        throw new ArgumentNullException("serializationContext");
		    Debug.Assert(reader != null);
		    if (reader == null)
		        throw new ArgumentNullException("reader");
		    Debug.Assert(sourceRolePlayer != null);
		    if (sourceRolePlayer == null)
		        throw new ArgumentNullException("sourceRolePlayer");
		    Debug.Assert(partition != null);
		    if (partition == null)
		        throw new ArgumentNullException("partition");

		    Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Element is of the exact class being read by this serializer instance
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else 
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
					    ParameterSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ParameterSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Create an instance of the moniker
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
		    Debug.Assert(derivedClassMonikers == null);
		    derivedClassMonikers = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
		    
		    DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Parameter.DomainClassId);
		    Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
	    	ReadOnlyCollection<DomainClassInfo> derivedList = domainClassInfo.AllDescendants;
		    if (derivedList != null)
		    {
			    foreach (DomainClassInfo derivedClass in derivedList)
			    {
				    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
				    if (serializer != null)
				    {
					    string tagName = serializer.MonikerTagName;
					    if (!String.IsNullOrEmpty(tagName))
					    {
						    Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
						    derivedClassMonikers.Add(tagName, derivedClass);
					    }
				    }
			    }
		    }
		}
		
		/// <summary>
		/// Write the source role player for this element as a Moniker to a string. This is used for the forward direction of an external constraint.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The output XmlWriter.</param>
		/// <param name="sourceRolePlayer">The source role player being serialized in this call. This may differ from the relationship's GetSourceRolePlayer method, as some classes will override GetSourceRolePlayer to mask of a more derived part or store the source differently.</param>
		/// <param name="relSerializer">The <see cref="DomainRelationshipXmlSerializer"/> serializing this element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
		    ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Parameter");
		}
		
		/// <summary>
		/// Write an element given an XmlWriter
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Version information for the serialized document</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
		    Debug.Assert(serializationContext != null);
		    if (serializationContext == null)
		        throw new ArgumentNullException("serializationContext");
		    Debug.Assert(element != null);
		    if (element == null)
		        throw new ArgumentNullException("element");
		    Debug.Assert(writer != null);
		    if (writer == null)
		        throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write properties serialized as XmlAttributes
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		    Parameter instance = element as Parameter;
		    Debug.Assert(instance != null, "Expecting an instance of Parameter");

		    if (!serializationContext.Result.Failed)
		    {
		        string valueString;
		        valueString = instance.Name;
		        if (!serializationContext.Result.Failed)
		        {
				    if (!String.IsNullOrEmpty(valueString))
					    writer.WriteAttributeString("name", valueString);
                }
		    }
		    if (!serializationContext.Result.Failed)
		    {
		        string valueString;
		        valueString = instance.Type;
		        if (!serializationContext.Result.Failed)
		        {
				    if (valueString != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(valueString, "object") != 0))
				    {
					    writer.WriteAttributeString("type", valueString);
				    }
                }
			}
		}
		
		/// <summary>
		/// Write child elements of this element
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Calculates the qualified name of the instance.
		/// </summary>
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
		    Debug.Assert(directory != null);
		    if (directory == null)
		        throw new ArgumentNullException("directory");
		    Debug.Assert(element != null);
		    if (element == null)
		        throw new ArgumentNullException("element");

			Parameter instance = element as Parameter;
			Debug.Assert(instance != null, "Expecting an instance of Parameter!");
			ModelElement delegateElement = instance.Delegate;
			if (delegateElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(delegateElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + delegateElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, delegateElement);
			}
			else
				return String.Empty;
		}
		
		/// <summary>
		/// Calculates the qualifier of the instance, which is its container.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
		    Debug.Assert(directory != null);
		    if (directory == null)
		        throw new ArgumentNullException("directory");
		    Debug.Assert(element != null);
		    if (element == null)
		        throw new ArgumentNullException("element");

			Parameter instance = element as Parameter;
			Debug.Assert(instance != null, "Expecting an instance of Parameter!");
			ModelElement delegateElement = instance.Delegate;
			if (delegateElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(delegateElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + delegateElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, delegateElement);
			}
			else
				return String.Empty;
		}
	}
}

#pragma warning restore 1591
