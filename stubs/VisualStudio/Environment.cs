// Stand-in for Visual Studio itself: the environment's services that the packages and the modeling runtime ask for.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The environment: the OLE service provider the packages are sited with, and the services it serves (activity
	/// log, editor registration, UI shell with its tool windows and message boxes, running document table, selection
	/// monitor, selection tracking, task list, toolbox). Every service but the toolbox is this object, found by its service guid.
	/// </summary>
	internal sealed partial class Environment : IOleServiceProvider, IServiceProvider, IVsActivityLog, IVsRegisterEditors, IVsUIShell,
		IVsRunningDocumentTable, IVsMonitorSelection, ITrackSelection, IVsTaskList
	{
		/// <summary>The IUnknown interface id.</summary>
		private static readonly Guid IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		/// <summary>The service types the environment serves.</summary>
		private static readonly Type[] ServiceTypes =
		{
			typeof(SVsActivityLog), typeof(SVsRegisterEditors), typeof(SVsUIShell), typeof(SVsRunningDocumentTable),
			typeof(SVsShellMonitorSelection), typeof(STrackSelection), typeof(SVsTaskList), typeof(SVsErrorList),
		};

		private readonly Dictionary<Guid, object> services = new Dictionary<Guid, object>();

		internal Environment(string solutionFolder)
		{
			this.SolutionFolder = solutionFolder;
			foreach (Type serviceType in ServiceTypes) this.services[serviceType.GUID] = this;
			this.services[typeof(System.Drawing.Design.IToolboxService).GUID] = this.Toolbox;
		}

		/// <summary>The toolbox.</summary>
		internal Toolbox Toolbox { get; } = new Toolbox();

		/// <summary>The folder the environment works in: relative file names start there.</summary>
		internal string SolutionFolder { get; }

		/// <summary>Where the environment reports what it shows.</summary>
		internal System.IO.TextWriter Out { get; set; } = Console.Out;

		/// <summary>Serves another service object under the service type's guid.</summary>
		internal void AddService(Type serviceType, object service)
		{
			this.services[serviceType.GUID] = service;
		}

		#region Service providers
		int IOleServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			ppvObject = IntPtr.Zero;
			object service;
			if (!this.services.TryGetValue(guidService, out service)) return VSConstants.E_NOINTERFACE;
			// The IUnknown of the object is returned for any interface it implements: the callers are managed and take
			// the object back (Marshal.GetObjectForIUnknown; some ask with the service guid as interface id), and Mono cannot build the COM interface wrappers of some
			// Shell interfaces (IVsUIShell: an assertion in marshal-ilgen aborts the process).
			Guid interfaceId = riid;
			if (interfaceId != IUnknown && interfaceId != guidService && !service.GetType().GetInterfaces().Any(i => i.GUID == interfaceId)) return VSConstants.E_NOINTERFACE;
			ppvObject = Marshal.GetIUnknownForObject(service);
			return VSConstants.S_OK;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			object service;
			return serviceType != null && this.services.TryGetValue(serviceType.GUID, out service) ? service : null;
		}
		#endregion

		#region IVsActivityLog: errors are shown
		int IVsActivityLog.LogEntry(uint actType, string pszSource, string pszDescription)
		{
			if (actType == (uint)__ACTIVITYLOG_ENTRYTYPE.ALE_ERROR) this.Out.WriteLine("Activity log error (" + pszSource + "): " + pszDescription);
			return VSConstants.S_OK;
		}

		int IVsActivityLog.LogEntryGuid(uint actType, string pszSource, string pszDescription, Guid guid) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " " + guid.ToString("B")); }
		int IVsActivityLog.LogEntryHr(uint actType, string pszSource, string pszDescription, int hr) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " hr=0x" + hr.ToString("X8")); }
		int IVsActivityLog.LogEntryGuidHr(uint actType, string pszSource, string pszDescription, Guid guid, int hr) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " " + guid.ToString("B") + " hr=0x" + hr.ToString("X8")); }
		int IVsActivityLog.LogEntryPath(uint actType, string pszSource, string pszDescription, string pszPath) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " " + pszPath); }
		int IVsActivityLog.LogEntryGuidPath(uint actType, string pszSource, string pszDescription, Guid guid, string pszPath) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " " + guid.ToString("B") + " " + pszPath); }
		int IVsActivityLog.LogEntryHrPath(uint actType, string pszSource, string pszDescription, int hr, string pszPath) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " hr=0x" + hr.ToString("X8") + " " + pszPath); }
		int IVsActivityLog.LogEntryGuidHrPath(uint actType, string pszSource, string pszDescription, Guid guid, int hr, string pszPath) { return ((IVsActivityLog)this).LogEntry(actType, pszSource, pszDescription + " " + guid.ToString("B") + " hr=0x" + hr.ToString("X8") + " " + pszPath); }
		#endregion

		#region IVsRegisterEditors: editor factories by guid
		/// <summary>The editor factories the packages registered, by factory guid.</summary>
		internal readonly Dictionary<Guid, IVsEditorFactory> EditorFactories = new Dictionary<Guid, IVsEditorFactory>();
		private readonly List<Guid> editorCookies = new List<Guid>();

		int IVsRegisterEditors.RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVsPF, out uint pdwCookie)
		{
			this.EditorFactories[rguidEditor] = pVsPF;
			this.editorCookies.Add(rguidEditor);
			pdwCookie = (uint)this.editorCookies.Count;
			return pVsPF.SetSite(this);
		}

		int IVsRegisterEditors.UnregisterEditor(uint dwCookie)
		{
			if (dwCookie == 0 || dwCookie > this.editorCookies.Count) return VSConstants.E_INVALIDARG;
			this.EditorFactories.Remove(this.editorCookies[(int)dwCookie - 1]);
			return VSConstants.S_OK;
		}
		#endregion
	}
}
