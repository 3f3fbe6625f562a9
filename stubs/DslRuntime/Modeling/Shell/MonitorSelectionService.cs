// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Reads the environment's current document, window and selection from its selection monitor
    /// (<see cref="IVsMonitorSelection"/>, served as SVsShellMonitorSelection).
    /// </summary>
    public class MonitorSelectionService
    {
        private readonly IServiceProvider serviceProvider;

        internal MonitorSelectionService(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>The document data of the active document window, or null.</summary>
        public object CurrentDocument { get { return GetFrameProperty(VSConstants.VSSELELEMID.SEID_DocumentFrame, __VSFPROPID.VSFPROPID_DocData); } }

        /// <summary>The document view of the active document window, or null.</summary>
        public object CurrentDocumentView { get { return GetFrameProperty(VSConstants.VSSELELEMID.SEID_DocumentFrame, __VSFPROPID.VSFPROPID_DocView); } }

        /// <summary>The selection container of the active window, or null.</summary>
        internal ISelectionContainer CurrentSelectionContainer
        {
            get
            {
                IVsMonitorSelection monitor = this.Monitor;
                if (monitor == null) return null;
                IntPtr hierarchy, container;
                uint itemId;
                IVsMultiItemSelect multiSelect;
                if (monitor.GetCurrentSelection(out hierarchy, out itemId, out multiSelect, out container) != VSConstants.S_OK) return null;
                if (hierarchy != IntPtr.Zero) Marshal.Release(hierarchy);
                if (container == IntPtr.Zero) return null;
                try { return Marshal.GetObjectForIUnknown(container) as ISelectionContainer; }
                finally { Marshal.Release(container); }
            }
        }

        private IVsMonitorSelection Monitor
        {
            get { return this.serviceProvider == null ? null : this.serviceProvider.GetService(typeof(SVsShellMonitorSelection)) as IVsMonitorSelection; }
        }

        private object GetFrameProperty(VSConstants.VSSELELEMID element, __VSFPROPID property)
        {
            IVsMonitorSelection monitor = this.Monitor;
            object value;
            if (monitor == null || monitor.GetCurrentElementValue((uint)element, out value) != VSConstants.S_OK) return null;
            IVsWindowFrame frame = value as IVsWindowFrame;
            object result;
            if (frame == null || frame.GetProperty((int)property, out result) != VSConstants.S_OK) return null;
            return result;
        }
    }
}
