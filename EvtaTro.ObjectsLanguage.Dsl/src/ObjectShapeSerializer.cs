using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ObjectsLanguage
{

	#region ObjectShapeSerializer class
	/// <summary>
	/// <para>The serializer is used to read and write ObjectShape instances and their relationships with other 
	///  elements in the domain model. The tag name for ObjectShape 
	/// instances is <c>'objectShape'</c>, and for monikers to these instances is <c>'objectShapeMoniker'</c>. 
	/// Write access to the attribute that stores the moniker is provided by the MonikerAttributeName property. </para>
	/// <para>This class is instantiated by element factory instances and assigned to element types. 
	/// The element factory used depends on the setting of the SerializationBehavior.DomainModel.Serializer.CodeGeneration.TargetDomainDirectorySerializer 
	/// tool option. For a directory called 'DomainSerializers', the factory name is 'DomainSerializersXmlSerializerFactory'. 
	/// The serializer instance is created during serializer directory intialization and shared across all domain model instances.</para>
	/// </summary>
	/// <remarks>
	/// Domain Serializer instances contain no instance data, and therefore may shared between threads and all model instances.
	/// They may have events hooked up, but may not keep references to model elements in member variables.
	/// </remarks>
	public class ObjectShapeSerializer : NodeShapeSerializer
	{
		#region Constructor

		/// <summary>
		/// <para>
		/// This is the constructor of ObjectShapeSerializer.
		/// </para>
		/// </summary>
		public ObjectShapeSerializer() : base() {

		}

		#endregion Constructor

		#region DomainClassXmlSerializer Overrides
		/// <summary>
		/// Overrides DomainClassXmlSerializer.XmlTagName.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "objectShape"; }
		}
		/// <summary>
		/// Overrides DomainClassXmlSerializer.MonikerTagName.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "objectShapeMoniker"; }
		}

		/// <summary>
		/// Overrides DomainClassXmlSerializer.MonikerAttributeName.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}

		/// <summary>
		/// <para>Deserializes an ObjectShape from the specified reader.</para>
		/// <para>Read the element's property values and relationships with child elements, and populates 
		/// the model with the based on the serialized information.</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being deserialized, already created.</param>
		/// <param name="reader">XmlReader that is positioned at the tag associated with the class being read.</param>
		/// <seealso cref="SerializationContext"/>
		/// <seealso cref="XmlReader"/>
		public override void Read(SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Always read attributes before elements.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				
				// Elements
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader); // Read the enclosing element.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader); // Skip over subtree.
						}
					}
				}
			}
			SerializationUtilities.Skip(reader); // Read the end of the enclosing element.
		}

		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// <para>Resolves the runtime type information for serialized element and constructs an instance of that type. 
		/// TryCreateInstance and CreateInstance are useful when serializing class hierarchies. Consider a hierarchy where an abstract class 
		/// named 'Shape' has derived classes of 'Rectangle' and 'Circle' and derived type names of 'recangle' and 'circle'. 
		/// Clients may then call the 'ElementDirectory.FindElements' extension method to obtain instances of all three types.</para>
		/// <para>The framework attempts to deserialize instances of all three types by looking for the XML tags 'shape', 'rectangle' 
		/// and 'circle'. However, only 'rectangle' and 'circle' tags are valid, and 'shape'  would cause streamed 
		/// parser would throw an exception immediately without deserializing any instances. Therefore, TryCreateInstance is in charge 
		/// of resolving the proper runtime type given the compile type and serialized type. In this example, the _ElementSerializer_ 
		/// for the 'Rectangle' class would insert code that checks for the 'rectangle' serialized type. If found, TryCreateInstance 
		/// returns and instance otherwise it returns null and lets the 'Circles' serializer handle a possibly 'circle' instance. </para>
		/// </summary>
		/// <para>
		/// This method is used when we do not know the type of element before we deserialize the element from 
		/// the DSL model. For property value, since we can know by checking serialized type, it is not needed to 
		/// override this method.
		/// </para>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">Xml Reader for the current serialization.</param>
		/// <param name="partition">Partition containing the new element.</param>
		/// <returns>ModelElement.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					
					System.Diagnostics.Debug.Assert(this.derivedClasses != null);
								
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					
					if(this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ObjectShapeSerializer derivedSerializer = 
							serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectShapeSerializer;
							System.Diagnostics.Debug.Assert(derivedSerializer != null, 
							"Cannot find serializer for " + derivedClass.Name + "!");
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// Maybe we don't handle this type here. It will be returned as null.
					}
				}
			}

			// Returns: A new instance of ObjectShape TryCreateInstance type or null if not deserializable by this serializer (or derived serializer)!
			return newElement;
		}

		/// <summary>
		/// Overrides DomainClassXmlSerializer.CreateInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to input serialized element data from.</param>
		/// <param name="partition">Partition containing the new element.</param>
		/// <returns>ModelElement.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{

			string idValue = reader.GetAttribute("Id");
			global::System.Guid id;
			try
			{
				if (idValue == null)
				{
					id = global::System.Guid.NewGuid();
					ObjectsLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new global::System.Guid(idValue);
				}
					
				return new global::EvtaTro.ObjectsLanguage.ObjectShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));

			}
			catch(global::System.ArgumentNullException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idValue);
			}
			catch(global::System.FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idValue);
			}
			catch(global::System.OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idValue);
			}

			// Nothing was created!
			return null;
		}
		
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			
			// ObjectShape is derived from NodeShape.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo objectShapeClass = domainDataDirectory.GetDomainClass(ObjectShape.DomainClassId);
			System.Diagnostics.Debug.Assert(objectShapeClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = objectShapeClass.AllDescendants;
			if (allDerivedClasses == null)
				return;
			
			foreach(global::Microsoft.VisualStudio.Modeling.DomainClassInfo dci in allDerivedClasses)
			{
				 // Skip abstract classes as we are only interested in concrete type instances.
				global::System.Type type = dci.ImplementationClass;
				if (type.IsAbstract)
					continue;
				
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(dci.Id);
				if (derivedClassSerializer != null)
				{
					string qualifiedTagName = derivedClassSerializer.XmlTagName;
					if(!string.IsNullOrEmpty(qualifiedTagName))
					{
						System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(qualifiedTagName));
						// Record derived class's information.
						this.derivedClasses.Add(qualifiedTagName, dci);
					}
				}
			}
		}

		#endregion
		
		#region DomainRelationshipXmlSerializer Overrides

		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;	

		/// <summary>
		/// Attempts to deserialize a moniker 
		/// </summary>
		/// <para>
		/// This method is used when we do not know the type of element before we deserialize the element from 
		/// the DSL model. But since we are reading monikers, the actual element object is not yet created, even 
		/// not need to be created. This method will read moniker information if the content in the DSL file is moniker.
		/// </para>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Source ModelElement.</param>
		/// <param name="relDomainClassId">Relationship class id.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
		
			global::Microsoft.VisualStudio.Modeling.Moniker newMoniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					
					System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
								
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					
					if(this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ObjectShapeSerializer derivedSerializer = 
							serializationContext.Directory.GetSerializer(derivedClass.Id) as ObjectShapeSerializer;
							System.Diagnostics.Debug.Assert(derivedSerializer != null, 
							"Cannot find serializer for " + derivedClass.Name + "!");
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			// Returns: Moniker.
			return newMoniker;
		}
		
		/// <summary>
		/// Overrides DomainRelationshipXmlSerializer.CreateMonikerInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Source ModelElement.</param>
		/// <param name="relDomainClassId">Relationship class id.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// 1. Get moniker information.
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (monikerValue == null)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null; // We can't create the moniker; Xml is not valid!
			}
			try
			{
				// Normalize the moniker.
				global::System.Guid monikerKey = new global::System.Guid(monikerValue);
				monikerValue = monikerKey.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);

				// 2. Create the moniker with the information gathered if moniker information found. Otherwise, the moniker will 
				// be unresolved.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerValue, relDomainClassId, ObjectShape.DomainClassId, partition.Store), partition.Store);

				// Record Moniker serialization context.
				moniker.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if(lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;

			}
			catch(global::System.FormatException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), monikerValue);
			}
			catch(global::System.OverflowException)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), monikerValue);
			}

			return null; // Moniker was not resolvable and deserializer returned null!
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			
			// ObjectShape is derived from NodeShape.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo objectShapeClass = domainDataDirectory.GetDomainClass(ObjectShape.DomainClassId);
			System.Diagnostics.Debug.Assert(objectShapeClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = objectShapeClass.AllDescendants;
			if (allDerivedClasses == null)
				return;
			
			foreach(global::Microsoft.VisualStudio.Modeling.DomainClassInfo dci in allDerivedClasses)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(dci.Id);
				if (derivedClassSerializer != null)
				{
					string qualifiedMonikerTagName = derivedClassSerializer.MonikerTagName;
					if(!string.IsNullOrEmpty(qualifiedMonikerTagName))
					{
						System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(qualifiedMonikerTagName));
						// Record derived class's information.
						this.derivedClassMonikers.Add(qualifiedMonikerTagName, dci);
					}
				}
			}
		}
		
		/// <summary>
		/// Overrides DomainClassXmlSerializer.WriteMoniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source ModelElement.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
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
				
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);

			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
			
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Overrides DomainClassXmlSerializer.Write.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");
		
			// Use traget namespace value to qualify if needed. 
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			// Write Id property as attribute.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			// Other properties.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// If anything was wrong, don't continue writing model elements.
			if (!serializationContext.Result.Failed)
			{
				// Child ModelElements.
				WriteElements(serializationContext, element, writer);

			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Overrides DomainClassXmlSerializer.CalculateQualifiedName.
		/// </summary>
		/// <param name="directory">Domain xml serializer directory.</param>
		/// <param name="element">Element.</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			ObjectShape instance = element as ObjectShape;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of ObjectShape!");

			return instance.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Overrides DomainClassXmlSerializer.GetMonikerQualifier.
		/// </summary>
		/// <param name="directory">Domain xml serializer directory.</param>
		/// <param name="element">ModelElement.</param>
		/// <returns>Qualifier.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			return string.Empty;
		}
		#endregion
	}
	#endregion // ObjectShapeSerializer class
}
