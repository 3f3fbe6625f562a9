using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Diagnostics; // For Debug.Assert
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
    /// <summary>
    /// Serializer for the abstract InheritedMember domain class.
    /// </summary>
    public class InheritedMemberSerializer : MemberSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public InheritedMemberSerializer()
            : base()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This is the XML tag name used to serialize an instance of InheritedMember.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// This is the XML tag name used to serialize a monikerized instance of InheritedMember.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// This is the name of the XML attribute that stores the moniker of InheritedMember in a serialized monikerized instance.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        #endregion

        #region Read
        /// <summary>
        /// Reading an abstract class is NOT supported.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element to deserialize to.</param>
        /// <param name="reader">XmlReader open on mapped xml</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            throw new NotSupportedException();
        }
        #endregion // Read

        #region Deserialize Helper methods
        /// <summary>
        /// Override to set attribute property values.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to set attribute values</param>
        /// <param name="reader">XmlReader from which to set attribute values</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            InheritedMember member = element as InheritedMember;
            Debug.Assert(member != null, @"Expecting an instance of InheritedMember");
		    string inheritanceModifier;
		    if (!serializationContext.Result.Failed)
		    {
            #region InheritanceModifier
            inheritanceModifier = reader.GetAttribute("inheritanceModifier");
            if (inheritanceModifier != null)
            {
                string newInheritanceModifierValue;
                if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(inheritanceModifier), out newInheritanceModifierValue))
                {
			            member.InheritanceModifier = newInheritanceModifierValue;
			    }
			    else
			    {
                    ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "inheritanceModifier", typeof(string), inheritanceModifier);
			    }
            }
            #endregion //InheritanceModifier
		    }
		    bool newValue;
		    if (!serializationContext.Result.Failed)
		    {
            #region New
            string newAttribute = reader.GetAttribute("new");
            if (newAttribute != null)
            {
                if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(newAttribute), out newValue))
                {
			            member.New = newValue;
			    }
			    else
			    {
                    ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "new", typeof(bool), newAttribute);
			    }
            }
            #endregion //New
		    }
        }

        /// <summary>
        /// Returns derived class element and read XML.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader open on mapped xml</param>
        /// <param name="partition">Partition where element is to be created</param>
        /// <returns>InheritedMember created</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement element = null;

            if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string domainClassName = reader.LocalName;

                if(this.derivedClasses == null)
                    ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                Debug.Assert(this.derivedClasses != null);

                DomainClassInfo domainClassInfo = null;

                //  Check the table to find the DomainClass being serialized.
                if(derivedClasses.TryGetValue(domainClassName, out domainClassInfo) && (domainClassInfo != null))
                {
                    InheritedMemberSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as InheritedMemberSerializer;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

                    element = serializer.CreateInstance(serializationContext, reader, partition);
                }
            }
            return element;
        }

        /// <summary>
        /// Creating an instance from an abstract class is NOT supported.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader open on mapped xml</param>
        /// <param name="partition">Partition where element is to be created</param>
        /// <returns>ModelElement created</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Construct Derived Classes Lookup Table
        /// </summary>
        /// <param name="serializationContext">Serialization context/</param>
        /// <param name="domainDataDirectory">DomainDataDirectory for the Domain Model</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo inheritedMemberDomainClass = domainDataDirectory.GetDomainClass(InheritedMember.DomainClassId);
            Debug.Assert(inheritedMemberDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> derivedClasses = inheritedMemberDomainClass.AllDescendants;

            if(derivedClasses != null)
            {
                foreach(DomainClassInfo domainClassInfo in derivedClasses)
                {
                    System.Type domainClassImplementation = domainClassInfo.ImplementationClass;
                    if(!domainClassImplementation.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
                        if(serializer != null)
                        {
                            string xmlTagName = serializer.XmlTagName;
                            if(!string.IsNullOrEmpty(xmlTagName))
                            {
                                Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
                                this.derivedClasses.Add(xmlTagName, domainClassInfo);
                            }
                        }
                    }
                }
            }
        }
        #endregion // Deserialize Helper methods

        #region Moniker Deserialization Methods

        /// <summary>
        /// Returns derived class element moniker and read XML.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader open on mapped xml</param>
        /// <param name="sourceRolePlayer">Moniker's Source RolePlayer</param>
        /// <param name="relDomainClassId">The parent relationship domain class id</param>
        /// <param name="partition">Partition where element to set</param>
        /// <returns>Moniker to the InheritedMember created.</returns>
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

            if(!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string domainClassName = reader.LocalName;

                if(this.derivedClassMonikers == null)
                    ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                Debug.Assert(this.derivedClassMonikers != null);

                DomainClassInfo domainClassInfo = null;

                //  Check the table to find the DomainClass being serialized.
                if(derivedClassMonikers.TryGetValue(domainClassName, out domainClassInfo) && (domainClassInfo != null))
                {
                    InheritedMemberSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as InheritedMemberSerializer;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

                    moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }
            return moniker;
        }

        /// <summary>
        /// Creating a moniker instance from an abstract class is NOT supported.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="reader">XmlReader open on mapped xml</param>
        /// <param name="sourceRolePlayer">Moniker's Source RolePlayer</param>
        /// <param name="relDomainClassId">The parent relationship domain class id</param>
        /// <param name="partition">Partition where element to set</param>
        /// <returns>ModelElement created</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Construct derived class Monikers Lookup Table
        /// </summary>
        /// <param name="serializationContext">Serialization context/</param>
        /// <param name="domainDataDirectory">DomainDataDirectory for the Domain Model</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo inheritedMemberDomainClass = domainDataDirectory.GetDomainClass(InheritedMember.DomainClassId);
            Debug.Assert(inheritedMemberDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> derivedClasses = inheritedMemberDomainClass.AllDescendants;

            if(derivedClasses != null)
            {
                foreach(DomainClassInfo domainClassInfo in derivedClasses)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
                    if(serializer != null)
                    {
                        string xmlTagName = serializer.MonikerTagName;
                        if(!string.IsNullOrEmpty(xmlTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlTagName));
                            this.derivedClassMonikers.Add(xmlTagName, domainClassInfo);
                        }
                    }
                }
            }
        }
        #endregion // Moniker Deserialization Methods

        #region Serialize methods
        /// <summary>
        /// Serialize an element to an Xml writer as a moniker.  
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to serialize</param>
        /// <param name="writer">XmlWriter to write serialized output to.</param>
        /// <param name="sourceRolePlayer">Source role player for moniker.</param>
        /// <param name="relSerializer">The parent relationship's serializer</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // This is unsupported.
            ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InheritedMember");
        }

        /// <summary>
        /// Writing an abstract class is NOT supported.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element to serialize</param>
        /// <param name="writer">XmlWriter to write serialized output to.</param>
        /// <param name="rootElementSettings">Settings used when serializing an element as a root element.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Serialize element attributes
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Model element to serialize</param>
        /// <param name="writer">Xml writer to write out the element.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            InheritedMember member = element as InheritedMember;
            Debug.Assert(member != null, "Expecting an instance of InheritedMember");
		    if(!serializationContext.Result.Failed)
		    {
		        #region InheritanceModifier
		        string inheritanceModifierValue = member.InheritanceModifier;
                if(!serializationContext.Result.Failed)
                {
                    if (!string.IsNullOrEmpty(inheritanceModifierValue))
			            writer.WriteAttributeString("inheritanceModifier", inheritanceModifierValue);
			    }
		        #endregion	//InheritanceModifier
		    }
		    if(!serializationContext.Result.Failed)
		    {
		        #region New
		        bool newValue = member.New;
                string newAttribute = SerializationUtilities.GetString<bool>(serializationContext, newValue);
                if(!serializationContext.Result.Failed)
                {
			            writer.WriteAttributeString("new", newAttribute);
			    }
		        #endregion	//New
		    }
        }

        /// <summary>
        /// Returns the qualified name of the embedding element, or an empty string if there is none.
        /// </summary>
        /// <param name="directory">Directory for finding other instances of a serializer.</param>
        /// <param name="element">Element to calculate name for</param>
        /// <returns>Qualified name</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            InheritedMember member = element as InheritedMember;
            Debug.Assert(member != null, "Expecting an instance of InheritedMember!");
            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(member);

            if(embeddingElement != null)
            {
                DomainClassXmlSerializer classSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(classSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");

                return classSerializer.CalculateQualifiedName(directory, embeddingElement);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get the qualifier from the serializer for the embedding element.
        /// </summary>
        /// <remarks>			
        /// Will return empty string if the element has no embedding element.
        /// </remarks>
        /// <param name="directory">Directory for finding other instances of a serializer.</param>
        /// <param name="element">Element to get qualifier for</param>
        /// <returns>qualifier</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            InheritedMember member = element as InheritedMember;
            Debug.Assert(member != null, "Expecting an instance of InheritedMember!");
            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(member);

            if(embeddingElement != null)
            {
                DomainClassXmlSerializer classSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(classSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");

                return classSerializer.GetMonikerQualifier(directory, embeddingElement);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion // Serialize methods
    }
}
