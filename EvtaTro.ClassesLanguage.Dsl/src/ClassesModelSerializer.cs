using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Serializes and deserializes instances of ClassesModel.
	/// Although DomainModels are strongly-typed, this class uses an ModelElement as the instance 
	/// that is being serialized because this function has to serialize any kind of ModelElements
	/// (even links). The top-most ModelElement that will be passed to this serializer 
	/// instance will be an instance of ClassesModel.
	/// </summary>
	public class ClassesModelSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string,DomainClassInfo> derivedClasses;
		private Dictionary<string,DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// ClassesModelSerializer Constructor
		/// </summary>
		public ClassesModelSerializer()
		{
		}

		/// <summary>
		/// Tag name for Xml elements that represent instances of ClassesModel.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "classesModel"; }
		}

		/// <summary>
		/// Tag name for Xml elements that represent monikers of ClassesModel.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "classesModelMoniker"; }
		}

		/// <summary>
		/// Attribute name used with moniker tag to serialize monikers.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		
		/// <summary>
		/// Deserialize an Xml element into an instance of ClassesModel.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element instances into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			#endregion
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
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
			}

			SerializationUtilities.Skip(reader); // Skip over ending element.
		}
		
		/// <summary>
		/// Reads attributes and initializes the properties of the deserialized element.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element instance into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads the serialized child element and deserialized into ModelElements to be parented
		/// by the specified 'element'.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element instance into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ClassesModel classesModel = element as ClassesModel;
			Debug.Assert(classesModel != null, "Expecting an instance of ClassesModel!");
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, classesModel, reader);
		}
		
		/// <summary>
		/// Reads the child element and deserializes into ModelElements to be parented
		/// by the specified 'element'.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, ClassesModel element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed &&
				!reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (String.Compare(reader.LocalName, "types", StringComparison.CurrentCulture) == 0) // A list of Types.
				{
					if (reader.IsEmptyElement) // Skip if no child links.
						SerializationUtilities.Skip(reader);
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadClassesModelHasTypesInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader); // Skip over ending element.
					}
				}
			}
		}
		
		/// <summary>
		/// Reads current element expecting an instance of Type and adds it to the
        /// ClassesModel.Types relationship.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// </summary>
		private static void ReadClassesModelHasTypesInstances(SerializationContext serializationContext, ClassesModel element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Each child element could be an instance of the target element or 
				// a short-format ElementLink instance.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Type.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Type!");
				Type childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Type;

				// An instance of child element was created.
				if (childElement != null) 
				{
					element.Types.Add(childElement);

					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, childElement, reader);
				}
				else // See if it's an ElementLink.
				{
					System.Type linkType = typeof(ClassesModelHasTypes);
					DomainRelationshipXmlSerializer linkSerializer = 
						serializationContext.Directory.GetSerializer(ClassesModelHasTypes.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(linkSerializer != null, "Cannot find serializer for ClassesModelHasTypes!");
					ClassesModelHasTypes link = linkSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassesModelHasTypes;
						
					if (link != null) // Found an instance of an ElementLink.
					{
						if (link.GetType() == linkType) // Links of the exact relationship type are expected in short form.
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassesModelHasTypes));
						}

						DomainRoleInfo.SetRolePlayer(link, ClassesModelHasTypes.ClassesModelDomainRoleId, element);
					
						serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, link, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);	
					}
				}
			}
		}
        
		/// <summary>
		/// Checks the Xml element at the specified 'reader' to see if it matches the version of this 
		/// serializer.  If it matches, creates an instance of ClassesModel.
		/// Returns null if the current Xml element does not match to serialize this instance or if the 
		/// returned instance cannot be added to specified partition because of MergeDirectives.
		/// Invoked by DomainModel-specific serializers when they enumerate child Xml elements.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// <param name='partition'>Partition to which the created instance will be added, unless otherwise diverted by MergeDirectives.</param>
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion

			ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0) 
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass;
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ClassesModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassesModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates an instance of ModelElement at the specified 'partition' without populating any of its properties.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			try
			{
				Guid guid;
				if (id == null)
				{
					guid = Guid.NewGuid();
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					guid = new Guid(id);
				}
				return new ClassesModel(partition, 
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid));
			}
			catch (ArgumentNullException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				return null;
			}
			catch (FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				return null;
			}
			catch (OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				return null;
			}
		}
		
		/// <summary>
		/// Constructs a lookup table mapping the XML tag for each derived class, so that they can be
		/// deserialized by the appropriate serializers.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo root = domainDataDirectory.GetDomainClass(ClassesModel.DomainClassId);
			Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = root.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					System.Type implClass = derivedClassInfo.ImplementationClass;
					if (!implClass.IsAbstract) // Exclude abstract classes.
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string derivedClassName = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(derivedClassName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(derivedClassName));
								derivedClasses.Add(derivedClassName, derivedClassInfo);
							}
						}
					}
				}
			}

		}
		
		/// <summary>
		/// Checks the Xml element at the specified 'reader' to see if it matches the version of this 
		/// serializer.  If it matches, creates an appropriate Moniker instance.
		/// Returns null if the current Xml element does not match to serialize this instance or if the 
		/// containing relationship instance is diverted during deserialization by MergeDirectives.
		/// Invoked by DomainModel-specific serializers when they enumerate child Xml elements that 
		/// represent monikers.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// <param name='sourceRolePlayer'>Source role-player of the relationship instance to which the created moniker has to be added.</param>
		/// <param name='relDomainClassId'>Domain class ID of the relationship instance to which the created moniker has to be added.</param>
		/// <param name='partition'>Partition to which the created instance will be added, unless otherwise diverted by MergeDirectives.</param>
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion

			Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0) 
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ClassesModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassesModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an instance of Moniker at the specified 'partition' without populating any of its properties.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string instanceId = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (instanceId == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					// Normalize id value to make sure there's always a match when used as key into the moniker lookup table.
					Guid guid = new Guid(instanceId);
					instanceId = guid.ToString("D", CultureInfo.CurrentCulture);

					Moniker moniker = new Moniker(new MonikerKey(instanceId, relDomainClassId, ClassesModel.DomainClassId, partition.Store), partition.Store);
					moniker.Location = serializationContext.Location;
					IXmlLineInfo lineInfo = reader as IXmlLineInfo;
					if (lineInfo != null)
					{
						moniker.Line = lineInfo.LineNumber;
						moniker.Column = lineInfo.LinePosition;
					}
					return moniker;
				}
				catch (FormatException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), instanceId);
					return null;
				}
				catch (OverflowException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), instanceId);
					return null;
				}
			}
		}

		/// <summary>
		/// Constructs a lookup table mapping the XML tag for each derived class, so that they can be
		/// deserialized by the appropriate serializers.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo root = domainDataDirectory.GetDomainClass(ClassesModel.DomainClassId);
			Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = root.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string derivedClassName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedClassName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassName));
							derivedClassMonikers.Add(derivedClassName, derivedClassInfo);
						}
					}
				}
			}

		}

		/// <summary>
		/// Writes a moniker as an Xml element.
		/// <param name='serializationContext'>Serialization context used for writing XML.</param>
		/// <param name='element'>ModelElement instance to be serialized.</param>
		/// <param name='writer'>XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">ModelElement instance that's the source role-player of the containment relationship being monikerized.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer that's being used to serialize the relationship.</param>
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");
			#endregion

			string instanceId = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!String.IsNullOrEmpty(instanceId));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, instanceId);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes an instance of ClassesModel element as an Xml element.
		/// <param name='serializationContext'>Serialization context used for writing XML.</param>
		/// <param name='element'>Model instance to be serialized as an Xml element.</param>
		/// <param name='writer'>XmlTextWriter to write serialized data to.</param>
		/// <param name='rootElementSettings'>Special settings used on root element such as namespace, version.</param>
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			#endregion
			
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes properties of the specified 'element' as Xml attributes.
		/// <param name='serializationContext'>Serialization context used for writing XML.</param>
		/// <param name='element'>Model instance to be serialized.</param>
		/// <param name='writer'>XmlTextWriter to write serialized data to.</param>
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Serializes child elements of the specified 'element' as Xml sub-elements.
		/// <param name='serializationContext'>Serialization context used for writing XML.</param>
		/// <param name='element'>Model instance to be serialized.</param>
		/// <param name='writer'>XmlTextWriter to write serialized data to.</param>
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ClassesModel classesModel = element as ClassesModel;
			Debug.Assert(classesModel != null, "Expecting an instance of ClassesModel!");
			
			if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, classesModel, writer);
		}
				
		/// <summary>
		/// Serializes the specified instance of 'element' as Xml sub-elements under the specified parent Xml element.
		/// <param name='serializationContext'>Serialization context used for writing XML.</param>
		/// <param name='element'>Model instance to be serialized.</param>
		/// <param name='writer'>XmlTextWriter to write serialized data to.</param>
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, ClassesModel element, XmlWriter writer)
		{
			ReadOnlyCollection<ClassesModelHasTypes> linkCollection0 = ClassesModelHasTypes.GetLinksToTypes(element);
			if (!serializationContext.Result.Failed && linkCollection0.Count > 0)
			{
				writer.WriteStartElement("types");
				System.Type linkType = typeof(ClassesModelHasTypes);
				foreach (ClassesModelHasTypes link in linkCollection0)
				{
					if (serializationContext.Result.Failed) break;
					if (link.GetType() != linkType) // Serialize short-form of ElementLink.
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						linkSerializer.Write(serializationContext, link, writer);
					}
					else // Serialize via element serializer.
					{
						Type child = link.Type;
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		
		/// <summary>
		/// Calculates the fully qualified name reference used to refer to the specified element.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check preconditions.
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			#endregion
			
			ClassesModel classesModel = element as ClassesModel;
			Debug.Assert(classesModel != null, "Expecting an instance of ClassesModel!");
			return classesModel.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the DomainClass that qualifies the specified monikerized element relative
		/// to the domain model of this serializer.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check preconditions.
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			#endregion
			
			return string.Empty;
		}
		
		/// <summary>
		/// Reads the root element with consideration for schema resolution. The requested schema 
		/// target namespace is resolved into its corresponding xsd schema file. An XmlReader with 
		/// validation schema is then created. This reader is used for subsequent deserialization.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element into which deserialized data has to be read.</param>
		/// <param name='reader'>XmlReader to read serialized data from.</param>
		/// <param name='schemaResolver'>The schema resolver used to resolve schemas for validation.</param>
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			#region Check preconditions.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			#endregion

			CheckVersion(serializationContext, reader); // Check if version information in file matches expected version.
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string schemaNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(schemaNamespace))
					{
						IList<string> schemaFiles = schemaResolver.ResolveSchema(schemaNamespace);
						if (schemaFiles != null && schemaFiles.Count > 0)
						{
							if (schemaFiles.Count > 1)
							{
								ClassesLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, schemaNamespace, schemaFiles[0]);
							}

							XmlSchemaSet schemas = new XmlSchemaSet(reader.NameTable);
							schemas.Add(schemaNamespace, schemaFiles[0]);

							XmlReaderSettings readerSettings = new XmlReaderSettings();
							readerSettings.ConformanceLevel = ConformanceLevel.Auto;
							readerSettings.ValidationType = ValidationType.Schema;
							readerSettings.Schemas = schemas;
							ClassesLanguageSerializationBehaviorSchemaValidationCallback validationCallback = new ClassesLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
							readerSettings.ValidationEventHandler += new ValidationEventHandler(validationCallback.Handler);

							using (XmlReader validatingReader = XmlReader.Create(reader, readerSettings))
							{
								validationCallback.Reader = validatingReader;
								Read(serializationContext, element, validatingReader);
							}
							return;
						}
						else
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, schemaNamespace);
						}
					}
				}
				Read(serializationContext, element, reader);
			}
		}
		
		/// <summary>
		/// Check version if present.
		/// </summary>
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			Version expectedVersion = new Version("1.0.0.0");
			string dslVersion = reader.GetAttribute("dslVersion");
			if (dslVersion != null)
			{
				try
				{
					Version actualVersion = new Version(dslVersion);
					if (actualVersion != expectedVersion)
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, actualVersion);
					}
				}
				catch (ArgumentException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersion);
				}
				catch (FormatException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersion);
				}
				catch (OverflowException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), dslVersion);
				}
			}
		}
		
		/// <summary>
		/// Writes a root element with consideration for ClassesModel-specific serialization settings.
		/// <param name='serializationContext'>Serialization context used for reading XML.</param>
		/// <param name='element'>Element into which deserialized data has to be read.</param>
		/// <param name='writer'>XmlWriter to write serialized data to.</param>
		/// </summary>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			RootElementSettings settings = new RootElementSettings();
			settings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/ClassesLanguage";
			settings.Version = new Version("1.0.0.0");
			Write(serializationContext, element, writer, settings);
		}
		
		#region Custom schema validation callback
		/// <summary>
		/// Class used for schema validation callback.
		/// </summary>
		private sealed class ClassesLanguageSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private XmlReader reader;
			internal ClassesLanguageSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set {reader = value; }
			}
			internal void Handler(object sender, ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null)
					ClassesLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
			}
		}
	#endregion
	}
}
