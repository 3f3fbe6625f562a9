#pragma warning disable 1591

namespace EvtaTro.StateMachineLanguage
{
	#region Serializers for domain relationships

	/// <summary>
	/// Serializes instances of domain relationship StateMachineHasStates. 
	/// </summary>
	public class StateMachineHasStatesSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Private dictionaries for subclasses
		
		// Cached dictionary containing derived concrete classes that can be instantiated
		// by their XML tags.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		
		// Cached dictionary containing derived classes which have monikers, to be resolved
		// by their monikers' XML tags.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public StateMachineHasStatesSerializer()
		{
		}

		#region Reading

		/// <summary>
		/// Get the xml tag.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "stateMachineHasStates";
			}
		}
		
		/// <summary>
		/// Get the xml tag name to write out for the moniker of the relationship (not the moniker it points to).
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
		/// Get the name of the attribute used to serialize the moniker of the relationship (not the moniker it points to).
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Deserializes an instance of StateMachineHasStates.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to fill in with deserialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			// Read attributes and fill in model properties.
			// This is done in a separate (virtual) method that can be overridden.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Only go on reading children if the deserialization has not failed.
			if (!serializationContext.Result.Failed) {
				// Make sure we have start element and child elements.
				if (!reader.IsEmptyElement) {
					// Go to first child (we don't know if its an element or text).
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				
					// Read role players as children XML elements.
					ReadTargetRolePlayer(serializationContext, element, reader);

					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
						// Try to read elements that belong to this domain class.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
							// If the element couldn't be deserialized, and we're not in an error-looking
							// state, just skip it and continue deserializing.
							StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				} else {
					// Doesn't have child elements, which means dangling relationship.
					StateMachineLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateMachineHasStates");
				}
			}
			
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Virtual method to deserialize target ("2") role player from child Xml elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to fill in with deserialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			Microsoft.VisualStudio.Modeling.ModelElement domainElement = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(BaseState.DomainClassId);
			System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for BaseState!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				domainElement = rolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (domainElement != null) {
					// Set the role player.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, StateMachineHasStates.ElementDomainRoleId, domainElement);
					rolePlayerSerializer = serializationContext.Directory.GetSerializer(domainElement.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + domainElement.GetDomainClass().Name + "!");
					rolePlayerSerializer.Read(serializationContext, domainElement, reader);
					break;
				} else {
					StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}

			if (domainElement == null) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "StateMachineHasStates");
				return;
			}
		}

		/// <summary>
		/// Virtual method to deserialize properties from XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to fill in with deserialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Virtual method to deserialize nested child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to fill in with deserialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Create an instance of StateMachineHasStates from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition where the element will be created.</param>
		/// <returns>An instance of StateMachineHasStates, null if the data is not valid for this serializer.</returns>
		/// <remarks>When implementing custom serialization logic, this method can be overridden to change the element creation behavior.</remarks>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");			
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Create an instance of a derived class of StateMachineHasStates from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition where the element will be created.</param>
		/// <returns>An instance of a derived class of StateMachineHasStates, null if the data is not valid for this serializer.</returns>
		/// <remarks>When implementing custom serialization logic, this method can be overridden to change the element creation behavior.</remarks>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");			
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}
		
		/// <summary>
		/// Create an instance of this class or one of its derived classes from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition where the element will be created.</param>
		/// <param name="derivedTypesOnly">true to look at derived types for element creation, false otherwise.</param>
		/// <returns>An instance of StateMachineHasStates, null if the data is not valid for this serializer.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;

			// Make sure we are not done with serialization, and we're inside an XML element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string xmlTag = reader.LocalName;
				if (!derivedTypesOnly && string.Compare(xmlTag, this.XmlTagName, System.StringComparison.CurrentCulture) == 0) {
					// Xml tag corresponds exactly to the type name, the serializer can directly create an instance.
					element = this.CreateInstance(serializationContext, reader, partition);
				} else {
					// Xml tag might correspond to a derived class type name.

					// NOTE: The lookup table creation could be moved earlier, or cache to save it between de-serialization
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(xmlTag, out derivedClassInfo) && derivedClassInfo != null) {
						// Map domain class to serializer class, to helper class, and create an instance.
						StateMachineHasStatesSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) 
								as StateMachineHasStatesSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Create an instance of this class from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition where the element will be created.</param>
		/// <returns>An instance of StateMachineHasStates.</returns>
		/// <remarks>When implementing custom serialization logic, this method can be overridden to change the element creation behavior.</remarks>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new StateMachineHasStates(partition, Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(StateMachineHasStates.StateMachineDomainRoleId), Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(StateMachineHasStates.ElementDomainRoleId));
		}
		
		/// <summary>
		/// Build a dictionary mapping XML tag to domain class corresponding to concrete types 
		/// derived from StateMachineHasStates.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			// Use same case as other data (which is Culture).
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo elementDomainClass;
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants;
			System.Type implementationClass;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer;
			string derivedTag;

			elementDomainClass = domainDataDirectory.GetDomainClass(StateMachineHasStates.DomainClassId);
			System.Diagnostics.Debug.Assert(elementDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			allDescendants = elementDomainClass.AllDescendants;
			if (allDescendants != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo childClass in allDescendants) {
					implementationClass = childClass.ImplementationClass;
					// Make sure class if concrete (i.e. can be instantiated).
					if (!implementationClass.IsAbstract) {
						derivedSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
						if (derivedSerializer != null) {
							derivedTag = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTag)) {
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedTag));
								derivedClasses.Add(derivedTag, childClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Resolving Monikers
		/// <summary>
		/// Create an instance of Moniker based on serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">Source role palyer.</param>
		/// <param name="relDomainClassId">Id of corresponding domain relationship.</param>
		/// <param name="partition">Partition where the element will be created.</param>
		/// <returns>Moniker if successful, null otherwise.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");			
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string xmlTag = reader.LocalName;
				// Compare both culture- and case-sensitively.
				if (string.Compare(xmlTag, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0) {
					// Xml tag corresponds exactly to the type name, the serializer can directly create a moniker.
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} else {
					// Xml tag might correspond to a derived class type name.

					// NOTE: The lookup table creation could be moved earlier, or cache to save it between de-serialization.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(xmlTag, out derivedClassInfo) && derivedClassInfo != null) {
						// Map domain class to serializer class, and create a moniker.
						StateMachineHasStatesSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) 
								as StateMachineHasStatesSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Instantiate a moniker.
		/// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Xml reader to read serialized data from.</param>
        /// <param name="sourceRolePlayer">Source role player.</param>
        /// <param name="relDomainClassId">Domain class id of relationship with moniker, not moniker class id.</param>
        /// <param name="partition">Partition where moniker will be created.</param>
        /// <returns>New moniker or null.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// NOTE: Only need to implement this for first class relationships.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Build a dictionary mapping XML tag to domain class corresponding to concrete types 
		/// derived from StateMachineHasStates that have monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			// Use same case as other data (which is Culture).
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			
			Microsoft.VisualStudio.Modeling.DomainClassInfo elementDomainClass;
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer;
			string derivedMonikerTag;

			elementDomainClass = domainDataDirectory.GetDomainClass(StateMachineHasStates.DomainClassId);
			System.Diagnostics.Debug.Assert(elementDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			allDescendants = elementDomainClass.AllDescendants;
			if (allDescendants != null) {
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo childClass in allDescendants) {
					// Check all classes, abstract ones included.
					derivedSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
					if (derivedSerializer != null) {
						derivedMonikerTag = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTag)) {
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedMonikerTag));
							derivedClassMonikers.Add(derivedMonikerTag, childClass);
						}
					}
				}
			}
		}
		#endregion

		#region Writing

		/// <summary>
		/// Write a Moniker out to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Moniker to serialized</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Serializer for containing relationship.</param>
		/// <remarks>Because the model has already defined roles, the Moniker information will be
		/// serialized as part of the containing relationship. By contract, it is required to call
		/// WriteMoniker for all relationship serializers, however in this case we should just emit an error.
		/// </remarks>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// NOTE: Only need to implement this for first class relationships.
			StateMachineLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "StateMachineHasStates");
		}
		#endregion
		
		#region Write
		/// <summary>
		/// Serializes an element to a serialized xml file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element of class StateMachineHasStates to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Root element.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer,  Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Write element properties as XML Attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">StateMachineHasStates.</param>
		/// <param name="writer">Xml Writer.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Write nested child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">StateMachineHasStates.</param>
		/// <param name="writer">Xml Writer.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// Calculate qualified name to write for element.
		/// </summary>
		/// <param name="directory">Directory to get serializers from.</param>
		/// <param name="element">Element to serialize.</param>
		/// <returns>Name to write.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// A relationship does not provide its own qualification.
			// Use the parent container, if it is available.

			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			StateMachineHasStates relElement = element as StateMachineHasStates;
			System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of StateMachineHasStates!");

			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relElement.StateMachine;
			if (sourceRolePlayer != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			} else {
				return string.Empty;
			}
		}
		#endregion

		#region Moniker Serialization
		/// <summary>
		/// Calculates the names that need to be serialized in order to resolve
		/// the moniker at a later time (e.g. name of the model and the name of its parent
		/// element).
		/// </summary>
		/// <param name="directory">Directory to get serializers from.</param>
		/// <param name="element">Element to Monikerize.</param>
		/// <returns>The string version of the moniker, to be used with Serializer.ResolveMoniker</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element) 
		{
			// A relationship does not provide its own qualifier.
			// Use the source role player, if it is available.

			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			StateMachineHasStates relElement = element as StateMachineHasStates;
			System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of StateMachineHasStates!");

			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relElement.StateMachine;
			if (sourceRolePlayer != null) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			} else {
				return string.Empty;
			}
		}
		#endregion

		#region Deserialize as proper xml
		/// <summary>
		/// State info: Does this serializer serialize the Id? False means no Id attribute will appear in the serialized XML.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// State info: Does this serializer use the fullform?
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
	}
	
	#endregion
}
#pragma warning restore 1591
