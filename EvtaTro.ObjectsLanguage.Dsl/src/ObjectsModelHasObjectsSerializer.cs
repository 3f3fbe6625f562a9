/*
 * Reads ObjectsModelHasObjects links from XML, where each link element wraps the nested Object it
 * points to. TryCreateInstance and TryCreateDerivedInstance match the current element's tag
 * against this class's tag, or against a lazily built table of the tags of derived link classes,
 * and create a link whose role players are placeholders. Read then walks the link's children:
 * ReadTargetRolePlayer creates the first recognised Object, attaches it as the link's Object end
 * and hands the reader to that object's own serializer. Moniker creation, moniker writing and
 * plain writing either throw or log a serialization message, and qualified names come from the
 * serializer of the link's ObjectsModel end.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsModelHasObjectsSerializer

	/// <summary>
	/// Serializes the element
	/// </summary>
	public class ObjectsModelHasObjectsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps the XML tag of each concrete derived link class to its class info. It is built on
		/// first use by InternalTryCreateInstance and then reused for the life of this serializer
		/// instance, so domain classes added to the directory later are not seen.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag of each derived link class to its class info. It is built lazily by
		/// TryCreateMonikerInstance and then cached like derivedClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		public ObjectsModelHasObjectsSerializer()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// The exact tag that InternalTryCreateInstance compares against, with a current-culture
		/// comparison, when it decides whether the element is a plain link of this class.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "objectsModelHasObjects"; }
		}

		/// <summary>
		/// An empty moniker tag keeps this class out of any derived moniker table, because
		/// ConstructDerivedClassMonikersLookupTable skips empty tags.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read methods
		/// <summary>
		/// Reads the element from the reader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being read.</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Every null argument fails the debug assertion and then throws, so a release build
			// still rejects it.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Properties are read first, while the reader is still on the link's start tag,
			// because the attributes can only be read there.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// After a failure nothing more is parsed, but the final Skip still runs so the reader
			// leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// An empty link element has no nested Object, so it cannot name a target and is
				// reported as dangling.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// The target Object has to come first among the children; ReadElements sees
					// only what follows it.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// ReadElements reads nothing in this class, so the loop reports each remaining
					// child element as unexpected and skips it until an end tag or a failure stops
					// it.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ObjectsLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ObjectsModelHasObjects");
				}
			}
			// Moves the reader past the whole link element whichever branch ran, so the caller
			// resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player from the reader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being read.</param>
		/// <param name="reader">Xml reader.</param>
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

			ModelElement target = null;

			// The serializer for the base Object class is used for recognition, so
			// TryCreateInstance can also match tags of classes derived from Object.
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Object.DomainClassId);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for Object!");

			// Child elements are tried in order until one yields an Object, and each unrecognised
			// one is reported and skipped.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				target = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (target != null)
				{
					// This assigns the Object end of the placeholder link created by
					// CreateInstance.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ObjectsModelHasObjects.ObjectDomainRoleId, target);

					// The serializer is looked up again by the created element's actual class,
					// which may be a subclass, so its own properties and children are read by that
					// class's serializer.
					DomainClassXmlSerializer objectSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
					Debug.Assert(objectSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
					objectSerializer.Read(serializationContext, target, reader);
					// Only the first recognised Object is taken, and any later children are left
					// to the loop in Read.
					break;
				}
				else
				{
					ObjectsLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Reached when no child produced an Object, including when the loop stopped at once on
			// a failure or a non-element node.
			if (target == null)
			{
				ObjectsLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ObjectsModelHasObjects");
			}
		}

		/// <summary>
		/// Reads the properties from the attributes of the reader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being read.</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads the elements from the reader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being read.</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create a ModelElement instance from an element in current XML file
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Store partition</param>
		/// <returns>Instance of a domain class serialized inside the &lt;ObjectsModelHasObjects&gt; XML element in the file.</returns>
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

			// false lets a tag equal to XmlTagName create a link of this exact class, and also
			// allows the derived-class lookup.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create an ElementLink instance from an element in current XML file
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Store partition</param>
		/// <returns>Instance of a domain class serialized inside the &lt;ObjectsModelHasObjects&gt; XML element in the file.</returns>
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

			// true skips the exact-tag match, so only tags of derived link classes create
			// anything, and the result is cast to ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement modelElement = null;
			// It returns null without moving the reader when the context has already failed or the
			// reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// For example, a local name of "objectsModelHasObjects" with derivedTypesOnly
				// false creates the link here; any other name goes to the derived-class table.
				if (!derivedTypesOnly && StringComparer.CurrentCulture.Compare(localName, XmlTagName) == 0)
				{
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo derivedClassInfo = null;
					// A tag found in neither place leaves modelElement null, so the caller decides
					// what to do with an unrecognised element.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ObjectsModelHasObjectsSerializer derivedRelSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ObjectsModelHasObjectsSerializer;
						Debug.Assert(derivedRelSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// The derived class's own serializer creates the instance, so a derived
						// link gets that class's CreateInstance and not this one.
						modelElement = derivedRelSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return modelElement;
		}

		/// <summary>
		/// Implementation of CreateInstance method.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Store partition</param>
		/// <returns>Instance of a domain class serialized inside the &lt;ObjectsModelHasObjects&gt; XML element in the file.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholder role assignments, which lets the link exist before
			// its role players are known; ReadTargetRolePlayer fills in the Object end.
			return new ObjectsModelHasObjects(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(ObjectsModelHasObjects.ObjectsModelDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(ObjectsModelHasObjects.ObjectDomainRoleId));
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// The dictionary uses the same current-culture comparer as the exact-tag check, so
			// both lookups match names the same way.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo containingClass = domainDataDirectory.GetDomainClass(ObjectsModelHasObjects.DomainClassId);
			Debug.Assert(containingClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = containingClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract classes are skipped because no instance of them can be created from
					// a tag.
					if (derivedClassType.IsAbstract)
						continue;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string derivedClassTag = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(derivedClassTag))
						{
							// Two derived classes sharing one tag fail this assertion in debug
							// builds, while in release builds Add throws on the duplicate key.
							Debug.Assert(!derivedClasses.ContainsKey(derivedClassTag));
							derivedClasses.Add(derivedClassTag, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion
		#region TryCreateMonikerInstance methods

		/// <summary>
		/// Tries to create a moniker for the specified relationship
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">Source Role Player</param>
		/// <param name="relDomainClassId">Relationship class Id</param>
		/// <param name="partition">Store partition</param>
		/// <returns>Instance of a obsolete moniker type in V1 files.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, and an XML element's local name is never empty, so this
				// match does not succeed and the lookup falls to the derived moniker table.
				if (StringComparer.CurrentCulture.Compare(localName, MonikerTagName) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Unlike the element-tag table, this table keeps abstract classes, filtering
					// only on a non-empty moniker tag.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ObjectsModelHasObjectsSerializer derivedRelSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ObjectsModelHasObjectsSerializer;
						Debug.Assert(derivedRelSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// The derived serializer supplies the moniker; a tag with no entry leaves
						// moniker null.
						moniker = derivedRelSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Implementation of CreateMonikerInstance method.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">Source Role Player</param>
		/// <param name="relDomainClassId">Relationship class Id</param>
		/// <param name="partition">Store partition</param>
		/// <returns>Instance of a obsolete moniker type in V1 files.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this class have no moniker form of their own, so creating one from this
			// serializer always throws.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo containingClass = domainDataDirectory.GetDomainClass(ObjectsModelHasObjects.DomainClassId);
			Debug.Assert(containingClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = containingClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string derivedClassMonikerTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerTag));
							derivedClassMonikers.Add(derivedClassMonikerTag, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion
		#region Write methods
		/// <summary>
		/// Writes the Moniker element fromthe element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being written.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Role Player of the dependent role in the relationship, if different from element</param>
		/// <param name="relSerializer">The relationship serializer writing this element</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Instead of writing anything, it records a CannotMonikerizeElement message in the
			// context, so a reference to this link cannot be written as a moniker.
			ObjectsLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ObjectsModelHasObjects");
		}

		/// <summary>
		/// Writes the element to the writer
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being written.</param>
		/// <param name="writer">Xml writer</param>
		/// <param name="rootElementSettings">Root element serialization settings</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing a link through this serializer always throws NotSupportedException.
			throw new NotSupportedException();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		#endregion

		/// <summary>
		/// A link has no name of its own, so its qualified name is the one computed by the
		/// serializer of its ObjectsModel end.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ObjectsModelHasObjects instance = element as ObjectsModelHasObjects;
			Debug.Assert(instance != null, "Expecting an instance of ObjectsModelHasObjects!");
			// A link with no ObjectsModel attached yet, such as one still holding a placeholder,
			// gets an empty string.
			ModelElement rolePlayer = instance.ObjectsModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Follows the same route as CalculateQualifiedName, taking the qualifier from the
		/// ObjectsModel end's serializer, or an empty string when there is none.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ObjectsModelHasObjects instance = element as ObjectsModelHasObjects;
			Debug.Assert(instance != null, "Expecting an instance of ObjectsModelHasObjects!");
			ModelElement rolePlayer = instance.ObjectsModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// false tells the serialization framework that no Id is written or read for these links.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// false selects the short form, in which the link element holds only its nested target and
		/// no wrapping of role-player references.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
	#endregion
}
