// Stand-in for Visual Studio itself: the automation model (EnvDTE) over the solution folder, with what the project calls.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using EnvDTE;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The environment's automation object (served as SID_SDTE, whose guid is that of <see cref="DTE"/>): its solution
	/// holds one project, the solution folder, and its active document is the active document window. Members the
	/// project does not call throw <see cref="NotImplementedException"/>.
	/// </summary>
	internal sealed class Dte : DTE
	{
		private readonly Ide ide;
		private readonly Environment environment;
		private readonly DteSolution solution;

		internal Dte(Ide ide, Environment environment)
		{
			this.ide = ide;
			this.environment = environment;
			this.solution = new DteSolution(new DteProject(this, environment.SolutionFolder));
		}

		/// <summary>Opens a file in the editor registered for it, as the <c>open</c> command does.</summary>
		internal void Open(string fileName)
		{
			this.ide.Open(fileName);
		}

		Solution DTE.Solution { get { return this.solution; } }

		/// <summary>The active document window's file; its project item when the file is in the solution folder.</summary>
		Document DTE.ActiveDocument
		{
			get
			{
				WindowFrame frame = this.environment.ActiveDocument;
				return frame == null ? null : new DteDocument(this.solution.Project.FindItem(frame.FileName));
			}
		}

		#region The rest of DTE: not served
		/// <summary>
		/// Every member from here to the end of the region throws NotImplementedException, whereas
		/// Visual Studio's DTE answers each of them, so package code that reaches any of them fails
		/// here even though it works in the IDE.
		/// </summary>
		void DTE.Quit() { throw new NotImplementedException(); }
		object DTE.GetObject(string Name) { throw new NotImplementedException(); }
		Properties DTE.get_Properties(string Category, string Page) { throw new NotImplementedException(); }
		Window DTE.OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		bool DTE.get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		void DTE.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotImplementedException(); }
		wizardResult DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
		string DTE.SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
		string DTE.Name { get { throw new NotImplementedException(); } }
		string DTE.FileName { get { throw new NotImplementedException(); } }
		string DTE.Version { get { throw new NotImplementedException(); } }
		object DTE.CommandBars { get { throw new NotImplementedException(); } }
		EnvDTE.Windows DTE.Windows { get { throw new NotImplementedException(); } }
		Events DTE.Events { get { throw new NotImplementedException(); } }
		AddIns DTE.AddIns { get { throw new NotImplementedException(); } }
		Window DTE.MainWindow { get { throw new NotImplementedException(); } }
		Window DTE.ActiveWindow { get { throw new NotImplementedException(); } }
		vsDisplay DTE.DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		Commands DTE.Commands { get { throw new NotImplementedException(); } }
		SelectedItems DTE.SelectedItems { get { throw new NotImplementedException(); } }
		string DTE.CommandLineArguments { get { throw new NotImplementedException(); } }
		DTE DTE.DTE { get { throw new NotImplementedException(); } }
		int DTE.LocaleID { get { throw new NotImplementedException(); } }
		WindowConfigurations DTE.WindowConfigurations { get { throw new NotImplementedException(); } }
		Documents DTE.Documents { get { throw new NotImplementedException(); } }
		Globals DTE.Globals { get { throw new NotImplementedException(); } }
		StatusBar DTE.StatusBar { get { throw new NotImplementedException(); } }
		string DTE.FullName { get { throw new NotImplementedException(); } }
		bool DTE.UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		ObjectExtenders DTE.ObjectExtenders { get { throw new NotImplementedException(); } }
		Find DTE.Find { get { throw new NotImplementedException(); } }
		vsIDEMode DTE.Mode { get { throw new NotImplementedException(); } }
		ItemOperations DTE.ItemOperations { get { throw new NotImplementedException(); } }
		UndoContext DTE.UndoContext { get { throw new NotImplementedException(); } }
		Macros DTE.Macros { get { throw new NotImplementedException(); } }
		object DTE.ActiveSolutionProjects { get { throw new NotImplementedException(); } }
		DTE DTE.MacrosIDE { get { throw new NotImplementedException(); } }
		string DTE.RegistryRoot { get { throw new NotImplementedException(); } }
		DTE DTE.Application { get { throw new NotImplementedException(); } }
		ContextAttributes DTE.ContextAttributes { get { throw new NotImplementedException(); } }
		SourceControl DTE.SourceControl { get { throw new NotImplementedException(); } }
		bool DTE.SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		Debugger DTE.Debugger { get { throw new NotImplementedException(); } }
		string DTE.Edition { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>The solution: one project.</summary>
	internal sealed class DteSolution : Solution
	{
		private readonly DteProjects projects;

		internal DteSolution(DteProject project)
		{
			this.Project = project;
			this.projects = new DteProjects(project);
		}

		/// <summary>The solution's one project.</summary>
		internal DteProject Project { get; }

		Projects _Solution.Projects { get { return this.projects; } }

		#region The rest of Solution: not served
		IEnumerator IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
		Project _Solution.Item(object index) { throw new NotImplementedException(); }
		System.Collections.IEnumerator _Solution.GetEnumerator() { throw new NotImplementedException(); }
		void _Solution.SaveAs(string FileName) { throw new NotImplementedException(); }
		Project _Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
		Project _Solution.AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
		void _Solution.Open(string FileName) { throw new NotImplementedException(); }
		void _Solution.Close(bool SaveFirst) { throw new NotImplementedException(); }
		void _Solution.Remove(Project proj) { throw new NotImplementedException(); }
		string _Solution.get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
		object _Solution.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void _Solution.Create(string Destination, string Name) { throw new NotImplementedException(); }
		ProjectItem _Solution.FindProjectItem(string FileName) { throw new NotImplementedException(); }
		string _Solution.ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
		DTE _Solution.DTE { get { throw new NotImplementedException(); } }
		DTE _Solution.Parent { get { throw new NotImplementedException(); } }
		int _Solution.Count { get { throw new NotImplementedException(); } }
		string _Solution.FileName { get { throw new NotImplementedException(); } }
		Properties _Solution.Properties { get { throw new NotImplementedException(); } }
		bool _Solution.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		string _Solution.FullName { get { throw new NotImplementedException(); } }
		bool _Solution.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		Globals _Solution.Globals { get { throw new NotImplementedException(); } }
		AddIns _Solution.AddIns { get { throw new NotImplementedException(); } }
		object _Solution.ExtenderNames { get { throw new NotImplementedException(); } }
		string _Solution.ExtenderCATID { get { throw new NotImplementedException(); } }
		bool _Solution.IsOpen { get { throw new NotImplementedException(); } }
		SolutionBuild _Solution.SolutionBuild { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>The projects of the solution: one project.</summary>
	internal sealed class DteProjects : Projects
	{
		private readonly DteProject project;

		internal DteProjects(DteProject project)
		{
			this.project = project;
		}

		IEnumerator Projects.GetEnumerator() { return new Project[] { this.project }.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return ((Projects)this).GetEnumerator(); }

		#region The rest of Projects: not served
		Project Projects.Item(object index) { throw new NotImplementedException(); }
		DTE Projects.Parent { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Count throws here, whereas Visual Studio's Projects.Count gives the number of projects;
		/// enumerating instead yields the one folder project.
		/// </summary>
		int Projects.Count { get { throw new NotImplementedException(); } }
		DTE Projects.DTE { get { throw new NotImplementedException(); } }
		Properties Projects.Properties { get { throw new NotImplementedException(); } }
		string Projects.Kind { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>The project: the solution folder, whose files and subfolders are its items.</summary>
	internal sealed class DteProject : Project
	{
		private readonly string folder;

		internal DteProject(Dte dte, string folder)
		{
			this.Dte = dte;
			this.folder = Path.GetFullPath(folder);
		}

		/// <summary>The automation object.</summary>
		internal Dte Dte { get; }

		/// <summary>The item of a file or folder of the project (at any depth), or null when the file is elsewhere or missing.</summary>
		internal DteProjectItem FindItem(string fileName)
		{
			string path = Path.GetFullPath(fileName);
			bool inside = path.StartsWith(this.folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
			return inside && (File.Exists(path) || Directory.Exists(path)) ? new DteProjectItem(this, path) : null;
		}

		ProjectItems Project.ProjectItems { get { return new DteProjectItems(this, this.folder); } }

		#region The rest of Project: not served
		void Project.SaveAs(string NewFileName) { throw new NotImplementedException(); }
		object Project.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void Project.Save(string FileName) { throw new NotImplementedException(); }
		void Project.Delete() { throw new NotImplementedException(); }
		string Project.Name { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		string Project.FileName { get { throw new NotImplementedException(); } }
		bool Project.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		Projects Project.Collection { get { throw new NotImplementedException(); } }
		DTE Project.DTE { get { throw new NotImplementedException(); } }
		string Project.Kind { get { throw new NotImplementedException(); } }
		Properties Project.Properties { get { throw new NotImplementedException(); } }
		string Project.UniqueName { get { throw new NotImplementedException(); } }
		object Project.Object { get { throw new NotImplementedException(); } }
		object Project.ExtenderNames { get { throw new NotImplementedException(); } }
		string Project.ExtenderCATID { get { throw new NotImplementedException(); } }
		string Project.FullName { get { throw new NotImplementedException(); } }
		bool Project.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		ConfigurationManager Project.ConfigurationManager { get { throw new NotImplementedException(); } }
		Globals Project.Globals { get { throw new NotImplementedException(); } }
		ProjectItem Project.ParentProjectItem { get { throw new NotImplementedException(); } }
		CodeModel Project.CodeModel { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>
	/// The items under a folder (its files and subfolders, as on disk, a file named <c>X.diagram</c> nested under the file
	/// <c>X</c>) or under a file (its <c>.diagram</c>).
	/// </summary>
	internal sealed class DteProjectItems : ProjectItems
	{
		private readonly DteProject project;
		private readonly string path;

		internal DteProjectItems(DteProject project, string path)
		{
			this.project = project;
			this.path = path;
		}

		IEnumerator ProjectItems.GetEnumerator()
		{
			// Whatever is on disk counts as an item: every subfolder and every file, subfolders
			// first, each kind sorted by name ignoring case. Visual Studio lists only the items
			// the project includes. For example, with files A and A.diagram in a folder, the
			// folder lists only A, and A's own items list A.diagram.
			string[] paths = Directory.Exists(this.path)
				? Directory.GetDirectories(this.path).OrderBy(p => p, StringComparer.OrdinalIgnoreCase)
					.Concat(Directory.GetFiles(this.path).Where(p => !(p.EndsWith(".diagram", StringComparison.OrdinalIgnoreCase) && File.Exists(p.Substring(0, p.Length - ".diagram".Length)))).OrderBy(p => p, StringComparer.OrdinalIgnoreCase)).ToArray()
				: new[] { this.path + ".diagram" }.Where(File.Exists).ToArray();
			return paths.Select(p => (ProjectItem)new DteProjectItem(this.project, p)).ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() { return ((ProjectItems)this).GetEnumerator(); }

		/// <summary>Copies the template file into the folder under <paramref name="Name"/> (an existing file is an error) and returns its item.</summary>
		ProjectItem ProjectItems.AddFromTemplate(string FileName, string Name)
		{
			string target = Path.Combine(Directory.Exists(this.path) ? this.path : Path.GetDirectoryName(this.path), Name);
			using (Stream template = File.OpenRead(FileName), copy = new FileStream(target, FileMode.CreateNew)) template.CopyTo(copy);
			// The project here is just the folder, so the copied file counts as an item only
			// because it now exists on disk, whereas Visual Studio's AddFromTemplate also adds the
			// new item to the project.
			return new DteProjectItem(this.project, target);
		}

		#region The rest of ProjectItems: not served
		ProjectItem ProjectItems.Item(object index) { throw new NotImplementedException(); }
		ProjectItem ProjectItems.AddFromFile(string FileName) { throw new NotImplementedException(); }
		ProjectItem ProjectItems.AddFromDirectory(string Directory) { throw new NotImplementedException(); }
		ProjectItem ProjectItems.AddFolder(string Name, string Kind) { throw new NotImplementedException(); }
		ProjectItem ProjectItems.AddFromFileCopy(string FilePath) { throw new NotImplementedException(); }
		object ProjectItems.Parent { get { throw new NotImplementedException(); } }
		int ProjectItems.Count { get { throw new NotImplementedException(); } }
		DTE ProjectItems.DTE { get { throw new NotImplementedException(); } }
		string ProjectItems.Kind { get { throw new NotImplementedException(); } }
		Project ProjectItems.ContainingProject { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>A file or folder of the project.</summary>
	internal sealed class DteProjectItem : ProjectItem
	{
		private readonly DteProject project;
		private string path;

		internal DteProjectItem(DteProject project, string path)
		{
			this.project = project;
			this.path = path;
		}

		/// <summary>The file name; setting it renames the file (or folder).</summary>
		string ProjectItem.Name
		{
			get
			{
				return Path.GetFileName(this.path);
			}
			set
			{
				string target = Path.Combine(Path.GetDirectoryName(this.path), value);
				if (string.Equals(target, this.path, StringComparison.Ordinal)) return;
				if (Directory.Exists(this.path)) Directory.Move(this.path, target);
				else File.Move(this.path, target);
				this.path = target;
			}
		}

		ProjectItems ProjectItem.ProjectItems { get { return new DteProjectItems(this.project, this.path); } }

		Project ProjectItem.ContainingProject { get { return this.project; } }

		/// <summary>Opens the file in the editor registered for it, as the <c>open</c> command does; the primary view only. Returns no window object.</summary>
		Window ProjectItem.Open(string ViewKind)
		{
			if (ViewKind != Constants.vsViewKindPrimary) throw new NotImplementedException("Only the primary view is served.");
			this.project.Dte.Open(this.path);
			return null;
		}

		#region The rest of ProjectItem: not served
		string ProjectItem.get_FileNames(short index) { throw new NotImplementedException(); }
		bool ProjectItem.SaveAs(string NewFileName) { throw new NotImplementedException(); }
		bool ProjectItem.get_IsOpen(string ViewKind) { throw new NotImplementedException(); }
		void ProjectItem.Remove() { throw new NotImplementedException(); }
		void ProjectItem.ExpandView() { throw new NotImplementedException(); }
		object ProjectItem.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void ProjectItem.Save(string FileName) { throw new NotImplementedException(); }
		void ProjectItem.Delete() { throw new NotImplementedException(); }
		bool ProjectItem.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		short ProjectItem.FileCount { get { throw new NotImplementedException(); } }
		ProjectItems ProjectItem.Collection { get { throw new NotImplementedException(); } }
		Properties ProjectItem.Properties { get { throw new NotImplementedException(); } }
		DTE ProjectItem.DTE { get { throw new NotImplementedException(); } }
		string ProjectItem.Kind { get { throw new NotImplementedException(); } }
		object ProjectItem.Object { get { throw new NotImplementedException(); } }
		object ProjectItem.ExtenderNames { get { throw new NotImplementedException(); } }
		string ProjectItem.ExtenderCATID { get { throw new NotImplementedException(); } }
		bool ProjectItem.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		ConfigurationManager ProjectItem.ConfigurationManager { get { throw new NotImplementedException(); } }
		FileCodeModel ProjectItem.FileCodeModel { get { throw new NotImplementedException(); } }
		Document ProjectItem.Document { get { throw new NotImplementedException(); } }
		Project ProjectItem.SubProject { get { throw new NotImplementedException(); } }
		#endregion
	}

	/// <summary>A document window's document.</summary>
	internal sealed class DteDocument : Document
	{
		private readonly ProjectItem projectItem;

		internal DteDocument(ProjectItem projectItem)
		{
			this.projectItem = projectItem;
		}

		ProjectItem Document.ProjectItem { get { return this.projectItem; } }

		#region The rest of Document: not served
		void Document.Activate() { throw new NotImplementedException(); }
		void Document.Close(vsSaveChanges Save) { throw new NotImplementedException(); }
		Window Document.NewWindow() { throw new NotImplementedException(); }
		bool Document.Redo() { throw new NotImplementedException(); }
		bool Document.Undo() { throw new NotImplementedException(); }
		vsSaveStatus Document.Save(string FileName) { throw new NotImplementedException(); }
		object Document.Object(string ModelKind) { throw new NotImplementedException(); }
		object Document.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		void Document.PrintOut() { throw new NotImplementedException(); }
		void Document.ClearBookmarks() { throw new NotImplementedException(); }
		bool Document.MarkText(string Pattern, int Flags) { throw new NotImplementedException(); }
		bool Document.ReplaceText(string FindText, string ReplaceText, int Flags) { throw new NotImplementedException(); }
		DTE Document.DTE { get { throw new NotImplementedException(); } }
		string Document.Kind { get { throw new NotImplementedException(); } }
		Documents Document.Collection { get { throw new NotImplementedException(); } }
		Window Document.ActiveWindow { get { throw new NotImplementedException(); } }
		string Document.FullName { get { throw new NotImplementedException(); } }
		string Document.Name { get { throw new NotImplementedException(); } }
		string Document.Path { get { throw new NotImplementedException(); } }
		bool Document.ReadOnly { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		bool Document.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		EnvDTE.Windows Document.Windows { get { throw new NotImplementedException(); } }
		object Document.Selection { get { throw new NotImplementedException(); } }
		object Document.ExtenderNames { get { throw new NotImplementedException(); } }
		string Document.ExtenderCATID { get { throw new NotImplementedException(); } }
		int Document.IndentSize { get { throw new NotImplementedException(); } }
		string Document.Language { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		int Document.TabSize { get { throw new NotImplementedException(); } }
		string Document.Type { get { throw new NotImplementedException(); } }
		#endregion
	}
}
