using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using System.Xml;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling.Immutability;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Serializer for the Composition relationship.
	/// </summary>
	public class CompositionSerializer : DomainRelationshipXmlSerializer
	{
		#region Member Variables
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// CompositionSerializer Constructor
		/// </summary>
		public CompositionSerializer()
		{
		}
		#endregion // Constructor

		#region Service methods

		#region Overrides of DomainRelationshipXmlSerializer.

		/// <summary>
		/// Gets the tag name of the xml element for the serialized DomainRelationship's Xml.
		/// It is used to map the xml element to the instance of the DomainRelationshipInfo being deserialized
		/// (in the case of deserialization) and to named the xml element corresponding to the
		/// DomainRelationship instance being serialized (in case of serialization).
		/// </summary>
		/// <value>The name of the element.</value>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "composition";
			}
		}

		/// <summary>
		/// Gets the name of the tag name of the Xml Node for the Moniker to a Link Relationship.
		/// It could be used for finding the Link Relationship from the Moniker. If empty then it is an indication that
		/// Monikers are not supported for targeting this DomainRelationship.
		/// </summary>
		/// <value>The name of the tag name.</value>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the attribute name corresponding to the Moniker of a link Relationship.
		/// A link relationship which could be referred using a Moniker must have a moniker associated with it.
		/// </summary>
		/// <value>The name of the attribute.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads all attributes and elements associated with an instance of Composition
		/// and sets the properties on this instance appropriately from the StreamReader streamReader.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="element"> The instance of Composition on which properties are set.</param>
		/// <param name="reader">XmlReader to deserialize Composition from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Skip some whitespace and check for the presence of the role player element. 
						SerializationUtilities.SkipToFirstChild(reader);
						this.ReadTargetRolePlayer(serializationContext, element, reader);
					
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ObjectsLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Composition");
				}
			}
			//Skip in case of errors. In other cases all elements have been consumed
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player element under the DomainRelationship element. All role player has moniker in the xml format and the
		/// serializer must perform the wiring 
		/// (via DomainRoleInfo.SetRolePlayerMoniker(ElementLink, DomainRoleInfo, Moniker) of the Moniker on the DomainRelationshipInstance.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="element">The DomainRelationship instance to which the role player needs to be assigned.</param>
		/// <param name="reader">The instance of the XmlReader to deserialize.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Role Players
			Moniker targetRolePlayerMoniker = null;
			DomainClassXmlSerializer targetRolePlayerObjectSerializer = serializationContext.Directory.GetSerializer(Object.DomainClassId);
			Debug.Assert(targetRolePlayerObjectSerializer != null, "Cannot find serializer for Object!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				targetRolePlayerMoniker = targetRolePlayerObjectSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Composition)(element)).SourceObject, Composition.DomainClassId, element.Partition);
				if (targetRolePlayerMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Composition.TargetObjectDomainRoleId, targetRolePlayerMoniker);
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			if (targetRolePlayerMoniker == null)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Composition");
			}
		}

		/// <summary>
		/// Reads all the custom attributes of the element and sets the values appropriately on the instance of the DomainClass
		/// the serialized element represents 
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="element">The instance of DomainClass on which values are set.</param>
		/// <param name="reader">The xml reader used to deserialize the element from the xml file.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(element is Composition, "Expecting an instance of Composition");
			Composition modelElement = element as Composition;

			if (!serializationContext.Result.Failed)
			{
				// Simple properties
				string valueFromXml;

				// Read MemberName
				valueFromXml = reader.GetAttribute("memberName");
				if (valueFromXml != null)
				{
					string newValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(valueFromXml), out newValue))
					{
						modelElement.MemberName = newValue;
					}
					else
					{
						ObjectsLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "memberName", typeof(string), valueFromXml);
					}

				}
			}
		}
		/// <summary>
		/// Reads all the custom elements
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="element">The instance of DomainClass on which values are set.</param>
		/// <param name="reader">The xml reader used to deserialize the element from the xml file.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Creates and returns an instance of the DomainClass which can be deserialized from the instance of Xml
		/// referred to by the given XmlReader. 
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">XmlReader pointing at the Xml element</param>
		/// <param name="partition">The partition in which the ModelElement instance needs to be created.</param>
		/// <returns>An instance of ModelElement(DomainClass).</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Method that creates an instance of the derived ModelElement(DomainClass) given the XmlReader pointing at the
		/// element Xml tag and the embedding element to which it belongs. Called only when the derived DomainClass needs
		/// to be created.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">XmlReader pointing at the Xml element</param>
		/// <param name="partition">The partition in which the ModelElement instance needs to be created.</param>
		/// <returns>An instance of the derived DomainClass</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Method that examines and validates the xml tag and creates the appropriate type of ModelElement of the derived type.
		/// Takes an argument which identifies whether to treat the Xml tag as the base type or check whether some derived type
		/// should be created instead.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">XmlReader pointing at the Xml element</param>
		/// <param name="partition">The partition in which the ModelElement instance needs to be created.</param>
		/// <param name="derivedTypesOnly">If true then the xml tag is examined and a new instance of the derived class is returned, else
		/// new instance of the DomainClass is returned only if the xml tag represents the base type.</param>
		/// <returns>An instance of DomainClass which is created.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (!derivedTypesOnly && string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Return instance of base clase
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check if there are any derived classes which needs to be instantiated. 
					if (derivedClasses == null) this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo domainClass = null;
					// Special handling to ensure that we do not keep adding new tags in every object
					if (derivedClasses.TryGetValue(tagName, out domainClass) && domainClass != null)
					{
						CompositionSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CompositionSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");

						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Default instantiation pattern is used to create the ModelElement instances. Any Custom creation logic can be injected here.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">Xml Reader</param>
		/// <param name="partition">The partition in which this is to be created</param>
		/// <returns>The newly created element</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Composition(partition, RoleAssignment.CreatePlaceholderRoleAssignment(Composition.SourceObjectDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Composition.TargetObjectDomainRoleId));
		}

		/// <summary>Builds the table keeping track of derived classes and the xml tags associated with them</summary>
		/// <param name="serializationContext">Serialization context on which to perform this function.</param>
		/// <param name="domainDataDirectory">Domain data directory to look up the class hierarchy info</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo info = domainDataDirectory.GetDomainClass(Composition.DomainClassId);
			Debug.Assert(info != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedFrom = info.AllDescendants;
			if (derivedFrom != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedFrom)
				{
					Type derivedClass = derivedClassInfo.ImplementationClass;
					if (!derivedClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								Debug.Assert(!derivedClasses.ContainsKey(xmlTag));
								derivedClasses.Add(xmlTag, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Method called to read a moniker from the embedded containment xml element. This is done by some containment relationship serializer
		/// reads and creates the instance of the moniker.
		/// </summary>
		/// <remarks>
		/// This method should look at the xmltag of the monikers and return the appropriate instance of the Moniker.
		/// </remarks>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">The instance of the XmlReader to deserialize.</param>
		/// <param name="sourceRolePlayer">The elementink which is about to be created to which this baggage needs to be injected.</param>
		/// <param name="relDomainClassId">The Id of the Link Relationship associated with the Link</param>
		/// <param name="partition">The partition in which the ModelElement instance needs to be created.</param>
		/// <returns>
		/// If successful the moniker created is returned, else null.
		/// </returns>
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

			Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Return instance of base clase
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check if there are any derived classes which needs to be instantiated.
					if (derivedClassMonikers == null) this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo domainClass = null;
					// Special handling to ensure that we do not keep adding new tags in every object
					if (derivedClassMonikers.TryGetValue(tagName, out domainClass) && domainClass != null)
					{
						CompositionSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CompositionSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");

						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create and return an instance of the Moniker encapsulated within the xmlReader. This method is called only if the monikerTagname is specified
		/// for the xmltag represented by the partitionId/Id.
		/// Monikers are not supported for this relationship.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="reader">XmlReader pointing at the instance of the XmlMoniker serialized</param>
		/// <param name="sourceRolePlayer"></param>
		/// <param name="relDomainClassId">The Id of the Link Relationship associated with the Link</param>
		/// <param name="partition">The partition in which the ModelElement instance needs to be created.</param>
		/// <returns>
		/// If successful an newly created instance of moniker else null.
		/// </returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>Builds the table keeping track of derived classes and the xml tags associated with them</summary>
		/// <param name="serializationContext">Serialization context on which to perform this function.</param>
		/// <param name="domainDataDirectory">Domain data directory to look up the class hierarchy info</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo info = domainDataDirectory.GetDomainClass(Composition.DomainClassId);
			Debug.Assert(info != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedFrom = info.AllDescendants;
			if (derivedFrom != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedFrom)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string xmlTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(xmlTag));
							derivedClassMonikers.Add(xmlTag, derivedClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes the Moniker of the given element into the xml element referred to by the XmlWriter instance.
		/// Method usually called by some other serializer when serializing a SourceDomainRole or TargetDomainRole in a containment relationship.
		/// </summary>
		/// <param name="serializationContext">The context for the serialization process.</param>
		/// <param name="element">ModelElement instance whose moniker needs to be written</param>
		/// <param name="writer">An XmlWriter instance which is positioned at the xml element where this moniker needs to be written.</param>
		/// <param name="sourceRolePlayer">Source Role Player of the ElementLink containing this Moniker</param>
		/// <param name="relSerializer">Serializer instance of the ElementLink</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ObjectsLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Composition");
		}
		/// <summary>
		/// Write out a new instance of Xml String which serializes instance of Composition element.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the serialization process that can be passed on to a recursive method call</param>
		/// <param name="element">The instance of Composition element that needs to serialized into Xml form (String)</param>
		/// <param name="writer">XmlWriter pointing to the location where the xml needs to be written into.</param>
		/// <param name="rootElementSettings">Root object properties class. Can be null if the element being written is not a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Role Players
			Composition relationship = element as Composition;
			Debug.Assert(relationship != null, "Expecting an instance of Composition!");
			ModelElement targetRolePlayer = relationship.TargetObject;
			DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			Debug.Assert(targetRolePlayerSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
			targetRolePlayerSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, relationship.SourceObject, this);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// This method is called by the <see cref="Write(SerializationContext, ModelElement, XmlWriter, RootElementSettings)"/> 
		/// method to serialize all the simple properties defined on the DomainClass
		/// and represented as xml attributes. This method is public so that the rest of the write
		/// methods or read methods can be directly used by consumers if the domain model does not specify any
		/// serialization behavior.
		/// If overridden then always ensure that the base method is called at the top to ensure proper behavior.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the serialization process that has to be passed on to recursive method calls</param>
		/// <param name="element">The DomainClass instance which needs to be serialized.</param>
		/// <param name="writer">XmlWriter(across the xml document) which should be used while serialization.
		/// (should're be opened or closed within the method)</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(element is Composition, "Expecting an instance of Composition");
			Composition modelElement = element as Composition;

			if (!serializationContext.Result.Failed)
			{
			// Simple properties
			string valueToWrite;

			// Write MemberName
			valueToWrite = modelElement.MemberName;
			if (!serializationContext.Result.Failed)
			{
				if (!string.IsNullOrEmpty(valueToWrite)) writer.WriteAttributeString("memberName", valueToWrite);
			}


			}
		}
		/// <summary>
		/// Wrapper called by Composition to serialize instance related information.
		/// Contains functionality to write out the instance info and role players of the instance in form of xml elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the serialization process that can be passed on to recursive method calls.</param>
		/// <param name="element">The ModelElement instance which needs to be serialized into xml.</param>
		/// <param name="writer">XmlWriter(across the xml document) which should be used while serialization.
		/// (should're be opened or closed within the method)</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		/// <summary>
		/// Calculate the complete qualified name plus optinally the model uri where the element exists
		/// </summary>
		/// <param name="directory">serialization directory to get different type of serializers</param>
		/// <param name="element">ModelElement instance whose qualified name is required.</param>
		/// <returns>A string identifying the fully qualified Name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Get the serializer of the instance referred into by it's role.
			Composition relationship = element as Composition;
			Debug.Assert(relationship != null, "Expecting an instance of Composition!");
			ModelElement rolePlayer = relationship.SourceObject;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Calculates the Monikers for the current DomainClass including all the parent classes whose serializer
		/// contributes to this moniker
		/// </summary>
		/// <param name="directory">serialization directory to get different type of serializers</param>
		/// <param name="element">ModelElement instance whose moniker name is required.</param>
		/// <returns>A string identifying the basic part excluding the Name and the slashes at the start and end</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Get the serializer of the instance referred into by it's role.
			Composition relationship = element as Composition;
			Debug.Assert(relationship != null, "Expecting an instance of Composition!");
			ModelElement rolePlayer = relationship.SourceObject;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Create an instance of the Moniker for this ModelElement<br/><br/>
		/// Monikerize a moniker string.
		/// if the string is fully qualified then return the Moniker corresponding 
		/// otherwise add the namespace and alaising information.<br/>
		/// Called when the serializer which is serializing a link which has ambigous auto property has to wire it.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the serialization process that has to be passed on to recursive method calls</param>
		/// <param name="sourceElement">ModelElement which requests the moniker as a reference</param>
		/// <param name="domainClassId">The Id of the DomainClass to which the moniker should resolve</param>
		/// <param name="monikerString">A fully qualified <see cref="CalculateQualifiedName"/> or a qualified name only.</param>
		/// <param name="store"></param>
		/// <returns></returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Object, "Expecting an instance of Object!");
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			Debug.Assert(store != null);
			if (store == null) throw new ArgumentNullException("store");

			MonikerKey monikerKey = null;
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// It's an absolute name with the relationship ID as the domain class ID because they are serialized at the class level
				monikerKey = new MonikerKey(monikerString, Composition.DomainClassId, domainClassId, store);
			}
			else
			{
				// Get the serializer of the instance referred into by it's role.
				ModelElement sourceRolePlayer = sourceElement;
				DomainClassXmlSerializer sourceRolePlayerSerializer = serializationContext.Directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceRolePlayerSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				string sourceRoleMonikerQualifier = sourceRolePlayerSerializer.GetMonikerQualifier(serializationContext.Directory, sourceRolePlayer);

				// It looks like a relative name, so stick the moniker qualifier on the name
				monikerKey = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", sourceRoleMonikerQualifier, monikerString), Composition.DomainClassId, domainClassId, store);
			}
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Return a string which represents the lookup string for the moniker. Most of the time the 
		/// short form for the Name is same as the Full form for the name, although in some cases (usually involves
		/// containment relationships) the full name could differ from the short form. For example,
		/// the FullForm would include the full namespace of the instance reference while the ShortForm would not.<br/>
		/// Hence while forming the ShortForm<br/>
		/// (1) Compute the MonikerQualifier for the source Role Player<br/>
		/// (2) Compute theh MonikerQualifier for the target RolePlayer<br/>
		/// (3) Compute the FullForm for the name<br/>
		/// Then check the monikerQualifiers for the two rolePlayers are same :<br/>
		/// <br/>
		/// (a) Check if a prefix of  the FullForm returns the moniker of the target rolePlayer, obtained in step (2), then return   the rest of the FullForm as the ShortForm<br/>
		/// (b) Else return the FullForm as the ShortForm.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the serialization process that has to be passed on to recursive method calls</param>
		/// <param name="sourceElement">ModelElement where the moniker string is to be written.</param>
		/// <param name="targetElement">ModelElement for which the moniker needs to be formed.</param>
		/// <returns>An instance of the string which identifies the moniker of the target element when serialized in the sourceElement.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Object, "Expecting an instance of Object!");
			Debug.Assert(targetElement != null);
			if (targetElement == null) throw new ArgumentNullException("targetElement");
			Debug.Assert(targetElement is Object, "Expecting an instance of Object!");

			// Get the serializer of the instance referred into by it's role.
			ModelElement targetRolePlayer = targetElement;
			DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			Debug.Assert(targetRolePlayerSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
			// Qualify the name of the Role Player
			string rolePlayerName = targetRolePlayerSerializer.CalculateQualifiedName(serializationContext.Directory, targetRolePlayer);
			string targetRolePlayerMonikerQualifier = targetRolePlayerSerializer.GetMonikerQualifier(serializationContext.Directory, targetRolePlayer);

			if (!string.IsNullOrEmpty(targetRolePlayerMonikerQualifier))
			{
				// Get the serializer of the instance referred into by it's role.
				ModelElement sourceRolePlayer = sourceElement;
				DomainClassXmlSerializer sourceRolePlayerSerializer = serializationContext.Directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceRolePlayerSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				string sourceRoleMonikerQualifier = sourceRolePlayerSerializer.GetMonikerQualifier(serializationContext.Directory, sourceRolePlayer);

				//If same namespace it strips the source namespace name from the full name of the reference
				if (string.Compare(targetRolePlayerMonikerQualifier, sourceRoleMonikerQualifier, StringComparison.CurrentCulture) == 0)
				{
					Debug.Assert(rolePlayerName.StartsWith(targetRolePlayerMonikerQualifier + "/", StringComparison.CurrentCulture));
					string strippedName = rolePlayerName.Substring(targetRolePlayerMonikerQualifier.Length + 1);
					if (!SimpleMonikerResolver.IsFullyQualified(strippedName)) rolePlayerName = strippedName;
				}
			}
			return rolePlayerName;
		}

		#region Serialization Behavior Description file related
		/// <summary>
		/// Does this element support xml:id. <br/><br/>
		/// Short circuits the instance of the model element and points to another element.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// To full form or not?
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return true;
			}
		}
		#endregion
		#endregion
		#endregion Service methods
	}
}
