/*
 * Reads and writes a Class model element as XML, together with its nested methods, properties,
 * fields and events. Reading starts at Read. It takes attributes through
 * ReadPropertiesFromAttributes, then hands the child tags to ReadElements, ReadChildElements and
 * the four per-relationship loops, which create each child through the serializer found for it in
 * serializationContext.Directory. Writing follows the same path through Write,
 * WritePropertiesAsAttributes, WriteElements and WriteChildElements, so a written class reads back
 * into the same shape. References to a Class go through monikers: WriteMoniker emits one from
 * CalculateQualifiedName, and TryCreateMonikerInstance turns one back into a Moniker, falling back
 * to a lazily built table of derived-class tags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.ClassesLanguage
{

	/// <summary>
	/// Serializer for the Class domain class. Tags of derived classes are resolved through the two
	/// lookup tables below, and the serializer found for a derived class is cast to
	/// ClassSerializer, so a derived class's serializer has to be a ClassSerializer for the
	/// delegated create calls to have something to run on.
	/// </summary>
	public class ClassSerializer : TypeSerializer
	{
		#region Derived Classes lookup
		/// <summary>
		/// Maps the XmlTagName of each non-abstract descendant of Class to its DomainClassInfo. It
		/// stays null until TryCreateInstance first meets a tag other than "class", and is then
		/// built once and kept for the life of this serializer instance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		#endregion

		#region Children lookup
		/// <summary>
		/// Maps the MonikerTagName of each descendant of Class, abstract ones included, to its
		/// DomainClassInfo. It is built lazily by TryCreateMonikerInstance the first time a moniker
		/// tag other than "classMoniker" appears.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ClassSerializer()
		{
		}
		#endregion

		#region Tag name retrieval methods
		///
		/// <summary>
		/// Return the XML tag name for this DomainClass element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Element name that TryCreateInstance matches and Write emits; a derived class's
				// serializer reports its own name, which ends up as a key in derivedClasses.
				return "class";
			}
		}

		///
		/// <summary>
		/// Return the XML tag name for this DomainClass moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Element name that WriteMoniker emits and that TryCreateMonikerInstance checks
				// first, before falling back to derivedClassMonikers.
				return "classMoniker";
			}
		}

		///
		/// <summary>
		/// Return the qualified name for this DomainClass moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// Attribute on the moniker element that carries the referenced Class's Id as Guid
				// text; WriteMoniker and CreateMonikerInstance both use this property, so changing
				// it changes the written and the expected format together.
				return "Id";
			}
		}
		#endregion

		#region Top-down traversal methods

		/// <summary>
		/// Read from the given XmlReader into the given ModelElement.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to use for reading.</param>
		/// <param name="element">The ModelElement to read into.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
            // The asserts stop a debug build at the faulty call, while the throws still guard
            // release builds where Debug.Assert calls are compiled out.
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
			#region Read Properties
			// Attributes are read while the reader is still on the start tag, before
			// SkipToFirstChild moves it inward and they can no longer be reached.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion

			// A failure while reading attributes skips all child content; the trailing Skip still
			// runs, so the reader ends up past this element either way.
			if (!serializationContext.Result.Failed)
			{
				// An empty tag such as <class Id="..."/> has no children, and stepping into it
				// would move the reader onto the following sibling instead.
				if(!reader.IsEmptyElement)
				{
					// After this the reader sits on the first child node, so the loop below starts
					// only when that node is an element; text or an end tag ends the loop at once.
					SerializationUtilities.SkipToFirstChild(reader);
					while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
					{
						// Each pass lets the base class and ReadChildElements consume every child
						// tag they recognise, in order.
						ReadElements(serializationContext, element, reader);
						// ReadChildElements returns as soon as it meets a tag it has no case for,
						// leaving the reader on that tag. Here such a tag is reported as
						// unexpected and skipped, and the loop runs ReadElements again so known
						// sections after it are still read. For example,
						// <class><methods/><notes/><fields/></class> reads methods, reports notes,
						// then reads fields.
						if (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
						{
							#region Default handling for unexpected subtags
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
							#endregion
						}
					}
				}
			}
			// Moves past the end of this class element, or past the empty tag, leaving the reader
			// on whatever follows so the caller's own loop can continue.
			SerializationUtilities.Skip(reader);
		}

		///
		/// <summary>
		/// Read all attribute-based properties for this element.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class reads its own attributes first; only inheritanceModifier is handled
			// in this override.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			#region Declarations
			// The cast expects a Class; the assert flags any other element type in debug builds.
			Class classElement = element as Class;
			Debug.Assert(classElement != null, "Expecting an instance of Class");
			#endregion

			#region ReadClass.InheritanceModifier
			if (!serializationContext.Result.Failed)
			{
				string str;
				string val;

				// GetAttribute returns null when the attribute is absent, and InheritanceModifier
				// then keeps whatever value the element was created with.
				str = reader.GetAttribute("inheritanceModifier");
				if (str != null)
				{
					// The text is unescaped before conversion. If the conversion fails, the raw
					// attribute text is reported through IgnoredPropertyValue and the property is
					// left unchanged instead of failing the whole read.
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(str), out val))
					{
						classElement.InheritanceModifier = val;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "inheritanceModifier", typeof(string), str);
					}
				}
			}
			#endregion
		}

		///
		/// <summary>
		/// Read all child elements for this element.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class gets the first pass over the child tags; whatever it leaves behind is
			// offered to ReadChildElements.
			base.ReadElements(serializationContext, element, reader);

			#region Child nodes

			Class classElement = element as Class;
			Debug.Assert(classElement != null, "Expecting an instance of Class!");

				// Skips ReadChildElements when the base pass failed or already reached the end of
				// the children, so the reader is not handed a non-element node.
				if(!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
					ReadChildElements(serializationContext, classElement, reader);

			#endregion
		}

		///
		/// <summary>
		/// Read all child elements for the given element.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, Class element, XmlReader reader)
		{
			// Sections may come in any order and more than once, because each case continues the
			// loop; two separate <methods> tags both add to Methods.
			while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				switch (reader.LocalName)
				{
					// Each wrapper tag holds zero or more entries: step inside, read them all,
					// then Skip past the wrapper's end tag. An empty wrapper such as <methods/> is
					// only skipped, since stepping into it would land on its next sibling.
					case "methods":
						if(!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadClassHasMethodsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						} else { SerializationUtilities.Skip(reader); }
						continue;
					case "properties":
						if(!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadClassHasPropertiesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						} else { SerializationUtilities.Skip(reader); }
						continue;
					case "fields":
						if(!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadClassHasFieldsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						} else { SerializationUtilities.Skip(reader); }
						continue;
					case "events":
						if(!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadClassHasEventsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						} else { SerializationUtilities.Skip(reader); }
						continue;
					default:
						// An unknown tag ends this method without consuming it, so the caller
						// decides whether it belongs to something else or is unexpected.
						return;
				}
			}
		}

		/// <summary>
		/// Read all ClassHasMethods instances under the current "methods" tag.
		/// </summary>
		private static void ReadClassHasMethodsInstances(SerializationContext serializationContext, Class element, XmlReader reader)
		{
			// Each entry is tried in two forms. The short form is the Method element itself, which
			// is added straight to Methods. The long form is a ClassHasMethods link element, which
			// gets this Class as its Class role player. Any other tag is skipped.
			while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				// The lookup uses the base Method id; that serializer's TryCreateInstance can
				// return a subtype, which is why the serializer that reads the content is looked
				// up again from targetObject's actual domain class.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Method!");
				Method targetObject = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Method;
				if (targetObject != null)
				{
					// The child is linked to this Class before its own content is read into it.
					element.Methods.Add(targetObject);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetObject.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetObject.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, targetObject, reader);
				}
				else
				{
					System.Type expectedRelType = typeof(ClassHasMethods);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ClassHasMethods.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ClassHasMethods!");
					ClassHasMethods relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasMethods;
					if (relInstance != null)
					{
						// WriteChildElements writes links of exactly ClassHasMethods in the short
						// form, so finding one in long form is reported through
						// ExpectingShortFormRelationship but still read. Links of derived
						// relationship types are the expected long form and raise no message.
						if (relInstance.GetType() == expectedRelType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasMethods));
						}
						// The Class end of the link comes from the enclosing element;
						// linkSerializer.Read then fills in the rest of the link from the XML.
						DomainRoleInfo.SetRolePlayer(relInstance, ClassHasMethods.ClassDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						linkSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						// Neither form matched, so the tag is passed over; without this the reader
						// would not move and the loop would meet the same tag again without end.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read all ClassHasProperties instances under the current "properties" tag.
		/// </summary>
		private static void ReadClassHasPropertiesInstances(SerializationContext serializationContext, Class element, XmlReader reader)
		{
			// Same two-form scheme as ReadClassHasMethodsInstances, applied to Property elements
			// and ClassHasProperties links, with links added to Properties.
			while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Property.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Property!");
				Property targetObject = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Property;
				if (targetObject != null)
				{
					element.Properties.Add(targetObject);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetObject.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetObject.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, targetObject, reader);
				}
				else
				{
					System.Type expectedRelType = typeof(ClassHasProperties);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ClassHasProperties.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ClassHasProperties!");
					ClassHasProperties relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasProperties;
					if (relInstance != null)
					{
						if (relInstance.GetType() == expectedRelType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasProperties));
						}
						DomainRoleInfo.SetRolePlayer(relInstance, ClassHasProperties.ClassDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						linkSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						// Unmatched tags are skipped so the loop always advances.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read all ClassHasFields instances under the current "fields" tag.
		/// </summary>
		private static void ReadClassHasFieldsInstances(SerializationContext serializationContext, Class element, XmlReader reader)
		{
			// Same two-form scheme as ReadClassHasMethodsInstances, applied to Field elements and
			// ClassHasFields links.
			while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Field.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Field!");
				Field targetObject = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Field;
				if (targetObject != null)
				{
					element.Fields.Add(targetObject);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetObject.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetObject.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, targetObject, reader);
				}
				else
				{
					System.Type expectedRelType = typeof(ClassHasFields);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ClassHasFields.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ClassHasFields!");
					ClassHasFields relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasFields;
					if (relInstance != null)
					{
						if (relInstance.GetType() == expectedRelType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasFields));
						}
						DomainRoleInfo.SetRolePlayer(relInstance, ClassHasFields.ClassDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						linkSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read all ClassHasEvents instances under the current "events" tag.
		/// </summary>
		private static void ReadClassHasEventsInstances(SerializationContext serializationContext, Class element, XmlReader reader)
		{
			// Same two-form scheme as ReadClassHasMethodsInstances, applied to Event elements and
			// ClassHasEvents links.
			while (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Event.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Event!");
				Event targetObject = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Event;
				if (targetObject != null)
				{
					element.Events.Add(targetObject);
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetObject.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetObject.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, targetObject, reader);
				}
				else
				{
					System.Type expectedRelType = typeof(ClassHasEvents);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(ClassHasEvents.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ClassHasEvents!");
					ClassHasEvents relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ClassHasEvents;
					if (relInstance != null)
					{
						if (relInstance.GetType() == expectedRelType)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ClassHasEvents));
						}
						DomainRoleInfo.SetRolePlayer(relInstance, ClassHasEvents.ClassDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						linkSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		///
		/// <summary>
		/// Try to instantiate the ModelElement corresponding to the current element subtag.
		/// </summary>
		/// <param name="serializationContext">Context for this serialization operation.</param>
		/// <param name="reader">The XmlReader instance to read data from.</param>
		/// <param name="partition">Partition for the instantiated element.</param>
		/// <returns>Instance of ModelElement or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Declarations
			// Stays null when the reader is not on an element, the context has already failed, or
			// the tag names neither Class nor a known descendant; a null result means the tag is
			// not a Class.
			ModelElement element = null;
			string tagName;
			DomainClassInfo dci;
			ClassSerializer ser;
			#endregion

			Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            if (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				tagName = reader.LocalName;

				// Use the element itself as an instantiator
				if (string.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					#region Instantiate off itself
					// The tag comparison above uses the current culture; an exact "class" tag
					// creates a plain Class from its Id attribute.
					element = CreateInstance(serializationContext, reader, partition);
					#endregion
				}
				else
				{
					#region Derived Class monikers

					// First step, establish a lookup table for children of this Class
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					// The table is built from partition.DomainDataDirectory and the first
					// context's serializer directory, then reused for every later call on this
					// serializer, even with a different context.
					Debug.Assert(derivedClasses != null);
					dci = null;
					// A derived tag is created by that descendant's own serializer, so the new
					// element has the matching subtype. For example, if a descendant's serializer
					// reports XmlTagName "x", a <x> tag is created through that serializer's
					// CreateInstance, while a tag not in the table returns null.
					if (derivedClasses.TryGetValue(tagName, out dci) && dci != null)
					{
						ser = serializationContext.Directory.GetSerializer(dci.Id) as ClassSerializer;
						Debug.Assert(ser != null, "Cannot find serializer for " + dci.Name + "!");
						element = ser.CreateInstance(serializationContext, reader, partition);
					}

					#endregion
				}
			}
			return element;
		}

		///
		/// <summary>
		/// Instantiate the ModelElement corresponding to the current element tag.
		/// </summary>
		/// <param name="serializationContext">Context for this serialization operation.</param>
		/// <param name="reader">The XmlReader instance to read data from.</param>
		/// <param name="partition">Partition for the instantiated element.</param>
		/// <returns>Instance of ModelElement or null.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Read Id
			// The Id attribute gives the element its identity, the same Guid that
			// CalculateQualifiedName and WriteMoniker later write for references to this Class.
			string idStr = reader.GetAttribute("Id");
			Guid idValue;
			try
			{
				if(idStr == null)
				{
					// A missing Id does not fail the read: a fresh Guid is generated and reported
					// through MissingId, and the element is still created.
					idValue = Guid.NewGuid();
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
				}
				else
				{
					// new Guid(string) accepts the common layouts, such as
					// "ABCDEF01-2345-6789-ABCD-EF0123456789" with or without braces; malformed
					// text throws FormatException, which is caught below.
					idValue = new Guid(idStr);
				}
				// The Id goes in as a property assignment at construction, so the element is
				// created with that identity rather than a generated one.
				return new Class(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue));
			}
			catch (ArgumentNullException)
			{
				// Invalid Id text is reported through InvalidPropertyValue and null is returned,
				// so no element is created for this tag.
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
			catch (FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
			catch (OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
			#endregion
		}

		/// <summary>
		/// Construct lookup to pick the right serializer
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Runs once per serializer instance, while derivedClasses is still null;
			// TryCreateInstance only calls it in that state.
			Debug.Assert(derivedClasses == null);

			// Initialize lookup table
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Class.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Populate it with DomainClassInfo info for nested children
			ReadOnlyCollection<DomainClassInfo> allBaseClasses = classInfo.AllDescendants;
			if (allBaseClasses != null)
			{
				foreach (DomainClassInfo domainClass in allBaseClasses)
				{
					System.Type classType = domainClass.ImplementationClass;
					// Abstract classes are left out because no element of an abstract type can be
					// created; a tag for one is therefore never in the table, and
					// TryCreateInstance returns null for it.
					if (classType.IsAbstract)
						continue;
					// Descendants with no registered serializer, or whose serializer reports a
					// null or empty tag, are left out of the table.
					DomainXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (childSerializer != null)
					{
						string tagName = childSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Two descendants reporting the same tag trip the assert in debug
							// builds; in release builds Dictionary.Add throws ArgumentException on
							// the duplicate key.
							Debug.Assert(!derivedClasses.ContainsKey(tagName));
							derivedClasses.Add(tagName, domainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Bottom-up traversal methods

		/// <summary>
		/// Create an instance of a moniker for this element type.
		/// This method only exists so that the correct serializer will be called
		///  when we attempt to create a moniker through generic serialization code.
		/// </summary>
		/// <param name="serializationContext">Context for this serialization operation.</param>
		/// <param name="reader">The XmlReader instance to read the data from.</param>
		/// <param name="sourceRolePlayer">The parent element for a relationship with this role.</param>
		/// <param name="relDomainClassId">Related model class.</param>
		/// <param name="partition">Partition for the instantiated element.</param>
		/// <returns>An instance of a moniker.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Declarations
			// Stays null unless the tag is "classMoniker" or a descendant's moniker tag and the Id
			// attribute holds valid Guid text.
			Moniker moniker = null;
			string tagName;
			DomainClassInfo dci;
			ClassSerializer ser;
			#endregion

			Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            if (!(serializationContext.Result.Failed || reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				tagName = reader.LocalName;
				// Culture-sensitive comparison against MonikerTagName; the plain moniker tag is
				// handled by this serializer itself.
				if (string.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					#region Derived Class monikers

					// First step, establish a lookup table for children of this Class
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);
					dci = null;
					// A derived moniker tag is handed to the descendant's own serializer, whose
					// CreateMonikerInstance builds the moniker; an unknown tag leaves moniker
					// null.
					if (derivedClassMonikers.TryGetValue(tagName, out dci) && dci != null)
					{
						ser = serializationContext.Directory.GetSerializer(dci.Id) as ClassSerializer;
						Debug.Assert(ser != null, "Cannot find serializer for " + dci.Name + "!");
						moniker = ser.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}

					#endregion
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a moniker instance from a document and associate it with the given element.
		/// </summary>
		/// <param name="serializationContext">Context for this serialization operation.</param>
		/// <param name="reader">The XmlReader to read the data from.</param>
		/// <param name="sourceRolePlayer">The parent element of the ModelRelationship instance.</param>
		/// <param name="relDomainClassId">Related model class.</param>
		/// <param name="partition">Partition for the instantiated element.</param>
		/// <returns>A new moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string idStr = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// A missing attribute is reported through MissingMoniker, naming the attribute, and no
			// moniker is built.
			if (idStr == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			Guid idValue;
			try
			{
				idValue = new Guid(idStr);
				// Rewrites the text into the canonical "D" form, so that for example
				// "{ABCDEF01-2345-6789-ABCD-EF0123456789}" becomes
				// "abcdef01-2345-6789-abcd-ef0123456789". The key then matches the string that
				// CalculateQualifiedName produces for the target, however the file spelled the
				// Guid.
				idStr = idValue.ToString("D", CultureInfo.CurrentCulture);
				// The key combines the normalised Id text, the relationship being read and the
				// Class domain class id; the moniker also records the document Location from the
				// context.
				Moniker moniker = new Moniker(new MonikerKey(idStr, relDomainClassId, Class.DomainClassId, partition.Store), partition.Store)
				{
					Location = serializationContext.Location
				};

				// Line and column are filled in only when the reader tracks positions through
				// IXmlLineInfo; otherwise they keep their defaults.
				if (reader is IXmlLineInfo lineInfo)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				// The reported text is the unescaped attribute value, because the normalising
				// assignment above runs only after a successful parse.
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idStr);
				return null;
			}
			catch (OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idStr);
				return null;
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike ConstructDerivedClassesLookupTable, this table keeps abstract descendants;
			// building a moniker creates no instance of the class it names.
			Debug.Assert(derivedClassMonikers == null);

			// Initialize lookup table
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Class.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Populate it with DomainClassInfo info for nested children
			ReadOnlyCollection<DomainClassInfo> allBaseClasses = classInfo.AllDescendants;
			if (allBaseClasses != null)
			{
				foreach (DomainClassInfo domainClass in allBaseClasses)
				{
					DomainXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (childSerializer != null)
					{
						string tagName = childSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Duplicate moniker tags behave as in the element table: an assert in
							// debug builds, and ArgumentException from Add in release builds.
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, domainClass);
						}
					}
				}
			}
		}

		#endregion

		#region Write methods

		/// <summary>
		/// Generate a moniker for use as a child XML node of the 
		///  associated property's element
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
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

			// The moniker carries only the target's Id in "D" form, as computed by
			// CalculateQualifiedName.
			string localname = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!String.IsNullOrEmpty(localname));
			// Produces for example <classMoniker Id="abcdef01-2345-6789-abcd-ef0123456789" />,
			// which TryCreateMonikerInstance and CreateMonikerInstance read back.
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, localname);
			writer.WriteEndElement();
		}

		///
		/// <summary>
		/// Write the opening tag for this element.  Write all child elments
		/// and close the tag for this element.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");
			// A target namespace, when one is given, goes on the start tag; otherwise the element
			// is written without a namespace.
			if(rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && !(rootElementSettings.Version == null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// The Id is written before the other attributes, in "D" form, and CreateInstance
			// parses it back with new Guid.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child content is skipped after a failure, but WriteEndElement below still runs, so
			// the start tag is always closed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		///
		/// <summary>
		/// Write all properties for this element as xml attributes
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The base attributes are written first, in the same order
			// ReadPropertiesFromAttributes reads them.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			#region Declarations
			Class classElement = element as Class;
			Debug.Assert(classElement != null, "Expecting an instance of Class");
			#endregion

			#region WriteClass.InheritanceModifier
			if (!serializationContext.Result.Failed)
			{
				string val = classElement.InheritanceModifier;
				if (!serializationContext.Result.Failed)
				{
					// A null or empty modifier writes no attribute at all; when reading, an absent
					// attribute leaves the property at the value the new element starts with.
					if (!string.IsNullOrEmpty(val)) writer.WriteAttributeString("inheritanceModifier", val);
				}
			}
			#endregion
		}

		///
		/// <summary>
		/// Write all child elements for this element
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The base class writes its child content first, matching the read side, where the
			// base class gets the first pass over the children.
			base.WriteElements(serializationContext, element, writer);

			#region Child nodes

			Class classElement = element as Class;
			Debug.Assert(classElement != null, "Expecting an instance of Class!");
			
			// After a failure the Class's own relationship sections are not written.
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, classElement, writer);

			#endregion
		}

		///
		/// <summary>
		/// Write all child elements for this element.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Class element, XmlWriter writer)
		{
			#region ClassHasMethods relationship
			// Each wrapper is written only when it has links, so a class with no methods emits no
			// <methods> tag, and the read side accepts a missing wrapper. Sections are written in
			// the order methods, properties, fields, events, though the reader accepts any order.
			ReadOnlyCollection<ClassHasMethods> linksToMethods = ClassHasMethods.GetLinksToMethods(element);
			if (!(serializationContext.Result.Failed || linksToMethods.Count <= 0))
			{
				writer.WriteStartElement("methods");
				System.Type expectedRelType = typeof(ClassHasMethods);
				foreach (ClassHasMethods linkToMethods in linksToMethods)
				{
					// Stops writing further children once the context has failed; the wrapper's
					// end tag is still written after the loop.
					if (serializationContext.Result.Failed) break;
					// Links of a derived relationship type are written in full by their own
					// serializer, so the link element and its content are kept. Links of exactly
					// ClassHasMethods are written in short form as the Method element alone, which
					// ReadClassHasMethodsInstances adds straight back to Methods.
					if (linkToMethods.GetType() != expectedRelType)
					{
						DomainXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(linkToMethods.GetDomainClass().Id);
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + linkToMethods.GetDomainClass().Name + "!");
						relSerializer.Write(serializationContext, linkToMethods, writer);
					}
					else
					{
						Method child = linkToMethods.Method;
						// The serializer is looked up from the child's actual domain class, so a
						// Method subtype is written by its own serializer.
						DomainXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion

			#region ClassHasProperties relationship
			// Same short-form and long-form split as the methods section, for ClassHasProperties
			// links.
			ReadOnlyCollection<ClassHasProperties> linksToProperties = ClassHasProperties.GetLinksToProperties(element);
			if (!(serializationContext.Result.Failed || linksToProperties.Count <= 0))
			{
				writer.WriteStartElement("properties");
				System.Type expectedRelType = typeof(ClassHasProperties);
				foreach (ClassHasProperties linkToProperties in linksToProperties)
				{
					if (serializationContext.Result.Failed) break;
					if (linkToProperties.GetType() != expectedRelType)
					{
						DomainXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(linkToProperties.GetDomainClass().Id);
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + linkToProperties.GetDomainClass().Name + "!");
						relSerializer.Write(serializationContext, linkToProperties, writer);
					}
					else
					{
						Property child = linkToProperties.Property;
						DomainXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion

			#region ClassHasFields relationship
			// Same short-form and long-form split as the methods section, for ClassHasFields
			// links.
			ReadOnlyCollection<ClassHasFields> linksToFields = ClassHasFields.GetLinksToFields(element);
			if (!(serializationContext.Result.Failed || linksToFields.Count <= 0))
			{
				writer.WriteStartElement("fields");
				System.Type expectedRelType = typeof(ClassHasFields);
				foreach (ClassHasFields linkToFields in linksToFields)
				{
					if (serializationContext.Result.Failed) break;
					if (linkToFields.GetType() != expectedRelType)
					{
						DomainXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(linkToFields.GetDomainClass().Id);
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + linkToFields.GetDomainClass().Name + "!");
						relSerializer.Write(serializationContext, linkToFields, writer);
					}
					else
					{
						Field child = linkToFields.Field;
						DomainXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion

			#region ClassHasEvents relationship
			// Same short-form and long-form split as the methods section, for ClassHasEvents
			// links.
			ReadOnlyCollection<ClassHasEvents> linksToEvents = ClassHasEvents.GetLinksToEvents(element);
			if (!(serializationContext.Result.Failed || linksToEvents.Count <= 0))
			{
				writer.WriteStartElement("events");
				System.Type expectedRelType = typeof(ClassHasEvents);
				foreach (ClassHasEvents linkToEvents in linksToEvents)
				{
					if (serializationContext.Result.Failed) break;
					if (linkToEvents.GetType() != expectedRelType)
					{
						DomainXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(linkToEvents.GetDomainClass().Id);
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + linkToEvents.GetDomainClass().Name + "!");
						relSerializer.Write(serializationContext, linkToEvents, writer);
					}
					else
					{
						Event child = linkToEvents.Event;
						DomainXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, child, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion
		}

		#endregion

		#region Qualified name retrieval methods

		/// <summary>
		/// The qualified name specifically identifies an element.
		/// If two elements have the same qualified name, they are the same.
		/// It doesn't distinguish between an element an its monikers.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
			#region Identity matches element
			Class classElement = element as Class;
			Debug.Assert(classElement != null, "Expecting an instance of Class!");

			// The qualified name is only the Id in "D" form, for example
			// "abcdef01-2345-6789-abcd-ef0123456789", the same text CreateMonikerInstance
			// normalises an incoming moniker to.
			return classElement.Id.ToString("D", CultureInfo.CurrentCulture);
			#endregion
		}

		/// <summary>
		/// Retrieve the qualifier that identifies a moniker as unique
		/// within a model element.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
			// Returns no qualifier, so the Guid text from CalculateQualifiedName is the only part
			// that identifies the moniker.
			return string.Empty;
		}
		#endregion

	} // End class ClassSerializer

}
