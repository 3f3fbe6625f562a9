using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Design.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// The TransitionConnectorSerializer class is responsible for serializing an instance of the TransitionConnector class. It
	/// supports deserialization as well as element factory functionality for the various derived classes of the TransitionConnector class.
	/// </summary>
	public class TransitionConnectorSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		#region Constructor, State
		/// <summary>
		/// TransitionConnectorSerializer Constructor
		/// </summary>
		public TransitionConnectorSerializer()
		{
		}
		#endregion // Constructor, State
		#region SerializationHelper Overrides
        /// <summary>
        /// Determines the XmlTagName used when serializing model elements with this serializer.
        /// </summary>
        public override string XmlTagName { [DebuggerStepThrough] get { return "transitionConnector"; } }
        /// <summary>
        /// Determines the XmlTagName used when serializing references to model elements with this serializer.
        /// </summary>
        public override string MonikerTagName { [DebuggerStepThrough] get { return string.Empty; } }
        /// <summary>
        /// Determines the XmlTagName used when serializing references to model elements with this serializer.
        /// </summary>
        public override string MonikerAttributeName { [DebuggerStepThrough] get { return string.Empty; } }
        #endregion // SerializationHelper Overrides
        #region Read Method
        /// <summary>
        /// Deserializes a model element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Instance of model element created by BeginReadRootElement, element factory or CreatedInstance.</param>
        /// <param name="reader">The element's reader.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Start by reading attributes of the model element tag.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // Each child so far gets deserialized by the "standard" XmlSerializer.
            // Note, that read-only properties don't get serialized / deserialized.
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
                {
        			ReadElements(serializationContext, element, reader);
        			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
        			{
                        StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
        				SerializationUtilities.Skip(reader);
        			}
                }
            }
            SerializationUtilities.Skip(reader);
        }
        #endregion // Read Method
        #region TryCreateInstance Method
        private Dictionary<string, DomainClassInfo> derivedClasses = null;
        /// <summary>
        /// Creates an instance of a model element based on serialization data.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">The element's reader.</param>
        /// <param name="partition">The partition in which to create the element.</param>
        /// <returns>A newly created ModelElement.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            // Element to be created
            ModelElement modelElement = null;

            // Element to be processed
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string localName = reader.LocalName;

                if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Let's just construct an instance of the right type
                    modelElement = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Had to resort to this approach, because we were not able to specify qualification in the XmlTagName
                    // for this serializer or the serializers for all of the derived classes
                    // If this is a serializer for the abstract class and not the most derived one,
                    //  we should instruct the framework to ask the correct one to create the instance
                    if (this.derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                    Debug.Assert(this.derivedClasses != null);
                    DomainClassInfo info = null;
                    if (this.derivedClasses.TryGetValue(localName, out info) && info != null)
                    {
                        TransitionConnectorSerializer serializerForRightClass = serializationContext.Directory.GetSerializer(info.Id) as TransitionConnectorSerializer;

                        Debug.Assert(serializerForRightClass != null, "Cannot find serializer for " + info.Name + "!");

                        modelElement = serializerForRightClass.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return modelElement;
        }
        /// <summary>
        /// Element factory to construct an instance from reader information.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">The element's reader.</param>
        /// <param name="partition">The partition in which to create the element.</param>
        /// <returns>A newly created ModelElement.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new TransitionConnector(partition);
        }
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(TransitionConnector.DomainClassId);
            Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    Type implementationClass = derivedClassInfo.ImplementationClass;
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializerForDerivedClass = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                        if (serializerForDerivedClass != null)
                        {
                            string serializerTag = serializerForDerivedClass.XmlTagName;
                            if (!string.IsNullOrEmpty(serializerTag))
                            {
                                Debug.Assert(!derivedClasses.ContainsKey(serializerTag));
                                this.derivedClasses.Add(serializerTag, derivedClassInfo);
                            }
                        }
                    }
                }
            }
        }
        #endregion // TryCreateInstance Method
        #region Monikers
        #region TryCreateMonikerInstance Method
        private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;
        /// <summary>
        /// Creates an instance of a Moniker based on serialization data.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">The moniker's reader.</param>
        /// <param name="sourceRolePlayer">The model element at the source end of the link.</param>
        /// <param name="relDomainClassId">The DomainClass that can resolve the moniker.</param>
        /// <param name="partition">The partition containing the element.</param>
        /// <returns>A newly created ModelElement.</returns>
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

            // Element to be created
            Moniker moniker = null;

            // Element to be processed
            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string localName = reader.LocalName;

                if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Let's just construct an instance of the right type
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Had to resort to this approach, because we were not able to specify qualification in the MonikerTagName
                    // for this serializer or the serializers for all of the derived classes
                    // If this is a serializer for the abstract class and not the most derived one,
                    //  we should instruct the framework to ask the correct one to create the instance
                    if (this.derivedClassMonikers == null)
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                    Debug.Assert(this.derivedClassMonikers != null);
                    DomainClassInfo info = null;
                    if (this.derivedClassMonikers.TryGetValue(localName, out info) && info != null)
                    {
                        TransitionConnectorSerializer serializerForRightClass = serializationContext.Directory.GetSerializer(info.Id) as TransitionConnectorSerializer;

                        Debug.Assert(serializerForRightClass != null, "Cannot find serializer for " + info.Name + "!");

                        moniker = serializerForRightClass.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }
        /// <summary>
        /// Moniker factory to construct an instance from reader information.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">The moniker's reader.</param>
        /// <param name="sourceRolePlayer">The model element at the source end of the link.</param>
        /// <param name="relDomainClassId">The DomainClass that can resolve the moniker.</param>
        /// <param name="partition">The partition in which to create the element.</param>
        /// <returns>A newly created Moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            throw new NotSupportedException();
        }
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(TransitionConnector.DomainClassId);
            Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    DomainClassXmlSerializer serializerForDerivedClass = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if (serializerForDerivedClass != null)
                    {
                        string serializerMoniker = serializerForDerivedClass.MonikerTagName;
                        if (!string.IsNullOrEmpty(serializerMoniker))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(serializerMoniker));
                            this.derivedClassMonikers.Add(serializerMoniker, derivedClassInfo);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Determines the actual XmlTagName used when serializing references to model elements with this serializer taking
        /// into account the fact that this serializer may be shared by several MetaClasses.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">The element to write</param>
        /// <param name="writer">The XmlWriter to output the content to</param>
        /// <param name="sourceRolePlayer">The element at the source end of the link being serialized.</param>
        /// <param name="relSerializer">The serializer for the relationship(s) being(s) processed.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            StateMachineLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "TransitionConnector");
        }
        #endregion // TryCreateMonikerInstance Method
        #endregion // Monikers
        #region Write Method
        /// <summary>
        /// Serializes a model element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Model element to serialize.</param>
        /// <param name="writer">Writer for the model element tag.</param>
        /// <param name="rootElementSettings">Settings from CustomSerializedRoot behavior; if this is for a root element, rootElementSettings will not be null</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            	writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
            	writer.WriteStartElement(this.XmlTagName);

            if (rootElementSettings != null && rootElementSettings.Version != null)
            	writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            
            // Start with the model element tag's attributes
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Now write out any elements
            if (!serializationContext.Result.Failed)
            {
                base.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Returns the QualifiedName that is associated with the passed in serializable model element using the passed in
        /// DomainXmlSerializerDirectory.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory to use to obtain the serializer for the embedding elements.</param>
        /// <param name="element">The element we are looking for the qualified name for.</param>
        /// <returns>A string containing the actual qualified name.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            TransitionConnector transitionConnectorCast = element as TransitionConnector;
            Debug.Assert(transitionConnectorCast != null, "Expecting an instance of TransitionConnector!");

            ModelElement embedder = DomainClassInfo.FindEmbeddingElement(transitionConnectorCast);
            if (embedder != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + embedder.GetDomainClass().Name + "!");

                return serializer.CalculateQualifiedName(directory, embedder);
            }
            return String.Empty;
        }
        /// <summary>
        /// Returns the ModelName that is associated with the passed in serializable model element using in the passed in
        /// DomainXmlSerializerDirectory.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory to use to obtain the serializer for the embedding elements.</param>
        /// <param name="element">The element we are looking for the Model Name for.</param>
        /// <returns>A string containing the actual Model Name.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            TransitionConnector transitionConnectorCast = element as TransitionConnector;
            Debug.Assert(transitionConnectorCast != null, "Expecting an instance of TransitionConnector!");

            ModelElement embedder = DomainClassInfo.FindEmbeddingElement(transitionConnectorCast);
            if (embedder != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + embedder.GetDomainClass().Name + "!");

                return serializer.GetMonikerQualifier(directory, embedder);
            }
            return String.Empty;
        }
        #endregion // Write Method
    }
}
