// Stand-in for Visual Studio itself: the text templating (T4) service that custom tools ask for, on the real Engine.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The T4 service (STextTemplating): it transforms a template with the real <see cref="Engine"/>, as the host of the
	/// run: it resolves paths against the template's folder, assemblies beside the program, and directive processors
	/// by the names the packages registered (ProvideDirectiveProcessor); errors go to the caller's callback.
	/// </summary>
	internal sealed class TextTemplatingService : ITextTemplating
	{
		private readonly IDictionary<string, Type> directiveProcessors;
		private bool errorsInSession;

		internal TextTemplatingService(IDictionary<string, Type> directiveProcessors)
		{
			this.directiveProcessors = directiveProcessors;
		}

		public string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback, object hierarchy)
		{
			Host host = new Host(inputFile, this.directiveProcessors, callback);
			string output = new Engine().ProcessTemplate(content, host);
			this.errorsInSession |= host.HasErrors;
			return output;
		}

		public string PreprocessTemplate(string inputFile, string content, ITextTemplatingCallback callback, string className, string classNamespace, out string[] references)
		{
			Host host = new Host(inputFile, this.directiveProcessors, callback);
			string language;
			string output = new Engine().PreprocessTemplate(content, host, className, classNamespace, out language, out references);
			this.errorsInSession |= host.HasErrors;
			return output;
		}

		public void BeginErrorSession() { this.errorsInSession = false; }

		public bool EndErrorSession() { return this.errorsInSession; }

		/// <summary>The engine host of one transformation.</summary>
		private sealed class Host : ITextTemplatingEngineHost
		{
			private readonly IDictionary<string, Type> directiveProcessors;
			private readonly ITextTemplatingCallback callback;

			internal Host(string templateFile, IDictionary<string, Type> directiveProcessors, ITextTemplatingCallback callback)
			{
				this.TemplateFile = templateFile;
				this.directiveProcessors = directiveProcessors;
				this.callback = callback;
			}

			internal bool HasErrors { get; private set; }
			public string TemplateFile { get; }

			public IList<string> StandardAssemblyReferences
			{
				get { return new[] { typeof(Uri).Assembly.Location, typeof(Enumerable).Assembly.Location, typeof(ITextTemplatingEngineHost).Assembly.Location }; }
			}

			public IList<string> StandardImports { get { return new[] { "System", "System.Linq", "System.Collections.Generic" }; } }

			public bool LoadIncludeText(string requestFileName, out string content, out string location)
			{
				location = this.ResolvePath(requestFileName);
				content = File.Exists(location) ? File.ReadAllText(location) : string.Empty;
				return File.Exists(location);
			}

			/// <summary>A rooted existing path, a file beside the program, a loaded assembly's location, else the name.</summary>
			public string ResolveAssemblyReference(string assemblyReference)
			{
				if (Path.IsPathRooted(assemblyReference) && File.Exists(assemblyReference)) return assemblyReference;
				string name = assemblyReference.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? assemblyReference : assemblyReference + ".dll";
				string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(name));
				if (File.Exists(beside)) return beside;
				Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && (a.GetName().Name == assemblyReference || a.FullName == assemblyReference));
				if (loaded != null) return loaded.Location;
				try { return Assembly.Load(assemblyReference).Location; }
				catch (Exception e) when (e is IOException || e is BadImageFormatException || e is ArgumentException) { return assemblyReference; }
			}

			public Type ResolveDirectiveProcessor(string processorName)
			{
				Type type;
				if (this.directiveProcessors.TryGetValue(processorName, out type)) return type;
				throw new InvalidOperationException("No directive processor is registered as '" + processorName + "'.");
			}

			public string ResolvePath(string path)
			{
				if (Path.IsPathRooted(path)) return path;
				return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.TemplateFile)), path));
			}

			public string ResolveParameterValue(string directiveId, string processorName, string parameterName) { return string.Empty; }
			public AppDomain ProvideTemplatingAppDomain(string content) { return AppDomain.CurrentDomain; }
			public object GetHostOption(string optionName) { return optionName == "CacheAssemblies" ? (object)true : null; }

			public void LogErrors(CompilerErrorCollection errors)
			{
				foreach (CompilerError error in errors)
				{
					this.HasErrors |= !error.IsWarning;
					if (this.callback != null) this.callback.ErrorCallback(error.IsWarning, error.ErrorText, error.Line, error.Column);
				}
			}

			public void SetFileExtension(string extension) { if (this.callback != null) this.callback.SetFileExtension(extension); }
			public void SetOutputEncoding(Encoding encoding, bool fromOutputDirective) { if (this.callback != null) this.callback.SetOutputEncoding(encoding, fromOutputDirective); }
		}
	}

	/// <summary>
	/// The project item a custom tool runs for: the hierarchy the generator's site serves, whose own site is the
	/// environment (where the generator finds the T4 service); and the progress sink that collects its errors.
	/// </summary>
	internal sealed class CustomToolSite : Microsoft.VisualStudio.OLE.Interop.IServiceProvider, IVsHierarchy, IVsGeneratorProgress
	{
		private static readonly Guid IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		private readonly Microsoft.VisualStudio.OLE.Interop.IServiceProvider environment;

		internal CustomToolSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider environment)
		{
			this.environment = environment;
		}

		/// <summary>The errors and warnings the generator reported: (warning, text, line, column), 1-based.</summary>
		internal readonly List<Tuple<bool, string, int, int>> Errors = new List<Tuple<bool, string, int, int>>();

		int Microsoft.VisualStudio.OLE.Interop.IServiceProvider.QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			if (guidService != typeof(IVsHierarchy).GUID && guidService != typeof(SVsSolution).GUID) return this.environment.QueryService(ref guidService, ref riid, out ppvObject);
			// As the environment does: the object's IUnknown for any interface it implements.
			ppvObject = IntPtr.Zero;
			Guid interfaceId = riid;
			if (interfaceId != IUnknown && !this.GetType().GetInterfaces().Any(i => i.GUID == interfaceId)) return VSConstants.E_NOINTERFACE;
			ppvObject = System.Runtime.InteropServices.Marshal.GetIUnknownForObject(this);
			return VSConstants.S_OK;
		}

		int IVsGeneratorProgress.GeneratorError(int fWarning, uint dwLevel, string bstrError, uint dwLine, uint dwColumn)
		{
			this.Errors.Add(Tuple.Create(fWarning != 0, bstrError, (int)dwLine + 1, (int)dwColumn + 1));
			return VSConstants.S_OK;
		}

		int IVsGeneratorProgress.Progress(uint nComplete, uint nTotal) { return VSConstants.S_OK; }

		int IVsHierarchy.GetSite(out Microsoft.VisualStudio.OLE.Interop.IServiceProvider ppSP) { ppSP = this; return VSConstants.S_OK; }
		int IVsHierarchy.SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp) { return VSConstants.S_OK; }
		int IVsHierarchy.QueryClose(out int pfCanClose) { pfCanClose = 1; return VSConstants.S_OK; }
		int IVsHierarchy.Close() { return VSConstants.S_OK; }
		int IVsHierarchy.GetGuidProperty(uint itemid, int propid, out Guid pguid) { pguid = Guid.Empty; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.SetGuidProperty(uint itemid, int propid, ref Guid rguid) { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.GetProperty(uint itemid, int propid, out object pvar) { pvar = null; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.SetProperty(uint itemid, int propid, object var) { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.GetNestedHierarchy(uint itemid, ref Guid iidHierarchyNested, out IntPtr ppHierarchyNested, out uint pitemidNested) { ppHierarchyNested = IntPtr.Zero; pitemidNested = 0; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.GetCanonicalName(uint itemid, out string pbstrName) { pbstrName = null; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.ParseCanonicalName(string pszName, out uint pitemid) { pitemid = VSConstants.VSITEMID_NIL; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.Unused0() { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.AdviseHierarchyEvents(IVsHierarchyEvents pEventSink, out uint pdwCookie) { pdwCookie = 0; return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.UnadviseHierarchyEvents(uint dwCookie) { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.Unused1() { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.Unused2() { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.Unused3() { return VSConstants.E_NOTIMPL; }
		int IVsHierarchy.Unused4() { return VSConstants.E_NOTIMPL; }
	}
}
