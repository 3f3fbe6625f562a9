// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The editor factory of a designer: the environment calls <see cref="IVsEditorFactory.CreateEditorInstance"/>
    /// for a file, which makes the document data (<see cref="CreateDocData"/>) unless the environment already has it,
    /// and the designer view (<see cref="CreateDocView"/>). The environment then loads the document data through
    /// <see cref="IVsPersistDocData.LoadDocData"/>, which loads the views too.
    /// </summary>
    public abstract class ModelingEditorFactory : IVsEditorFactory
    {
        private readonly IServiceProvider serviceProvider;

        /// <summary>Initializes the factory for a package.</summary>
        protected ModelingEditorFactory(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>The package's service provider.</summary>
        protected IServiceProvider ServiceProvider { get { return this.serviceProvider; } }

        /// <summary>Makes the document data for a file.</summary>
        protected virtual ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
        {
            throw new NotSupportedException(this.GetType().Name + " makes no document data.");
        }

        /// <summary>Makes a view of loaded or loading document data.</summary>
        protected virtual ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
        {
            throw new NotSupportedException(this.GetType().Name + " makes no document view.");
        }

        int IVsEditorFactory.CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting, out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
        {
            ppunkDocView = IntPtr.Zero;
            ppunkDocData = IntPtr.Zero;
            pbstrEditorCaption = null;
            pguidCmdUI = this.GetType().GUID;
            pgrfCDW = 0;
            ModelingDocData docData;
            if (punkDocDataExisting != IntPtr.Zero)
            {
                docData = Marshal.GetObjectForIUnknown(punkDocDataExisting) as ModelingDocData;
                if (docData == null) return VSConstants.VS_E_INCOMPATIBLEDOCDATA;
            }
            else
            {
                docData = this.CreateDocData(pszMkDocument, pvHier, itemid);
            }
            ModelingDocView docView = this.CreateDocView(docData, pszPhysicalView, out pbstrEditorCaption);
            ppunkDocView = Marshal.GetIUnknownForObject(docView);
            ppunkDocData = Marshal.GetIUnknownForObject(docData);
            return VSConstants.S_OK;
        }

        int IVsEditorFactory.SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
        {
            return VSConstants.S_OK;
        }

        int IVsEditorFactory.Close()
        {
            return VSConstants.S_OK;
        }

        int IVsEditorFactory.MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
        {
            pbstrPhysicalView = null;
            return rguidLogicalView == VSConstants.LOGVIEWID_Primary || rguidLogicalView == VSConstants.LOGVIEWID_Designer ? VSConstants.S_OK : VSConstants.E_NOTIMPL;
        }
    }
}
