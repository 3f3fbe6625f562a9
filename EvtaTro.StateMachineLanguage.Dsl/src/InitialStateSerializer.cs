using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineLanguage
{
    #region State Machine Serialization

    /// <summary>
    /// Initial state serializer.
    /// </summary>
    public class InitialStateSerializer : BaseStateSerializer
    {
        #region Members
        private Dictionary<string, DomainClassInfo> derivedClasses;

        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InitialStateSerializer()
        {
        }

        #region Properties

        /// <summary>
        /// Gets the actual XML tag name to use when serializing this type of element.
        /// </summary>
        /// <remarks>
        /// The returned string will be used to determine which serializer should be called
        /// on Read by matching the name of the next XML element with the returned string.
        /// </remarks>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "initialState";
            }
        }

        /// <summary>
        /// Gets the name of XML element used to serialize reference monikers.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "initialStateMoniker";
            }
        }

        /// <summary>
        /// Gets the name of the attribute that identifies a moniker.
        /// </summary>
        /// <remarks>
        /// If this method returns null or an empty string then the serializer is expected
        /// to serialize the attributes describing a moniker, as opposed to a single attribute
        /// held in the xml e.g. self closing moniker elements such as
        /// <myMoniker attrib1="aaa" attrib2="bbb" attrib="ccc"/>
        /// </remarks>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return "name";
            }
        }
        #endregion

        #region Read Methods

        /// <summary>
        ///     Read an instance of an element from the given XmlReader.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="element">
        /// Model element instance to initialize.
        /// </param>
        /// <param name="reader">
        /// Reader from which the element should be read.
        /// </param>
        public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Parse attributes present on the element's Xml.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                // Read the child elements, reporting and skipping any that
                // are not recognized.
                if (!reader.IsEmptyElement)
                {
                    // Start reading local child elements, skipping past <...>
                    // so can skip past </...> with Skip().
                    Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // Read all local child elements of State.
                        base.ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            // Skip unrecognized elements
                            StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }
            // Skip past end tag of element.
            Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Reads property values from a collection of XML attributes.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="element">
        /// The model element being assembled.
        /// </param>
        /// <param name="reader">
        /// The current reader, positioned on the element to be read and attributes to be read.
        /// </param>
        protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
        {

            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            InitialState initialState = element as InitialState;
            Debug.Assert(initialState != null, "Expecting an instance of InitialState");
            if (!serializationContext.Result.Failed)
            {
                // read InitialActivity
                string value = reader.GetAttribute("initialActivity");
                if (value != null)
                {
                    string val;
                    if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(value), out val))
                    {
                        initialState.InitialActivity = val;
                    }
                    else
                    {
                        StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "initialActivity", typeof(string), value);
                    }
                }
            }
        }

        /// <summary>
        /// Test to see if this serializer is intended to read the current position of the
        /// XmlReader. If it is, then instantiate a model instance that is capable of parsing
        /// the Xml.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="reader">
        /// Reader from which the element should read.
        /// </param>
        /// <param name="partition">
        /// <see cref="Partition"/> in which the new instance should be created.
        /// </param>
        /// <returns>
        /// A new model element created within the partition specified, or null if
        /// this serializer should not be used to read the xml element.
        /// </returns>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // These derived classes don't have their own serializers that are run
                    // so we need to construct a table we use to figure out which serializer to run
                    // We can't do this in the serializer constructor because we don't have a
                    // SerializationContext for the whole store there (there's only one serializer
                    // per class for the whole store)

                    if (derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClasses != null);
                    DomainClassInfo dci = null;
                    if (derivedClasses.TryGetValue(localName, out dci))
                    {
                        if (dci != null)
                        {
                            InitialStateSerializer dciSerializer = serializationContext.Directory.GetSerializer(dci.Id) as InitialStateSerializer;
                            Debug.Assert(dciSerializer != null, "Cannot find serializer for " + dci.Name + "!");
                            element = dciSerializer.CreateInstance(serializationContext, reader, partition);
                        }
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Create an instance of the Model Element this serializer is responsible for using the
        /// native store constructor.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="reader">
        /// Reader from which the element is being read.
        /// </param>
        /// <param name="partition">
        /// <see cref="Partition"/> in which the new instance should be created.
        /// </param>
        /// <returns>
        /// A <see cref="ModelElement"/> instance appropriate for this serializer is
        /// returned.
        /// </returns>
        protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {

            return new InitialState(partition);
        }

        private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);

            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo dci = domainDataDirectory.GetDomainClass(InitialState.DomainClassId);
            Debug.Assert(dci != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> derivedClasses = dci.AllDescendants;

            if (derivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClasses)
                {
                    Type implementationType = derivedClass.ImplementationClass;

                    if (!implementationType.IsAbstract)
                    {
                        DomainClassXmlSerializer dcSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (dcSerializer != null)
                        {
                            string tagName = dcSerializer.XmlTagName;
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
        /// Called to create and return an in-memory model element from the current position of
        /// the given XmlReader. The method will check each model element serialization instance
        /// to see which, if any, is responsible for processing the current element.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="reader">
        /// Reader from which the element moniker should be read.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The model element that should act as the source role player when the Moniker
        /// is resolved.
        /// </param>
        /// <param name="relDomainClassId">
        /// <see cref="Guid"/> that identifies the domain relationship class
        /// of the embedding relationship between the source and target elements.
        /// </param>
        /// <param name="partition">
        /// <see cref="Partition"/> for the parent element in which the new instance should
        /// be created.
        /// </param>
        /// <returns>
        /// A <see cref="Moniker"/> for the element being serialized is
        /// returned or <see langword="null"/> if this serializer should not
        /// process the element moniker.
        /// </returns>
        public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            Microsoft.VisualStudio.Modeling.Moniker moniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer,
                            relDomainClassId, partition);
                }
                else
                {
                    // These derived classes don't have their own serializers that are run
                    // so we need to construct a table we use to figure out which serializer to run
                    // We can't do this in the serializer constructor because we don't have a
                    // SerializationContext for the whole store there (there's only one serializer
                    // per class for the whole store)

                    if (derivedClassMonikers == null)
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClassMonikers != null);
                    DomainClassInfo dci = null;
                    if (derivedClassMonikers.TryGetValue(localName, out dci))
                    {
                        if (dci != null)
                        {
                            InitialStateSerializer dciSerializer = serializationContext.Directory.GetSerializer(dci.Id) as InitialStateSerializer;
                            Debug.Assert(dciSerializer != null, "Cannot find serializer for " + dci.Name + "!");
                            moniker = dciSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer,
                                relDomainClassId, partition);
                        }
                    }
                }
            }
            return moniker;
        }

        /// <summary>
        /// Process a moniker, monikerizing the reference if possible.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="reader">
        /// Reader from which the moniker should be read.
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The model element that should act as the source role player when the Moniker
        /// is resolved.
        /// </param>
        /// <param name="relDomainClassId">
        /// <see cref="Guid"/> that identifies the domain relationship class
        /// of the embedding relationship between the source and target elements.
        /// </param>
        /// <param name="partition">
        /// <see cref="Partition"/> for the parent element in which the new instance should
        /// be created.
        /// </param>
        /// <returns>
        /// A <see cref="Moniker"/> for the element being serialized is
        /// returned.
        /// </returns>
        protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Get value from XML

            string monikerXmlString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
            if (monikerXmlString == null)
            {
                StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            else
            {
                Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer dcSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
                Debug.Assert(
                    dcSerializer != null,
                    "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
                Microsoft.VisualStudio.Modeling.Moniker moniker = dcSerializer.MonikerizeReference(serializationContext, sourceRolePlayer,
                    InitialState.DomainClassId, monikerXmlString, partition.Store);
                moniker.Location = serializationContext.Location;
                System.Xml.IXmlLineInfo xli = reader as System.Xml.IXmlLineInfo;
                if (xli != null)
                {
                    moniker.Line = xli.LineNumber;
                    moniker.Column = xli.LinePosition;
                }
                return moniker;
            }
        }

        private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);

            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo dci = domainDataDirectory.GetDomainClass(InitialState.DomainClassId);
            Debug.Assert(dci != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> derivedClasses = dci.AllDescendants;

            if (derivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClasses)
                {
                    DomainClassXmlSerializer dcSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (dcSerializer != null)
                    {
                        string monikerTagName = dcSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
                            this.derivedClassMonikers.Add(monikerTagName, derivedClass);
                        }
                    }
                }
            }
        }
        #endregion

        #region Write Methods

        /// <summary>
        /// Write an element moniker to the specified xml.  Monikers are used to store
        /// the cross instance references of an instance that are not part of the contained
        /// children instances of the instance.
        /// For example, an xml tag to represent a moniker reference.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="element">
        /// Element instance being serialized.
        /// </param>
        /// <param name="writer">
        /// XmlWriter instance to emit Xml content
        /// </param>
        /// <param name="sourceRolePlayer">
        /// The model element that is the source role player in the relationship being serialized.
        /// </param>
        /// <param name="relSerializer">
        /// The explicit relationship serializer used to produce the moniker.
        /// </param>
        public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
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

            string value = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            Debug.Assert(!string.IsNullOrEmpty(value));

            writer.WriteStartElement(this.MonikerTagName);
            writer.WriteAttributeString(this.MonikerAttributeName, value);
            writer.WriteEndElement();
        }

        /// <summary>
        ///     Write an element as Xml.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="element">
        /// Element instance being serialized.
        /// </param>
        /// <param name="writer">
        /// XmlWriter instance to emit Xml content
        /// </param>
        /// <param name="rootElementSettings">
        /// Settings for a root element (target namespace and version), or null.
        /// </param>
         public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, 
            Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, 
            Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
                writer.WriteStartElement(this.XmlTagName);

            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                // Emit relationship and role xml (local elments of the model element)
                base.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes property values to a collection of XML attributes.
        /// </summary>
        /// <param name="serializationContext">
        /// Serialization context (used to report errors, access serializer factories, etc.)
        /// </param>
        /// <param name="element">
        /// The model element being assembled.
        /// </param>
        /// <param name="writer">
        /// The current writer, positioned in the element where the attributes are to be written.
        /// </param>
        protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            InitialState initialState = element as InitialState;
            Debug.Assert(initialState != null, "Expecting an instance of InitialState");
            if (!serializationContext.Result.Failed)
            {
                // write out property InitialActivity
                string initialActivity = initialState.InitialActivity;
                if (!serializationContext.Result.Failed)
                {
                    if (!string.IsNullOrEmpty(initialActivity))
                        writer.WriteAttributeString("initialActivity", initialActivity);
                }

            }
        }
        #endregion


        #region Qualified Name

        /// <summary>
        /// Calculate the XML Attribute value to use for the ReferenceMoniker
        /// element.  For elements without a named scope this is of the
        /// form "/ElementInstanceName".
        /// </summary>
        /// <param name="directory">
        /// This class allows serializers to be found by Id
        /// </param>
        /// <param name="element">
        /// Element instance being serialized.
        /// </param>
        /// <returns>
        /// The qualified name of the element.
        /// </returns>
        public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            InitialState state = element as InitialState;
            Debug.Assert(state != null, "Expecting an instance of InitialState!");

            string name = state.Name;
            string scopeName = null;
            Microsoft.VisualStudio.Modeling.ModelElement scope = state.StateMachine;
            if (scope != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(scope.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + scope.GetDomainClass().Name + "!");
                scopeName = serializer.CalculateQualifiedName(directory, scope);
            }

            if (string.IsNullOrEmpty(scopeName))
            {
                // just use the name as the value
                return String.Format(CultureInfo.CurrentCulture, "/{0}", name);
            }
            else
            {
                if (SimpleMonikerResolver.IsFullyQualified(scopeName))  // Scope is top level
                {
                    return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", scopeName, name);
                }
                else
                {
                    // embed in a '/' so element can be resolved within a sub-store during deserialization
                    return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", scopeName, name);
                }
            }
        }

        /// <summary>
        /// Gets the moniker qualifier utilized by this serializer.
        /// </summary>
        /// <param name="directory">
        /// This class allows serializers to be found by Id
        /// </param>
        /// <param name="element">
        /// Element instance being serialized.
        /// </param>
        /// <returns>
        /// Qualifier that are used to uniquely identify the element instance being
        /// serialized.
        /// </returns>
        public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            InitialState state = element as InitialState;
            Debug.Assert(state != null, "Expecting an instance of InitialState!");

            Microsoft.VisualStudio.Modeling.ModelElement scope = state.StateMachine;
            if (scope != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(scope.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + scope.GetDomainClass().Name + "!");
                return serializer.GetMonikerQualifier(directory, scope);
            }
            return String.Empty;
        }
        #endregion
    }
    #endregion
}
