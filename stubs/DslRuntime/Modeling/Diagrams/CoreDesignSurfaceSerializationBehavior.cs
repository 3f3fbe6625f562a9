// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the serializers of the design surface's own classes: the element-list compartment and the relationships whose
// serializers are handed to WriteMoniker when a shape writes its subject or a connector its ends.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The serializers of the design-surface domain model.</summary>
    public class CoreDesignSurfaceSerializationBehavior : DomainXmlSerializationBehavior
    {
        private static readonly CoreDesignSurfaceSerializationBehavior instance = new CoreDesignSurfaceSerializationBehavior();

        public static CoreDesignSurfaceSerializationBehavior Instance { get { return instance; } }

        public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
        {
            get
            {
                return Array.AsReadOnly(new[]
                {
                    new DomainXmlSerializerDirectoryEntry(ElementListCompartment.DomainClassId, typeof(ElementListCompartmentSerializer)),
                    new DomainXmlSerializerDirectoryEntry(PresentationViewsSubject.DomainClassId, typeof(CoreRelationshipSerializer)),
                    new DomainXmlSerializerDirectoryEntry(LinkConnectsFromNode.DomainClassId, typeof(CoreRelationshipSerializer)),
                    new DomainXmlSerializerDirectoryEntry(LinkConnectsToNode.DomainClassId, typeof(CoreRelationshipSerializer)),
                });
            }
        }
    }

    /// <summary>Writes an element-list compartment as &lt;elementListCompartment Id="…" absoluteBounds="…" name="…"/&gt; and reads it back.</summary>
    internal sealed class ElementListCompartmentSerializer : NodeShapeSerializer
    {
        public override string XmlTagName { get { return "elementListCompartment"; } }

        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Guid id;
            string text = reader.GetAttribute("Id");
            PropertyAssignment[] assignments = text != null && Guid.TryParse(text, out id) && partition.Store.ElementDirectory.FindElement(id) == null
                ? new[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) } : new PropertyAssignment[0];
            return new ElementListCompartment(partition, assignments);
        }

        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            writer.WriteStartElement(this.XmlTagName);
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            this.WriteElements(serializationContext, element, writer);
            writer.WriteEndElement();
        }
    }

    /// <summary>The serializer of the design surface's relationships: they are never written as elements of their own.</summary>
    internal sealed class CoreRelationshipSerializer : DomainRelationshipXmlSerializer
    {
    }
}
