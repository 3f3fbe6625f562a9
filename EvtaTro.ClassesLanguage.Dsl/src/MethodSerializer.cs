namespace EvtaTro.ClassesLanguage
{
	#region MethodSerializer
	/// <summary>
	/// Serializes and deserializes Method instances.
	/// </summary>
	public class MethodSerializer : InheritedMemberSerializer
	{
		#region Fields
		/// <summary>
		/// Cache user derived element tags.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Cache user derived moniker tags.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a MethodSerializer.
		/// </summary>
		public MethodSerializer() : 
				base()
		{
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets the XML element tag to indicate a serialized instance of Method.
		/// </summary>
		/// <value>Returns "method".</value>
		public override string XmlTagName
		{ 
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return "method";
			} 
		}
		/// <summary>
		/// Gets the XML element tag to indicate a serialized moniker instance of Method.
		/// </summary>
		/// <value>Returns String.Empty.</value>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the XML attribute name to identify the moniker attribute of a serialized moniker instance of Method.
		/// </summary>
		/// <value>Returns String.Empty.</value>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion
		
		#region Methods

		#region Reader Methods
		/// <summary>
		/// Deserializes an XML input into a Method instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element for which to deserialize the input.</param>
		/// <param name="reader">The reader from which the input is being deserialized.</param>
		/// <remarks>
		/// The reader should be positioned on the element corresponding to the immediate derived class 
		/// of Method.
		/// </remarks>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert((serializationContext != null));
			if ((serializationContext == null))
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert((element != null));
			if ((element == null))
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::System.Diagnostics.Debug.Assert((reader != null));
			if ((reader == null))
			{
				throw new global::System.ArgumentNullException("reader");
			}
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Move past the element.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
					{
						base.ReadElements(serializationContext, element, reader);
						
						// Check for the unexpected case: the reader is positioned on an element but the
						// base class XML serializer did NOT handle it.						
						if ((!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element)))
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip over invalid tags so that they do not trigger error messages later.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Move past the closing element tag.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Deserializes all properties stored as XML attributes and assigns them to a Method instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element instance for which to deserialize the input.</param>
		/// <param name="reader">The reader from which the input is being deserialized. The reader is
		/// positioned on the element node for the current Method.</param>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			Method modelElement = element as Method;
			global::System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Method");
			
			// Deserialize Parameters
			
			if (!serializationContext.Result.Failed)
			{
				string strParameters = reader.GetAttribute("parameters");
				if ((strParameters != null))
				{
					string parametersValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(strParameters), out parametersValue))
					{
						modelElement.Parameters = parametersValue;
					}
					else
					{
						global::EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "parameters", typeof(string), strParameters);
					}
				}
			}
			// Deserialize InnerCode
			
			if (!serializationContext.Result.Failed)
			{
				string strInnerCode = reader.GetAttribute("innerCode");
				if ((strInnerCode != null))
				{
					string innerCodeValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(strInnerCode), out innerCodeValue))
					{
						modelElement.InnerCode = innerCodeValue;
					}
					else
					{
						global::EvtaTro.ClassesLanguage.ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "innerCode", typeof(string), strInnerCode);
					}
				}
			}
		}
		
		/// <summary>
		/// Tries to create a Method instance from the reader.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader from which the input is being deserialized. The reader is
		/// positioned on the element node of the element instance to create.</param>
		/// <param name="partition">The partition into which the instance is to be created.</param>
		/// <returns>A newly instantiated <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> if an instance can be created or 
		/// <see langword="null"/> if the serializer cannot create an instance of the type indicated in 
		/// the XML input.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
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
			
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				// Verify that the current element is a method.
				string elementTag = reader.LocalName;
				if ((string.Compare(elementTag, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0))
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Try to create an instance of user defined classes that derived from
					// the current class.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (derivedClasses.TryGetValue(elementTag, out domainClass) && domainClass != null)
					{
						MethodSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as MethodSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		
		/// <summary>
		/// Create an instance of Method.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader from which the input is being deserialized. The reader is
		/// positioned on the element node of the instance to create.</param>
		/// <param name="partition">The partition into which the instance is to be created.</param>
		/// <returns>A newly instantiated element.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] args = new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] {
				};
			return new Method(partition, args);
		}

		/// <summary>
		/// Constructs the hash table that holds (XmlTagName, DomainClassInfo) mappings
		/// from the current element instance to all its derived classes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendents = domainClass.AllDescendants;
			if (allDescendents != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo info in allDescendents)
				{
					global::System.Type implementationClass = info.ImplementationClass;
					if (!implementationClass.IsAbstract)  
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);

						if (serializer != null)
						{
							string xmlElementName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlElementName))
							{
								global::System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlElementName));
								derivedClasses.Add(xmlElementName, info);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Monikers
		/// <summary>
		/// Tries to create a moniker instance of Method from the XML input.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader from which the input is being deserialized.</param>
		/// <param name="sourceRolePlayer">The source role player of the containment relationship that 
		/// is being serialized.</param>
		/// <param name="relDomainClassId">The Id of the containment relationship that is being serialized.</param>
		/// <param name="partition">The partition into which the instance is to be created.</param>
		/// <returns>A newly instantiated <see cref="global::Microsoft.VisualStudio.Modeling.Moniker"/> if an instance can be created or 
		/// <see langword="null"/> if the serializer cannot create an instance of the type indicated in the XML 
		/// input.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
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
		
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementTag = reader.LocalName;
				
				if ((string.Compare(elementTag, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0))
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Try to create a moniker of user defined classes that derived from
					// the current class.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (derivedClassMonikers.TryGetValue(elementTag, out domainClass) && domainClass != null)
					{
						MethodSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as MethodSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			return moniker;
		}
		
		/// <summary>
		/// Creates an instance of an empty moniker for the Method type.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader from which the input is being deserialized.</param>
		/// <param name="sourceRolePlayer">The source role player of the containment relationship that is 
		/// being serialized.</param>
		/// <param name="relDomainClassId">The Id of the containment relationship that is being serialized.</param>
		/// <param name="partition">The partition into which the instance is to be created.</param>
		/// <returns>A newly instantiated moniker element.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the hash table that holds (MonikerTagName, DomainClassInfo) mappings
		/// from the current element instance to all its derived classes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendents = domainClass.AllDescendants;
			if (allDescendents != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo info in allDescendents)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);

					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							global::System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the moniker that refers to the element instance. 
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element whose moniker is being serialized.</param>
		/// <param name="writer">The writer to which the moniker is being serialized.</param>
		/// <param name="sourceRolePlayer">The source role player of the containment relationship that is 
		/// being serialized.</param>
		/// <param name="relSerializer">The serializer of the containment relationship that is being serialized.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Method"); 
		}
		#endregion

		#region Writer Methods
		/// <summary>
		/// Serializes a Method instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">The writer to which the input is being serialized.</param>
		/// <param name="rootElementSettings">The settings for the root element.</param>
		/// <remarks>
		/// The reader should already be positioned where the element should be serialized 
		/// into the passed-in writer. On exit, the reader will be positioned just after the serialized 
		/// Method.
		/// </remarks>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			global::System.Diagnostics.Debug.Assert((element != null));
			if ((element == null))
			{
				throw new global::System.ArgumentNullException("element");
			}
			global::System.Diagnostics.Debug.Assert((writer != null));
			if ((writer == null))
			{
				throw new global::System.ArgumentNullException("writer");
			}

			// Serialize the element tag.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// Write out the dsl version information only if it is a root element.
			if ((rootElementSettings != null) && (rootElementSettings.Version != null)) 
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}
			
			// Move past the element tag.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes all properties of current element for a Method instance as XML attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">The XmlWriter to which the input is being serialized. The writer is
		/// positioned on the element node for the current Method.</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{		
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			Method modelElement = element as Method;
			global::System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Method");
			
			string val;
			// Serialize Parameters

			if (!serializationContext.Result.Failed)
			{
				val = modelElement.Parameters;
				
				if (!serializationContext.Result.Failed)						
				{
					
					if (!string.IsNullOrEmpty(val)) writer.WriteAttributeString("parameters", val);
				}
			}

			// Serialize InnerCode

			if (!serializationContext.Result.Failed)
			{
				val = modelElement.InnerCode;
				
				if (!serializationContext.Result.Failed)						
				{
					
					if (!string.IsNullOrEmpty(val)) writer.WriteAttributeString("innerCode", val);
				}
			}

		}

		/// <summary>
		/// Calculates the qualified name of the element that is given by the reader, assuming it
		/// is a method element.
		/// </summary>
		/// <param name="directory">The directory which provides MethodSerializer instance.</param>
		/// <param name="element">The element which qualified name is being calculated.</param>
		/// <returns>The qualified name of the element given by the reader.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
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

			Method modelElement = element as Method;
			
			global::System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Method!");
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(modelElement);
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");							
				return serializer.CalculateQualifiedName(directory, parentElement);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Gets the qualifier of this element suitable for use in a moniker if the parent element is also
		/// being serialized, that is, part of the model that is being serialized.
		/// </summary>
		/// <param name="directory">The directory which provides MethodSerializer instance.</param>
		/// <param name="element">The element whose moniker qualifier is being obtained.</param>
		/// <returns>The moniker qualifier of the given element.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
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

			Method modelElement = element as Method;
			
			global::System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Method!");
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(modelElement);
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");				
				return serializer.GetMonikerQualifier(directory, parentElement);
			}
			return string.Empty;
		}
				
		#endregion

		#endregion
	}
	#endregion
	
}
