// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling), written from this project's callers:
// element groups and their prototypes (toolbox items, copy and paste), and the merge of a prototype into a target.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>A prototype element: its domain class and property values.</summary>
    public class ProtoElementBase
    {
        internal ProtoElementBase(Guid domainClassId, Guid id, IList<PropertyAssignment> properties)
        {
            this.DomainClassId = domainClassId;
            this.Id = id;
            this.Properties = properties;
        }

        public Guid DomainClassId { get; }
        /// <summary>The id of the element the prototype was taken from.</summary>
        internal Guid Id { get; }
        internal IList<PropertyAssignment> Properties { get; }
    }

    /// <summary>A prototype link between two prototype elements.</summary>
    internal sealed class ProtoLink : ProtoElementBase
    {
        internal ProtoLink(Guid domainClassId, Guid id, IList<PropertyAssignment> properties, Guid sourceRoleId, Guid sourceId, Guid targetRoleId, Guid targetId)
            : base(domainClassId, id, properties)
        {
            this.SourceRoleId = sourceRoleId;
            this.SourceId = sourceId;
            this.TargetRoleId = targetRoleId;
            this.TargetId = targetId;
        }

        internal Guid SourceRoleId { get; }
        internal Guid SourceId { get; }
        internal Guid TargetRoleId { get; }
        internal Guid TargetId { get; }
    }

    /// <summary>A store-independent copy of an element group, from which new elements are made.</summary>
    public class ElementGroupPrototype
    {
        internal ElementGroupPrototype(IList<ProtoElementBase> rootProtoElements, IList<ProtoElementBase> protoElements, IList<ProtoLink> protoLinks)
        {
            this.RootProtoElements = rootProtoElements;
            this.ProtoElements = protoElements;
            this.ProtoLinks = protoLinks;
        }

        internal IList<ProtoElementBase> RootProtoElements { get; }
        internal IList<ProtoElementBase> ProtoElements { get; }
        internal IList<ProtoLink> ProtoLinks { get; }
    }

    /// <summary>A set of elements (roots and what they embed) and the links among them.</summary>
    public class ElementGroup
    {
        private readonly List<ModelElement> rootElements = new List<ModelElement>();
        private readonly List<ModelElement> elements = new List<ModelElement>();
        private readonly Dictionary<Guid, ModelElement> byPrototypeId = new Dictionary<Guid, ModelElement>();

        public ElementGroup(Partition partition)
        {
            if (partition == null) throw new ArgumentNullException("partition");
        }

        internal IList<ModelElement> RootElements { get { return this.rootElements; } }
        internal IList<ModelElement> Elements { get { return this.elements; } }

        /// <summary>Adds <paramref name="rootElement"/> as a root, and with <paramref name="addEmbeddedElements"/> everything it embeds.</summary>
        public void AddGraph(ModelElement rootElement, bool addEmbeddedElements)
        {
            if (rootElement == null) throw new ArgumentNullException("rootElement");
            if (!this.rootElements.Contains(rootElement)) this.rootElements.Add(rootElement);
            this.AddElement(rootElement, addEmbeddedElements);
        }

        internal void Add(ModelElement element)
        {
            if (!this.elements.Contains(element)) this.elements.Add(element);
        }

        private void AddElement(ModelElement element, bool addEmbeddedElements)
        {
            if (this.elements.Contains(element)) return;
            this.elements.Add(element);
            if (!addEmbeddedElements) return;
            foreach (KeyValuePair<Guid, List<ElementLink>> entry in element.LinksByRole.ToList())
            {
                foreach (ElementLink link in entry.Value)
                {
                    DomainRoleInfo role = link.DomainRelationshipInfo.FindRole(entry.Key);
                    if (role == null || !role.IsEmbedding) continue;
                    ModelElement child = link.GetRolePlayer(role.OppositeDomainRole);
                    if (child == null) continue;
                    this.AddElement(link, false);
                    this.AddElement(child, true);
                }
            }
        }

        /// <summary>Takes a prototype of the group: each element's class and non-calculated property values, and the links whose ends are both in the group.</summary>
        public ElementGroupPrototype CreatePrototype()
        {
            List<ProtoElementBase> protos = new List<ProtoElementBase>();
            List<ProtoLink> links = new List<ProtoLink>();
            HashSet<ModelElement> members = new HashSet<ModelElement>(this.elements);
            foreach (ModelElement element in this.elements)
            {
                List<PropertyAssignment> values = element.GetDomainClass().AllDomainProperties
                    .Where(p => !p.IsCalculated)
                    .Select(p => new PropertyAssignment(p.Id, p.GetValue(element)))
                    .ToList();
                ElementLink link = element as ElementLink;
                if (link == null)
                {
                    protos.Add(new ProtoElementBase(element.GetDomainClass().Id, element.Id, values));
                    continue;
                }
                DomainRoleInfo source = link.DomainRelationshipInfo.SourceRole, target = link.DomainRelationshipInfo.TargetRole;
                ModelElement sourcePlayer = link.GetRolePlayer(source), targetPlayer = link.GetRolePlayer(target);
                if (members.Contains(sourcePlayer) && members.Contains(targetPlayer))
                {
                    links.Add(new ProtoLink(link.GetDomainClass().Id, link.Id, values, source.Id, sourcePlayer.Id, target.Id, targetPlayer.Id));
                }
            }
            List<ProtoElementBase> roots = protos.Where(p => this.rootElements.Any(r => r.Id == p.Id)).ToList();
            return new ElementGroupPrototype(roots, protos, links);
        }

        /// <summary>Makes new elements (with new ids) in <paramref name="partition"/> from a prototype; the group holds them.</summary>
        internal static ElementGroup Instantiate(Partition partition, ElementGroupPrototype prototype)
        {
            ElementGroup group = new ElementGroup(partition);
            DomainDataDirectory directory = partition.DomainDataDirectory;
            foreach (ProtoElementBase proto in prototype.ProtoElements)
            {
                ModelElement element = partition.Store.CreateElement(partition, directory.GetDomainClass(proto.DomainClassId), proto.Properties.ToArray());
                group.byPrototypeId[proto.Id] = element;
                group.elements.Add(element);
                if (prototype.RootProtoElements.Contains(proto)) group.rootElements.Add(element);
            }
            foreach (ProtoLink proto in prototype.ProtoLinks)
            {
                ElementLink link = partition.Store.CreateLink(partition, (DomainRelationshipInfo)directory.GetDomainClass(proto.DomainClassId),
                    new[] { new RoleAssignment(proto.SourceRoleId, group.byPrototypeId[proto.SourceId]), new RoleAssignment(proto.TargetRoleId, group.byPrototypeId[proto.TargetId]) },
                    proto.Properties.ToArray());
                group.elements.Add(link);
            }
            return group;
        }
    }

    /// <summary>Merges prototypes into target elements and copies elements into prototypes, as the designer's toolbox, compartment and clipboard commands do.</summary>
    internal static class ElementOperations
    {
        /// <summary>True when <paramref name="target"/> accepts every root of the prototype.</summary>
        internal static bool CanMerge(ModelElement target, ElementGroupPrototype prototype)
        {
            // A prototype copied from another designer's store (classes this store has not loaded) is not mergeable here.
            return target != null && prototype != null && prototype.RootProtoElements.Count > 0
                && prototype.RootProtoElements.Concat(prototype.ProtoElements).All(p => target.Store.DomainDataDirectory.Find(p.DomainClassId) is DomainClassInfo)
                && prototype.RootProtoElements.All(root => target.CallCanMerge(root, prototype));
        }

        /// <summary>Creates the prototype's elements, lets <paramref name="target"/> relate each root, and names unnamed or clashing roots uniquely; returns the new roots.</summary>
        internal static IList<ModelElement> Merge(ModelElement target, ElementGroupPrototype prototype)
        {
            if (!CanMerge(target, prototype)) throw new InvalidOperationException("The element cannot accept these elements.");
            ElementGroup group = ElementGroup.Instantiate(target.Partition, prototype);
            foreach (ModelElement root in group.RootElements) target.CallMergeRelate(root, group);
            foreach (ModelElement element in group.Elements)
            {
                DomainPropertyInfo name = element is ElementLink ? null : element.GetDomainClass().NameDomainProperty;
                if (name == null) continue;
                string value = name.GetValue(element) as string;
                if (string.IsNullOrEmpty(value) || DomainClassInfo.GetSiblings(element).Any(s => s.GetDomainClass().NameDomainProperty != null && Equals(s.GetDomainClass().NameDomainProperty.GetValue(s), value)))
                {
                    DomainClassInfo.SetUniqueName(element);
                }
            }
            return group.RootElements;
        }

        /// <summary>The prototype of the copy closure of <paramref name="elements"/>, as the domain models define it.</summary>
        internal static ElementGroupPrototype Copy(ICollection<ModelElement> elements)
        {
            ModelElement first = elements.First();
            ElementGroup group = new ElementGroup(first.Partition);
            foreach (ModelElement root in elements)
            {
                IElementVisitorFilter filter = root.GetDomainClass().DomainModel.Model.GetClosureFilter(ClosureType.CopyClosure, elements);
                CollectingVisitor visitor = new CollectingVisitor();
                new DepthFirstElementWalker(visitor, filter, true).DoTraverse(root);
                group.AddGraph(root, false);
                foreach (ModelElement element in visitor.Elements) group.Add(element);
            }
            return group.CreatePrototype();
        }

        private sealed class CollectingVisitor : IElementVisitor
        {
            internal readonly List<ModelElement> Elements = new List<ModelElement>();
            public void StartTraverse(ElementWalker walker) { }
            public void EndTraverse(ElementWalker walker) { }
            public bool Visit(ElementWalker walker, ModelElement element) { this.Elements.Add(element); return true; }
        }
    }
}
