// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// XML serialization helpers: results and messages, the serializer directory, the base serializers, monikers
// and the moniker resolver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>The severity of a serialization message.</summary>
    public enum SerializationMessageKind
    {
        Error,
        Warning,
        Info,
    }

    /// <summary>A message of a load or save: where it happened and what.</summary>
    public class SerializationMessage
    {
        internal SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
        {
            this.Kind = kind;
            this.Message = message;
            this.Location = location;
            this.Line = line;
            this.Column = column;
        }

        internal SerializationMessageKind Kind { get; }
        internal string Message { get; }
        internal string Location { get; }
        internal int Line { get; }
        internal int Column { get; }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1} ({2}, {3}, {4})", this.Kind, this.Message, this.Location, this.Line, this.Column);
        }
    }

    /// <summary>The messages of a load or save; it failed when one of them is an error.</summary>
    public class SerializationResult : IEnumerable<SerializationMessage>
    {
        private readonly List<SerializationMessage> messages = new List<SerializationMessage>();

        public bool Failed { get; private set; }

        internal void Add(SerializationMessage message)
        {
            this.messages.Add(message);
            if (message.Kind == SerializationMessageKind.Error) this.Failed = true;
        }

        public IEnumerator<SerializationMessage> GetEnumerator() { return this.messages.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
    }

    /// <summary>Thrown when a load has failed; its message lists the errors.</summary>
    public class SerializationException : Exception
    {
        public SerializationException(SerializationResult serializationResult)
            : base(string.Join(Environment.NewLine, (serializationResult ?? new SerializationResult()).Where(m => m.Kind == SerializationMessageKind.Error).Select(m => m.ToString())))
        {
        }
    }

    /// <summary>The serializers, the file and the result of one load or save.</summary>
    public class SerializationContext
    {
        public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result)
        {
            if (directory == null) throw new ArgumentNullException("directory");
            if (result == null) throw new ArgumentNullException("result");
            this.Directory = directory;
            this.Location = location;
            this.Result = result;
        }

        public DomainXmlSerializerDirectory Directory { get; }
        public string Location { get; }
        public SerializationResult Result { get; }
        public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
    }

    /// <summary>Settings of the root element being written.</summary>
    public class RootElementSettings
    {
        public string SchemaTargetNamespace { get; set; }
        public Version Version { get; set; }
    }

    /// <summary>Finds the schema files of an XML namespace.</summary>
    public interface ISchemaResolver
    {
        IList<string> ResolveSchema(string targetNamespace);
    }

    /// <summary>Resolves the monikers of one domain model.</summary>
    public interface IMonikerResolver
    {
    }

    /// <summary>The name of a referenced element, the relationship that refers to it and the class it must have.</summary>
    public class MonikerKey
    {
        public MonikerKey(string monikerName, Guid domainRelationshipId, Guid domainClassId, Store store)
        {
            this.MonikerName = monikerName;
            this.DomainClassId = domainClassId;
        }

        internal string MonikerName { get; }
        internal Guid DomainClassId { get; }
    }

    /// <summary>A reference read from a file, resolved to an element when the serializing transaction commits.</summary>
    public class Moniker
    {
        public Moniker(MonikerKey key, Store store)
        {
            if (key == null) throw new ArgumentNullException("key");
            this.Key = key;
        }

        internal MonikerKey Key { get; }
        public string Location { get; set; }
        public int Line { get; set; }
        public int Column { get; set; }
        public string MonikerName { get { return this.Key.MonikerName; } }
    }

    /// <summary>Thrown when two elements have the same moniker.</summary>
    public class AmbiguousMonikerException : Exception
    {
        internal AmbiguousMonikerException(string moniker, ModelElement element)
            : base(string.Format(CultureInfo.CurrentCulture, "The moniker '{0}' names more than one element.", moniker))
        {
            this.Moniker = moniker;
            this.Element = element;
        }

        public string Moniker { get; }
        public ModelElement Element { get; }
    }

    /// <summary>Resolves monikers by the qualified names of the store's elements.</summary>
    public class SimpleMonikerResolver : IMonikerResolver
    {
        private readonly Store store;
        private readonly Dictionary<string, ModelElement> processed = new Dictionary<string, ModelElement>(StringComparer.Ordinal);

        public SimpleMonikerResolver(Store store)
        {
            if (store == null) throw new ArgumentNullException("store");
            this.store = store;
        }

        public SerializationContext SerializationContext { get; set; }
        protected bool IsDisposed { get; private set; }

        public void Dispose()
        {
            this.IsDisposed = true;
            this.processed.Clear();
        }

        /// <summary>Records the element's moniker; a moniker already taken by another element is ambiguous.</summary>
        public void ProcessAddedElement(ModelElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (this.IsDisposed || !this.CanBeMonikerized(element.GetDomainClass())) return;
            string name = Normalize(this.CalculateQualifiedName(element));
            if (string.IsNullOrEmpty(name)) return;
            ModelElement existing;
            if (this.processed.TryGetValue(name, out existing) && existing != element)
            {
                this.OnAmbiguousMoniker(this.SerializationContext, name, existing, element);
                return;
            }
            this.processed[name] = element;
        }

        /// <summary>True for a moniker that carries its full qualifier.</summary>
        public static bool IsFullyQualified(string moniker)
        {
            return !string.IsNullOrEmpty(moniker) && moniker[0] == '/';
        }

        /// <summary>The moniker of an element; the base uses its id.</summary>
        protected virtual string CalculateQualifiedName(ModelElement mel)
        {
            return mel == null ? string.Empty : mel.Id.ToString("D", CultureInfo.InvariantCulture);
        }

        protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo) { return domainClassInfo != null; }

        /// <summary>Two elements share a moniker; the base throws.</summary>
        protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
        {
            throw new AmbiguousMonikerException(moniker, element1);
        }

        protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) { }

        protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker) { }

        protected virtual string UnresolvedMonikerExceptionMessage { get { return "A reference in the file could not be resolved."; } }

        /// <summary>The element of <paramref name="targetClass"/> (or a derived class) whose qualified name is the moniker's, or null.</summary>
        internal ModelElement Resolve(Moniker moniker, DomainClassInfo targetClass)
        {
            string name = Normalize(moniker.MonikerName);
            List<ModelElement> matches = this.store.ElementOrder
                .Where(e => e.GetDomainClass().IsDerivedFrom(targetClass) && this.CanBeMonikerized(e.GetDomainClass()))
                .Where(e => string.Equals(Normalize(this.CalculateQualifiedName(e)), name, StringComparison.Ordinal))
                .ToList();
            if (matches.Count > 1)
            {
                try
                {
                    this.OnAmbiguousMoniker(this.SerializationContext, moniker.MonikerName, matches[0], matches[1]);
                }
                catch (AmbiguousMonikerException)
                {
                }
            }
            return matches.FirstOrDefault();
        }

        internal void UnresolvedMoniker(SerializationResult result, Moniker moniker) { this.OnUnresolvedMoniker(result, moniker); }

        internal void MonikerResolvedToDuplicateLink(SerializationResult result, Moniker moniker) { this.OnMonikerResolvedToDuplicateLink(result, moniker); }

        private static string Normalize(string moniker)
        {
            return string.IsNullOrEmpty(moniker) ? moniker : moniker.TrimStart('/');
        }
    }

    /// <summary>Helpers the serializers share: reader positioning, value conversion and messages.</summary>
    public static class SerializationUtilities
    {
        public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, XmlException exception)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            if (exception == null) throw new ArgumentNullException("exception");
            serializationContext.Result.Add(new SerializationMessage(kind, exception.Message, serializationContext.Location, exception.LineNumber, exception.LinePosition));
        }

        public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, IXmlLineInfo lineInfo)
        {
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            bool hasLine = lineInfo != null && lineInfo.HasLineInfo();
            serializationContext.Result.Add(new SerializationMessage(kind, message, serializationContext.Location, hasLine ? lineInfo.LineNumber : 0, hasLine ? lineInfo.LinePosition : 0));
        }

        public static void AddMessage(SerializationResult serializationResult, string location, SerializationMessageKind kind, string message, int line, int column)
        {
            if (serializationResult == null) throw new ArgumentNullException("serializationResult");
            serializationResult.Add(new SerializationMessage(kind, message, location, line, column));
        }

        /// <summary>Adds a validation message to a load's result.</summary>
        public static void AddValidationMessage(SerializationResult serializationResult, ValidationMessage validationMessage)
        {
            if (serializationResult == null) throw new ArgumentNullException("serializationResult");
            if (validationMessage == null) throw new ArgumentNullException("validationMessage");
            SerializationMessageKind kind = validationMessage.Type == ViolationType.Error ? SerializationMessageKind.Error
                : validationMessage.Type == ViolationType.Warning ? SerializationMessageKind.Warning : SerializationMessageKind.Info;
            serializationResult.Add(new SerializationMessage(kind, validationMessage.Description, null, 0, 0));
        }

        /// <summary>The name of an element, for messages: its ElementName property, else its id.</summary>
        public static string GetElementName(ModelElement element)
        {
            if (element == null) throw new ArgumentNullException("element");
            DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
            string value = name == null ? null : name.GetValue(element) as string;
            return string.IsNullOrEmpty(value) ? element.Id.ToString("D", CultureInfo.InvariantCulture) : value;
        }

        /// <summary>The text an attribute holds for <paramref name="value"/>.</summary>
        public static string GetString<T>(SerializationContext serializationContext, T value)
        {
            if (value == null) return string.Empty;
            object boxed = value;
            if (boxed is bool) return XmlConvert.ToString((bool)boxed);
            if (boxed is IFormattable) return ((IFormattable)boxed).ToString(null, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
        }

        /// <summary>Moves past the current element (or end tag) to the next element or end tag.</summary>
        public static void Skip(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            if (reader.EOF) return;
            EnterWrappedReader(reader);
            reader.Skip();
            MoveToElementOrEnd(reader);
        }

        /// <summary>Moves from an element's start tag to its first child element, or to its end tag.</summary>
        public static void SkipToFirstChild(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            if (reader.EOF) return;
            EnterWrappedReader(reader);
            reader.Read();
            MoveToElementOrEnd(reader);
        }

        /// <summary>A reader created over another one (the validating reader of a root element) starts in the Initial state on
        /// the wrapped reader's node; its first Read only enters that node.</summary>
        private static void EnterWrappedReader(XmlReader reader)
        {
            if (reader.ReadState == ReadState.Initial && reader.NodeType != XmlNodeType.None) reader.Read();
        }

        private static void MoveToElementOrEnd(XmlReader reader)
        {
            while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) reader.Read();
        }

        /// <summary>Converts attribute text to <typeparamref name="T"/>; booleans accept any letter case.</summary>
        public static bool TryGetValue<T>(string value, out T result)
        {
            result = default(T);
            if (value == null) return false;
            if (typeof(T) == typeof(string))
            {
                result = (T)(object)value;
                return true;
            }
            if (typeof(T) == typeof(bool))
            {
                bool parsed;
                if (!bool.TryParse(value.Trim(), out parsed)) return false;
                result = (T)(object)parsed;
                return true;
            }
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                result = (T)converter.ConvertFromInvariantString(value);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        /// <summary>Attribute text as the reader gives it; the reader has already decoded XML escapes.</summary>
        public static string UnescapeXmlString(string value)
        {
            return value;
        }
    }

    /// <summary>Maps a domain class to the serializer type that reads and writes it.</summary>
    public class DomainXmlSerializerDirectoryEntry
    {
        public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType)
        {
            this.DomainClassId = domainClassId;
            this.SerializerType = serializerType;
        }

        internal Guid DomainClassId { get; }
        internal Type SerializerType { get; }
    }

    /// <summary>The serializers of one domain model.</summary>
    public abstract class DomainXmlSerializationBehavior
    {
        public virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
        {
            get { return new List<DomainXmlSerializerDirectoryEntry>().AsReadOnly(); }
        }
    }

    /// <summary>The serializer of each domain class, from the serialization behaviors added to it.</summary>
    public class DomainXmlSerializerDirectory
    {
        private readonly Dictionary<Guid, Type> types = new Dictionary<Guid, Type>();
        private readonly Dictionary<Guid, DomainClassXmlSerializer> instances = new Dictionary<Guid, DomainClassXmlSerializer>();

        public void AddBehavior(DomainXmlSerializationBehavior behavior)
        {
            if (behavior == null) throw new ArgumentNullException("behavior");
            foreach (DomainXmlSerializerDirectoryEntry entry in behavior.AllSerializers)
            {
                this.types[entry.DomainClassId] = entry.SerializerType;
                this.instances.Remove(entry.DomainClassId);
            }
        }

        /// <summary>The serializer of the domain class, or null when none is registered.</summary>
        public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
        {
            DomainClassXmlSerializer serializer;
            if (this.instances.TryGetValue(domainClassId, out serializer)) return serializer;
            Type type;
            if (!this.types.TryGetValue(domainClassId, out type) || type == null) return null;
            serializer = (DomainClassXmlSerializer)Activator.CreateInstance(type, true);
            this.instances[domainClassId] = serializer;
            return serializer;
        }
    }

    /// <summary>Base of the serializers: the XML names of an element and of its monikers.</summary>
    public abstract class DomainXmlSerializer
    {
        public virtual string XmlTagName { get { return string.Empty; } }
        public virtual string MonikerTagName { get { return string.Empty; } }
        public virtual string MonikerAttributeName { get { return string.Empty; } }

        /// <summary>Creates the element the reader is on when its tag is this serializer's; else null.</summary>
        public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            DomainClassXmlSerializer self = this as DomainClassXmlSerializer;
            if (self == null || reader.NodeType != XmlNodeType.Element || string.IsNullOrEmpty(this.XmlTagName) || reader.LocalName != this.XmlTagName) return null;
            return self.CallCreateInstance(serializationContext, reader, partition);
        }

        /// <summary>Writes the element (not as a root element).</summary>
        public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            DomainClassXmlSerializer self = this as DomainClassXmlSerializer;
            if (self == null) throw new InvalidOperationException(this.GetType().Name + " cannot write elements.");
            self.Write(serializationContext, element, writer, null);
        }
    }

    /// <summary>Reads and writes the elements of a domain class; the base reads and writes its domain properties as attributes.</summary>
    public abstract class DomainClassXmlSerializer : DomainXmlSerializer
    {
        public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            foreach (DomainPropertyInfo property in element.GetDomainClass().AllDomainProperties.Where(p => !p.IsCalculated))
            {
                string text = reader.GetAttribute(AttributeName(property));
                if (text == null) continue;
                try
                {
                    property.SetValue(element, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text));
                }
                catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException)
                {
                    SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Ignored the value '" + text + "' of " + property.Name + ".", reader as IXmlLineInfo);
                }
            }
            SerializationUtilities.Skip(reader);
        }

        public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else writer.WriteStartElement(this.XmlTagName);
            if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            foreach (DomainPropertyInfo property in element.GetDomainClass().AllDomainProperties.Where(p => !p.IsCalculated))
            {
                object value = property.GetValue(element);
                if (value != null) writer.WriteAttributeString(AttributeName(property), TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
            }
            writer.WriteEndElement();
        }

        /// <summary>Writes a reference to the element: its moniker tag with its qualified name.</summary>
        public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            writer.WriteStartElement(this.MonikerTagName);
            writer.WriteAttributeString(this.MonikerAttributeName, this.CalculateQualifiedName(serializationContext.Directory, element));
            writer.WriteEndElement();
        }

        /// <summary>Creates an element of this serializer's class; the base knows none.</summary>
        protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

        internal ModelElement CallCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return this.CreateInstance(serializationContext, reader, partition); }

        public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (reader.NodeType != XmlNodeType.Element || string.IsNullOrEmpty(this.MonikerTagName) || reader.LocalName != this.MonikerTagName) return null;
            return this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
        }

        /// <summary>Creates the moniker the reader is on; the base cannot tell its target class.</summary>
        protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }

        /// <summary>The moniker of an element; the base uses its id.</summary>
        public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            return element.Id.ToString("D", CultureInfo.InvariantCulture);
        }

        public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }

        public virtual void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
        {
            this.Read(serializationContext, element, reader);
        }

        public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            this.Write(serializationContext, element, writer, new RootElementSettings { Version = new Version(1, 0, 0, 0) });
        }

        private static string AttributeName(DomainPropertyInfo property)
        {
            return char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1);
        }
    }

    /// <summary>Reads and writes the links of a domain relationship.</summary>
    public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
    {
        public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

        public virtual bool SerializesId { get { return false; } }

        public virtual bool UsesFullForm { get { return false; } }

        /// <summary>A moniker for a reference written as text.</summary>
        public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
        {
            DomainRelationshipInfo relationship = store.DomainDataDirectory.Find(domainClassId) as DomainRelationshipInfo;
            Guid targetClassId = relationship != null && relationship.TargetRole.RolePlayer != null ? relationship.TargetRole.RolePlayer.Id : domainClassId;
            return new Moniker(new MonikerKey(monikerString, domainClassId, targetClassId, store), store);
        }

        /// <summary>The text of a reference to <paramref name="targetElement"/>.</summary>
        public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
        {
            DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
            return serializer == null ? targetElement.Id.ToString("D", CultureInfo.InvariantCulture) : serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
        }
    }
}
