// Stand-in for Visual Studio itself: the frame of a document window or tool window.
using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// A window of the environment: a document window (its view and document data) or a tool window (its pane).
	/// Showing it makes it the active window.
	/// </summary>
	internal sealed class WindowFrame : IVsWindowFrame
	{
		private readonly Environment environment;

		internal WindowFrame(Environment environment, string caption, object view, object docData, Guid editorOrSlot)
		{
			this.environment = environment;
			this.Caption = caption;
			this.View = view;
			this.DocData = docData;
			this.EditorOrSlot = editorOrSlot;
		}

		/// <summary>The window's title.</summary>
		internal string Caption { get; set; }
		/// <summary>The document view or tool window pane.</summary>
		internal object View { get; }
		/// <summary>The document data (null for a tool window).</summary>
		internal object DocData { get; }
		/// <summary>The editor factory of a document window, or the persistence slot of a tool window.</summary>
		internal Guid EditorOrSlot { get; }
		/// <summary>The file of a document window.</summary>
		internal string FileName { get; set; }
		/// <summary>The running document table's cookie of a document window.</summary>
		internal uint Cookie { get; set; }
		/// <summary>True for a document window.</summary>
		internal bool IsDocument { get { return this.DocData != null; } }
		internal bool IsVisible { get; private set; }

		int IVsWindowFrame.Show()
		{
			this.IsVisible = true;
			this.environment.Activate(this);
			return VSConstants.S_OK;
		}

		int IVsWindowFrame.ShowNoActivate() { this.IsVisible = true; return VSConstants.S_OK; }
		int IVsWindowFrame.Hide() { this.IsVisible = false; return VSConstants.S_OK; }
		int IVsWindowFrame.IsVisible() { return this.IsVisible ? VSConstants.S_OK : VSConstants.S_FALSE; }
		int IVsWindowFrame.IsOnScreen(out int pfOnScreen) { pfOnScreen = this.IsVisible ? 1 : 0; return VSConstants.S_OK; }

		int IVsWindowFrame.CloseFrame(uint grfSaveOptions)
		{
			this.IsVisible = false;
			if (this.IsDocument) this.environment.CloseDocument(this);
			return VSConstants.S_OK;
		}

		int IVsWindowFrame.GetProperty(int propid, out object pvar)
		{
			switch ((__VSFPROPID)propid)
			{
				case __VSFPROPID.VSFPROPID_DocView: pvar = this.View; return VSConstants.S_OK;
				case __VSFPROPID.VSFPROPID_DocData: pvar = this.DocData; return this.IsDocument ? VSConstants.S_OK : VSConstants.E_FAIL;
				case __VSFPROPID.VSFPROPID_Caption: pvar = this.Caption; return VSConstants.S_OK;
				case __VSFPROPID.VSFPROPID_Type: pvar = this.IsDocument ? 1 : 2; return VSConstants.S_OK;
				case __VSFPROPID.VSFPROPID_DocCookie: pvar = this.Cookie; return VSConstants.S_OK;
				case __VSFPROPID.VSFPROPID_pszMkDocument: pvar = this.FileName; return VSConstants.S_OK;
				default: pvar = null; return VSConstants.DISP_E_MEMBERNOTFOUND;
			}
		}

		int IVsWindowFrame.SetProperty(int propid, object var)
		{
			if ((__VSFPROPID)propid != __VSFPROPID.VSFPROPID_Caption) return VSConstants.E_NOTIMPL;
			this.Caption = var as string;
			return VSConstants.S_OK;
		}

		int IVsWindowFrame.GetGuidProperty(int propid, out Guid pguid)
		{
			pguid = this.EditorOrSlot;
			return (__VSFPROPID)propid == __VSFPROPID.VSFPROPID_GuidPersistenceSlot || (__VSFPROPID)propid == __VSFPROPID.VSFPROPID_guidEditorType ? VSConstants.S_OK : VSConstants.E_NOTIMPL;
		}

		int IVsWindowFrame.SetFramePos(VSSETFRAMEPOS dwSFP, ref Guid rguidRelativeTo, int x, int y, int cx, int cy) { return VSConstants.S_OK; }
		int IVsWindowFrame.GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) { pguidRelativeTo = Guid.Empty; px = py = pcx = pcy = 0; return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.SetGuidProperty(int propid, ref Guid rguid) { return VSConstants.E_NOTIMPL; }
		int IVsWindowFrame.QueryViewInterface(ref Guid riid, out IntPtr ppv) { ppv = IntPtr.Zero; return VSConstants.E_NOINTERFACE; }
	}
}
