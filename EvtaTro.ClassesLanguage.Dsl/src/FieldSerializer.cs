using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// FieldSerializer is responsible for serializing an instance of Field to
	/// and from an xml file.
	/// </summary>
	public class FieldSerializer : MemberSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region FieldSerializer Overrides

		/// <summary>
		/// provides the xml tagname when serializing
		/// classes that inherit from this one 
		/// override 
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"field"; }
		}
		///<summary>
		/// provides the xml tagname when serializing monikers for this class
		/// override 
		///</summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// provides the name of the moniker resolution attribute for the top level element tagname
		/// ex: classDiagrams/moniker/"moniker_resolution"
		/// override 
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		
		/// <summary>
		/// This method performs the read operation on 'reader' and sets the appropriate
		/// serialized property/link/embedded element on 'element'
		/// </summary>
		/// <param name="serializationContext">serialization context. Contains the Directory to get the appropriate serializer
		/// and SerializationResult to track errors during serialization</param>
		/// <param name="element">ModelElement that needs to be serialized or deserialized. An instance of field</param>
		/// <param name="reader">the XmlReader to read from</param>
		/// <remarks>The method should ensure that the XmlReader.NodeType is <c>Element</c>
		/// and XmlReader.LocalName is XmlTagName, before it attempts to read an instance element.
		/// After the last successful read, the method should ensure that the reader is positioned 
		/// at the end of that element before returning</remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// ReadPropertiesFromAttributes reads all attribute-based properties and
			// assigns the values to corresponding properties on 'element'. Error information
			// will be logged to 'serializationContext'
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					
					// ReadElements reads all xml-element based properties/links and assigns values
					// to corresponding properties/links on 'element'. Error information will be logged
					// to 'serializationContext.Result'
					while (!serializationContext.Result.Failed &&
						   !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						
						// log error, if not already done so.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// ensure that the reader's position is at the end of this element, before returning.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// ReadPropertiesFromAttributes is used to set properties on 'element', with values obtained 
		/// from the corresponding attributes on the xml (element).
		/// Error information is logged to the serializationContext (specifially
		/// to the context.SerializationContext). 
		/// </summary>
		/// <param name="serializationContext">context for serialization/deserialization; 
		///    contains the store (which is used to retrieve and set properties on the element),
		///    the directory to perform serializerlookups, etc.
		///    error information should be logged to serializationContext.SerializationResult</param>
		/// <param name="element">the element for which the properties are to be read</param>
		/// <param name="reader">xml reader.</param>
		/// <remarks>on the reader, to determine the corresponding property to be read.</remarks>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			Field field = element as Field;
			Debug.Assert(field != null, "Expecting an instance of Field");

			if (!serializationContext.Result.Failed)
			{
				string initialValueValueAsString = reader.GetAttribute(@"initialValue");
				if (initialValueValueAsString != null)
				{
					string initialValueValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(initialValueValueAsString), out initialValueValue))
					{
						field.InitialValue = initialValueValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"initialValue", typeof(string), initialValueValueAsString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string constantKindValueAsString = reader.GetAttribute(@"constantKind");
				if (constantKindValueAsString != null)
				{
					bool constantKindValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(constantKindValueAsString), out constantKindValue))
					{
						field.ConstantKind = constantKindValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"constantKind", typeof(bool), constantKindValueAsString);
					}
				}
			}
		}

		/// <summary>
		/// Try to create a ModelElement for the element being read from the 'reader'. This method is
		/// responsible for inspecting the 'reader' and creating an element of the appropriate subtype
		/// The ModelElement can be created on the 'partition' specified. 
		/// NOTE: This method does not need to populate properties on the newly created element.
		/// That is the responsibility of the Read() method.
		/// </summary>
		/// <param name="serializationContext">serialization context for this operation</param>
		/// <param name="reader">reader to inspect</param>
		/// <param name="partition">partition in which this element is being created</param>
		/// <returns>a ModelElement or null</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string classTokenName = reader.LocalName;
				if (string.Compare(classTokenName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Search for derived types
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo classInfo = null;
					if (derivedClasses.TryGetValue(classTokenName, out classInfo) && classInfo != null)
					{
						FieldSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FieldSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// This method is responsible for creating a new instance of the ModelElement.
		/// This does not set the properties on the instance. It is used internally to implement 
		/// the TryCreateInstance() method
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>
		/// <param name="partition">partition for the element</param>
		/// <returns>newly created element</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Field(partition);
		}

		/// <summary>
		/// This method constructs a look up table that maps an xml-tagname to a domain class, based on the
		/// class hierarchy (thereby ensuring that the correct serializer is invoked and correct instance creation
		/// is performed).
		/// </summary>
		/// <param name="serializationContext">serialization context object</param>
		/// <param name="domainDataDirectory">domain directory to perform lookups</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);

			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainModelInfo = domainDataDirectory.GetDomainClass(Field.DomainClassId);
			Debug.Assert(domainModelInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = domainModelInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo subtype in descendants)
				{
					System.Type subtypeType = subtype.ImplementationClass;
					if (subtypeType.IsAbstract)
						continue;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subtype.Id);
					if (serializer != null)
					{
						string subtypeTagName = serializer.XmlTagName;
						if (!String.IsNullOrEmpty(subtypeTagName))
						{
							// we expect that there are no serializers sharing tagnames.
							// otherwise, we need to figure a mechanism to address this,
							// since the serializer to invoke is determined by inspecting the xml tagname.
							Debug.Assert(!derivedClasses.ContainsKey(subtypeTagName));
							derivedClasses.Add(subtypeTagName, subtype);
						}
					}
				}
			}
		}
		/// <summary>
		/// Performs the deserialization of the moniker into an instance of the moniker. if 'reader' is
		/// null that indicates that null could not be obtained from the sourceRolePlayer and the sourceRolePlayer
		/// might expect the Moniker to be sealed to the overall domain model root.
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader containing info about the moniker. can be null.</param>
		/// <param name="sourceRolePlayer">source role player for the moniker if it is an explicit moniker</param>
		/// <param name="relDomainClassId">sourceRolePlayer's role in the relationship</param>
		/// <param name="partition">where the moniker must be created</param>
		/// <returns>instance of the moniker or null if it could not be created</returns>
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
				string classTokenName = reader.LocalName;
				if (string.Compare(classTokenName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Search for derived types
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo classInfo = null;
					if (derivedClassMonikers.TryGetValue(classTokenName, out classInfo) && classInfo != null)
					{
						FieldSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FieldSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// This method is responsible for creating a new instance of the Moniker.
		/// This does not set the properties on the instance. It is used internally to implement 
		/// the TryCreateMonikerInstance() method
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="reader">xml reader</param>
		/// <param name="sourceRolePlayer">source role player for the moniker if it is an explicit moniker</param>
		/// <param name="relDomainClassId">sourceRolePlayer's role in the relationship</param>
		/// <param name="partition">where the moniker must be created</param>
		/// <returns>newly created instance of moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method constructs a look up table that maps an xml-moniker tagname to a domain class, based on the
		/// class hierarchy (thereby ensuring that the correct serializer is invoked and correct instance creation
		/// is performed).
		/// </summary>
		/// <param name="serializationContext">serialization context object</param>
		/// <param name="domainDataDirectory">domain directory to perform lookups</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);

			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainModelInfo = domainDataDirectory.GetDomainClass(Field.DomainClassId);
			Debug.Assert(domainModelInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = domainModelInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo subtype in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subtype.Id);
					if (serializer != null)
					{
						string subtypeTagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(subtypeTagName))
						{
							// we expect that there are no monikers sharing tagnames.
							// otherwise, we need to figure a mechanism to address this.
							// since the serializer to invoke is determined by inspecting the moniker tag name.
							Debug.Assert(!derivedClassMonikers.ContainsKey(subtypeTagName));
							derivedClassMonikers.Add(subtypeTagName, subtype);
						}
					}
				}
			}
		}

		/// <summary>
		///  This method is used to serialize monikers, typically used as part of embedding relationships.
		///  User-defined serializers should not plan on explicitly invoking this method unless
		///  if is within the context of serializing such embedding or link elements.
		/// </summary>
		/// <param name="serializationContext">serialization context containing valid Directory and
		/// SerializationResult</param>
		/// <param name="element">element to be serialized</param>
		/// <param name="writer">xml writer to serializ to</param>
		/// <param name="sourceRolePlayer">source role player of this element for the relevant relationship</param>
		/// <param name="relSerializer">relationship xml serializer to use</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Field");
		}

		/// <summary>
		/// This method is to be invoked to perform xml serialization of the instance.  Do not invoke this method for
		/// elements being serialized as part of an embedding link (where the link is marked isEmbedded="true")
		/// A valid Xml tagname for representing this class in the xml has to be specified (which cannot be an empty or null string).
		/// </summary>
		/// <param name="serializationContext">serialization context to track errors and other useful info</param>
		/// <param name="element">the element to be serialized</param>
		/// <param name="writer">the writer where the xml representation is to be emitted</param>
		/// <param name="rootElementSettings">list of xmlns:prefix to be used; the rootElement tagname; 
		/// this is typically provided via the serializer directory. you can provide the values explicitly 
		/// if required, by using the class DomainRootRelevantSerializationSettings</param> 
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// WritePropertiesAsAttributes writes all properties to attributes with names same as
		/// that of the property.NOTE: elements should not override this method
		/// For each DomainProperty, this method calls ShouldSerializeProperty (on the class that 
		/// implements this particular serializer);  if that returns true, then it calls the
		/// 'SerializationUtilities.GetString' (passing in the value) and outputs it as an xml
		/// attribute. Error information is logged to the serializationContext (specifially
		/// to the context.SerializationContext)
		/// </summary>
		/// <param name="serializationContext">serialization context object </param>
		/// <param name="element">element for which the attributes are to be written</param>
		/// <param name="writer">xml writer used for writing the attributes</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			Field field = element as Field;
			Debug.Assert(field != null, "Expecting an instance of Field");

			if (!serializationContext.Result.Failed)
			{
				string initialValueValue = field.InitialValue;
				if (!serializationContext.Result.Failed)
				{
					if (!String.IsNullOrEmpty(initialValueValue))
						writer.WriteAttributeString(@"initialValue", initialValueValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bool constantKindValue = field.ConstantKind;
				string constantKindValueAsString = SerializationUtilities.GetString<bool>(serializationContext, constantKindValue);
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString(@"constantKind", constantKindValueAsString);
				}
			}
		}


		/// <summary>
		/// This method retrieves the fully qualified name of an xml element.
		/// This is used when writing the source/target elements for links and embedding relationships.
		/// /// </summary>
		/// <param name="directory">domain xml serializer directory, which enables you to 
		/// crawl the chain to get the fully qualified name of the element</param>
		/// <param name="element">element whose fully qualified name is being inquired for</param>
		/// <returns>fully qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Field theElement = element as Field;
			Debug.Assert(theElement != null, "Expecting an instance of Field!");
			
			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(theElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			else
				return string.Empty;
		}


		/// <summary>
		///  This method retrieves the moniker qualifier (if any) for the specified element
		/// </summary>
		/// <param name="directory">domain xml serializer directory, which enables you to 
		/// crawl the chain to get the moniker qualifier for the element</param>
		/// <param name="element">element whose fully qualified name is being inquired for </param>
		/// <returns>moniker qualifier or empty string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Field theElement = element as Field;
			Debug.Assert(theElement != null, "Expecting an instance of Field!");

			ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(theElement);
			if (embeddingElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			else
				return string.Empty;
		}

		#endregion  // FieldSerializer Overrides
	}
}
