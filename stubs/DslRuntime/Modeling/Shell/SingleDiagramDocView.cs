// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// A designer view that shows one diagram. <see cref="LoadView"/> runs when the document data has loaded and
    /// picks the diagram; the view's context menu is <see cref="ContextMenuId"/>, its toolbox tab
    /// <see cref="DefaultToolboxTabName"/>.
    /// </summary>
    public abstract class SingleDiagramDocView : ModelingDocView
    {
        /// <summary>Initializes the view of the document data.</summary>
        protected SingleDiagramDocView(ModelingDocData docData, IServiceProvider serviceProvider)
            : base(docData, serviceProvider)
        {
        }

        private Diagram diagram;

        /// <summary>The diagram the view shows; setting it makes the diagram's view, with the environment's toolbox.</summary>
        public Diagram Diagram
        {
            get { return this.diagram; }
            set
            {
                this.diagram = value;
                if (value != null) new DiagramView(value, this.ServiceProvider == null ? null : this.ServiceProvider.GetService(typeof(System.Drawing.Design.IToolboxService)) as System.Drawing.Design.IToolboxService);
            }
        }

        /// <summary>The diagram the view shows.</summary>
        public Diagram CurrentDiagram { get { return this.Diagram; } }

        /// <summary>The id of the view's context menu in the package's command table.</summary>
        protected virtual CommandID ContextMenuId { get { return null; } }

        /// <summary>The name of the toolbox tab of the designer.</summary>
        protected virtual string DefaultToolboxTabName { get { return string.Empty; } }

        /// <summary>How many items the designer's toolbox tab holds.</summary>
        protected virtual int DefaultToolboxTabToolboxItemsCount { get { return 0; } }

        /// <summary>Loads the view from its document data; designers pick their diagram here.</summary>
        protected virtual bool LoadView() { return true; }

        /// <summary>Called after the selection changed.</summary>
        protected virtual void OnSelectionChanged(EventArgs e) { }

        internal CommandID ContextMenu { get { return this.ContextMenuId; } }
        internal string ToolboxTabName { get { return this.DefaultToolboxTabName; } }

        internal override void Load()
        {
            this.LoadView();
        }

        internal override void OnSelectionChangedCore(EventArgs e)
        {
            this.OnSelectionChanged(e);
        }
    }
}
