// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A view of a diagram in a designer window, with the toolbox the host supplies.</summary>
    public class DiagramView
    {
        /// <summary>Creates the view of <paramref name="diagram"/> and makes it the diagram's active view.</summary>
        internal DiagramView(Diagram diagram, IToolboxService toolbox)
        {
            if (diagram == null) throw new ArgumentNullException("diagram");
            this.Diagram = diagram;
            this.Toolbox = toolbox;
            this.DiagramClientView = new DiagramClientView();
            diagram.ActiveDiagramView = this;
        }

        internal Diagram Diagram { get; }

        internal DiagramClientView DiagramClientView { get; }

        /// <summary>The host's toolbox service.</summary>
        public IToolboxService Toolbox { get; }

        /// <summary>True when the selected toolbox item carries a filter attribute with this filter string.</summary>
        public bool SelectedToolboxItemSupportsFilterString(string filterString)
        {
            ToolboxItem item = this.Toolbox == null ? null : this.Toolbox.GetSelectedToolboxItem();
            if (item == null || item.Filter == null) return false;
            foreach (object filter in item.Filter)
            {
                ToolboxItemFilterAttribute attribute = filter as ToolboxItemFilterAttribute;
                if (attribute != null && string.Equals(attribute.FilterString, filterString, StringComparison.Ordinal)) return true;
            }
            return false;
        }
    }
}
