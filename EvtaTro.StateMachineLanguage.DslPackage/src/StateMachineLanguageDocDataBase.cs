using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel.Design;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageDocDataBase class
	/// <summary>
	/// The DocData class for the StateMachineLanguage DocData.
	/// </summary>
	/// <remarks>Do not instantiate this class directly; instead,
	/// instantiate the StateMachineLanguageDocData class.</remarks>
	internal abstract class StateMachineLanguageDocDataBase : ModelingDocData, IVsRunningDocTableEvents
	{
		private const string DefaultDiagramExtension = ".diagram";
		private VsValidationController validationController;
		private ErrorListObserver errorListObserver;
		private SubordinateDocumentLockHolder diagramDocumentLockHolder;
		private uint eventsCookie;
		private bool restoreSubordinateFile;

		#region Constructor, etc.
		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageDocDataBase"/> class.
		/// </summary>
		/// <param name="serviceProvider"><see cref="IServiceProvider"/> that provides services to this DocData instance.</param>
		/// <param name="editorFactoryId">The <see cref="T:System.Guid"/> of the editor factory.</param>
		/// <remarks>Do not instantiate this class directly; instead,
		/// instantiate the StateMachineLanguageDocData class.</remarks>
		protected StateMachineLanguageDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		/// <summary>
		/// Gets the file filter for supported models and associated diagrams
		/// </summary>
		/// <value>Format list separated by '|' character, for example: "Display Name 1|*.ext1|Display Name 2|*.ext2|".
		/// Note the trailing '|'.</value>
		protected override string FormatList
		{
			get
			{
				return StateMachineLanguageDomainModel.SingletonResourceManager.GetString("FormatList");
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// Returns the <see cref="VsValidationController"/> for this document
		/// </summary>
		public VsValidationController ValidationController
		{
			get
			{
				if (this.validationController == null)
				{
					// Create the controller
					this.validationController = CreateValidationController();

					// Create and hook up an observer to write validation messages to the error list
					this.errorListObserver = new ErrorListObserver(ServiceProvider);
					this.validationController.AddObserver(this.errorListObserver);
				}
				return this.validationController;
			}
		}

		/// <summary>
		/// Factory for validation controller.
		/// </summary>
		/// <returns>ValidationController instance</returns>
		protected virtual VsValidationController CreateValidationController()
		{
			return new VsValidationController(ServiceProvider, typeof(StateMachineLanguageExplorerToolWindow));
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes this DocData instance.
		/// </summary>
		/// <param name="disposing">True:  explicitly being disposed.<br />
		/// False: being finalized.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (this.validationController != null)
				{
					this.validationController.ClearMessages();
					this.validationController.RemoveObserver(this.errorListObserver);
					this.validationController = null;
					if (this.errorListObserver != null)
					{
						this.errorListObserver.Dispose();
						this.errorListObserver = null;
					}
				}
				if (this.diagramDocumentLockHolder != null)
				{
					this.diagramDocumentLockHolder.Dispose();
					this.diagramDocumentLockHolder = null;
				}
				if (this.eventsCookie != 0)
				{
					SubordinateFileHelper.UnadviseRunningDocumentTableEvents(ServiceProvider, eventsCookie);
					this.eventsCookie = 0;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Loading
		/// <summary>
		/// Load domain models listed in associated .dsl file.
		/// </summary>
		/// <returns>Collection of domain model types.</returns>
		protected override IList<Type> GetDomainModels()
		{
			return new Type[] { typeof(CoreDesignSurfaceDomainModel), typeof(StateMachineLanguageDomainModel) };
		}

		/// <summary>
		/// Loads the given file name
		/// </summary>
		/// <param name="fileName">The file to load; <see langword="null"/> if creating a new file</param>
		/// <param name="isReload">
		/// <see langword="true"/> if the file is being reloaded, and <see langword="false"/> if
		/// the file is being initially loaded
		/// </param>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			StateMachine rootElement = null;

			ISchemaResolver schemaResolver = new ModelingSchemaResolver(this.ServiceProvider);
			StateMachineLanguageDomainModel.EnableDiagramRules(this.Store);
			string diagramFileName = fileName + DiagramExtension;

			#region Load the model and diagram
			// Try to lock the diagram file, if we have a hierarchy
			if (this.Hierarchy != null)
			{
				uint diagramItemId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, this.ItemId, DiagramExtension);
				if (diagramItemId != VSConstants.VSITEMID_NIL)
				{
					System.Diagnostics.Debug.Assert(!this.IsLoaded);

					// We're about to load the diagram document, so be sure the subordinate document path
					// is correct and up-to-date.
					SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, diagramItemId, diagramFileName);
					this.diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramItemId);
					if (diagramDocumentLockHolder == null)
					{
						throw new InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
					}
				}
			}
			try
			{
				rootElement = StateMachineLanguageSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, Store, fileName, diagramFileName, schemaResolver, null);
			}
			finally
			{
				if (diagramDocumentLockHolder != null && (rootElement == null || serializationResult.Failed))
				{
					diagramDocumentLockHolder.UnregisterSubordinateDocument();
					diagramDocumentLockHolder = null;
				}
			}
			#endregion

			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			}
			finally
			{
				ResumeErrorListRefresh();
			}

			if (serializationResult.Failed)
			{
				throw new InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
			}

			// Find the root element (must be of type StateMachine)
			SetRootElement(rootElement);

			#region Lock the diagram again after any fixups, add it to project if we are loading a diagram only file
			if (this.Hierarchy != null && File.Exists(diagramFileName))
			{
				SubordinateFileHelper.EnsureChildProjectItem(this.Hierarchy, this.ItemId, diagramFileName);
				if (this.diagramDocumentLockHolder == null)
				{
					uint diagramItemId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, this.ItemId, DiagramExtension);
					this.diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramItemId);
					if (this.diagramDocumentLockHolder == null)
					{
						throw new InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
					}
				}
				if (eventsCookie == 0)
				{
					eventsCookie = SubordinateFileHelper.AdviseRunningDocumentTableEvents(ServiceProvider, this);
				}
			}
			#endregion
		}

		/// <summary>
		/// Implements <see cref="ModelingDocData.OnDocumentLoaded"/>
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			OnDocumentLoaded();
		}

		/// <summary>
		/// Implements <see cref="ModelingDocData.OnDocumentReloaded"/>
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);
			OnDocumentLoaded();
		}

		/// <summary>
		/// Called when the document has loaded (or reloaded) its root element.
		/// </summary>
		protected virtual void OnDocumentLoaded()
		{
			// Validate the whole model
			ValidationController.Validate(this.Store, ValidationCategories.Open);
		}
		#endregion

		#region Saving
		/// <summary>
		/// Returns true if it is valid to save the document.
		/// </summary>
		protected override bool CanSave(bool allowUserInterface)
		{
			// Validate the model before saving the document,
			// if we are allowed to display UI
			System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Yes;
			if (allowUserInterface)
			{
				bool found = false;
				if (!(ValidationController.Validate(this.Store, ValidationCategories.Load) || ValidationController.ErrorMessages.Count == 0))
				{
					found = true;
				}
				if (!(ValidationController.Validate(this.Store, ValidationCategories.Save) || ValidationController.ErrorMessages.Count == 0) || found)
				{
					string id = found ? "UnloadableSaveValidationFailed" : "SaveValidationFailed";
					result = PackageUtility.ShowMessageBox(
						this.ServiceProvider,
						StateMachineLanguageDomainModel.SingletonResourceManager.GetString(id),
						OLEMSGBUTTON.OLEMSGBUTTON_YESNO,
						OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND,
						OLEMSGICON.OLEMSGICON_WARNING);
				}
			}
			return (result == System.Windows.Forms.DialogResult.Yes);
		}

		/// <summary>
		/// Called after the document has been saved.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnDocumentSaved(EventArgs e)
		{
			base.OnDocumentSaved(e);
			// Always notify after save
			if (this.ServiceProvider != null)
			{
				IVsRunningDocumentTable runningDocTable = (IVsRunningDocumentTable)ServiceProvider.GetService(typeof(IVsRunningDocumentTable));
				if (runningDocTable != null && diagramDocumentLockHolder != null && diagramDocumentLockHolder.SubordinateDocData != null)
				{
					Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(runningDocTable.NotifyOnAfterSave(diagramDocumentLockHolder.SubordinateDocData.Cookie));
				}
			}
		}

		/// <summary>
		/// Save the document data to the specified file path.
		/// </summary>
		/// <param name="fileName">The file to save.</param>
		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();

			// Serialize the model and associated presentation elements (Views) of the RootElement to XML.
			StateMachine rootElement = (StateMachine)RootElement;

			// Serialize default diagram (if not, then serialize model only)
			IList<PresentationElement> pelList = PresentationViewsSubject.GetPresentation(RootElement);
			if (pelList.Count > 0)
			{
				StateMachineLanguageDiagram diagram = pelList[0] as StateMachineLanguageDiagram;
				if (diagram != null)
				{
					string diagramFileName = fileName + DiagramExtension;
					try
					{
						// We've already taken care of the file change notifications here,
						// so don't leave a notification on the stack after the save.
						SuspendFileChangeNotification(diagramFileName);
						StateMachineLanguageSerializationHelper.Instance.SaveModelAndDiagram(
							serializationResult, rootElement, fileName, diagram, diagramFileName, Encoding, false);

						if (!serializationResult.Failed)
						{
							if ((0 == StringComparer.OrdinalIgnoreCase.Compare(fileName, this.FileName)) && File.Exists(diagramFileName))
							{
								SubordinateFileHelper.EnsureChildProjectItem(this.Hierarchy, this.ItemId, diagramFileName);
							}
						}
					}
					finally
					{
						ResumeFileChangeNotification(diagramFileName);
					}
				}
			}

			if (!serializationResult.Failed)
			{
				StateMachineLanguageSerializationHelper.Instance.SaveModel(serializationResult, rootElement, fileName, Encoding, false);
			}

			SuspendErrorListRefresh();
			try
			{
				foreach (SerializationMessage message in serializationResult)
				{
					AddErrorListItem(new SerializationErrorListItem(this.ServiceProvider, message));
				}
			}
			finally
			{
				ResumeErrorListRefresh();
			}

			if (serializationResult.Failed)
			{
				throw new System.InvalidOperationException(StateMachineLanguageDomainModel.SingletonResourceManager.GetString("CannotSaveDocument"));
			}
		}
		#endregion

		#region Miscellaneous
		/// <summary>
		/// Gets the file extension associated with the diagram file.
		/// </summary>
		/// <value>".diagram" or null if no diagrams are to be associated with
		/// the model.</value>
		protected virtual string DiagramExtension
		{
			get { return DefaultDiagramExtension; }
		}
		#endregion

		#region Project Rename Workaround
		/// <summary>
		/// Implements <see cref="DocData.OnFileNameChanged"/>
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnFileNameChanged(EventArgs e)
		{
			base.OnFileNameChanged(e);
			// Hold off on stashing the new file name on rename until the document is reloaded and
			// we can lock the subordinate diagram file. If we adjust the filename on the
			// diagram early then we can end up messing up the rename on the parent document.

			// This property is set as part of the initialization of the document, so detect the
			// call to avoid taking the wrong action.
			if (this.IsLoaded && this.Hierarchy != null)
			{
				uint diagramItemId = SubordinateFileHelper.GetChildProjectItemId(this.Hierarchy, this.ItemId, DiagramExtension);
				if (diagramItemId != VSConstants.VSITEMID_NIL)
				{
					// Disconnect from the running document handle in this document. This will allow the diagram
					// document to properly track the rename (it will save, and then remove the original diagram).
					if (this.diagramDocumentLockHolder != null)
					{
						this.diagramDocumentLockHolder.UnregisterSubordinateDocument();
						this.diagramDocumentLockHolder = null;
					}
					SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, diagramItemId, FileName + DiagramExtension);
					restoreSubordinateFile = true;
				}
			}
		}

		private void RestoreSubordinateFile()
		{
			if (restoreSubordinateFile)
			{
				// If we set a custom tool, then delete the file, the diagram is out of sync with the file
				// system. We should verify that there is a diagram file on disk. If not, add it back in.
				SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, FileName + DiagramExtension);
				uint diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramItemId);
				restoreSubordinateFile = false;
			}
		}
		#endregion

		#region IVsRunningDocTableEvents Members

		/// <summary>
		/// Called after the attributes of a document have changed.
		/// </summary>
		public int OnAfterAttributeChange(uint docCookie, uint grfAttribs)
		{
			// This notification is being sent if it is necessary either to delete and undelete a subordinate file
			// or to set a custom tool on the diagram. We need to clean up the lock state here.
			RestoreSubordinateFile();
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Called after a document window is hidden.
		/// </summary>
		public int OnAfterDocumentWindowHide(uint docCookie, IVsWindowFrame pFrame)
		{
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Called after a running document is locked for the first time.
		/// </summary>
		public int OnAfterFirstDocumentLock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
		{
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Called after a document has been saved.
		/// </summary>
		public int OnAfterSave(uint docCookie)
		{
			// This notification is being sent if it is necessary either to delete and undelete a subordinate file
			// or to set a custom tool on the diagram. We need to clean up the lock state here.
			RestoreSubordinateFile();
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Called before a document window is shown.
		/// </summary>
		public int OnBeforeDocumentWindowShow(uint docCookie, int fFirstShow, IVsWindowFrame pFrame)
		{
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Called before a running document is unlocked.
		/// </summary>
		public int OnBeforeLastDocumentUnlock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
		{
			return VSConstants.S_OK;
		}

		#endregion
	}
	#endregion
}
