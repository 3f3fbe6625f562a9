#pragma warning disable 219, 162

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	public class ClassesModelHasTypesSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
			
			/// <summary>
			/// There should be no changes to this constructor.
			/// </summary>
			public ClassesModelHasTypesSerializer()
			{
			}
		#endregion
		#region Properties
		
			/// <summary>
			/// When overridden in a derived class, returns the xml tag name of the XmlElement containing the custom 
			/// data of the instance of the XmlSerializer - or String.Empty if no tag name is defined.
			/// </summary>
			public override string XmlTagName
			{
				[DebuggerStepThrough]
				get { return "classesModelHasTypes"; }
			}
			
			
		
			/// <summary>
			/// There should be no changes to this property.
			/// </summary>
			public override string MonikerTagName
			{
				[DebuggerStepThrough]
				get { return string.Empty; }
			}
			
			/// <summary>
			/// There should be no changes to this property.
			/// </summary>
			public override string MonikerAttributeName
			{
				[DebuggerStepThrough]
				get { return string.Empty; }
			}
		#endregion

		#region Read methods
			/// <summary>
			/// There should be no changes to this method.
			/// </summary>
			/// <param name="serializationContext"></param>
			/// <param name="element"></param>
			/// <param name="reader"></param>
			public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
			{
				#region Assertions and error handling
					Debug.Assert(serializationContext != null);
					if (serializationContext ==  null) throw new ArgumentNullException("serializationContext");
					Debug.Assert(element != null);
					if (element == null) throw new ArgumentNullException("element");
					Debug.Assert(reader != null);
					if (reader == null) throw new ArgumentNullException("reader");
				#endregion

				// All properties are read in from XML attributes, use that as the basis of any custom 
				// serialization that needs to be done.
				ReadPropertiesFromAttributes(serializationContext, element, reader);

				// No reason to try reading if reading the attributes ran into an error
				if (!serializationContext.Result.Failed)
				{
					// If this is not an empty element, read elements and the custom 
					// data for this element.
					if (!reader.IsEmptyElement)
					{
						// Go forward to the first child element
						SerializationUtilities.SkipToFirstChild(reader);

						// Read in the role player
						ReadTargetRolePlayer(serializationContext,  element, reader);
						while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Read any custom elements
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
						ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassesModelHasTypes");
					}
				}
				SerializationUtilities.Skip(reader);
			}
			
			/// <summary>
			/// Read the element's role player(s).
			/// </summary>
			/// <param name="serializationContext"></param>
			/// <param name="element"></param>
			/// <param name="reader"></param>
			protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element,  XmlReader reader)
			{
				#region Assertions and error handling
					Debug.Assert(serializationContext != null);
					if (serializationContext ==  null) throw new ArgumentNullException("serializationContext");
					Debug.Assert(element != null);
					if (element == null) throw new ArgumentNullException("element");
					Debug.Assert(reader != null);
					if (reader == null) throw new ArgumentNullException("reader");
				#endregion
				
				ModelElement rolePlayer = null;
				// Thence the target class
				DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(Type.DomainClassId);
				Debug.Assert(childSerializer !=  null, "Cannot find serializer for Type!");
				// Loop through the remaining elements to see if there is another sub-tag
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// We will try to create just one instance, 
					rolePlayer = childSerializer.TryCreateInstance(
					serializationContext, reader, element.Partition);
					if (rolePlayer != null)
					{
						DomainRoleInfo.SetRolePlayer(element as ElementLink, ClassesModelHasTypes.TypeDomainRoleId, rolePlayer);
						// Do the child
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
						rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
						// Only one role player is read
						break;
					}
					else
					{
						// Error if not found. This is an allowed behavior but the custom serializer is responsible for this.
						ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
				// No role player defined, this relationship will be discarded
				if (rolePlayer == null)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassesModelHasTypes");
				}
			}
			/// <summary>
			/// Read in any custom attributes from the serialization stream. This method may be overridden
			/// by a derived class, but this base class must be called so that the properties are read 
			/// from the attributes.
			/// </summary>
			/// <param name="serializationContext">SerializationContext to read from</param>
			/// <param name="element">Element to load the properties into</param>
			/// <param name="reader">XmlReader pointing at the attributes</param>
			protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
			{
			}

			/// <summary>
			/// Override this method to read additional child elements represented by tag names unknown
			/// to the SDK.
			/// </summary>
			/// <param name="serializationContext">SerializationContext to read from</param>
			/// <param name="element">Element being read</param>
			/// <param name="reader">XmlReader</param>
			protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
			{
			}
			#endregion
			#region Element instance creation
			/// <summary>
			/// Override this method to handle creation of an element which represents custom,
			/// derived elements. The default implementation cannot create instances of elements
			/// which are not explicitly implemented in the schema.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="reader">XmlReader, positioned at the element being created</param>
			/// <param name="partition">Partition to create the new element in</param>
			/// <returns>New instance of the element or null if it cannot be created</returns>
			public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
			{
				#region Assertions and error handling
					Debug.Assert(serializationContext != null);
					if (serializationContext ==  null) throw new ArgumentNullException("serializationContext");
					Debug.Assert(reader != null);
					if (reader == null) throw new ArgumentNullException("reader");
					Debug.Assert(partition != null);
					if (partition == null) throw new ArgumentNullException("partition");
				#endregion
				return InternalTryCreateInstance(serializationContext, reader, partition, false );
			}
			/// <summary>
			/// Override this method to handle creation of an element which represents custom,
			/// derived elements. This is a sample implementation.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="reader">XmlReader, positioned at the element being created</param>
			/// <param name="partition">Partition to create the new element in</param>
			/// <returns>New instance of the element or null if it cannot be created</returns>
			public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
			{
				#region Assertions and error handling
					Debug.Assert(serializationContext != null);
					if (serializationContext ==  null) throw new ArgumentNullException("serializationContext");
					Debug.Assert(reader != null);
					if (reader == null) throw new ArgumentNullException("reader");
					Debug.Assert(partition != null);
					if (partition == null) throw new ArgumentNullException("partition");
				#endregion
				return InternalTryCreateInstance(serializationContext, reader, partition, true ) as ElementLink;
			}
			private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
			{
				ModelElement retVal = null;

				if (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					// If the relationship is sourced on a ModelRoot, 
					if (!(derivedTypesOnly) && string.Compare(localName,  XmlTagName, StringComparison.CurrentCulture) == 0)
					{
						// Create this instance
						retVal = CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// Lazy construct the lookup table
						if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						Debug.Assert(derivedClasses != null);
						// See if the custom serialization behavior knows about this XmlTagName
						DomainClassInfo info = null;
						if (derivedClasses.TryGetValue(localName, out info) && info != null)
						{
							// Found a match
							ClassesModelHasTypesSerializer childSerializer = serializationContext.Directory.GetSerializer(info.Id) as ClassesModelHasTypesSerializer;
							Debug.Assert(childSerializer != null, "Cannot find serializer for " + info.Name + "!");
							// Always call our own CreateInstance
							retVal = childSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
				return retVal;
			}
		
			/// <summary>
			/// Passthrough to implementation CreateInstance, providing typesafe
			/// access. Provided for behavior independence in the transaction log.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="reader">XmlReader, positioned at an XmlElement</param>
			/// <param name="partition">Partition to create the new element in</param>
			/// <returns></returns>
			protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
			{
					
				return new ClassesModelHasTypes(partition, 
					RoleAssignment.CreatePlaceholderRoleAssignment(ClassesModelHasTypes.ClassesModelDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(ClassesModelHasTypes.TypeDomainRoleId));
			}
			#endregion
			#region Xml tag let to Derived classes
			/// <summary>
			/// Build a lookup table of the derived implementation classes which this
			/// serialization behavior understands. The table is keyed by the XmlTagName value
			/// of the serializer.
			/// </summary>
			private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
			{
				Debug.Assert(derivedClasses == null);
				// Get the EP classID for ModelRoot (none of these behaviors have to operate on Eps)
				derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
				// Get the class ID from the domainclass tool window 
				DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(ClassesModelHasTypes.DomainClassId);
				Debug.Assert(baseClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
				// Get a collection of all subclasses
				ReadOnlyCollection<DomainClassInfo> subClasses = baseClassInfo.AllDescendants;
				// Fill the dictionary with all classes that can be created
				if (subClasses != null)
				{
					foreach (DomainClassInfo childInfo in subClasses)
					{
						// Check to see if this class has an implementation class
						System.Type implementationClassType = childInfo.ImplementationClass;
						if (!(implementationClassType.IsAbstract))
						{
							DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childInfo.Id);
							if (childSerializer != null)
							{
								string childXmlTag = childSerializer.XmlTagName;
								if (!(string.IsNullOrEmpty(childXmlTag)))
								{
									Debug.Assert(!derivedClasses.ContainsKey(childXmlTag));
									derivedClasses.Add(childXmlTag, childInfo);
								}
							}
						}
					}
				}
			}
		#endregion
		#region Monikers and references to elements
			/// <summary>
			/// Typesafe passthrough for moniker instance creation
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="reader">XmlReader</param>
			/// <param name="sourceRolePlayer">Source element</param>
			/// <param name="relDomainClassId">Relationship</param>
			/// <param name="partition">Partition</param>
			/// <returns></returns>
			public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
			{
				#region Assertions and error handling
					Debug.Assert(serializationContext != null);
					if (serializationContext ==  null) throw new ArgumentNullException("serializationContext");
					Debug.Assert(reader != null);
					if (reader == null) throw new ArgumentNullException("reader");
					Debug.Assert(sourceRolePlayer != null);
					if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
					Debug.Assert(partition != null);
					if (partition == null) throw new ArgumentNullException("partition");
				#endregion
				Moniker retVal = null;
				if (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					// If the relationship is sourced on a ModelElement, 
					if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
					{
						// Create this instance
						retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else
					{
						// Lazy construct the lookup table
						if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						Debug.Assert(derivedClassMonikers != null);
						// See if the custom serialization behavior knows about this MonikerTagName
						DomainClassInfo info = null;
						if (derivedClassMonikers.TryGetValue(localName, out info) && info != null)
						{
							// Found a match
							ClassesModelHasTypesSerializer childSerializer = serializationContext.Directory.GetSerializer(info.Id) as ClassesModelHasTypesSerializer;
							Debug.Assert(childSerializer != null, "Cannot find serializer for " + info.Name + "!");
							// Always call our own CreateInstance
							retVal = childSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
				return retVal;
			}
			
			/// <summary>
			/// Create a new instance of this moniker type 
			/// 
			/// Override this method in derived implementations to create
			/// any custom elements. This method should not be called from
			/// outside this class - use TryCreateMonikerInstance.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="reader">XmlReader, positioned at an element</param>
			/// <param name="partition">Partition to create the new element in</param>
			/// <returns></returns>
			/// <param name="sourceRolePlayer">ModelElement</param>
			/// <param name="relDomainClassId">Guid</param>
			protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
			{
				throw new NotSupportedException();
			}
			
			/// <summary>
			/// Build a lookup table of the derived implementation classes which this
			/// serialization behavior understands. The table is keyed by the MonikerTagName
			/// value of the serializer.
			/// </summary>
			private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
			{
				Debug.Assert(derivedClassMonikers == null);
				// Get the EP classID for ModelRoot (none of these behaviors have to operate on Eps)
				derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
				// Get the class ID from the domainclass tool window 
				DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(ClassesModelHasTypes.DomainClassId);
				Debug.Assert(baseClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
				// Get a collection of all subclasses
				ReadOnlyCollection<DomainClassInfo> subClasses = baseClassInfo.AllDescendants;
				// Fill the dictionary with all classes that can be created
				if (subClasses != null)
				{
					foreach (DomainClassInfo childInfo in subClasses)
					{
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childInfo.Id);
						if (childSerializer != null)
						{
							string childXmlTag = childSerializer.MonikerTagName;
							if (!(string.IsNullOrEmpty(childXmlTag)))
							{
								Debug.Assert(!derivedClassMonikers.ContainsKey(childXmlTag));
								derivedClassMonikers.Add(childXmlTag, childInfo);
							}
						}
					}
				}
			}
		#endregion

		#region Write methods
			/// <summary>
			/// Write a moniker to the XmlWriter. This should call writePropertiesAsAttributes to write
			/// any custom properties to the XmlWriter
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="element">Element to write</param>
			/// <param name="writer">XmlWriter</param>
			/// <param name="sourceRolePlayer">Source element</param>
			/// <param name="relSerializer">Relationship serializer creating the moniker (may not create monikers for all instances)</param>
			public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
			{
				// We don't support monikerizing
				ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassesModelHasTypes");
			}
			/// <summary>
			/// There should be no changes to this method.
			/// </summary>
			/// <param name="serializationContext"></param>
			/// <param name="element"></param>
			/// <param name="writer"></param>
			/// <param name="rootElementSettings"></param>
			public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
			{
				throw new NotSupportedException();
			}
			
			/// <summary>
			/// Serialize all properties to be given XmlWriteAsAttribute setting to attributes in the XmlWriter.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="element">ModelElement</param>
			/// <param name="writer">XmlWriter</param>
			protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
			{
			}

			/// <summary>
			/// Write additional child elements not defined in the custom tool schema. Derived classes
			/// should override this to handle serialization of their custom elements.
			/// </summary>
			/// <param name="serializationContext">SerializationContext</param>
			/// <param name="element">ModelElement</param>
			/// <param name="writer">XmlWriter</param>
			protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
			{
			}

			/// <summary>
			/// Calculate the fully qualified XmlName for this element.
			/// </summary>
			/// <param name="directory">SerializerDirectory used to serialize this element</param>
			/// <param name="element">ModelElement</param>
			/// <returns>Qualified XmlName for this ModelElement</returns>
			public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
			{
				#region Assertions and error handling
					Debug.Assert(directory != null);
					if (directory ==  null) throw new ArgumentNullException("directory");
					Debug.Assert(element != null);
					if (element == null) throw new ArgumentNullException("element");
				#endregion
				
				ClassesModelHasTypes currentElement = element as ClassesModelHasTypes;
				Debug.Assert(currentElement != null, "Expecting an instance of ClassesModelHasTypes!");
				
				// Get the element
				ModelElement linkedElement = currentElement.ClassesModel;
				if (linkedElement != null)
				{
					DomainClassXmlSerializer childSerializer = directory.GetSerializer(linkedElement.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
					return childSerializer.CalculateQualifiedName(directory, linkedElement);
				}
				return String.Empty;
			}

			/// <summary>
			/// There should be no changes to this method.
			/// </summary>
			/// <param name="directory"></param>
			/// <param name="element"></param>
			public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
			{
				#region Assertions and error handling
					Debug.Assert(directory != null);
					if (directory ==  null) throw new ArgumentNullException("directory");
					Debug.Assert(element != null);
					if (element == null) throw new ArgumentNullException("element");
					#endregion
				
				ClassesModelHasTypes currentElement = element as ClassesModelHasTypes;
				Debug.Assert(currentElement != null, "Expecting an instance of ClassesModelHasTypes!");
				
				// Get the element
				ModelElement linkedElement = currentElement.ClassesModel;
				if (linkedElement != null)
				{
					DomainClassXmlSerializer childSerializer = directory.GetSerializer(linkedElement.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
					return childSerializer.GetMonikerQualifier(directory, linkedElement);
				}
				return String.Empty;
			}
			/// <summary>
			/// There should be no changes to this property.
			/// </summary>
			public override bool SerializesId
			{
				get { return false; }
			}
			/// <summary>
			/// There should be no changes to this property.
			/// </summary>
			public override bool UsesFullForm
			{
				get { return false; }
			}
		#endregion
	}
}
#pragma warning restore 219, 162
