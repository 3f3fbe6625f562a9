using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.StateMachineLanguage
{
	#region StateShapeSerializer
	/// <summary>
	/// Provides serialization support for type StateShape.
	/// </summary>
	public class StateShapeSerializer : NodeShapeSerializer
	{
		/// <summary>
		/// Maps XML tag names to the domain classes derived from StateShape.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names to the domain classes derived from StateShape.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region XML tag methods
		/// <summary>
		/// Returns the name of the XML tag for this class.
		/// </summary>
		public override String XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "stateShape";
			}
		}
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.MonikerTagName"/>.
		/// </summary>
		public override string MonikerTagName
		{
			[ System.Diagnostics.DebuggerStepThrough ]
			get
			{
				return "stateShapeMoniker";
			}
		}
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.MonikerAttributeName"/>.
		/// </summary>
		public override string MonikerAttributeName
		{
			[ System.Diagnostics.DebuggerStepThrough ]
			get
			{
				return "Id";
			}
		}
		#endregion
		#region Read methods
		/// <summary>
		/// Deserializes an instance of StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element bearing the model information.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <returns>Returns when reader.NodeType == <see cref="XmlNodeType.EndElement"/>.</returns>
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
			
			// Deserialize the properties.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		
			if (!serializationContext.Result.Failed)
			{
				if (false == reader.IsEmptyElement)
				{
					// Skip to the first child element.
					SerializationUtilities.SkipToFirstChild(reader);
					
					// Deserialize child elements.
					while (false == serializationContext.Result.Failed &&
						   false == reader.EOF &&
						   reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						
						if (false == serializationContext.Result.Failed &&
							false == reader.EOF &&
							reader.NodeType == XmlNodeType.Element)
						{
							StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							
							// Skip the element that caused the validation errors.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Construct an instance that derives from StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition that the element will be created in.</param>
		/// <returns>Returns an element of the appropriate type, or null if no element can be be constructed using the specified reader.</returns>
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
			ModelElement retVal = null;
			
			if (false == serializationContext.Result.Failed &&
				false == reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				// Get the local name of the element, which will match the DomainClass
				// if there is no inheritance.
				string localName = reader.LocalName;
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The factory keeps track of a mapping from ancestors to descendants, so we
					// can get to the right value easily if we double-check that we have a sub-class.
					if (null == derivedClasses)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						
					Debug.Assert(null != derivedClasses);
					
					// The TryGetValue method returns whether or not the value was found, in addition
					// to setting the out parameter.
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && null != derivedClassInfo)
					{
						StateShapeSerializer typeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateShapeSerializer;
						Debug.Assert(null != typeSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						
						// Now that we have the right node, go pick-up the new instance and call it
						// to construct the appropriate bit.
						retVal = typeSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Construct a normal instance of StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition that the element will be created in.</param>
		/// <returns>A new instance of StateShape.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idText = reader.GetAttribute("Id");
			Guid id;
			
			try
			{
				if (idText == null)
				{
					id = Guid.NewGuid();
					StateMachineLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new Guid(idText);
				}
				return new StateShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idText);
			}
			catch (FormatException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idText);
			}
			catch (OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idText);
			}
			
			return null;
		}
		/// <summary>
		/// Constructs a hashtable to be used to map from XML tag name to
		/// a serializer for StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory for all known domain models.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClasses);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(StateShape.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				foreach(DomainClassInfo descendant in descendants)
				{
					Type implementationType = descendant.ImplementationClass;
					if (!implementationType.IsAbstract)
					{
						// Find the xml tag name for this serializer.
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(xmlTag))
							{
								Debug.Assert(false == derivedClasses.ContainsKey(xmlTag));
								derivedClasses.Add(xmlTag, descendant);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Construct an instance that derives from StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The role player that is the source of the relationship (parent).</param>
		/// <param name="relDomainClassId">Domain class Id for the relationship.</param>
		/// <param name="partition">Partition that the element will be created in.</param>
		/// <returns>Returns an element of the appropriate type, or null if no element can be be constructed using the specified reader.</returns>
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
			Moniker retVal = null;
			
			if (false == serializationContext.Result.Failed &&
				false == reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				// Get the local name of the element, which will match the DomainClass
				// if there is no inheritance.
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The factory keeps track of a mapping from ancestors to descendants, so we
					// can get to the right value easily if we double-check that we have a sub-class.
					if (null == derivedClassMonikers)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						
					Debug.Assert(null != derivedClassMonikers);
					
					// The TryGetValue method returns whether or not the value was found, in addition
					// to setting the out parameter.
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && null != derivedClassInfo)
					{
						StateShapeSerializer typeSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as StateShapeSerializer;
						Debug.Assert(null != typeSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						
						// Now that we have the right node, go pick-up the new instance and call it
						// to construct the appropriate bit.
						retVal = typeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Constructs a normal instance of a moniker for StateShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The role player that is the source of the relationship (parent).</param>
		/// <param name="relDomainClassId">Domain class Id for the relationship.</param>
		/// <param name="partition">Partition that the element will be created in.</param>
		/// <returns>A new instance of the moniker for StateShape.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Get the value of the Id property attribute from the Xml.
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			
			// If the property value could not be determined, the moniker cannot be created.
			if (null == monikerValue)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			
			try
			{
				// Convert the string value into the correct type and
				// reserialize it to ensure maximum compatibility.
				Guid id = new Guid(monikerValue);
				monikerValue = id.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(
					new MonikerKey(
						monikerValue,
						relDomainClassId,
						StateShape.DomainClassId,
						partition.Store),
						partition.Store);
						
				moniker.Location = serializationContext.Location;
				
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (null != lineInfo)
				{
					moniker.Line   = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
			}
			catch (OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
			}
			return null;
		}
		/// <summary>
		/// Constructs a hashtable to be used to map from XML tag name to
		/// a serializer for <see cref="StateShape"/> for monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory for all known domain models.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClassMonikers);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(StateShape.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				foreach(DomainClassInfo descendant in descendants)
				{
					// Find the xml tag name for this serializer.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string xmlTag = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(xmlTag))
						{
							Debug.Assert(false == derivedClassMonikers.ContainsKey(xmlTag));
							derivedClassMonikers.Add(xmlTag, descendant);
						}
					}
				}
			}
		}
		#endregion
		#region Write methods
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.WriteMoniker"/>.
		/// </summary>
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

			// this class has no role player this an instance, so use the
			// qualified name instead (it consists of the Guid at this level)
			string monikerValue = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(false == string.IsNullOrEmpty(monikerValue));
			// Serialize the moniker.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Serializes the instance passed in to the Xml stream using the specified writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">StateShape instance to serialize.</param>
		/// <param name="writer">Xml writer to write Xml to.</param>
		/// <param name="rootElementSettings">Optional element settings.</param>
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

			// Serialize the start of the element.
			if (null != rootElementSettings && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else writer.WriteStartElement(XmlTagName);
			if (null != rootElementSettings && null != rootElementSettings.Version)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			// Serialize the element's ID attribute.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Serialize the attributes.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// We shouldn't do anything if serialization failed.
			if (false == serializationContext.Result.Failed)
			{
				// Serialize child element properties.
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		#region Qualified name methods
		/// <summary>
		/// Serializes a qualified name for elements of type StateShape.
		/// </summary>
		/// <param name="directory">Directory to grab serializer from.</param>
		/// <param name="element">For which element should the qualified name be returned.</param>
		/// <returns>The qualified name of the element, to be used in monikers.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			StateShape castedInstance = element as StateShape;
			Debug.Assert(castedInstance != null, "Expecting an instance of " + typeof(StateShape).Name + "!");
			return castedInstance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.GetMonikerQualifier"/>.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			// default is no qualifier
			return String.Empty;
		}
		#endregion
	}
	#endregion
}
