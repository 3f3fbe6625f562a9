// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The tree of a model explorer: <see cref="Refresh"/> walks each root element of <see cref="FindRootElements"/>
    /// along embedding relationships with the visitor of <see cref="CreateElementVisitor"/>, which puts every element
    /// under its parent, grouped by the parent's role (a folder node such as "Types" for a role with many elements).
    /// The nodes are Windows Forms tree nodes whose Tag is the element (null for a folder).
    /// </summary>
    public abstract class ModelExplorerTreeContainer
    {
        private readonly List<TreeNode> rootNodes = new List<TreeNode>();
        private readonly Dictionary<ModelElement, TreeNode> nodes = new Dictionary<ModelElement, TreeNode>();

        /// <summary>Initializes the tree for a tool window.</summary>
        protected ModelExplorerTreeContainer(IServiceProvider serviceProvider)
        {
        }

        /// <summary>The id of the explorer's context menu in the package's command table.</summary>
        protected virtual CommandID ContextMenuCommandId { get { return null; } }

        /// <summary>Makes the visitor that fills the tree.</summary>
        protected virtual IElementVisitor CreateElementVisitor() { return new ExplorerElementVisitor(this); }

        /// <summary>The elements shown at the top of the tree.</summary>
        protected virtual IList FindRootElements(Store store) { return store.ElementDirectory.FindElements(this.RootElementDomainClassId); }

        /// <summary>The domain class whose elements are the roots of the tree.</summary>
        protected virtual Guid RootElementDomainClassId { get { return Guid.Empty; } }

        internal CommandID ContextMenu { get { return this.ContextMenuCommandId; } }

        /// <summary>The top nodes of the tree.</summary>
        internal IList<TreeNode> RootNodes { get { return this.rootNodes; } }

        /// <summary>Builds the tree of the model in <paramref name="store"/> (an empty tree for none).</summary>
        internal void Refresh(Store store)
        {
            this.rootNodes.Clear();
            this.nodes.Clear();
            if (store == null) return;
            IElementVisitor visitor = this.CreateElementVisitor();
            foreach (ModelElement root in this.FindRootElements(store))
            {
                if (!this.nodes.ContainsKey(root)) new DepthFirstElementWalker(visitor, new EmbeddingVisitorFilter(), true).DoTraverse(root);
            }
        }

        /// <summary>The node of an element, or null.</summary>
        internal TreeNode FindNode(ModelElement element)
        {
            TreeNode node;
            return element != null && this.nodes.TryGetValue(element, out node) ? node : null;
        }

        /// <summary>Adds a node for <paramref name="element"/>: at the top, or under its parent's node (in a folder named <paramref name="folder"/> when given).</summary>
        internal TreeNode AddNode(ModelElement element, ModelElement parent, string folder)
        {
            TreeNode node = this.FindNode(element);
            if (node != null) return node;
            node = new TreeNode(ExplorerElementVisitor.GetText(element)) { Tag = element };
            this.nodes[element] = node;
            TreeNode parentNode = this.FindNode(parent);
            if (parentNode == null)
            {
                this.rootNodes.Add(node);
                return node;
            }
            if (folder != null)
            {
                TreeNode folderNode = null;
                foreach (TreeNode child in parentNode.Nodes)
                {
                    if (child.Tag == null && child.Text == folder) folderNode = child;
                }
                if (folderNode == null) parentNode.Nodes.Add(folderNode = new TreeNode(folder));
                parentNode = folderNode;
            }
            parentNode.Nodes.Add(node);
            return node;
        }
    }
}
