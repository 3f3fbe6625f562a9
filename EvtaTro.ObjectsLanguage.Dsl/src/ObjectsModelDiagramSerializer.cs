namespace EvtaTro.ObjectsLanguage
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;
	using System.Xml.Schema;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializer for the Objects diagram.
	/// </summary>
	public class ObjectsModelDiagramSerializer : DiagramSerializer
	{
		#region Fields
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Fields

		#region XmlSchemaValidationCallback class
		private sealed class ObjectsLanguageSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;

			internal ObjectsLanguageSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);

				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader { [DebuggerStepThrough] set { reader = value; } }

			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);

				if (serializationContext != null)
					ObjectsLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
			}
		}
		#endregion // XmlSchemaValidationCallback class

		#region ReadRootElement
		/// <summary>
		/// Performs validation of the XML document before calling the default deserialization, if a schema
		/// resolver has been specified in the serialization context.
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Check for a dslVersion attribute. If it exists it MUST equal the current version
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null) // schema validation only done if a resolver is present
				{
					// See if there is a namespace available
					string namespaceUri = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(namespaceUri))
					{
						// There is a namespace, see if we can find a schema for it
						IList<string> resolvedSchema = schemaResolver.ResolveSchema(namespaceUri);
						if (resolvedSchema != null && resolvedSchema.Count > 0)
						{
							// The resolver can resolve the namespace, but more than one schema was returned. Pick the first
							// and report a warning
							if (resolvedSchema.Count > 1)
							{
								ObjectsLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, namespaceUri, resolvedSchema[0]);
							}

							// Get a SchemaSet for validation
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(namespaceUri, resolvedSchema[0]);

							// Note that we MUST create a new reader with XmlReader.Create to have the
							// ValidationFlags property factored into the reader. Setting the readers Schemas
							// property will NOT update the validation status
							XmlReaderSettings settings = new XmlReaderSettings();
							settings.ConformanceLevel = ConformanceLevel.Auto;
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemaSet;
							// This interface delegate instance will be automatically removed when the reader is closed
							ObjectsModelDiagramSerializer.ObjectsLanguageSerializationBehaviorSchemaValidationCallback callback =
								new ObjectsModelDiagramSerializer.ObjectsLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
							settings.ValidationEventHandler += new ValidationEventHandler(callback.Handler);

							XmlReader validatingReader = XmlReader.Create(reader, settings);
							try
							{
								// We cannot close the new reader or the parent reader as it will close the
								// underlying stream.
								callback.Reader = validatingReader;
								// Continue with the default processing using the validating reader
								base.Read(serializationContext, element, validatingReader);
							}
							finally
							{
								if (validatingReader != null) ((IDisposable)validatingReader).Dispose();
							}
							return; // Nothing more to do
						}
						else // resolvedSchema == null || resolvedSchema.Count == 0
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, namespaceUri);
						}
					}
				}
				// Just use the passed in reader
				base.Read(serializationContext, element, reader);
			}
		}
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			Version currentDslVersion = new Version("1.0.0.0");

			string dslVersion = reader.GetAttribute("dslVersion");
			if (dslVersion != null)
			{
				try
				{
					Version fileVersion = new Version(dslVersion);
					if (fileVersion != currentDslVersion)
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, currentDslVersion, fileVersion);
					}
				}
				catch (ArgumentException)
				{
					// The attribute isn't a valid version string, so treat it like a mismatch and
					// report the entire string
					ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
						"dslVersion", typeof(Version), dslVersion);
				}
				catch (FormatException)
				{
					// The attribute isn't a valid version string, so treat it like a mismatch and
					// report the entire string
					ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
						"dslVersion", typeof(Version), dslVersion);
				}
				catch (OverflowException)
				{
					// One of the version components is too long, so treat it like a mismatch and
					// report the entire string
					ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
						"dslVersion", typeof(Version), dslVersion);
				}
			}
		}
		#endregion // ReadRootElement

		#region WriteRootElement
		/// <summary>
		/// Performs additional serialization to write additional root element information before writing out the root
		/// element.
		/// </summary>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// Whenever we write out a file with a different version than the model, we need to update
			// this version, and add some code to check for compatibility and get the serializers to update old
			// versions appropriately.
			// For now, just check for compatibility
			RootElementSettings settings = new RootElementSettings();
			settings.Version = new Version("1.0.0.0");
			base.Write(serializationContext, element, writer, settings);
		}
		#endregion // WriteRootElement

		#region Serializer methods

		/// <summary>
		/// XML tag name for the root element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "objectsModelDiagram";	// not localizable
			}
		}

		/// <summary>
		/// XML tag name for the root moniker element. Not applicable for this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Algorithm to query the attributes for the monikerized version of this
		/// element. Not applicable for this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Process the root element
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Load all root element properties
			// set properties on element
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						// Extra code: Skip through any readers that failed.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Create an instance of the required embedded element.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement result = null;
			// Process the root element
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct a lookup table of the derived class's XML tag name
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);

					// Find the derived class that uses the correct tag name and use its serializer to create
					// the ModelElement instance
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ObjectsModelDiagramSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectsModelDiagramSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates an instance of the root element in the specified <see cref="Partition"/>.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ObjectsModelDiagram(partition);
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the DomainClasssInfo of the correct root element class
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectsModelDiagram.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = domainClass.AllDescendants;
			if (derivedClassesCollection != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassesCollection)
				{
					// Skip any abstract classes
					Type derivedClassType = derivedClass.ImplementationClass;
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string derivedClassTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassTagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(derivedClassTagName));
								derivedClasses.Add(derivedClassTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create an instance of the required embedded Moniker element.
		/// </summary>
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

			Moniker result = null;
			// Process the root element
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct a lookup table of the derived class's moniker tag name
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);

					// Find the derived class that uses the correct tag name and use its serializer to create
					// the ModelElement instance
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ObjectsModelDiagramSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectsModelDiagramSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the <see cref="Moniker"/> instance. Only needed if
		/// EmbeddedInRoot is true for any of the Moniker elements. Note
		/// that this serializer cannot restore
		/// incomplete root elements. It does not support monikers, and
		/// there is no complete/incomplete distinction.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader,
			ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers are not supporter at the root
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the DomainClasssInfo of the correct root element class
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ObjectsModelDiagram.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesCollection = domainClass.AllDescendants;
			if (derivedClassesCollection != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassesCollection)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string derivedClassMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerTagName));
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes an embedded moniker instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		/// <param name="sourceRolePlayer">The source role player element.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer needed to serialize any properties
		/// on the relationship element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer,
			ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Cannot be monikerized.
			ObjectsLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ObjectsModelDiagram");
		}

		/// <summary>
		/// Write the XML for the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Report all errors
		/// to DomainModel.ValidationController.Messages.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">The target XmlWriter</param>
		/// <param name="rootElementSettings">Additional information to add to the root element. Must be null for other serializers.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// For the root element we may have a target namespace
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// If we have root element settings for a version, then add it
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write all attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write all elements
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		#endregion Serializer methods

		#region Qualified name helper methods

		/// <summary>
		/// Helper method to determine the correct qualified name for any
		/// root elements serialized by this serializer. If a root element has
		/// a name property implemented, then this function should return
		/// the qualified name for the root element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">An element instance for a potential root element.</param>
		/// <returns>The qualified name of the root element. Return String.Empty to
		/// get the serializer to use its default name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			ObjectsModelDiagram diagram = element as ObjectsModelDiagram;
			Debug.Assert(diagram != null, "Expecting an instance of ObjectsModelDiagram!");

			// By default monikers are relative to the containing model.
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(diagram);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Helper method to determine the correct qualifier for monikerized
		/// instances of any root elements serialized by this serializer. If
		/// a root element has a name property implemented, then we need to return
		/// the qualified name for the root element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory.</param>
		/// <param name="element">An element instance for a potential root element.</param>
		/// <returns>The qualified name of a monikerized root element. Return
		/// String.Empty to get the serializer to use its default qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			ObjectsModelDiagram diagram = element as ObjectsModelDiagram;
			Debug.Assert(diagram != null, "Expecting an instance of ObjectsModelDiagram!");

			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(diagram);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}
		#endregion Qualified Name Helper Functions
	}
}
