using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Provides a DocData instance for ObjectsLanguage designer, a private
	/// implementation of DocData that persists state and contents of a model and its diagram(s).
	/// </summary>
	internal abstract class ObjectsLanguageDocDataBase : ModelingDocData, IVsRunningDocTableEvents
	{
		#region Constants
		private const string DefaultDiagramExtension = ".diagram";
		#endregion

		#region member variables
		private SubordinateDocumentLockHolder diagramDocumentLockHolder;
		private uint eventsCookie;
		private bool restoreSubordinateFile;
		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new ObjectsLanguageDocDataBase instance. 
		/// </summary>
		/// <param name="serviceProvider">A service provider for the MPF package this doc data is created by.</param>
		/// <param name="editorFactoryId">Editor factory id to use for resource lookup.</param>
		protected ObjectsLanguageDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// File filter string
		/// </summary>
		protected override string FormatList
		{
			get { return ObjectsLanguageDomainModel.SingletonResourceManager.GetString("FormatList"); }
		}

		#endregion

		#region DocData overrides

		/// <summary>
		/// Releases the unmanaged and managed resources of the current object
		/// unless it was already disposed.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Release diagram's document lock immediately, otherwise our parent
				// class will try to call Unload, and Unload will try to save
				// the diagram again, which would not only produce an error, but
				// would also prevent us from releasing our part of the lock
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
		/// Returns a list of DomainModels to be enabled on the Store containing
		/// this document's RootElement.
		/// Note: ObjectsLanguageDocData expects the returned types to include
		/// CoreDesignSurface DomainModel. Override GetDomainModels() to also
		/// enable any DomainModel that extends your ObjectsLanguageDocData.
		/// </summary>
		protected override IList<Type> GetDomainModels()
		{
			return new Type[] { typeof(CoreDesignSurfaceDomainModel), typeof(ObjectsLanguageDomainModel) };
		}
		/// <summary>
		/// Loads the Document from disk or creates a new Document in the case
		/// that IsNewDocument is true. Will load the document using XMLSerializer
		/// only if LoadFromSerializer overriding method returns true. Implementers
		/// can create a new Document, load a document using a custom method, or 
		/// utilize the XMLSerializer to load their Document.
		/// </summary>
		/// <param name="fileName">Specifies the filename of the Document when not a new Document.</param>
		/// <param name="isReload">Is this call the results of a DocData Reload?</param>
		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			ObjectsModel rootModel = null;
			ISchemaResolver schemaResolver = new ModelingSchemaResolver(ServiceProvider);
			ObjectsLanguageDomainModel.EnableDiagramRules(Store);

			string diagramFileName = fileName + DiagramExtension;

			// Find diagram document
			if (Hierarchy != null)
			{
				// When Hierarchy is non-null, ItemId must be a valid value.
				uint diagramID = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				if (diagramID != VSConstants.VSITEMID_NIL) // It already exists
				{
					System.Diagnostics.Debug.Assert(!IsLoaded);
					SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, diagramID, diagramFileName); // Ensure it's called with the correct name
					diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramID);
					if (diagramDocumentLockHolder == null)
					{
						throw new System.InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
					}
				}
			}

			try
			{
                rootModel = ObjectsLanguageSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, Store, fileName, diagramFileName, schemaResolver, null);
			}
			finally
			{
				if (diagramDocumentLockHolder != null && (rootModel == null || serializationResult.Failed))
				{
					// Release diagram's document lock so that the document gets reloaded on the next load attempt
					diagramDocumentLockHolder.UnregisterSubordinateDocument();
					diagramDocumentLockHolder = null;
				}
			}

			// Display errors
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
				// CoreDesigner designer's document factory will open it in text mode automatically if an exception is thrown during loading.
				throw new System.InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
			}

			SetRootElement(rootModel);

			if (Hierarchy != null && File.Exists(diagramFileName))
			{
				SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, diagramFileName);
				if (diagramDocumentLockHolder == null)
				{
					uint diagramID = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
					diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramID);
					if (diagramDocumentLockHolder == null)
					{
						throw new System.InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
					}
				}
				if (eventsCookie == 0)
				{
					eventsCookie = SubordinateFileHelper.AdviseRunningDocumentTableEvents(ServiceProvider, this);
				}
			}
		}
		/// <summary>
		/// Raises the DocumentSaved event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnDocumentSaved(EventArgs e)
		{
			base.OnDocumentSaved(e);
			if (ServiceProvider != null)
			{
				IVsRunningDocumentTable docTable = (IVsRunningDocumentTable)ServiceProvider.GetService(typeof(IVsRunningDocumentTable));
				if (docTable != null && diagramDocumentLockHolder != null && diagramDocumentLockHolder.SubordinateDocData != null)
				{
					// Notify running doc table that the diagram was saved so that any warning about the document
					// being dirty will be cleared.
					ErrorHandler.ThrowOnFailure(docTable.NotifyOnAfterSave(diagramDocumentLockHolder.SubordinateDocData.Cookie));
				}
			}
		}

		/// <summary>
		/// Save model (always) and diagrams (if there are any). This is called as a result of user action Save As or Save, or window close.
		/// </summary>
		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			ObjectsModel rootModel = (ObjectsModel)RootElement;
			IList<PresentationElement> views = PresentationViewsSubject.GetPresentation(RootElement);
			if (views.Count > 0)
			{
				ObjectsModelDiagram diagram = views[0] as ObjectsModelDiagram;
				if (diagram != null)
				{
					string diagramFileName = fileName + DiagramExtension;
					try
					{
						// We need to suspend file change notifications on the diagram file name
						// to prevent VS from popping up UI asking to reload the document from disk.
                        SuspendFileChangeNotification(diagramFileName);
                        ObjectsLanguageSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootModel, fileName, diagram, diagramFileName, Encoding, false);
						if (!serializationResult.Failed)
						{
							if (StringComparer.OrdinalIgnoreCase.Compare(fileName, FileName) != 0 || !File.Exists(diagramFileName)) // Save As when initially there is no .diagram file
							{
								SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, diagramFileName);
							}
						}
					}
					finally
					{
						// See the SuspendFileChangeNotification() call above.
						ResumeFileChangeNotification(diagramFileName);
					}
				}
			}

			if (!serializationResult.Failed)
			{
                ObjectsLanguageSerializationHelper.Instance.SaveModel(serializationResult, rootModel, fileName, Encoding, false);
			}

			// Display errors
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

			// Report failure to caller
			if (serializationResult.Failed)
			{
				throw new System.InvalidOperationException(ObjectsLanguageDomainModel.SingletonResourceManager.GetString("CannotSaveDocument"));
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Diagram extension
		/// </summary>
		protected virtual string DiagramExtension
		{
			get { return DefaultDiagramExtension; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Raises the FileNameChanged event.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnFileNameChanged(EventArgs e)
		{
			base.OnFileNameChanged(e);
			if (IsLoaded && Hierarchy != null)
			{
				uint id = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				if (id != VSConstants.VSITEMID_NIL)
				{
					// Release diagram's document lock. This prevents VS from checkin out .diagram on a Save.
					if (diagramDocumentLockHolder != null)
					{
						diagramDocumentLockHolder.UnregisterSubordinateDocument();
						diagramDocumentLockHolder = null;
					}
					// Rename .diagram file if needed
					SubordinateFileHelper.EnsureChildFileName(ServiceProvider, Hierarchy, id, FileName + DiagramExtension);
					// Restore the subordinate file after the doc data gets saved
					restoreSubordinateFile = true;
				}
			}
		}

		private void RestoreSubordinateFile()
		{
			// Should only be called if Hierarchy is non-null
			if (restoreSubordinateFile)
			{
				SubordinateFileHelper.EnsureChildProjectItem(Hierarchy, ItemId, FileName + DiagramExtension);
				uint diagramID = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
				diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramID);
				restoreSubordinateFile = false;
			}
		}
		#endregion

		#region IVsRunningDocTableEvents Members

		public int OnAfterAttributeChange(uint docCookie, uint grfAttribs)
		{
			RestoreSubordinateFile();
			return VSConstants.S_OK;
		}

		public int OnAfterDocumentWindowHide(uint docCookie, IVsWindowFrame pFrame)
		{
			return VSConstants.S_OK;
		}

		public int OnAfterFirstDocumentLock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
		{
			return VSConstants.S_OK;
		}

		public int OnAfterSave(uint docCookie)
		{
			RestoreSubordinateFile();
			return VSConstants.S_OK;
		}

		public int OnBeforeDocumentWindowShow(uint docCookie, int fFirstShow, IVsWindowFrame pFrame)
		{
			return VSConstants.S_OK;
		}

		public int OnBeforeLastDocumentUnlock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
		{
			return VSConstants.S_OK;
		}
		#endregion
	}
}
