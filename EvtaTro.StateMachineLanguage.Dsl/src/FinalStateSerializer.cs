namespace EvtaTro.StateMachineLanguage
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializer FinalStateSerializer for element FinalState.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class FinalStateSerializer : BaseStateSerializer
	{
		#region Constructor, domain parameters (code generated)

		/// <summary>
		/// FinalStateSerializer Constructor
		/// </summary>
		public FinalStateSerializer()
		{
		}

		#endregion

		#region Element name and namespace properties (code generated)

		/// <summary>
		/// Xml tag name for element FinalState.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"finalState"; }
		}

		/// <summary>
		/// Tag name for this item if it represents a reference to one or more elements.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return @"finalStateMoniker"; }
		}

		/// <summary>
		/// Attribute name for this item if it has a moniker to its value.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return @"name"; }
		}

		#endregion

		#region Read

		/// <summary>
		/// Reads the state of the class/relationship.
		/// </summary>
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
							StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		#region Attributes (code generated)

		/// <summary>
		/// Reads properties for FinalState from attributes.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			FinalState instance = element as FinalState;
			Debug.Assert(instance != null, "Expecting an instance of FinalState");

			if (!serializationContext.Result.Failed)
			{
				string attributeValue1 = reader.GetAttribute(@"finalActivity");
				if (attributeValue1 != null)
				{
					string finalActivityValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attributeValue1), out finalActivityValue))
					{
						instance.FinalActivity = finalActivityValue;
					}
					else
					{
						StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "finalActivity", typeof(string), attributeValue1);
					}
				}
			}
		}
		#endregion

		#endregion

		#region Create instance for element

		/// <summary>
		/// Tries to create an instance of FinalState. Return null if not supported by the deserializer. If not able to
		/// create the class instance because of errors, then this will call serializationContext.Result.AddMessage and
		/// return null.
		/// </summary>
		/// <remarks>This method will only match the exact class, and not any subclass.  Only those
		/// subclasses that do not have their own deserializers can actually be created by this deserializer.  The full
		/// lookup is built by <see cref="TryCreateInstance"/>, using the domain data directory.</remarks>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="partition">The parent partition.</param>
		/// <returns>ModelElement</returns>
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

			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string nodeName = reader.LocalName;
				// See if this exactly matches this classes xml tag (not including subclasses)
				if (String.Compare(nodeName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Use a custom switch to look up derived classes.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedDomainClass = null;
					if (derivedClasses.TryGetValue(nodeName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// Find the serializer for the derivedDomainClass
						FinalStateSerializer finalStateSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as FinalStateSerializer;
						Debug.Assert(finalStateSerializer != null, @"Cannot find serializer for " + derivedDomainClass.Name + @"!");
						newElement = finalStateSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}

		/// <summary>
		/// Creates the instance of this type. Returns null if the type is 'abstract'
		/// and not supported by the deserializer.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="partition">The parent partition.</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new FinalState(partition, new PropertyAssignment[0]);
		}

		#endregion

		#region Derived Class Elements;

		/// <summary>
		/// Lookup table of derived classes keyed by their xml tag names.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Create the lookup table for deserializing derived classes of FinalState.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Must be case sensitive, even in VB
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(FinalState.DomainClassId);
			Debug.Assert(rootClassInfo != null, @"Cannot find DomainClassInfo for ModelRoot!");
			// Descendants of this domain class will include FinalState
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = rootClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					// only map concrete derivations
					Type derivedClassType = derivedDomainClass.ImplementationClass;
					if (derivedClassType.IsAbstract) continue;

					// Don't map derived classes that don't have serializers speficied
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (derivedClassSerializer == null) continue;

					// Get the named element from the serializer
					string elementName = derivedClassSerializer.XmlTagName;
					if (string.IsNullOrEmpty(elementName)) continue;

					// Assert that we don't overwrite a previous item
					Debug.Assert(!derivedClasses.ContainsKey(elementName));

					derivedClasses.Add(elementName, derivedDomainClass);
				}
			}
		}

		#endregion

		#region Moniker

		/// <summary>
		/// Lookup table of derived classes keyed by their moniker tag names.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Tries to create an instance of a Moniker. Returns null if not supported by the deserializer. If not able to
		/// create the class instance because of errors, this will call serializationContext.Result.AddMessage and
		/// return null.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="sourceRolePlayer">The role player of the property role for this relationship.</param>
		/// <param name="relDomainClassId">ID of the FinalState for this relationship </param>
		/// <param name="partition">Parent partition.</param>
		/// <returns>Moniker</returns>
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
				string nodeName = reader.LocalName;
				// See if this exactly matches this classes xml tag (not including subclasses)
				if (String.Compare(nodeName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Use a custom switch to look up derived classes.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(nodeName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// Find the serializer for the derivedDomainClass
						FinalStateSerializer finalStateSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as FinalStateSerializer;
						Debug.Assert(finalStateSerializer != null, @"Cannot find serializer for " + derivedDomainClass.Name + @"!");
						moniker = finalStateSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Returns the moniker to read for the element, based on the name property. This calls the referenced
		/// DomainRelationshipSerializer to see how to resolve the relationship into this item, and then sets up the
		/// location and line/column numbers if available.
		/// If the xml is invalid, this will call serializationContext.Result.AddMessage and return null;
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="reader">Input stream.</param>
		/// <param name="sourceRolePlayer">The role player of the property role for this relationship.</param>
		/// <param name="relDomainClassId">The class id for this moniker. </param>
		/// <param name="partition">Parent partition.</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// First, we need to find the moniker attribute in the reader.  If it's not present, report an error (xml parsing failure) and bail.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (monikerName == null)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null; // error already added, so just bail on TryCreateMonikerInstance
			}

			DomainRelationshipXmlSerializer referencedRelationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(referencedRelationshipSerializer != null, @"Cannot find serializer for DomainRelationship with Id " + relDomainClassId + @"!");
			// We actually need the DomainRelationship name, not the property name.
			Moniker moniker = referencedRelationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FinalState.DomainClassId, monikerName, partition.Store);

			moniker.Location = serializationContext.Location;
			// See if this reader can get us some better line positoing. (alot of calls have the real xmlreader hidden)
			System.Xml.IXmlLineInfo position = reader as System.Xml.IXmlLineInfo;
			if (position != null)
			{
				moniker.Line = position.LineNumber;
				moniker.Column = position.LinePosition;
			}

			return moniker;
		}

		/// <summary>
		/// Create the lookup table for deserializing derived classes of FinalState.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			// Must be case sensitive, even in VB
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(FinalState.DomainClassId);
			Debug.Assert(rootClassInfo != null, @"Cannot find DomainClassInfo for ModelRoot!");
			// Descendants of this domain class will include FinalState
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = rootClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					// Don't map derived classes that don't have serializers speficied
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (derivedClassSerializer == null) continue;

					// Get the named Moniker element from the derived class serializer
					string elementName = derivedClassSerializer.MonikerTagName;
					if (string.IsNullOrEmpty(elementName)) continue;

					// Assert that we don't overwrite a previous item
					Debug.Assert(!derivedClassMonikers.ContainsKey(elementName));

					derivedClassMonikers.Add(elementName, derivedDomainClass);
				}
			}
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes the moniker that identifies this element. This calls the referenced
		/// DomainRelationshipSerializer to see how to write the relationship from this item.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="element">The domain class instance to write out.</param>
		/// <param name="writer">Output stream.</param>
		/// <param name="sourceRolePlayer">The role player of the property role for this relationship.</param>
		/// <param name="relSerializer">The actively beign used DomainRelationshipXmlSerializer for the FinalState relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");

			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerName));

			// You don't ever have to change this routine
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes the state of the element.
		/// </summary>
		/// <param name="serializationContext">Serialization information.</param>
		/// <param name="element">The domain class instance to write out.</param>
		/// <param name="writer">Output stream.</param>
		/// <param name="rootElementSettings">Contains schema and version information to be written to the root dsl:DomainModel element.  May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			// write class name or default to tag for root
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// If this element is a root element, we need to write out the namespaces that it uses.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		#region Attributes (code generated)

		/// <summary>
		/// Defines how to write the domain properties for a domain class's corresponding XML element.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			FinalState instance = element as FinalState;
			Debug.Assert(instance != null, "Expecting an instance of FinalState");

			if (!serializationContext.Result.Failed)
			{
				string finalActivityValue = instance.FinalActivity;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(finalActivityValue))
						writer.WriteAttributeString(@"finalActivity", finalActivityValue);
				}
			}
		}
		#endregion
		#endregion

		#region Qualified Name issues
		/// <summary>
		/// Returns the qualified name needed to get this element back, 
		/// eg. for MyNamespacedState in MyNamespace: MyNamespace/MyNamespacedState
		/// eg. for State1 in MyLibrary1 in MyNamespace: MyNamespace/States/MyLibrary1/State1
		/// </summary>
		/// <param name="directory">Directory containing serializers.</param>
		/// <param name="element">element to get qualified name for.</param>
		/// <remarks>This isn't technically "namespace qualified" as everyone else
		/// would know it, because relationships and the directory are not namespaced either,
		/// so the user would have to use full namespace qualification to identify one
		/// of these items anyway.</remarks>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FinalState instance = element as FinalState;
			Debug.Assert(instance != null, "Expecting an instance of FinalState!");

			string simpleName = instance.Name;
			string parentQualifiedName = null;
			ModelElement parentRolePlayer;
			DomainClassXmlSerializer serializer;

			//Look for a relationship that contains an element handled by the serializers.
			//Check for M:1 and 1:1 relationships.
			parentRolePlayer = instance.StateMachine;
			if (parentRolePlayer != null)
			{
				serializer = directory.GetSerializer(parentRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, @"Cannot find serializer for " + parentRolePlayer.GetDomainClass().Name + @"!");
				parentQualifiedName = serializer.CalculateQualifiedName(directory, parentRolePlayer);
			}
			if (string.IsNullOrEmpty(parentQualifiedName))
				return string.Format(CultureInfo.CurrentCulture, @"/{0}", simpleName);
			else if (SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
				return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", parentQualifiedName, simpleName);
			else
				return string.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", parentQualifiedName, simpleName);
		}

		/// <summary>
		/// Returns the moniker qualifier that is used to build up qualified names and to
		/// place monikers that support being partially qualified.
		/// </summary>
		/// <param name="directory">The serializer directory being used to resolve names.</param>
		/// <param name="element">The DomainClass instance that you want to get the qualifier for.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FinalState instance = element as FinalState;
			Debug.Assert(instance != null, "Expecting an instance of FinalState!");
			ModelElement parentRolePlayer															;

			//Look for a relationship that contains an element handled by the serializers.
			//Check for M:1 and 1:1 relationships.
			parentRolePlayer = instance.StateMachine;

			if (parentRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parentRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, @"Cannot find serializer for " + parentRolePlayer.GetDomainClass().Name + @"!");
				return serializer.GetMonikerQualifier(directory, parentRolePlayer);
			}
			return string.Empty;
		}
		#endregion
	}
}
