#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Provides methods for serializing elements and relationships of DelegateCompartmentShape domain class.
	/// </summary>
	public class DelegateCompartmentShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShapeSerializer
	{
		#region Private member variables

		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Private member methods

		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(global::EvtaTro.ClassesLanguage.DelegateCompartmentShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = rootClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClasses)
				{
					global::System.Type derivedType = derivedClass.ImplementationClass;
					if (!derivedType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedHandler = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedHandler != null)
						{
							string derivedXmlTagName = derivedHandler.XmlTagName;
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(derivedXmlTagName));
								this.derivedClasses.Add(derivedXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(global::EvtaTro.ClassesLanguage.DelegateCompartmentShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = rootClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClasses)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedHandler = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedHandler != null)
					{
						string derivedXmlTagName = derivedHandler.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedXmlTagName))
						{
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedXmlTagName));
							this.derivedClassMonikers.Add(derivedXmlTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#region Overridden methods
		#region XmlTagName
		/// <summary>
		/// Read-only. Gets Xml Tag Name for serializing a DelegateCompartmentShape instance.		
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "delegateCompartmentShape"; }
		}
		#endregion

		#region MonikerTagName
		/// <summary>
		/// Read-only. Gets Xml Tag Name for serializing a DelegateCompartmentShape moniker.		
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "delegateCompartmentShapeMoniker"; }
		}
		#endregion

		#region MonikerAttributeName
		/// <summary>
		/// Read-only. Gets Xml attribute name to serialize a DelegateCompartmentShape instance as an moniker.		
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion

		#region Read
		/// <summary>
		/// Initializes an existing instance of a DelegateCompartmentShape element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to deserialize into.</param>
		/// <param name="reader">An System.Xml.XmlReader that DelegateCompartmentShape state can be read from.</param>
		/// <remarks>This method is **not** responsible for consuming the XmlReader's end element tag.</remarks>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) 
			{
				throw new global::System.ArgumentNullException("reader");
			}
			#endregion

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!(serializationContext.Result.Failed))
			{
				if (!reader.IsEmptyElement) // Element body
				{
					// Move to first element node.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element)) 
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
						{
							global::EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion

		#region TryCreateInstance
		/// <summary>
		/// Creates an instance of DelegateCompartmentShape if it could be determined from the name of this XmlTag.
		/// </summary>
		/// <param name="serializationContext">Serializer contex.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader"/> to read element data from.</param>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> to create instance in.</param>
		/// <returns>
		///		Created element, or null if the element name could not be recognized using this factory.
		///	</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			#endregion

			global::Microsoft.VisualStudio.Modeling.ModelElement createdInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string xmlName = reader.LocalName;
				if (string.Compare(xmlName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					createdInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(xmlName, out derivedClass) && (derivedClass != null))
					{
						DelegateCompartmentShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DelegateCompartmentShapeSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						createdInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return createdInstance;
		}
		#endregion

		#region CreateInstance
		/// <summary>
		/// Creates a new instance of DelegateCompartmentShape from serialized data.
		/// </summary>
		/// <remarks>This method is called by TryCreateInstance() after validating the XML tag name.
		/// This method is **not** responsible for reading until the next element, as Read() will be called to deserialize children elements and attributes.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An System.Xml.XmlReader that element state can be read from.</param>
		/// <param name="partition">Partition that new element will be placed within.</param>
		/// <returns><see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> created.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{

			System.Guid id = System.Guid.Empty;
			string idString = reader.GetAttribute("Id");
			try
			{
				if (null == idString) 
				{
					id = System.Guid.NewGuid();
					ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else 
				{
					id = new System.Guid(idString);
				}
				return new global::EvtaTro.ClassesLanguage.DelegateCompartmentShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
			}
			catch (System.ArgumentNullException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.FormatException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.OverflowException)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			return null;
		}
		#endregion

		#region TryCreateMonikerInstance
		/// <summary>
		/// Creates a Moniker if it could be determined from the name of this XmlTag.
		/// </summary>
		/// <param name="serializationContext">Serializer contex.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader"/> to read element data from.</param>
		/// <param name="sourceRolePlayer">Moniker source role player.</param>
		/// <param name="relDomainClassId"><see cref="global::System.Guid"/> of relationship that contains this moniker.</param>
		/// <param name="partition">Partition to create in.</param>
		/// <returns>
		///		Created moniker, or null if the moniker tag name could not be recognized using this factory.
		/// </returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			#endregion

			global::Microsoft.VisualStudio.Modeling.Moniker createdMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string xmlName = reader.LocalName;
				if (string.Compare(xmlName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					createdMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(xmlName, out derivedClass) && (derivedClass != null))
					{
						DelegateCompartmentShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DelegateCompartmentShapeSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						createdMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return createdMoniker;
		}
		#endregion

		#region CreateMonikerInstance
		/// <summary>
		/// Creates a Moniker from serialized data.
		/// </summary>
		/// <remarks>This method is called by ReadMoniker() after validating the XML tag name.
		/// This method is **not** responsible for reading until after the next element, as Read() will be called subsequently to deserialize children elements and attributes.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An System.Xml.XmlReader that element state can be read from.</param>
		/// <param name="sourceRolePlayer">Moniker source role player.</param>
		/// <param name="relDomainClassId"><see cref="global::System.Guid"/> of relationship that contains this moniker.</param>
		/// <param name="partition">Partition that new moniker will be placed within.</param>
		/// <returns><see cref="global::Microsoft.VisualStudio.Modeling.Moniker"/> created.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string monikerString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (monikerString == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					global::System.Guid id = new global::System.Guid(monikerString);
					monikerString = id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
					global::Microsoft.VisualStudio.Modeling.Moniker createdMoniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, relDomainClassId, global::EvtaTro.ClassesLanguage.DelegateCompartmentShape.DomainClassId, partition.Store), partition.Store);
					createdMoniker.Location = serializationContext.Location;

					// If possibe, record the position of the moniker.
					global::System.Xml.IXmlLineInfo IXmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
					if (IXmlLineInfo != null) 
					{
						createdMoniker.Line = IXmlLineInfo.LineNumber;
						createdMoniker.Column = IXmlLineInfo.LinePosition;
					}
					return createdMoniker;
				}
				catch (System.FormatException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), monikerString);
					return null;
				}
				catch(System.OverflowException)
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), monikerString);
					return null;
				}
			}
		}
		#endregion

		#region WriteMoniker
		/// <summary>
		/// Serializes an instance of DelegateCompartmentShape domain class as an relationship moniker.
		/// </summary>
		/// <remarks>This method is called by WriteMonikerReference().</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to serialize as a moniker reference.</param>
		/// <param name="writer">An System.Xml.Writer which element state is to be serialized to.</param>
		/// <param name="sourceRolePlayer">Relationship source role player.</param>
		/// <param name="relSerializer">Relationship serializer object that invoked this serializer.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) 
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) 
			{
				throw new global::System.ArgumentNullException("writer");
			}
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) 
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) 
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}
			#endregion

			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion

		#region Write
		/// <summary>
		/// Write an instance of DelegateCompartmentShape
		/// </summary>
		/// <param name="serializationContext">Context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">An System.Xml.Writer to for element state serialization.</param>
		/// <param name="rootElementSettings">Xml settings to be applied when serializing the root element.  Descendant classes will pass this to base.Write().</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) 
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) 
			{
				throw new global::System.ArgumentNullException("writer");
			}
			#endregion

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!(serializationContext.Result.Failed))
			{

				// Serializing child elements.
				base.WriteElements(serializationContext, element, writer);

			}
			writer.WriteEndElement();
		}
		#endregion
		#region CalculateQualifiedName
		/// <summary>
		/// Gets the qualified reference for serializing a DelegateCompartmentShape element.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element to create the reference string for.</param>
		/// <returns>The qualified reference for the element.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) 
			{
				throw new global::System.ArgumentNullException("directory");
			}
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) 
			{
				throw new global::System.ArgumentNullException("element");
			}
			#endregion

			global::EvtaTro.ClassesLanguage.DelegateCompartmentShape targetElement = element as global::EvtaTro.ClassesLanguage.DelegateCompartmentShape;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of DelegateCompartmentShape!");
			return targetElement.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		#endregion

		#region GetMonikerQualifier
		/// <summary>
		/// Gets the qualified moniker for serializing a DelegateCompartmentShape element.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element to create the reference string for.</param>
		/// <returns>The qualified moniker for the element.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check parameter validity

			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) 
			{
				throw new global::System.ArgumentNullException("directory");
			}
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) 
			{
				throw new global::System.ArgumentNullException("element");
			}
			#endregion

			return string.Empty;
		}
		#endregion

		#endregion
	} // End class DelegateCompartmentShapeSerializer
} // End of namespace EvtaTro.ClassesLanguage

#pragma warning restore 1591
