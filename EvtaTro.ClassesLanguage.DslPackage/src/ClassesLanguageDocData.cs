using System;
using System.Diagnostics;
using System.IO;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Manages the contents of a .Classes and its associated .Classes.Diagram file.
	/// </summary>
	abstract class ClassesLanguageDocDataBase : ModelingDocData, IVsRunningDocTableEvents
	{
        #region Fields
        /// <summary>
        /// Default subordinate diagram file extension
        /// </summary>
        const string DefaultDiagramExtension = ".diagram";
        /// <summary>
        /// Validation controller.
        /// </summary>
        VsValidationController validationController;
        /// <summary>
        /// Error list observer.
        /// </summary>
        ErrorListObserver errorListObserver;
        /// <summary>
        /// Diagram document lock, holds a subordinate file on disk so it can not move or be deleted.
        /// </summary>
        SubordinateDocumentLockHolder diagramDocumentLockHolder;
        /// <summary>
        /// RDT events cookie
        /// </summary>
        UInt32 eventsCookie;
        /// <summary>
        /// Indicates whether we need to restore a subordinate file on the next RDT event.
        /// </summary>
        bool restoreSubordinateFile;
        #endregion

        #region Constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		/// <param name="editorFactoryId">Editor factory id</param>
		protected ClassesLanguageDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
		#endregion

		#region Properties
        /// <summary>
        /// Gets the name and format string used to identify this document in a message box.
        /// </summary>
        protected override string FormatList
        {
            get
            {
                return ClassesLanguageDomainModel.SingletonResourceManager.GetString("FormatList");
            }
        }

        /// <summary>
        /// Gets the VS validation controller.
        /// </summary>
		public VsValidationController ValidationController
        {
            get
            {
                if (validationController == null)
                {
                    validationController = CreateValidationController();
                    errorListObserver = new ErrorListObserver(ServiceProvider);
                    validationController.AddObserver(errorListObserver);
                }

                return validationController;
            }
        }
		#endregion

		#region Methods
        /// <summary>
        /// Creates the validation controller.
        /// </summary>
        /// <returns>VsValidationController instance.</returns>
        protected virtual VsValidationController CreateValidationController()
        {
            return new VsValidationController(ServiceProvider, typeof(ClassesLanguageExplorerToolWindow));
        }

        /// <summary>
        /// Releases resources held by this instance.
        /// </summary>
        /// <param name="disposing">True if the object is being disposed, false if it is being finalized.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (validationController != null)
                {
                    validationController.ClearMessages();
                    validationController.RemoveObserver(errorListObserver);
                    validationController = null;
                    if (errorListObserver != null)
                    {
                        errorListObserver.Dispose();
                        errorListObserver = null;
                    }
                }
                if (diagramDocumentLockHolder != null)
                {
                    diagramDocumentLockHolder.Dispose();
                    diagramDocumentLockHolder = null;
                }
                if (eventsCookie != 0)
                {
                    SubordinateFileHelper.UnadviseRunningDocumentTableEvents(ServiceProvider, eventsCookie);
                    eventsCookie = 0;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Gets the domain models to load.
        /// </summary>
        /// <returns>Collection of domain model types.</returns>
        protected override System.Collections.Generic.IList<System.Type> GetDomainModels()
        {
            return new System.Type[]{ typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel)};
        }
        /// <summary>
        /// Serialize the document contents.
        /// </summary>
        /// <param name="fileName">Serialization file name.</param>
        /// <param name="isReload">Is this a file reload?</param>
        protected override void Load(string fileName, bool isReload)
        {
            SerializationResult serializationResult = new SerializationResult();
            ClassesModel loadedModel = null;
            ISchemaResolver schemaResolver = new ModelingSchemaResolver(ServiceProvider);

            ClassesLanguageDomainModel.EnableDiagramRules(Store);

            string diagramFileName = fileName + DiagramExtension;

            // If the document is part of a DSL project, then we need to ask the project system
            // to locks the subordinate file on disk as well.
            if (Hierarchy != null)
            {
                UInt32 diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
                if (diagramItemId != VSConstants.VSITEMID_NIL)
                {
                    Debug.Assert(!IsLoaded);
                    SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, diagramItemId, diagramFileName);
                    diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramItemId);
                    if (diagramDocumentLockHolder == null)
                    {
                        throw new InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
                    }
                }
            }

            try
            {
                loadedModel = ClassesLanguageSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, Store, fileName, diagramFileName, schemaResolver, null);
            }
            finally
            {
                if (diagramDocumentLockHolder != null && (loadedModel == null || serializationResult.Failed))
                {
                    // If we failed to load the diagram, we need to release the lock on it.
                    diagramDocumentLockHolder.UnregisterSubordinateDocument();
                    diagramDocumentLockHolder = null;
                }
            }
            
            // Update the error list with the items in the serialization result.
            SuspendErrorListRefresh();
            try
            {
                foreach (SerializationMessage message in serializationResult)
                {
                    AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
                }
            }
            finally
            {
                ResumeErrorListRefresh();
            }

            if (serializationResult.Failed)
            {
                throw new InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
            }

            // Set the root element
            SetRootElement(loadedModel);

            // If this is a DSL project... if the diagram exists
            // ensure that the file is a part of the project. This lets users
            // copy just the .classes file into a VSIP project that supports this DSL language and
            // we will automatically add the diagram file to the project...
            if (Hierarchy != null && File.Exists(diagramFileName))
            {
                SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, diagramFileName);
                if (diagramDocumentLockHolder == null)
                {
                    UInt32 diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
                    diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramItemId);
                    if (diagramDocumentLockHolder == null)
                    {
                        throw new InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
                    }
                }

                // We need to watch for RDT events and keep files names in sync.
                if (eventsCookie == 0)
                {
                    eventsCookie = SubordinateFileHelper.AdviseRunningDocumentTableEvents(ServiceProvider, this);
                }
            }
        }
        /// <summary>
        /// Document load completion processing
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnDocumentLoaded(EventArgs e)
        {
            base.OnDocumentLoaded(e);
            OnDocumentLoaded();
        }
        /// <summary>
        /// Document reload completion processing
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnDocumentReloaded(EventArgs e)
        {
            base.OnDocumentReloaded(e);
            OnDocumentLoaded();
        }
        /// <summary>
        /// Load completion processing.
        /// </summary>
        /// <remarks>Executed on successful load and reload processing.</remarks>
        protected virtual void OnDocumentLoaded()
        {
            //Validate the model.
            ValidationController.Validate(Store, ValidationCategories.Open);
            
            // For old models subscribe to indirect events that manipulate the compartments
            ClassesModel myModel = RootElement as ClassesModel;
            if (myModel != null)
            {
                System.Collections.Generic.IList<PresentationElement> presentation = PresentationViewsSubject.GetPresentation(myModel);
                if (presentation.Count > 0)
                {
                    ClassesDiagram diagram = presentation[0] as ClassesDiagram;
                    if (diagram != null)
                    {
                        diagram.SubscribeCompartmentItemsEvents();
                    }
                }
            }
        }
        /// <summary>
        /// Determines whether the current ClassesLanguageDocData can be saved
        /// </summary>
        /// <param name="allowUserInterface">
        /// True if the environment can invoke UI while the save is pending. 
        /// If false, then modal dialog boxes cannot be displayed. If a UI 
        /// display is essential for the save, the save should fail if allowUI is false.
        /// </param>
        /// <returns>
        /// True if the ClassesLanguageDocData can be saved, otherwise false.
        /// </returns>
        protected override bool CanSave(bool allowUserInterface)
        {
            System.Windows.Forms.DialogResult answer = System.Windows.Forms.DialogResult.Yes;
            if (allowUserInterface)
            {
                bool unloadable = false;
                if (!ValidationController.Validate(Store, ValidationCategories.Load) && 0 != ValidationController.ErrorMessages.Count)
                {
                    unloadable = true;
                }
                if ((!ValidationController.Validate(Store, ValidationCategories.Save) && 0 != ValidationController.ErrorMessages.Count) || unloadable)
                {
                    string format = unloadable ? "UnloadableSaveValidationFailed" : "SaveValidationFailed";
                    answer = PackageUtility.ShowMessageBox(ServiceProvider, ClassesLanguageDomainModel.SingletonResourceManager.GetString(format), OLEMSGBUTTON.OLEMSGBUTTON_YESNO, OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND, OLEMSGICON.OLEMSGICON_WARNING);
                }
            }
            return answer == System.Windows.Forms.DialogResult.Yes;
        }
        /// <summary>
        /// Document save completion processing
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnDocumentSaved(EventArgs e)
        {
            base.OnDocumentSaved(e);
            // Notify document table that the subordinate file was saved.
            // This will notify the VSTemplate package that the .diagram
            // file was saved and save vstemplate file.
            IVsRunningDocumentTable rdt;
            if (ServiceProvider != null)
            {
                rdt = (IVsRunningDocumentTable)ServiceProvider.GetService(typeof(IVsRunningDocumentTable));
                if (rdt != null && diagramDocumentLockHolder != null && diagramDocumentLockHolder.SubordinateDocData != null)
                {
                    ErrorHandler.ThrowOnFailure(rdt.NotifyOnAfterSave(diagramDocumentLockHolder.SubordinateDocData.Cookie));
                }
            }
        }
        /// <summary>
        /// Serialize the document contents.
        /// </summary>
        /// <param name="fileName">Serialization file name.</param>
        protected override void Save(string fileName)
        {
            SerializationResult serializationResult = new SerializationResult();
            ClassesModel model = (ClassesModel)RootElement;
            System.Collections.Generic.IList<PresentationElement> presentation = PresentationViewsSubject.GetPresentation(RootElement);
            ClassesDiagram diagram = presentation.Count > 0 ? presentation[0] as ClassesDiagram : null;

            if (diagram != null)
            {
                string diagramFileName = fileName + DiagramExtension;
                try
                {
                    // Prevent a reentrant load of the new files.
                    SuspendFileChangeNotification(diagramFileName);

                    ClassesLanguageSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, model, fileName, diagram, diagramFileName, Encoding, false);

                    if (!serializationResult.Failed &&
                        0 == StringComparer.OrdinalIgnoreCase.Compare(fileName, this.FileName) &&
                        File.Exists(diagramFileName))
                    {
                        SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, diagramFileName);
                    }
                }
                finally
                {
                    ResumeFileChangeNotification(diagramFileName);
                }
            }

            if (!serializationResult.Failed)
            {
                ClassesLanguageSerializationHelper.Instance.SaveModel(serializationResult, model, fileName, Encoding, false);
            }

            // Add any serialization errors to the error list
            SuspendErrorListRefresh();
            try
            {
                foreach (SerializationMessage message in serializationResult)
                {
                    AddErrorListItem(new SerializationErrorListItem(ServiceProvider, message));
                }
            }
            finally
            {
                ResumeErrorListRefresh();
            }

            if (serializationResult.Failed)
            {
                throw new InvalidOperationException(ClassesLanguageDomainModel.SingletonResourceManager.GetString("CannotSaveDocument"));
            }
        }

        /// <summary>
        /// Gets the subordinate diagram file extension.
        /// </summary>
        protected virtual string DiagramExtension
        {
            get { return DefaultDiagramExtension; }
        }
        /// <summary>
        /// The file name for the document has changed
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnFileNameChanged(EventArgs e)
        {
            base.OnFileNameChanged(e);
            if (IsLoaded && Hierarchy != null)
            {
                // Update the subordinate files when the root file changes
                UInt32 diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
                if (diagramItemId != VSConstants.VSITEMID_NIL)
                {
                    if (diagramDocumentLockHolder != null)
                    {
                        diagramDocumentLockHolder.UnregisterSubordinateDocument();
                        diagramDocumentLockHolder = null;
                    }
                    SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, diagramItemId, FileName + DiagramExtension);
                    // Restore subordinate file on next RDT event
                    restoreSubordinateFile = true;
                }
            }
        }
        /// <summary>
        /// Locks subordinate file with the run-time documents table.
        /// </summary>
        private void RestoreSubordinateFile()
        {
            if (restoreSubordinateFile)
            {
                SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, FileName + DiagramExtension);
                UInt32 diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
                diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramItemId);
                restoreSubordinateFile = false;
            }
        }
        #endregion

        #region IVsRunningDocTableEvents Members

        /// <summary>
        /// Fires after an attribute affecting the document has changed.
        /// </summary>
        /// <param name="docCookie">The cookie of the document. </param>
        /// <param name="grfAttribs">The attributes that have changed.</param>
        /// <returns>S_OK if successful.</returns>
        public int OnAfterAttributeChange(uint docCookie, uint grfAttribs)
        {
            RestoreSubordinateFile();
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Called by the Close method of the window frame object.
        /// </summary>
        /// <param name="docCookie">The cookie of the document to trigger event.</param>
        /// <param name="pFrame">A window frame object.</param>
        /// <returns>S_OK if successful.</returns>
        public int OnAfterDocumentWindowHide(uint docCookie, Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame pFrame)
        {
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Called after the document is locked.
        /// </summary>
        /// <param name="docCookie">The cookie of the document being locked.</param>
        /// <param name="dwRDTLockType">A bitwise flag used to specify read lock or edit lock.</param>
        /// <param name="dwReadLocksRemaining">A DWORD value specifying the number of read locks remaining after the edit lock has been released.</param>
        /// <param name="dwEditLocksRemaining">A DWORD value specifying the number of edit locks remaining after the edit lock has been released.</param>
        /// <returns>S_OK if successful.</returns>
        public int OnAfterFirstDocumentLock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
        {
            return VSConstants.S_OK;
        }
        /// <summary>
        /// A save operation just flushed (wrote) an in-memory document to disk.
        /// </summary>
        /// <param name="docCookie">The cookie of the document affected.</param>
        /// <returns>S_OK if successful.</returns>
        public int OnAfterSave(uint docCookie)
        {
            RestoreSubordinateFile();
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Fires before a document window is shown for the first time.
        /// </summary>
        /// <param name="docCookie">The cookie of the document about to be shown.</param>
        /// <param name="fFirstShow">true if the document has been shown in any window before that call. </param>
        /// <param name="pFrame">The window frame object of the document.</param>
        /// <returns>S_OK if successful.</returns>
        public int OnBeforeDocumentWindowShow(uint docCookie, int fFirstShow, Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame pFrame)
        {
            return VSConstants.S_OK;
        }
        /// <summary>
        /// Called before the last remaining lock on a document is released.
        /// </summary>
        /// <param name="docCookie">Cookie of the document to be unlocked</param>
        /// <param name="dwRDTLockType">The type of the lock being released</param>
        /// <param name="dwReadLocksRemaining">Count of the remaining read locks</param>
        /// <param name="dwEditLocksRemaining">Count of the remaining edit locks</param>
        /// <returns>S_OK if successful.</returns>
        public int OnBeforeLastDocumentUnlock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
        {
            return VSConstants.S_OK;
        }

        #endregion
    }

	/// <summary>
	/// Custom DocData class
	/// </summary>
	class ClassesLanguageDocData : ClassesLanguageDocDataBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		/// <param name="editorFactoryId">Editor factory id</param>
		public ClassesLanguageDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
	}
}
