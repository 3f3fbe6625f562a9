namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Serializer superclass for the InterfaceCompartmentShape domain class.
	/// </summary>
	public partial class InterfaceCompartmentShapeSerializer : Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShapeSerializer
	{
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// InterfaceCompartmentShapeSerializer Constructor
		/// </summary>
		public InterfaceCompartmentShapeSerializer()
			: base()
		{
		}

		#endregion
		#region Public SerializationHelper properties
		/// <summary>
		/// The xml tag name that this serializer instances.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"interfaceCompartmentShape";
			}
		}
		/// <summary>
		/// The xml tag name for the moniker for this serializer instances.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"interfaceCompartmentShapeMoniker";
			}
		}
		/// <summary>
		/// The xml attribute name for the moniker id the instances.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"Id";
			}
		}

		#endregion
		#region Public Serializer methods

		/// <summary>
		/// Read the given XmlReader, which is positioned on the opening
		/// element tag of the corresponding element, and populate the
		/// given InterfaceCompartmentShape instance.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to use during the read.</param>
		/// <param name="element">The InterfaceCompartmentShape instance to be populated with the serialized data.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// If this is not an empty element (i.e., </InterfaceCompartmentShape>), then we will read in child elements, if any.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// If we are still on start element tag, then the element read is un-expected, tell the resulting message, and skip it.
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Skip to the end tag.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Create an instance of the InterfaceCompartmentShape, based on the
		/// xml element passed in.  The main purpose of this method is to power
		/// the deserialization extensibility point, which enables you to
		/// pass in a partial instance that will be used in place.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="reader">A forward-reading XmlReader positioned on the start element tag.</param>
		/// <param name="partition">The Partition to create the instance into.</param>
		/// <returns>If succeed, an instance of this element that will be used as input to later calls to Serializer.Read.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
					return element;
				}
				else
				{
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo = null;
					if (derivedClasses.TryGetValue(tagName, out derivedDomainClassInfo) && derivedDomainClassInfo != null)
					{
						InterfaceCompartmentShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id) as InterfaceCompartmentShapeSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
						return element;
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Create an instance of the InterfaceCompartmentShape, based on the
		/// xml element passed in.  The main purpose of this method is to power
		/// the deserialization extensibility point, which enables you to
		/// pass in a partial instance that will be used in place.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="reader">A forward-reading XmlReader positioned on the start element tag.</param>
		/// <param name="partition">The Partition to create the instance into.</param>
		/// <returns>An instance of this element that will be used as input to later calls to Serializer.Read.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Guid id;

			string attrValue = reader.GetAttribute("Id");

			try
			{
				if (attrValue == null)
				{
					id = System.Guid.NewGuid();
					// Notify the resulting message when deserializing this element.
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new System.Guid(attrValue);
				}

				// id will be passed in an Id.
				return new EvtaTro.ClassesLanguage.InterfaceCompartmentShape(
					partition,
					new Microsoft.VisualStudio.Modeling.PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
			}
			catch (System.ArgumentNullException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrValue);
				return null;
			}
			catch (System.FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrValue);
				return null;
			}
			catch (System.OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrValue);
				return null;
			}
		}

		/// <summary>
		/// Build the derived class loookup table
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);

			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InterfaceCompartmentShape.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in domainClass.AllDescendants)
				{
					System.Type t = derivedClass.ImplementationClass;
					if (!t.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates an instance of the InterfaceCompartmentShapeMoniker
		/// class.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="reader">A forward-reading XmlReader positioned on the moniker element.</param> 
		/// <param name="sourceRolePlayer">The role player that acts as the source for this
		/// relationship.</param>
		/// <param name="relDomainClassId">The Id of the relationship class.</param>
		/// <param name="partition">The partition that the relationship should be contained in.</param>
		/// <returns>An instance of a moniker class that can be used with the 
		/// ModelMoniker.ResolveElement method.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedDomainClassInfo) && derivedDomainClassInfo != null)
					{
						InterfaceCompartmentShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id) as InterfaceCompartmentShapeSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an instance of the InterfaceCompartmentShapeMoniker
		/// class.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="reader">A forward-reading XmlReader positioned on the moniker element.</param> 
		/// <param name="sourceRolePlayer">The role player that acts as the source for this
		/// relationship.</param>
		/// <param name="relDomainClassId">The Id of the relationship class.</param>
		/// <param name="partition">The partition that the relationship should be contained in.</param>
		/// <returns>An instance of a moniker class that can be used with the 
		/// ModelMoniker.ResolveElement method.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (monikerString == null)
			{
				// Add a message which states that we need a moniker attribute
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				System.Guid elementId = new System.Guid(monikerString);
				monikerString = elementId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// Create the moniker
				Microsoft.VisualStudio.Modeling.Moniker moniker = new Microsoft.VisualStudio.Modeling.Moniker(
					new Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, relDomainClassId, EvtaTro.ClassesLanguage.InterfaceCompartmentShape.DomainClassId, partition.Store), partition.Store);
				// Add location info
				moniker.Location = serializationContext.Location;

				System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (System.FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				return null;
			}
			catch (System.OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				return null;
			}
		}


		/// <summary>
		/// Build the derived class moniker loookup table
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);

			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InterfaceCompartmentShape.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in domainClass.AllDescendants)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes moniker for the given element in the given serialization context.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to write into.</param>
		/// <param name="element">The ModelElement to serialize.</param>
		/// <param name="writer">The XmlWriter to write the serialized data to.</param>
		/// <param name="sourceRolePlayer">The model element which acts as the source
		/// for this relationship.</param>
		/// <param name="relSerializer">The serializer of the containing
		/// relationship.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new System.ArgumentNullException("relSerializer");

			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerString));

			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		/// <summary>
		/// The method to serialize an instance of the InterfaceCompartmentShape into xml.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to write into.</param>
		/// <param name="element">The ModelElement to serialize.</param>
		/// <param name="writer">The XmlWriter to write the serialized data to.</param>
		/// <param name="rootElementSettings">The root element settings, or null if this is not the root element.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		#region Support for optimized calculation of moniker qualified names

		/// <summary>
		/// Calculates the DomainQualifiedName and returns the value.
		/// </summary>
		/// <param name="directory">The xml serializer director to use.</param>
		/// <param name="element">The element to serialize.</param>
		/// <returns>returns the qualified name.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");


			EvtaTro.ClassesLanguage.InterfaceCompartmentShape correctType = element as EvtaTro.ClassesLanguage.InterfaceCompartmentShape;
			System.Diagnostics.Debug.Assert(correctType != null, "Expecting an instance of InterfaceCompartmentShape!");

			// Create the qualified name.
			return (correctType.Id).ToString("D", System.Globalization.CultureInfo.CurrentCulture);
			
		}

		/// <summary>
		/// Calculates the qualifier and return it as a string.
		/// </summary>
		/// <param name="directory">The xml serializer director to use.</param>
		/// <param name="element">The element to serialize.</param>
		/// <returns>returns the qualifier.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");


			return string.Empty;
			
			
		}
		#endregion
	
	}
}
