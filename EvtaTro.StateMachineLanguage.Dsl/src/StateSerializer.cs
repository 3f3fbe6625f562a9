namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Serialization Behaivor Class for the State
	/// </summary>
	public class StateSerializer : BaseStateSerializer
	{
		#region Constructor
		/// <summary>
		/// State serializer
		/// </summary>
		public StateSerializer()
		{
		}
		#endregion

		#region XmlTagName method
		/// <summary>
		/// Xml tag name of the serialized State element
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "state";
			}
		}
		#endregion

		#region MonikerTagName method
		/// <summary>
		/// Default Implementation of the Moniker method of the serializer
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "stateMoniker";
			}
		}
		#endregion

		#region MonikerAttributeName method
		/// <summary>
		/// Default Implementation of the Moniker method of the serializer
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "name";
			}
		}
		#endregion

		#region Read
		/// <summary>
		/// Read a State instance from XML
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory State instance to read into</param>
		/// <param name="reader">Xml reader for read</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Read the properties in, then attempt to read in child elements
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
						{
							global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read attributes and set property values.
		///
		/// Override to read properties from XML attributes. Some properties require
		/// special handing, such as enums, dates, or properties that are implemented
		/// using a property handler. Use the SerializationUtilities class to convert a
		/// property value from a string back to the correct type.
		///
		/// Make sure that the property setter code will allow the type of value
		/// and range of value read in from the xml file.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element to populate with property values.</param>
		/// <param name="reader">Reader positioned at root of element element node.</param>
		/// <remarks>
		/// If a property value cannot be read, report this using StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredAttributeValue()
		/// </remarks>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Read direct properties from the base class first
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read properties from this class. Do not assume XML element values are specified
			// in a particular order. Use GetAttribute() to get a particular element, or
			// iterate through all elements using GetNextAttribute() to read all elements.
			global::EvtaTro.StateMachineLanguage.State instance = element as global::EvtaTro.StateMachineLanguage.State;
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of State");

			if (!serializationContext.Result.Failed)
			{
				global::System.String attributeValue0 = reader.GetAttribute("entryActivity");
				if (attributeValue0 != null)
				{
					global::System.String typedInstance0;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::System.String>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attributeValue0), out typedInstance0))
					{
						instance.EntryActivity = typedInstance0;
					}
					else
					{
						global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "entryActivity", typeof(global::System.String), attributeValue0);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				global::System.String attributeValue1 = reader.GetAttribute("exitActivity");
				if (attributeValue1 != null)
				{
					global::System.String typedInstance1;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::System.String>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attributeValue1), out typedInstance1))
					{
						instance.ExitActivity = typedInstance1;
					}
					else
					{
						global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "exitActivity", typeof(global::System.String), attributeValue1);
					}
				}
			}
		}
		#endregion

		#region TryCreateInstance method
		/// <summary>
		/// Attempts to create an instance of the element pointed to by the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader for read</param>
		/// <param name="partition">Partition where serialized instance should be stored</param>
		/// <returns>Model element</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			// This is a short cut that avoid factory and sets overhead.
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				if (string.Compare(elementName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct XmlTagName-to-DomainClassInfo hashtable if it does not exist
					if (this.derivedClasses == null) this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					// Look up the corresponding DomainClassInfo
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && (derivedClass != null))
					{
						// Use the serializer for derivedClass
						global::EvtaTro.StateMachineLanguage.StateSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::EvtaTro.StateMachineLanguage.StateSerializer;
						global::System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Create an instance of the current element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">current reader</param>
		/// <param name="partition">partition where instance is created in</param>
		/// <returns>Model element</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new global::EvtaTro.StateMachineLanguage.State(partition);
		}
		#endregion

		#region XmlTagName-to-DomainClassInfo lookup table
		// This code is a workaround for handling types being read in by derived serializers.
		// When a specific serializer is asked to handle an XML element, it will call the
		// serializer factory to be passed the most derived serializer. Whereas this would
		// normally be the desired behavior, it creates a problem when different derived classes
		// have the same XML element name. In this case, the first serializer that
		// handles the XML element would be the _only_ serializer that can read in the
		// element. Instead, we will provide an XmlTagName-to-DomainClassInfo
		// hastable so that we can find the appropriate derive classes that match the XML
		// element name. And then explicitly call the appropriate serializer's
		// CreateInstance() method to create the instance.
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);

			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Cycle through every DomainClass
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(global::EvtaTro.StateMachineLanguage.State.DomainClassId);
			global::System.Diagnostics.Debug.Assert(thisDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in descendants)
				{
					// Only concrete classes can be instantiated
					global::System.Type type = derivedDomainClass.ImplementationClass;
					if (!type.IsAbstract)
					{
						// This is a concrete class. Add it to the hash table.
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance method
		/// <summary>
		/// Attempts to create an instance of the element pointed to by the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader for read</param>
		/// <param name="sourceRolePlayer">Model element representing SourceRolePlayer of the parent relationship</param>
		/// <param name="relDomainClassId">Relationship's domainclassId</param>
		/// <param name="partition">Partition where serialized instance should be stored</param>
		/// <returns>Model element if succeeds. Null otherwise</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			// Get the element through the serializers
			global::Microsoft.VisualStudio.Modeling.Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				if (string.Compare(elementName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct XmlTagName-to-DomainClassInfo hashtable if it does not exist
					if (this.derivedClassMonikers == null) this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					// Look up the corresponding DomainClassInfo
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(elementName, out derivedClass) && (derivedClass != null))
					{
						// Use the serializer for derivedClass
						global::EvtaTro.StateMachineLanguage.StateSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::EvtaTro.StateMachineLanguage.StateSerializer;
						global::System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						instance = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates a model element for a moniker in the current context
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">current reader</param>
		/// <param name="sourceRolePlayer">Model element representing SourceRolePlayer of the parent relationship</param>
		/// <param name="relDomainClassId">Relationship's domainclassId</param>
		/// <param name="partition">partition where instance is created in</param>
		/// <returns>Moniker instance to be resolved</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string monikerName = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (monikerName == null)
			{
				global::EvtaTro.StateMachineLanguage.StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			else
			{
				global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
				global::System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::EvtaTro.StateMachineLanguage.State.DomainClassId, monikerName, partition.Store);
				moniker.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
		}
		#endregion

		#region XmlTagName-to-DomainClassInfo lookup table for Monikers
		// Similar to XmlTagName-to-DomainClassInfo lookup table above
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);

			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Cycle through every DomainClass
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(global::EvtaTro.StateMachineLanguage.State.DomainClassId);
			global::System.Diagnostics.Debug.Assert(thisDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in descendants)
				{
					// Allow both abstract and concrete classes since abstract class' derived classes
					// may want to point to instances of the abstract type.

					// Add it to the hash table.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
						}
					}
				}
			}
		}
		#endregion

		#region WriteMoniker method
		/// <summary>
		/// Write a moniker
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">Model element representing SourceRolePlayer of the parent relationship</param>
		/// <param name="relSerializer">Parent relationship's serializer</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			#region Preconditions
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new global::System.ArgumentNullException("relSerializer");
			#endregion

			// Get unique resolvable name to serialize the reference
			string moniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(moniker));

			// Write it out
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, moniker);
			writer.WriteEndElement();
		}
		#endregion

		#region Write method
		/// <summary>
		/// Write out element to the given Xml writer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="rootElementSettings">Optional settings for root elements</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");

			// We do not write out Guids in serialized Xml files
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion

		#region WritePropertiesAsAttribute method
		/// <summary>
		/// Write out simple attributes (properties). Use SerializationUtilities to convert the
		/// property values to strings.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			// Write out direct properties from the base first
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			global::EvtaTro.StateMachineLanguage.State instance = element as global::EvtaTro.StateMachineLanguage.State;
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of State");

			if (!serializationContext.Result.Failed)
			{
				global::System.String propertyValue;
				if (!serializationContext.Result.Failed)
				{
					propertyValue = instance.EntryActivity;
					if (!serializationContext.Result.Failed)
					{
						if (!string.IsNullOrEmpty(propertyValue))
							writer.WriteAttributeString("entryActivity", propertyValue);
					}
				}
				if (!serializationContext.Result.Failed)
				{
					propertyValue = instance.ExitActivity;
					if (!serializationContext.Result.Failed)
					{
						if (!string.IsNullOrEmpty(propertyValue))
							writer.WriteAttributeString("exitActivity", propertyValue);
					}
				}
			}
		}
		#endregion

		#region CalculateQualifiedName method
		/// <summary>
		/// Calculate a qualified name for the current element that can be resolved using
		/// the serializer directory. This is normally defined as the path to the element
		/// concatenated with the element's name. The qualified name should be preceded with
		/// a '/'. Sometimes the serializer directory maybe null. For example, validation
		/// process may not supply a serializer context.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>fully qualified name</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::EvtaTro.StateMachineLanguage.State state = element as global::EvtaTro.StateMachineLanguage.State;
			global::System.Diagnostics.Debug.Assert(state != null, "Expecting an instance of State!");

			string name = state.Name;
			string qualifier = null;

			// Get the qualifier
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = state.StateMachine;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				qualifier = parentSerializer.CalculateQualifiedName(directory, parentElement);
			}

			// Compose
			if (string.IsNullOrEmpty(qualifier))
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}", name);
			else
			{
				if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(qualifier))
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
				else
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, name);
			}
		}
		#endregion

		#region GetMonikerQualifier method stub
		/// <summary>
		/// Provide the qualifier of the current element. This is normally the qualifier
		/// of the container of the element. The qualifier should start with a '/'.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>fully qualified name</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::EvtaTro.StateMachineLanguage.State state = element as global::EvtaTro.StateMachineLanguage.State;
			global::System.Diagnostics.Debug.Assert(state != null, "Expecting an instance of State!");

			// Get the qualifier
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = state.StateMachine;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			else
				return string.Empty;
		}
		#endregion
	}
}
