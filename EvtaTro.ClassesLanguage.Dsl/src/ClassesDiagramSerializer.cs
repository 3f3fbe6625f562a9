using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Serialize instances of ClassesDiagram.
	/// </summary>
	public class ClassesDiagramSerializer : DiagramSerializer
	{
		/// <summary>
		/// Lookup table of derived diagram classes by XML tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table of derived diagram classes by moniker tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, raw property getters

		/// <summary>
		/// ClassesDiagramSerializer Constructor
		/// </summary>
		public ClassesDiagramSerializer() : base() {}

		/// <summary>
		/// The XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "classesDiagram"; }
		}

		/// <summary>
		/// The XML tag name used to serialize the monikers.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The XML name for the "Id" attribute used in serializing monikers.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		#endregion // Constructor, raw property getters

		#region Read methods

		/// <summary>
		/// Read persisted data from the xml serialized file. 
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">The XmlReader from which to read the data.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
				
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if( !serializationContext.Result.Failed)
			{
				if (reader.IsEmptyElement == false)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// CorruptedFile: start tag with unexpected name
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			SerializationUtilities.Skip(reader);
		}
		
		#endregion // Read methods

		#region Serialization methods for diagrams may inherit from other diagrams using different serializers

		/// <summary>
		/// Creates the proper ClassesDiagram instance from the xml based on the
		/// name of the tag. If multiple diagrams inherit from this one, they can
		/// serialize the same data. Both classes using this method must have unique
		/// tags to be able to create the correct instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader from which to read the data.</param>
		/// <param name="partition">The partition in which to create the new object.</param>
		/// <returns></returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string thisTagName = reader.LocalName;

				// If this serializer is the appropriate one, create the instance
				if (string.Compare(thisTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else 
				{
					// Initialize the derived DomainClass serializer if necessary
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					// Find the derived DomainClass that has this tag name
					DomainClassInfo derivedDomainInfo = null;
					if (derivedClasses.TryGetValue(thisTagName, out derivedDomainInfo) && derivedDomainInfo != null)
					{
						// Use the derived DomainClass serializer to create the object
						ClassesDiagramSerializer ClassesDiagramSerializer = serializationContext.Directory.GetSerializer(derivedDomainInfo.Id) as ClassesDiagramSerializer;
						Debug.Assert(ClassesDiagramSerializer != null, "Cannot find serializer for " + derivedDomainInfo.Name + "!");

						instance = ClassesDiagramSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Creates the actual instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="partition">The partition in which the new object will be created.</param>
		/// <returns>New instance of ClassesDiagram.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ClassesDiagram(partition);
		}

		/// <summary>
		/// Initializes the derivedClasses local variable.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory for this model.</param>
		private void ConstructDerivedClassesLookupTable(
			SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Initialize the table
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the DomainClassInfo that represents ClassesDiagram
			DomainClassInfo rootDomainInfo = domainDataDirectory.GetDomainClass(ClassesDiagram.DomainClassId);
			Debug.Assert(rootDomainInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Get all classes that derive from ClassesDiagram
			ReadOnlyCollection<DomainClassInfo> derivedClasses = rootDomainInfo.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					// If this class is abstract, it will not have a serailizer and we don't need to register it
					System.Type implClassType = derivedClass.ImplementationClass;
					if (!implClassType.IsAbstract)
					{
						// Get the DomainClassXmlSerializer for the derived class
						DomainClassXmlSerializer DomainClassXmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (DomainClassXmlSerializer != null)
						{
							string derivedTagName = DomainClassXmlSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedTagName));
								this.derivedClasses.Add(derivedTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		#endregion // Serialization methods for diagrams may inherit from other diagrams using different serializers

		#region Moniker support

		/// <summary>
		/// Creates the proper ClassesDiagram moniker instance from the xml based on the
		/// name of the tag. If multiple diagrams inherit from this one, they can
		/// serialize the same data. Both classes using this method must have unique
		/// tags to be able to create the correct instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader from which to read the data.</param>
		/// <param name="sourceRolePlayer">The source ModelElement.</param>
		/// <param name="relDomainClassId">The DomainClass ID of the relationship.</param>
		/// <param name="partition">The partition in which to create the new object.</param>
		/// <returns></returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string thisTagName = reader.LocalName;

				// If this serializer is the appropriate one, create the instance
				if (string.Compare(thisTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Initialize the derived class moniker serializer if necessary
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					// Find the derived DomainClass that has this tag name
					DomainClassInfo derivedDomainInfo = null;
					if (derivedClassMonikers.TryGetValue(thisTagName, out derivedDomainInfo) && derivedDomainInfo != null)
					{
						// Use the derived DomainClass serializer to create the object
						ClassesDiagramSerializer ClassesDiagramSerializer = serializationContext.Directory.GetSerializer(derivedDomainInfo.Id) as ClassesDiagramSerializer;
						Debug.Assert(ClassesDiagramSerializer != null, "Cannot find serializer for " + derivedDomainInfo.Name + "!");

						moniker = ClassesDiagramSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates the actual moniker instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="sourceRolePlayer">Source</param>
		/// <param name="relDomainClassId">Relationship</param>
		/// <param name="partition">The partition in which the new object will be created.</param>
		/// <returns></returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Cannot create ClassesDiagram Moniker instances
			throw new NotSupportedException();
		}

		/// <summary>
		/// Initializes the derivedClasses local variable.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory for this model.</param>
		private void ConstructDerivedClassMonikersLookupTable(
			SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Initialize the table
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get the DomainClassInfo that represents ClassesDiagram
			DomainClassInfo rootDomainInfo = domainDataDirectory.GetDomainClass(ClassesDiagram.DomainClassId);
			Debug.Assert(rootDomainInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Get all classes that derive from ClassesDiagram
			ReadOnlyCollection<DomainClassInfo> derivedClasses = rootDomainInfo.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					// Get the DomainClassXmlSerializer for the derived class
					DomainClassXmlSerializer DomainClassXmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (DomainClassXmlSerializer != null)
					{
						string derivedTagName = DomainClassXmlSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedTagName));
							this.derivedClassMonikers.Add(derivedTagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion // Moniker support

		#region Write methods

		/// <summary>
		/// Write the ClassesDiagram's moniker XML.
		/// Not supported for the diagram element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">ClassesDiagram instance to be serialized.</param>
		/// <param name="writer">The XmlReader to which to write the xml.</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relSerializer">The serializer for the relationship ClassesDiagram participates in.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Cannot put diagrams into monikers
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassesDiagram");
		}

		/// <summary>
		/// Write ClassesDiagram information to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to write.</param>
		/// <param name="writer">The XmlReader to which to write the xml.</param>
		/// <param name="rootElementSettings">Settings to be used when serializing the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if( element == null) throw new ArgumentNullException("element");
			
			Debug.Assert(writer != null);
			if( writer == null) throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);
			if( !serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);
				
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the qualified name of the element.
		/// </summary>
		/// <param name="directory">The directory of the DomainXmlSerializer.</param>
		/// <param name="element">The element to calculate qualified name for.</param>
		/// <returns>A string containing the qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Get the element that this diagram is embedded in
			ClassesDiagram diagram = element as ClassesDiagram;
			Debug.Assert(diagram != null, "Expecting an instance of ClassesDiagram!");
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(diagram);

			if (embedding != null)
			{
				// Get the serializer of the embedding element
				DomainClassXmlSerializer elementSerial = directory.GetSerializer(embedding.GetDomainClass().Id);
				Debug.Assert(elementSerial != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");

				// Get the qualified name
				return elementSerial.CalculateQualifiedName(directory, embedding);
			}
	
			return string.Empty;
		}

		/// <summary>
		/// Calculates the qualified name of the element's moniker.
		/// </summary>
		/// <param name="directory">The directory of the DomainXmlSerializer.</param>
		/// <param name="element">The element to calculate qualified name for.</param>
		/// <returns>A string containing the moniker qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Get the element that this diagram is embedded in
			ClassesDiagram diagram = element as ClassesDiagram;
			Debug.Assert(diagram != null, "Expecting an instance of ClassesDiagram!");
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(diagram);

			if (embedding != null)
			{
				// Get the serializer of the embedding element
				DomainClassXmlSerializer elementSerial = directory.GetSerializer(embedding.GetDomainClass().Id);
				Debug.Assert(elementSerial != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");

				// Get the moniker qualifier
				return elementSerial.GetMonikerQualifier(directory, embedding);
			}

			return string.Empty;
		}

		#endregion // Write methods

		#region Root methods

		/// <summary>
		/// Read the xml serialized versions of the file and build the in store data.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The model element.</param>
		/// <param name="reader">The XmlReader from which to read the data.</param>
		/// <param name="schemaResolver">The ISchemaResolver to resolve the schema.</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string targetNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(targetNamespace))
					{
						IList<string> schemaLocations = schemaResolver.ResolveSchema(targetNamespace);
						if (schemaLocations != null && schemaLocations.Count > 0)
						{
                            if (schemaLocations.Count > 1)
                            {
                                ClassesLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaLocations[0]);
                            }
							XmlSchemaSet schemas = new XmlSchemaSet(reader.NameTable);
							schemas.Add(targetNamespace, schemaLocations[0]);

							XmlReaderSettings settings = new XmlReaderSettings();
							settings.ConformanceLevel = ConformanceLevel.Auto;
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemas;
							ClassesLanguageSerializationBehaviorSchemaValidationCallback callback = new ClassesLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
							settings.ValidationEventHandler += new ValidationEventHandler(callback.Handler);

							using (XmlReader validatingReader = XmlReader.Create(reader, settings))
							{
								callback.Reader = validatingReader;
								Read(serializationContext, element, validatingReader);
							}
							return;
						}
						else
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
							// continue w/o validation if no schema can be located.
						}
					}
				}
				Read(serializationContext, element, reader);
			}
		}
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			Version expectedDslVersion = new Version("1.0.0.0");
			string dslVersionAttribute = reader.GetAttribute("dslVersion");
			Version fileDslVersion;
			if (dslVersionAttribute != null)
			{
				try
				{
					fileDslVersion = new Version(dslVersionAttribute);
					if (fileDslVersion != expectedDslVersion)
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.VersionMismatch(
							serializationContext, reader, expectedDslVersion, fileDslVersion);
					}
				}
				catch (ArgumentException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext, reader, "dslVersion", typeof(Version), dslVersionAttribute);
				}
				catch (FormatException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext, reader, "dslVersion", typeof(Version), dslVersionAttribute);
				}
				catch (OverflowException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(
						serializationContext, reader, "dslVersion", typeof(Version), dslVersionAttribute);
				}
			}
		}

		/// <summary>
		/// Write the xml representation of the root into a scratch file, which overwrites the one
		/// on disk if save is successful.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The model element.</param>
		/// <param name="writer">The XmlWriter to which to write the data.</param>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if( writer == null) throw new ArgumentNullException("writer");

            RootElementSettings rootElementSettings = new RootElementSettings();
            rootElementSettings.Version = new Version("1.0.0.0");
            Write(serializationContext, element, writer, rootElementSettings);
		}

		/// <summary>
		/// Used to talk back to the serialization context when a schema validation error occurs.
		/// </summary>
		sealed private class ClassesLanguageSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
            private XmlReader reader;
			internal ClassesLanguageSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}
			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set { this.reader = value; }
			}
			internal void Handler(object sender, ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null)
					ClassesLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
			}
		}

		#endregion // Root methods
	}
}
