using System;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.StateMachineLanguage
{
	public class FinalStateShapeSerializer : ImageShapeSerializer
	{
		/// <summary>
		/// Map XML tags to derived ClassInfos. The derived ClassInfos do not have serializers, use this to find a serializer based on tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Map XmlMoniker tags to derived ClassInfos. The derived ClassInfos do not have serializers, use this to find a serializer based on Moniker tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Static properties

		/// <summary>
		/// Tag name of this domain class.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "finalStateShape"; }
		}

		/// <summary>
		/// Tag name of this domain class when treated as moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "finalStateShapeMoniker"; }
		}

		/// <summary>
		/// Name of the attribute that uniquely identifies an instance of this domain class.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}

		#endregion // Static properties

		#region Read methods

		/// <summary>
		/// Read attributes and elements for this class instance.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="element">An instance of this DomainClass.</param>
		/// <param name="reader">The reader to read from.</param>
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

			//read attributes of the current reader
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					//now read the child elements
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// If the above call failed to read any elements from the above element
							// in the Xml, then skip over the top element.
							StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				} //else nothing to read
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Gives a valid <see cref="ModelElement"/> if the data in <paramref name="reader"/> is syntactically and semantically valid.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <param name="partition">The <see cref="Partition"/> into which the new instance is being added.</param>
		/// <returns>An instance of <see cref="ModelElement"/> if <paramref name="reader"/> contains a valid element, <see langword="null"/> otherwise.</returns>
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
				string elementTagName = reader.LocalName;

				if (string.Compare(elementTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Search the derived classes whether the XmlTag matches any of them
					if (derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);

					DomainClassInfo classInfo = null;
					if (derivedClasses.TryGetValue(elementTagName, out classInfo) && classInfo != null)
					{
						FinalStateShapeSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FinalStateShapeSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");

						newElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			} // else invalid xml element.
			return newElement;
		}

		/// <summary>
		/// Creates a new instance of this DomainClass in <paramref name="partition"/>.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <param name="partition">The partition in which to create the element.</param>
		/// <returns>A newly created element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader,  Partition partition)
		{
			string idString = reader.GetAttribute("Id");
			Guid id;
			try
			{
				if (idString == null)
				{
					// If the element doesn't have an id then generate one for it.
					id = Guid.NewGuid();
					// The default behavior is to regenerate the id, so don't hard error.
					// The default behavior allows people to copy fragments
					// of xml.
					StateMachineLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new Guid(idString);
				}
				return new FinalStateShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (FormatException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			return null;
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo elementClassInfo = domainDataDirectory.GetDomainClass(FinalStateShape.DomainClassId);
			Debug.Assert(elementClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = elementClassInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					Type derivedClass = derivedClassInfo.ImplementationClass;
					if (!derivedClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion // Read methods

		#region Moniker methods

		/// <summary>
		/// Gives a valid <see cref="Moniker"/> if the data in <paramref name="reader"/> is syntactically and semantically valid.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <param name="sourceRolePlayer">The source element of the relationship for which moniker is being created.</param>
		/// <param name="relDomainClassId">The Id of the DomainRelationship between <paramref name="sourceRolePlayer"/> and this <see cref="ModelElement"/>.</param>
		/// <param name="partition">The partition to be used while creating a new <see cref="Moniker"/>.</param>
		/// <returns>An instance of <see cref="Moniker"/> if <paramref name="reader"/> contains a valid element, <see langword="null"/> otherwise.</returns>
		/// <remarks>Does not change the <paramref name="reader"/> position.</remarks>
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
				string elementTagName = reader.LocalName;

				if (string.Compare(elementTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Search the derived classes whether the XmlTag matches any of them
					if (derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo classInfo = null;
					if (derivedClassMonikers.TryGetValue(elementTagName, out classInfo) && classInfo != null)
					{
						FinalStateShapeSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FinalStateShapeSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");

						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			} // else invalid xml element.
			return moniker;
		}

		/// <summary>
		/// Creates a <see cref="Moniker"/> instance in <paramref name="partition"/>.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="reader">The reader to read from.</param>
		/// <param name="sourceRolePlayer">The source element of the relationship for which moniker is being created.</param>
		/// <param name="relDomainClassId">The Id of the DomainRelationship between <paramref name="sourceRolePlayer"/> and this <see cref="ModelElement"/>.</param>
		/// <param name="partition">The partition to be used while creating a new <see cref="Moniker"/>.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// reference to an existing element points to GUID as the Id
			string guidString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (guidString == null)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				//Convert the Guid to be unique to the model. Then look up the existing instance in the store.
				Guid id = new Guid(guidString);
				guidString = id.ToString("D", CultureInfo.CurrentCulture); //set this to converted Id to resolve DomainClasses who have GUID as their moniker.
				Moniker moniker = new Moniker(new MonikerKey(guidString, relDomainClassId, FinalStateShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// If the reader is on the right kind of node for using IXmlLineInfo
				// then use it to set the moniker line and column values.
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
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), guidString);
			}
			catch (OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), guidString);
			}
			return null;
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo elementClassInfo = domainDataDirectory.GetDomainClass(FinalStateShape.DomainClassId);
			Debug.Assert(elementClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = elementClassInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a unique <see cref="Moniker"/> for this instance of <see cref="ModelElement"/> to <paramref name="writer"/>.
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="element">The <see cref="ModelElement"/> for which the moniker is to be written.</param>
		/// <param name="writer">The writer to write to.</param>
		/// <param name="sourceRolePlayer">The source element of the relationship for which moniker is being created.</param>
		/// <param name="relSerializer">A <see cref="DomainRelationshipXmlSerializer"/> which was used to serialize the relationship between <paramref name="sourceRolePlayer"/> and this model element.</param>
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

			//Default moniker is a reference to an existing element.
			// The element can be referred to by an attribute with either the Id
			// or the name. The prefered is Id.
			string idString = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(idString));

			// <monikerTag monikerAttribute="myId" />
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, idString);
			writer.WriteEndElement();
		}

		#endregion Moniker methods

		#region Write methods
		/// <summary>
		/// Write element attributes and elements (not role properties).
		/// </summary>
		/// <param name="serializationContext">An instance of <see cref="SerializationContext"/>.</param>
		/// <param name="element">An instance of FinalStateShape.</param>
		/// <param name="writer">The writer to write to.</param>
		/// <param name="rootElementSettings">If specified, specifies additional root element settings.</param>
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

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));

			writer.WriteAttributeString(@"Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		#endregion // Write methods

		#region Misc methods

		/// <summary>
		/// Calculates a unique string for the XML file that may be used to locate the element.
		/// </summary>
		/// <param name="directory">An instance of <see cref="DomainXmlSerializerDirectory"/> to use for getting serializers.</param>
		/// <param name="element">Element to get a unique string for.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FinalStateShape instance = element as FinalStateShape;
			Debug.Assert(instance != null, "Expecting an instance of FinalStateShape!");

			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the qualifier part of the moniker.
		/// </summary>
		/// <param name="directory">An instance of <see cref="DomainXmlSerializerDirectory"/> to use for getting serializers.</param>
		/// <param name="element">Element for which moniker qualifier is to be calculated.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			return string.Empty;
		}
		#endregion // Misc methods
	}
}
