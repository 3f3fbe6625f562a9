#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Serializer for InheritanceConnector.
	/// </summary>
	public class InheritanceConnectorSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region Fields

		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor


		/// <summary>
		/// Constructs an InheritanceConnectorSerializer.
		/// </summary>
		public InheritanceConnectorSerializer()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Reads serialized properties from a XML tag and finished reading all exising child elements.<br/>
		/// Pre-condition(s):<br/>
		/// serializationContext != null<br/>
		/// element != null<br/>
		/// reader != null<br/>
		/// 	!reader.EOF
		/// 	Root tag of type defined in XmlTagName attribute of current domain class
		/// 	Arbitrary number of attributes of current domain class
		/// Post-condition(s):
		/// 	If (serializationContext.Result != Failed), the reader is positioned after the child elements [if any] at the end of the element [or an EndElement] 
		/// 	If (serializationContext.Result == Failed), the reader MAY be positioned somewhere else in the XML document.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element being deserialized.</param>
		/// <param name="reader">The XML reader over the model file.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
				Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					
					if (serializationContext.Result.Failed || reader.EOF || (reader.NodeType != System.Xml.XmlNodeType.Element))
						break;
						ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
				}
			}
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

        /// <summary>
        /// Tries to create an instance of a model element based on a serialized XML tag.<br/>
        /// Pre-condition(s):<br/>
        /// serializationContext != null<br/>
        /// reader != null<br/>
        /// partition != null<br/>
        /// 	!reader.EOF
        /// 	Root tag of type defined in XmlTagName attribute of current domain class
        /// 	(optional) Arbitrary number of attributes of current domain class
        /// Post-condition(s):
        /// 	If (serializationContext.Result != Failed), the reader is positioned after all child elements (e.g., the EndElement) of the model element that got instantiated.
        /// 	If (serializationContext.Result == Failed), the reader MAY be positioned somewhere else in the XML document.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The XML reader over the model file.</param>
        /// <param name="partition">The partition that the model element will belong to.</param>
        /// <returns>If (serializationContext.Result != Failed), returns a new model element of the type that this serializer knows how to serialize and deserialize.
        /// Otherwise, returns null (e.g., upon error, such as failure to resolve a type in the XML tag).</returns>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException(@"partition");
			
			Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
            }
				else
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (derivedClasses.TryGetValue(localName, out domainClass) && (domainClass != null))
					{
						InheritanceConnectorSerializer elementSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as InheritanceConnectorSerializer;
						System.Diagnostics.Debug.Assert(elementSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						newElement = elementSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return newElement;
		}

		/// <summary>
		/// Creates a new InheritanceConnector in the specified partition.
		/// </summary>
		/// <param name="serializationContext">context in which de-serialization happens.</param>
		/// <param name="reader">The XML reader.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>The newly created InheritanceConnector.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new InheritanceConnector(partition,
				new Microsoft.VisualStudio.Modeling.PropertyAssignment[]{});
		}

		/// <summary>
		/// Tries to create a model element moniker based on a serialized XML tag.<br/>
		/// Pre-condition(s):<br/>
		/// serializationContext != null<br/>
		/// reader != null<br/>
		/// sourceRolePlayer != null<br/>
		/// partition != null<br/>
		/// 	!reader.EOF
		/// 	Root tag named either XmlTagName or MonikerTagName
		/// 	Arbitrary number of attributes of current domain class
		/// Post-condition(s):
		/// 	If not in case of error, the reader is positioned after all child elements (e.g., the EndElement) of the model element that got instantiated.
		/// 	If in case of error, the reader MAY be positioned somewhere else in the XML document.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XML reader over the model file.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship, which this moniker points to.</param>
		/// <param name="relDomainClassId">The domain class Id of the relationship, which this moniker points to.</param>
		/// <param name="partition">The partition that the model element will belong to.</param>
		/// <returns>If not in case of error, returns a new model element moniker of the type that this serializer knows how to serialize and deserialize.
		/// Otherwise, returns null (e.g., upon error, such as failure to resolve a type in the XML tag).</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException(@"sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException(@"partition");
			
			Microsoft.VisualStudio.Modeling.Moniker newMoniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
            }
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClass) && (domainClass != null))
					{
						InheritanceConnectorSerializer monikerSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as InheritanceConnectorSerializer;
						System.Diagnostics.Debug.Assert(monikerSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						newMoniker = monikerSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			return newMoniker;
		}

		/// <summary>
		/// Monikers of InheritanceConnector are not supported; always throws.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XML reader over the model file.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship, which this moniker points to.</param>
		/// <param name="relDomainClassId">The domain class Id of the relationship, which this moniker points to.</param>
		/// <param name="partition">The partition that the model element will belong to.</param>
		/// <exception cref="System.NotSupportedException">Always.</exception>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// Serializes a model element moniker into an XmlWriter.<br/>
		/// Pre-condition(s):<br/>
		/// serializationContext != null<br/>
		/// writer != null<br/>
		/// sourceRolePlayer != null
		/// Post-condition(s):
		/// Calls XMLWriter.WriteEndElement() if XMLWriter.WriteStartElement() had been called [as XmlTagName or MonikerTagName], even if an error has occured.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model moniker element to be serialized.</param>
		/// <param name="writer">The XML writer to serialize into.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship, which this moniker points to.</param>
		/// <param name="relSerializer">The object serializer for the first ancestor of the domain relationship, which this moniker points to, that defines XML serialization info.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InheritanceConnector");
		}
		/// <summary>
		/// Serializes a model element into an XmlWriter.<br/>
		/// Pre-condition(s):<br/>
		/// serializationContext != null<br/>
		/// element != null<br/>
		/// writer != null<br/>
		/// Field XmlTagName used when:<br/>
		/// 	(1) Serializing the element's properties in XML attributes<br/>
		/// 	(2) Serializing the element's non-embedded child elements in XML sub-tags of XmlTagName<br/>
		/// 	(3) Serializing the element's embedded child elements in XML sub-tags of XmlTagName[i.e., the ordering of elements in the XML file is XmlTagName, then children]<br/>
		/// Post-condition(s):<br/>
		/// Calls XMLWriter.WriteEndElement() if XMLWriter.WriteStartElement() had been called [as XmlTagName], even if an error has occured.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element to be serialized.</param>
		/// <param name="writer">The XML writer to serialize into.</param>
		/// <param name="rootElementSettings">Context and caller specific information on how to write the root XML tag[s] - NOT used for normal child elements and XML tags.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException(@"writer");
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if ((rootElementSettings != null) && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			if (!serializationContext.Result.Failed)
			{
			base.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
			}

		/// <summary>
		/// Calculates the fully qualified name for the given model file element, if any, that must be serialized through a method that is not writing a corresponding XML element tag.<br/>
		/// Pre-condition(s):<br/>
		/// directory != null<br/>
		/// element != null<br/>
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The model element for which to find the qualified name.</param>
		/// <returns>The model file element's qualified name.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException(@"directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			
			InheritanceConnector inheritanceConnector = element as InheritanceConnector;
			System.Diagnostics.Debug.Assert(inheritanceConnector != null, "Expecting an instance of InheritanceConnector!");
			
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(inheritanceConnector);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Retrieves the fully qualified name for the given model element.<br/>
		/// Pre-condition(s):<br/>
		/// directory != null<br/>
		/// element != null
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The model element for which to find the qualified name.</param>
		/// <returns>The model element's qualified name.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException(@"directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			
			InheritanceConnector inheritanceConnector = element as InheritanceConnector;
			System.Diagnostics.Debug.Assert(inheritanceConnector != null, "Expecting an instance of InheritanceConnector!");
			
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(inheritanceConnector);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Create a lookup table of <XmlTagName, DomainClass> for all classes that derive from InheritanceConnector
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo me = domainDataDirectory.GetDomainClass(InheritanceConnector.DomainClassId);
			System.Diagnostics.Debug.Assert(me != null, "Cannot find DomainClassInfo for ModelRoot!");
	 		System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subClasses = me.AllDescendants;
			if (subClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in subClasses)
				{
					System.Type subType = subClass.ImplementationClass;
					if (subType.IsAbstract)
						continue;	// skip abstract base classes

					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (serializer == null)
						continue;	// skip those without serializers

					string xmlTagName = serializer.XmlTagName;
					if (string.IsNullOrEmpty(xmlTagName))
						continue;	// skip those without ids

					System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
					derivedClasses.Add(xmlTagName, subClass);
				}
			}
		}

		/// <summary>
		/// Create a lookup table of <MonikerTagName, DomainClass> for all classes that derive from InheritanceConnector
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo me = domainDataDirectory.GetDomainClass(InheritanceConnector.DomainClassId);
			System.Diagnostics.Debug.Assert(me != null, "Cannot find DomainClassInfo for ModelRoot!");
	 		System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> subClasses = me.AllDescendants;
			if (subClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in subClasses)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (serializer == null)
						continue;	// skip those without serializers

					string monikerTagName = serializer.MonikerTagName;
					if (string.IsNullOrEmpty(monikerTagName))
						continue;	// skip those without ids

					System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
					derivedClassMonikers.Add(monikerTagName, subClass);
				}
			}
		}
		#endregion

		#region Public Properties (3) 

		/// <summary>
		/// Gets the serializer's supported XML tag name.
		/// </summary>
		public override string XmlTagName
			{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "inheritanceConnector";
			}
		}

		/// <summary>
		/// Gets the serializer's supported XML tag name for model element monikers.
		/// </summary>
		public override string MonikerTagName
			{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the serializer's supported XML property attribute name for model element monikers.<br/>
		/// IMPORTANT: Applies only for cases in which the MonikerTagName must be serialized as properties, instead of as a separate XML tag.<br/>
		/// IMPORTANT: This applies only in a very small subset of cases and can be safely ignored in all other cases.
		/// </summary>
		public override string MonikerAttributeName
			{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		#endregion
	}

}
#pragma warning restore 1591
