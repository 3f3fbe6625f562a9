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
    /// A view of designer document data. It keeps the view's selection and is the selection container the
    /// environment reads it from: a selection change is reported to the environment's <see cref="ITrackSelection"/>.
    /// </summary>
    public abstract class ModelingDocView : ISelectionContainer
    {
        private readonly IServiceProvider serviceProvider;
        private readonly List<object> selection = new List<object>();

        internal ModelingDocView(ModelingDocData docData, IServiceProvider serviceProvider)
        {
            if (docData == null) throw new ArgumentNullException("docData");
            this.DocData = docData;
            this.serviceProvider = serviceProvider;
            docData.Views.Add(this);
        }

        /// <summary>The document data the view shows.</summary>
        public ModelingDocData DocData { get; }

        /// <summary>The first selected object, or null.</summary>
        protected object PrimarySelection { get { return this.selection.FirstOrDefault(); } }

        /// <summary>The environment's help service, which takes the F1 keywords of the selection (null when it serves none).</summary>
        protected IHelpService SelectionHelpService
        {
            get { return this.serviceProvider == null ? null : this.serviceProvider.GetService(typeof(IHelpService)) as IHelpService; }
        }

        /// <summary>The package's service provider.</summary>
        internal IServiceProvider ServiceProvider { get { return this.serviceProvider; } }

        /// <summary>Loads the view from its loaded document data.</summary>
        internal abstract void Load();

        /// <summary>Called after the selection changed.</summary>
        internal abstract void OnSelectionChangedCore(EventArgs e);

        /// <summary>Selects the objects (as a click would) and tells the environment.</summary>
        internal void SelectObjects(ICollection objects)
        {
            this.selection.Clear();
            if (objects != null) this.selection.AddRange(objects.Cast<object>());
            this.OnSelectionChangedCore(EventArgs.Empty);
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
