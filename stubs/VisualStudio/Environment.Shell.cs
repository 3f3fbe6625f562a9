// Stand-in for Visual Studio itself: the UI shell (tool windows and message boxes).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>The UI shell: it makes the frames of tool windows and answers message boxes.</summary>
	internal sealed partial class Environment
	{
		/// <summary>The frames of the tool windows the packages created.</summary>
		internal readonly List<WindowFrame> ToolWindows = new List<WindowFrame>();

		/// <summary>The button that the next message box gets pressed (set by the <c>answer</c> command), or null for its default button.</summary>
		internal string PendingAnswer { get; set; }

		int IVsUIShell.CreateToolWindow(uint grfCTW, uint dwToolWindowId, object punkTool, ref Guid rclsidTool, ref Guid rguidPersistenceSlot, ref Guid rguidAutoActivate, OLE.IServiceProvider psp, string pszCaption, int[] pfDefaultPosition, out IVsWindowFrame ppWindowFrame)
		{
			WindowFrame frame = new WindowFrame(this, pszCaption, punkTool, null, rguidPersistenceSlot);
			this.ToolWindows.Add(frame);
			ppWindowFrame = frame;
			return VSConstants.S_OK;
		}

		int IVsUIShell.FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame)
		{
			Guid slot = rguidPersistenceSlot;
			// The find flags are ignored, so FTW_fForceCreate does not create a missing tool
			// window and the answer is S_FALSE, unlike Visual Studio, which creates it under that
			// flag.
			ppWindowFrame = this.ToolWindows.FirstOrDefault(f => f.EditorOrSlot == slot);
			return ppWindowFrame == null ? VSConstants.S_FALSE : VSConstants.S_OK;
		}

		int IVsUIShell.FindToolWindowEx(uint grfFTW, ref Guid rguidPersistenceSlot, uint dwToolWinId, out IVsWindowFrame ppWindowFrame)
		{
			return ((IVsUIShell)this).FindToolWindow(grfFTW, ref rguidPersistenceSlot, out ppWindowFrame);
		}

		/// <summary>
		/// Shows the message box as text and presses a button: the one named by the last <c>answer</c> command, else the
		/// default button.
		/// </summary>
		int IVsUIShell.ShowMessageBox(uint dwCompRole, ref Guid rclsidComp, string pszTitle, string pszText, string pszHelpFile, uint dwHelpContextID, OLEMSGBUTTON msgbtn, OLEMSGDEFBUTTON msgdefbtn, OLEMSGICON msgicon, int fSysAlert, out int pnResult)
		{
			// No dialog is shown and no one is waited for, unlike the modal box of Visual Studio;
			// the help file, help context and system alert flag are ignored, and the icon only
			// names the kind in the printed line.
			string[] names = ButtonNames(msgbtn);
			int[] results = ButtonResults(msgbtn);
			int pressed = (int)msgdefbtn < names.Length ? (int)msgdefbtn : 0;
			string defaultName = names[pressed];
			if (this.PendingAnswer != null)
			{
				int index = Array.FindIndex(names, n => string.Equals(n, this.PendingAnswer, StringComparison.OrdinalIgnoreCase));
				if (index >= 0) pressed = index;
				else this.Out.WriteLine("  (the box has no button '" + this.PendingAnswer + "'; the default button is pressed)");
				this.PendingAnswer = null;
			}
			string kind = msgicon.ToString().Replace("OLEMSGICON_", string.Empty);
			this.Out.WriteLine("Message box (" + kind.Substring(0, 1) + kind.Substring(1).ToLowerInvariant() + "): " + (string.IsNullOrEmpty(pszTitle) ? string.Empty : pszTitle + ": ") + pszText);
			this.Out.WriteLine("  Buttons: " + string.Join(", ", names) + " (default " + defaultName + "); pressed: " + names[pressed]);
			pnResult = results[pressed];
			return VSConstants.S_OK;
		}

		/// <summary>
		/// The application name is fixed here, where Visual Studio reports its own name.
		/// </summary>
		int IVsUIShell.GetAppName(out string pbstrAppName) { pbstrAppName = "Visual Studio (stand-in)"; return VSConstants.S_OK; }

		private static string[] ButtonNames(OLEMSGBUTTON buttons)
		{
			switch (buttons)
			{
				case OLEMSGBUTTON.OLEMSGBUTTON_OKCANCEL: return new[] { "OK", "Cancel" };
				case OLEMSGBUTTON.OLEMSGBUTTON_ABORTRETRYIGNORE: return new[] { "Abort", "Retry", "Ignore" };
				case OLEMSGBUTTON.OLEMSGBUTTON_YESNOCANCEL: return new[] { "Yes", "No", "Cancel" };
				case OLEMSGBUTTON.OLEMSGBUTTON_YESNO: return new[] { "Yes", "No" };
				case OLEMSGBUTTON.OLEMSGBUTTON_RETRYCANCEL: return new[] { "Retry", "Cancel" };
				default: return new[] { "OK" };
			}
		}

		/// <summary>The Win32 results of the buttons (IDOK 1, IDCANCEL 2, IDABORT 3, IDRETRY 4, IDIGNORE 5, IDYES 6, IDNO 7).</summary>
		private static int[] ButtonResults(OLEMSGBUTTON buttons)
		{
			switch (buttons)
			{
				case OLEMSGBUTTON.OLEMSGBUTTON_OKCANCEL: return new[] { 1, 2 };
				case OLEMSGBUTTON.OLEMSGBUTTON_ABORTRETRYIGNORE: return new[] { 3, 4, 5 };
				case OLEMSGBUTTON.OLEMSGBUTTON_YESNOCANCEL: return new[] { 6, 7, 2 };
				case OLEMSGBUTTON.OLEMSGBUTTON_YESNO: return new[] { 6, 7 };
				case OLEMSGBUTTON.OLEMSGBUTTON_RETRYCANCEL: return new[] { 4, 2 };
				default: return new[] { 1 };
			}
		}

		#region The rest of IVsUIShell: not served
		/// <summary>
		/// The enumerations of tool and document windows are not served, while Visual Studio
		/// enumerates its open frames; here the frames are kept in ToolWindows and DocumentWindows
		/// instead.
		/// </summary>
		int IVsUIShell.GetToolWindowEnum(out IEnumWindowFrames ppenum) { ppenum = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetDocumentWindowEnum(out IEnumWindowFrames ppenum) { ppenum = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.CreateDocumentWindow(uint grfCDW, string pszMkDocument, IVsUIHierarchy pUIH, uint itemid, IntPtr punkDocView, IntPtr punkDocData, ref Guid rguidEditorType, string pszPhysicalView, ref Guid rguidCmdUI, OLE.IServiceProvider psp, string pszOwnerCaption, string pszEditorCaption, int[] pfDefaultPosition, out IVsWindowFrame ppWindowFrame) { ppWindowFrame = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetErrorInfo(int hr, string pszDescription, uint dwReserved, string pszHelpKeyword, string pszSource) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.ReportErrorInfo(int hr) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetDialogOwnerHwnd(out IntPtr phwnd) { phwnd = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.EnableModeless(int fEnable) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SaveDocDataToFile(VSSAVEFLAGS grfSave, object pPersistFile, string pszUntitledPath, out string pbstrDocumentNew, out int pfCanceled) { pbstrDocumentNew = default; pfCanceled = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetupToolbar(IntPtr hwnd, IVsToolWindowToolbar ptwt, out IVsToolWindowToolbarHost pptwth) { pptwth = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetForegroundWindow() { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.TranslateAcceleratorAsACmd(OLE.MSG[] pMsg) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.UpdateCommandUI(int fImmediateUpdate) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.UpdateDocDataIsDirtyFeedback(uint docCookie, int fDirty) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.RefreshPropertyBrowser(int dispid) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetWaitCursor() { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.PostExecCommand(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.ShowContextMenu(uint dwCompRole, ref Guid rclsidActive, int nMenuId, POINTS[] pos, OLE.IOleCommandTarget pCmdTrgtActive) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetMRUComboText(ref Guid pguidCmdGroup, uint dwCmdID, string lpszText, int fAddToList) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetToolbarVisibleInFullScreen(Guid[] pguidCmdGroup, uint dwToolbarId, int fVisibleInFullScreen) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetVSSysColor(VSSYSCOLOR dwSysColIndex, out uint pdwRGBval) { pdwRGBval = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.SetMRUComboTextW(Guid[] pguidCmdGroup, uint dwCmdID, string pwszText, int fAddToList) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.PostSetFocusMenuCommand(ref Guid pguidCmdGroup, uint nCmdID) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetCurrentBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default; pbstrData = default; ppunk = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.AddNewBFNavigationItem(IVsWindowFrame pWindowFrame, string bstrData, object punk, int fReplaceCurrent) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.OnModeChange(DBGMODE dbgmodeNew) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetErrorInfo(out string pbstrErrText) { pbstrErrText = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetOpenFileNameViaDlg(VSOPENFILENAMEW[] pOpenFileName) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetSaveFileNameViaDlg(VSSAVEFILENAMEW[] pSaveFileName) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetDirectoryViaBrowseDlg(VSBROWSEINFOW[] pBrowse) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.CenterDialogOnWindow(IntPtr hwndDialog, IntPtr hwndParent) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetPreviousBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default; pbstrData = default; ppunk = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetNextBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) { ppWindowFrame = default; pbstrData = default; ppunk = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.GetURLViaDlg(string pszDlgTitle, string pszStaticLabel, string pszHelpTopic, out string pbstrURL) { pbstrURL = default; return VSConstants.E_NOTIMPL; }
		int IVsUIShell.RemoveAdjacentBFNavigationItem(RemoveBFDirection rdDir) { return VSConstants.E_NOTIMPL; }
		int IVsUIShell.RemoveCurrentNavigationDupes(RemoveBFDirection rdDir) { return VSConstants.E_NOTIMPL; }
		#endregion
	}
}
