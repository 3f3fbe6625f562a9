// Stand-in for Visual Studio itself: the running document table and the document and tool windows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>The running document table (documents by cookie), the document windows and the active window.</summary>
	internal sealed partial class Environment
	{
		private readonly Dictionary<uint, RunningDocument> runningDocuments = new Dictionary<uint, RunningDocument>();
		private readonly Dictionary<uint, IVsRunningDocTableEvents> documentEventSinks = new Dictionary<uint, IVsRunningDocTableEvents>();
		private uint nextCookie = 1;

		/// <summary>Document data whose load failed, by file: kept so that the Error List shows its messages until the file is opened again.</summary>
		private readonly Dictionary<string, IVsPersistDocData> failedDocuments = new Dictionary<string, IVsPersistDocData>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The open document windows, the first opened first.</summary>
		internal readonly List<WindowFrame> DocumentWindows = new List<WindowFrame>();

		/// <summary>The active document window (the last document window shown), or null.</summary>
		internal WindowFrame ActiveDocument { get; private set; }

		/// <summary>The active window: a document window or a tool window.</summary>
		internal WindowFrame ActiveWindow { get; private set; }

		/// <summary>Makes the frame the active window (and the active document window when it is one).</summary>
		internal void Activate(WindowFrame frame)
		{
			this.ActiveWindow = frame;
			if (frame.IsDocument) this.ActiveDocument = frame;
			object container = frame.View as ISelectionContainer;
			if (container != null) this.selectionContainer = (ISelectionContainer)container;
		}

		/// <summary>Opens a file in the editor registered for its extension: the factory makes the view and the data, the table registers the data, the data loads.</summary>
		internal WindowFrame OpenDocument(string fileName, EditorRegistration editor)
		{
			IVsPersistDocData failed;
			if (this.failedDocuments.TryGetValue(fileName, out failed))
			{
				this.failedDocuments.Remove(fileName);
				failed.Close();
			}
			IVsEditorFactory factory;
			if (!this.EditorFactories.TryGetValue(editor.FactoryGuid, out factory)) throw new InvalidOperationException("The editor factory " + editor.FactoryGuid.ToString("B") + " was not registered by its package.");
			IntPtr viewUnknown, dataUnknown;
			string caption;
			Guid commandUI;
			int flags;
			ErrorHandler.ThrowOnFailure(factory.CreateEditorInstance((uint)__VSCREATEEDITORFLAGS.CEF_OPENFILE, fileName, null, null, VSConstants.VSITEMID_NIL, IntPtr.Zero, out viewUnknown, out dataUnknown, out caption, out commandUI, out flags));
			object view = TakeObject(viewUnknown);
			object docData = TakeObject(dataUnknown);
			uint cookie;
			dataUnknown = Marshal.GetIUnknownForObject(docData);
			try { ErrorHandler.ThrowOnFailure(((IVsRunningDocumentTable)this).RegisterAndLockDocument((uint)_VSRDTFLAGS.RDT_EditLock, fileName, null, VSConstants.VSITEMID_NIL, dataUnknown, out cookie)); }
			finally { Marshal.Release(dataUnknown); }
			WindowFrame frame = new WindowFrame(this, System.IO.Path.GetFileName(fileName) + (string.IsNullOrEmpty(caption) ? string.Empty : " " + caption), view, docData, editor.FactoryGuid) { FileName = fileName, Cookie = cookie };
			try
			{
				ErrorHandler.ThrowOnFailure(((IVsPersistDocData)docData).LoadDocData(fileName));
			}
			catch
			{
				// The data is not closed yet: the Error List keeps its load messages, as in Visual Studio.
				this.runningDocuments.Remove(cookie);
				this.failedDocuments[fileName] = (IVsPersistDocData)docData;
				throw;
			}
			this.DocumentWindows.Add(frame);
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).Show());
			return frame;
		}

		/// <summary>Closes a document window: its data is closed and leaves the running document table.</summary>
		internal void CloseDocument(WindowFrame frame)
		{
			this.DocumentWindows.Remove(frame);
			this.runningDocuments.Remove(frame.Cookie);
			((IVsPersistDocData)frame.DocData).Close();
			if (this.ActiveDocument == frame) this.ActiveDocument = this.DocumentWindows.LastOrDefault();
			if (this.ActiveWindow == frame || (this.ActiveWindow != null && !this.ActiveWindow.IsDocument && this.ActiveDocument == null)) this.ActiveWindow = this.ActiveDocument;
			this.selectionContainer = this.ActiveWindow == null ? null : this.ActiveWindow.View as ISelectionContainer;
		}

		/// <summary>The managed object behind an IUnknown pointer that the caller owns.</summary>
		private static object TakeObject(IntPtr unknown)
		{
			if (unknown == IntPtr.Zero) return null;
			try { return Marshal.GetObjectForIUnknown(unknown); }
			finally { Marshal.Release(unknown); }
		}

		/// <summary>An entry of the running document table.</summary>
		private sealed class RunningDocument
		{
			internal string FileName;
			internal IVsHierarchy Hierarchy;
			internal uint ItemId;
			internal object DocData;
			internal uint EditLocks;
			internal uint ReadLocks;
		}

		#region IVsRunningDocumentTable
		int IVsRunningDocumentTable.RegisterAndLockDocument(uint grfRDTLockType, string pszMkDocument, IVsHierarchy pHier, uint itemid, IntPtr punkDocData, out uint pdwCookie)
		{
			pdwCookie = this.nextCookie++;
			RunningDocument document = new RunningDocument { FileName = pszMkDocument, Hierarchy = pHier, ItemId = itemid, DocData = punkDocData == IntPtr.Zero ? null : Marshal.GetObjectForIUnknown(punkDocData) };
			this.runningDocuments[pdwCookie] = document;
			((IVsRunningDocumentTable)this).LockDocument(grfRDTLockType, pdwCookie);
			IVsPersistDocData persist = document.DocData as IVsPersistDocData;
			if (persist != null) persist.OnRegisterDocData(pdwCookie, pHier, itemid);
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.LockDocument(uint grfRDTLockType, uint dwCookie)
		{
			RunningDocument document;
			if (!this.runningDocuments.TryGetValue(dwCookie, out document)) return VSConstants.E_INVALIDARG;
			if ((grfRDTLockType & (uint)_VSRDTFLAGS.RDT_EditLock) != 0) document.EditLocks++;
			if ((grfRDTLockType & (uint)_VSRDTFLAGS.RDT_ReadLock) != 0) document.ReadLocks++;
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.UnlockDocument(uint grfRDTLockType, uint dwCookie)
		{
			RunningDocument document;
			if (!this.runningDocuments.TryGetValue(dwCookie, out document)) return VSConstants.E_INVALIDARG;
			if ((grfRDTLockType & (uint)_VSRDTFLAGS.RDT_EditLock) != 0 && document.EditLocks > 0) document.EditLocks--;
			if ((grfRDTLockType & (uint)_VSRDTFLAGS.RDT_ReadLock) != 0 && document.ReadLocks > 0) document.ReadLocks--;
			// Dropping the last lock only removes the entry here. No sink hears
			// OnBeforeLastDocumentUnlock, and none hears OnAfterFirstDocumentLock on a first lock,
			// unlike Visual Studio, which raises both to advised sinks.
			if (document.EditLocks == 0 && document.ReadLocks == 0) this.runningDocuments.Remove(dwCookie);
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.FindAndLockDocument(uint dwRDTLockType, string pszMkDocument, out IVsHierarchy ppHier, out uint pitemid, out IntPtr ppunkDocData, out uint pdwCookie)
		{
			ppHier = null;
			pitemid = VSConstants.VSITEMID_NIL;
			ppunkDocData = IntPtr.Zero;
			pdwCookie = 0;
			KeyValuePair<uint, RunningDocument> entry = this.runningDocuments.FirstOrDefault(e => string.Equals(e.Value.FileName, pszMkDocument, StringComparison.OrdinalIgnoreCase));
			if (entry.Value == null) return VSConstants.S_FALSE;
			ppHier = entry.Value.Hierarchy;
			pitemid = entry.Value.ItemId;
			ppunkDocData = entry.Value.DocData == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(entry.Value.DocData);
			pdwCookie = entry.Key;
			if (dwRDTLockType != (uint)_VSRDTFLAGS.RDT_NoLock) ((IVsRunningDocumentTable)this).LockDocument(dwRDTLockType, entry.Key);
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.GetDocumentInfo(uint docCookie, out uint pgrfRDTFlags, out uint pdwReadLocks, out uint pdwEditLocks, out string pbstrMkDocument, out IVsHierarchy ppHier, out uint pitemid, out IntPtr ppunkDocData)
		{
			RunningDocument document;
			this.runningDocuments.TryGetValue(docCookie, out document);
			// The document's flags are always reported as 0 in this stub, whereas Visual Studio
			// returns the flags the document carries.
			pgrfRDTFlags = 0;
			pdwReadLocks = document == null ? 0 : document.ReadLocks;
			pdwEditLocks = document == null ? 0 : document.EditLocks;
			pbstrMkDocument = document == null ? null : document.FileName;
			ppHier = document == null ? null : document.Hierarchy;
			pitemid = document == null ? VSConstants.VSITEMID_NIL : document.ItemId;
			ppunkDocData = document == null || document.DocData == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(document.DocData);
			return document == null ? VSConstants.E_INVALIDARG : VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.RenameDocument(string pszMkDocumentOld, string pszMkDocumentNew, IntPtr pHier, uint itemidNew)
		{
			// The new hierarchy and item id are ignored and every sink is told of cookie 0,
			// whereas Visual Studio moves the entry to the new hierarchy and item and names the
			// renamed document's cookie.
			foreach (RunningDocument document in this.runningDocuments.Values.Where(d => string.Equals(d.FileName, pszMkDocumentOld, StringComparison.OrdinalIgnoreCase))) document.FileName = pszMkDocumentNew;
			foreach (KeyValuePair<uint, IVsRunningDocTableEvents> sink in this.documentEventSinks.ToList()) sink.Value.OnAfterAttributeChange(0, (uint)__VSRDTATTRIB.RDTA_MkDocument);
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.AdviseRunningDocTableEvents(IVsRunningDocTableEvents pSink, out uint pdwCookie)
		{
			pdwCookie = this.nextCookie++;
			this.documentEventSinks[pdwCookie] = pSink;
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.UnadviseRunningDocTableEvents(uint dwCookie)
		{
			return this.documentEventSinks.Remove(dwCookie) ? VSConstants.S_OK : VSConstants.E_INVALIDARG;
		}

		int IVsRunningDocumentTable.NotifyOnAfterSave(uint dwCookie)
		{
			foreach (IVsRunningDocTableEvents sink in this.documentEventSinks.Values.ToList()) sink.OnAfterSave(dwCookie);
			return VSConstants.S_OK;
		}

		int IVsRunningDocumentTable.NotifyDocumentChanged(uint dwCookie, uint grfDocChanged)
		{
			foreach (IVsRunningDocTableEvents sink in this.documentEventSinks.Values.ToList()) sink.OnAfterAttributeChange(dwCookie, grfDocChanged);
			return VSConstants.S_OK;
		}

		/// <summary>
		/// Enumerating the table and saving documents are not served here, while Visual Studio
		/// enumerates every running document and saves the ones asked for.
		/// </summary>
		int IVsRunningDocumentTable.GetRunningDocumentsEnum(out IEnumRunningDocuments ppenum) { ppenum = null; return VSConstants.E_NOTIMPL; }
		int IVsRunningDocumentTable.SaveDocuments(uint grfSaveOpts, IVsHierarchy pHier, uint itemid, uint docCookie) { return VSConstants.E_NOTIMPL; }
		/// <summary>
		/// No sink is notified before a save in this stub; Visual Studio raises OnBeforeSave to
		/// sinks that implement IVsRunningDocTableEvents3.
		/// </summary>
		int IVsRunningDocumentTable.NotifyOnBeforeSave(uint dwCookie) { return VSConstants.S_OK; }
		int IVsRunningDocumentTable.RegisterDocumentLockHolder(uint grfRDLH, uint dwCookie, IVsDocumentLockHolder pLockHolder, out uint pdwLHCookie) { pdwLHCookie = 0; return VSConstants.E_NOTIMPL; }
		int IVsRunningDocumentTable.UnregisterDocumentLockHolder(uint dwLHCookie) { return VSConstants.E_NOTIMPL; }
		/// <summary>
		/// Flag changes are accepted and dropped, so GetDocumentInfo never reflects them.
		/// </summary>
		int IVsRunningDocumentTable.ModifyDocumentFlags(uint docCookie, uint grfFlags, int fSet) { return VSConstants.S_OK; }
		#endregion
	}
}
