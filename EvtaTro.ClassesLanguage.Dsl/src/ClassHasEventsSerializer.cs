/*
 * Reads the XML form of the ClassHasEvents relationship, which links a class to one of its events,
 * while a model is loaded. Read consumes the relationship element: it reads attributes, steps to
 * the first child to build the Event target role player, and then hands the remaining children to
 * an overridable hook. TryCreateInstance and TryCreateDerivedInstance map an XML tag either to
 * this relationship or to a non-abstract derived relationship, through a lookup table built on
 * first use and cached in a field. Moniker lookups follow the same pattern with a second table. On
 * the write side, full writing throws, monikerizing only reports an error, and names and
 * qualifiers are taken from the Class role player's serializer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using System.Xml;

namespace EvtaTro.ClassesLanguage
{
	#region ClassHasEventsSerializer

	public class ClassHasEventsSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Maps a derived relationship's XML tag name to its domain class; null until
		/// ConstructDerivedClassesLookupTable first runs, then reused by this serializer instance
		/// for every later lookup.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a derived relationship's moniker tag name to its domain class; null until
		/// ConstructDerivedClassMonikersLookupTable first runs, then cached like derivedClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Fields

		#region Constructor(s)

		public ClassHasEventsSerializer()
		{
		}

		#endregion // Constructor(s)

		#region Properties

		/// <summary>
		/// Tag that InternalTryCreateInstance matches to create a plain ClassHasEvents when derived
		/// types are not required.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough()]
			get { return "classHasEvents"; }
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough()]
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough()]
			get { return string.Empty; }
		}

		/// <summary>
		/// No id attribute is read or written for the link element itself.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		public override bool UsesFullForm
		{
			get { return false; }
		}

		#endregion // Properties

		#region Deserializer Overrides

		#region Read(s)

		/// <summary>
		/// Expects the reader on the relationship element and leaves it past that element's end,
		/// whether reading succeeded or failed.
		/// </summary>
		public override void Read
		(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Sanity Checks
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			#endregion

			#region Read Properties
			// Read property values in as attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion

			#region Read Elements (Child Elements)
			// If there are any errors then don't continue
			if(!serializationContext.Result.Failed)
			{
				// An empty element has no child to supply the Event, so it is reported as a
				// dangling relationship instead of being read.
				if(!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass either lets ReadElements consume elements or reports and skips
					// one, so the reader always advances. Example: for a relationship element
					// holding an event child and then a foo child, the event child becomes the
					// target and, with the default empty ReadElements, foo is reported as
					// unexpected and skipped.
					while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader); // Skip the bad element
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasEvents");
				}
			}
			#endregion
			// Runs even after a failure, so the caller's reader ends up after this relationship
			// rather than inside it.
			SerializationUtilities.Skip(reader); // Skip the end element
		}

		/// <summary>
		/// Takes only the first child element that the Event serializer can turn into an instance;
		/// child elements before it are reported and skipped, and any after it are left for Read's
		/// loop.
		/// </summary>
		protected virtual void ReadTargetRolePlayer
		(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Sanity Checks
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			#endregion
			ModelElement targetRolePlayer = null;

			// Full form of the relationship, read in the elements.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Event.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for Event!");
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if(targetRolePlayer != null)
				{
					// Replaces the placeholder Event role set by CreateInstance with the newly
					// created element.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ClassHasEvents.EventDomainRoleId, targetRolePlayer);
					// The serializer is looked up by the created element's actual class, not
					// Event, so the properties of a derived event are read by its own serializer.
					DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(relSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					relSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader); // Skip the bad element
				}
			}
			// Reached when every child element was skipped or the reader ran out of elements
			// before one matched.
			if(targetRolePlayer == null) // Full form of the relationship
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ClassHasEvents");
			}
		}

		/// <summary>
		/// Called by Read before any child is touched; the default reads nothing.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes
		(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This is an application specific element.
		}

		/// <summary>
		/// Called repeatedly by Read; an override must move the reader past each element it
		/// consumes, or Read reports that element as unexpected and skips it.
		/// </summary>
		protected virtual void ReadElements
		(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// This is an application specific element.
		}

		#endregion

		#region TryCreateInstance(s)

		/// <summary>
		/// Accepts this relationship's own tag as well as the tags of derived relationships.
		/// </summary>
		public override ModelElement TryCreateInstance
		(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Sanity Checks
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Ignores this relationship's own tag and accepts only tags found in the derived-class
		/// table.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance
		(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Sanity Checks
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink; // RelationshipXmlSerializers only support derived instance creation.
		}

		/// <summary>
		/// Returns null, without moving the reader, when the context has already failed, the reader
		/// is at the end or not on an element, or the tag matches nothing. Tag comparison is
		/// culture-aware and case-sensitive, matching the comparer of the lookup table.
		/// </summary>
		private ModelElement InternalTryCreateInstance
		(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			#region Init Vars
			ModelElement retVal = null;
			#endregion // Init Vars
			#region Reading the XML
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if(!derivedTypesOnly && string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on the first tag that is not this class's own and is kept
					// for later calls.
					if(derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo createClass = null;
					if(derivedClasses.TryGetValue(localName, out createClass) && createClass != null)
					{
						// The derived serializer must itself derive from ClassHasEventsSerializer
						// to be used here; it creates the instance of its own class.
						ClassHasEventsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(createClass.Id) as ClassHasEventsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + createClass.Name + "!");
						retVal = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
			#endregion // Reading the XML
		}

		protected override ModelElement CreateInstance
		(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders; only the Event role is set by this serializer, in
			// ReadTargetRolePlayer.
			return new ClassHasEvents(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasEvents.ClassDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ClassHasEvents.EventDomainRoleId));
		}

		/// <summary>
		/// Adds every non-abstract descendant of ClassHasEvents whose serializer exists and has a
		/// non-empty XmlTagName. Two descendants with the same tag trip the assert in debug builds,
		/// and Add then throws ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Uses the same current-culture comparison as InternalTryCreateInstance, so lookups
			// agree with the direct tag check.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ClassHasEvents.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDesendants = domainClass.AllDescendants;
			if(allDesendants != null)
			{
				foreach(DomainClassInfo derivedDomainClass in allDesendants)
				{
					System.Type derivedType = derivedDomainClass.ImplementationClass;
					if(!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if(xmlSerializer != null)
						{
							string tagName = xmlSerializer.XmlTagName;
							if(!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		#endregion

		#region TryCreateMonikerInstance(s)

		/// <summary>
		/// Works like InternalTryCreateInstance but matches MonikerTagName and uses the moniker
		/// table, returning null when nothing matches.
		/// </summary>
		public override Moniker TryCreateMonikerInstance
		(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Sanity Checks
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion

			#region Init Vars
			Moniker retVal = null;
			#endregion // Init Vars
			#region Reading the XML
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if(string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if(derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo createClass = null;
					if(derivedClassMonikers.TryGetValue(localName, out createClass) && createClass != null)
					{
						ClassHasEventsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(createClass.Id) as ClassHasEventsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + createClass.Name + "!");
						// The moniker is built by the derived class's own serializer.
						retVal = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
			#endregion // Reading the XML
		}

		/// <summary>
		/// Throws, so moniker creation only works through a derived serializer that overrides this
		/// method.
		/// </summary>
		protected override Moniker CreateMonikerInstance
		(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike the element table, abstract descendants are not filtered out; only the serializer
		/// and a non-empty MonikerTagName are required.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ClassHasEvents.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDesendants = domainClass.AllDescendants;
			if(allDesendants != null)
			{
				foreach(DomainClassInfo derivedDomainClass in allDesendants)
				{
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if(xmlSerializer != null)
					{
						string tagName = xmlSerializer.MonikerTagName;
						if(!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, derivedDomainClass);
						}
					}
				}
			}
		}

		#endregion

		#endregion // Deserializer Overrides

		#region Serializer Overrides
		#region Write(s)

		/// <summary>
		/// Writes nothing; it only adds a CannotMonikerizeElement message to the context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassHasEvents");
		}
		/// <summary>
		/// Full writing of this relationship is not supported and always throws.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// The link's qualified name is the one computed by the serializer of its Class role
		/// player, or an empty string when no class is set.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Sanity Checks
			Debug.Assert(directory != null);
			if(directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			#endregion
			// A non-ClassHasEvents element passes the debug assert only in release builds and then
			// fails on the Class access below.
			ClassHasEvents @classhasevents = element as ClassHasEvents;
			#region Sanity Checks
			Debug.Assert(@classhasevents != null, "Expecting an instance of ClassHasEvents!");
			#endregion
			ModelElement classElement = @classhasevents.Class;
			if(classElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(classElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + classElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, classElement);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Follows the same rule as CalculateQualifiedName: the Class role player's qualifier, or
		/// an empty string when no class is set.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Sanity Checks
			Debug.Assert(directory != null);
			if(directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			#endregion
			ClassHasEvents @classhasevents = element as ClassHasEvents;
			#region Sanity Checks
			Debug.Assert(@classhasevents != null, "Expecting an instance of ClassHasEvents!");
			#endregion
			ModelElement classElement = @classhasevents.Class;
			if(classElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(classElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + classElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, classElement);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Write-side counterpart of ReadPropertiesFromAttributes; the default writes nothing.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes
		(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// This is an application specific element.
		}
		/// <summary>
		/// Write-side counterpart of ReadElements; the default writes nothing.
		/// </summary>
		protected virtual void WriteElements
		(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// This is an application specific element.
		}

		#endregion
		#endregion // Serializer Overrides
	}
	#endregion //ClassHasEventsSerializer
}
