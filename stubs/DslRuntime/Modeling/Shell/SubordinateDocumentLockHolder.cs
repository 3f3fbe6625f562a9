// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>Holds the running document table's lock on a subordinate file; releasing it unregisters the file.</summary>
    public class SubordinateDocumentLockHolder
    {
        private IVsRunningDocumentTable table;

        internal SubordinateDocumentLockHolder(IVsRunningDocumentTable table, DocData subordinateDocData)
        {
            this.table = table;
            this.SubordinateDocData = subordinateDocData;
        }

        /// <summary>The document data registered for the subordinate file.</summary>
        public DocData SubordinateDocData { get; private set; }

        /// <summary>Releases the lock, which removes the file from the running document table.</summary>
        public void UnregisterSubordinateDocument()
        {
            if (this.table != null && this.SubordinateDocData != null) this.table.UnlockDocument((uint)_VSRDTFLAGS.RDT_EditLock, this.SubordinateDocData.Cookie);
            this.table = null;
            this.SubordinateDocData = null;
        }

        /// <summary>Releases the lock.</summary>
        public void Dispose()
        {
            this.UnregisterSubordinateDocument();
        }
    }
}
