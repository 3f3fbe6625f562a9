// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The document data of a designer: a store with the designer's domain models and the loaded model. The
    /// environment loads it through <see cref="IVsPersistDocData.LoadDocData"/> (a new store, the domain models of
    /// <see cref="GetDomainModels"/>, <see cref="Load"/> inside a serializing transaction, then
    /// <see cref="OnDocumentLoaded"/>, which loads the views) and saves it through
    /// <see cref="IPersistFileFormat.Save"/> (<see cref="CanSave"/>, <see cref="Save"/>, <see cref="OnDocumentSaved"/>).
    /// Load and save messages go to the Error List.
    /// </summary>
    public abstract class ModelingDocData : DocData, IVsPersistDocData, IPersistFileFormat
    {
        /// <summary>The loaded documents by store, so that validation messages find their file.</summary>
        private static readonly Dictionary<Store, ModelingDocData> documents = new Dictionary<Store, ModelingDocData>();

        private readonly IServiceProvider serviceProvider;
        private readonly List<ModelingDocView> views = new List<ModelingDocView>();
        private ErrorListProvider errorList;
        private Store store;
        private ModelElement rootElement;
        private string fileName;
        private IVsHierarchy hierarchy;
        private uint itemId = VSConstants.VSITEMID_NIL;
        private Encoding encoding = new UTF8Encoding(true);
        private bool isLoaded;

        /// <summary>Initializes the document data of the editor factory with that id.</summary>
        protected ModelingDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
        {
            this.serviceProvider = serviceProvider;
            this.EditorFactoryId = editorFactoryId;
        }

        /// <summary>The package's service provider.</summary>
        protected IServiceProvider ServiceProvider { get { return this.serviceProvider; } }

        /// <summary>The store holding the model (created when the document loads).</summary>
        public Store Store { get { return this.store; } }

        /// <summary>The root of the loaded model.</summary>
        public ModelElement RootElement { get { return this.rootElement; } }

        /// <summary>Sets the root of the loaded model.</summary>
        protected void SetRootElement(ModelElement rootElement)
        {
            this.rootElement = rootElement;
        }

        /// <summary>The full path of the document's file.</summary>
        public string FileName { get { return this.fileName; } }

        /// <summary>The project that holds the document, or null when it is opened outside a project.</summary>
        protected IVsHierarchy Hierarchy { get { return this.hierarchy; } }

        /// <summary>The document's item id in <see cref="Hierarchy"/>.</summary>
        protected uint ItemId { get { return this.itemId; } }

        /// <summary>The encoding the document was read with, used to write it (UTF-8 with a byte order mark by default).</summary>
        protected Encoding Encoding { get { return this.encoding; } }

        /// <summary>True once the document has loaded.</summary>
        protected bool IsLoaded { get { return this.isLoaded; } }

        /// <summary>Adds an entry to the document's Error List.</summary>
        protected void AddErrorListItem(ErrorListItem item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (string.IsNullOrEmpty(item.Task.Document)) item.Task.Document = this.fileName;
            this.ErrorList.Tasks.Add(item.Task);
        }

        /// <summary>Holds back Error List refreshes while several entries are added.</summary>
        protected void SuspendErrorListRefresh() { this.ErrorList.SuspendRefresh(); }

        /// <summary>Refreshes the Error List again.</summary>
        protected void ResumeErrorListRefresh() { this.ErrorList.ResumeRefresh(); }

        /// <summary>Keeps the document's own write of a file from being taken for an outside edit; the stand-in IDE watches no files, so there is nothing to suspend.</summary>
        protected void SuspendFileChangeNotification(string fileName) { }

        /// <summary>Ends <see cref="SuspendFileChangeNotification"/> for the file.</summary>
        protected void ResumeFileChangeNotification(string fileName) { }

        /// <summary>Whether the document may be saved; true unless a designer says otherwise.</summary>
        protected virtual bool CanSave(bool allowUserInterface) { return true; }

        /// <summary>Releases the store and the Error List entries.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (this.errorList != null)
            {
                this.errorList.Tasks.Clear();
                this.errorList.Dispose();
                this.errorList = null;
            }
            if (this.store != null)
            {
                lock (documents) documents.Remove(this.store);
                ((IDisposable)this.store).Dispose();
                this.store = null;
            }
        }

        /// <summary>The file types of the Save As dialog.</summary>
        protected virtual string FormatList { get { return string.Empty; } }

        /// <summary>The domain models the store loads.</summary>
        protected virtual IList<Type> GetDomainModels() { return new Type[0]; }

        /// <summary>Reads the file into the store; runs inside a serializing transaction.</summary>
        protected virtual void Load(string fileName, bool isReload) { }

        /// <summary>Called after a successful load; loads the document's views.</summary>
        protected virtual void OnDocumentLoaded(EventArgs e)
        {
            foreach (ModelingDocView view in this.views.ToList()) view.Load();
        }

        /// <summary>Called after a successful reload; loads the document's views again.</summary>
        protected virtual void OnDocumentReloaded(EventArgs e)
        {
            foreach (ModelingDocView view in this.views.ToList()) view.Load();
        }

        /// <summary>Called after a successful save.</summary>
        protected virtual void OnDocumentSaved(EventArgs e) { }

        /// <summary>Called after the document took another file name (Save As, rename).</summary>
        protected virtual void OnFileNameChanged(EventArgs e) { }

        /// <summary>Writes the store to the file.</summary>
        protected virtual void Save(string fileName) { }

        /// <summary>The id of the editor factory that made the document.</summary>
        internal Guid EditorFactoryId { get; }

        /// <summary>The project of the document, for the subordinate file helper.</summary>
        internal IVsHierarchy HierarchyOfDocument { get { return this.hierarchy; } }

        /// <summary>The views of the document.</summary>
        internal IList<ModelingDocView> Views { get { return this.views; } }

        /// <summary>True when a transaction changed the store since the document was loaded or saved.</summary>
        internal bool IsDirty { get; private set; }

        /// <summary>The file of the document whose store is <paramref name="store"/>, or null.</summary>
        internal static string FileNameOf(Store store)
        {
            ModelingDocData docData;
            lock (documents) return store != null && documents.TryGetValue(store, out docData) ? docData.FileName : null;
        }

        /// <summary>The document's provider in the Error List.</summary>
        private ErrorListProvider ErrorList
        {
            get
            {
                if (this.errorList == null) this.errorList = new ErrorListProvider(this.serviceProvider) { ProviderName = this.GetType().Name, ProviderGuid = this.EditorFactoryId };
                return this.errorList;
            }
        }

        /// <summary>Creates the store and loads the file into it; throws when the designer's load fails.</summary>
        private void LoadDocument(string fileName, bool isReload)
        {
            this.fileName = Path.GetFullPath(fileName);
            this.ErrorList.Tasks.Clear();
            if (this.store != null)
            {
                lock (documents) documents.Remove(this.store);
                ((IDisposable)this.store).Dispose();
            }
            this.store = new Store(this.serviceProvider);
            lock (documents) documents[this.store] = this;
            this.store.LoadDomainModels(this.GetDomainModels().ToArray());
            this.store.TransactionManager.TransactionCommitted += (sender, e) => this.IsDirty = true;
            this.encoding = ReadEncoding(this.fileName);
            using (Transaction transaction = this.store.TransactionManager.BeginTransaction("Load " + Path.GetFileName(this.fileName), true))
            {
                this.Load(this.fileName, isReload);
                transaction.Commit();
            }
            this.isLoaded = true;
            if (isReload) this.OnDocumentReloaded(EventArgs.Empty);
            else this.OnDocumentLoaded(EventArgs.Empty);
            this.IsDirty = false;
        }

        /// <summary>Asks <see cref="CanSave"/>, writes the file and, when <paramref name="remember"/>, takes its name.</summary>
        private int SaveDocument(string fileName, bool remember)
        {
            fileName = Path.GetFullPath(fileName ?? this.fileName);
            if (!this.CanSave(true)) return VSConstants.OLE_E_PROMPTSAVECANCELLED;
            this.Save(fileName);
            if (remember && !string.Equals(fileName, this.fileName, StringComparison.OrdinalIgnoreCase))
            {
                this.fileName = fileName;
                this.OnFileNameChanged(EventArgs.Empty);
            }
            if (remember) this.IsDirty = false;
            this.OnDocumentSaved(EventArgs.Empty);
            return VSConstants.S_OK;
        }

        /// <summary>The encoding a file was written in: UTF-8 (with a byte order mark) unless its byte order mark says otherwise.</summary>
        private static Encoding ReadEncoding(string fileName)
        {
            if (!File.Exists(fileName)) return new UTF8Encoding(true);
            using (StreamReader reader = new StreamReader(fileName, new UTF8Encoding(true), true))
            {
                reader.Peek();
                return reader.CurrentEncoding is UTF8Encoding ? new UTF8Encoding(true) : reader.CurrentEncoding;
            }
        }

        #region IVsPersistDocData and IPersistFileFormat
        int IVsPersistDocData.GetGuidEditorType(out Guid pClassID) { pClassID = this.EditorFactoryId; return VSConstants.S_OK; }
        int IVsPersistDocData.IsDocDataDirty(out int pfDirty) { pfDirty = this.IsDirty ? 1 : 0; return VSConstants.S_OK; }
        int IVsPersistDocData.SetUntitledDocPath(string pszDocDataPath) { this.fileName = pszDocDataPath; return VSConstants.S_OK; }
        int IVsPersistDocData.LoadDocData(string pszMkDocument) { this.LoadDocument(pszMkDocument, false); return VSConstants.S_OK; }

        int IVsPersistDocData.SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
        {
            pbstrMkDocumentNew = this.fileName;
            pfSaveCanceled = 0;
            if (dwSave != VSSAVEFLAGS.VSSAVE_Save && dwSave != VSSAVEFLAGS.VSSAVE_SilentSave) return VSConstants.E_NOTIMPL;
            int result = this.SaveDocument(this.fileName, true);
            pfSaveCanceled = result == VSConstants.OLE_E_PROMPTSAVECANCELLED ? 1 : 0;
            return pfSaveCanceled == 1 ? VSConstants.S_OK : result;
        }

        int IVsPersistDocData.Close() { this.Dispose(true); return VSConstants.S_OK; }

        int IVsPersistDocData.OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew)
        {
            this.Cookie = docCookie;
            this.hierarchy = pHierNew;
            this.itemId = itemidNew;
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew)
        {
            this.hierarchy = pHierNew;
            this.itemId = itemidNew;
            this.fileName = pszMkDocumentNew;
            this.OnFileNameChanged(EventArgs.Empty);
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.IsDocDataReloadable(out int pfReloadable) { pfReloadable = 1; return VSConstants.S_OK; }
        int IVsPersistDocData.ReloadDocData(uint grfFlags) { this.LoadDocument(this.fileName, true); return VSConstants.S_OK; }
        int IPersistFileFormat.GetClassID(out Guid pClassID) { pClassID = this.EditorFactoryId; return VSConstants.S_OK; }
        int Microsoft.VisualStudio.OLE.Interop.IPersist.GetClassID(out Guid pClassID) { pClassID = this.EditorFactoryId; return VSConstants.S_OK; }
        int IPersistFileFormat.IsDirty(out int pfIsDirty) { pfIsDirty = this.IsDirty ? 1 : 0; return VSConstants.S_OK; }
        int IPersistFileFormat.InitNew(uint nFormatIndex) { return VSConstants.E_NOTIMPL; }
        int IPersistFileFormat.Load(string pszFilename, uint grfMode, int fReadOnly) { this.LoadDocument(pszFilename, this.isLoaded); return VSConstants.S_OK; }
        int IPersistFileFormat.Save(string pszFilename, int fRemember, uint nFormatIndex) { return this.SaveDocument(pszFilename, fRemember != 0 || pszFilename == null); }
        int IPersistFileFormat.SaveCompleted(string pszFilename) { return VSConstants.S_OK; }
        int IPersistFileFormat.GetCurFile(out string ppszFilename, out uint pnFormatIndex) { ppszFilename = this.fileName; pnFormatIndex = 0; return VSConstants.S_OK; }
        int IPersistFileFormat.GetFormatList(out string ppszFormatList) { ppszFormatList = this.FormatList; return VSConstants.S_OK; }
        #endregion
    }
}
