// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Keeps a designer's subordinate file (the .diagram beside the model) in step with its model file: as a child
    /// item of the model's project item, renamed with it, and locked in the running document table while the model
    /// is open.
    /// </summary>
    public static class SubordinateFileHelper
    {
        /// <summary>Subscribes the document data to the running document table's events; returns the cookie.</summary>
        public static uint AdviseRunningDocumentTableEvents(IServiceProvider serviceProvider, ModelingDocData docData)
        {
            IVsRunningDocumentTable table = RunningDocumentTable(serviceProvider);
            IVsRunningDocTableEvents events = docData as IVsRunningDocTableEvents;
            uint cookie = 0;
            if (table != null && events != null) Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(table.AdviseRunningDocTableEvents(events, out cookie));
            return cookie;
        }

        /// <summary>Ends a subscription made by <see cref="AdviseRunningDocumentTableEvents"/>.</summary>
        public static void UnadviseRunningDocumentTableEvents(IServiceProvider serviceProvider, uint cookie)
        {
            IVsRunningDocumentTable table = RunningDocumentTable(serviceProvider);
            if (table != null && cookie != 0) table.UnadviseRunningDocTableEvents(cookie);
        }

        /// <summary>The first child item of <paramref name="parentItemId"/> whose name ends with <paramref name="childExtension"/>, or VSITEMID_NIL.</summary>
        public static uint GetChildProjectItemId(IVsHierarchy hierarchy, uint parentItemId, string childExtension)
        {
            if (hierarchy == null) return VSConstants.VSITEMID_NIL;
            object value;
            if (hierarchy.GetProperty(parentItemId, (int)__VSHPROPID.VSHPROPID_FirstChild, out value) != VSConstants.S_OK) return VSConstants.VSITEMID_NIL;
            for (uint child = ToItemId(value); child != VSConstants.VSITEMID_NIL; child = hierarchy.GetProperty(child, (int)__VSHPROPID.VSHPROPID_NextSibling, out value) == VSConstants.S_OK ? ToItemId(value) : VSConstants.VSITEMID_NIL)
            {
                string name;
                if (hierarchy.GetCanonicalName(child, out name) == VSConstants.S_OK && name != null && name.EndsWith(childExtension, StringComparison.OrdinalIgnoreCase)) return child;
            }
            return VSConstants.VSITEMID_NIL;
        }

        /// <summary>Renames the child item to <paramref name="childFileName"/> when it has another name.</summary>
        public static void EnsureChildFileName(IServiceProvider serviceProvider, IVsHierarchy hierarchy, uint childItemId, string childFileName)
        {
            string current;
            if (hierarchy == null || childItemId == VSConstants.VSITEMID_NIL || hierarchy.GetCanonicalName(childItemId, out current) != VSConstants.S_OK) return;
            if (string.Equals(current, childFileName, StringComparison.OrdinalIgnoreCase)) return;
            Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(hierarchy.SetProperty(childItemId, (int)__VSHPROPID.VSHPROPID_EditLabel, Path.GetFileName(childFileName)));
        }

        /// <summary>Adds <paramref name="childFileName"/> as a child item of <paramref name="parentItemId"/> when it is not one yet.</summary>
        public static void EnsureChildProjectItem(IVsHierarchy hierarchy, uint parentItemId, string childFileName)
        {
            if (hierarchy == null || GetChildProjectItemId(hierarchy, parentItemId, Path.GetFileName(childFileName)) != VSConstants.VSITEMID_NIL) return;
            object extObject;
            if (hierarchy.GetProperty(parentItemId, (int)__VSHPROPID.VSHPROPID_ExtObject, out extObject) != VSConstants.S_OK) return;
            EnvDTE.ProjectItem parentItem = extObject as EnvDTE.ProjectItem;
            if (parentItem != null) parentItem.ProjectItems.AddFromFile(childFileName);
        }

        /// <summary>Registers the subordinate file in the running document table, locked while the parent document is open; null when that fails.</summary>
        public static SubordinateDocumentLockHolder LockSubordinateDocument(IServiceProvider serviceProvider, DocData parentDocData, string childFileName, uint childItemId)
        {
            IVsRunningDocumentTable table = RunningDocumentTable(serviceProvider);
            if (table == null || string.IsNullOrEmpty(childFileName)) return null;
            ModelingDocData parent = parentDocData as ModelingDocData;
            SubordinateDocData child = new SubordinateDocData();
            IntPtr unknown = Marshal.GetIUnknownForObject(child);
            try
            {
                uint cookie;
                if (table.RegisterAndLockDocument((uint)_VSRDTFLAGS.RDT_EditLock, childFileName, parent == null ? null : parent.HierarchyOfDocument, childItemId, unknown, out cookie) != VSConstants.S_OK) return null;
                child.Cookie = cookie;
            }
            finally
            {
                Marshal.Release(unknown);
            }
            return new SubordinateDocumentLockHolder(table, child);
        }

        /// <summary>As the other overload, with the child's file name read from the parent's project.</summary>
        public static SubordinateDocumentLockHolder LockSubordinateDocument(IServiceProvider serviceProvider, DocData parentDocData, uint childItemId)
        {
            ModelingDocData parent = parentDocData as ModelingDocData;
            string childFileName;
            if (parent == null || parent.HierarchyOfDocument == null || parent.HierarchyOfDocument.GetCanonicalName(childItemId, out childFileName) != VSConstants.S_OK) return null;
            return LockSubordinateDocument(serviceProvider, parentDocData, childFileName, childItemId);
        }

        private static IVsRunningDocumentTable RunningDocumentTable(IServiceProvider serviceProvider)
        {
            return serviceProvider == null ? null : serviceProvider.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
        }

        private static uint ToItemId(object value)
        {
            if (value is int) return unchecked((uint)(int)value);
            if (value is uint) return (uint)value;
            return VSConstants.VSITEMID_NIL;
        }

        /// <summary>The document data that stands for a locked subordinate file in the running document table.</summary>
        private sealed class SubordinateDocData : DocData
        {
        }
    }
}
