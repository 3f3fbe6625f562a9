// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The model explorer tool window of a designer, a real Shell tool window pane. <see cref="Show"/> fills its tree
    /// (<see cref="CreateTreeContainer"/>) from the active document and shows its frame; it is the selection
    /// container of the elements selected in the tree.
    /// </summary>
    public abstract class ModelExplorerToolWindow : Microsoft.VisualStudio.Shell.ToolWindowPane, ISelectionContainer
    {
        private readonly IServiceProvider serviceProvider;
        private readonly List<object> selection = new List<object>();
        private ModelExplorerTreeContainer treeContainer;

        /// <summary>Initializes the window for a package.</summary>
        protected ModelExplorerToolWindow(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            this.serviceProvider = serviceProvider;
            this.Caption = this.WindowTitle;
        }

        /// <summary>The first element selected in the tree, or null.</summary>
        protected object PrimarySelection { get { return this.selection.FirstOrDefault(); } }

        /// <summary>The environment's help service (null when it serves none).</summary>
        protected IHelpService SelectionHelpService
        {
            get { return this.serviceProvider == null ? null : this.serviceProvider.GetService(typeof(IHelpService)) as IHelpService; }
        }

        /// <summary>Fills the tree from the active document and shows the window.</summary>
        public void Show()
        {
            this.RefreshTree();
            IVsWindowFrame frame = this.WindowFrame ?? this.Frame as IVsWindowFrame;
            if (frame != null) Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(frame.Show());
        }

        /// <summary>The elements selected in the tree.</summary>
        public ICollection GetSelectedComponents() { return this.selection.ToList(); }

        /// <summary>The index of the window's icon in <see cref="BitmapResource"/>.</summary>
        protected virtual int BitmapIndex { get { return 0; } }

        /// <summary>The package resource id of the window's icon strip.</summary>
        protected virtual int BitmapResource { get { return 0; } }

        /// <summary>Makes the tree the window shows.</summary>
        protected virtual ModelExplorerTreeContainer CreateTreeContainer() { return null; }

        /// <summary>Called after the selection in the tree changed.</summary>
        protected virtual void OnSelectionChanged(EventArgs e) { }

        /// <summary>The title of the window.</summary>
        public virtual string WindowTitle { get { return "Model Explorer"; } }

        /// <summary>The window's frame, made by the environment when the package created the window.</summary>
        internal IVsWindowFrame WindowFrame { get; set; }

        /// <summary>The tree of the window.</summary>
        internal ModelExplorerTreeContainer TreeContainer
        {
            get
            {
                if (this.treeContainer == null) this.treeContainer = this.CreateTreeContainer();
                return this.treeContainer;
            }
        }

        /// <summary>Rebuilds the tree from the store of the active document.</summary>
        internal void RefreshTree()
        {
            ModelingDocData docData = new MonitorSelectionService(this.serviceProvider).CurrentDocument as ModelingDocData;
            if (this.TreeContainer != null) this.TreeContainer.Refresh(docData == null ? null : docData.Store);
            this.selection.RemoveAll(o => o is ModelElement && ((ModelElement)o).IsDeleted);
        }

        /// <summary>Selects the objects in the tree (as a click would) and tells the environment.</summary>
        internal void SelectObjects(ICollection objects)
        {
            this.selection.Clear();
            if (objects != null) this.selection.AddRange(objects.Cast<object>());
            this.OnSelectionChanged(EventArgs.Empty);
            ITrackSelection trackSelection = this.serviceProvider == null ? null : this.serviceProvider.GetService(typeof(STrackSelection)) as ITrackSelection;
            if (trackSelection != null) trackSelection.OnSelectChange(this);
        }

        int ISelectionContainer.CountObjects(uint dwFlags, out uint pc)
        {
            pc = (uint)this.selection.Count;
            return VSConstants.S_OK;
        }

        int ISelectionContainer.GetObjects(uint dwFlags, uint cObjects, object[] apUnkObjects)
        {
            for (int i = 0; i < cObjects && i < this.selection.Count; i++) apUnkObjects[i] = this.selection[i];
            return VSConstants.S_OK;
        }

        int ISelectionContainer.SelectObjects(uint cSelect, object[] apUnkSelect, uint dwFlags)
        {
            this.SelectObjects(apUnkSelect == null ? null : apUnkSelect.Take((int)cSelect).ToList());
            return VSConstants.S_OK;
        }
    }
}
