using System;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using EvtaTro.StateMachineLanguage;
using System.Drawing.Design;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using System.Collections.ObjectModel;

#region DomainClassInfo classes

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachine class

	/// <summary>
	/// A serializer for StateMachine.
	/// </summary>
	public class StateMachineSerializer : DomainClassXmlSerializer
	{
		private Dictionary<String, DomainClassInfo> derivedClasses;
		private Dictionary<String, DomainClassInfo> derivedClassMonikers;

		#region Constructors, domain class info

		/// <summary> 
		/// Default constructor. For use of DSL writers only.
		/// </summary>
		public StateMachineSerializer()
			: base()
		{
        }

		#endregion //Constructors, domain class info

		#region XML properties

		/// <summary>
		/// Provides the name of the tag for XML serialization.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "stateMachine";
			}
		}

		/// <summary>
		/// Provides the name of the XML tag used in writing monikers.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "stateMachineMoniker";
			}
		}

		/// <summary>
		/// Provides the name of the XML attribute used in writing monikers.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		#endregion //XML properties

		#region XML read methods

		/// <summary>
		/// Reads information about an instance of StateMachine from the XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="element">ModelElement being deserialized.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
			#endregion //Initial Validation

			#region Read Attributes

			ReadPropertiesFromAttributes(serializationContext, element, reader); // read back in all props stored as xml attributes

			if (!serializationContext.Result.Failed)
			{
				if(!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// sometimes, none of the child elements have associated serializer info if all the children elements are
					// stored as xml attributes
					while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						    
						if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// If both of the previous two conditions are true, then we're in the situation where
							// these is an unexpected element in the Xml. This is treated as an error.
							StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader); // expect a Failure here
							SerializationUtilities.Skip(reader); // recover from this incorrect xml
						}
					} 
				}
			}
				    
			SerializationUtilities.Skip(reader);
			#endregion //Read Attributes
		}

		#region ReadPropertiesFromAttributes

		/// <summary>
		/// Reads information about the properties of this element from XML attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="element">ModelElement being deserialized.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Cache out the element as its domain type.
            StateMachine instance = element as StateMachine;
			Debug.Assert(instance != null, "Expecting an instance of StateMachine");

			#region Read the Namespace property
			if(!serializationContext.Result.Failed)
			{
				string propertyValue = reader.GetAttribute("namespace");
				if(propertyValue != null)
				{
					string unescapedPropertyValue = SerializationUtilities.UnescapeXmlString(propertyValue);
					string namespaceValue;
					if(SerializationUtilities.TryGetValue<System.String>(unescapedPropertyValue, out namespaceValue))
					{
						instance.Namespace = namespaceValue;
					}
					else
					{
						StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(System.String), propertyValue);
					}
				}
			}
			#endregion //Read the Namespace property

			#region Read the ClassName property
			if(!serializationContext.Result.Failed)
			{
				string propertyValue = reader.GetAttribute("className");
				if(propertyValue != null)
				{
					string unescapedPropertyValue = SerializationUtilities.UnescapeXmlString(propertyValue);
					string classNameValue;
					if(SerializationUtilities.TryGetValue<System.String>(unescapedPropertyValue, out classNameValue))
					{
						instance.ClassName = classNameValue;
					}
					else
					{
						StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "className", typeof(System.String), propertyValue);
					}
				}
			}
			#endregion //Read the ClassName property
		}
		#endregion //ReadPropertiesFromAttributes
		

		#region ReadElements

		/// <summary>
		/// Reads elements representing child objects from the XML stream.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="element">ModelElement being deserialized.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Cache out the element as its domain type
            StateMachine instance = element as StateMachine;
			Debug.Assert(instance != null, "Expecting an instance of StateMachine!");

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				ReadChildElements(serializationContext, instance, reader);
		}
		
		#region ReadChildElements

		private static void ReadChildElements(SerializationContext serializationContext, StateMachine element, System.Xml.XmlReader reader)
		{
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				if(string.Compare(reader.LocalName, "states", StringComparison.CurrentCulture) == 0)
				{
					if(reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);

						ReadStateMachineHasStatesInstances(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		private static void ReadStateMachineHasStatesInstances(SerializationContext serializationContext, StateMachine element, System.Xml.XmlReader reader)
		{
			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Read a short-form of BaseState
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(BaseState.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for BaseState!");
				BaseState subInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as BaseState;
				if(subInstance != null)
				{
					element.States.Add(subInstance);
					serializer = serializationContext.Directory.GetSerializer(subInstance.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + subInstance.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, subInstance, reader);
					continue;
				}
				// Could treat this as an error using ExpectingShortForm if reader.LocalName != "States"
				DomainRelationshipXmlSerializer expectedSerializer = serializationContext.Directory.GetSerializer(StateMachineHasStates.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(expectedSerializer != null, "Cannot find serializer for StateMachineHasStates!");
				Type linkType = typeof(StateMachineHasStates);
				// Relationship classes cannot be abstract, so it is a problem
				// if you can't find the built-in serializer
				StateMachineHasStates relInstance = expectedSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as StateMachineHasStates;
				if(relInstance != null)
				{
					// ExpectingShortFormRelationship error also if relInstance.GetType() == linkType
					if(relInstance.GetType() == linkType)
					{

						StateMachineLanguageSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(StateMachineHasStates));
					}
					// Properly hook up instance to fully created source RolePlayer
					DomainRoleInfo.SetRolePlayer(relInstance, StateMachineHasStates.StateMachineDomainRoleId, element);
					// Do the targetRolePlayer - create the full object, just like ordinary code would
					serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, relInstance, reader);
					continue;
				}

				SerializationUtilities.Skip(reader);
			}
		}

		#endregion //ReadChildElements

		#endregion //ReadElements

		#region TryCreateInstance

		/// <summary>
		/// Tries to create an instance of the element defined by XML tag and domain class, if present.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		/// <param name="partition">Partition to which the new element is being added.</param>
		/// <returns>A ModelElement instance, or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion //Initial Validation

			ModelElement element = null;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if(string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if(derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext,
															partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo derivedDomainClass = null;
					if(derivedClasses.TryGetValue(tagName, out derivedDomainClass) && derivedDomainClass != null)
					{
                        StateMachineSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as StateMachineSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an instance of the element defined for this XmlSerializer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		/// <param name="partition">Partition to which the new element is being added.</param>
		/// <returns>A ModelElement instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			try
			{
				Guid idGuid;
				if(id == null)
				{
					idGuid = Guid.NewGuid();
					StateMachineLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
				}
				else
				{
					idGuid = new Guid(id);
				}
				return new StateMachine(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idGuid));
			}

			#region Catch Guid Exceptions
			// We should probably never see ArgumentNullException here, since the caller should
			// throw if the reader is null, but just in case...
			catch (ArgumentNullException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}
			catch (FormatException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}
			catch (OverflowException)
			{
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), id);
			}
			#endregion //Catch Guid Exceptions

			return null;
		}
		#endregion //TryCreateInstance

		#region ConstructDerivedClassesLookupTable method

		/// <summary>
		/// Populates the derivedClasses hashtable to include all non-abstract classes that
		/// derive from StateMachine.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the operation.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateMachine.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassInfos)
				{
					Type derivedType = derivedClass.ImplementationClass;
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string derivedTag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTag))
							{
								Debug.Assert(!derivedClasses.ContainsKey(derivedTag)); // Coding error
								derivedClasses.Add(derivedTag, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion //ConstructDerivedClassesLookupTable method
		#endregion //XML read methods

		#region XML write methods

		#region TryCreateMonikerInstance

		/// <summary>
		/// Tries to create an instance of the element defined by XML tag and domain class, if present.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		/// <param name="sourceRolePlayer">The element that is the source role player for the link this moniker is serializing.</param>
		/// <param name="relDomainClassId">The DomainClassId for the domain relationship this moniker plays a role in.</param>
		/// <param name="partition">The Partition into which the new element is being loaded.</param>
		/// <returns>A Moniker instance, or null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader,
			ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion //Initial Validation
			Moniker moniker = null;

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if(string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if(derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext,
															partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo derivedDomainClass = null;
					if(derivedClassMonikers.TryGetValue(tagName, out derivedDomainClass) && derivedDomainClass != null)
					{
						StateMachineSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as StateMachineSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, 
							sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		/// <summary>
		/// Parse the Moniker.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="reader">XmlReader for input stream.</param>
		/// <param name="sourceRolePlayer">The element that is the source role player for the link this moniker is serializing.</param>
		/// <param name="relDomainClassId">The DomainClassId for the domain relationship this moniker plays a role in.</param>
		/// <param name="partition">The Partition into which the new element is being loaded.</param>
		/// <returns>A Moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader,
			ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string unescapedMoniker = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (unescapedMoniker == null)
			{
				#region Null moniker handling
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
				#endregion  // Null moniker handling
			}
			else
			{
				#region Create the Moniker
				try
				{
					Guid monikerGuid = new Guid(unescapedMoniker);
					unescapedMoniker = monikerGuid.ToString("D", CultureInfo.CurrentCulture); //Normalize it
					Moniker moniker = new Moniker(
						new MonikerKey(unescapedMoniker, relDomainClassId, StateMachine.DomainClassId, partition.Store), partition.Store);
					moniker.Location = serializationContext.Location;
					IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
					if (xmlLineInfo != null)
					{
						moniker.Line = xmlLineInfo.LineNumber;
						moniker.Column = xmlLineInfo.LinePosition;
					}
					return moniker;
				}


				#region Catch Guid Exceptions
				catch (FormatException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), unescapedMoniker);
					return null;
				}
				catch (OverflowException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), unescapedMoniker);
					return null;
				}
				#endregion //Catch Guid Exceptions

				#endregion  // Create the Moniker
			}
		}

		#region ConstructDerivedClassMonikersLookupTable method

		/// <summary>
		/// Populates the derivedClassMonikers collection to include all
		/// non-abstract classes that derive from StateMachine.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the operation.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<String, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(StateMachine.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string derivedTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedTag)); // Coding error
							derivedClassMonikers.Add(derivedTag, derivedClass);
						}
					}
				}
			}
		}
		#endregion //ConstructDerivedClassMonikersLookupTable method
		#endregion //TryCreateMonikerInstance

		#region XML Moniker methods
		/// <summary>
		/// Writes the unique identifier for this element as an XML element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the writing operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter for the output stream.</param>
		/// <param name="sourceRolePlayer">The element that is the source role player for the link this moniker is serializing.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer storing the relationship between the elements.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, 
			ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if(writer == null)
				throw new ArgumentNullException("writer");

			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(relSerializer != null);
			if(relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			#endregion //Initial Validation

			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
			
			writer.WriteStartElement(MonikerTagName); // write out the moniker tag
			writer.WriteAttributeString(MonikerAttributeName, qualifiedName); // write out the moniker value
			writer.WriteEndElement();
		}

		#endregion //XML Moniker methods

		#region XML Element methods

		#region Write

		/// <summary>
		/// Writes the ModelElement to the XmlWriter output stream.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the writing operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter for the output stream.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if(writer == null)
				throw new ArgumentNullException("writer");
			#endregion //Initial Validation

			//Start XML element tag 
			//Write version and schema info if not a nested element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			//Write the Id as long as it isn't empty
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			#region Write Attributes

			WritePropertiesAsAttributes(serializationContext, element, writer);

			//Write child elements
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement(); // write out the end of this instance
			#endregion //Write Attributes
		}

		#region WritePropertiesAsAttributes

		/// <summary>
		/// Writes information about the properties of this element as XML attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the writing operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter for the output stream.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Cache out the element as its domain type.
            StateMachine instance = element as StateMachine;
			Debug.Assert(instance != null, "Expecting an instance of StateMachine");

			string propertyValue;
			#region Write the Namespace property
			if(!serializationContext.Result.Failed)
			{
				propertyValue = instance.Namespace;
				if(!serializationContext.Result.Failed)
				{
					if(!string.IsNullOrEmpty(propertyValue))
						writer.WriteAttributeString("namespace", propertyValue);
				}
			}
			#endregion //Write the Namespace property

			#region Write the ClassName property
			if(!serializationContext.Result.Failed)
			{
				propertyValue = instance.ClassName;
				if(!serializationContext.Result.Failed)
				{
					if(!string.IsNullOrEmpty(propertyValue))
						writer.WriteAttributeString("className", propertyValue);
				}
			}
			#endregion //Write the ClassName property

		}
		#endregion //WritePropertiesAsAttributes

		#region WriteElements

		/// <summary>
		/// Writes elements representing child objects as XML elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the writing operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter for the output stream.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Cache out the element as its domain type
			StateMachine instance = element as StateMachine;
			Debug.Assert(instance != null, "Expecting an instance of StateMachine!");

			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		#region WriteChildElements

		private static void WriteChildElements(SerializationContext serializationContext, StateMachine element, System.Xml.XmlWriter writer)
		{
			ReadOnlyCollection<StateMachineHasStates> relElement;
			DomainClassXmlSerializer serializer;

			relElement = StateMachineHasStates.GetLinksToStates(element);
			if(!serializationContext.Result.Failed && relElement.Count > 0)
			{
				writer.WriteStartElement("states");
				Type linkType = typeof(StateMachineHasStates);
				foreach (StateMachineHasStates relInstance in relElement)
				{
					if(serializationContext.Result.Failed) break;
					if(relInstance.GetType() != linkType)
					{
						// This is an object in element that all semantic behavior is aware of
						serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, relInstance, writer);
					}
					else
					{
						ModelElement targetRolePlayer = relInstance.Element;
						serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, targetRolePlayer, writer);
					}
				}

				writer.WriteEndElement();
			}
		}

		#endregion //WriteChildElements

		#endregion //WriteElements

		#endregion //Write

		#region CalculateQualifiedName

		/// <summary>
		/// Generates the qualified name that uniquely identifies an element instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory of all serializers.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <returns>qualified name for element</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Initial Validation
			Debug.Assert(directory != null);
			if(directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			#endregion //Initial Validation

			// Cache out the element as its domain type.
            StateMachine instance = element as StateMachine;
			Debug.Assert(instance != null, "Expecting an instance of StateMachine!");
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		#endregion //CalculateQualifiedName

		#region GetMonikerQualifier

		/// <summary>
		/// Get the moniker qualifier, if any, to fully identify an element instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory of all serializers.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <returns>moniker qualifier, or empty string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Initial Validation
			Debug.Assert(directory != null);
			if(directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");
			#endregion //Initial Validation

			return string.Empty;
		}
		#endregion //GetMonikerQualifier
		#endregion //XML Element methods
		#endregion //XML write methods

		#region Schema validation

		/// <summary>
		/// Helper class for reading using schema information.
		/// </summary>
		private sealed class StateMachineLanguageSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;
			private System.Xml.XmlReader reader;

			/// <summary>
			/// Constructs the helper class
			/// </summary>
			/// <param name="serializationContext"></param>
			internal StateMachineLanguageSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			/// <summary>
			/// Sets the reader.
			/// </summary>
			internal System.Xml.XmlReader Reader
			{
				[DebuggerStepThrough] set { reader = value; }
			}

			/// <summary>
			/// The schema validation callback that is invoked for SerializationResults.
			/// </summary>
			internal void Handler(Object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null)
					StateMachineLanguageSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
			}
		}
		#endregion //Schema validation

		#region Read/write for root element

		#region ReadRootElement

		/// <summary>
		/// Read the xml using schema validation.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the reading operation.</param>
		/// <param name="element">ModelElement being deserialized.</param>
		/// <param name="reader">XmlReader for the input stream.</param>
		/// <param name="schemaResolver">ISchemaResolver to convert namespace to schema.</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader, ISchemaResolver schemaResolver)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			#endregion //Initial Validation

			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null) // Try to set up validating reader if any schemas
				{
					string xmlNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(xmlNamespace))
					{
						IList<string> schemaFiles = schemaResolver.ResolveSchema(xmlNamespace);
						if (schemaFiles != null && schemaFiles.Count > 0)
						{
							if (schemaFiles.Count > 1) // Not an error, but will use first
							{
								StateMachineLanguageSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, xmlNamespace, schemaFiles[0]);
							}
							System.Xml.Schema.XmlSchemaSet validationSchemaSet = new System.Xml.Schema.XmlSchemaSet(reader.NameTable);
							validationSchemaSet.Add(xmlNamespace, schemaFiles[0]);

							System.Xml.XmlReaderSettings validationSettings = new System.Xml.XmlReaderSettings();
							validationSettings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
							validationSettings.ValidationType = System.Xml.ValidationType.Schema;
							validationSettings.Schemas = validationSchemaSet;

							StateMachineSerializer.StateMachineLanguageSerializationBehaviorSchemaValidationCallback schemaValidationDelegate = new StateMachineSerializer.StateMachineLanguageSerializationBehaviorSchemaValidationCallback(serializationContext);
							validationSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(schemaValidationDelegate.Handler);

							using (System.Xml.XmlReader validationReader = System.Xml.XmlReader.Create(reader, validationSettings))
							{
								schemaValidationDelegate.Reader = validationReader;
								Read(serializationContext, element, validationReader);
							}
							return;
						}
						else
						{
							StateMachineLanguageSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, xmlNamespace);
						}
					}
				}
				Read(serializationContext, element, reader);
			}
		}
		#endregion //ReadRootElement

		#region CheckVersion
		private static void CheckVersion(SerializationContext serializationContext, System.Xml.XmlReader reader)
		{
			//Check the version; some authors may not enforce or even look at the version
			Version expectedVersion = new Version("1.0.0.0");
			string unparsedVersion = reader.GetAttribute("dslVersion");
			if (unparsedVersion != null)
			{
				try
				{
					Version usingVersion = new Version(unparsedVersion);
					if (0 != usingVersion.CompareTo(expectedVersion))
					{
						StateMachineLanguageSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expectedVersion, usingVersion);
					}
				}
				catch (ArgumentException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), unparsedVersion);
				}
				catch (FormatException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), unparsedVersion);
				}
				catch (OverflowException)
				{
					StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), unparsedVersion);
				}
			}

		}
		#endregion //CheckVersion

		#region WriteRootElement

		/// <summary>
		/// Write the xml for the root node of the file.
		/// </summary>
		/// <param name="serializationContext">SerializationContext surrounding the writing operation.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter for the output stream.</param>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			#region Initial Validation
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion //Initial Validation
			string xmlNamespace = "http://schemas.microsoft.com/dsltools/StateMachineLanguage";
			string version = "1.0.0.0";
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = xmlNamespace;
			rootElementSettings.Version = new Version(version);

			Write(serializationContext, element, writer, rootElementSettings);
		}

		#endregion //WriteRootElement

		#endregion //Read/write for root element
	}
	#endregion //StateMachine class
}
#endregion //DomainClassInfo classes
