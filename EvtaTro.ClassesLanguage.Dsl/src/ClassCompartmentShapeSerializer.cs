using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;


namespace EvtaTro.ClassesLanguage
{
	#region Shape Serializers
	#region ClassCompartmentShapeSerializer class
	/// <summary>
	/// Serializer to read and write the ClassCompartmentShape element ClassCompartmentShape in the layout file.
	/// </summary>
	public class ClassCompartmentShapeSerializer : CompartmentShapeSerializer
	{
		#region Cached domain data

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Cached domain data

		#region Constructor
		/// <summary>
		/// Serializer class constructor.
		/// </summary>
		public ClassCompartmentShapeSerializer()
		{
		}
		#endregion // Constructor

		#region Reader overrides

		/// <summary>
		/// Tag name for this element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "classCompartmentShape"; }
		}

		/// <summary>
		/// Tag name for DomainClass element.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "classCompartmentShapeMoniker"; }
		}

		/// <summary>
		/// Attribute to use for moniker references to this element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}

		/// <summary>
		/// Reads properties and nested elements of ClassCompartmentShape class.
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="element">The instance in which to store the deserialized information.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		public override void Read (SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Tries to create an instance of classes where XmlTagName is derived from the given classes XmlTagName
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The Partition to create this element in.</param>
		/// <returns>An instantiated ClassCompartmentShape element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement element = null;

			// skip empty elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// get XML tag name
				string tagName = reader.LocalName;

				// check to see if this is the element being processed by this serializer
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// instantiate element being processed by this serializer
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// construct lookup table filled with classes derived from ClassCompartmentShape,
					// excluding those that are abstract
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					// search for a derived class
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(tagName, out derivedClass) &&
						derivedClass != null)
					{
						// instantiate derived class
						ClassCompartmentShapeSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassCompartmentShapeSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Instantiates the element being read.
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The Partition to create this element in.</param>
		/// <returns>An instantiated ClassCompartmentShape element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			try
			{
				Guid elementId;
				if (id == null)
				{
					elementId = Guid.NewGuid();
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					elementId = new Guid(id);
				}

				return new ClassCompartmentShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (ArgumentNullException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
				 "Id", typeof(Guid), id);
				return null;
			}
			catch (FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
				 "Id", typeof(Guid), id);
				return null;
			}
			catch (OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
				 "Id", typeof(Guid), id);
				return null;
			}
		}

		/// <summary>
		/// Cache all classes derived from ClassCompartmentShape, excluding the abstract classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);

			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ClassCompartmentShape.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					System.Type derivedClassType = derivedClass.ImplementationClass;
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string tagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
								this.derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create an instance of an unresolved moniker
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Domain class ID of the relationship being deserialized.</param>
		/// <param name="partition">The Partition to create this element in.</param>
		/// <returns><see cref="Moniker"/> for the new instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker moniker = null;

			// skip empty elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// get XML tag name
				string tagName = reader.LocalName;

				// check to see if this is the element being processed by this serializer
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// construct a moniker for this element
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// construct lookup table filled with classes derived from ClassCompartmentShape
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					// search for a derived class
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) &&
						derivedClass != null)
					{
						// construct a moniker for derived class
						ClassCompartmentShapeSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ClassCompartmentShapeSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates an unresolved moniker
		/// </summary>
		/// <param name="serializationContext">The context of the deserialization.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Domain class ID of the relationship being deserialized.</param>
		/// <param name="partition">The Partition to create this element in.</param>
		/// <returns>A Moniker to the element being read.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string stringValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (stringValue == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid guidValue = new Guid(stringValue);
				stringValue = guidValue.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(new MonikerKey(stringValue, relDomainClassId, ClassCompartmentShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;

				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
					this.MonikerAttributeName, typeof(Guid), stringValue);
				return null;
			}
			catch (OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader,
					this.MonikerAttributeName, typeof(Guid), stringValue);
				return null;
			}
		}

		/// <summary>
		/// Cache all moniker tags derived from this class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);

			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ClassCompartmentShape.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes moniker attribute for this element.
		/// </summary>
		/// <param name="serializationContext">The context of the serialization.</param>
		/// <param name="element">The instance from which to take the information to write.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relSerializer">DomainRelationship serializer.</param>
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

			string name = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(name));

			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		#endregion // Reader overrides

		#region Writer overrides
		/// <summary>
		/// Writes properties and nested elements of ClassCompartmentShape class.
		/// </summary>
		/// <param name="serializationContext">The context of the serialization.</param>
		/// <param name="element">The instance from which to take the information to write.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Additional settings near the root, if not null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// start writing out the ClassCompartmentShape element semantic information
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// write the dsl version number as an attribute.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// write the id attribute
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture /* no need for InvariantCulture, string contains hyphens */));

			// write out properties of this element
			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				// write out nested elements.
				base.WriteElements(serializationContext, element, writer);
			}

			// finish up writing out the element
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate qualified name to be assign to "Id" attribute.
		/// </summary>
		/// <param name="directory">Serializer Directory.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Name to assign to "Id" attribute.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			ClassCompartmentShape instance = element as ClassCompartmentShape;
			Debug.Assert(instance != null, "Expecting an instance of ClassCompartmentShape!");
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the qualifier to be applied to the "Id" attribute of a moniker.
		/// If empty string is returned the attribute will not be added. 
		/// </summary>
		/// <param name="directory">Serializer Directory.</param>
		/// <param name="element">Element to base on.</param>
		/// <returns>Moniker qualifier. <see cref="DomainClassXmlSerializer.CreateMonikerInstance"/> to interpret this value.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			return string.Empty;
		}
		#endregion // Writer overrides
	}
	#endregion // ClassCompartmentShapeSerializer class
	#endregion // Shape Serializers
}
