namespace EvtaTro.StateMachineLanguage
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// This class defines an XML serializer for the BaseState class.
	/// </summary>
	public class BaseStateSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public BaseStateSerializer ()
		{
		}

		#region Read methods
		/// <summary>
		/// Gets the XmlTagName for this serializer.
		/// </summary>
		public override string XmlTagName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Gets the MonikerTagName for this serializer.
		/// </summary>
		public override string MonikerTagName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Gets the MonikerAttributeName for this serializer.
		/// </summary>
		public override string MonikerAttributeName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Root deserialization routine for this class.  See DomainClassXmlSerializer.Read() for documentation.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Deserialization routine for reading all attributes which are mapped to domain properties.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState");

			// Name
			if (!serializationContext.Result.Failed)
			{
				string valueString = reader.GetAttribute("name");
				if (valueString != null)
				{
					string parsedValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(valueString), out parsedValue))
					{
						instance.Name = parsedValue;
					}
					else
					{
						StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), valueString);
					}
				}
			}
		}

		/// <summary>
		/// Deserialization routine for reading all child elements this class is responsible for.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState!");

			// Read child elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, instance, reader);
		}

		/// <summary>
		/// Read the child elements for this type.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, BaseState element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Read targets
				if (string.Compare(reader.LocalName, "targets", StringComparison.CurrentCulture) == 0)
				{
					if (reader.IsEmptyElement)
						SerializationUtilities.Skip(reader);
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadTransitionInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read the child element Transition instances.
		/// </summary>
		private static void ReadTransitionInstances(SerializationContext serializationContext, BaseState element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Transition.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Transition!");

				Transition childInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Transition;
				if (childInstance != null)
				{
					// Set this element as the source role player
					DomainRoleInfo.SetRolePlayer(childInstance, Transition.SourceDomainRoleId, element);

					// Read properties and child elements
					serializer = serializationContext.Directory.GetSerializer(childInstance.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + childInstance.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, childInstance, reader);
				}
				else
				{
					DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(BaseState.DomainClassId);
					Debug.Assert(sourceSerializer != null, "Cannot find serializer for BaseState!");
					Moniker childTargetInstance = sourceSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Transition.DomainClassId, element.Partition);
					if (childTargetInstance != null)
					{
						// A subclass serializer will never return a moniker for a
						// relationship (unless this is a bug). That means these
						// elements were not written by this serializer, or were
						// written by a serializer that expected full form (we
						// are now backwards compat). Put out a warning and try
						// to read in the element as a full form
						StateMachineLanguageSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Transition));
						new Transition(element.Partition, new RoleAssignment(Transition.SourceDomainRoleId, element), new RoleAssignment(Transition.TargetDomainRoleId, childTargetInstance));
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Creates an instance of a subclass-derived class, if any.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(!(serializationContext == null));
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(!(reader == null));
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(!(partition == null));
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the tag name of the element
				string tagName = reader.LocalName;

				// Construct the derived class lookup table (export only), if it is not there already
				if (derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(derivedClasses != null);

				// Look up the domain class for this tag name
				DomainClassInfo domainClass = null;
				if (derivedClasses.TryGetValue(tagName, out domainClass) && domainClass != null)
				{
					// Get the serializer for this domain class
					BaseStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as BaseStateSerializer;
					Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");

					// Create the model element
					instance = serializer.CreateInstance(serializationContext, reader, partition);
				}	// Can't find domain class with this tag, must be base class
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of a BaseState (if this method is called)
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs derived class lookup table used for export only
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);

			// Create lookup table
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(BaseState.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = baseDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach(DomainClassInfo domainClass in allDescendants)
				{
					// Ignore abstract domain subclasses
					Type implClass = domainClass.ImplementationClass;
					if (implClass.IsAbstract) continue;

					// Get its serializer
					DomainClassXmlSerializer subclassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (subclassSerializer == null) continue;

					// Skip if this subclass does not contribute an element tag
					string subclassTag = subclassSerializer.XmlTagName;
					if (string.IsNullOrEmpty(subclassTag)) continue;

					// Record the tag name for this domain class
					Debug.Assert(!derivedClasses.ContainsKey(subclassTag));
					derivedClasses.Add(subclassTag, domainClass);
				}
			}
		}

		/// <summary>
		/// Creates a moniker instance based on the type in the element.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(!(serializationContext == null));
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(!(reader == null));
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(!(sourceRolePlayer == null));
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(!(partition == null));
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the tag name of the element
				string tagName = reader.LocalName;

				// Construct the derived class lookup table (export only), if it is not there already
				if (derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(derivedClassMonikers != null);

				// Look up the domain class for this tag name
				DomainClassInfo domainClass = null;
				if (derivedClassMonikers.TryGetValue(tagName, out domainClass) && domainClass != null)
				{
					// Get the serializer for this domain class
					BaseStateSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as BaseStateSerializer;
					Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");

					// Create the model element
					instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}		// Can't find domain class with this tag, must be base class
			}
			return instance;
		}

		/// <summary>
		/// Creates a moniker reference to a BaseState instance. (This should never be called
		/// because we expect TryCreateMonikerInstance to return something valid.)
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Create a reference to a child with an empty moniker
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (monikerString == null)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// Look up the serializer for the containing relationship
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			Moniker instance = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, BaseState.DomainClassId, monikerString, partition.Store);
			instance.Location = serializationContext.Location;
			if (reader as IXmlLineInfo != null)
			{
				instance.Line = ((IXmlLineInfo)reader).LineNumber;
				instance.Column = ((IXmlLineInfo)reader).LinePosition;
			}
			return instance;
		}

		/// <summary>
		/// Constructs derived class lookup table for monikers used for export only
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);

			// Create lookup table
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(BaseState.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = baseDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				// Iterate over all of the subclasses of this class
				foreach(DomainClassInfo domainClass in allDescendants)
				{
					// Get its serializer
					DomainClassXmlSerializer subclassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (subclassSerializer == null) continue;

					// Skip subclasses that do not contribute a moniker
					string subclassMonikerTag = subclassSerializer.MonikerTagName;
					if (string.IsNullOrEmpty(subclassMonikerTag)) continue;

					// Record the moniker tag name for this domain class
					Debug.Assert(!derivedClassMonikers.ContainsKey(subclassMonikerTag));
					derivedClassMonikers.Add(subclassMonikerTag, domainClass);
				}
			}
		}
		#endregion

		#region Write methods
		/// <summary>
		/// Root serialization routine for writing as a moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			StateMachineLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "BaseState");
		}

		/// <summary>
		/// Root serialization routine for writing as an element.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Serialization routine for writing all attributes mapped to domain properties.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState");

			// Name
			if (!serializationContext.Result.Failed)
			{
				string propertyValueString = instance.Name;
				if (!serializationContext.Result.Failed)
					writer.WriteAttributeString("name", propertyValueString);
			}
		}

		/// <summary>
		/// Serialization routine for writing the child elements this class is responsible for.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState!");

			// Write child elements
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		/// <summary>
		/// Write the child elements for this type.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, BaseState element, XmlWriter writer)
		{
			// Target
			ReadOnlyCollection<Transition> targets = Transition.GetLinksToTargets(element);
			if (!serializationContext.Result.Failed && targets.Count > 0)
			{
				// Write group start
				writer.WriteStartElement("targets");

				// Write child elements
				foreach (Transition child in targets)
				{
					if (serializationContext.Result.Failed) break;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + child.GetDomainClass().Name + "!");
					serializer.Write(serializationContext, child, writer);
				}

				// Write group end
				writer.WriteEndElement();
			}
		}
		#endregion

		/// <summary>
		/// Calculates a qualified name for the specified element and all of the nested elements
		/// leading to it.
		/// </summary>
		/// <param name="directory">The serializer directory to use for retrieving serializers.</param>
		/// <param name="element">The element to write a qualified name to.</param>
		/// <returns>Returns the qualified name form of the 'element' element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(!(directory == null));
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(!(element == null));
			if (element == null) throw new ArgumentNullException("element");

			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState!");

			// Create the moniker string
			string uniqueNameString = instance.Name;

			// Get the qualifier string (if there is one)
			string qualifier = null;
			ModelElement qualifierInstance = instance.StateMachine;
			if (qualifierInstance != null)
			{
				DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(qualifierInstance.GetDomainClass().Id);
				Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + qualifierInstance.GetDomainClass().Name + "!");
				qualifier = qualifierSerializer.CalculateQualifiedName(directory, qualifierInstance);
			}

			// If empty, then return unqualified reference
			if (string.IsNullOrEmpty(qualifier))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", uniqueNameString);

			// If fully qualified, then include that
			if (SimpleMonikerResolver.IsFullyQualified(qualifier))
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, uniqueNameString);

			// Default is unqualified path only
			return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, uniqueNameString);
		}

		/// <summary>
		/// Gets the qualifier that contains this importing model element.
		/// This special form goes alongside the custom CalculateQualifiedName()
		/// and Monikerize*() methods to handle cases where the moniker does not
		/// fully represent the location of the element in an xml tree.
		/// Examples would be relationships with explicitly defined children
		/// elements, or any element with a variable set of child relationships.
		/// </summary>
		/// <returns>
		/// Returns the qualified name of the element containing this element. If this element is
		/// the root element in the containment hierarchy, then return String.Empty.
		/// </returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(!(directory == null));
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(!(element == null));
			if (element == null) throw new ArgumentNullException("element");
			BaseState instance = element as BaseState;
			Debug.Assert(instance != null, "Expecting an instance of BaseState!");

			// Check if it has a qualifier
			ModelElement qualifierInstance = instance.StateMachine;
			if (qualifierInstance != null)
			{
				DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(qualifierInstance.GetDomainClass().Id);
				Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + qualifierInstance.GetDomainClass().Name + "!");
				return qualifierSerializer.GetMonikerQualifier(directory, qualifierInstance);
			}

			// No qualifier
			return string.Empty;
		}
	}
}
