// Stand-in for Visual Studio itself: the selection monitor and selection tracking.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The selection: the active window's selection container, which a view replaces through
	/// <see cref="ITrackSelection.OnSelectChange"/>, and the current document and window frames.
	/// </summary>
	internal sealed partial class Environment
	{
		private ISelectionContainer selectionContainer;

		/// <summary>The selected objects of the active window.</summary>
		internal object[] Selection
		{
			get
			{
				uint count;
				if (this.selectionContainer == null || this.selectionContainer.CountObjects(2, out count) != VSConstants.S_OK || count == 0) return new object[0];
				object[] objects = new object[count];
				this.selectionContainer.GetObjects(2, count, objects);
				return objects;
			}
		}

		int ITrackSelection.OnSelectChange(ISelectionContainer pSC)
		{
			this.selectionContainer = pSC;
			return VSConstants.S_OK;
		}

		int IVsMonitorSelection.GetCurrentSelection(out IntPtr ppHier, out uint pitemid, out IVsMultiItemSelect ppMIS, out IntPtr ppSC)
		{
			ppHier = IntPtr.Zero;
			pitemid = VSConstants.VSITEMID_NIL;
			ppMIS = null;
			ppSC = this.selectionContainer == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(this.selectionContainer);
			return VSConstants.S_OK;
		}

		int IVsMonitorSelection.GetCurrentElementValue(uint elementid, out object pvarValue)
		{
			switch ((VSConstants.VSSELELEMID)elementid)
			{
				case VSConstants.VSSELELEMID.SEID_DocumentFrame: pvarValue = this.ActiveDocument; return VSConstants.S_OK;
				case VSConstants.VSSELELEMID.SEID_WindowFrame: pvarValue = this.ActiveWindow; return VSConstants.S_OK;
				default: pvarValue = null; return VSConstants.E_INVALIDARG;
			}
		}

		/// <summary>
		/// Selection events are not served, so no sink hears of selection or element changes,
		/// whereas Visual Studio raises OnSelectionChanged and OnElementValueChanged to advised
		/// sinks.
		/// </summary>
		int IVsMonitorSelection.AdviseSelectionEvents(IVsSelectionEvents pSink, out uint pdwCookie) { pdwCookie = 0; return VSConstants.E_NOTIMPL; }
		int IVsMonitorSelection.UnadviseSelectionEvents(uint dwCookie) { return VSConstants.E_NOTIMPL; }
		int IVsMonitorSelection.GetCmdUIContextCookie(ref Guid rguidCmdUI, out uint pdwCmdUICookie) { pdwCmdUICookie = 0; return VSConstants.E_NOTIMPL; }
		int IVsMonitorSelection.IsCmdUIContextActive(uint dwCmdUICookie, out int pfActive) { pfActive = 0; return VSConstants.E_NOTIMPL; }
		int IVsMonitorSelection.SetCmdUIContext(uint dwCmdUICookie, int fActive) { return VSConstants.E_NOTIMPL; }
	}
}
