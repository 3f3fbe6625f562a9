/*
 * Reads and writes composition connector shapes as XML elements named compositionConnector,
 * building on the diagram framework's binary link shape serializer. TryCreateInstance handles its
 * own tag directly; for any other tag it hands creation to the serializer of a concrete derived
 * class, found through a tag-name table that is built on first use. Read fills an element's
 * attributes and child elements, and Write emits them and always closes the element. The shape has
 * no moniker tag, so moniker creation is not supported and writing a moniker only reports an
 * error. Qualified names and moniker qualifiers are taken from the element that embeds the
 * connector.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ObjectsLanguage
{
	#region CompositionConnectorSerializer
	public class CompositionConnectorSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Maps each XML tag name of a non-abstract derived class to its domain class info; stays
		/// null until TryCreateInstance first meets a tag other than this class's own.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same kind of map as derivedClasses, but keyed by the derived serializers' moniker tag
		/// names; built on the first miss in TryCreateMonikerInstance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public CompositionConnectorSerializer() { }	
		
		/// <summary>
		/// Read and Write use this element name, and TryCreateInstance compares it against the
		/// reader's current tag to decide whether to create a connector itself.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "compositionConnector"; }
		}

		/// <summary>
		/// Being empty, this marks the class as not referable by moniker, which is the test
		/// ObjectsLanguageSerializationBehaviorMonikerResolver.CanBeMonikerized applies.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");
			#endregion

			// Deserialize properties
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// If reading the attributes failed, the children are not read, but the final Skip
			// still moves the reader past the whole element.
			if (!serializationContext.Result.Failed)
			{
				// Process child elements
				if (!reader.IsEmptyElement)
				{
					// Steps into the first child, so the loop below starts on a child node rather
					// than on the connector's own start tag.
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// If the reader is still on an element after ReadElements, that element
						// was not consumed, so it is reported and skipped and the loop can go on
						// to the next sibling.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Leaves the reader after this element's end, or after the empty element, so the
			// caller continues at the next sibling.
			SerializationUtilities.Skip(reader);
		}
		
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if (null == partition) throw new ArgumentNullException("partition");
			#endregion

			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The tag uses the same current-culture comparison as the lookup table's comparer,
				// so both paths match tags the same way.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				} 
				else 
				{
					// The table is built only once per serializer instance, on the first tag that
					// is not this class's own.
					if (null == derivedClasses) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClasses);
					
					DomainClassInfo derivedDomainClass = null;
					// An unknown tag leaves instance null, and null is what the caller receives.
					if (derivedClasses.TryGetValue(localName, out derivedDomainClass) && (null != derivedDomainClass))
					{
						// The cast is needed because CreateInstance is protected and can only be
						// called through a reference of this class's type, so the derived class's
						// serializer must derive from CompositionConnectorSerializer.
						CompositionConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as CompositionConnectorSerializer;
						Debug.Assert(null != derivedSerializer, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		
		/// <summary>
		/// Only constructs an empty connector in the partition; the reader is not consumed here,
		/// and properties are filled later by Read.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CompositionConnector(partition);
		}
		/// <summary>
		/// Walks all descendants of the connector's domain class and records each one whose
		/// serializer has a non-empty XML tag name.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(CompositionConnector.DomainClassId);
			Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (null != allDescendants)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					Type implementationClass = derivedDomainClass.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from a tag.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (null != derivedSerializer)
						{
							string tagName = derivedSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(tagName))
							{
								// A tag shared by two derived classes trips the assertion in debug
								// builds, and Dictionary.Add throws ArgumentException on the
								// duplicate key.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		#region Moniker
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != sourceRolePlayer);
			if (null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(null != partition);
			if (null == partition) throw new ArgumentNullException("partition");
			#endregion

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here and an element's local name is not, so the match is
				// made through the derived-class table.
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} 
				else 
				{
					if (null == derivedClassMonikers) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClassMonikers);
					
					DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedDomainClass) && (null != derivedDomainClass))
					{
						CompositionConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as CompositionConnectorSerializer;
						Debug.Assert(null != derivedSerializer, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// No moniker can be built for this class itself because it defines no moniker tag.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Unlike the instance table, abstract classes are kept, since only the moniker tag name of
		/// each descendant's serializer is checked.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(CompositionConnector.DomainClassId);
			Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (null != allDescendants)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (null != derivedSerializer)
					{
						string tagName = derivedSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, derivedDomainClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes nothing to the writer; it only adds a CannotMonikerizeElement message to the
		/// serialization context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ObjectsLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CompositionConnector");
		}
		#endregion
		#region Write
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != writer);
			if (null == writer) throw new ArgumentNullException("writer");
			#endregion

			/* Serialize the class */
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (null != rootElementSettings && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write properties as attributes.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only if the attributes succeeded.
			if (!serializationContext.Result.Failed)
			{
				// Write child elements.
				WriteElements(serializationContext, element, writer);
			}
			// Runs even after a failure, so the start element written above is always closed.
			writer.WriteEndElement();
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// A connector adds nothing to the name itself; the name of the embedding element, computed
		/// by that element's serializer and possibly further up the chain, is returned unchanged.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if (null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			#endregion

			CompositionConnector baseElement = element as CompositionConnector;
			Debug.Assert(null != baseElement, "Expecting an instance of CompositionConnector!");
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(baseElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(null != embeddingSerializer, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
			}

			// A connector that is not embedded anywhere yields an empty qualified name.
			return String.Empty;
		}
		#endregion
		#region GetMonikerQualifier
		/// <summary>
		/// Works like CalculateQualifiedName: the embedding element's qualifier is returned, or an
		/// empty string when there is none.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if (null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			#endregion

			CompositionConnector baseElement = element as CompositionConnector;
			Debug.Assert(null != baseElement, "Expecting an instance of CompositionConnector!");
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(baseElement);
			if (null != embeddingElement)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(null != embeddingSerializer, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
			}

			return String.Empty;
		}
		#endregion
	}
	#endregion
}
