using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Serializer class for the EvtaTro.ObjectsLanguage.Object domain class. It
	/// derives from the base domain class serializer (DomainClassXmlSerializer)
	/// and override methods that perform xml serialization against metadata model.
	/// </summary>
	public class ObjectSerializer : DomainClassXmlSerializer
	{
		#region Private fields
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectSerializer()
			: base()
		{
		}
		#endregion
		#region Public properties
		/// <summary>
		/// XML tag name of a serialized Object instance.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "object"; }
		}

		/// <summary>
		/// XML tag name of a moniker referring to an Object instance.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "objectMoniker"; }
		}

		/// <summary>
		/// Name of the moniker attribute holding the reference.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion
		#region Public methods

		#region Read
		/// <summary>
		/// Read state of an element from the given reader
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for Object</param>
		/// <param name="reader">XmlReader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");			
			// Read all properties from the attributes of the current element
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Read all child elements
			if (!serializationContext.Result.Failed 
				&& !reader.IsEmptyElement) 
			{
				// Move to the first child
				SerializationUtilities.SkipToFirstChild(reader);

				// Read all child elements.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
				{
					// Read child elements.
					ReadElements(serializationContext, element, reader);

                    // Make sure everything is read.
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        // Skip elements that we don't understand
                        ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
				}
			}
			
			// Skip the current node and set the reader at given current
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Initialize the element's properties with the given reader's attributes
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">domain class object's element</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
		{
			EvtaTro.ObjectsLanguage.Object objecttoBeDeserialized = element as EvtaTro.ObjectsLanguage.Object;
			Debug.Assert(objecttoBeDeserialized != null, "Expecting an instance of Object");
			
			// Attribute reading for 'Name' 
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("name");
				if (attributeValue != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propValue))
					{
						objecttoBeDeserialized.Name = propValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attributeValue);
					}
				}
			}

			// Attribute reading for 'ClassName' 
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("className");
				if (attributeValue != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propValue))
					{
						objecttoBeDeserialized.ClassName = propValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "className", typeof(string), attributeValue);
					}
				}
			}

			// Attribute reading for 'Parameters' 
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("parameters");
				if (attributeValue != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propValue))
					{
						objecttoBeDeserialized.Parameters = propValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "parameters", typeof(string), attributeValue);
					}
				}
			}

			// Attribute reading for 'HasAutomatBehavior' 
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("hasAutomatBehavior");
				if (attributeValue != null)
				{
					bool propValue;
					if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(attributeValue), out propValue))
					{
						objecttoBeDeserialized.HasAutomatBehavior = propValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "hasAutomatBehavior", typeof(bool), attributeValue);
					}
				}
			}

			// Attribute reading for 'Namespace' 
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = reader.GetAttribute("namespace");
				if (attributeValue != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propValue))
					{
						objecttoBeDeserialized.Namespace = propValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(string), attributeValue);
					}
				}
			}

		}
		
		/// <summary>
		/// Read all child elements
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for EvtaTro.ObjectsLanguage.Object</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// validate arguments
			EvtaTro.ObjectsLanguage.Object obj = element as EvtaTro.ObjectsLanguage.Object;
			Debug.Assert(obj != null, "Expecting an instance of Object!");
			// For each child element deserialize or move to next element
			if (!serializationContext.Result.Failed 
				&& !reader.EOF 
				&& reader.NodeType == XmlNodeType.Element) 
			{
				ReadChildElements(serializationContext, obj, reader);
			}
		}
				
		/// <summary>
		/// Deserialize the "members" child element group of the given Object.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">Object object</param>
		/// <param name="reader">XmlReader to read from</param>
		private static void ReadChildElements(SerializationContext serializationContext, EvtaTro.ObjectsLanguage.Object element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
			{
				if (String.Compare(reader.LocalName, "members", StringComparison.CurrentCulture) == 0)
				{
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadCompositionInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		private static void ReadCompositionInstances(SerializationContext serializationContext, EvtaTro.ObjectsLanguage.Object element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer compositionSerializer = serializationContext.Directory.GetSerializer(Composition.DomainClassId);
				Debug.Assert(compositionSerializer != null, "Cannot find serializer for Composition!");
				Composition composition = compositionSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Composition;
				if (composition != null)
				{
					// Set the role player.
					DomainRoleInfo.SetRolePlayer(composition, Composition.SourceObjectDomainRoleId, element);
					// Set the attributes.
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(composition.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + composition.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, composition, reader);
				}
				else
				{
					// See whether we can find a moniker for this relationship.
					// If we can, we'll convert it to an actual instance.
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(EvtaTro.ObjectsLanguage.Object.DomainClassId);
					Debug.Assert(monikerSerializer != null, "Cannot find serializer for Object!");
					Moniker moniker = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Composition.DomainClassId, element.Partition);
					if (moniker != null)
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Composition));
						new Composition(element.Partition,
							new RoleAssignment(Composition.SourceObjectDomainRoleId, element),
							new RoleAssignment(Composition.TargetObjectDomainRoleId, moniker));
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion

		#region TryCreateInstance

		/// <summary>
        /// Returns a new instance of a EvtaTro.ObjectsLanguage.Object or null if the model element
        /// type is unknown in the currently active domain model. Overridden by derived classes.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">reader</param>
        /// <param name="partition">partition where the new element will be placed</param>
        /// <returns>new element</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) 
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement modelElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) 
			{
				// Obtain the current element name
				string currentLocalName = reader.LocalName;
				if (String.Compare(currentLocalName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// The element reader is at is exactly this element. Create this element's model
					// element.
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// We first need to see if we have constructed the lookup table of document element
					// tag and root elements in the current domain model that derive from this root. Construct it here if
					// we have not.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);

					// Look up a derived class whose tag matches the current element.
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(currentLocalName, out derivedClass) && derivedClass != null)
					{
						// Call the deserializer of the derived class
						ObjectSerializer objectSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectSerializer;
						Debug.Assert(objectSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						modelElement = objectSerializer.CreateInstance(serializationContext, reader, partition);
					}					
				}
			}
			return modelElement;
		}
		
		/// <summary>
		/// This is the default deserialization for instances of Object. A derived class
		/// can call this method to create a model element of its own type when
		/// TryCreateInstance(...) cannot find appropriate model element type.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">reader</param>
		/// <param name="partition">partition where the new element will be placed</param>
		/// <returns>new element</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Instantiate Id using the 'Id' attribute from the serialized data. If there is a failure in
			// the read of the attribute value return null.
			string StringValue = reader.GetAttribute("Id");
			Guid ValueOfId;
			try
			{
				if (StringValue == null)
				{
					ValueOfId = Guid.NewGuid();
					ObjectsLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, ValueOfId);
				}
				else
				{
					ValueOfId = new Guid(StringValue);
				}
				return new EvtaTro.ObjectsLanguage.Object(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, ValueOfId));
			}
			catch (ArgumentNullException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), StringValue);
				return null;
			}
			catch (FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), StringValue);
				return null;
			}
			catch (OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), StringValue);
				return null;
			}
		}
		
		/// <summary>
        /// Construct a derived class tag and root elements lookup table.
        /// </summary>
        /// <param name="serializationContext">serialization context</param>
        /// <param name="domainDataDirectory">domain data directory in which the table is relevant</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(derivedClasses == null);

            // Create a string dictionary with culture-sensitive comparison.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo objectDomainClass = domainDataDirectory.GetDomainClass(EvtaTro.ObjectsLanguage.Object.DomainClassId);
            Debug.Assert(objectDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            // Get all derived domain classes.
            ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = objectDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (DomainClassInfo DerivedClass in derivedDomainClasses)
                {
                    // We want only extension element serializers for non-abstract domain classes.
                    Type domainClassType = DerivedClass.ImplementationClass;
                    if (domainClassType.IsAbstract)
                        continue;

                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DerivedClass.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.XmlTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            Debug.Assert(!derivedClasses.ContainsKey(tagName));
                            derivedClasses.Add(tagName, DerivedClass);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Try creating a moniker instance for the current element.
		/// </summary>
		/// <remarks>
		/// This implementation handles its own moniker tag first. Otherwise it
		/// delegates the request to the serializer of a matching derived class.
		/// </remarks>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{		
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
						
			Moniker createdMoniker = null;
			//the node which is looking is a moniker type node, try all serializers
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)	
			{
				// Obtain the current element name
				string currentLocalName = reader.LocalName;
				if (String.Compare(currentLocalName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// The element reader is at is exactly a moniker element.
					createdMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// We first need to see if we have constructed the lookup table of document element
					// tag and root elements in the current domain model that derive from this root. Construct it here if
					// we have not.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);
	
					// Look up a derived class whose moniker tag matches the current element.
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(currentLocalName, out derivedClass) && derivedClass != null)
					{
						// Call the deserializer of the derived class
						ObjectSerializer objectSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectSerializer;
						Debug.Assert(objectSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						createdMoniker = objectSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}					
				}	
			}		
			return createdMoniker;
		}
		
		/// <summary>
        /// Construct a derived class monikers lookup table.
        /// </summary>
        /// <param name="serializationContext">serialization context</param>
        /// <param name="domainDataDirectory">domain data directory in which the table is relevant</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(derivedClassMonikers == null);

            // Create a string dictionary with culture-sensitive comparison.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo objectDomainClass = domainDataDirectory.GetDomainClass(EvtaTro.ObjectsLanguage.Object.DomainClassId);
            Debug.Assert(objectDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            // Get all derived domain classes.
            ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = objectDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (DomainClassInfo DerivedClass in derivedDomainClasses)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DerivedClass.Id);
                    if (serializer != null)
                    {
                        string monikerName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerName))
                        {
                            Debug.Assert(!derivedClassMonikers.ContainsKey(monikerName));
                            derivedClassMonikers.Add(monikerName, DerivedClass);
                        }
                    }
                }
            }
        }
		
		/// <summary>
		/// This is a default CreateMonikerInstance for instances of Object. It creates a moniker
		/// from the Id attribute of the current moniker element.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string idString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (idString == null)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				Guid idGuid = new Guid(idString);
				idString = idGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker createdMoniker = new Moniker(new MonikerKey(idString, relDomainClassId, Object.DomainClassId, partition.Store), partition.Store);
				createdMoniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					createdMoniker.Line = lineInfo.LineNumber;
					createdMoniker.Column = lineInfo.LinePosition;
				}
				return createdMoniker;
			}
			catch (FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			catch (OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idString);
				return null;
			}
			
		}
		#endregion

		/// <summary>
		/// Write out the moniker for the instance on the serializationContext, currently is "{Id}". If required, drived class
		/// serializer can override this function to write a different moniker type.
		/// </summary>
		/// <remarks>
		/// No one outside of serializers should be calling this method.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for Object</param>
		/// <param name="writer">writer</param>
		/// <param name="sourceRolePlayer">sourceRolePlayer</param>
		/// <param name="relSerializer">relSerializer</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");
			string idString = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(idString));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, idString);
			writer.WriteEndElement();
		}
		#region Write
		/// <summary>
		/// Write the state of an element to the given writer
		/// </summary>
		/// <remarks>
		/// No one outside of serializers should be calling this method.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for Object</param>
		/// <param name="writer">writer</param>
		/// <param name="rootElementSettings">If element is a top-level element then this contains
		/// the root element settings, otherwise it is null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			//class attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			//child elements
			if (!serializationContext.Result.Failed)
			{
				//compositions
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write properties of the given class domain that must be written as attributes
		/// </summary>
		/// <remarks>
		/// No one outside of serializers should be calling this method.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for Object</param>
		/// <param name="writer">writer</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			EvtaTro.ObjectsLanguage.Object objecttobeWritten = element as EvtaTro.ObjectsLanguage.Object;
			Debug.Assert(objecttobeWritten != null, "Expecting an instance of Object");
			
			// Write 'Name' 
			if (!serializationContext.Result.Failed)
			{
				string propValue = objecttobeWritten.Name;
				if (!serializationContext.Result.Failed)
				{
					// If the property has a value write it otherwise skip it.
					if (!string.IsNullOrEmpty(propValue) ) writer.WriteAttributeString("name", propValue);
				}
			}
			
			// Write 'ClassName' 
			if (!serializationContext.Result.Failed)
			{
				string propValue = objecttobeWritten.ClassName;
				if (!serializationContext.Result.Failed)
				{
					// Write the attribute unless it is null or holds the default value
					// and default values are not to be written.
					if (propValue != null 
						&& (serializationContext.WriteOptionalPropertiesWithDefaultValue 
						|| string.CompareOrdinal(propValue, "ClassName") != 0)) 
					{
						writer.WriteAttributeString("className", propValue);
					}
				}
			}
			
			// Write 'Parameters' 
			if (!serializationContext.Result.Failed)
			{
				string propValue = objecttobeWritten.Parameters;
				if (!serializationContext.Result.Failed)
				{
					// If the property has a value write it otherwise skip it.
					if (!string.IsNullOrEmpty(propValue) ) writer.WriteAttributeString("parameters", propValue);
				}
			}
			
			// Write 'HasAutomatBehavior' 
			if (!serializationContext.Result.Failed)
			{
				bool propValue = objecttobeWritten.HasAutomatBehavior;
				string stringValue = SerializationUtilities.GetString<bool>(serializationContext, propValue);
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("hasAutomatBehavior", stringValue);
				}
			}
			
			// Write 'Namespace' 
			if (!serializationContext.Result.Failed)
			{
				string propValue = objecttobeWritten.Namespace;
				if (!serializationContext.Result.Failed)
				{
					// If the property has a value write it otherwise skip it.
					if (!string.IsNullOrEmpty(propValue) ) writer.WriteAttributeString("namespace", propValue);
				}
			}
			
		}
		/// <summary>
		/// Write element
		/// </summary>
		/// <remarks>
		/// No one outside of serializers should be calling this method.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element object for EvtaTro.ObjectsLanguage.Object</param>
		/// <param name="writer">writer</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// validate arguments
			EvtaTro.ObjectsLanguage.Object obj = element as EvtaTro.ObjectsLanguage.Object;
			Debug.Assert(obj != null, "Expecting an instance of Object!");
			if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, obj, writer);
		}
		
		/// <summary>
		/// Write the assocated child elements for the given element, whose placement is
		/// determined by the child element grouping structure
		/// </summary>
		/// <param name="serializationContext">serializationContext</param>
		/// <param name="element">Object object</param>
		/// <param name="writer">writer</param>
		private static void WriteChildElements(SerializationContext serializationContext, EvtaTro.ObjectsLanguage.Object element, XmlWriter writer)
		{
			// Composition.Members is the relationship target in a collection style group
			ReadOnlyCollection<Composition> links = Composition.GetLinksToMembers(element);
			if (!serializationContext.Result.Failed && links.Count > 0)
			{
				// All elements in the collection style child element group must be written
				// with a containing element, which is the group name
				writer.WriteStartElement("members");
				foreach (Composition relationship in links)
				{
					if (serializationContext.Result.Failed) 
						break;
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
					Debug.Assert(relSerializer != null, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
					relSerializer.Write(serializationContext, relationship, writer);
				}
				writer.WriteEndElement();
			}
		}
		#endregion
		#region Helper methods
		/// <summary>
		/// Return a string that's unique within the given directory. This is to be
		/// serialized when something in another file needs to refer to this element. (e.g. A
		/// relationship needs to refer to the target of the relationship.)
		/// </summary>
		/// <param name="directory">serialization directory</param>
		/// <param name="element">element instance</param>
		/// <returns>Global identifer string</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			EvtaTro.ObjectsLanguage.Object typedElement = element as EvtaTro.ObjectsLanguage.Object;
			Debug.Assert(typedElement != null, "Expecting an instance of Object!");
			return typedElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Get region where custom monikers will belong.
		/// Object monikers have no qualifier, so this is always an empty string.
		/// </summary>
		/// <param name="directory">The serialization directory</param>
		/// <param name="element">The model element looking for its moniker's region</param>
		/// <returns>The region string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			return string.Empty;
		}		
		#endregion
		#endregion	
    }
}
