#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	#region InterfaceHasMethods DomainRelationship Serializer
	/// <summary>
	/// InterfaceHasMethods Serializer Provider, which allows for the deserialization of specialized data.
	/// </summary>
	public class InterfaceHasMethodsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Member Variables

		// Cached mapping from XmlTag strings to DomainClassInfo instances.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		// Cached mapping from Moniker tags to DomainClassInfo instances.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion
		#region Constructors etc.
		/// <summary>
		/// InterfaceHasMethods Serializer Provider constructor
		/// </summary>
		public InterfaceHasMethodsSerializer()
		{
			// No constructor code generated.
		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Gets the Xml tag name for <see cref="T:EvtaTro.ClassesLanguage.InterfaceHasMethods"/> instances.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "interfaceHasMethods"; }
		}

		/// <summary>
		/// Gets the Moniker tag name for <see cref="T:EvtaTro.ClassesLanguage.InterfaceHasMethods"/> instances.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the name of the Moniker tag's '<see cref="P:MonikerAttributeName"/>' attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region Public Read Methods

		/// <summary>
		/// Read an InterfaceHasMethods instance from the specified XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to read or null if the instance should be created from the serialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Check preconditions
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			#endregion

			#region Read properties
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read TargetRolePlayer child elements
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Read any other child elements
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InterfaceHasMethods");
				}
			}
			#endregion
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the TargetRolePlayer association end.
		/// </summary>
		/// <remarks>If there are more than one participants for a given end, the first one wins.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance element to read or null if the
		/// instance should be created from the serialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Check preconditions
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			#endregion
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer;
			Microsoft.VisualStudio.Modeling.ModelElement e = null;
			rolePlayerSerializer = serializationContext.Directory.GetSerializer(EvtaTro.ClassesLanguage.Method.DomainClassId);
			System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for Method!");
			
			// Read elements
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				e = rolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (e != null)
				{
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, InterfaceHasMethods.MethodDomainRoleId, e);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer2 = serializationContext.Directory.GetSerializer(e.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(rolePlayerSerializer2 != null, "Cannot find serializer for " + e.GetDomainClass().Name + "!");
					rolePlayerSerializer2.Read(serializationContext, e, reader);
					break;
				}
				else
				{
					#region Skip invalid element
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					#endregion
				}
			}
			// Dangling relationship, skip it
			if (e == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InterfaceHasMethods");
			}
		}

		/// <summary>
		/// Reads all properties in the XmlReader's current node. Properties may be provided in attributes or child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to read or null if the instance should be created from the serialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Reads all non-property elements in the XmlReader's current node.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to read or null if the instance should be created from the serialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// No element list branches to read

		}

		#endregion

		#region Public TryCreateInstance Methods

		/// <summary>
		/// Create an instance of the InterfaceHasMethods class if the current XmlReader's node is a XmlTag element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Element partition to create the element in.</param>
		/// <returns>A new instance of the InterfaceHasMethods class if the current XmlReader's node is a XmlTag element, otherwise null.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check preconditions
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Create an instance of the InterfaceHasMethods class or a class derived from the InterfaceHasMethods class
		/// if the current XmlReader's node is a XmlTag element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Element partition to create the element in.</param>
		/// <returns>A new instance of the InterfaceHasMethods class or a class derived from the InterfaceHasMethods class
		/// if the current XmlReader's node is a XmlTag element, otherwise null.</returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check preconditions
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				// Check that the element has an appropriate name and namespace
				string elementName = reader.LocalName;
				if (!derivedTypesOnly && string.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
					element = CreateInstance(serializationContext, reader, partition);
				else
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						InterfaceHasMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceHasMethodsSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		#endregion

		#region Public CreateInstance Methods

		/// <summary>
		/// Create an instance of the InterfaceHasMethods class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Element partition to create the element in.</param>
		/// <returns>A new instance of the InterfaceHasMethods class.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			Microsoft.VisualStudio.Modeling.RoleAssignment[] initialRoleAssignments;
			{
				initialRoleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[2];
					initialRoleAssignments[0] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EvtaTro.ClassesLanguage.InterfaceHasMethods.InterfaceDomainRoleId);
					initialRoleAssignments[1] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId);
				
			}
			return new EvtaTro.ClassesLanguage.InterfaceHasMethods(partition, initialRoleAssignments);
		}
		/// <summary>
		/// Constructs the derivedClasses dictionary, which maps
		/// XmlTags that can be processed by this serializer to instances
		/// of DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// domainDataDirectory cannot be null since it is used in the construction of this class' precondition logic
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(EvtaTro.ClassesLanguage.InterfaceHasMethods.DomainClassId);
			System.Diagnostics.Debug.Assert(baseClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassList = baseClass.AllDescendants;
			if (derivedClassList != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClassList)
				{
					System.Type derivedType = derivedClass.ImplementationClass;
					// Skip abstract classes, since they can't have instances to deserialize
					if (!derivedType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null)
						{
							// Add xml tag and DomainClassInfo mapping. 
							string xmlTag = derivedSerializer.XmlTagName;
							if (!(string.IsNullOrEmpty(xmlTag)))
							{
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTag));
								derivedClasses.Add(xmlTag, derivedClass);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Public TryCreateMonikerInstance Methods

		/// <summary>
		/// Uses Moniker information to resolve a relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">Instance of source RolePlayer for moniker resolution.</param>
		/// <param name="relDomainClassId">Id of the relationship's domain class.  In deserialization
		/// scenarios this allows the relationship to be resolved by checking if the relationship
		/// currently exists.</param>
		/// <param name="partition">Element partition to create the element in.</param>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check preconditions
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
			#endregion
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				// Check that the element has an appropriate name and namespace
				string elementName = reader.LocalName;
				if (string.Compare(elementName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						InterfaceHasMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceHasMethodsSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Uses Moniker information to resolve a relationship (not currently supported).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">Instance of source RolePlayer for moniker resolution.</param>
		/// <param name="relDomainClassId">Id of the relationship's domain class.  In deserialization
		/// scenarios this allows the relationship to be resolved by checking if the relationship
		/// currently exists.</param>
		/// <param name="partition">Element partition to create the element in.</param>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// It looks like you are not currently using the Moniker XML tag for serializing this class.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the derivedClassMonikers dictionary, which maps
		/// Moniker tags that can be processed by this serializer to instances
        /// of DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// domainDataDirectory cannot be null since it is used in the construction of this class' precondition logic
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(EvtaTro.ClassesLanguage.InterfaceHasMethods.DomainClassId);
			System.Diagnostics.Debug.Assert(baseClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassList = baseClass.AllDescendants;
			if (derivedClassList != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClassList)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						// Add xml tag and DomainClassInfo mapping. 
						string monikerTag = derivedSerializer.MonikerTagName;
						if (!(string.IsNullOrEmpty(monikerTag)))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
							derivedClassMonikers.Add(monikerTag, derivedClass);
						}
					}
				}
			}
		}

		#endregion

		#region Public WriteMoniker Methods
		/// <summary>
		/// Write a Moniker for an InterfaceHasMethods instance to the specified XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to write Moniker information for.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">ModelElement that acts as source for InterfaceHasMethods element.</param>
		/// <param name="relSerializer">The relationship serializer that is calling WriteMoniker</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// It looks like you are not currently using the Moniker XML tag for serializing this class.
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InterfaceHasMethods");
		}
		#endregion

		#region Public Write Methods

		/// <summary>
		/// Write an InterfaceHasMethods instance to the specified xml file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to write.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Root element settings containing custom namespace settings, etc.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writing is not supported.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes all properties of an existing InterfaceHasMethods instance to the XmlWriter as either elements or attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to write.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes all elements of an existing InterfaceHasMethods instance to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">InterfaceHasMethods instance to write.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// No element list branches to write

		}
		#endregion
		#region Public Calculate Methods
		/// <summary>
		/// Given an element of this class, return the ReferenceID
		/// that indicates the element in the serialized output.
		/// The QualifiedName for a InterfaceHasMethods instance uses the QualifiedName
		/// of traversed parent elements and an element-specific
		/// ID if it exists.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check precondition
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			#endregion
			EvtaTro.ClassesLanguage.InterfaceHasMethods instance = element as EvtaTro.ClassesLanguage.InterfaceHasMethods;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of InterfaceHasMethods!");
			// Get moniker of target.
			EvtaTro.ClassesLanguage.Interface targetInstance = instance.Interface;
			if (targetInstance != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(targetInstance.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + targetInstance.GetDomainClass().Name + "!");
				return parentSerializer.CalculateQualifiedName(directory, targetInstance);
			}
			return string.Empty;
		}

		/// <summary>
		/// Given an element of this class, return the ReferenceID
		/// that indicates the Moniker in the serialized output.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check precondition
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			#endregion
			EvtaTro.ClassesLanguage.InterfaceHasMethods instance = element as EvtaTro.ClassesLanguage.InterfaceHasMethods;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of InterfaceHasMethods!");
			// Get moniker of target.
			EvtaTro.ClassesLanguage.Interface targetInstance = instance.Interface;
			if (targetInstance != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(targetInstance.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + targetInstance.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, targetInstance);
			}
			return string.Empty;
		}
		#endregion
        #region Public Serializer Properties

        /// <summary>
        /// Gets a value the serializer to serialize element ids
        /// </summary>
        /// <value>false</value>
        public override bool SerializesId
        {
            get {return false;}
        }


        /// <summary>
        /// Gets a value indicating whether the serializer uses
        /// full form id references.
        /// Full form id references include domain class name as a prefix.
        /// This typed serializer is already 
        /// specific to the domain class, so full form is not needed.
        /// </summary>
        /// <value>false</value>
        public override bool UsesFullForm
        {
            get { return false; }
        }
        #endregion
	}
	#endregion
}
