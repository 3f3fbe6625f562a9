using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using EvtaTro.ClassesLanguage;

namespace EvtaTro.ClassesLanguage
{
	#region ClassHasMethodsSerializer
	/// <summary>
	/// Serializer for ClassHasMethods.
	/// </summary>
	[CLSCompliant(false)]
	public class ClassHasMethodsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// ClassHasMethodsSerializer Constructor
		/// </summary>
		public ClassHasMethodsSerializer()
			: base()
		{
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Derived class lookup table.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Derived class moniker lookup table.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region XML Tag and Attribute Names
		/// <summary>
		/// The XML tag name (usually with a namespace prefix) for this DomainPath.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"classHasMethods"; }
		}

		/// <summary>
		/// The XML tag to identify elements of this class within a Dsl Moniker XML block.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The name of the "qualified name" attribute, i.e. the attribute that contains a qualified name
		/// for this ClassHasMethods.  Qualified name is a combination of the Dsl namespace, a separator, and the instance's name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read ClassHasMethods Properties and Normal Elements

		/// <summary>
		/// Reads the XML following the specified 'reader' to fill in the passed in ClassHasMethods's properties and relationships.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="element">The element to read into.</param>
		/// <param name="reader">The XmlReader to deserialize from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Standard code to verify parameters and skip to the first XmlElement child of the domain element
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
					// Skip to first child element.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Read child elements
					while (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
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
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasMethods");
				}
			}

			// Skip beyond the element containing this ClassHasMethods.
			SerializationUtilities.Skip(reader);
			#endregion  // Standard code to verify parameters and skip to the first XmlElement child of the domain element
		}

		#region Read Target Role Player
		/// <summary>
		/// Creates the target role player of a ClassHasMethods from serialized XML.
		/// The target is typically one of the 'from' types on a embedding relationship.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="element">The element to read the target into.</param>
		/// <param name="reader">The XmlReader to deserialize from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement targetModelElement = null;
			// Grab the serializer for the first possible child
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for Method!");

			// Loop over possible child elements until we find one we expect for our target.
			while (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
			{
				// Get the target from the reader
				targetModelElement = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetModelElement != null)
				{
					#region Set Target Role on ClassHasMethods
					// Set the target Role
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ClassHasMethods.MethodDomainRoleId, targetModelElement);

					// Now that all of the information about the target is known, set it
					// by Reading from XML.
					DomainClassXmlSerializer actualTargetSerializer = serializationContext.Directory.GetSerializer(targetModelElement.GetDomainClass().Id);
					Debug.Assert(actualTargetSerializer != null, "Cannot find serializer for " + targetModelElement.GetDomainClass().Name + "!");
					actualTargetSerializer.Read(serializationContext, targetModelElement, reader);
					#endregion Set Target Role on ClassHasMethods
					break; // Done looking!
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			if (targetModelElement == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasMethods");
				return;
			}
		}
		#endregion  // Read Target Role Player

		#region Reading ClassHasMethods from Attributes
		/// <summary>
		/// Reads attributes from Xml into properties on ClassHasMethods.  Be sure to call the
		/// base implementation since it reads attributes for base properties.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="element">The element corresponding with the current reader position.</param>
		/// <param name="reader">The XmlReader to deserialize from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion  // Reading ClassHasMethods from Attributes

		#region Reading ClassHasMethods from Child Elements
		/// <summary>
		/// Reads elements from Xml into properties on ClassHasMethods.  Be sure to call the
		/// base implementation first, since it parses elements for base domain properties.
		/// </summary>
		/// <param name="serializationContext">The serialization context to use.</param>
		/// <param name="element">The element corresponding with the current reader position.</param>
		/// <param name="reader">The XmlReader to deserialize from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		#endregion  // Reading ClassHasMethods from Child Elements
		#endregion
		#region TryCreateInstance
		/// <summary>
		/// Creates an instance of a Dsl ClassHasMethods to be read from the XmlReader.
		/// Uses the dsl schema identifier taken from the XmlReader's current position and resolved againt the
		/// Xml Serializer directory to find the correct factory for the class instance.
		/// </summary>
		/// <remarks>
		/// This function is used to create instances of Dsl ClassHasMethods from existing markup.
		/// The correct derived type to create is determined by looking at the current XmlReader element's tag name.
		/// In order for this function to create a valid instance, there must have been a custom deserializer
		/// registered for the element tag name during initialization.  This is done by looking at an assembly's
		/// custom attributes for the dsl-generated semantic structure schema attributes.
		/// </remarks>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="partition">The partition in which to create the class instance.</param>
		/// <returns>A ModelElement or null if one could not be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Standard error checking
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates an instance of a Dsl ClassHasMethods to be read from the XmlReader's current position.
		/// Uses the dsl schema identifier taken from the XmlReader's current position and resolved againt the
		/// Xml Serializer directory to find the correct factory for the class instance.
		/// </summary>
		/// <remarks>
		/// This function is used to create instances of Dsl ClassHasMethods derived classes from existing markup.
		/// The correct derived type to create is determined by looking at the current XmlReader element's tag name.
		/// In order for this function to create a valid instance, there must have been a custom deserializer
		/// registered for the element tag name during initialization.  This is done by looking at an assembly's
		/// custom attributes for the dsl-generated semantic structure schema attributes.
		/// </remarks>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="partition">The partition in which to create the class instance.</param>
		/// <returns>A ElementLink or null if one could not be created.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Standard error checking
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Internal helper function for creating instances.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="partition">The partition in which to create the class instance.</param>
		/// <param name="derivedTypesOnly">Only create derived types</param>
		/// <returns>A ElementLink or null if one could not be created.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;
			if (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
			{
				string schemaElementName = reader.LocalName; // Ignore namespace prefix
				if (!derivedTypesOnly && string.Compare(schemaElementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(schemaElementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ClassHasMethodsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassHasMethodsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of a Dsl ClassHasMethods with placeholder role assignments.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="partition">The partition in which to create the class instance.</param>
		/// <returns>A ModelElement or null if one could not be created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ClassHasMethods(
				partition,
				new RoleAssignment[]{
RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasMethods.ClassDomainRoleId), 
RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasMethods.MethodDomainRoleId)}
			);
		}

		/// <summary>
		/// Construct the lookup table used to optimize XML deserialization.
		/// </summary>
		/// <param name="serializationContext"> The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="domainDataDirectory">The domain data directory for the current domain model.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>((IEqualityComparer<string>)StringComparer.CurrentCulture);

			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(ClassHasMethods.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedDomainClassInfos = rootDomainClassInfo.AllDescendants;
			if (derivedDomainClassInfos != null)
			{
				foreach (DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					System.Type derivedType = derivedDomainClassInfo.ImplementationClass;
					if (derivedType.IsAbstract)
						continue;

					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (derivedClassSerializer == null)
						continue;

					string tagName = derivedClassSerializer.XmlTagName;
					if (!string.IsNullOrEmpty(tagName))
					{
						Debug.Assert(!derivedClasses.ContainsKey(tagName));
						derivedClasses.Add(tagName, derivedDomainClassInfo);
					}
				}
			}
		}

		#endregion  // TryCreateInstance

		#region ClassHasMethods Deserialization Methods

		#region Monikers

		#region TryCreateMonikerInstance
		/// <summary>
		/// Creates an instance of a Moniker to be read from the XmlReader's current position.
		/// </summary>
		/// <remarks>
		/// This function is used to create instances of Monikers from existing markup.
		/// The correct derived type to create is determined by looking at the current XmlReader element tag name.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship with this moniker on it.</param>
		/// <param name="relDomainClassId">The domain relationship containing this moniker.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>A Moniker or null if one could not be created.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Standard error checking
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion

			Moniker instance = null;
			if (!(serializationContext.Result.Failed || reader.EOF) && reader.NodeType == XmlNodeType.Element)
			{
				string schemaElementName = reader.LocalName; // Ignore namespace prefix
				if (string.Compare(schemaElementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(schemaElementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ClassHasMethodsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassHasMethodsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}
		/// <summary>
		/// Monikers are not supported for ClassHasMethods.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="relDomainClassId">The domain relationship containing this moniker.</param>
		/// <param name="reader">An XmlReader used for scanning the current element.</param>
		/// <param name="partition">The partition.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship with this moniker on it.</param>
		/// <returns>Never returns; always throws NotSupportedException.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct the lookup table used to optimize XML deserialization.
		/// </summary>
		/// <param name="serializationContext"> The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="domainDataDirectory">The domain data directory for the current domain model.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>((IEqualityComparer<string>)StringComparer.CurrentCulture);

			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(ClassHasMethods.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedDomainClassInfos = rootDomainClassInfo.AllDescendants;
			if (derivedDomainClassInfos != null)
			{
				foreach (DomainClassInfo derivedDomainClassInfo in derivedDomainClassInfos)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (derivedClassSerializer == null)
						continue;

					string tagName = derivedClassSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(tagName))
					{
						Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
						derivedClassMonikers.Add(tagName, derivedDomainClassInfo);
					}
				}
			}
		}
		#endregion  // TryCreateMonikerInstance

		/// <summary>
		/// Reports that a ClassHasMethods cannot be written as a Moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="element">The element to place into an external document.</param>
		/// <param name="writer">The XmlWriter containing the current document.</param>
		/// <param name="sourceRolePlayer">The rolePlayer of the relationship containing this element.</param>
		/// <param name="relSerializer">The serializer for the containing relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassHasMethods");
		}

		#endregion  // Monikers
		#endregion

		#region General Writing

		/// <summary>
		/// Writing a ClassHasMethods as an XmlElement is not supported.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="element">The element of the domain relationship to write.</param>
		/// <param name="writer">The XmlWriter used for writing.</param>
		/// <param name="rootElementSettings">Structure used to pass additional settings or state from the root element down to child elements.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		#region Writing ClassHasMethods Properties
		/// <summary>
		/// Writes attributes for any domain properties on this ClassHasMethods element.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="element">The element of the domain relationship to write.</param>
		/// <param name="writer">The XmlWriter to write with.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion  // Writing ClassHasMethods Properties

		#region Writing ClassHasMethods Child Elements
		/// <summary>
		/// Writes child elements for this ClassHasMethods via the writer
		/// to the XmlStore currently being written to. 
		/// Be sure to call the base function to write properties for the base classes.
		/// </summary>
		/// <param name="serializationContext">The serialization context used for type-related operations, message logging, and progress reporting.</param>
		/// <param name="element">The element of the domain relationship to write.</param>
		/// <param name="writer">The XmlWriter used for writing.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion Writing ClassHasMethods Child Elements

		#endregion  // General Writing

		#region SerializationHelper Overloads

		/// <summary>
		/// Generates a string that uniquely identifies this ClassHasMethods when writing the element as child of a document root element.
		/// Uses the serializerDirectory to determine the prefix to use for this element's namespace's prefix.
		/// e.g. namespaceToPrefixLookup[domainNamespace] will yield domain schema namespace prefix for the URI to this element.
		/// </summary>
		/// <param name="directory">The directory containing domain loaded domain models.</param>
		/// <param name="element">The element to calculate the qualified name for.</param>
		/// <returns>The qualified xml elment name used to serialize this ClassHasMethods</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ClassHasMethods relationship = element as ClassHasMethods;
			Debug.Assert(relationship != null, "Expecting an instance of ClassHasMethods!");

			ModelElement targetElement = relationship.Class;
			if (targetElement != null)
			{
				// Attempt to get a unique name from the target serializer
				DomainClassXmlSerializer targetSerializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return targetSerializer.CalculateQualifiedName(directory,  targetElement);
			}
			
			return string.Empty;
		}

		/// <summary>
		/// Generates the Moniker qualifier text that will be written as part of a Xml Moniker created for an instance of ClassHasMethods.
		/// </summary>
		/// <param name="directory">The directory containing domain loaded domain models.</param>
		/// <param name="element">The element to generate the moniker qualifier for.</param>
		/// <returns>Returns the moniker qualifier, i.e. Namespace:name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ClassHasMethods relationship = element as ClassHasMethods;
			Debug.Assert(relationship != null, "Expecting an instance of ClassHasMethods!");

			ModelElement targetElement = relationship.Class;
			if (targetElement != null)
			{
				// Attempt to get a unique name from the target serializer
				DomainClassXmlSerializer targetSerializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return targetSerializer.GetMonikerQualifier(directory, targetElement);
				}

			return string.Empty;
		}

		#endregion  // SerializationHelper Overloads

		// Serialization Behavior Flags

		/// <summary>
		/// Returns false to indicate that we do not serialize the semantic id.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false to indicate that we use the short form.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
	#endregion // ClassHasMethodsSerializer
}
