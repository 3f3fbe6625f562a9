// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// what the base shape serializers read and write for every shape. A shape element holds:
//   attributes  absoluteBounds="x, y, w, h" (node shapes, compartments, diagrams), isExpanded="false" (collapsed node shapes),
//               name (compartments), edgePoints="[(x : y); (x : y)]" fixedFrom/fixedTo (connectors, written only: the route
//               is computed from the ends);
//   children    the subject's moniker (written by the subject's serializer), <nodes> with the source and target shape monikers
//               (connectors), <nestedChildShapes> with the nested shapes and then the connectors.
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Reading and writing of the design-surface part of shape elements, shared by the base shape serializers.</summary>
    internal static class ShapeSerialization
    {
        /// <summary>The standard Read of a shape element: attributes, then the children this class knows; others are skipped with a warning.</summary>
        internal static void Read(SerializationContext context, ModelElement element, XmlReader reader)
        {
            ReadAttributes(context, element, reader);
            if (!context.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                while (!context.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    ReadElements(context, element, reader);
                    if (!context.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        Warn(context, reader, "Ignored the unexpected element '" + reader.LocalName + "' in '" + element.GetType().Name + "'.");
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
            SerializationUtilities.Skip(reader);
        }

        /// <summary>The standard Write of a shape element (used for a diagram's root element): tag, version, attributes, children.</summary>
        internal static void Write(DomainClassXmlSerializer serializer, SerializationContext context, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) writer.WriteStartElement(serializer.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else writer.WriteStartElement(serializer.XmlTagName);
            if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            WriteAttributes(context, element, writer);
            if (!context.Result.Failed) WriteElements(context, element, writer);
            writer.WriteEndElement();
        }

        internal static void ReadAttributes(SerializationContext context, ModelElement element, XmlReader reader)
        {
            ShapeElement shape = element as ShapeElement;
            if (shape == null) return;
            string text = reader.GetAttribute("absoluteBounds");
            RectangleD bounds;
            if (text != null && !(shape is BinaryLinkShape))
            {
                if (RectangleD.TryParse(text, out bounds)) shape.AbsoluteBounds = bounds;
                else Warn(context, reader, "Ignored the invalid absoluteBounds '" + text + "'.");
            }
            text = reader.GetAttribute("isExpanded");
            bool expanded;
            if (text != null && shape is NodeShape && SerializationUtilities.TryGetValue(text, out expanded)) ((NodeShape)shape).IsExpanded = expanded;
            text = reader.GetAttribute("name");
            if (text != null && shape is Compartment) ((Compartment)shape).Name = text;
        }

        /// <summary>Reads the children it knows (subject moniker, nodes, nested shapes) and stops at the first it does not.</summary>
        internal static void ReadElements(SerializationContext context, ModelElement element, XmlReader reader)
        {
            ShapeElement shape = element as ShapeElement;
            if (shape == null) return;
            while (!context.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                if (reader.LocalName == "nestedChildShapes") ReadNestedChildShapes(context, shape, reader);
                else if (reader.LocalName == "nodes" && shape is BinaryLinkShape) ReadNodes(context, (BinaryLinkShape)shape, reader);
                else if (!TryReadSubject(context, shape, reader)) return;
            }
        }

        private static void ReadNestedChildShapes(SerializationContext context, ShapeElement parent, XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                SerializationUtilities.Skip(reader);
                return;
            }
            SerializationUtilities.SkipToFirstChild(reader);
            while (!context.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string tag = reader.LocalName;
                DomainClassXmlSerializer serializer = FindSerializer(context, parent.Partition, c => c.IsDerivedFrom(ShapeElementClassId) && !c.ImplementationClass.IsAbstract, s => s.XmlTagName == tag);
                ShapeElement child = serializer == null ? null : serializer.TryCreateInstance(context, reader, parent.Partition) as ShapeElement;
                if (child == null)
                {
                    if (!context.Result.Failed) Warn(context, reader, "Ignored the unknown shape '" + tag + "'.");
                    SerializationUtilities.Skip(reader);
                    continue;
                }
                child.SetParentShape(parent);
                (context.Directory.GetSerializer(child.GetDomainClass().Id) ?? serializer).Read(context, child, reader);
            }
            SerializationUtilities.Skip(reader);
        }

        /// <summary>Reads a connector's source and target shape monikers; they are resolved when the load transaction commits.</summary>
        private static void ReadNodes(SerializationContext context, BinaryLinkShape connector, XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                SerializationUtilities.Skip(reader);
                return;
            }
            SerializationUtilities.SkipToFirstChild(reader);
            for (int index = 0; !context.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element; index++)
            {
                string tag = reader.LocalName;
                DomainClassXmlSerializer serializer = FindSerializer(context, connector.Partition, c => c.IsDerivedFrom(NodeShapeClassId), s => s.MonikerTagName == tag);
                Guid relationshipId = index == 0 ? LinkConnectsFromNode.DomainClassId : LinkConnectsToNode.DomainClassId;
                Moniker moniker = serializer == null || index > 1 ? null : serializer.TryCreateMonikerInstance(context, reader, connector, relationshipId, connector.Partition);
                if (moniker != null)
                {
                    Guid linkRole = index == 0 ? LinkConnectsFromNode.LinkDomainRoleId : LinkConnectsToNode.LinkDomainRoleId;
                    Guid nodeRole = index == 0 ? LinkConnectsFromNode.NodeDomainRoleId : LinkConnectsToNode.NodeDomainRoleId;
                    connector.Store.CreateLink(connector.Partition, (DomainRelationshipInfo)connector.Partition.DomainDataDirectory.GetDomainClass(relationshipId),
                        new RoleAssignment(linkRole, connector), new RoleAssignment(nodeRole, moniker));
                }
                else if (!context.Result.Failed) Warn(context, reader, "Ignored the connector end '" + tag + "'.");
                SerializationUtilities.Skip(reader);
            }
            SerializationUtilities.Skip(reader);
        }

        /// <summary>Reads the moniker of the shape's subject through the serializer of the model class whose moniker tag it is.</summary>
        private static bool TryReadSubject(SerializationContext context, ShapeElement shape, XmlReader reader)
        {
            string tag = reader.LocalName;
            DomainClassXmlSerializer serializer = FindSerializer(context, shape.Partition, c => !c.IsDerivedFrom(PresentationElementClassId), s => s.MonikerTagName == tag);
            if (serializer == null) return false;
            Moniker moniker = serializer.TryCreateMonikerInstance(context, reader, shape, PresentationViewsSubject.DomainClassId, shape.Partition);
            if (moniker != null)
            {
                shape.ModelElement = null;
                new PresentationViewsSubject(shape.Partition, new[] { new RoleAssignment(PresentationViewsSubject.SubjectDomainRoleId, moniker), new RoleAssignment(PresentationViewsSubject.PresentationDomainRoleId, shape) }, null);
            }
            SerializationUtilities.Skip(reader);
            return true;
        }

        internal static void WriteAttributes(SerializationContext context, ModelElement element, XmlWriter writer)
        {
            ShapeElement shape = element as ShapeElement;
            if (shape == null) return;
            BinaryLinkShape connector = shape as BinaryLinkShape;
            if (connector != null)
            {
                writer.WriteAttributeString("edgePoints", "[" + string.Join("; ", connector.EdgePoints) + "]");
                // This stub writes NotFixed for both ends whatever the connector holds, whereas
                // the SDK writes the connector's own FixedFrom and FixedTo values here.
                writer.WriteAttributeString("fixedFrom", "NotFixed");
                writer.WriteAttributeString("fixedTo", "NotFixed");
                return;
            }
            writer.WriteAttributeString("absoluteBounds", shape.AbsoluteBounds.ToString());
            NodeShape node = shape as NodeShape;
            if (node != null && !(node is Diagram) && (!node.IsExpanded || context.WriteOptionalPropertiesWithDefaultValue)) writer.WriteAttributeString("isExpanded", XmlConvert.ToString(node.IsExpanded));
            Compartment compartment = shape as Compartment;
            if (compartment != null) writer.WriteAttributeString("name", compartment.Name);
        }

        internal static void WriteElements(SerializationContext context, ModelElement element, XmlWriter writer)
        {
            ShapeElement shape = element as ShapeElement;
            if (shape == null) return;
            WriteMoniker(context, shape.ModelElement, writer, shape, PresentationViewsSubject.DomainClassId);
            BinaryLinkShape connector = shape as BinaryLinkShape;
            if (connector != null && connector.FromShape != null && connector.ToShape != null)
            {
                writer.WriteStartElement("nodes");
                WriteMoniker(context, connector.FromShape, writer, connector, LinkConnectsFromNode.DomainClassId);
                WriteMoniker(context, connector.ToShape, writer, connector, LinkConnectsToNode.DomainClassId);
                writer.WriteEndElement();
            }
            var children = shape.NestedChildShapes.OrderBy(s => s is BinaryLinkShape)
                .Select(s => new { Shape = s, Serializer = context.Directory.GetSerializer(s.GetDomainClass().Id) }).Where(c => c.Serializer != null).ToList();
            if (children.Count == 0) return;
            writer.WriteStartElement("nestedChildShapes");
            foreach (var child in children)
            {
                if (context.Result.Failed) break;
                child.Serializer.Write(context, child.Shape, writer, null);
            }
            writer.WriteEndElement();
        }

        /// <summary>Writes the moniker of <paramref name="target"/> through its serializer, when its class has monikers.</summary>
        private static void WriteMoniker(SerializationContext context, ModelElement target, XmlWriter writer, ModelElement source, Guid relationshipId)
        {
            DomainClassXmlSerializer serializer = target == null ? null : context.Directory.GetSerializer(target.GetDomainClass().Id);
            if (serializer == null || string.IsNullOrEmpty(serializer.MonikerTagName)) return;
            DomainRelationshipXmlSerializer relationshipSerializer = context.Directory.GetSerializer(relationshipId) as DomainRelationshipXmlSerializer ?? new CoreRelationshipSerializer();
            serializer.WriteMoniker(context, target, writer, source, relationshipSerializer);
        }

        private static readonly Guid PresentationElementClassId = new Guid("75873186-19e1-4f2e-a5f1-ddc7b442eedf");
        private static readonly Guid ShapeElementClassId = new Guid("ed92cc15-d3f9-4c2a-aeea-a66b7f30f519");
        private static readonly Guid NodeShapeClassId = new Guid("e462142b-5ac1-4ea1-bacb-be567fb952fc");

        /// <summary>The serializer of the first loaded domain class (matching <paramref name="classFilter"/>) whose serializer matches <paramref name="serializerFilter"/>.</summary>
        private static DomainClassXmlSerializer FindSerializer(SerializationContext context, Partition partition, Func<DomainClassInfo, bool> classFilter, Func<DomainClassXmlSerializer, bool> serializerFilter)
        {
            return partition.DomainDataDirectory.DomainClasses.Where(classFilter).Select(c => context.Directory.GetSerializer(c.Id)).FirstOrDefault(s => s != null && serializerFilter(s));
        }

        private static void Warn(SerializationContext context, XmlReader reader, string message)
        {
            SerializationUtilities.AddMessage(context, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
        }
    }
}
