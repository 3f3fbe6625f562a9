namespace EvtaTro.ClassesLanguage
{ 
	
	/// <summary>
	/// Serializer class for ClassHasFields.
	/// </summary>
	public class ClassHasFieldsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// A dictionary that maps element tag to the corresponding (non-abstract) DomainClass. Initialized the first time it is needed.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// A dictionary that maps moniker tag to the corresponding DomainClass. Initialized the first time it is needed.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Constructs a ClassHasFieldsSerializer object.
		/// </summary>
		public ClassHasFieldsSerializer()
		{
		}

		/// <summary>
		/// Tag for the XML element.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "classHasFields";
			}
		}

		/// <summary>
		/// Tag for the Moniker element.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Attribute name for the Moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Reads the ClassHasFields properties and role players from serialized content.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to store properties being read.</param>
		/// <param name="reader">Reader for the content to be parsed.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Contract
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			#endregion

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if(!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					
					ReadTargetRolePlayer(serializationContext, element, reader);

					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// relationship element is empty.
					EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasFields");
				}
			}
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads ClassHasFields's target role player and links with the ClassHasFields.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to link target role player to.</param>
		/// <param name="reader">Reader for the content to be parsed.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Contract
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			#endregion
			
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(EvtaTro.ClassesLanguage.Field.DomainClassId);
			global::System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for Field!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				targetRolePlayer = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// Link to parent by setting RolePlayer
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId, targetRolePlayer);
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else
				{
					EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			if (targetRolePlayer == null)
			{
				// relationship element is empty.
				EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasFields");
			}
		}

		/// <summary>
		/// Reads the ClassHasFields properties from serialized content.
		/// Override to add custom read methods for attribute properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to store properties being read.</param>
		/// <param name="reader">Reader for the content to be parsed.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		/// <summary>
		/// Reads the ClassHasFields element and its children from serialized content.
		/// Override to add custom read methods for child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to store properties being read.</param>
		/// <param name="reader">Reader for the content to be parsed.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create an element instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="reader">Reader to read the instance information.</param>
		/// <returns>A ModelElement if the reader has a complete valid ClassHasFields element; otherwise, null.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Contract
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create an instance of an ClassHasFields derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="reader">Reader to read the instance information.</param>
		/// <returns>A ElementLink if the reader has a complete valid ClassHasFields element; otherwise, null.</returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Contract
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Tries to create an element instance. If it fails, null is returned.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="reader">Reader to read the instance information.</param>
		/// <returns>A ModelElement if the reader has a complete valid ClassHasFields element, or an instance of an ClassHasFields derived class; otherwise, null.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (!derivedTypesOnly && string.Compare(tag, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo elementClass = null;
					if (derivedClasses.TryGetValue(tag, out elementClass) && elementClass != null)
					{
						ClassHasFieldsSerializer serializerForDerived = serializationContext.Directory.GetSerializer(elementClass.Id) as ClassHasFieldsSerializer;
						global::System.Diagnostics.Debug.Assert(serializerForDerived != null, "Cannot find serializer for " + elementClass.Name + "!");
						element = serializerForDerived.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates a model element
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="reader">Reader that contains the model element.</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns>ModelElement representing the element in the xml.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
		return new EvtaTro.ClassesLanguage.ClassHasFields(partition, 
			Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EvtaTro.ClassesLanguage.ClassHasFields.ClassDomainRoleId),
			Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId)
		);
		}

		/// <summary>
		/// Constructs the lookup table for ClassHasFields derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory used to look for DomainClassInfo.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new System.Collections.Generic.Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo modelRootDomainClass = domainDataDirectory.GetDomainClass(EvtaTro.ClassesLanguage.ClassHasFields.DomainClassId);
			global::System.Diagnostics.Debug.Assert(modelRootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			global::System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerived = modelRootDomainClass.AllDescendants;
			if (allDerived != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerived)
				{
					global::System.Type derivedClassType = derivedClass.ImplementationClass;
					if (!derivedClassType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								global::System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">Moniker element to restore cross-references on.</param>
		/// <param name="reader">Reader for the content to be parsed.</param>
		/// <param name="sourceRolePlayer">RolePlayer source for the link.</param>
		/// <param name="relDomainClassId">Id for the DomainRelationship.</param>
		/// <param name="partition">Partition to create the Moniker in.</param>
		/// <returns>The created Moniker.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (string.Compare(tag, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo monikerClass = null;
					if (derivedClassMonikers.TryGetValue(tag, out monikerClass) && monikerClass != null)
					{
						ClassHasFieldsSerializer serializerForDerived = serializationContext.Directory.GetSerializer(monikerClass.Id) as ClassHasFieldsSerializer;
						global::System.Diagnostics.Debug.Assert(serializerForDerived != null, "Cannot find serializer for " + monikerClass.Name + "!");
						moniker = serializerForDerived.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an moniker instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="reader">reader to read the moniker information.</param>
		/// <param name="sourceRolePlayer">RolePlayer source for the link.</param>
		/// <param name="relDomainClassId">Id for the DomainRelationship.</param>
		/// <param name="partition">Partition to create the Moniker in.</param>
		/// <returns>The moniker read from the xml reader.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			throw new global::System.NotSupportedException();

		}

		/// <summary>
		/// Constructs the lookup table for ClassHasFields derived class monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory used to look for DomainClassInfo.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo modelRootDomainClass = domainDataDirectory.GetDomainClass(EvtaTro.ClassesLanguage.ClassHasFields.DomainClassId);
			global::System.Diagnostics.Debug.Assert(modelRootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerived = modelRootDomainClass.AllDescendants;
			if (allDerived != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerived)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							global::System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the moniker for the model element to the XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">The model element for which to write the moniker.</param>
		/// <param name="writer">XML writer being used to write out the model element moniker.</param>
		/// <param name="sourceRolePlayer">RolePlayer source for the link.</param>
		/// <param name="relSerializer">Serializer for this element's relationship.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassHasFields");
		}

		/// <summary>
		/// Writes the serialized form of the model element to the XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <param name="writer">XML writer being used to serialize the model element.</param>
		/// <param name="rootElementSettings">Settings to use if a root tag is generated for this element.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Write ClassHasFields element.
		/// Override to add custom write methods for ClassHasFields element.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialize content to.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{}
		/// <summary>
		/// Write inlined child element.
		/// Override to add custom write methods for inlined child element.
		/// </summary>
		/// <param name="serializationContext">Serialization context for error reporting.</param>
		/// <param name="element">ClassHasFields element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialize content to.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{}

		/// <summary>
		/// Calculates the fully-qualified name of the specified element.
		/// </summary>
		/// <param name="directory">Directory used to perform serializer lookups.</param>
		/// <param name="element">ModelElement instance to serialize.</param>
		/// <returns>A fully-qualified name of the element.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Contract
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			#endregion

			ClassHasFields relInst = element as ClassHasFields;
			global::System.Diagnostics.Debug.Assert(relInst != null, "Expecting an instance of ClassHasFields!");
			Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = relInst.Class;
			if (rolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Gets the fully-qualified name or ID of the specified element.
		/// </summary>
		/// <param name="directory">Directory used to perform serializer lookups.</param>
		/// <param name="element">ModelElement instance to serialize.</param>
		/// <returns>A fully-qualified name or ID.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Predicates 

			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			#endregion

			ClassHasFields relInst = element as ClassHasFields;
			global::System.Diagnostics.Debug.Assert(relInst != null, "Expecting an instance of ClassHasFields!");
			Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = relInst.Class;
			if (rolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// If true, then the element is serialized with its id.
		/// </summary>
		public override global::System.Boolean SerializesId
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// If true, the element is serialized with fully qualified names/id.
		/// </summary>
		public override global::System.Boolean UsesFullForm
		{
			get
			{
				return false;
			}
		}

	}
}
