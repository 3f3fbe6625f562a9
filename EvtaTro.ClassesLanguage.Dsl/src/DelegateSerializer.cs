namespace EvtaTro.ClassesLanguage
{
    public partial class DelegateSerializer : TypeSerializer
    {
        private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
        private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// DelegateSerializer Constructor
        /// </summary>
        public DelegateSerializer()
            : base()
        {
        }

        /// <summary>
        /// This is the XML tag name used to serialize an instance of Delegate.
        /// </summary>
        public override string XmlTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return @"delegate"; }
        }

        /// <summary>
        /// This is the XML tag name used to serialize a monikerized instance of Delegate.
        /// </summary>
        public override string MonikerTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return @"delegateMoniker"; }
        }

        /// <summary>
        /// This is the name of the XML attribute that stores the moniker of Delegate in a serialized monikerized instance.
        /// </summary>
        public override string MonikerAttributeName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get { return @"Id"; }
        }

        /// <summary>
        /// Deserializes a single instance of a type
        /// As the default behavior, this method splits up the work as follows:
        ///     - First, invoke ReadPropertiesFromAttributes to suck out all properties from attributes
        ///     - Call IsEmptyElement on the reader to check if the instance is contained in a normal element
        ///     - Position the reader at the first child element, and call ReadElements to suck in properties and children from elements
        /// If any deviation needs to be made from this default behavior, then Read method can be overridden on the serializer class
        /// </summary>
        public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");

            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                // Read elements from element only if the context is not an empty element
                // An empty element has to skip child elements handling.
                if (!reader.IsEmptyElement)
                {
                    global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                    // note that we did not call reader.Read() or skip
                    // the starting element which is already consumed since it denotes an instance of this type
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                        {
                            ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        	global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }
            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }
        /// <summary>
        /// This method should be overridden by the code generator if this type has any serializable properties stored as attributes.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            global::EvtaTro.ClassesLanguage.Delegate typedElement = element as global::EvtaTro.ClassesLanguage.Delegate;
            System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Delegate");

            // properties
            {
                string propertyRawValue;
                string propertyStringValue;
                if (!serializationContext.Result.Failed)
                {
                    propertyRawValue = reader.GetAttribute("type");
                    if (null != propertyRawValue)
                    {
                        if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(propertyRawValue), out propertyStringValue))
                        {
                               typedElement.Type = propertyStringValue;
                        }
                        else
                        {
                            ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(string), propertyRawValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks if the current element is a child element
        /// If so, deserializes it as an alias or an element with properties
        /// If the element is not a child of this serializer it does nothing
        /// </summary>
        protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);

            global::EvtaTro.ClassesLanguage.Delegate typedElement = element as global::EvtaTro.ClassesLanguage.Delegate;
            System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Delegate!");

            // Read child instances if it has any child instances, and they belong to the same XML namespace as that of this XmlSerializer.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                ReadChildElements(serializationContext, typedElement, reader);
        }

        private static void ReadChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::EvtaTro.ClassesLanguage.Delegate element, global::System.Xml.XmlReader reader)
        {
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                if (0 == string.Compare(reader.LocalName, @"parameters", global::System.StringComparison.CurrentCulture))
                {
                    // The current XML element is a wrapper for items of type 'DelegateHasParameters'
                    // DelegateHasParametersSerializer will handle the wrapper xml element in a polymorphic context
                    // Read over the wrapper element.
                    if (reader.IsEmptyElement)
                        global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);

                    else
                    {
                        global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

                        ReadDelegateHasParametersInstances(serializationContext, element, reader);

                        global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                }
            }
        }
    
        private static void ReadDelegateHasParametersInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::EvtaTro.ClassesLanguage.Delegate element, global::System.Xml.XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                // Attempt to deserialize the current element as a member of an embedding relationship
                global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer relxmlSerializer = serializationContext.Directory.GetSerializer(global::EvtaTro.ClassesLanguage.Parameter.DomainClassId);
                System.Diagnostics.Debug.Assert(relxmlSerializer != null, @"Cannot find serializer for Parameter!");
                global::EvtaTro.ClassesLanguage.Parameter newParameter = relxmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::EvtaTro.ClassesLanguage.Parameter;
                if (null != newParameter)
                {
                    // We deserialized an element that already has an appropriate relationship with its parent element.
                    // Read the element into the embedded instance.

                    element.Parameters.Add(newParameter);
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(newParameter.GetDomainClass().Id);
                    System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + newParameter.GetDomainClass().Name + @"!");
                    xmlSerializer.Read(serializationContext, newParameter, reader);
                }
                else
                {
                    // Not an element matching the embedding relationship. Attempt to read it as a relationship.
                    System.Type implType = typeof(EvtaTro.ClassesLanguage.DelegateHasParameters);
                    global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipXmlserializer = serializationContext.Directory.GetSerializer(global::EvtaTro.ClassesLanguage.DelegateHasParameters.DomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
                    System.Diagnostics.Debug.Assert(relationshipXmlserializer != null, @"Cannot find serializer for DelegateHasParameters!");
                    global::EvtaTro.ClassesLanguage.DelegateHasParameters link = ((global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer)relationshipXmlserializer).TryCreateInstance(serializationContext, reader, element.Partition) as global::EvtaTro.ClassesLanguage.DelegateHasParameters;
                    if (null != link)
                    {
                        if (implType == link.GetType())
                        {
                            ClassesLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(EvtaTro.ClassesLanguage.DelegateHasParameters));
                        }
                        global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(link, global::EvtaTro.ClassesLanguage.DelegateHasParameters.DelegateDomainRoleId, element);
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(((global::Microsoft.VisualStudio.Modeling.ModelElement)link).GetDomainClass().Id);
                        System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + ((global::Microsoft.VisualStudio.Modeling.ModelElement)link).GetDomainClass().Name + @"!");
                        xmlSerializer.Read(serializationContext, ((global::Microsoft.VisualStudio.Modeling.ModelElement)link), reader);
                    }
                    else
                    {
                        global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
                }
            }
        }
        /// <summary>
        /// Instantiates an element, corresponding to this serializer, if it is the current element in reader.
        /// </summary>
        public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");

            global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (0 == string.Compare(localName, XmlTagName, global::System.StringComparison.CurrentCulture))
                {
                     instance = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The current element does not match this serializer. It could still match a derived type
                    // Construct a lookup table using tag names, the first time this method is hit.
                    if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    System.Diagnostics.Debug.Assert(derivedClasses != null);
                    // Check if the current element is in fact a derived type.
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo = null;
                    if (derivedClasses.TryGetValue(localName, out derivedInfo) && derivedInfo != null)
                    {
                        // A derived type was found
                        // Get the matching XmlSerializer
                        DelegateSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as DelegateSerializer;
                        System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + derivedInfo.Name + @"!");
                        instance = xmlSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
    
            }
            return instance;
        }
        /// <summary>
        /// Creates a new instance of the model element.
        /// </summary>
        protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
    		string idString = reader.GetAttribute(@"Id");
    		global::System.Guid id = global::System.Guid.Empty;
    		try
    		{
    			if (idString == null)
    			{
    				id = global::System.Guid.NewGuid();
    				ClassesLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
    			}
    			else
    			{
    				id = new global::System.Guid(idString);
    			}
            	return new global::EvtaTro.ClassesLanguage.Delegate(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
    		}			
    		catch(global::System.ArgumentNullException)
    		{
     			ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idString);
    		}
    		catch(global::System.FormatException)
    		{
     			ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idString);
    		}
    		catch(global::System.OverflowException)
    		{
      			ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idString);
    		}
            return null;
        }
    
        private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(derivedClasses == null);
            derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            // Construct a lookup table with tag names for derived classes
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(global::EvtaTro.ClassesLanguage.Delegate.DomainClassId);
            System.Diagnostics.Debug.Assert(thisDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            global::System.Collections.ObjectModel.ReadOnlyCollection< global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = thisDomainClassInfo.AllDescendants;
            if (derivedTypes != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo in derivedTypes)
                {
                    global::System.Type derivedType = derivedInfo.ImplementationClass; 
                    if (!derivedType.IsAbstract)
                    {
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
                        if (serializer != null)
                        {
                            string derivedTypeXmlTagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(derivedTypeXmlTagName))
                            {
                                System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedTypeXmlTagName));
                                derivedClasses.Add(derivedTypeXmlTagName, derivedInfo);
                            }
                        }
                    }
                }
            }
        }
    }
    public partial class DelegateSerializer
    {
        /// <summary>
        /// If this model element is implied by a moniker, instantiates a model element with a id from that moniker, if this serializer
        /// is the corresponding to the moniker.
        /// If not, this method will try all descendant serializers, till it finds one that can create an element corresponding to this moniker.
        /// If no matching serializer is found, this method will return null. Serializers for classes that are to be serialized using monikers
        /// should override this method to customize the behavior
        /// Inputs:
        ///     "reader" must be positioned at the corresponding moniker.
        /// At the end of the call the reader has been repositioned to the next xml node in the serialization section
        /// </summary>
        public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");

            global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (0 == string.Compare(localName, MonikerTagName, global::System.StringComparison.CurrentCulture))
                {
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // The current element does not match this serializer. It could still match a derived type
                    // Construct a lookup table using tag names, the first time this method is hit.
                    if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
                    // Check if the current element is in fact a derived type.
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo = null;
                    if (derivedClassMonikers.TryGetValue(localName, out derivedInfo) && derivedInfo != null)
                    {
                        // A derived type was found
                        // Get the matching XmlSerializer
                        DelegateSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as DelegateSerializer;
                        System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + derivedInfo.Name + @"!");
                        moniker = xmlSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }


        /// <summary>
        /// Creates a moniker from an element being serialized as a moniker.
        /// </summary>
        protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            string monikerString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

            if (monikerString == null)
            {
                ClassesLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            try
            {
                global::System.Guid guid = new global::System.Guid(monikerString);
                monikerString = guid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
                
                global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, relDomainClassId, global::EvtaTro.ClassesLanguage.Delegate.DomainClassId, partition.Store), partition.Store);
                moniker.Location = serializationContext.Location;

                global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
                if (lineInfo != null)
                {
                    moniker.Line = lineInfo.LineNumber;
                    moniker.Column = lineInfo.LinePosition;
                }

                return moniker;
            }
            catch (global::System.FormatException)
            {
                ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerString);
                return null;
            }
            catch (global::System.OverflowException)
            {
                ClassesLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerString);
                return null;
            }
        }
    
        private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
            derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            // Construct a lookup table with tag names for derived classes
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClassInfo = domainDataDirectory.GetDomainClass(global::EvtaTro.ClassesLanguage.Delegate.DomainClassId);
            System.Diagnostics.Debug.Assert(thisDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            global::System.Collections.ObjectModel.ReadOnlyCollection< global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = thisDomainClassInfo.AllDescendants;
            if (derivedTypes != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo in derivedTypes)
                {
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
                    if (serializer != null)
                    {
                        string derivedTypeMonikerXmlTagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(derivedTypeMonikerXmlTagName))
                        {
                            System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedTypeMonikerXmlTagName));
                            derivedClassMonikers.Add(derivedTypeMonikerXmlTagName, derivedInfo);
                        }
                    }
                }
            }
        }
    }
    public partial class DelegateSerializer
    {
        /// <summary>
        /// Writes a moniker representing the input element while it is a child of the input relationship.
        /// </summary>
        public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new global::System.ArgumentNullException("writer");
            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
            System.Diagnostics.Debug.Assert(relSerializer != null);
            if (relSerializer == null) throw new global::System.ArgumentNullException("relSerializer");

            string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
            writer.WriteStartElement(MonikerTagName);
            writer.WriteAttributeString(MonikerAttributeName, qualifiedName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Serializes an individual element.
        /// As the default behavior, this method splits up the work as follows:
        ///     - First, delegate to the WritePropertiesAsAttributes method to write out properties as attributes
        ///     - Next, call WriteElements method to write out all properties as elements, and child elements from children
        /// If the default behavior needs to be altered, then the Write method can be overridden.
        /// </summary>
        public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new global::System.ArgumentNullException("writer");

            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
                writer.WriteStartElement(XmlTagName);
			
            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
            WritePropertiesAsAttributes(serializationContext, element, writer);
            
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
            
            writer.WriteEndElement();
        }

        /// <summary>
        /// This method should be overridden to write out properties that are serialized as attributes
        /// </summary>
        protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            global::EvtaTro.ClassesLanguage.Delegate typedElement = element as global::EvtaTro.ClassesLanguage.Delegate;
            System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Delegate");

            // properties
            {
                if (!serializationContext.Result.Failed)
                {
                    string value = typedElement.Type;

                    if (!serializationContext.Result.Failed)
                    {
                        if (null != value && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(value, "void") != 0))
                        {
                            writer.WriteAttributeString("type", value);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// This method should be overridden to write out child elements
        /// </summary>
        protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);

            global::EvtaTro.ClassesLanguage.Delegate typedElement = element as global::EvtaTro.ClassesLanguage.Delegate;
            System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Delegate!");

            // Write the child elements
            if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, typedElement, writer);

        }
        private static void WriteChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::EvtaTro.ClassesLanguage.Delegate element, global::System.Xml.XmlWriter writer)
        {
            System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.DelegateHasParameters> links = EvtaTro.ClassesLanguage.DelegateHasParameters.GetLinksToParameters(element);
            if (!serializationContext.Result.Failed && links.Count > 0)
            {
                // The current XmlSerializer is for a relationship
                // The input element is the domain role player of interest
                // Need to write out the link and the other domain role player

                // Write start element if needed.
                writer.WriteStartElement(@"parameters");
                // Serialize embedded elements
                System.Type implType = typeof(EvtaTro.ClassesLanguage.DelegateHasParameters);
                foreach (global::EvtaTro.ClassesLanguage.DelegateHasParameters link in links)
                {
                    if (serializationContext.Result.Failed)
                        break;
                    if (implType != link.GetType())
                    {
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(((global::Microsoft.VisualStudio.Modeling.ModelElement)link).GetDomainClass().Id);
                        System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + ((global::Microsoft.VisualStudio.Modeling.ModelElement)link).GetDomainClass().Name + @"!");
                        xmlSerializer.Write(serializationContext, ((global::Microsoft.VisualStudio.Modeling.ModelElement)link), writer);
                    }
                    else
                    {
                        global::Microsoft.VisualStudio.Modeling.ModelElement parameter = link.Parameter;
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(parameter.GetDomainClass().Id);
                        System.Diagnostics.Debug.Assert(xmlSerializer != null, @"Cannot find serializer for " + parameter.GetDomainClass().Name + @"!");
                        xmlSerializer.Write(serializationContext, parameter, writer);
                    }
                }
        
                // Write closing element if needed.
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Returns the fully qualified name for the 'element'
        /// Default implementation:
        ///     For domain root classes, returns type name + namespace
        ///     For domain non-root types, returns name
        /// Type should override this method if any other behavior is desired
        /// </summary>
        public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");

            global::EvtaTro.ClassesLanguage.Delegate typedElement = element as global::EvtaTro.ClassesLanguage.Delegate;
            System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Delegate!");

            return typedElement.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets a qualifier for the moniker property. This method must be in sync with which elements get moniker qualifier as defined in the DSL file
        /// Serializers for elements where monikers can be present should override this method to give the correct qualifier.
        /// </summary>
        public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");

            return string.Empty;
        }
    }
}
