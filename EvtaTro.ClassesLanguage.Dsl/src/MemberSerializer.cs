#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	#region Global using directives
	
	using System;
	using System.Collections.Generic;
	using System.Text;
	using Microsoft.VisualStudio.Modeling;
	#endregion
	
	/// <summary>
	/// Serializer MemberSerializer for DomainClass Member.
	/// </summary>
	public class MemberSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region Constructor
		/// <summary>
		/// MemberSerializer Constructor.
		/// </summary>
		public MemberSerializer()
		{
		}
		#endregion		
		
		#region Serializer overrides	
		///<summary>
		/// Xml tag name for element 'MemberSerializer'.
		/// <para>This tag name is used to serialize a Member 
		/// or any of its derived DomainClasses.</para>
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		///<summary>
		/// XmlTagName for serializing a monikerized Member 
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		///<summary>
		/// XmlAttribute name or moniker for serializing this element
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>Reads an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>Reads properties of Member from Xml attributes.
		/// <para>Read member properties. See WritePropertiesAsAttributes().</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader) 
		{
			Member modelElement = element as Member;
			System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Member");
			#region Read property Name
			// Read Name attribute from Member.
			if (!serializationContext.Result.Failed)
			{
				string propertyValueString = reader.GetAttribute("name");
				if (propertyValueString != null)
				{					
					string propertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(propertyValueString), out propertyValue)) 
					{
						modelElement.Name = propertyValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), propertyValueString);
					}
				}				
			}
			#endregion
			#region Read property AccessModifier
			// Read AccessModifier attribute from Member.
			if (!serializationContext.Result.Failed)
			{
				string propertyValueString = reader.GetAttribute("accessModifier");
				if (propertyValueString != null)
				{					
					string propertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(propertyValueString), out propertyValue)) 
					{
						modelElement.AccessModifier = propertyValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "accessModifier", typeof(string), propertyValueString);
					}
				}				
			}
			#endregion
			#region Read property Type
			// Read Type attribute from Member.
			if (!serializationContext.Result.Failed)
			{
				string propertyValueString = reader.GetAttribute("type");
				if (propertyValueString != null)
				{					
					string propertyValue;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(propertyValueString), out propertyValue)) 
					{
						modelElement.Type = propertyValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(string), propertyValueString);
					}
				}				
			}
			#endregion
			#region Read property Static
			// Read Static attribute from Member.
			if (!serializationContext.Result.Failed)
			{
				string propertyValueString = reader.GetAttribute("static");
				if (propertyValueString != null)
				{					
					bool propertyValue;
					if (SerializationUtilities.TryGetValue<bool>(SerializationUtilities.UnescapeXmlString(propertyValueString), out propertyValue)) 
					{
						modelElement.Static = propertyValue;
					}
					else
					{
						ClassesLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "static", typeof(bool), propertyValueString);
					}
				}				
			}
			#endregion
		}
		/// <summary>
		/// Read Member elements.
		/// <para> See WriteElements(serializationContext, element, writer).</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="reader">Xml reader.</param>
		/// <devnotes> See WriteElements()</devnotes>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader) 
		{
		}

		/// <summary>Creates an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="partition">Deserialization partition. Should be a ClassesLanguageModelPartition.</param>
		/// <param name="reader">Xml reader.</param>
		/// <returns>Model element created.</returns>		
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if(reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if(partition == null) throw new System.ArgumentNullException("partition");
			ModelElement element = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if(derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClasses != null);
				DomainClassInfo domainClassInfoForCreatingElement = null;
				if (derivedClasses.TryGetValue(localName, out domainClassInfoForCreatingElement) && domainClassInfoForCreatingElement != null)
				{
					// Find serializer for the particular DomainClass.
					MemberSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfoForCreatingElement.Id) as MemberSerializer;
					System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfoForCreatingElement.Name + "!");
					element = serializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}
		/// <summary>Creates an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Deserialization partition.</param>
		/// <returns>Model element created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) 
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Member.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			foreach (DomainClassInfo descendant in domainClassInfo.AllDescendants)
			{
				System.Type domainType = descendant.ImplementationClass;
				if(!domainType.IsAbstract) // if it's an abstract class, there is no point to write it
				{
					DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (domainClassXmlSerializer != null)
					{
						string xmlTagName = domainClassXmlSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
							derivedClasses.Add(xmlTagName, descendant);
						}
					}
				}
			}			
		}
		/// <summary>Creates an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="partition">Deserialization partition. Should be a ClassesLanguageModelPartition.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">Source element of the relationship to this Moniker.</param>
		/// <param name="relDomainClassId">DomainPropertyId for the relationship</param>
		/// <returns>Model element created.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if(reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if(partition == null) throw new System.ArgumentNullException("partition");
			Moniker moniker = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				
				if(derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo domainClassInfoForCreatingMoniker = null;
				if (derivedClassMonikers.TryGetValue(localName, out domainClassInfoForCreatingMoniker) && domainClassInfoForCreatingMoniker != null)
				{
					// Find serializer for the particular DomainClass.
					MemberSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfoForCreatingMoniker.Id) as MemberSerializer;
					System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfoForCreatingMoniker.Name + "!");
					moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}
		/// <summary>Creates an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Deserialization partition.</param>
		/// <param name="sourceRolePlayer">Source element of the relationship to this Moniker.</param>
		/// <param name="relDomainClassId">DomainPropertyId for the relationship</param>
		/// <returns>Model element created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) 
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Member.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			foreach (DomainClassInfo descendant in domainClassInfo.AllDescendants)
			{
				DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
				if (domainClassXmlSerializer != null)
				{
					string monikerTagName = domainClassXmlSerializer.MonikerTagName;
					if (!string.IsNullOrEmpty(monikerTagName))
					{
						System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
						derivedClassMonikers.Add(monikerTagName, descendant);
					}
				}
			}
		}
		/// <summary>
		/// Write a moniker to this element.   By default elements are not monikerizable
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">Source element of the relationship to this Moniker.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer for the specific relationship
		/// to serialize this reference with.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Member");
		}

		/// <summary>Writes an instance of Member.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="rootElementSettings">Optional xml settings for writing root level element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();				
		}

		/// <summary>Writes members of Member as Xml attributes.
		/// <para>Writes ValueWithDefault only if serializationContext.WriteOptionalPropertiesWithDefaultValue is true.</para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="writer">Xml writer.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			Member modelElement = element as Member;
			System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Member");
			#region Serializing Name property
			{
				string tempPropertyValueString;
				if(!serializationContext.Result.Failed)
				{
					string propertyValue = modelElement.Name;
					tempPropertyValueString = propertyValue;
					if (!serializationContext.Result.Failed)
					{
						if (!string.IsNullOrEmpty(tempPropertyValueString))
						writer.WriteAttributeString("name", tempPropertyValueString);
					}
				}
			}
			#endregion
			#region Serializing AccessModifier property
			{
				string tempPropertyValueString;
				if(!serializationContext.Result.Failed)
				{
					string propertyValue = modelElement.AccessModifier;
					tempPropertyValueString = propertyValue;
					if (!serializationContext.Result.Failed)
					{
						if (tempPropertyValueString != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(tempPropertyValueString, "private") != 0))
						{
							writer.WriteAttributeString("accessModifier", tempPropertyValueString);
						}
						
					}
				}
			}
			#endregion
			#region Serializing Type property
			{
				string tempPropertyValueString;
				if(!serializationContext.Result.Failed)
				{
					string propertyValue = modelElement.Type;
					tempPropertyValueString = propertyValue;
					if (!serializationContext.Result.Failed)
					{
						if (!string.IsNullOrEmpty(tempPropertyValueString))
						writer.WriteAttributeString("type", tempPropertyValueString);
					}
				}
			}
			#endregion
			#region Serializing Static property
			if (!serializationContext.Result.Failed)
			{
				bool propertyValue = modelElement.Static;
				string tempPropertyValueString = SerializationUtilities.GetString<bool>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("static", tempPropertyValueString);
				}
			}
			#endregion
		}

		/// <summary>
		/// Writes Member elements.
		/// <para>Our default implementation does checking for ShouldSerializeXXX() property filters, then calls WriteXXX(). </para>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write.</param>
		/// <param name="writer">Xml writer.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		
	    /// <summary>Calculate the qualified name of the ModelElement based on its external identifier.</summary>
		/// <param name="directory">Serialization directory.</param>
		/// <param name="element">Instance of the elment being serialized.</param>
		/// <returns>string. Qualified name. e.g. "/Domain1/SubDomain/MyEntity" or "/ECDomain1/MyEntity1.blah"</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if(directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if(element == null) throw new System.ArgumentNullException("element");
			Member modelElement = element as Member;
			System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Member!");
			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (parentElement != null)
			{
				DomainClassXmlSerializer domainClassXmlSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(domainClassXmlSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return domainClassXmlSerializer.CalculateQualifiedName(directory, parentElement);
			}
			return string.Empty;
		}
		
		/// <summary>Calculate the serialized qualifier of the ModelElement based on its external identifier.</summary>
		/// <param name="directory">Serialization directory.</param>
		/// <param name="element">Instance of the elment being serialized.</param>
		/// <returns>Qualifier. e.g. "/Domain1/SubDomain"</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if(directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if(element == null) throw new System.ArgumentNullException("element");
			Member modelElement = element as Member;
			System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of Member!");
			ModelElement parentElement = DomainClassInfo.FindEmbeddingElement(modelElement);
			if (parentElement != null)
			{
				DomainClassXmlSerializer domainClassXmlSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(domainClassXmlSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return domainClassXmlSerializer.GetMonikerQualifier(directory, parentElement);
			}
			return string.Empty;
		}
		#endregion
	}
}
#pragma warning restore 1591
