namespace EvtaTro.ClassesLanguage
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	
	/// <summary>
	/// Serializer for the Inherited relationship.
	/// </summary>
	public class InheritedSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Gets the qualified name of this relationship instance in its XML format.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough()]
			get
			{
				return "inherited";
			}
		}
		
		/// <summary>
		/// Gets the name of the XML element that contains monikers for this instance.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough()]
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets the name of the XML attribute that contains the moniker identifying the source.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough()]
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Reads relationship specific information, if any, from the XML document. Also calls
		/// methods to read properties specified as elements, and related instance serializers
		/// to deserialize the related instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element corresponding to this instance.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance.</param>
		[DebuggerStepThrough()]
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(element == null));
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(!(reader == null));
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			// Read properties.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// Read the content of this element if it is not empty.
				// If it is an empty element, there is nothing to do.
				if (!reader.IsEmptyElement)
				{
					// Find the first child element of this DomainRelationship element.
					SerializationUtilities.SkipToFirstChild(reader);
					// Read all child elements of this DomainRelationship element.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					while ((!(serializationContext.Result.Failed 
								|| (reader.EOF 
								|| (reader.NodeType != XmlNodeType.Element)))))
					{
						this.ReadElements(serializationContext, element, reader);
						if ((!(serializationContext.Result.Failed 
									|| (reader.EOF 
									|| (reader.NodeType != XmlNodeType.Element)))))
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Inherited");
				}
			}
			// Skip past the end-tag of this EmbeddedElement element.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the target role played by the element being deserialized, represented as a
		/// moniker child element of this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element corresponding to this instance.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this model
		/// element instance.</param>
		[DebuggerStepThrough()]
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(element == null));
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(!(reader == null));
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			Moniker targetMoniker = null;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Type.DomainClassId);
			Debug.Assert(!(targetSerializer == null), "Cannot find serializer for Type!");
			while ((!(serializationContext.Result.Failed 
						|| (reader.EOF 
						|| (reader.NodeType != XmlNodeType.Element)))))
			{
				targetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Inherited)element).SourceType, Inherited.DomainClassId, element.Partition);
				if ((targetMoniker != null))
				{
					// Attach the moniker of the target role player and stop.
					DomainRoleInfo.SetRolePlayerMoniker((element as ElementLink), Inherited.TargetTypeDomainRoleId, targetMoniker);
					SerializationUtilities.Skip(reader);
					break;
				}
				ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if ((targetMoniker == null))
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Inherited");
			}
		}
		
		/// <summary>
		/// Reads attributes corresponding to properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element corresponding to this instance.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance.</param>
		/// <remarks>
		/// Do not read the embedded relationship end-tag.
		/// </remarks>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Reads properties serialized as elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element corresponding to this instance.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance.</param>
		/// <remarks>
		/// Do not read the embedded relationship end-tag.
		/// </remarks>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Creates the model element instance corresponding to the serialized XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance, ReadState==Interactive</param>
		/// <param name="partition">Partition in which to create the model element instance.</param>
		/// <returns>Model element instance, if created, null otherwise</returns>
		/// <devdoc>
		/// All implementations of this method must be conservative about parsing the XML. That is
		/// to say any test performed on the XML must not assert if it fails. If a test fails, it
		/// is enough to return null to indicate that an instance could not be created.
		/// </devdoc>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(reader == null));
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			Debug.Assert(!(partition == null));
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Creates the more specific model element instance corresponding to the serialized XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance, ReadState==Interactive</param>
		/// <param name="partition">Partition in which to create the model element instance.</param>
		/// <returns>Model element instance, if created, null otherwise</returns>
		/// <remarks>
		/// This method should return null if it does not know about this XML element.</remarks>
		/// <devdoc>
		/// All implementations of this method must be conservative about parsing the XML. That is
		/// to say any test performed on the XML must not assert if it fails. If a test fails, it
		/// is enough to return null to indicate that an instance could not be created.
		/// </devdoc>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(reader == null));
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			Debug.Assert(!(partition == null));
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}
			return (InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink);
		}
		
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement result = null;
			if ((!(serializationContext.Result.Failed 
						|| (reader.EOF 
						|| (reader.NodeType != XmlNodeType.Element)))))
			{
				string elementName = reader.LocalName;
				if (((derivedTypesOnly == false) 
							&& (string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)))
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if ((this.derivedClasses == null))
					{
						// construct table
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(!(this.derivedClasses == null));
					DomainClassInfo derivedClass = null;
					// look up in table
					if ((this.derivedClasses.TryGetValue(elementName, out derivedClass) 
								&& (derivedClass != null)))
					{
						// ok, found one.
						// obtain the serializer for this derived class.
						InheritedSerializer serializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as InheritedSerializer);
						Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", derivedClass.Name, "!"));
						// Create an instance of this derived class by invoking the serializer
						// for that class.
						result = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Creates the model element instance corresponding to the serialized XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the XML element that represents this
		/// model element instance, ReadState==Interactive</param>
		/// <param name="partition">Partition in which to create the model element instance.</param>
		/// <returns>Model element instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Inherited(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Inherited.SourceTypeDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Inherited.TargetTypeDomainRoleId));
		}
		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert((this.derivedClasses == null));
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// find all of the descendants of Inherited
			DomainClassInfo elementClassInfo = domainDataDirectory.GetDomainClass(Inherited.DomainClassId);
			Debug.Assert(!(elementClassInfo == null), "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = elementClassInfo.AllDescendants;
			if ((derivedClassInfos != null))
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// skip abstract classes
					System.Type derivedClassInstance = derivedClassInfo.ImplementationClass;
					if (!(derivedClassInstance.IsAbstract))
					{
						// obtain the serializer for this derived class and
						// skip classes that don't have a serializer
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if ((serializer != null))
						{
							string derivedElementName = serializer.XmlTagName;
							// create the mapping from element name to class info
							if (!(string.IsNullOrEmpty(derivedElementName)))
							{
								Debug.Assert(!(this.derivedClasses.ContainsKey(derivedElementName)));
								this.derivedClasses.Add(derivedElementName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Tries to create the moniker instance corresponding to the serialized moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the XML moniker element that represents
		/// this model element instance, ReadState==Interactive</param>
		/// <param name="sourceRolePlayer">Model element that is the source of the DomainRelationship
		/// for which this moniker is being deserialized.</param>
		/// <param name="relDomainClassId">Guid of the DomainRelationship that links the source and
		/// of the information encoded in this moniker.</param>
		/// <param name="partition">Partition in which to create the moniker instance.</param>
		/// <returns>Moniker instance, if created, null otherwise</returns>
		/// <remarks>
		/// This method should return null if it does not know about this XML moniker element.</remarks>
		/// <devdoc>
		/// All implementations of this method must be conservative about parsing the XML. That is
		/// to say any test performed on the XML must not assert if it fails. If a test fails, it
		/// is enough to return null to indicate that an instance could not be created.
		/// </devdoc>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(reader == null));
			if ((reader == null))
			{
				throw new System.ArgumentNullException("reader");
			}
			Debug.Assert(!(sourceRolePlayer == null));
			if ((sourceRolePlayer == null))
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(!(partition == null));
			if ((partition == null))
			{
				throw new System.ArgumentNullException("partition");
			}
			Moniker result = null;
			if ((!(serializationContext.Result.Failed 
						|| (reader.EOF 
						|| (reader.NodeType != XmlNodeType.Element)))))
			{
				string elementName = reader.LocalName;
				// try this element first
				if ((string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0))
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if ((this.derivedClassMonikers == null))
					{
						// construct table
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(!(this.derivedClassMonikers == null));
					DomainClassInfo derivedClass = null;
					// look up in table
					if ((this.derivedClassMonikers.TryGetValue(elementName, out derivedClass) 
								&& (derivedClass != null)))
					{
						// ok, found one.
						// obtain the serializer for this derived class.
						InheritedSerializer serializer = (serializationContext.Directory.GetSerializer(derivedClass.Id) as InheritedSerializer);
						Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", derivedClass.Name, "!"));
						// Create an instance of this derived class by invoking the serializer
						// for that class.
						result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Creates the moniker instance corresponding to the serialized XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned at the XML moniker element that represents
		/// this model element instance, ReadState==Interactive</param>
		/// <param name="sourceRolePlayer">Model element that is the source of the
		/// DomainRelationship for which this moniker is being deserialized.</param>
		/// <param name="relDomainClassId">Guid of the DomainRelationship that links the source and
		/// of the information encoded in this moniker.</param>
		/// <param name="partition">Partition in which to create the moniker instance.</param>
		/// <returns>Moniker instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert((this.derivedClassMonikers == null));
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// find all of the descendants of Inherited
			DomainClassInfo elementClassInfo = domainDataDirectory.GetDomainClass(Inherited.DomainClassId);
			Debug.Assert(!(elementClassInfo == null), "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = elementClassInfo.AllDescendants;
			if ((derivedClassInfos != null))
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// skip classes that don't have a serializer
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if ((serializer != null))
					{
						string derivedMonikerName = serializer.MonikerTagName;
						// create the mapping from element name to class info
						if (!(string.IsNullOrEmpty(derivedMonikerName)))
						{
							Debug.Assert(!(this.derivedClassMonikers.ContainsKey(derivedMonikerName)));
							this.derivedClassMonikers.Add(derivedMonikerName, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reports that this relationship cannot be written as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">DomainRelationship instance to be serialized.</param>
		/// <param name="writer">XmlWriter that is positioned at the right spot to output the
		/// moniker for this instance.</param>
		/// <param name="sourceRolePlayer">Model element that serves as the source of this
		/// relationship.</param>
		/// <param name="relSerializer">Serializer for the DomainRelationship that knows how
		/// to find this element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Inherited");
		}
		
		/// <summary>
		/// Writes the given model element instance as an XmlElement. Not supported for this
		/// relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to be serialized.</param>
		/// <param name="writer">XmlWriter that is in WriteState==Content and positioned at the
		/// place where this model element instance is to be serialized.</param>
		/// <param name="rootElementSettings">Root elements settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}
		
		/// <summary>
		/// Writes attributes corresponding to member properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to be serialized.</param>
		/// <param name="writer">XmlWriter that is positioned such that Attributes of this model
		/// element's XmlElement can be written out.</param>
		/// <remarks>For reference DomainRelationships, the writer must be positioned such that
		/// attributes for the DomainRelationship element can be written out.</remarks>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Writes XmlElements corresponding to member properties, if any and child model elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to be serialized.</param>
		/// <param name="writer">XmlWriter positioned just past the EndElement of this model
		/// element's XmlElement.
		/// </param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Calculates the element qualified name for this model element.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Model element instance whose element name is to be calculated.
		/// </param>
		/// <returns>Element qualified name</returns>
		/// <remarks>
		/// The name is that of the source role player, or empty when there is none.
		/// </remarks>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(!(directory == null));
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			Debug.Assert(!(element == null));
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			Inherited inherited = (element as Inherited);
			Debug.Assert(!(inherited == null), "Expecting an instance of Inherited!");
			Type sourceType = inherited.SourceType;
			if ((sourceType != null))
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceType.GetDomainClass().Id);
				Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", sourceType.GetDomainClass().Name, "!"));
				return serializer.CalculateQualifiedName(directory, sourceType);
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Returns the moniker qualifier for the given model element instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Model element instance whose element name is to be calculated.
		/// </param>
		/// <returns>Moniker qualifier corresponding to the model element instance.</returns>
		/// <remarks>
		/// The qualifier is that of the source role player, or empty when there is none.
		/// </remarks>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(!(directory == null));
			if ((directory == null))
			{
				throw new System.ArgumentNullException("directory");
			}
			Debug.Assert(!(element == null));
			if ((element == null))
			{
				throw new System.ArgumentNullException("element");
			}
			Inherited inherited = (element as Inherited);
			Debug.Assert(!(inherited == null), "Expecting an instance of Inherited!");
			Type sourceType = inherited.SourceType;
			if ((sourceType != null))
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceType.GetDomainClass().Id);
				Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", sourceType.GetDomainClass().Name, "!"));
				return serializer.GetMonikerQualifier(directory, sourceType);
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Calculates the moniker for the given src/dest elements. Used when a customized
		/// serializer needs to synthesize a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source element of the DomainRelationship.</param>
		/// <param name="domainClassId">The Id of the domain class to which the moniker should resolve.</param>
		/// <param name="monikerString">string of the target.</param>
		/// <param name="store">The store</param>
		/// <returns>Moniker corresponding to the newly established reference.</returns>
		/// <remarks>
		/// A moniker string that is not fully qualified is prefixed with the moniker qualifier
		/// of the source element.
		/// </remarks>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, System.Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(sourceElement == null));
			if ((sourceElement == null))
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			Debug.Assert((sourceElement is Type), "Expecting an instance of Type!");
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if ((string.IsNullOrEmpty(monikerString)))
			{
				throw new System.ArgumentNullException("monikerString");
			}
			Debug.Assert(!(store == null));
			if ((store == null))
			{
				throw new System.ArgumentNullException("store");
			}
			MonikerKey monikerKey = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new MonikerKey(monikerString, Inherited.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", sourceElement.GetDomainClass().Name, "!"));
				string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString), Inherited.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}
		
		/// <summary>
		/// Calculates the string that contains the target as an XML attribute value. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source element of the DomainRelationship.</param>
		/// <param name="targetElement">Target element of the DomainRelationship.</param>
		/// <returns>Serialized target model element</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(!(serializationContext == null));
			if ((serializationContext == null))
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(!(sourceElement == null));
			if ((sourceElement == null))
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			Debug.Assert((sourceElement is Type), "Expecting an instance of Type!");
			Debug.Assert(!(targetElement == null));
			if ((targetElement == null))
			{
				throw new System.ArgumentNullException("targetElement");
			}
			Debug.Assert((targetElement is Type), "Expecting an instance of Type!");
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", targetElement.GetDomainClass().Name, "!"));
			string qualifiedName = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string monikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if ((!(string.IsNullOrEmpty(monikerQualifier))))
			{
				serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(!(serializer == null), string.Concat("Cannot find serializer for ", sourceElement.GetDomainClass().Name, "!"));
				string sourceMonikerQualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if ((string.Compare(monikerQualifier, sourceMonikerQualifier, StringComparison.CurrentCulture) == 0))
				{
					Debug.Assert(qualifiedName.StartsWith(string.Concat(monikerQualifier, "/"), StringComparison.CurrentCulture));
					string serializedForm = qualifiedName.Substring((monikerQualifier.Length + 1));
					if ((!(SimpleMonikerResolver.IsFullyQualified(serializedForm))))
					{
						qualifiedName = serializedForm;
					}
				}
			}
			return qualifiedName;
		}
		
		/// <summary>
		/// Serializes the Id property of ModelElement
		/// </summary>
		/// <value><c>true</c> if serializer should serialize Id to XmlAttribute; <c>false</c>
		/// otherwise.</value>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// Override to tell the serialization infrastructure to use full form of the serializer.
		/// </summary>
		/// <value><c>true</c> if serializer should use full form of serialization;
		/// <c>false</c> otherwise.</value>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
	}
}
