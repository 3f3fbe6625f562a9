/*
 * Lazily builds one static list that pairs each domain class id of the language with the
 * serializer type that reads and writes it, then hands callers a read-only view of that list. The
 * list lives in a static field of this abstract base, so every derived behavior shares it. It is
 * filled on the first read of AllSerializers and never rebuilt. CustomSerializerTypes is therefore
 * consulted only once, at that first read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// This is the DomainXmlSerializationBehavior class for the ClassesLanguage domain model. 
	/// </summary>
	public abstract class ClassesLanguageSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// A cached list of custom serializers.
		/// </summary>
		/// <remarks>
		/// A simplistic cache that is never cleared since each type is only likely to be serialized once in a session.
		/// </remarks>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;

		#region Constructors
		/// <summary>
		/// ClassesLanguageSerializationBehaviorBase Constructor
		/// </summary>
		protected ClassesLanguageSerializationBehaviorBase()
		{
		}
		#endregion // Constructors

		#region DomainXmlSerializationBehavior implementation

		/// <summary>
		/// Gets the custom serializers specified in this class.
		/// This propery is protected.  Use AllSerializers to obtain the complete list of serializer.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			// Null means there are no custom serializers. AllSerializers counts null as zero
			// entries, so a derived class that overrides this only needs to return entries when it
			// has some.
			[DebuggerStepThrough]
			get { return null; }
		}

		/// <summary>
		/// Gets all the serializers needed by this domain model.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// The null check makes the list get built only on the first access; every later
				// call returns a view of the same cached entries.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customTypes = CustomSerializerTypes;
					// Treating null as zero keeps Count from being read on a missing collection
					// and makes the AddRange step further down get skipped.
					int customTypeCount = (customTypes == null) ? 0 : customTypes.Count;
					// The 27 equals the number of built-in entries added below, so with, say, 2
					// custom entries the capacity is 29 and no regrowth occurs. It is only a
					// capacity hint: a wrong number costs a reallocation, not correctness, but it
					// should track the entry count.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(27 + customTypeCount);
					// Entries are keyed by domain class id. Element classes come first, then
					// relationships, then shapes and the connector, and the diagram comes last.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassesModel.DomainClassId, typeof(ClassesModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Type.DomainClassId, typeof(TypeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Class.DomainClassId, typeof(ClassSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Interface.DomainClassId, typeof(InterfaceSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Member.DomainClassId, typeof(MemberSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Method.DomainClassId, typeof(MethodSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Property.DomainClassId, typeof(PropertySerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Field.DomainClassId, typeof(FieldSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Event.DomainClassId, typeof(EventSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InheritedMember.DomainClassId, typeof(InheritedMemberSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Delegate.DomainClassId, typeof(DelegateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Parameter.DomainClassId, typeof(ParameterSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassesModelHasTypes.DomainClassId, typeof(ClassesModelHasTypesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassHasMethods.DomainClassId, typeof(ClassHasMethodsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassHasProperties.DomainClassId, typeof(ClassHasPropertiesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassHasFields.DomainClassId, typeof(ClassHasFieldsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassHasEvents.DomainClassId, typeof(ClassHasEventsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InterfaceHasMethods.DomainClassId, typeof(InterfaceHasMethodsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InterfaceHasProperties.DomainClassId, typeof(InterfaceHasPropertiesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InterfaceHasEvents.DomainClassId, typeof(InterfaceHasEventsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Inherited.DomainClassId, typeof(InheritedSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DelegateHasParameters.DomainClassId, typeof(DelegateHasParametersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassCompartmentShape.DomainClassId, typeof(ClassCompartmentShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InterfaceCompartmentShape.DomainClassId, typeof(InterfaceCompartmentShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DelegateCompartmentShape.DomainClassId, typeof(DelegateCompartmentShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InheritanceConnector.DomainClassId, typeof(InheritanceConnectorSerializer)));
					// ClassesDiagramSerializer resolves serializers for derived diagram classes
					// through the serializer directory by class id, so those derived classes also
					// need entries here.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ClassesDiagram.DomainClassId, typeof(ClassesDiagramSerializer)));
					if (customTypeCount > 0)
					{
						// Custom entries are appended after all built-in ones.
						serializerTypes.AddRange(customTypes);
					}
				}
				// AsReadOnly wraps the cached list rather than copying it, so callers cannot add
				// or remove entries.
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion // DomainXmlSerializationBehavior implementation
	}
}
