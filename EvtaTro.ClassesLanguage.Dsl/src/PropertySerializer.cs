using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
    public class PropertySerializer : InheritedMemberSerializer
    {
        #region Private fields
        private Dictionary<string, DomainClassInfo> derivedClasses;	// derived class lookup table, we have to add an identifier otherwise we can not always know the right type we need to create.
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;	// moniker derived class lookup table, we have to add an identifier otherwise we can not always know the right type we need to create.
        #endregion

        public PropertySerializer()
            : base()
        {
        }

        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "property";
            }
        }

        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return string.Empty;
            }
        }

        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return string.Empty;
            }
        }

        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // read attributes
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            // read child elements
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    // skip to the first child element
                    SerializationUtilities.SkipToFirstChild(reader);

                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                    	// Read elements
                    	base.ReadElements(serializationContext, element, reader);

                        // if serialization is not successful or reader reached the end of the reader,
						// control should exit from the loop.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// unknown child element
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// skip to the next child element
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// position the reader on the next element to read
			SerializationUtilities.Skip(reader);
		}

        /// <summary>
		/// Read attributes corresponding to the properties on the supplied element and set corresponding properties
		/// Ignore those attributes which we don't recognize.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="reader"></param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext,ModelElement element,XmlReader reader)
		{
            // read inherited properties
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            Property myElement =  element as Property;
            Debug.Assert(myElement != null, "Expecting an instance of Property");
            string stringValue;
            if (!serializationContext.Result.Failed)
            {
                stringValue = reader.GetAttribute("initialValue");
                if (stringValue != null)
                {
                    string strInitialValue;
                    if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(stringValue), out strInitialValue))
                    {
                        myElement.InitialValue = strInitialValue;
                    }
                    else
                    {
                        // couldn't convert the supplied value to string on initialValue, throw error.
                        ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "initialValue", typeof(string), stringValue);
                    }
                }
            }
		}

		/// <summary>
		/// Attempts to create and return an instance of subclasses.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <returns></returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

			// Create instances of known subclasses
			ModelElement element = null;

			// read the next element if we haven't hit an error and we aren't at the end of the stream
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;

				// Compare with the XML tag of the serializer for the base class
				if (string.Compare(tag, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Find derived classes that inherit this hierarchy
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);

					// read any derived type
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(tag, out derivedClassInfo) && (derivedClassInfo != null))
					{
						PropertySerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as PropertySerializer;
						Debug.Assert((derivedClassSerializer != null), "Cannot find serializer for " + derivedClassInfo.Name + "!");
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Default implementation assumes the class has a default constructor. If you use this serializer for a different class, be
		/// sure to override this method to create an appropriate instance of the class.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <returns>New instance of the type specified by XmlTagName</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Property(partition);
		}

		/// <summary>
		/// Constructs a lookup table of derived type definition id's to the xml tag.
		/// </summary>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);

			// Bootstrap the dictionary for LookupTable Caching.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add all derivedClasses to the Lookup Table.
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass (Property.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Prepare the Lookup Table.
        	if (domainClassInfo.AllDescendants != null)
        	{
				foreach ( DomainClassInfo classInfo in domainClassInfo.AllDescendants )
				{
					// Skip if Abstract.
					if ( classInfo.ImplementationClass.IsAbstract ) continue;

					// if the serializer is found, we check if we could add the DomainClassInfo into the dictionary, 
					// otherwise, we will not bother to process this subclass
					DomainClassXmlSerializer subClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (subClassSerializer != null)
						{
							// add this entry into the lookup table.
							string subClassTag = subClassSerializer.XmlTagName;
							
							//Ignore if tag name is empty.
							if (!string.IsNullOrEmpty(subClassTag))
							{
								Debug.Assert(!derivedClasses.ContainsKey(subClassTag));
								derivedClasses.Add(subClassTag, classInfo);
							}
						}
				}
			}
		}

		/// <summary>
		/// Attempt to create an instance of a subclass for Moniker.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="sourceRolePlayer"></param>
		/// <param name="relDomainClassId"></param>
		/// <returns>Moniker</returns>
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
            
			// Create instances of known subclasses
            Moniker moniker = null;
            if ((!serializationContext.Result.Failed && !reader.EOF) && reader.NodeType == XmlNodeType.Element)
            {
                string tag = reader.LocalName;

                // Compare with the Moniker XML tag of the serializer for the base class
                if (string.Compare(tag, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Find derived classes that inherit this hierarchy
                    if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                    Debug.Assert(derivedClassMonikers != null);
                    
                    // read any derived type Moniker
                    DomainClassInfo derivedClassInfo = null;
                    if (derivedClassMonikers.TryGetValue(tag, out derivedClassInfo) && (derivedClassInfo != null))
                    {
                        PropertySerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as PropertySerializer;
                        Debug.Assert((derivedClassSerializer != null), "Cannot find serializer for " + derivedClassInfo.Name + "!");
	   					moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
			return moniker;
        }

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		
       /// <summary>
		/// Constructs a lookup table of derived type definition id's to the xml tag.
		/// </summary>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);

			// Bootstrap the dictionary for LookupTable Caching.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add all derivedClasses to the Lookup Table.
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass (Property.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Prepare the Lookup Table.
        	if (domainClassInfo.AllDescendants != null)
        	{
				foreach ( DomainClassInfo classInfo in domainClassInfo.AllDescendants )
				{
					// if the serializer is found, we check if we could add the DomainClassInfo into the dictionary, 
					// otherwise, we will not bother to process this subclass
					DomainClassXmlSerializer subClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (subClassSerializer != null)
						{
							// add this entry into the lookup table.
							string subClassTag = subClassSerializer.MonikerTagName;
							
							//Ignore if tag name is empty.
							if (!string.IsNullOrEmpty(subClassTag))
							{
								Debug.Assert(!derivedClassMonikers.ContainsKey(subClassTag));
								derivedClassMonikers.Add(subClassTag, classInfo);
							}
						}
				}
			}
		}

        /// <summary>
        /// Write Element in the form of a Moniker.
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Property");
        }

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// write the XML tag for this element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
                writer.WriteStartElement(XmlTagName);
			
			// Write out Version Of the Root Element
            if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				
			// write out the attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// serialize all embedded elements
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);				
			}

			// done - write XmlEndElement
			writer.WriteEndElement();
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
            // write all inherited properties
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            
			Property myElement = element as Property;
			Debug.Assert(myElement != null, "Expecting an instance of Property");
			if (!serializationContext.Result.Failed)
			{
				string initialValue = myElement.InitialValue;
				if (!serializationContext.Result.Failed)
				{
					// Write out the value if it's not the default
					if (!string.IsNullOrEmpty(initialValue))
						writer.WriteAttributeString("initialValue", initialValue);
				}
			}
		}

        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Property myElement = element as Property;
            Debug.Assert(myElement != null, "Expecting an instance of Property!");
            ModelElement parent = DomainClassInfo.FindEmbeddingElement(myElement);
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                Debug.Assert((serializer != null), "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
                return serializer.CalculateQualifiedName(directory, parent);
            }
            else
                return string.Empty;
        }

        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Property myElement = element as Property;
            Debug.Assert(myElement != null, "Expecting an instance of Property!");
            ModelElement parent = DomainClassInfo.FindEmbeddingElement(myElement);
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                Debug.Assert((serializer != null), "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
                return serializer.GetMonikerQualifier(directory, parent);
            }
            else
                return string.Empty;
        }
	}
}
