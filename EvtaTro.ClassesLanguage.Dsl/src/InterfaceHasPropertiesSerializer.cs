using System.Collections.Generic;
using System.Xml;
using System;
using Microsoft.VisualStudio.Modeling;
using System.Diagnostics;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Class to provide XML serialization for domain relationship InterfaceHasProperties.
	/// </summary>
	public class InterfaceHasPropertiesSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// InterfaceHasPropertiesSerializer constructor.
		/// </summary>
		public InterfaceHasPropertiesSerializer()
		{
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Get the XML tag name for this relationship.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return @"interfaceHasProperties";
			}
		}
		/// <summary>
		/// Get the moniker tag name for this relationship.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Get the moniker attribute name for this relationship.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region IRelationshipSerializer implementation
		/// <summary>
		/// Read a domain relationship instance from the specified XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Root element for this model.</param>
		/// <param name="reader">XmlReader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Read attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// Read elements
				if (!reader.IsEmptyElement)
				{
					// Advance to the next XmlElement
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Read the element.
						// NOTE: ReadElements will move the reader if it recognizes an element
						ReadElements(serializationContext, element, reader);

						// Check for extra XML elements
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip the extra element and all its children
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"InterfaceHasProperties");
				}
			}
			// Advance to the next XmlElement
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads the link targets EXCLUDING the source.
		/// EXPECTS that the Reader is on element mapping to the target.
		/// Note that this method will try to read additional child elements to form the model.  It will advance the reader.
		/// Return the targets and whether the link has a target element (to allow deferral of creation of the links).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Root element for this model.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;

			DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
			Debug.Assert(classSerializer != null, "Cannot find serializer for Property!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				rolePlayer = classSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, InterfaceHasProperties.PropertyDomainRoleId, rolePlayer);
					DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
					break;
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skip the extra element and all its children
					SerializationUtilities.Skip(reader);
				}
			}
			if (rolePlayer == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"InterfaceHasProperties");
			}
		}
		/// <summary>
		/// Read all XmlAttributes.  NOTE: This method will NOT advance the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Root element for this model.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No properties to read from attributes
		}
		/// <summary>
		/// Read all child XmlElements.  For each recognized element, advances the reader to next element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Root element for this model.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No child elements to read
		}
		/// <summary>
		/// Attempt to create an instance of the InterfaceHasProperties.  
		/// If created, the reader position is advanced to the next XmlElement.
		/// Else, the reader position is unchanged.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition in which to create the element.</param>
		/// <returns>Instance of the element created (or null if not created).</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// MetaRelationship: Attempt to create an instance of one of the domain (derived) relationship serializers derived from InterfaceHasProperties.  
		/// If created, the reader position is advanced to the next XmlElement.
		/// Else, the reader position is unchanged.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition in which to create domain model.</param>
		/// <returns>Relationship created (or null if none).</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (!derivedTypesOnly && string.Compare(tag, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo classInfo = null;
					if (derivedClasses.TryGetValue(tag, out classInfo) && classInfo != null)
					{
						InterfaceHasPropertiesSerializer classSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as InterfaceHasPropertiesSerializer;
						Debug.Assert(classSerializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						newElement = classSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		/// <summary>
		/// Create an instance of the relationship type for domain class InterfaceHasProperties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition in which to create the relationship.</param>
		/// <returns>ModelElement instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new InterfaceHasProperties(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasProperties.InterfaceDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasProperties.PropertyDomainRoleId));
		}
		// Dictionary used to store mapping between tag name and derived DomainClassInfo
		// for all non-abstract DomainClasses deriving from InterfaceHasProperties
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

			DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(InterfaceHasProperties.DomainClassId);
			Debug.Assert(thisDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = thisDomainClassInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDerivedClasses)
				{
					// Add non-abstract classes to lookup table
					System.Type implementationClass = domainClassInfo.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (classSerializer != null)
						{
							string tag = classSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, domainClassInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Attempt to create an instance of the moniker the domain model relationship InterfaceHasProperties.  
		/// If created, the reader position is advanced to the next XmlElement.
		/// Else, the reader position is unchanged.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship class</param>
		/// <param name="partition">Partition to search</param>
		/// <returns>Instance of the Moniker created (or null if not created).</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			Moniker newMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (string.Compare(tag, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo classInfo = null;
					if (derivedClassMonikers.TryGetValue(tag, out classInfo) && classInfo != null)
					{
						InterfaceHasPropertiesSerializer classSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as InterfaceHasPropertiesSerializer;
						Debug.Assert(classSerializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						newMoniker = classSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMoniker;
		}
		/// <summary>
		/// Instantiate a moniker for this relationship.  
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Root element for this model.</param>
		/// <param name="partition">Partition to search.</param>
		/// <returns>ModelElementMoniker or null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		// Dictionary used to store mapping between monikerTag name and derived DomainClassInfo.
		// for all DomainClasses deriving from InterfaceHasProperties
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

			DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(InterfaceHasProperties.DomainClassId);
			Debug.Assert(thisDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = thisDomainClassInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDerivedClasses)
				{
					DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (classSerializer != null)
					{
						string monikerTag = classSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
							derivedClassMonikers.Add(monikerTag, domainClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Write the Xml moniker for this domain relationship to the XmlWriter.  
		/// NOTE: Cannot do this since no base model.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="element">DomainRelationship instance, a moniker to which should be written.</param>
		/// <param name="sourceRolePlayer">Role player that initiates the serialization (may be null).</param>
		/// <param name="relSerializer">Serializer that should be used to serialize the relationship (may be null but must not be abstract).</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"InterfaceHasProperties");
		}
		/// <summary>
		/// Write an XmlElement for the domain relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="element">DomainRelationship instance to be written.</param>
		/// <param name="rootElementSettings">RootElementSettings to use when writing.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Write all XmlAttributes.
		/// Does NOT need to close the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasProperties instance to be written.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// No custom attributes to write
		}
		/// <summary>
		/// Write all child XmlElements.
		/// Does NOT need to close the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InterfaceHasProperties instance to be written.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// No child elements to write
		}
		/// <summary>
		/// Calculate the qualified name for the relationship.  Needed for languages which support backreferences
		/// </summary>
		/// <param name="directory">Xml serializer directory</param>
		/// <param name="element">Element to calculate name for</param>
		/// <returns>String</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			InterfaceHasProperties relElement = element as InterfaceHasProperties;
			Debug.Assert(relElement != null, "Expecting an instance of InterfaceHasProperties!");
			ModelElement source = relElement.Interface;
			if (source != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(source.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + source.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, source);
			}
			return string.Empty;
		}
		/// <summary>
		/// Get a string representing the source model context for the relationship.  Needed for
		/// models that support backreferences that do not name the source modle an unique qualifier
		/// </summary>
		/// <param name="directory">Xml serializer directory</param>
		/// <param name="element">Element to get source information from</param>
		/// <returns>String</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			InterfaceHasProperties relElement = element as InterfaceHasProperties;
			Debug.Assert(relElement != null, "Expecting an instance of InterfaceHasProperties!");
			ModelElement sourceElement = relElement.Interface;
			if (sourceElement != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceElement);
			}
			return string.Empty;
		}
		/// <summary>
		/// Return whether this relationship should be serialized at all.  Normally, you want to serialize
		/// the relationship so that is should be used by the majority of the cases.  For embedding and x-embedding
		/// uses this should return false and required information should be processed in ReadTargetElements/WriteTargetElements.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Return whether this relationship uses its full form or a reduced form (only nested elements for the other side of the relationship).
		/// The majority of the custom serializations will return false for this.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
}
