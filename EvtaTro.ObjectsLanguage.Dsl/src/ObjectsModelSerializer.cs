using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsModelSerializer class
	public class ObjectsModelSerializer : DomainClassXmlSerializer
	{
		#region Fields
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Overrides
		/// <summary>
		/// Deserialize an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The root model element</param>
		/// <param name="reader">XmlReader opened on the file.</param>
		/// <param name="schemaResolver">Schema resolver</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
            Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion

			// Report a mismatch between the file version and the current version.
			CheckVersion(serializationContext, reader);
			
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string ns = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(ns))
					{
						IList<string> resolvedSchema = schemaResolver.ResolveSchema(ns);
						if ((resolvedSchema != null) && (resolvedSchema.Count > 0))
						{
							// If we found a schema and we have schema validation on, create an XmlValidatingReader
							// and attach the schema to it using the target namespace
							if (resolvedSchema.Count > 1)
							{
								ObjectsLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, ns, resolvedSchema[0]);
							}
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(ns, resolvedSchema[0]);
							XmlReaderSettings settings = new XmlReaderSettings();
							settings.ConformanceLevel = ConformanceLevel.Auto;
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemaSet;
							ObjectsLanguageSerializationBehaviorSchemaValidationCallback callback = new ObjectsLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
							settings.ValidationEventHandler += new ValidationEventHandler(callback.Handler);
							XmlReader validatingReader = XmlReader.Create(reader, settings);
							try
							{
								callback.Reader = validatingReader;
								this.Read(serializationContext, element, validatingReader);
							}
							finally
							{
								if (validatingReader != null)
								{
									((IDisposable)validatingReader).Dispose();
								}
							}
							return;
						}
						else
						{
							// We couldn't find a schema, inform the caller that they are missing out on validation support
							ObjectsLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, ns);
						}
					}
				}
				this.Read(serializationContext, element, reader);
			}
		}

        /// <summary>
        /// Are we upgrading to a new .dsl File version?
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">XmlReader opened on the .dsl file.</param>
        private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
        {
            Version currentDslVersion = new System.Version("1.0.0.0");
            string dslVersion = reader.GetAttribute("dslVersion");
            // Without a dslVersion attribute there is nothing to compare.
            if (dslVersion != null)
            {
                try
                {
                    Version documentDslVersion = new System.Version(dslVersion);
                    // check to see if this .dsl file is currently uptodate
                    if (documentDslVersion != currentDslVersion)
                    {
                        // inform the user that the .dsl file version is not uptodate
                        ObjectsLanguageSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, currentDslVersion, documentDslVersion);
                    }
                }
                catch (ArgumentException)
                {
                    ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
                        reader, "dslVersion", typeof(Version), dslVersion);
                }
                catch (FormatException)
                {
                    ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
                        reader, "dslVersion", typeof(Version), dslVersion);
                }
                catch (OverflowException)
                {
                    ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
                        reader, "dslVersion", typeof(Version), dslVersion);
                }
            }
        }

		/// <summary>
		/// Serialize an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The root model element</param>
		/// <param name="writer">XmlWriter to write serialized XML to.</param>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			#endregion
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/ObjectsLanguage";
			rootElementSettings.Version = new System.Version("1.0.0.0");
			Write(serializationContext, element, writer, rootElementSettings);
		}

		/// <summary>
		/// The XML tag used when creating an instance of this element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "objectsModel";}
		}
		/// <summary>
		/// The XML tag used for references.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "objectsModelMoniker"; }
		}
		/// <summary>
		/// The name of the Guid attribute used to store the moniker for XML serialized instance.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		/// <summary>
		/// Deserialize an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="reader">XmlReader opened on the file.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			#endregion

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element, like <ObjectsModel attribute1="value" attribute2="value" />
				// would have IsEmptyElement equal to true. We do not need to parse anything further.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// What is this element element?
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}
		#endregion

		#region Implementation
        /// <summary>
        /// Deserialize properties on this element that are serialized as attributes.
        /// </summary>
        /// <param name="serializationContext">serialization context</param>
        /// <param name="element">The ObjectsModel instance.</param>
        /// <param name="reader">XmlReader opened on the file</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ObjectsModel instanceOfThis = element as ObjectsModel;
			Debug.Assert(instanceOfThis != null, "Expecting an instance of ObjectsModel");
			// 'generateStartPoint' property.
			if (serializationContext.Result.Failed == false)
			{
				string attributeValue = reader.GetAttribute("generateStartPoint");
				if (attributeValue != null)
				{
					// Read new values.
				bool propertyValue;
        			if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(attributeValue), out propertyValue))
				{
					instanceOfThis.GenerateStartPoint = propertyValue;
				}
				else
				{
					// Invalid value.
					ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "generateStartPoint", typeof(bool), attributeValue);
				}
				}
			}
			// 'outputMethod' property.
			if (serializationContext.Result.Failed == false)
			{
				string attributeValue = reader.GetAttribute("outputMethod");
				if (attributeValue != null)
				{
					// Read new values.
				string propertyValue;
        			if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propertyValue))
				{
					instanceOfThis.OutputMethod = propertyValue;
				}
				else
				{
					// Invalid value.
					ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "outputMethod", typeof(string), attributeValue);
				}
				}
			}
			// 'className' property.
			if (serializationContext.Result.Failed == false)
			{
				string attributeValue = reader.GetAttribute("className");
				if (attributeValue != null)
				{
					// Read new values.
				string propertyValue;
        			if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propertyValue))
				{
					instanceOfThis.ClassName = propertyValue;
				}
				else
				{
					// Invalid value.
					ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "className", typeof(string), attributeValue);
				}
				}
			}
			// 'namespace' property.
			if (serializationContext.Result.Failed == false)
			{
				string attributeValue = reader.GetAttribute("namespace");
				if (attributeValue != null)
				{
					// Read new values.
				string propertyValue;
        			if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attributeValue), out propertyValue))
				{
					instanceOfThis.Namespace = propertyValue;
				}
				else
				{
					// Invalid value.
					ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(string), attributeValue);
				}
				}
			}
		}
		/// <summary>
		/// Deserializes elements below the current node.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="reader">File reader</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
            ObjectsModel instanceOfThis = element as ObjectsModel;
            Debug.Assert(instanceOfThis != null, "Expecting an instance of ObjectsModel!");
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Is this a childElement child element?
                ReadChildElements(serializationContext, instanceOfThis, reader);
            }
		}
		/// <summary>
		/// Deserialize child element (childElement) for this instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="reader">XmlReader opened on the file</param>
		private static void ReadChildElements(SerializationContext serializationContext, ObjectsModel element, XmlReader reader)
		{
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                if (string.Compare(reader.LocalName, "objects", StringComparison.CurrentCulture) == 0)
                {
                    // The embedding element is called 'objects'
                    if (reader.IsEmptyElement)
                    {
                        // A self-closing element, like <objects attribute1="value" attribute2="value" />
                        // would have IsEmptyElement equal to true. We do not need to parse anything further.
                        SerializationUtilities.Skip(reader);
                    }
                    else
                    {
                        // Skip over any wrapper elements which are part of the serialization format but not part of the class model
                        SerializationUtilities.SkipToFirstChild(reader);

                        #region Read objects
                        ReadObjectsModelHasObjectsInstances(serializationContext, element, reader);
                        SerializationUtilities.Skip(reader);
                        #endregion  // Read objects
                    }
                }
            }
		}
		/// <summary>
		/// Deserialize child element (objects) for this instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="reader">XmlReader opened on the file</param>
		private static void ReadObjectsModelHasObjectsInstances(SerializationContext serializationContext, ObjectsModel element, XmlReader reader)
		{
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
				// Try to deserialize the element as an instance of Object
				DomainClassXmlSerializer directSerializer = serializationContext.Directory.GetSerializer(Object.DomainClassId);
				Debug.Assert(directSerializer != null, "Cannot find serializer for Object!");
				Object newObject = directSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Object;
				if (newObject != null)
				{
					// We have an implicit relationship, add the element and descend through the xml
					element.Objects.Add(newObject);
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(newObject.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + newObject.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, newObject, reader);
				}
				else
				{
					// We're dealing with an embedding relationship or were passed an element we don't understand.
					// Try the relationship, skip the element if we fail.
					System.Type linkType = typeof(ObjectsModelHasObjects);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ObjectsModelHasObjects.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ObjectsModelHasObjects!");
					ObjectsModelHasObjects childElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ObjectsModelHasObjects;
					if (childElement != null)
					{
						// A link of exactly this relationship type should have been written in short form
						if (childElement.GetType() == linkType)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ObjectsModelHasObjects));
						}
						// Embedding relationship, push the link
						DomainRoleInfo.SetRolePlayer(childElement, ObjectsModelHasObjects.ObjectsModelDomainRoleId, element);
						DomainClassXmlSerializer relatedSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						Debug.Assert(relatedSerializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
						relatedSerializer.Read(serializationContext, childElement, reader);
					}
					else
					{
						// We don't know what we've got here. Ignore the element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Attempt to create this model element out of the XmlReader given.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext to use when serializing or deserializing this element</param>
		/// <param name="reader">The XmlReader to populate this element from</param>
		/// <param name="partition">The Partition which will contain this instance.</param>
		/// <returns>An instance of this class</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException ("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}
			Debug.Assert(partition != null);
			if (partition == null) 
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				if (string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClasses != null);
					// If this element name matches indicates a concrete derived class, let the derived class serialize
					// rather than the base class.
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						ObjectsModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectsModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		/// <summary>
		/// Create a new instance of the given element, populated with Id
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to get name from</param>
		/// <param name="partition">Partition to put this instance into</param>
		/// <returns>A new instance of this class</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Attempt to section off any element identifier, if not given,
			// construct a new element and throw a warning to the user
			string idString = reader.GetAttribute("Id");
			Guid id;
			try
			{
				if (idString == null)
                {
					id = Guid.NewGuid();
					ObjectsLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
                {
					id = new Guid(idString);
				}
				return new ObjectsModel(partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
					reader, "Id", typeof(Guid), idString);
				return null;
			
			}
			catch (FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
					reader, "Id", typeof(Guid), idString);
				return null;
			
			}
			catch (OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
					reader, "Id", typeof(Guid), idString);
				return null;
			}
		}
		/// <summary>
		/// Construct a lookup table of XmlTagName's to metaclass for all derived classes in
		/// this element's hierarchy
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">Used to access metaclass Id's</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootElementClass = domainDataDirectory.GetDomainClass(ObjectsModel.DomainClassId);
			Debug.Assert(rootElementClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = rootElementClass.AllDescendants;
			if (allDescendants != null)
			{
				DomainClassXmlSerializer serializer;
				DomainClassInfo candidateClass;
				Type candidateType;
				string candidateXmlName;
				foreach(DomainClassInfo temp in allDescendants)
				{
                    candidateClass = temp;
					candidateType = candidateClass.ImplementationClass;
					Debug.Assert(candidateType != null);
					if (!candidateType.IsAbstract)
					{
						serializer = serializationContext.Directory.GetSerializer(candidateClass.Id);
						if (serializer != null)
						{
							candidateXmlName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(candidateXmlName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(candidateXmlName));
								derivedClasses.Add(candidateXmlName, candidateClass);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Attempt to create a moniker out of this XmlReader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext to use when serializing or deserializing this moniker</param>
		/// <param name="reader">An XmlReader to populate the moniker from</param>
		/// <param name="sourceRolePlayer">The ModelElement on the moniker side of relSerializer</param>
		/// <param name="relDomainClassId">Identifier for relationship containing the moniker.</param>
		/// <param name="partition">The Partition which will contain this moniker</param>
		/// <returns>A new Moniker instance</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException ("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException ("reader");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException ("sourceRolePlayer");
			}
			Debug.Assert(partition != null);
			if (partition == null) 
			{
				throw new ArgumentNullException("partition");
			}
			#endregion

			Moniker newMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				if (string.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClassMonikers != null);
					// If this element name matches indicates a concrete derived class, let the derived class serialize
					// rather than the base class.
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						ObjectsModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectsModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMoniker;
		}
		/// <summary>
		/// Create a new moniker instance to store a moniker key.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">XmlReader to get name from</param>
		/// <param name="sourceRolePlayer">Role player for 'this'</param>
		/// <param name="relDomainClassId">Identifier for relationship containing the moniker.</param>
		/// <param name="partition">Partition to put this instance into</param>
		/// <returns>A new instance of this class</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Attempt to section off any element identifier, if not given,
			// construct a new element and throw a warning to the user.
			string monikerKeyString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (monikerKeyString == null)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerKeyGuid = new Guid(monikerKeyString);
				monikerKeyString = monikerKeyGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(
					new MonikerKey(monikerKeyString, relDomainClassId, ObjectsModel.DomainClassId, partition.Store),
					partition.Store);

				// Initialize the mapping location fields.
 				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
					reader, MonikerAttributeName, typeof(Guid), monikerKeyString);
				return null;
			}
			catch (OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, 
					reader, MonikerAttributeName, typeof(Guid), monikerKeyString);
				return null;
			}
		}
		/// <summary>
		/// Construct a lookup table of XmlTagName's to moniker metaclass for all derived classes in
		/// this element's hierarchy.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="domainDataDirectory">Used to access metaclass Id's</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootElementClass = domainDataDirectory.GetDomainClass(ObjectsModel.DomainClassId);
			Debug.Assert(rootElementClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = rootElementClass.AllDescendants;
			if (allDescendants != null)
			{
				DomainClassXmlSerializer serializer;
				string candidateXmlName;
				foreach(DomainClassInfo candidateClass in allDescendants)
				{
					serializer = serializationContext.Directory.GetSerializer(candidateClass.Id);
					if (serializer != null)
					{
						candidateXmlName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(candidateXmlName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(candidateXmlName));
							derivedClassMonikers.Add(candidateXmlName, candidateClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Serialize a moniker to the XML output stream within the context of the serialization infromation
		/// contained within relSerializer.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">Element to serialize.  The element is a moniker for either he role player that makes up the source of this relationship</param>
		/// <param name="writer">XMlWriter to output to</param>
		/// <param name="sourceRolePlayer">The ModelElement on the moniker side of relSerializer</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer to use for context information</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException ("sourceRolePlayer");
			}
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
			{
				throw new ArgumentNullException ("relSerializer");
			}
			#endregion

			string monikerKeyString = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerKeyString));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerKeyString);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Serialize ObjectsModel instance to XmlWriter.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="writer">Output writer</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Argument validation
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(
				element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			#endregion

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		/// <summary>
		/// Serialize all simple properties on this element that are serialized as Xml attributes.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="writer">Writer to output to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ObjectsModel instanceOfThis = element as ObjectsModel;
			Debug.Assert(instanceOfThis != null, "Expecting an instance of ObjectsModel");
			// 'generateStartPoint' property.
			if (serializationContext.Result.Failed == false)
			{
				bool propertyValue = instanceOfThis.GenerateStartPoint;
				string attributeValue = SerializationUtilities.GetString<bool>(serializationContext, propertyValue);
				if (serializationContext.Result.Failed == false)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attributeValue, "false") != 0)
					{
						writer.WriteAttributeString("generateStartPoint", attributeValue);
					}
				}
			}
			// 'outputMethod' property.
			if (serializationContext.Result.Failed == false)
			{
				string propertyValue = instanceOfThis.OutputMethod;
				if (serializationContext.Result.Failed == false)
				{
					if (propertyValue != null &&
						(serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue, "DefaultOutputMethod") != 0))
					{
						writer.WriteAttributeString("outputMethod", propertyValue);
					}
				}
			}
			// 'className' property.
			if (serializationContext.Result.Failed == false)
			{
				string propertyValue = instanceOfThis.ClassName;
				if (serializationContext.Result.Failed == false)
				{
					if (propertyValue != null &&
						(serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue, "DefaultClassName") != 0))
					{
						writer.WriteAttributeString("className", propertyValue);
					}
				}
			}
			// 'namespace' property.
			if (serializationContext.Result.Failed == false)
			{
				string propertyValue = instanceOfThis.Namespace;
				if (serializationContext.Result.Failed == false)
				{
					if (propertyValue != null &&
						(serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue, "DefaultNamespace") != 0))
					{
						writer.WriteAttributeString("namespace", propertyValue);
					}
				}
			}
		}
		/// <summary>
		/// Serialize child elements.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="writer">Writer to output to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ObjectsModel instanceOfThis = element as ObjectsModel;
			Debug.Assert(instanceOfThis != null, "Expecting an instance of ObjectsModel!");
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instanceOfThis, writer);
			}
		}
		/// <summary>
		/// Serialize embedded child element (objects) for this instance.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">An instance of ObjectsModel</param>
		/// <param name="writer">Writer to output to.</param>
		private static void WriteChildElements(SerializationContext serializationContext, ObjectsModel element, XmlWriter writer)
		{
			// Find the list of implicit Object relationships
			// and serialize them
			System.Collections.ObjectModel.ReadOnlyCollection<ObjectsModelHasObjects> implicitElements = ObjectsModelHasObjects.GetLinksToObjects(element);
			if (!serializationContext.Result.Failed && implicitElements.Count > 0)
			{
				writer.WriteStartElement("objects");
				// Relationship class for inline embedding relationships
				System.Type relClass = typeof(ObjectsModelHasObjects);
				// The list goes through all of the implicit relationships for this value type. 
				// Check to see if it is the correct link type. (The correct link types are the implicit
				// concrete relationship classes. If it is not the correct concrete type, serialize
				// the embedding relationship, otherwise, let the element serialize itself. This logic
				// generally applies for both *UsedIn* relationships as well as embedding relationships
				// in which the embedded element itself has embedded links which must be serialized.
				foreach (ObjectsModelHasObjects implicitRel in implicitElements)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					if (implicitRel.GetType() != relClass)
					{
						DomainClassXmlSerializer relationSerializer = serializationContext.Directory.GetSerializer(implicitRel.GetDomainClass().Id);
						Debug.Assert(relationSerializer != null, "Cannot find serializer for " + implicitRel.GetDomainClass().Name + "!");
						relationSerializer.Write(serializationContext, implicitRel, writer);
					}
					else
					{
						ModelElement relatedElement = implicitRel.Object;
						DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(relatedElement.GetDomainClass().Id);
						Debug.Assert(targetSerializer != null, "Cannot find serializer for " + relatedElement.GetDomainClass().Name + "!");
						targetSerializer.Write(serializationContext, relatedElement, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		/// <summary>
		/// A fully qualified name that uniquely identifies this element.
		/// </summary>
		/// <param name="directory">DomainSerializerDirectory</param>
		/// <param name="element">this</param>
		/// <returns>string computed from the instance.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Argument validation
			Debug.Assert(directory != null);
			if(directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ObjectsModel instanceOfThis = element as ObjectsModel;
			Debug.Assert(instanceOfThis != null, "Expecting an instance of ObjectsModel!");
			#endregion

			return instanceOfThis.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Get the qualifier string for the model being saved.
		/// The returned string must be unique with respect to other models
		/// that are saved. Since Guids guarantee uniqueness, we just return
		/// the model instance name.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Argument validation
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(
				element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			return string.Empty;
		}

        /// <summary>
        /// Encapsulates the serializationContext and XmlReader objects which are required when XmlReader.ValidationEventHandler
        /// (our call-back) is invoked.
        /// </summary>
        private sealed class ObjectsLanguageSerializationBehaviorSchemaValidationCallback
        {
            private SerializationContext serializationContext;
            private XmlReader reader;

            internal ObjectsLanguageSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
            {
                Debug.Assert(serializationContext != null);
                this.serializationContext = serializationContext;
            }
            internal XmlReader Reader { [DebuggerStepThrough] set { this.reader = value; } }
            internal void Handler(object sender, ValidationEventArgs e)
            {
                Debug.Assert(this.serializationContext != null);
                if (this.serializationContext != null)
                    ObjectsLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, reader, e.Message);
            }
        }
		#endregion
	}
	#endregion
}
