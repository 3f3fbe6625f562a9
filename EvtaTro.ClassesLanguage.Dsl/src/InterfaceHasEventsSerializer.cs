using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using EvtaTro.ClassesLanguage;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// InterfaceHasEventsSerializer is used to serialize, deserialize and create monikers 
	/// for InterfaceHasEvents.
	/// </summary>
	public class InterfaceHasEventsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// ConstructDerivedClassLookupTable constructs a dictionary between XmlTagName and derived 
		/// DomainClassInfo for efficiently deserializing derived types. You only need to construct
		/// this table if either your relationship has a custom type mapper, or your relationship 
		/// is abstract.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// ConstructDerivedClassMonikersLookupTable constructs a dictionary between MonikerTagName 
		/// and derived DomainClassInfo for efficiently deserializing derived types. You only need 
		/// to construct this table if either your relationship has a custom type mapper, or your 
		/// relationship is abstract.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// InterfaceHasEventsSerializer Constructor
		/// </summary>
		public InterfaceHasEventsSerializer() : base()
		{
		}
		
		#endregion

		#region XmlName properties

		/// <summary>
		/// Serializer XmlTag property.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "interfaceHasEvents";
			}
		}
		
		/// <summary>
		/// Serializer MonikerTagName property.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Serializer MonikerAttributeName property.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		#endregion

		#region IDomainRelationshipSerializer Read Implementation

		/// <summary>
		/// Read one element, if it fails then mark the serializationResult as failed.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents element instance.</param>
		/// <param name="reader">XmlReader that is opened at the begining of this relationship element.</param>
		/// <remarks>The reader must be positioned at that begining of this relationship, and when this method returns, 
		/// the reader is positioned at end of this relationship.</remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Read the properties of the given element
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read the child elements of this element, report error if they fail. 
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the role player at TargetRolePlayer role
					ReadTargetRolePlayer(serializationContext, element, reader);

					while ((!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if ((!serializationContext.Result.Failed) && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else 
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InterfaceHasEvents");
				}
			}	     
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// If the relationship is embedding, read the role player. Subclass can override it to customize 
		/// the behavior. For example, if the TargetType uses agregation, and you need to serialize the 
		/// info of linked elements, then you need override to read the linked element too.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents element instance.</param>
		/// <param name="reader">XmlReader that is opened at the begining of the TargetRolePlayer element.</param>
		/// <remarks>The reader must be positioned at that begining of the TargetRolePlayer element, 
		/// and when this method returns, the reader is positioned at end of this TargetRolePlayer element.</remarks>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Event.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for Event!");
			while ((!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				rolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, InterfaceHasEvents.EventDomainRoleId, rolePlayer);
					DomainClassXmlSerializer serializerInRole = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(serializerInRole != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					serializerInRole.Read(serializationContext, rolePlayer, reader);
					break;
				}
				ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if (rolePlayer == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InterfaceHasEvents");
			}
		}
		
		/// <summary>
		/// Read the attributes and assign them to the properties of the corresponding element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents element instance.</param>
		/// <param name="reader">XmlReader that is opened at the begining of this relationship element.</param>
		/// <remarks>The reader must be positioned at that begining of this relationship, 
		/// and when this method returns, the reader is positioned at end of this relationship.</remarks>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Read any nested elements and them to the properties of the corresponding elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents element instance.</param>
		/// <param name="reader">XmlReader that is opened at the begining of this relationship element.</param>
		/// <remarks>The reader must be positioned at that begining of this relationship, 
		/// and when this method returns, the reader is positioned at end of this relationship.</remarks>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		#endregion

		#region IDomainRelationshipSerializer Create Support

		/// <summary>
		/// Create instanses of InterfaceHasEvents during the deserialization; 
		/// it could be derived instances, but it will never be monikerized.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a relationship element.</param>
		/// <param name="partition">Partition in which the instance should be created.</param>
		/// <returns>InterfaceHasEvents instance or null.</returns>
		/// <remarks>The reader must be positioned at that begining of a relationship element, 
		/// and when this method returns, the reader is still positioned at the element, 
		/// although it must has failed or returned without a valid instance. 
		/// This method will create instanses of derived classes if user choose a customer type mapper.</remarks>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create derived instanses of InterfaceHasEvents during deserialization.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a relationship element.</param>
		/// <param name="partition">Partition in which the instance should be created.</param>
		/// <returns>InterfaceHasEvents instance or null.</returns>
		/// <remarks>The reader must be positioned at that begining of a relationship element, 
		/// and when this method returns, the reader is still positioned at the element, 
		/// although it must has failed or returned without a valid instance.
		/// This method will create instances of derived classes even there 
		/// is no customize type mapper.</remarks>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Create instanses of InterfaceHasEvents or derived instances 
		/// during the deserialization.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a relationship element.</param>
		/// <param name="partition">Partition in which the instance should be created.</param>
		/// <param name="derivedTypesOnly">If true, instances of InterfaceHasEvents itself will not be created.</param>
		/// <returns>InterfaceHasEvents instance or null.</returns>
		/// <remarks>The reader must be positioned at that begining of a relationship element, 
		/// and when this method returns, the reader is still positioned at the element, 
		/// although it must has failed or returned without a valid instance.
		/// This method will create derived instances even there is no customize type mapper, 
		/// if the derivedType argument is true.</remarks>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			if ((!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName; // Note: Only XmlReader::LocalName is shared between read/write
				if (!derivedTypesOnly && string.Compare(tagName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						InterfaceHasEventsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceHasEventsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}
		
		/// <summary>
		///  Create new InterfaceHasEvents instances during the deserialization.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a relationship element.</param>
		/// <param name="partition">Partition in which the instance should be created.</param>
		/// <returns>InterfaceHasEvents instance or null.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			RoleAssignment[] r = new RoleAssignment[]{ 
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasEvents.InterfaceDomainRoleId), 
				RoleAssignment.CreatePlaceholderRoleAssignment(InterfaceHasEvents.EventDomainRoleId)};
			return new InterfaceHasEvents(partition, r);
		}

		/// <summary>
		/// Construct derivedClasses table between XmlName and derived DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory that contains DomainClassInfo's defined by this serializer.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myselfDomainClassInfo = domainDataDirectory.GetDomainClass(InterfaceHasEvents.DomainClassId);
			Debug.Assert(myselfDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = myselfDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				DomainClassInfo derivedClass;
				System.Type implementationClass;
				DomainClassXmlSerializer derivedSerializer;
				string tagNameInDerivedSerializer;
				foreach (DomainClassInfo descendant in descendants)
				{
					derivedClass = descendant;
					implementationClass = derivedClass.ImplementationClass;
					if (implementationClass.IsAbstract)
						continue;
					derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						tagNameInDerivedSerializer = derivedSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(tagNameInDerivedSerializer))
						{
							Debug.Assert(!derivedClasses.ContainsKey(tagNameInDerivedSerializer));
							derivedClasses.Add(tagNameInDerivedSerializer, derivedClass);
						}
					}
				}
			}
		}
		
		#endregion

		#region IDomainRelationshipSerializer Create Moniker Support

		/// <summary>
		/// Try to create instance of Moniker for the relationship.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a moniker element matches InterfaceHasEvents.</param>
		/// <param name="sourceRolePlayer">ModelElement that at the SourceRole.</param>
		/// <param name="relDomainClassId">Guid of the relationship the moniker represents.</param>
		/// <param name="partition">Partition in which a the monker should be created.</param>
		/// <returns>Moniker instance.</returns>
		/// <remarks>The reader must be positioned at that begining of a moniker element, 
		/// and when this method returns, the reader is still positioned at the element, 
		/// although it must has failed or returned without a valid instance.</remarks>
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

			Moniker newMonikerInstance = null;
			if ((!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName; // Note: Only XmlReader::LocalName is shared between read/write
				if (string.Compare(tagName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newMonikerInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						InterfaceHasEventsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InterfaceHasEventsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newMonikerInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMonikerInstance;
		}
		
		/// <summary>
		/// Create moniker instances during the deserialization.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="reader">XmlReader that is opened at the begining of a moniker element matches InterfaceHasEvents.</param>
		/// <param name="sourceRolePlayer">ModelElement that at the SourceRole.</param>
		/// <param name="relDomainClassId">Guid of the relationship the moniker represents.</param>
		/// <param name="partition">Partition in which a the monker should be created.</param>
		/// <returns>InterfaceHasEventsMoniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new System.NotSupportedException();
		}
		
		/// <summary>
		/// Construct derivedClassMonikers table between MonikerTagName and derived DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory that contains DomainClassInfo's defined by this serializer.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo myselfDomainClassInfo = domainDataDirectory.GetDomainClass(InterfaceHasEvents.DomainClassId);
			Debug.Assert(myselfDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = myselfDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer derivedSerializer;
				string tagNameInDerivedSerializer;
				foreach (DomainClassInfo derivedClass in descendants)
				{
					derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						tagNameInDerivedSerializer = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagNameInDerivedSerializer))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagNameInDerivedSerializer));
							derivedClassMonikers.Add(tagNameInDerivedSerializer, derivedClass);
						}
					}
				}
			}
		}
		
		#endregion

		#region IDomainRelationshipSerializer Write Implementations

		/// <summary>
		/// Writes a single InterfaceHasEvents element. This method should be implemented in the partial class 
		/// to take specific action to serialize this element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents element instance.</param>
		/// <param name="writer">XmlWriter that is opened at the begining of this relationship element.</param>
		/// <param name="sourceRolePlayer">ModelElement that at the SourceRole.</param>
		/// <param name="relSerializer">The serializer (which could be this serializer) to write the moniker.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// By default, relationships are never regarded as a subject of another relationship, and never monikerized,
			// so you can never reach here, unless you deliberately change this behavior.
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InterfaceHasEvents");
		}

		/// <summary>
		/// Write one element, if it fails then mark the serializationResult as failed
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents instance.</param>
		/// <param name="writer">XmlWriter that is opened at the begining of this relationship element.</param>
		/// <param name="rootElementSettings">Information about root elements.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// WritePropertiesAsAttributes writes the properties of the given element as attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents instance.</param>
		/// <param name="writer">XmlWriter that is opened at the begining of this relationship element.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Writes any nested elements 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to provide information about this Serialization Session, and to report Errors and Messages.</param>
		/// <param name="element">InterfaceHasEvents instance.</param>
		/// <param name="writer">XmlWriter that is opened at the begining of this relationship element.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		#endregion

        #region IDomainRelationshipSerializer Calculation of String Representations

        /// <summary>
        ///  CalculateQualifiedName returns the name that would be used as the XmlTag
        ///  for InterfaceHasEvents if UsesFullForm is true for this serialzer.
        /// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory to provide other serializers.</param>
        /// <param name="element">InterfaceHasEvents element instance.</param>
        /// <returns>InterfaceHasEvents qualifier.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            InterfaceHasEvents rel = element as InterfaceHasEvents;
            Debug.Assert(rel != null, "Expecting an instance of InterfaceHasEvents!");
            ModelElement sourceRolePlayer = rel.Interface;
            if (sourceRolePlayer != null)
            {
                DomainClassXmlSerializer serializer2 = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                Debug.Assert(serializer2 != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
                return serializer2.CalculateQualifiedName(directory, sourceRolePlayer);
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        ///  GetMonikerQualifier returns the qualifier for the moniker name for InterfaceHasEvents
        ///  if UsesFullForm is true for this serialzer and the moniker is given the specified serialization behavior.
        /// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory to provide other serializers.</param>
        /// <param name="element">InterfaceHasEvents element instance.</param>
        /// <returns>InterfaceHasEvents moniker qualifier.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            InterfaceHasEvents rel = element as InterfaceHasEvents;
            Debug.Assert(rel != null, "Expecting an instance of InterfaceHasEvents!");
            ModelElement sourceRolePlayer = rel.Interface;
            if (sourceRolePlayer != null)
            {
                DomainClassXmlSerializer serializer2 = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
                Debug.Assert(serializer2 != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
                return serializer2.GetMonikerQualifier(directory, sourceRolePlayer);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

		#region IDomainRelationshipXmlSerializer

		/// <summary>
		/// Serializer SerializesID property. If this property is true, this serializer will serialize the Id of the 
		/// InterfaceHasEvents  in xml file, in attribute "Id".
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// Serializer UsesFullForm property.
		/// If this property is true, this serializer will use XmlTagName when write and 
		/// use XmlTagName as well as MonikerTagName when read;
		/// if it's false, this serializer will use only MonikerTagName when write and
		/// use (and only) MonikerTagName when read.
		/// </summary>
		public override bool UsesFullForm
		{
			get 
			{
				return false;
			}
		}

		#endregion

    }
}
