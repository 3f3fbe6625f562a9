namespace EvtaTro.StateMachineLanguage {
	using System;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System.Xml;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using Guid = System.Guid;

	public class TransitionSerializer : DomainRelationshipXmlSerializer {
		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public TransitionSerializer() {
		}
		#endregion

		#region DomainClassXmlTagName

		/// <summary>
		/// Returns the xml tag name of the domain class corresponding to the XML serializer.  The tag name returned by any derived serializer will override the tag name returned by the base serializer.
		/// </summary>
		public override string XmlTagName {
			[DebuggerStepThrough]
			get { return "transition"; }
		}

		/// <summary>
		/// Returns the tag name specified in the Moniker override on the serializer, or null if there was no Moniker override.
		/// </summary>
		public override string MonikerTagName {
			[DebuggerStepThrough]
			get { return "transitionMoniker"; }
		}

		/// <summary>
		/// Returns the attribute name specified in the Moniker override on the serializer, or null if there was no Moniker override.
		/// </summary>
		public override string MonikerAttributeName {
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion

		#region Read

		/// <summary>
		/// Deserializes the domain class by reading the specified xml.  All non-role based child properties are handled by calling ReadProperties.  All core domain model elements (EmbeddedElement, ElementWithRoles, and (Explicit)RolePlayer-derived) are handled by calling ReadTargetRolePlayer and ReadElements.
		/// The Default implementation of ReadTargetRolePlayer calls TryCreateMonikerInstance on the serializer for the domain class of the target object, and then resolves the Moniker to the actual model element.
		/// Finally, XmlSerializers generated from a presence-of requirement for a relationship (w/ custom serialization behavior set) implement their ReadTargetRolePlayer method by calling the default implementation (e.g. base.Read(serializationContext, element, reader))
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="element">The model element created from the CreateInstance call.  This element will have set all of it's non-role and non-core-model-element child properties</param>
		/// <param name="reader">The reader that points to the XmlTagName element that determines the serializer used to deserialize the object</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			#region Check Parameters

			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");

			#endregion
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if(!serializationContext.Result.Failed) {
				if(!reader.IsEmptyElement) {
						// advance to the next open tag, that will be the role playing element
						SerializationUtilities.SkipToFirstChild(reader);
						ReadTargetRolePlayer(serializationContext, element, reader);
						while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
							ReadElements(serializationContext, element, reader);
							if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
								StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
								SerializationUtilities.Skip(reader);
							}
						}
				}
				else
					StateMachineLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Transition");
			}
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads one element to pass as the target role players
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="element">The model element created from the CreateInstance call.  This element will have set all of it's non-role and non-core-model-element child properties</param>
		/// <param name="reader">The reader that points to the XmlTagName element that determines the serializer used to deserialize the object</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			#endregion
			Moniker targetRolePlayerMoniker = null;
			DomainClassXmlSerializer serializer;
			// Deserialize relationship
			serializer = serializationContext.Directory.GetSerializer(BaseState.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for BaseState!");

			while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
			 	targetRolePlayerMoniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Transition)element).Source, Transition.DomainClassId, element.Partition);
				if (targetRolePlayerMoniker != null) {
					break;
				} 
				else {
					StateMachineLanguageSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			if (targetRolePlayerMoniker != null) {
				DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Transition.TargetDomainRoleId, targetRolePlayerMoniker);
				SerializationUtilities.Skip(reader);
			}
			if(targetRolePlayerMoniker == null) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Transition");
			}
		}
		/// <summary>
		/// Reads all primitive attributes from the input using the property serializers supplied
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			Transition instance = element as Transition;
			Debug.Assert(instance != null, "Expecting an instance of Transition");

			string attrVal;
			string stringVar; // Used when EncodeWithStringTypeConverter is true
			// deserialize property attribute: trigger
			if(!serializationContext.Result.Failed) {
				attrVal = reader.GetAttribute("trigger");
				if(attrVal != null) {
						if(SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out stringVar)) {
							instance.Trigger = stringVar;
						} else {
							StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "trigger", typeof(string), attrVal);
						}
				}
			}
			// deserialize property attribute: guard
			if(!serializationContext.Result.Failed) {
				attrVal = reader.GetAttribute("guard");
				if(attrVal != null) {
						if(SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out stringVar)) {
							instance.Guard = stringVar;
						} else {
							StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "guard", typeof(string), attrVal);
						}
				}
			}
			// deserialize property attribute: activity
			if(!serializationContext.Result.Failed) {
				attrVal = reader.GetAttribute("activity");
				if(attrVal != null) {
						if(SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out stringVar)) {
							instance.Activity = stringVar;
						} else {
							StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "activity", typeof(string), attrVal);
						}
				}
			}
			// deserialize property attribute: notation
			if(!serializationContext.Result.Failed) {
				attrVal = reader.GetAttribute("notation");
				if(attrVal != null) {
						if(SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out stringVar)) {
							instance.Notation = stringVar;
						} else {
							StateMachineLanguageSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "notation", typeof(string), attrVal);
						}
				}
			}
		}
		/// <summary>
		/// Reads all element children (for all domain properties that are of the type ElementHasEmbeddedElement) of the supplied instance from the input using the property serializers supplied.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			// by default this is a no-op
		}

		#endregion

		#region Create

		/// <summary>
		/// Create a model element instance from a tag
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="reader">The reader that points to the XmlTagName element that determines the serializer used to deserialize the object</param>
		/// <param name="partition">Partition receiving the created element</param>
		/// <returns>The created ModelElement, or null if creation fails.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink; // may not succeed
		}
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly) {
			ModelElement instance = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				string localName = reader.LocalName;
				if(!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0) {
					instance = this.CreateInstance(serializationContext, reader, partition);
				} else {
					// See if we're creating an instance that is actually derived from this class
					if(derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo domainClass = null;
					if(derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null) {
						TransitionSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as TransitionSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			string idAttr = reader.GetAttribute("Id");
			Guid id;
			try {
				if (idAttr == null) {
					id = Guid.NewGuid();
					StateMachineLanguageSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				} else {
					id = new Guid(idAttr);
				}
				return new Transition(partition, new RoleAssignment[] {RoleAssignment.CreatePlaceholderRoleAssignment(Transition.SourceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Transition.TargetDomainRoleId) }, new PropertyAssignment[]{ new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) });
			} catch(ArgumentNullException) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
			} catch(FormatException) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
			} catch(OverflowException) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
			}
			return null;
		}
		// Keep a cache of the derived classes from this serializer class so we can
		// construct a serializer for a derived type when we have a raw XmlReader
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Find all the derived classes
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(Transition.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = thisClass.AllDescendants;
			if(allDerivedClasses != null) {
				foreach(DomainClassInfo derivedClass in allDerivedClasses) {
					System.Type derivedType = derivedClass.ImplementationClass;
					if (!derivedType.IsAbstract) {
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null) {
							string derivedTag = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTag)) {
								Debug.Assert(!derivedClasses.ContainsKey(derivedTag));
								derivedClasses.Add(derivedTag, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker Serialization
		/// <summary>
		/// Reads one level of Monikers to build a Moniker
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="reader">The reader that points to the XmlTagName element that determines the serializer used to deserialize the object</param>
		/// <param name="sourceRolePlayer">The parent of the element to create. This is used to construct new Monikers if only relative information was provided all the way up the chain</param>
		/// <param name="relDomainClassId"></param>
		/// <param name="partition">Partition receiving the moniker</param>
		/// <returns>The created Moniker, or null</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			Moniker ret = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0) {
					ret = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} else {
					// See if we're creating an instance that is actually derived from this class
					if(derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo domainClass = null;
					if(derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null) {
						TransitionSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as TransitionSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						ret = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return ret;
		}
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			string value = (SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName)));
			if(value == null) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try {
				Guid guid = new Guid(value);
				value = guid.ToString("D",CultureInfo.CurrentCulture);
				Moniker ret = new Moniker(new MonikerKey(value, relDomainClassId, Transition.DomainClassId, partition.Store), partition.Store);
				ret.Location = serializationContext.Location;
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				if (xmlLineInfo != null) {
					ret.Line = xmlLineInfo.LineNumber;
					ret.Column = xmlLineInfo.LinePosition;
				}
				return ret;
			} catch(FormatException) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), value);
				return null;
			} catch(OverflowException) {
				StateMachineLanguageSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), value);
				return null;
			}
		}
		// Keep a cache of the derived classes from this serializer class so we can
		// construct a serializer for a derived type when we have a raw XmlReader
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Find all the derived classes
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(Transition.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = thisClass.AllDescendants;
			if(allDerivedClasses != null) {
				foreach(DomainClassInfo derivedClass in allDerivedClasses) {
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null) {
						string derivedTag = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTag)) {
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedTag));
							derivedClassMonikers.Add(derivedTag, derivedClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes out a shorthand moniker (Id only) for the sourceRolePlayer to target serializer's Id
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="element">The target model element for which we need to write out a moniker</param>
		/// <param name="writer">The writer to write the Moniker to</param>
		/// <param name="sourceRolePlayer">The element pointed to by the relSerializer</param>
		/// <param name="relSerializer">The Relationship serializer that is serializing the relationship(that this serializer's element is the target for).</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if(writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if(relSerializer == null) throw new ArgumentNullException("relSerializer");
			#endregion
			string QualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(QualifiedName));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, QualifiedName);
			writer.WriteEndElement();
		}
		#endregion // Moniker Serialization

		#region Write
		/// <summary>
		/// Writes out this serialzer element
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="element">The instance to serialize</param>
		/// <param name="writer">Xml writer to output to</param>
		/// <param name="rootElementSettings">Specifies what serialization version and namespace information to include at the root element level.  When this is a nested call to Write() (such as our serializer calling the Write() of the serializer for the target DomainRole), this parameter will be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if(writer == null) throw new ArgumentNullException("writer");
			#endregion
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			writer.WriteAttributeString("Id", element.Id.ToString("D",CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			Transition instance = element as Transition;
			Debug.Assert(instance != null, "Expecting an instance of Transition!");
			ModelElement targetRolePlayer = instance.Target;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
			serializer.WriteMoniker(serializationContext, targetRolePlayer, writer, instance.Source, this);
			if(!serializationContext.Result.Failed) {
				WriteElements(serializationContext, element, writer);
			} 
			writer.WriteEndElement();
		}
		/// <summary>
		/// Writes out all primitive properties of the instance as attributes of the current XML tag.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			Transition instance = element as Transition;
			Debug.Assert(instance != null, "Expecting an instance of Transition");
			string value;
			if(!serializationContext.Result.Failed) {
				// serialize property attribute: trigger
				value = instance.Trigger;
				if(!serializationContext.Result.Failed) {
					if(!string.IsNullOrEmpty(value))
						writer.WriteAttributeString("trigger", value);
				}
			}
			if(!serializationContext.Result.Failed) {
				// serialize property attribute: guard
				value = instance.Guard;
				if(!serializationContext.Result.Failed) {
					if(!string.IsNullOrEmpty(value))
						writer.WriteAttributeString("guard", value);
				}
			}
			if(!serializationContext.Result.Failed) {
				// serialize property attribute: activity
				value = instance.Activity;
				if(!serializationContext.Result.Failed) {
					if(!string.IsNullOrEmpty(value))
						writer.WriteAttributeString("activity", value);
				}
			}
			if(!serializationContext.Result.Failed) {
				// serialize property attribute: notation
				value = instance.Notation;
				if(!serializationContext.Result.Failed) {
					if(value != null)
						writer.WriteAttributeString("notation", value);
				}
			}
		}
		/// <summary>
		/// Write out all element children (for all domain properties that are of the type ElementHasEmbeddedElement) of the supplied instance through the writer using the property serializers supplied.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
		}


		#endregion

		#region Qualification
		/// <summary>
		/// Returns a fully qualified name for serializing the supplied element.  The qualifier should be "/" delimited path from the nested file root element.
		/// <para/>
		/// <example>
		///		In an EditorModel Toolbox, a toolbox tab element could return the string "TooboxTabName/ToolboxItemCategoryName"
		/// </example>
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">The element to generate a qualified name for.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			#region Check Parameters
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			#endregion
			Transition instance = element as Transition;
			Debug.Assert(instance != null, "Expecting an instance of Transition!");
			return instance.Id.ToString("D",CultureInfo.CurrentCulture);
		}
		/// <summary>
		/// Returns a qualifier string that should be prepended to any monikers targeting model elements serialized by this serializer.  The qualifier should be "/" delimited path from the nested file root element.
		/// <para/>
		/// For example, an EditorModel Toolbox should return the name of the ToolboxTab that contains the elements it serializes (because ToolboxItems should aways get deserialized as children of a ToolboxTab). 
		/// <example>
		///	public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory) {
		///		return "ToolboxTabName";
		///	}
		/// </example>
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory</param>
		/// <param name="element">The element to generate a moniker for.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			#region Check Parameters
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			#endregion
			return string.Empty;
		}
		/// <summary>
		/// Returns the Moniker for a Reference attribute or element
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="sourceElement">The parent element of the Moniker</param>
		/// <param name="domainClassId">Type of resulting moniker</param>
		/// <param name="monikerString">Text representation of the Moniker</param>
		/// <param name="store">Store containing this model element.</param>
		/// <returns>The resolved Moniker</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if(sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is BaseState, "Expecting an instance of BaseState!");
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if(string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			Debug.Assert(store != null);
			if(store == null) throw new ArgumentNullException("store");
			#endregion
			MonikerKey key = null;
			if(SimpleMonikerResolver.IsFullyQualified(monikerString)) {
				key = new MonikerKey(monikerString, Transition.DomainClassId, domainClassId, store);
			} else {
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), Transition.DomainClassId, domainClassId, store);
			}
			return new Moniker(key, store);
		}
		/// <summary>
		/// Returns the serialized data to go in an Reference attribute or element
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization is occuring. This includes the directory of the domain model being serialized.</param>
		/// <param name="sourceElement">The parent element</param>
		/// <param name="targetElement">The element to serialize</param>
		/// <returns>The serialized string representation of the target element explicitly relative to the source element.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement) {
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if(sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is BaseState, "Expecting an instance of BaseState!");
			Debug.Assert(targetElement != null);
			if(targetElement == null) throw new ArgumentNullException("targetElement");
			Debug.Assert(targetElement is BaseState, "Expecting an instance of BaseState!");
			#endregion
			// Unless the source and target elements have the same qualifier, we must use the full qualified name (they could be in different file types)
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedName = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if(!string.IsNullOrEmpty(qualifier)) {
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if(string.Compare(qualifier, sourceQualifier, StringComparison.CurrentCulture) == 0) {
					Debug.Assert(qualifiedName.StartsWith(qualifier + "/", StringComparison.CurrentCulture));
					string localName = qualifiedName.Substring(qualifier.Length + 1);
					if(!SimpleMonikerResolver.IsFullyQualified(localName))
						qualifiedName = localName; // Just use the local name as the qualified name
				}
			}
			return qualifiedName;
		}
		#region UpdateFromMonikerResolver
		/// <summary>
		/// This serializer type serializes the Id in the Moniker
		/// </summary>
		public override bool SerializesId {
			get { return true; }
		}
		/// <summary>
		/// This serializer type uses fully qualified Monikers
		/// </summary>
		public override bool UsesFullForm {
			get { return true; }
		}
		#endregion // UpdateFromMonikerResolver
		#endregion // Qualification
	}
}
