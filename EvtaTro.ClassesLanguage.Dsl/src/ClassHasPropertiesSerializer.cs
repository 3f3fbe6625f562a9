using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;					// For CultureInfo class
using System.Diagnostics;					// For Debug class
using System.Collections.ObjectModel;		// For ReadOnlyCollection<T> class
using Microsoft.VisualStudio.Modeling;					// For various serialization classes and utilities

namespace EvtaTro.ClassesLanguage
{

	/// <summary>
	/// Serializer for DomainRelationshipXmlSerializer type: ClassHasProperties
	/// </summary>
	public class ClassHasPropertiesSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary/>
		public ClassHasPropertiesSerializer()
			: base()
		{
		}

		/// <summary>
		/// Returns the prefix used to group the serialized relationship for Class and Property.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "classHasProperties"; }
		}

		/// <summary>
		/// Returns the element name used to deserialize from a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Returns the name of the attribute used to serialize and deserialize the moniker when serializing as a child element.
		/// This applies only if the child deserializer implements IReferenceRelationshipTargetElementHandler interface.
		/// If this is not the case, then an empty string is returned
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Deserializes the DomainRelationshipXmlSerializer element: ClassHasProperties
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">DomainRelationship instance to populate with data from serialization stream.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					ReadTargetRolePlayer(serializationContext, element, reader);

					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasProperties");
				}
			}

			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads a target role player element for rel: ClassHasProperties
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">DomainRelationship instance to populate with data from serialization stream.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement roleInstance = null;

            DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
			Debug.Assert(childSerializer != null, "Cannot find serializer for Property!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				roleInstance = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (roleInstance != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ClassHasProperties.PropertyDomainRoleId, roleInstance);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(roleInstance.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + roleInstance.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, roleInstance, reader);
					break;
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			if (roleInstance == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasProperties");
			}
		}
		/// <summary>
		/// Reads properties from serialized attributes.
		/// This method should only use reader.MoveToAttribute. It is not meant for changing the position of the XmlReader.
		/// You should override this method if you want to customize reading of this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Instance of the DomainRelationship to populate the data with.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Read Child Elements
		/// Use this method to read child Elements if any that this relationship contains.
		/// You should override this method if you want to customize reading child Elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Instance of the DomainRelationship to populate the data with.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Creates an instance of type ClassHasProperties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		/// <param name="partition"> Partition to create the element in</param>
		/// <returns>New Element</returns> 
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates an instance of a type derived from ClassHasProperties, if the current XML element names one.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns>The newly created relationship.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
            ModelElement newElement = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    newElement = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Lazily construct derivedClasses table of all (non-abstract) derived Classes.
                    if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClasses != null);

                    DomainClassInfo derivedClass = null;
                    if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        ClassHasPropertiesSerializer custom = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassHasPropertiesSerializer;

                        Debug.Assert(custom != null, "Cannot find serializer for " + derivedClass.Name + "!");

                        newElement = custom.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return newElement;
		}
		
		/// <summary>
		/// Creates an instance of the EvtaTro.ClassesLanguage.ClassHasProperties
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		/// <param name="partition"> Partition to create the element in</param>
		/// <returns>New ElementLink</returns> 
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
	
            return new ClassHasProperties(partition, new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasProperties.ClassDomainRoleId),RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasProperties.PropertyDomainRoleId)			
			});
		}

		/// <summary>
		/// Construct the cache of all (non-abstract) derived class types ("shadow map").
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);

			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ClassHasProperties.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo subClass in allDescendants)
				{
					System.Type implementationType = subClass.ImplementationClass;
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(subClass.Id);
						if (derivedClassSerializer != null)
						{
							string derivedClassXmlName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmlName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(derivedClassXmlName));
								derivedClasses.Add(derivedClassXmlName, subClass);
							}
						}
					}
				}
			}
		}
		#region Monikeration

		/// <summary>
		/// Tries to create a moniker for the current XML element, using this serializer
		/// or the serializer of a derived class whose moniker tag matches.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XML Reader to look for moniker string from.</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Relationship domain class id</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns></returns>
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

			Moniker createdMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					createdMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Lazily construct derivedClassMonikers table of all derived Classes.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ClassHasPropertiesSerializer custom = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassHasPropertiesSerializer;

						Debug.Assert(custom != null, "Cannot find serializer for " + derivedClass.Name + "!");

						createdMoniker = custom.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return createdMoniker;
		}

		/// <summary>
		/// Creates an instance of Moniker.
		/// This relationship is not monikerized, so this is not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialization state information from.</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Relationship domain class id</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns></returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);

			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(ClassHasProperties.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo subClass in allDescendants)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (derivedClassSerializer != null)
					{
						string derivedClassMonikerName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerName));
							derivedClassMonikers.Add(derivedClassMonikerName, subClass);
						}
					}
				}
			}
		}
		#endregion // Monikeration
        /// <summary>
        ///Serialize the DomainRelationshipXmlSerializer element as a moniker: ClassHasProperties
        /// This relationship cannot be monikerized, so an error is reported through the serialization context.
        /// </summary>
        /// <param name="serializationContext">SerializationContext to use for reporting errors if any</param>
        /// <param name="element">ModelElement to write</param>
        /// <param name="writer">XmlWriter to write to</param>
        /// <param name="sourceRolePlayer">Deserialized role player</param>
        /// <param name="relSerializer">Relationship serializer</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassHasProperties");
		}

		/// <summary>
		/// Writes the DomainRelationshipXmlSerializer element: ClassHasProperties to XmlWriter.
		/// Writing this relationship directly is not supported.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use for reporting errors if any.</param>
		/// <param name="element">ModelElement to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Settings for the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Write properties as XML attributes.
		/// You should override this method to customize how the properties are serialized.
		/// </summary>
		/// <param name="serializationContext">serializationContext to use for reporting errors if any.</param>
		/// <param name="element">classesLanguageElement to write.</param>
		/// <param name="writer">XmlWriter that will be used to write the instance information.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Write element content (e.g. nested domain relationships).
		/// You should override this method to customize how the elements are serialized.
		/// </summary>
		/// <param name="serializationContext">serializationContext to use for reporting errors if any.</param>
		/// <param name="element">ClassHasProperties element to write.</param>
		/// <param name="writer">XmlWriter that will be used to write the instance information.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

		}

		/// <summary>
		/// Calculate a qualifier name for a potentially conflicting type name (i.e. the name as a key of a moniker string).
		/// The qualified name of the source Class element is used.
		/// </summary>
		/// <returns>Potentially qualified type</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ClassHasProperties ClassHasPropertiesInstance = element as ClassHasProperties;
			Debug.Assert(ClassHasPropertiesInstance != null, "Expecting an instance of ClassHasProperties!");

			ModelElement ClassElement = ClassHasPropertiesInstance.Class;
			if (ClassElement != null)
			{
	            DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(ClassElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + ClassElement.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, ClassElement);
	        
			}
			// Return empty string if role player/source element is not set.
			return string.Empty;
		}

		/// <summary>
		/// Calculate a moniker qualifier for a potentially conflicting type name.
		/// The moniker qualifier of the source Class element is used.
		/// </summary>
		/// <returns>Potentially qualified type</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ClassHasProperties ClassHasPropertiesInstance = element as ClassHasProperties;
			Debug.Assert(ClassHasPropertiesInstance != null, "Expecting an instance of ClassHasProperties!");

			ModelElement ClassElement = ClassHasPropertiesInstance.Class;
			if (ClassElement != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(ClassElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + ClassElement.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, ClassElement);
	
			}
			// Return empty string if role player/source element is not set.
			return string.Empty;
		}

		/// <summary>
		/// Returns true if this serializer serializes the Id of the domain element.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the full name of this relationship is needed when
		/// writing this relationship into Xml Element.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
	}
}
