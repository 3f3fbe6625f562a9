// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Fills a model explorer's tree while an embedding walk visits the model: an element becomes a node under the
    /// element that embeds it; a role that holds many elements gets a folder node named by the role's property
    /// (for example "Types"), a single-element role puts the element right under its parent.
    /// </summary>
    public class ExplorerElementVisitor : IElementVisitor
    {
        private readonly ModelExplorerTreeContainer treeContainer;

        /// <summary>Initializes the visitor for a tree.</summary>
        public ExplorerElementVisitor(ModelExplorerTreeContainer treeContainer)
        {
            if (treeContainer == null) throw new ArgumentNullException("treeContainer");
            this.treeContainer = treeContainer;
        }

        void IElementVisitor.StartTraverse(ElementWalker walker) { }

        void IElementVisitor.EndTraverse(ElementWalker walker) { }

        bool IElementVisitor.Visit(ElementWalker walker, ModelElement element)
        {
            if (!(element is ElementLink)) this.Add(element);
            return true;
        }

        /// <summary>Adds the node of an element, after the node of the element that embeds it.</summary>
        private void Add(ModelElement element)
        {
            if (this.treeContainer.FindNode(element) != null) return;
            foreach (var entry in element.LinksByRole)
            {
                foreach (ElementLink link in entry.Value)
                {
                    DomainRoleInfo role = link.DomainRelationshipInfo.FindRole(entry.Key);
                    if (role == null || !role.IsEmbedded) continue;
                    DomainRoleInfo parentRole = role.OppositeDomainRole;
                    ModelElement parent = link.GetRolePlayer(parentRole);
                    if (parent == null) continue;
                    this.Add(parent);
                    string folder = null;
                    if (parentRole.IsMany)
                    {
                        PropertyInfo property = parent.GetType().GetProperty(parentRole.PropertyName ?? string.Empty);
                        folder = DomainObjectInfo.GetDisplayName(property, parentRole.PropertyName ?? parentRole.Name);
                    }
                    this.treeContainer.AddNode(element, parent, folder);
                    return;
                }
            }
            this.treeContainer.AddNode(element, null, null);
        }

        /// <summary>The text of an element in the explorer (and its name in the stand-in IDE): its Name, else its class's display name.</summary>
        internal static string GetText(ModelElement element)
        {
            DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
            string text = name == null ? null : name.GetValue(element) as string;
            return string.IsNullOrEmpty(text) ? element.GetDomainClass().DisplayName : text;
        }
    }
}
