using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// TypeSerializer serializes instances of Type and its derived classes.
	/// </summary>
	public class TypeSerializer : DomainClassXmlSerializer
	{
		#region Private Fields

		/// <summary>
		/// Lookup table from XML tag names to the derived classes of Type.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table from moniker tag names to the derived classes of Type.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private Fields

		#region Constructor

		/// <summary>
		/// Constructs a TypeSerializer.
		/// </summary>
		public TypeSerializer()
		{
		}
		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// This is the XML tag name used to serialize an instance of Type.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// This is the XML tag name used to serialize a monikerized instance of Type.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// This is the name of the XML attribute that stores the moniker of Type in a serialized monikerized instance.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion // Public Properties

		#region Non-generated Methods (Moniker, Read, Write, TryCreateInstance, TryCreateMonikerInstance, Directive methods, etc.)
		#region Read and helper methods

		#region Read
		/// <summary>
		/// Reads the content of an element and assigns the content into 
		/// the appropriate role, changes the value of some properties.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to be restored.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}
		#endregion //Read

		#region Read Helpers

		/// <summary>
		/// Deserializes the attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The ModelElement instance being deserialized.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type");

			// Read myElement's property attributes
			if (!serializationContext.Result.Failed)
			{
				string namespaceAttribute = reader.GetAttribute("namespace");
				if (namespaceAttribute != null)
				{
					// Convert the attribute string into the correct type
					string namespacePropertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(namespaceAttribute), out namespacePropertyValue))
					{
						// Assign it to the element
						myElement.Namespace = namespacePropertyValue;
					}
					else
					{
						// No need to log event here, it will be called from InVerifyContext
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(string), namespaceAttribute);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string accessModifierAttribute = reader.GetAttribute("accessModifier");
				if (accessModifierAttribute != null)
				{
					// Convert the attribute string into the correct type
					string accessModifierPropertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(accessModifierAttribute), out accessModifierPropertyValue))
					{
						// Assign it to the element
						myElement.AccessModifier = accessModifierPropertyValue;
					}
					else
					{
						// No need to log event here, it will be called from InVerifyContext
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "accessModifier", typeof(string), accessModifierAttribute);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string nameAttribute = reader.GetAttribute("name");
				if (nameAttribute != null)
				{
					// Convert the attribute string into the correct type
					string namePropertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(nameAttribute), out namePropertyValue))
					{
						// Assign it to the element
						myElement.Name = namePropertyValue;
					}
					else
					{
						// No need to log event here, it will be called from InVerifyContext
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), nameAttribute);
					}
				}
			}
		}

		/// <summary>
		/// Deserializes the child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The ModelElement instance being deserialized.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Read child elements.
			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type!");

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, myElement, reader);
		}

		/// <summary>
		/// Deserializes the child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The modelElement being deserialized.</param>
		/// <param name="reader">The xml reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, Type element, XmlReader reader)
		{
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)
				return;

			// Navigate properties
			if (string.Compare(reader.LocalName, "baseTypes", StringComparison.CurrentCulture) == 0)
			{
				// Move to Content
				if (reader.IsEmptyElement)
				{
					SerializationUtilities.Skip(reader);
				}
				else
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// Read Child Instances
					ReadInheritedInstances(serializationContext, element, reader);

					// Navigate to End Element.
					SerializationUtilities.Skip(reader);
				}
			}
		}

		/// <summary>
		/// For each relationship instance, calls its custom serializer (if one exists) or the default 
		/// deserialization method.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The ModelElement instance being deserialized.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		private static void ReadInheritedInstances(SerializationContext serializationContext, Type element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer typeSerializer = serializationContext.Directory.GetSerializer(Type.DomainClassId);
				Debug.Assert(typeSerializer != null, "Cannot find serializer for Type!");

				Moniker moniker = typeSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Inherited.DomainClassId, element.Partition);
				if (moniker != null)
				{
					new Inherited(element.Partition, new RoleAssignment(Inherited.SourceTypeDomainRoleId, element), new RoleAssignment(Inherited.TargetTypeDomainRoleId, moniker));

					// Don't call ReadContent if this is a short-form element.
					SerializationUtilities.Skip(reader);
					continue;
				}

				System.Type inheritedTypeClass = typeof(Inherited);
				DomainRelationshipXmlSerializer inheritedSerializer = serializationContext.Directory.GetSerializer(Inherited.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(inheritedSerializer != null, "Cannot find serializer for Inherited!");

				Inherited inherited = ((DomainClassXmlSerializer)inheritedSerializer).TryCreateInstance(serializationContext, reader, element.Partition) as Inherited;
				if (inherited != null)
				{
					if (inherited.GetType() == inheritedTypeClass)
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Inherited));
					}
					//<DEFAULT_DESERIALIZATION>
					DomainRoleInfo.SetRolePlayer(inherited, Inherited.SourceTypeDomainRoleId, element);

					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(inherited.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + inherited.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, inherited, reader);
					//</DEFAULT_DESERIALIZATION>
				}
				else
				{
					// Make sure to skip this node, even if no one can consume it.
					SerializationUtilities.Skip(reader);
				}
			}
		}
		#endregion //Read Helpers
		#endregion //Read and Read helper methods

		#region TryCreateInstance, CreateInstance and helper methods

		/// <summary>
		/// This methods look at the given element and determines whether this DomainClassXmlSerializer can handle this particular instance of the DomainClass.
		/// If so, it reads it and creates the instance to return.
		/// If not, it returns null.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		/// <param name="partition">The partition in which the xml will be created.</param>
		/// <returns>If this serializer can read it, then the model element being deserialized. Otherwise, null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			ModelElement newElement = null;

			// Peek at the current element to determine which derived class of Type it is an instance of.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Create a lookup table, if it hasn't been created already, that
				// will efficiently determine the exact derived class represented
				// by an XmlElement.
				string nodeName = reader.LocalName;
				if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(derivedClasses != null);
				DomainClassInfo derivedClass = null;
				if (derivedClasses.TryGetValue(nodeName, out derivedClass) && derivedClass != null)
				{
					TypeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TypeSerializer;
					Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

					newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}

			return newElement;
		}
		/// <summary>
		/// Is a domain class serializer does not simply restore standard properties and default domain relationships, should define an override to handle the actual construction.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		/// <param name="partition">The partition in which the xml will be created.</param>
		/// <returns>The model element being deserialized.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Construct derivedClasses hash table object for Type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Since every possible derived class must inherit from this one
			// we can get the derived class information directly from 
			// domainDataDirectory.
			DomainClassInfo root = domainDataDirectory.GetDomainClass(Type.DomainClassId);
			Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = root.AllDescendants;
			if (descendants != null)
			{
				foreach(DomainClassInfo derivedClass in descendants)
				{
					System.Type implementationClass = derivedClass.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (elementSerializer != null)
						{
							String xmlTagName = elementSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion //TryCreateInstance, CreateInstance and helper methods
		#region TryCreateMonikerInstance, CreateMonikerInstance and helper methods

		/// <summary>
		/// Tries to create the target RolePlayer using the passed in XmlReader.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		/// <param name="sourceRolePlayer">The parent of the moniker.</param>
		/// <param name="relDomainClassId">The id of the relationship containing the moniker.</param>
		/// <param name="partition">The partition in which the target should be contained.</param>
		/// <returns>If successful, the newly created target of the moniker. Otherwise, null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Moniker monikerInstance = null;

			// Peek at the current element to determine which derived class of Type it represents a moniker for.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Create a lookup table, if it hasn't been created already, that
				// will efficiently determine the exact derived class represented
				// by an XmlElement.
				string nodeName = reader.LocalName;
				if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo derivedClass = null;
				if (derivedClassMonikers.TryGetValue(nodeName, out derivedClass) && derivedClass != null)
				{
					TypeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TypeSerializer;
					Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                    monikerInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return monikerInstance;
		}

		/// <summary>
		/// If a domain class serializer does not simply create a monikerInstance of the base domain class, it should define an override.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">An XmlReader instance positioned with the current node being the XML element that contains the content of the element (unless IsCustom is true).</param>
		/// <param name="sourceRolePlayer">The parent element.</param>
		/// <param name="relDomainClassId">The id of the relationship containing the moniker.</param>
		/// <param name="partition">The partition in which the target should be contained.</param>
		/// <returns>If successful, the newly created target of the moniker. Otherwise, null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
            throw new System.NotSupportedException();
		}

		/// <summary>
		/// Construct derivedClasses hash table object for Type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

			// Since every possible derived class must inherit from this one
			// we can get the derived class information directly from 
			// domainDataDirectory.
			DomainClassInfo root = domainDataDirectory.GetDomainClass(Type.DomainClassId);
			Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = root.AllDescendants;
			if (derivedClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						String xmlTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlTagName));
							this.derivedClassMonikers.Add(xmlTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region Write and helper methods

		/// <summary>
		/// Serializes moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The target of the moniker.</param>
		/// <param name="writer">The XmlWriter used to write out the instance.</param>
		/// <param name="sourceRolePlayer">The element serving as the parent of the moniker.</param>
		/// <param name="relSerializer">The XML serializer for the moniker.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Type");
		}

		/// <summary>
		/// Serializes the instance.
		/// </summary>
		/// <param name="serializationContext">The context.</param>
		/// <param name="element">The element to be written out.</param>
		/// <param name="writer">An XmlWriter instance positioned such that a new element can be written immediately within the context of the current element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Serializes attributes for element properties.
		/// </summary>
		/// <param name="serializationContext">The context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter instance positioned such that a new element can be written immediately within the context of the current element.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type");

			// Write myElement properties.
			if (!serializationContext.Result.Failed)
			{
				String namespaceValue = myElement.Namespace;
				if (!serializationContext.Result.Failed)
				{
					if (namespaceValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(namespaceValue, "Namespace") != 0))
					{
						writer.WriteAttributeString("namespace", namespaceValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				String accessModifierValue = myElement.AccessModifier;
				if (!serializationContext.Result.Failed)
				{
					if (accessModifierValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(accessModifierValue, "internal") != 0))
					{
						writer.WriteAttributeString("accessModifier", accessModifierValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				String nameValue = myElement.Name;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(nameValue))
						writer.WriteAttributeString("name", nameValue);
				}
			}
		}

		/// <summary>
		/// Serializes nested elements for element properties and relationships.
		/// </summary>
		/// <param name="serializationContext">The context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter instance positioned such that a new element can be written immediately within the context of the current element.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Write element's child elements.
			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type!");

			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, myElement, writer);
		}
	
		/// <summary>
		/// Serializes component elements -- nested elements for child model element instances.
		/// </summary>
		/// <param name="serializationContext">The context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter instance positioned such that a new element can be written immediately within the context of the current element.</param>
		private static void WriteChildElements(SerializationContext serializationContext, Type element, XmlWriter writer)
		{
			// Get all inherited Instances.
			System.Collections.ObjectModel.ReadOnlyCollection<Inherited> inheritedInstances = Inherited.GetLinksToBaseTypes(element);
			if (!serializationContext.Result.Failed && inheritedInstances.Count > 0)
			{
				// Retrieve the relationship serializer.
				DomainRelationshipXmlSerializer inheritedSerializer = serializationContext.Directory.GetSerializer(Inherited.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(inheritedSerializer != null, "Cannot find serializer for Inherited!");

				writer.WriteStartElement("baseTypes");
				System.Type inheritedTypeClass = typeof(Inherited);
				foreach (Inherited inheritedObject in inheritedInstances)
				{
					if (serializationContext.Result.Failed)
						break;

					if (inheritedObject.GetType() != inheritedTypeClass)
					{
						// Write out the relationship with a custom serializer
						// Get serialization behavior for element.
						DomainClassXmlSerializer behavior = serializationContext.Directory.GetSerializer(inheritedObject.GetDomainClass().Id);
						Debug.Assert(behavior != null, "Cannot find serializer for " + inheritedObject.GetDomainClass().Name + "!");

						// Serialize custom derivation instance.
						behavior.Write(serializationContext, inheritedObject, writer);
					}
					else
					{
						ModelElement targetRolePlayer = inheritedObject.TargetType;

						// Write out target as a moniker
						// Get serialization behavior for Element.
						DomainClassXmlSerializer targetTypeSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
						Debug.Assert(targetTypeSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");

						// Serialize component as moniker instance
						targetTypeSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, element, inheritedSerializer);
					}
				}
				writer.WriteEndElement();
			}
		}
		#endregion //Write and helper methods

		#region Qualified name resolution and calculation methods

		/// <summary>
		/// if the model element has a qualifier (e.g. a reference to a class in a different model) then this method
		/// should be overridden to return that qualifier as a string
		/// </summary>
		/// <param name="directory">Directory of serializers for calculation of the GetMonikerQualifier of nested elements.</param>
		/// <param name="element">Element.</param>
		/// <returns>A string literal for the model identifier element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type!");

			Microsoft.VisualStudio.Modeling.ModelElement targetElement = myElement.ClassesModel;
			if (targetElement != null)
			{
				DomainClassXmlSerializer targetSerializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return targetSerializer.CalculateQualifiedName(directory, targetElement);
			}

			// cannot find target correspondent type so return an empty string
			return string.Empty;
		}

		/// <summary>
		/// if the model element has a qualifier (e.g. a reference to a class in a different model) then this method
		/// should be overridden to return that qualifier as a string
		/// </summary>
		/// <param name="directory">Directory of serializers for calculation of the GetMonikerQualifier of nested elements.</param>
		/// <param name="element">Element.</param>
		/// <returns>A string literal for the model identifier element.</returns>
		public override String GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			Type myElement = element as Type;
			Debug.Assert(myElement != null, "Expecting an instance of Type!");

			Microsoft.VisualStudio.Modeling.ModelElement targetElement = myElement.ClassesModel;
			if (targetElement != null)
			{
				DomainClassXmlSerializer targetSerializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return targetSerializer.GetMonikerQualifier(directory, targetElement);
			}

			// cannot find target so return the string empty.
			return string.Empty;
		}
		#endregion //Qualified name resolution and calculation methods

		#region Custom serialization methods
		#endregion //Custom serialization methods

		#region Proeprty setter non-generated user defined validation methods
		#endregion //Proeprty setter non-generated user defined validation methods

		#endregion // Non-generated Methods (Moniker, Read, Write, TryCreateInstance, TryCreateMonikerInstance, Directive methods, etc.)
	}
}
