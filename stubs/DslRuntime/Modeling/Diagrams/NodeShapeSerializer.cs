// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Base of the node shape (and compartment shape, image shape, diagram) serializers: the bounds, subject moniker and nested shapes every shape element carries (see ShapeSerialization).</summary>
    public abstract class NodeShapeSerializer : DomainClassXmlSerializer
    {
        /// <summary>Reads attributes, then the known children; unknown children are skipped with a warning.</summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) { ShapeSerialization.Read(serializationContext, element, reader); }

        /// <summary>Writes the element with its attributes and children.</summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) { ShapeSerialization.Write(this, serializationContext, element, writer, rootElementSettings); }

        protected void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) { ShapeSerialization.ReadAttributes(serializationContext, element, reader); }

        protected void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) { ShapeSerialization.ReadElements(serializationContext, element, reader); }

        protected void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { ShapeSerialization.WriteAttributes(serializationContext, element, writer); }

        protected void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { ShapeSerialization.WriteElements(serializationContext, element, writer); }
    }
}
