/*
 * Reads and writes Interface model elements as XML in the modeling store, and reads and writes
 * references to them as monikers. Loading starts with TryCreateInstance. It accepts either the
 * "interface" tag or a tag from a derived class's serializer. CreateInstance then builds the
 * element from its Id attribute. Read then takes the attributes and the grouped "methods",
 * "properties" and "events" children, and each child is handed to the serializer for its own
 * domain class. Saving mirrors this: Write emits the start tag, the Id and the attributes, then
 * one wrapper per non-empty child group. Each serializer instance fills its two tag lookup tables
 * on first use and then keeps them.
 */
using EvtaTro.ClassesLanguage;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Diagnostics;
namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// <para>Interface serializer.</para>
	/// </summary>
	public class InterfaceSerializer : TypeSerializer
	{
		#region Serialization related variables and methods
		/// <summary>
		/// Lookup table maps manual serializer XML root element tag name to concrete domain classes deriving from Interface.
		/// </summary>
		/// <remarks>
		/// Tag name is the XmlTagName of the manual serializer class for a domain class.
		/// Domain class must be concrete and descend from Interface (directly or not).
		/// </remarks>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lookup table maps manual serializer Moniker XML root element tag name to concrete domain classes deriving from Interface.
		/// </summary>
		/// <remarks>
		/// Tag name is the MonikerTagName of the manual serializer class for a domain class.
		/// Domain class must be concrete and descend from Interface (directly or not).
		/// </remarks>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#region Specific type getters and typed element read
		/// <summary>
		/// Gets the name of the XML tag for this element.
		/// </summary>
		/// <value>The name of the XML tag for this element.</value>
		public override String XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
    			// Write uses this tag and TryCreateInstance matches it. The match is a
    			// case-sensitive current-culture comparison, so "Interface" would not match.
    			return "interface";
			}
		}
		/// <summary>
		/// Gets the name of the XML tag for this element's moniker.
		/// </summary>
		/// <value>The name of the XML tag for this element's moniker.</value>
		public override String MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
    			// TryCreateMonikerInstance matches this tag and WriteMoniker emits it, as in
    			// <interfaceMoniker Id="..."/>.
    			return "interfaceMoniker";
			}
		}
		/// <summary>
		/// Gets the name of the moniker's key attribute.
		/// </summary>
		/// <value>The name of the moniker's key attribute.</value>
		public override String MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
    			// Moniker references carry the target's Guid under this attribute. It is the same
    			// name Write uses for the element's own Id, and CreateInstance reads that Id.
    			return "Id";
			}
		}
		/// <summary>
		/// Reads from context and reader an XmlElement and copies the values into propertyBag
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			// Each argument is asserted for debug builds and also checked explicitly, so release
			// builds throw ArgumentNullException instead of failing later on a null.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			#endregion
			// Attributes are read while the reader still sits on the start tag. Child content is
			// read only after the reader is moved inside the element.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// If attribute reading recorded a failure, the children are not read. The final Skip
			// still runs, so the reader always leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing <interface .../> has no content to enter. In that case only the
				// closing Skip runs.
				if (!reader.IsEmptyElement)
				{
					// Move to the next element
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop ends on failure, at end of input, or on a non-element node such as
					// this element's end tag. ReadElements consumes every element it recognizes,
					// so any element still current afterwards is unknown.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Process symbol
						ReadElements(serializationContext, element, reader);
						// Unknown element, skip
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// An unrecognized child is reported as a message rather than thrown.
							// It is then skipped whole, so later siblings are still read.
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Move beyond the end of the element tag
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads elements and attributes and inits the Interface object.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Interface object.</param>
		/// <param name="reader">Xml to read.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The inherited reading runs first. Whatever element the reader stands on afterwards
			// is offered to this class's three child groups.
			base.ReadElements(serializationContext, element, reader);
			Interface myParent = element as Interface;
			Debug.Assert(myParent != null, "Expecting an instance of Interface!");
			// The group reader runs only if an element is still current. A failure or the end tag
			// means there is nothing left for it.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, myParent, reader);
		}
		/// <summary>
		/// Reads XML of child elements owned through className
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Interface object.</param>
		/// <param name="reader">Xml to read.</param>
		private static void ReadChildElements(SerializationContext serializationContext, Interface element, XmlReader reader)
		{
			// Groups may appear in any order and may repeat. For example, methods, events, then
			// methods again are all read, each into the same collections.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Save element name to use after it's been skipped
				string elementName = reader.LocalName;
				// The local name is matched exactly. Prefixes are ignored because LocalName
				// carries no prefix.
				switch (elementName)
				{
					case "methods":
					{
						// For a non-empty wrapper, the reader steps onto its first item, reads the
						// items until the wrapper's end tag, and then Skip moves beyond the
						// wrapper.
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadInterfaceHasMethodsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							// An empty wrapper such as <methods/> has no items and is only stepped
							// over.
							SerializationUtilities.Skip(reader);
						}
						break;
					}
					case "properties":
					{
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadInterfaceHasPropertiesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						break;
					}
					case "events":
					{
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadInterfaceHasEventsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						break;
					}
					default:
						// An unknown tag ends this reader without consuming anything. The reader
						// stays on it, so Read can report and skip it.
						return;
				}
			}
		}
		/// <summary>
		/// child methods
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Interface object.</param>
		/// <param name="reader">Xml to read.</param>
		private static void ReadInterfaceHasMethodsInstances(SerializationContext serializationContext, Interface element, XmlReader reader)
		{
			// Each item is tried in two ways. First it is tried as a Method element written
			// directly, the short form. Failing that, it is tried as an explicit
			// InterfaceHasMethods link element, and anything matching neither is skipped.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
				Debug.Assert(domainClassSerializer != null, "Cannot find serializer for Method!");
#pragma warning disable 219
				// A null result means the current tag is not one the Method serializer accepts.
				// Only then is the link form tried.
				Method child = domainClassSerializer.TryCreateInstance( serializationContext, reader, element.Partition) as Method;
#pragma warning restore 219
				if (child != null) // Success!  Great...
				{
					// The child is attached to the interface before its content is read. It is
					// therefore already owned by the interface while its own serializer runs.
					element.Methods.Add(child);
					// The lookup uses the child's actual domain class, so a class derived from
					// Method gets its own serializer and reads its own extra content.
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
					childSerializer.Read(serializationContext, child, reader);
				}
				else
				{
					System.Type linkType = typeof(InterfaceHasMethods);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(InterfaceHasMethods.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for InterfaceHasMethods!");
					// This runs for a tag that is not a Method tag. The relationship serializer
					// decides whether it names an InterfaceHasMethods link of some kind.
					InterfaceHasMethods linkInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceHasMethods;
					if (linkInstance != null) // Success!  Great...
					{
						// Check overridden
						if (linkInstance.GetType() == linkType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InterfaceHasMethods));
						}
						// Set the back pointer
						DomainRoleInfo.SetRolePlayer(linkInstance, InterfaceHasMethods.InterfaceDomainRoleId, element);
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						childSerializer.Read(serializationContext, linkInstance, reader);
					}
					else
					{
						// No element for us.  Skip the element and continue parsing.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// child properties
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Interface object.</param>
		/// <param name="reader">Xml to read.</param>
		private static void ReadInterfaceHasPropertiesInstances(SerializationContext serializationContext, Interface element, XmlReader reader)
		{
			// Same two-step scheme as the method items, using Property for the short form and
			// InterfaceHasProperties for the full link form.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
				Debug.Assert(domainClassSerializer != null, "Cannot find serializer for Property!");
#pragma warning disable 219
				Property child = domainClassSerializer.TryCreateInstance( serializationContext, reader, element.Partition) as Property;
#pragma warning restore 219
				if (child != null) // Success!  Great...
				{
					// As with methods, the property is attached before its serializer reads its
					// content.
					element.Properties.Add(child);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
					childSerializer.Read(serializationContext, child, reader);
				}
				else
				{
					System.Type linkType = typeof(InterfaceHasProperties);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(InterfaceHasProperties.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for InterfaceHasProperties!");
					InterfaceHasProperties linkInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceHasProperties;
					if (linkInstance != null) // Success!  Great...
					{
						// Check overridden
						if (linkInstance.GetType() == linkType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InterfaceHasProperties));
						}
						// Set the back pointer
						DomainRoleInfo.SetRolePlayer(linkInstance, InterfaceHasProperties.InterfaceDomainRoleId, element);
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						childSerializer.Read(serializationContext, linkInstance, reader);
					}
					else
					{
						// No element for us.  Skip the element and continue parsing.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// child events
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Interface object.</param>
		/// <param name="reader">Xml to read.</param>
		private static void ReadInterfaceHasEventsInstances(SerializationContext serializationContext, Interface element, XmlReader reader)
		{
			// Same two-step scheme again, using Event for the short form and InterfaceHasEvents
			// for the full link form.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(Event.DomainClassId);
				Debug.Assert(domainClassSerializer != null, "Cannot find serializer for Event!");
#pragma warning disable 219
				Event child = domainClassSerializer.TryCreateInstance( serializationContext, reader, element.Partition) as Event;
#pragma warning restore 219
				if (child != null) // Success!  Great...
				{
					// As with methods, the event is attached before its serializer reads its
					// content.
					element.Events.Add(child);
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
					childSerializer.Read(serializationContext, child, reader);
				}
				else
				{
					System.Type linkType = typeof(InterfaceHasEvents);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(InterfaceHasEvents.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for InterfaceHasEvents!");
					InterfaceHasEvents linkInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InterfaceHasEvents;
					if (linkInstance != null) // Success!  Great...
					{
						// Check overridden
						if (linkInstance.GetType() == linkType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InterfaceHasEvents));
						}
						// Set the back pointer
						DomainRoleInfo.SetRolePlayer(linkInstance, InterfaceHasEvents.InterfaceDomainRoleId, element);
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						childSerializer.Read(serializationContext, linkInstance, reader);
					}
					else
					{
						// No element for us.  Skip the element and continue parsing.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Expecting at a tag that could be a node of this class.
		/// Parse if it is of this class, otherwise just return.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			ModelElement element = null;
			// If a failure is recorded or no element is current, null is returned and the reader
			// is not moved.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// An exact "interface" tag creates a plain Interface here. Any other tag may still
				// belong to a derived class.
				if (String.Compare(elementName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-tag table is built on the first tag that is not "interface". The
					// same serializer instance then reuses it.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo instanceClassInfo = null;
					// Try get modified tag name in extension serializer
					if (derivedClasses.TryGetValue(elementName, out instanceClassInfo) && instanceClassInfo != null)
					{
						// Find the serializer
						InterfaceSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instanceClassInfo.Id) as InterfaceSerializer;
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + instanceClassInfo.Name + "!");
						element = instanceSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			// Null means the tag is not an Interface of any kind. Callers such as the child
			// readers above then try a link form or skip.
			return element;
		}
		/// <summary>
		/// Typed CreateInstance method - created due to the virtual CreateInstance expecting default element type (Interface)
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Extract guid from XML
			string idStr = reader.GetAttribute("Id");
			Guid objId;
			ModelElement element = null;
			try
			{
				// A missing Id is not fatal. A fresh Guid is generated and reported, and the
				// element is still created with it.
				if (idStr == null)
				{
					objId = Guid.NewGuid();
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, objId);
				}
				else
					objId = new Guid(idStr);
				// The element is created in the given partition with the parsed or generated Guid
				// as its identity.
				element = new Interface(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, objId));
			}
			catch (System.ArgumentNullException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			// This is null only when the Id could not be parsed.
			return element;
		}
		/// <summary>
		/// Populate derivedClasses lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// The table uses the same current-culture comparison as the tag match in
			// TryCreateInstance, so lookups agree with it.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Interface.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Every class below Interface in the domain model is considered, whether its parent is
			// direct or indirect.
			ReadOnlyCollection<DomainClassInfo> roots = rootClass.AllDescendants;
			if (roots != null)
			{
				foreach (DomainClassInfo domainClass in roots)
				{
					System.Type classType = domainClass.ImplementationClass;
					// Abstract classes are left out because this table is used to create
					// instances.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer clsSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (clsSerializer != null)
						{
							string tagName = clsSerializer.XmlTagName;
							// Classes whose serializer reports a null or empty tag get no entry,
							// so such classes cannot be recognized by tag.
							if (!string.IsNullOrEmpty(tagName))
							{
							    // Tags must be unique. Dictionary.Add throws ArgumentException on
							    // a duplicate key, and the assert flags it earlier in debug
							    // builds.
							    Debug.Assert(!derivedClasses.ContainsKey(tagName));
							    derivedClasses.Add(tagName, domainClass);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Tries to create moniker from reader; and may move reader to end of element
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			Moniker moniker = null;
			// As in TryCreateInstance, null is returned without moving the reader when no element
			// is current or a failure is recorded.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// The plain "interfaceMoniker" tag is handled by this serializer. Other tags are
				// looked up among derived classes.
				if (String.Compare(elementName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// default moniker
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// custom moniker
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo instanceClassInfo = null;
					// Try get modified tag name in extension serializer
					if (derivedClassMonikers.TryGetValue(elementName, out instanceClassInfo) && instanceClassInfo != null)
					{
						// Found a match, get instance serializer
						InterfaceSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instanceClassInfo.Id) as InterfaceSerializer;
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + instanceClassInfo.Name + "!");
						moniker = instanceSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			// Null means the tag is no Interface moniker, or the key was missing or invalid.
			return moniker;
		}
		/// <summary>
		/// Default moniker create, can be overridden by custom code.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The key attribute is unescaped before parsing. A null result is treated as a missing
			// reference.
			string monikerKey = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (monikerKey == null)
			{
				// A missing key is reported and no moniker is produced. The caller gets null, as
				// for an unknown tag.
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					// Parsing and reformatting with "D" normalizes the key. Braced or undashed
					// input becomes the 36-character 8-4-4-4-12 hyphenated form, the same form
					// Write and CalculateQualifiedName produce for Ids.
					Guid monikerGuid = new Guid(monikerKey);
					monikerKey = monikerGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
					// The key combines the normalized Guid, the relationship being read, the
					// Interface domain class and the store. Together they name the target by its
					// Id within that relationship.
					Moniker moniker = new Moniker(new MonikerKey(monikerKey, relDomainClassId, Interface.DomainClassId, partition.Store), partition.Store);
					// Record location info for instances
					moniker.Location = serializationContext.Location;
					// Record the line/column position -- lookup the interface
					System.Xml.IXmlLineInfo xmlLine = reader as System.Xml.IXmlLineInfo;
					// Line and column are recorded only when the reader exposes IXmlLineInfo.
					// Otherwise they keep their defaults.
					if (xmlLine != null)
					{
						moniker.Line = xmlLine.LineNumber;
						moniker.Column = xmlLine.LinePosition;
					}
					return moniker;
				}
				catch (System.FormatException)
				{
					// A key that is not a valid Guid is reported and yields no moniker.
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerKey);
					return null;
				}
				catch (System.OverflowException)
				{
					// OverflowException is handled the same way as a malformed key.
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerKey);
					return null;
				}
			}
		}
		/// <summary>
		/// Populate derivedClassMonikers lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(Interface.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Works like the element table, except that abstract classes are not excluded here. A
			// moniker only refers to an element and creates none.
			ReadOnlyCollection<DomainClassInfo> roots = rootClass.AllDescendants;
			if (roots != null)
			{
				foreach (DomainClassInfo domainClass in roots)
				{
					DomainClassXmlSerializer clsSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (clsSerializer != null)
					{
						string tagName = clsSerializer.MonikerTagName;
						// Classes without a moniker tag are left out. A duplicate tag would make
						// Dictionary.Add throw.
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, domainClass);
						}
					}
				}
			}
		}
		#endregion
		#region Specific type saver and typed element write
		/// <summary>
		/// Writes XML of element as a moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new System.ArgumentNullException("relSerializer");
			#endregion
			// The moniker key is the element's Id in "D" form. CreateMonikerInstance parses back
			// exactly this format.
			string monikerName = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!String.IsNullOrEmpty(monikerName));
			// The result is a single empty element such as <interfaceMoniker Id="..."/>, with no
			// child content.
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes XML object out to XmlWriter
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");
			#endregion
			// write element out to writer
			if (rootElementSettings == null || String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName);
			else
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			// dslVersion is written only when settings supply a version. ToString(4) always gives
			// four parts, for example 1.0.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// The Id comes before the other attributes. CreateInstance reads it back from this
			// attribute, so ids survive a round trip.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// A failure while writing attributes skips the children. The end tag is still written,
			// so the output stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				//Write out all the elements
				WriteElements(serializationContext, element, writer);
			}
			// End the tag
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write the children elements and/or child element references of an Interface element out to the XmlWriter
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Inherited content is written before this class's groups, matching the order in which
			// ReadElements consumes it.
			base.WriteElements(serializationContext, element, writer);
			Interface myParent = element as Interface;
			Debug.Assert(myParent != null, "Expecting an instance of Interface!");
			// Child groups are written only if nothing has failed so far.
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, myParent, writer);
		}
		/// <summary>
		/// Write the children elements and/or child element references of an Interface element out to the XmlWriter
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Interface element, XmlWriter writer)
		{
			// A wrapper is written only when there is at least one link. An interface without
			// methods emits no <methods> element, and reading treats its absence as an empty
			// group.
			ReadOnlyCollection<InterfaceHasMethods> linksToChildren = InterfaceHasMethods.GetLinksToMethods(element);
			if (!serializationContext.Result.Failed && linksToChildren.Count > 0)
			{
				writer.WriteStartElement("methods");
				System.Type linkType = typeof(InterfaceHasMethods);
				foreach (InterfaceHasMethods linkInstance in linksToChildren)
				{
					// Writing stops at the first failure, but the wrapper's end tag is still
					// written.
					if (serializationContext.Result.Failed)
						break;
					// Links of a derived type are written in full form by their own serializer.
					// Links of exactly InterfaceHasMethods are written as the bare Method. These
					// are the two forms the reader accepts.
					if (linkInstance.GetType() != linkType)
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						linkSerializer.Write(serializationContext, linkInstance, writer);
					}
					else
					{
						// In short form only the child element is written, and reading recreates
						// the link by adding the child to Methods.
						ModelElement child = linkInstance.Method;
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						childSerializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			// Same scheme for properties: a <properties> wrapper only when links exist, with
			// derived link types in full form.
			ReadOnlyCollection<InterfaceHasProperties> linksToChildren2 = InterfaceHasProperties.GetLinksToProperties(element);
			if (!serializationContext.Result.Failed && linksToChildren2.Count > 0)
			{
				writer.WriteStartElement("properties");
				System.Type linkType = typeof(InterfaceHasProperties);
				foreach (InterfaceHasProperties linkInstance in linksToChildren2)
				{
					if (serializationContext.Result.Failed)
						break;
					if (linkInstance.GetType() != linkType)
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						linkSerializer.Write(serializationContext, linkInstance, writer);
					}
					else
					{
						// A plain InterfaceHasProperties link is written as its Property alone.
						ModelElement child = linkInstance.Property;
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						childSerializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			// Same scheme for events under an <events> wrapper.
			ReadOnlyCollection<InterfaceHasEvents> linksToChildren3 = InterfaceHasEvents.GetLinksToEvents(element);
			if (!serializationContext.Result.Failed && linksToChildren3.Count > 0)
			{
				writer.WriteStartElement("events");
				System.Type linkType = typeof(InterfaceHasEvents);
				foreach (InterfaceHasEvents linkInstance in linksToChildren3)
				{
					if (serializationContext.Result.Failed)
						break;
					if (linkInstance.GetType() != linkType)
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						linkSerializer.Write(serializationContext, linkInstance, writer);
					}
					else
					{
						// A plain InterfaceHasEvents link is written as its Event alone.
						ModelElement child = linkInstance.Event;
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						childSerializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		#endregion
		#region Name/GUIDs
		/// <summary>
		/// Return a string that specifies Id
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			#endregion
			// The qualified name is just the Guid in "D" form, so it is unique within the store
			// regardless of any name the interface has.
			Interface myParent = element as Interface;
			Debug.Assert(myParent != null, "Expecting an instance of Interface!");
			return myParent.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Returns the qualified relationship.
		/// Not always the relationship name
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");
			#endregion
			// An empty qualifier is returned for every element, because the Id alone identifies an
			// interface.
			return string.Empty;
		}
		#endregion
		#endregion
	}
}
