using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Serializer InitialStateShapeSerializer for DomainClass InitialStateShape.
	/// </summary>
	public class InitialStateShapeSerializer : DslDiagrams::ImageShapeSerializer
	{
	    /// XmlTagName: initialStateShape
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "initialStateShape";}
		}

		/// MonikerTagName: initialStateShapeMoniker
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "initialStateShapeMoniker";}
		}

		/// MonikerAttributeName: Id
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id";}
		}

	    /// <summary>
        /// Deserializes a ModelElement (or an attached AbsoluteDiagram/RelativeDiagram.)
		///  instance from Xml.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">ModelElement (to be) deserialized. Should be null if the instance
		/// has not been created previously.</param>
        /// <param name="reader">System.Xml.XmlReader to read serialized content from.</param>
		public override void Read(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
				DslModeling::SerializationUtilities.SkipToFirstChild(reader);

				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// Handle possible elements: property element or reference relationship.
					base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Report unhandled xml.
						StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						DslModeling::SerializationUtilities.Skip(reader);
					}
				}
            }

			DslModeling::SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Dictionary to use to look up serializers based on XML tag for derived type support.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo> derivedClasses;

		/// <summary>
        /// Creates an instance of type InitialStateShape or subtype from Xml.
        /// </summary>    
        /// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">System.Xml.XmlReader positioned at current instance tag.</param>
		/// <param name="partition">Partition in which the instance is to be stored.</param>
		/// <returns>ModelElement instance if created, otherwise null.</returns>
		public override DslModeling::ModelElement TryCreateInstance(DslModeling::SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			DslModeling::ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string candidateTag = reader.LocalName;
	
				// The serializer is for this class.
				if (0 == string.Compare(candidateTag, XmlTagName, System.StringComparison.CurrentCulture))
				{
				    element = this.CreateInstance(serializationContext, reader, partition);
				}
				else // The serializer supports subclasses, try to find serializer for subclasses.
				{
					if (null == derivedClasses) // Query for all serializers with the same parent.
					    ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
	
					System.Diagnostics.Debug.Assert(null != derivedClasses);
					DslModeling::DomainClassInfo domainClassInfo = null;
					if (derivedClasses.TryGetValue(candidateTag, out domainClassInfo) && domainClassInfo != null)
					{
					    InitialStateShapeSerializer derivedSerializer = 
						    serializationContext.Directory.GetSerializer(domainClassInfo.Id)
							as InitialStateShapeSerializer;
	
						System.Diagnostics.Debug.Assert(derivedSerializer != null, string.Concat("Cannot find serializer for ", domainClassInfo.Name, "!"));
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an ModelElement instance based on an Xml element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Positioned at an instance.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>ModelElement subclass instance.</returns>
		protected override DslModeling::ModelElement CreateInstance(DslModeling::SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			string attrId = reader.GetAttribute("Id");
			try
			{
				System.Guid id;
				if (null == attrId)
				{
					id = System.Guid.NewGuid();
					StateMachineLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new System.Guid(attrId);
				}
				return new InitialStateShape(partition, new DslModeling::PropertyAssignment(DslModeling::ElementFactory.IdPropertyAssignment, id));
			}
			catch (System.ArgumentNullException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrId);
			}
			catch (System.FormatException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrId);
			}
			catch (System.OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attrId);
			}
			return null;
		}

		/// <summary>
		/// Construct a Dictionary to use to look up serializers based on XML tag for derived type support.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo>(System.StringComparer.CurrentCulture);
		
			// We need to find the DomainClassInfo for the root of the domain.
			DslModeling::DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(InitialStateShape.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DslModeling::DomainClassInfo> desendents = domainClassInfo.AllDescendants;
			if (desendents != null)
			{
				foreach (DslModeling::DomainClassInfo desendent in desendents)
				{
					// Skip abstractions.
					if (!desendent.ImplementationClass.IsAbstract)
					{
						DslModeling::DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(desendent.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTag));
								derivedClasses.Add(xmlTag, desendent);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Dictionary to use to look up serializers based on XML tag for derived ModelElement monikers support.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo> derivedClassMonikers;
	
		/// <summary>
        /// Create an instance of the class for the specified moniker.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">System.Xml.XmlReader positioned at current instance tag.</param>
        /// <param name="sourceRolePlayer">SourceRolePlayer of target relationship.</param>
		/// <param name="relDomainClassId">Relationship that contains the target moniker element.</param>
		/// <param name="partition">Partition in which the instance is to be stored.</param>
		/// <returns>Created moniker ModelElement instance or null if one could not be created.</returns>
		public override DslModeling::Moniker TryCreateMonikerInstance(DslModeling::SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::ModelElement sourceRolePlayer, System.Guid relDomainClassId, DslModeling::Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
	
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
	
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
	
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
	
			DslModeling::Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string candidateTag = reader.LocalName;
	
				// The serializer is for this class.
				if (0 == string.Compare(candidateTag, MonikerTagName, System.StringComparison.CurrentCulture))
				{
				    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else // The serializer supports subclasses, try to find serializer for subclasses.
				{
					if (null == derivedClassMonikers) // Query for all serializers with the same parent.
					    ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
	
					System.Diagnostics.Debug.Assert(null != derivedClassMonikers);
					DslModeling::DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(candidateTag, out domainClassInfo) && domainClassInfo != null)
					{
					    InitialStateShapeSerializer derivedSerializer = 
						    serializationContext.Directory.GetSerializer(domainClassInfo.Id)
							as InitialStateShapeSerializer;
	
						System.Diagnostics.Debug.Assert(derivedSerializer != null, string.Concat("Cannot find serializer for ", domainClassInfo.Name, "!"));
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an instance of the class for the specified moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Positioned at an instance.</param>
		/// <param name="sourceRolePlayer">SourceRolePlayer of target relationship.</param>
		/// <param name="relDomainClassId">Relationship that contains the target moniker element.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>Moniker.</returns>
		protected override DslModeling::Moniker CreateMonikerInstance(DslModeling::SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::ModelElement sourceRolePlayer, System.Guid relDomainClassId, DslModeling::Partition partition)
		{
			string attrInstanceId = DslModeling::SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (attrInstanceId == null)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					System.Guid instanceId = new System.Guid(attrInstanceId);
					attrInstanceId = instanceId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
					DslModeling::Moniker moniker = new DslModeling::Moniker(new DslModeling::MonikerKey(attrInstanceId, relDomainClassId, InitialStateShape.DomainClassId, partition.Store), partition.Store);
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
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), attrInstanceId);
				}
				catch (System.OverflowException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), attrInstanceId);
				}
			}
			return null;
		}

		/// <summary>
		/// Construct a Dictionary to use to look up serializers based on XML tag for derived moniker support.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo>(System.StringComparer.CurrentCulture);
		
			// We need to find the DomainClassInfo for the root of the domain.
			DslModeling::DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(InitialStateShape.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DslModeling::DomainClassInfo> desendents = domainClassInfo.AllDescendants;
			if (desendents != null)
			{
	            foreach (var desendent in desendents)
	            {
					DslModeling::DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(desendent.Id);
					if (serializer != null)
					{
						string xmlTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTag))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(xmlTag));
							derivedClassMonikers.Add(xmlTag, desendent);
						}
					}
				}
			}
		}
		public override void WriteMoniker(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, System.Xml.XmlWriter writer, DslModeling::ModelElement sourceRolePlayer, DslModeling::DomainRelationshipXmlSerializer relSerializer)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new System.ArgumentNullException("relSerializer");
		
			string monikerName = CalculateQualifiedName(serializationContext.Directory, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerName));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		public override void Write(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, System.Xml.XmlWriter writer, DslModeling::RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");
		
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
				
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		public override string CalculateQualifiedName(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			
			InitialStateShape domainObject = element as InitialStateShape;
			System.Diagnostics.Debug.Assert(domainObject != null, "Expecting an instance of InitialStateShape!");
			return domainObject.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		public override string GetMonikerQualifier(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
		
			return string.Empty;
		}
	}
}
