namespace EvtaTro.ClassesLanguage
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Xml;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.TextTemplating;

	/// <summary>
	/// This serializer will be discovered by name convention at runtime.
	/// </summary>
	public class DelegateHasParametersSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Dictionary for holding derived classes keyed by XmlTagName.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary for holding derived class monikers keyed by MonikerTagName.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Fields
		#region Constructors

		/// <summary>
		///  Constructs this DelegateHasParametersSerializer instance.
		/// </summary>
		public DelegateHasParametersSerializer()
			: base()
		{
		}

		#endregion // Constructors
		#region DomainXmlSerializer Members

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.DomainXmlSerializer.XmlTagName.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "delegateHasParameters";
			}
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.DomainXmlSerializer.MonikerTagName.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.DomainXmlSerializer.MonikerAttributeName.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Deserializes the element using the specified <see cref="SerializationContext"/>
		/// and <see cref="XmlReader"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being read.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					ReadTargetRolePlayer(serializationContext, element, reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "DelegateHasParameters");
				}
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player of the relationship.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;
			DomainClassXmlSerializer targetRoleSerializer = serializationContext.Directory.GetSerializer(Parameter.DomainClassId);
			Debug.Assert(targetRoleSerializer != null, "Cannot find serializer for Parameter!");
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				rolePlayer = targetRoleSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, DelegateHasParameters.ParameterDomainRoleId, rolePlayer);
					DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(domainClassSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					domainClassSerializer.Read(serializationContext, rolePlayer, reader);
					break;
				}
				else
				{
					ClassesLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			if (rolePlayer == null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "DelegateHasParameters");
			}
		}

		/// <summary>
		/// Read properties from <see cref="XmlReader"/> attribute list.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being read.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// nothing to do for relationships with no custom properties
		}

		/// <summary>
		/// Reads child elements of current element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element being read.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.DomainXmlSerializer.TryCreateInstance.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.DomainXmlSerializer.TryCreateDerivedInstance.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Internal implementation of TryCreateInstance/TryCreateDerivedInstance.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (!derivedTypesOnly && String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						DelegateHasParametersSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DelegateHasParametersSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Create instance of ModelElement using supplied <see cref="XmlReader"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The Partition for the resulting element.</param>
		/// <returns>Created ModelElement to read XML using secified reader.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new DelegateHasParameters(partition
				, RoleAssignment.CreatePlaceholderRoleAssignment(DelegateHasParameters.DelegateDomainRoleId)
				, RoleAssignment.CreatePlaceholderRoleAssignment(DelegateHasParameters.ParameterDomainRoleId));
		}

		/// <summary>
		/// Constructs a lookup table to match a domain class' XmlTagName with its
		/// actual DomainClassInfo.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(DelegateHasParameters.DomainClassId);
			Debug.Assert (domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> domainClassDescendants = domainClassInfo.AllDescendants;
			if (domainClassDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in domainClassDescendants)
				{
					System.Type implType = derivedClass.ImplementationClass;
					if (!implType.IsAbstract)
					{
						DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (xmlSerializer != null)
						{
							string xmlTag = xmlSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTag));
								this.derivedClasses.Add(xmlTag, derivedClass);
							}
						}
					}
				}
			}
		}

		#endregion // DomainXmlSerializer Members
		#region DomainRelationshipXmlSerializer Members

		/// <summary>
		/// Tries to create a moniker instance based off the moniker tag name.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The rel domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns></returns>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			ModelElement sourceRolePlayer,
			Guid relDomainClassId, 
			Partition partition)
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						DelegateHasParametersSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DelegateHasParametersSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a DelegateHasParameters moniker instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The rel domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>DelegateHasParametersMoniker instance.</returns>
		/// <exception cref="NotSupportedException">DelegateHasParameters does not support
		/// serialization through the <see cref="MonikerDictionary"/>.</exception>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext, 
			XmlReader reader, 
			ModelElement sourceRolePlayer, 
			Guid relDomainClassId, 
			Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table to match a derived domain class' MonikerTagName with its
		/// actual DomainClassInfo.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(DelegateHasParameters.DomainClassId);
			Debug.Assert (domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> domainClassDescendants = domainClassInfo.AllDescendants;
			if (domainClassDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in domainClassDescendants)
				{
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (xmlSerializer != null)
					{
						string xmlTag = xmlSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTag))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlTag));
							this.derivedClassMonikers.Add(xmlTag, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// DelegateHasParameters does not support serialization to a <see cref="MonikerDictionary"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relSerializer">serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassesLanguageSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "DelegateHasParameters");
		}

		/// <summary>
		/// Serializes the element using the specified context and writer.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		/// <param name="rootElementSettings">The root element settings.</param>
		/// <exception cref="NotSupportedException">DelegateHasParameters cannot be serialized
		/// as a root <see cref="ModelElement"/> element. It must be serialized as a part
		/// of a parent element.</exception>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes the properties of the relationship as attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// nothing to do for relationships without custom properties
		}

		/// <summary>
		/// Serializes child elements of 'element'.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="writer">The writer.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the qualified name for an element.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			DelegateHasParameters link = element as DelegateHasParameters;
			Debug.Assert(link != null, "Expecting an instance of DelegateHasParameters!");
			ModelElement sourceRolePlayer = link.Delegate;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer xmlSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(xmlSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return xmlSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return String.Empty;
		}


		/// <summary>
		/// Gets the qualifier for the attribute name in the moniker.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns>The qualifier for the moniker for DelegateHasParameters.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			DelegateHasParameters link = element as DelegateHasParameters;
			Debug.Assert(link != null, "Expecting an instance of DelegateHasParameters!");
			ModelElement sourceRolePlayer = link.Delegate;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer xmlSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(xmlSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return xmlSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return String.Empty;
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion // DomainRelationshipXmlSerializer Members
	}
}
