// Stand-in for Visual Studio itself: running a file's custom tool (its single-file generator) and the text templating
// service (STextTemplating) that the real TemplatedCodeGenerator asks for, backed by the real T4 Engine.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// Runs custom tools as Visual Studio does: finds the code generator registered (ProvideCodeGenerator) by the package
	/// whose editor owns the file's extension, or TemplatedCodeGenerator for a .tt file, sites it in a project item
	/// site, runs it and writes its output beside the file. The same object is the text templating service the
	/// generator asks for and the host of the T4 engine, which resolves directive processors from the packages'
	/// ProvideDirectiveProcessor registrations.
	/// </summary>
	public sealed class TextTemplatingHost : STextTemplating, ITextTemplating, ITextTemplatingComponents, ITextTemplatingEngineHost, IServiceProvider
	{
		/// <summary>The IUnknown interface id.</summary>
		private static readonly Guid IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		private readonly List<Package> packages;
		private readonly TextWriter output;
		private Engine engine;
		private readonly List<CompilerError> errors = new List<CompilerError>();
		private bool sessionErrors;

		/// <summary>Creates the service for the given (sited) packages; it reports to <paramref name="output"/>.</summary>
		public TextTemplatingHost(IEnumerable<Package> packages, TextWriter output)
		{
			this.packages = packages.ToList();
			this.output = output ?? Console.Out;
		}

		/// <summary>
		/// Runs <paramref name="file"/>'s custom tool and writes its output beside the file, named after it with the
		/// extension that the template's output directive gives; prints the output's path, or the errors instead when
		/// there are any. Returns the output's path, or null when nothing was written.
		/// </summary>
		public static string RunCustomTool(IEnumerable<Package> packages, string file, TextWriter output)
		{
			return new TextTemplatingHost(packages, output).RunCustomTool(file);
		}

		/// <summary>Runs <paramref name="file"/>'s custom tool (see the static overload).</summary>
		public string RunCustomTool(string file)
		{
			this.errors.Clear();
			file = Path.GetFullPath(file);
			if (!File.Exists(file))
			{
				this.output.WriteLine("File not found: " + file);
				return null;
			}
			string extension = Path.GetExtension(file);
			Type generatorType = string.Equals(extension, ".tt", StringComparison.OrdinalIgnoreCase) ? typeof(TemplatedCodeGenerator)
				: (from package in this.packages
				   where Attributes<ProvideEditorExtensionAttribute>(package).Any(e => string.Equals(e.Extension, extension, StringComparison.OrdinalIgnoreCase))
				   from registration in Attributes<ProvideCodeGeneratorAttribute>(package)
				   select registration.Type).FirstOrDefault();
			if (generatorType == null)
			{
				this.output.WriteLine("No custom tool is registered for " + extension + " files.");
				return null;
			}

			// In Visual Studio the options page of Text Templating decides whether a security dialog asks first; here it is off.
			new OrchestratorOptionsAutomation(new System.ComponentModel.Design.ServiceContainer()).ShowWarningDialog = false;
			object generator = Activator.CreateInstance(generatorType);
			byte[] bytes = null;
			string defaultExtension;
			try
			{
				((Microsoft.VisualStudio.OLE.Interop.IObjectWithSite)generator).SetSite(new TextTemplatingSite(this));
				IVsSingleFileGenerator singleFileGenerator = (IVsSingleFileGenerator)generator;
				IntPtr[] contents = new IntPtr[1];
				uint length;
				int hr = singleFileGenerator.Generate(file, File.ReadAllText(file), string.Empty, contents, out length, new TextTemplatingProgress(this));
				if (contents[0] != IntPtr.Zero)
				{
					bytes = new byte[length];
					Marshal.Copy(contents[0], bytes, 0, (int)length);
					Marshal.FreeCoTaskMem(contents[0]);
				}
				if (ErrorHandler.Failed(hr) && !this.errors.Any(e => !e.IsWarning)) this.AddError(file, "The custom tool " + generatorType.Name + " failed (0x" + hr.ToString("X8") + ").");
				singleFileGenerator.DefaultExtension(out defaultExtension);
			}
			finally
			{
				IDisposable disposable = generator as IDisposable;
				if (disposable != null) disposable.Dispose();
				// The engine's finalizer flushes its telemetry and waits for it, which never ends while an AppDomain unloads.
				if (this.engine != null) this.engine.Dispose();
				this.engine = null;
			}

			foreach (CompilerError error in this.errors) this.output.WriteLine(Format(error, file));
			if (bytes == null || this.errors.Any(e => !e.IsWarning)) return null;
			string outputFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + defaultExtension);
			File.WriteAllBytes(outputFile, bytes);
			this.output.WriteLine("Generated " + outputFile);
			return outputFile;
		}

		/// <summary>The registration attributes of a package's class (and its bases).</summary>
		private static IEnumerable<T> Attributes<T>(Package package) where T : Attribute
		{
			return package.GetType().GetCustomAttributes(typeof(T), true).Cast<T>();
		}

		/// <summary>An error as the Error List shows it: file(line,column): error|warning: text (the file is the input's if the error names none).</summary>
		private static string Format(CompilerError error, string file)
		{
			string place = (string.IsNullOrEmpty(error.FileName) ? file : error.FileName) + (error.Line > 0 ? "(" + error.Line + "," + Math.Max(error.Column, 1) + ")" : string.Empty);
			return place + ": " + (error.IsWarning ? "warning" : "error") + ": " + error.ErrorText;
		}

		private void AddError(string file, string text)
		{
			this.errors.Add(new CompilerError(file, 0, 0, null, text));
			this.sessionErrors = true;
		}

		#region ITextTemplating, ITextTemplatingComponents: the service, with the real engine
		/// <summary>The callback of the running template: it learns errors, the output extension and encoding.</summary>
		public ITextTemplatingCallback Callback { get; set; }

		/// <summary>The project hierarchy of the running template.</summary>
		public object Hierarchy { get; set; }

		/// <summary>The file of the running template.</summary>
		public string InputFile { get; set; }

		ITextTemplatingEngine ITextTemplatingComponents.Engine
		{
			get { return this.TemplatingEngine; }
		}

		ITextTemplatingEngineHost ITextTemplatingComponents.Host
		{
			get { return this; }
		}

		/// <summary>The real T4 engine of the run, made when first asked for; a custom tool run disposes it at its end.</summary>
		private Engine TemplatingEngine
		{
			get { return this.engine ?? (this.engine = new Engine()); }
		}

		public void BeginErrorSession()
		{
			this.sessionErrors = false;
		}

		public bool EndErrorSession()
		{
			return this.sessionErrors;
		}

		public string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback, object hierarchy)
		{
			this.InputFile = inputFile;
			this.Callback = callback;
			this.Hierarchy = hierarchy;
			try
			{
				return this.TemplatingEngine.ProcessTemplate(content, this);
			}
			catch (Exception e)
			{
				this.LogErrors(new CompilerErrorCollection { new CompilerError(inputFile, 0, 0, null, e.ToString()) });
				return string.Empty;
			}
		}

		public string PreprocessTemplate(string inputFile, string content, ITextTemplatingCallback callback, string className, string classNamespace, out string[] references)
		{
			this.InputFile = inputFile;
			this.Callback = callback;
			string language;
			return this.TemplatingEngine.PreprocessTemplate(content, this, className, classNamespace, out language, out references);
		}
		#endregion

		#region ITextTemplatingEngineHost: files, assemblies and directive processors for the engine
		/// <summary>The running template's file (for a custom tool: the model file the template was made for).</summary>
		public string TemplateFile
		{
			get { return this.InputFile; }
		}

		public IList<string> StandardAssemblyReferences
		{
			get
			{
				return new[] { typeof(Uri), typeof(Enumerable), typeof(TextTransformation), typeof(ITextTemplatingEngineHost) }
					.Select(t => t.Assembly.Location).ToList();
			}
		}

		public IList<string> StandardImports
		{
			get { return new[] { "System" }; }
		}

		public object GetHostOption(string optionName)
		{
			return null;
		}

		public bool LoadIncludeText(string requestFileName, out string content, out string location)
		{
			location = this.ResolvePath(requestFileName);
			content = File.Exists(location) ? File.ReadAllText(location) : string.Empty;
			return File.Exists(location);
		}

		public void LogErrors(CompilerErrorCollection errors)
		{
			foreach (CompilerError error in errors)
			{
				this.errors.Add(error);
				this.sessionErrors |= !error.IsWarning;
				if (this.Callback != null) this.Callback.ErrorCallback(error.IsWarning, error.ErrorText, error.Line, error.Column);
			}
		}

		public AppDomain ProvideTemplatingAppDomain(string content)
		{
			return AppDomain.CurrentDomain;
		}

		/// <summary>A path as given, else a file beside the template or this program, else an assembly already loaded.</summary>
		public string ResolveAssemblyReference(string assemblyReference)
		{
			if (Path.IsPathRooted(assemblyReference)) return assemblyReference;
			foreach (string folder in new[] { Path.GetDirectoryName(this.TemplateFile ?? string.Empty), AppDomain.CurrentDomain.BaseDirectory })
			{
				string candidate = Path.Combine(folder ?? string.Empty, assemblyReference);
				if (File.Exists(candidate)) return candidate;
				if (File.Exists(candidate + ".dll")) return candidate + ".dll";
			}
			string name = new AssemblyName(assemblyReference).Name;
			Assembly loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
			return loaded != null ? loaded.Location : assemblyReference;
		}

		/// <summary>The directive processor that a package registered under <paramref name="processorName"/>.</summary>
		public Type ResolveDirectiveProcessor(string processorName)
		{
			Type processor = this.packages.SelectMany(p => Attributes<ProvideDirectiveProcessorAttribute>(p))
				.Where(a => string.Equals(a.Name, processorName, StringComparison.OrdinalIgnoreCase)).Select(a => a.Type).FirstOrDefault();
			if (processor == null) throw new FileNotFoundException("No directive processor is registered as '" + processorName + "'.");
			return processor;
		}

		public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
		{
			return string.Empty;
		}

		/// <summary>A rooted path as given, else relative to the template's folder.</summary>
		public string ResolvePath(string path)
		{
			if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path) || string.IsNullOrEmpty(this.TemplateFile)) return path;
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(this.TemplateFile), path));
		}

		public void SetFileExtension(string extension)
		{
			if (this.Callback != null) this.Callback.SetFileExtension(extension);
		}

		public void SetOutputEncoding(Encoding encoding, bool fromOutputDirective)
		{
			if (this.Callback != null) this.Callback.SetOutputEncoding(encoding, fromOutputDirective);
		}
		#endregion

		/// <summary>The environment's services, through the first package's site (a host-specific template's store uses them).</summary>
		public object GetService(Type serviceType)
		{
			return this.packages.Select(p => ((IServiceProvider)p).GetService(serviceType)).FirstOrDefault(s => s != null);
		}

		/// <summary>
		/// The site of the file's project item: it is also the project hierarchy, whose site serves the text templating
		/// service and passes every other request to the packages' sites.
		/// </summary>
		private sealed class TextTemplatingSite : IOleServiceProvider, IVsHierarchy
		{
			private readonly TextTemplatingHost host;

			internal TextTemplatingSite(TextTemplatingHost host) { this.host = host; }

			public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
			{
				ppvObject = IntPtr.Zero;
				object service = guidService == typeof(STextTemplating).GUID ? this.host : guidService == typeof(IVsHierarchy).GUID ? (object)this : null;
				if (service == null)
				{
					foreach (IOleServiceProvider package in this.host.packages)
						if (ErrorHandler.Succeeded(package.QueryService(ref guidService, ref riid, out ppvObject)) && ppvObject != IntPtr.Zero) return VSConstants.S_OK;
					return VSConstants.E_NOINTERFACE;
				}
				IntPtr unknown = Marshal.GetIUnknownForObject(service);
				if (riid == IUnknown)
				{
					ppvObject = unknown;
					return VSConstants.S_OK;
				}
				try { return Marshal.QueryInterface(unknown, ref riid, out ppvObject); }
				finally { Marshal.Release(unknown); }
			}

			public int GetSite(out IOleServiceProvider ppSP) { ppSP = this; return VSConstants.S_OK; }
			public int SetSite(IOleServiceProvider psp) { return VSConstants.E_NOTIMPL; }
			public int QueryClose(out int pfCanClose) { pfCanClose = 1; return VSConstants.S_OK; }
			public int Close() { return VSConstants.S_OK; }
			public int GetGuidProperty(uint itemid, int propid, out Guid pguid) { pguid = Guid.Empty; return VSConstants.E_NOTIMPL; }
			public int SetGuidProperty(uint itemid, int propid, ref Guid rguid) { return VSConstants.E_NOTIMPL; }
			public int GetProperty(uint itemid, int propid, out object pvar) { pvar = null; return VSConstants.E_NOTIMPL; }
			public int SetProperty(uint itemid, int propid, object var) { return VSConstants.E_NOTIMPL; }
			public int GetNestedHierarchy(uint itemid, ref Guid iidHierarchyNested, out IntPtr ppHierarchyNested, out uint pitemidNested) { ppHierarchyNested = IntPtr.Zero; pitemidNested = 0; return VSConstants.E_NOTIMPL; }
			public int GetCanonicalName(uint itemid, out string pbstrName) { pbstrName = null; return VSConstants.E_NOTIMPL; }
			public int ParseCanonicalName(string pszName, out uint pitemid) { pitemid = 0; return VSConstants.E_NOTIMPL; }
			public int AdviseHierarchyEvents(IVsHierarchyEvents pEventSink, out uint pdwCookie) { pdwCookie = 0; return VSConstants.E_NOTIMPL; }
			public int UnadviseHierarchyEvents(uint dwCookie) { return VSConstants.E_NOTIMPL; }
			public int Unused0() { return VSConstants.E_NOTIMPL; }
			public int Unused1() { return VSConstants.E_NOTIMPL; }
			public int Unused2() { return VSConstants.E_NOTIMPL; }
			public int Unused3() { return VSConstants.E_NOTIMPL; }
			public int Unused4() { return VSConstants.E_NOTIMPL; }
		}

		/// <summary>The progress sink of a generator run: its errors join the run's errors.</summary>
		private sealed class TextTemplatingProgress : IVsGeneratorProgress
		{
			private readonly TextTemplatingHost host;

			internal TextTemplatingProgress(TextTemplatingHost host) { this.host = host; }

			public int GeneratorError(int fWarning, uint dwLevel, string bstrError, uint dwLine, uint dwColumn)
			{
				this.host.errors.Add(new CompilerError(this.host.InputFile, (int)dwLine + 1, (int)dwColumn + 1, null, bstrError) { IsWarning = fWarning != 0 });
				this.host.sessionErrors |= fWarning == 0;
				return VSConstants.S_OK;
			}

			public int Progress(uint nComplete, uint nTotal) { return VSConstants.S_OK; }
		}
	}
}
