namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Customizable serializer for the root element.
	/// </summary>
	public class StateMachineLanguageDiagramSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramSerializer
	{
		/// <summary>
		/// Lookup table of derived domain classes by XML tag name.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table of derived domain classes by moniker tag name.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// Root element serializer constructor
		/// </summary>
		public StateMachineLanguageDiagramSerializer()
			: base()
		{
		}
		#endregion
		#region DomainClassXmlSerializer implementation
		/// <summary>
		/// Returns the XML tag name to use when serializing the
		/// model for the domain class StateMachineLanguageDiagram.
		/// </summary>
		/// <value>Always minimalLanguageDiagram</value>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// TryCreateInstance compares this with reader.LocalName to recognise the diagram
				// element, and Write uses it as the element name, so changing it changes which
				// stored elements are recognised as diagrams.
				return "minimalLanguageDiagram";
			}
		}
		
		/// <summary>
		/// Returns the XML tag name to use when serializing the monikers for the domain class.
		/// </summary>
		/// <value>Always empty</value>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Because this is empty, ConstructDerivedClassMonikersLookupTable adds no entry
				// for a serializer that returns it, and TryCreateMonikerInstance's direct-match
				// test compares element names against an empty string.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the XML attribute name to use when serializing the monikers for the domain class.
		/// </summary>
		/// <value>Always empty</value>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty, in line with CreateMonikerInstance throwing and WriteMoniker only
				// reporting an error, so no moniker attribute is ever read or written for the
				// diagram.
				return string.Empty;
			}
		}

		/// <summary>
		/// Read an element from XML.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="element">The current element to be read.</param>
		/// <param name="reader">The XmlReader to use for deserialization.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Each argument has a debug-only assertion plus a check that throws
			// ArgumentNullException in every build, so a null argument fails before the reader is
			// moved.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Properties
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If reading attributes records a failure in the context, no children are read, but
			// the final Skip still runs so the reader leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <minimalLanguageDiagram /> has no children to visit,
				// and the final Skip steps over it.
				if (!reader.IsEmptyElement)
				{
					// Elements
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// The loop runs only while the reader sits on a child element start and
					// nothing has failed. Reaching the end tag, EOF or a failure ends it.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						// ReadElements consumes the child elements it recognises. Any element it
						// leaves the reader on is one it did not handle.
						ReadElements(serializationContext, element, reader);
						// An element still current here is reported as unexpected and skipped, so
						// each pass moves the reader forward and the loop does not revisit the
						// same node.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Runs whether or not reading succeeded, moving the reader past this element so the
			// caller continues at the node that follows it.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Try to create an element based on the model element tag
		/// from a derived domain class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader positioned on the StateMachineLanguageDiagramModel element to deserialize</param>
		/// <param name="partition">Partition</param>
		/// <returns>A ModelElement or null.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");

			// Stays null when the context has already failed, the reader is at EOF or not on an
			// element, or the tag is neither this class's own nor a registered derived tag.
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// Uses a case-sensitive current-culture comparison. A tag of exactly
				// minimalLanguageDiagram creates a plain StateMachineLanguageDiagram, while
				// MinimalLanguageDiagram falls through to the derived-class table.
				if (0 == string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture))
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built once per serializer instance, on the first
					// tag that is not this class's own, from the partition's domain data
					// directory.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// A key that maps to a null class counts as a miss. Only a found, non-null
					// class leads to an element being created.
					if (derivedClasses.TryGetValue(localName, out derivedClass) &&
						derivedClass != null)
					{
						// The derived class's serializer is found by class id and cast to this
						// serializer type, so the CreateInstance override in that serializer
						// decides which element type is built.
						global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagramSerializer derivedDomainClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagramSerializer;
						global::System.Diagnostics.Debug.Assert(derivedDomainClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newElement = derivedDomainClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;	// May return null.
		}

		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition</param>
		/// <returns>An instance of the class represented by the xml tag</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Ignores the reader and the context. Only the partition decides where the new diagram
			// is created.
			return new StateMachineLanguageDiagram(partition);
		}
		
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Both callers invoke this only while the field is null, so each instance fills its
			// table exactly once.
			global::System.Diagnostics.Debug.Assert(derivedClasses == null);
			// Keys use the current-culture comparer, matching the string.Compare used for the
			// direct tag test in TryCreateInstance.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			// The descendants come from the diagram's own domain class info, so only classes
			// derived from StateMachineLanguageDiagram can be mapped to a tag.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo myDomainClassInfo = domainDataDirectory.GetDomainClass(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram.DomainClassId);
			global::System.Diagnostics.Debug.Assert(myDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = myDomainClassInfo.AllDescendants;

			// If there are no descendants, the table stays empty and every tag other than this
			// class's own yields null.
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in descendants)
				{
					global::System.Type descendantType = descendant.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no entry, and an
					// element with such a tag yields null from TryCreateInstance.
					if (descendantType.IsAbstract)
					{
						continue;
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					// A descendant is left out of the table if it has no registered serializer, or
					// if its serializer returns a null or empty XmlTagName.
					if (descendantSerializer != null)
					{
						string xmlTag = descendantSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(xmlTag))
						{
							global::System.Diagnostics.Debug.Assert(derivedClasses.ContainsKey(xmlTag) == false);
							// If two descendants share a tag, Dictionary.Add throws
							// ArgumentException. The assertion before it flags this only in debug
							// builds.
							derivedClasses.Add(xmlTag, descendant);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Tries to create a Moniker element based on xml tag a derived domain class.
		/// <example>
		/// For instance, it creates a PetAgeMoniker element from "petAge" xml tag.
		/// </example>
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader positioned on the StateMachineLanguageDiagramMoniker element to deserialize</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relDomainClassId">Guid</param>
		/// <param name="partition">Partition</param>
		/// <returns>A Moniker or null</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");

			// Null unless a moniker is created. The same failure, EOF and node-type guards apply
			// as in TryCreateInstance.
			global::Microsoft.VisualStudio.Modeling.Moniker newMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here, and an XML element's local name is never empty, so
				// this branch is taken only if a subclass overrides MonikerTagName. Otherwise the
				// name goes to the derived-moniker table.
				if (0 == string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture))
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Kept separate from derivedClasses because it is keyed by moniker tag instead
					// of element tag. Like that table, it is built lazily on first need.
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) &&
						derivedClass != null)
					{
						global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagramSerializer derivedDomainClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagramSerializer;
						global::System.Diagnostics.Debug.Assert(derivedDomainClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// This class's own CreateMonikerInstance throws NotSupportedException, so
						// a moniker is produced only when the derived serializer overrides it.
						newMoniker = derivedDomainClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMoniker;	// May return null.
		}
		
		/// <summary>
		/// Not supported. An root element cannot be serialized as a moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The rel domain class id.</param>
		/// <param name="partition">The partition.</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Reached from TryCreateMonikerInstance on a direct tag match, or through a derived
			// serializer that does not override this method.
			throw new global::System.NotSupportedException();
		}
		
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Called only while the field is null, so the moniker table is also filled once per
			// serializer instance.
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo myDomainClassInfo = domainDataDirectory.GetDomainClass(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram.DomainClassId);
			global::System.Diagnostics.Debug.Assert(myDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = myDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				// Unlike ConstructDerivedClassesLookupTable, abstract descendants are not skipped
				// here. Nothing is instantiated in this method; it only records a tag-to-class
				// mapping.
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in descendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						string monikerTag = descendantSerializer.MonikerTagName;
						// Descendants with no moniker tag, such as a serializer that keeps this
						// class's empty MonikerTagName, contribute no entry. Duplicate tags make
						// Dictionary.Add throw.
						if (!string.IsNullOrEmpty(monikerTag))
						{
							global::System.Diagnostics.Debug.Assert(derivedClassMonikers.ContainsKey(monikerTag) == false);
							derivedClassMonikers.Add(monikerTag, descendant);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes an element to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The model element to be serialized.</param>
		/// <param name="writer">The XML writer to to use for serialization.</param>
		/// <param name="sourceRolePlayer">Not used. Required by abstract base class.</param>
		/// <param name="relSerializer">Not used. Required by abstract base class.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
				// Nothing is written to the writer; the error is only recorded in the
				// serialization context. A reference to the diagram therefore cannot be stored as
				// a moniker.
				global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"StateMachineLanguageDiagram");
		}
		
		/// <summary>
		/// Writes an element to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The model element to be serialized.</param>
		/// <param name="writer">The XML writer to to use for serialization.</param>
		/// <param name="rootElementSettings">Used only for a root element. Ignored otherwise.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new global::System.ArgumentNullException("writer");
            // The namespace is written only when settings are given and carry a non-empty
            // SchemaTargetNamespace. WriteRootElement sets only Version, so the namespace depends
            // on the settings' default value.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Properties
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Elements
			if (!serializationContext.Result.Failed)
			{
				// Children are not written if writing attributes failed. The end tag below is
				// still written, so the start and end tags stay paired.
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <param name="directory">Directory</param>
		/// <param name="element">element to be serialized</param>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");

			global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram elem = element as global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram;
			global::System.Diagnostics.Debug.Assert(elem != null, "Expecting an instance of StateMachineLanguageDiagram!");
			// The qualified name comes entirely from the element that embeds the diagram; the
			// diagram adds nothing of its own.
			global::Microsoft.VisualStudio.Modeling.ModelElement owner = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(elem);
			if (owner != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(ownerSerializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				return ownerSerializer.CalculateQualifiedName(directory, owner);
			}
			else
			{
				// A diagram with no embedding owner has an empty qualified name.
				return string.Empty;
			}
		}

		/// <param name="directory">Directory</param>
		/// <param name="element">element to be serialized</param>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");

			global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram elem = element as global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram;
			global::System.Diagnostics.Debug.Assert(elem != null, "Expecting an instance of StateMachineLanguageDiagram!");
			// The moniker qualifier is likewise delegated to the embedding owner's serializer.
			global::Microsoft.VisualStudio.Modeling.ModelElement owner = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(elem);
			if (owner != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer ownerSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(ownerSerializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				return ownerSerializer.GetMonikerQualifier(directory, owner);
			}
			else
			{
				// With no embedding owner, the qualifier is empty.
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads the model from a root element.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="element">The model element to to deserialize into.</param> 
		/// <param name="reader">The XmlReader to to use for deserialization.</param>
         public override void ReadRootElement(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver)
	{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			// CheckVersion only records problems in the context. A missing dslVersion attribute is
			// accepted without any report. The element argument is not checked here, but Read
			// throws ArgumentNullException for it.
			CheckVersion(serializationContext, reader);
			// If a version problem has marked the result as failed, the model is not read at all.
			if (!serializationContext.Result.Failed)
    		{	
                        // Try text template transformation schema validation if we have a schema resolver.
                        if (schemaResolver != null)
                        {
                            // Validate against a schema.
                            string namespaceURI = reader.NamespaceURI;
                            // Validation needs the root element's namespace. A document without
                            // one is read unvalidated, and no NoSchema report is made.
                            if (!string.IsNullOrEmpty(namespaceURI))
                            {
                                global::System.Collections.Generic.IList<string> schemas = schemaResolver.ResolveSchema(namespaceURI);
                                // If the resolver returns null or an empty list, NoSchema is
                                // reported and the plain read below is used.
                                if (schemas != null && schemas.Count > 0)
                                {
                                    // When several schemas resolve, the ambiguity is reported and
                                    // only schemas[0] is loaded. For example, two schema paths for
                                    // one namespace mean the second is ignored.
                                    if (schemas.Count > 1)
                                    {
                                        global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, namespaceURI, schemas[0]);
                                    }
                                    // The schema set is built on the reader's name table, so the
                                    // schema and the document share a single name table.
                                    global::System.Xml.Schema.XmlSchemaSet schemaSet = new global::System.Xml.Schema.XmlSchemaSet(reader.NameTable);
                                    schemaSet.Add(namespaceURI, schemas[0]);
                                    global::System.Xml.XmlReaderSettings readerSettings = new global::System.Xml.XmlReaderSettings();
                                    // Auto makes the validating wrapper follow the conformance of
                                    // the reader it wraps, instead of imposing its own level.
                                    readerSettings.ConformanceLevel = global::System.Xml.ConformanceLevel.Auto;
                                    readerSettings.ValidationType = global::System.Xml.ValidationType.Schema;
                                    readerSettings.Schemas = schemaSet;
                            StateMachineLanguageSerializationBehaviorSchemaValidationCallback validationCallback = new StateMachineLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
                            // With a ValidationEventHandler attached, schema errors arrive as
                            // events at the callback instead of as exceptions. An invalid document
                            // is therefore reported through the context, and the read carries on.
                            readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(validationCallback.Handler);
                            using (global::System.Xml.XmlReader validatingReader = global::System.Xml.XmlReader.Create(reader, readerSettings))
                            {
                                // The handler has to be on the settings before XmlReader.Create,
                                // but the validating reader exists only after Create returns. So
                                // the callback receives that reader afterwards.
                                validationCallback.Reader = validatingReader;
    				            Read(serializationContext, element, validatingReader);
                            }
                            // The validated read replaces the plain read, and returning here keeps
                            // the document from being read a second time.
                            return;
                                }
                                else
                                {
                                    // No schemas
                                    global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, namespaceURI);
                                }
                            }
                        }
                        // No schemas, regular read
				Read(serializationContext, element, reader);
			}
		}
			
		/// <summary>
		/// Verifies version of the dsl in a serialized file.
		/// </summary>
		private static void CheckVersion(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader)
		{
			global::System.Version expectedVersion = new global::System.Version("1.0.0.0");
			// GetAttribute returns null when the attribute is absent, and in that case the version
			// check is skipped entirely.
			string versionString = reader.GetAttribute("dslVersion");
			if (versionString != null)
			{
				try
				{
					// The Version constructor throws ArgumentException for fewer than two or more
					// than four parts (for example "1"), FormatException for a non-numeric part,
					// and OverflowException for a part above Int32.MaxValue. Each catch below
					// reports the same invalid-value message.
					global::System.Version actualVersion = new global::System.Version(versionString);
					if (actualVersion != expectedVersion)
					{
						global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch (global::System.ArgumentException)
				{
					global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), versionString);
				}
				catch (global::System.FormatException)
				{
					global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), versionString);
				}
				catch (global::System.OverflowException)
				{
					global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(global::System.Version), versionString);
				}
			}
		}

		/// <summary>
		/// Writes a model to a root element.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="element">The model element to to serialize from.</param> 
		/// <param name="writer">The XmlWriter to to use for serialization.</param>
		public override void WriteRootElement(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new global::System.ArgumentNullException("writer");
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings = new global::Microsoft.VisualStudio.Modeling.RootElementSettings();
			rootElementSettings.Version = new global::System.Version("1.0.0.0");
			Write(serializationContext, element, writer, rootElementSettings);
		}
		#endregion

		#region Schema validation
		/// <summary>
		/// Reports schema validation errors to the serialization context.
		/// </summary>
		private sealed class StateMachineLanguageSerializationBehaviorSchemaValidationCallback
		{
			/// <summary>
			/// Holds the context into which validation errors are reported. The assertion in the
			/// constructor checks it only in debug builds.
			/// </summary>
			private global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext;
			/// <summary>
			/// Null until ReadRootElement assigns the validating reader through the Reader setter.
			/// </summary>
			private global::System.Xml.XmlReader reader;

			internal StateMachineLanguageSerializationBehaviorSchemaValidationCallback(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			/// <summary>
			/// The reader positioned on the element being validated.
			/// </summary>
			internal global::System.Xml.XmlReader Reader
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				set
				{
					reader = value;
				}
			}

			/// <summary>
			/// Every validation event becomes a SchemaValidationError in the context, carrying the
			/// event's message. The event's severity is not examined.
			/// </summary>
			internal void Handler(object sender, global::System.Xml.Schema.ValidationEventArgs e)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext != null)
				{
					global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
				}
			}
		}
		#endregion
	}
	#region StateMachineLanguageSerializationBehavior
	/// <summary>
	/// SerializationBehavior: StateMachineLanguageSerializationBehavior
	/// </summary>
    public abstract class StateMachineLanguageSerializationBehaviorBase : global::Microsoft.VisualStudio.Modeling.DomainXmlSerializationBehavior
	{
		#region Serializer list
		/// <summary>
		/// Static, so the list is built once for the process and shared by every behavior instance.
		/// CustomSerializerTypes is read only during that first build.
		/// </summary>
		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> serializerTypes;

		/// <summary>
		/// Use this to add Domain class serializers you wish to add to behavior.
		/// This member is used by the DSL code only once to read all serializer
		/// types from every domain model's serialization behavior only once.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			// The base returns null, and AllSerializers treats null as zero custom entries.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return null; }
		}

		/// <summary>
		/// A list of all serializer types in this serialization behavior.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					// These are the serializers for domain classes.
					// All the top level domain class serializers...
				    global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> customSerializerTypes = CustomSerializerTypes;
				    // A null custom collection counts as zero entries, so AddRange below is never
				    // called with null.
				    int customSerializerTypesCount = (customSerializerTypes == null) ? 0 : customSerializerTypes.Count;

				    // The capacity is the twelve built-in entries plus the custom count, so with
				    // three custom serializers it is 12 + 3 = 15 and filling the list needs no
				    // resize.
				    serializerTypes = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry>(12 + customSerializerTypesCount);

					// Each entry pairs a domain class id with the serializer type for that class.
					// The diagram's entry is the last of the twelve built-ins.
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.StateMachine.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.StateMachineSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.BaseState.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.BaseStateSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.InitialState.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.InitialStateSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.State.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.StateSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.FinalState.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.FinalStateSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.StateMachineHasStates.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.StateMachineHasStatesSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.Transition.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.TransitionSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.InitialStateShape.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.InitialStateShapeSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.StateShape.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.StateShapeSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.FinalStateShape.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.FinalStateShapeSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.TransitionConnector.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.TransitionConnectorSerializer)));
				    serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram.DomainClassId, typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDiagramSerializer)));

				    // ...followed by any custom serializer types that the customer may have added for their own domain classes (or to override domain class serializers)
				    if (customSerializerTypesCount > 0)
				    {
				        // Custom entries are appended after all built-in ones, in the order the
				        // override returns them.
				        serializerTypes.AddRange(customSerializerTypes);
				    }
				}

				// Each call wraps the same cached list in a new read-only view, so callers cannot
				// add or remove entries.
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion
	}
	/// <summary>
	/// SerializationBehavior: StateMachineLanguageSerializationBehavior
	/// </summary>
	public sealed class StateMachineLanguageSerializationBehavior : StateMachineLanguageSerializationBehaviorBase
	{
		/// <summary>
		/// Created on first access to Instance and reused afterwards.
		/// </summary>
		private static StateMachineLanguageSerializationBehavior instance;

		/// <summary>
		/// Returns a singleton instance of StateMachineLanguageSerializationBehavior.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public static StateMachineLanguageSerializationBehavior Instance
		{
			get
			{
				if (instance == null)
					instance = new StateMachineLanguageSerializationBehavior();

				return instance;
			}
		}

		/// <summary>
		/// The constructor is private, so Instance is the only way to obtain this behavior.
		/// </summary>
		private StateMachineLanguageSerializationBehavior()
			: base()
		{
		}
	}
	#endregion
}
