// Stand-in for Visual Studio itself: the commands a user gives the environment, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The environment as its user sees it: it loads the packages beside the program, then runs commands (open,
	/// explorer, select, properties, menu, command, save...) and prints what Visual Studio would show. The command
	/// set and output formats are in README.md.
	/// </summary>
	internal sealed partial class Ide
	{
		private readonly Environment environment;
		private readonly TextWriter output;
		internal readonly List<LoadedPackage> Packages = new List<LoadedPackage>();

		internal Ide(string solutionFolder, TextWriter output)
		{
			this.output = output;
			this.environment = new Environment(solutionFolder) { Out = output };
			this.environment.AddService(typeof(EnvDTE.DTE), new Dte(this, this.environment));
		}

		/// <summary>Loads every *.DslPackage.dll in <paramref name="folder"/>: registers its package's attributes, then sites the package.</summary>
		internal void LoadPackages(string folder)
		{
			// Every package found is created and sited here in file-name order, before any command
			// runs. Visual Studio instead loads a package on demand, when one of its registered
			// editors, services or commands is first needed or an autoload context applies.
			foreach (string file in Directory.GetFiles(folder, "*.DslPackage.dll").OrderBy(f => f, StringComparer.Ordinal))
			{
				try
				{
					Assembly assembly = Assembly.LoadFrom(file);
					foreach (Type type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Package).IsAssignableFrom(t)))
					{
						LoadedPackage package = LoadedPackage.Register(type);
						package.Site(this.environment);
						this.Packages.Add(package);
						this.output.WriteLine("Loaded package " + type.Name + " (" + assembly.GetName().Name + ")");
						foreach (EditorRegistration editor in package.Editors) this.output.WriteLine("  editor: " + editor.Extension + " -> " + (editor.Name ?? editor.FactoryGuid.ToString("B")) + (this.environment.EditorFactories.ContainsKey(editor.FactoryGuid) ? string.Empty : " (factory not registered)"));
						foreach (Type toolWindow in package.ToolWindows) this.output.WriteLine("  tool window: " + toolWindow.Name);
						if (package.CommandTable != null) this.output.WriteLine("  menu resource " + package.MenuResourceId + ": " + package.CommandTable.Menus.Count + " menus, " + package.CommandTable.Buttons.Count + " commands");
						foreach (string processor in package.DirectiveProcessors.Keys) this.output.WriteLine("  directive processor: " + processor);
						foreach (CodeGeneratorRegistration generator in package.CodeGenerators) this.output.WriteLine("  custom tool: " + generator.Name);
					}
				}
				catch (Exception e)
				{
					Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
					this.output.WriteLine("Package load failure: " + Path.GetFileName(file) + ": " + inner.GetType().Name + ": " + inner.Message);
				}
			}
		}

		/// <summary>Runs one command line; false for <c>quit</c>.</summary>
		internal bool Run(string line)
		{
			List<int> starts = new List<int>();
			List<string> words = Tokenize(line, starts);
			if (words.Count == 0) return true;
			string command = words[0].ToLowerInvariant();
			List<string> args = words.Skip(1).ToList();
			List<string> typed = starts.Skip(1).Select(start => AsTyped(line.Substring(start))).ToList();
			try
			{
				switch (command)
				{
					case "quit": return false;
					case "open": this.Open(Argument(args, "FILE")); break;
					case "errors": this.PrintErrors(); break;
					case "explorer": this.Explorer(); break;
					case "select": this.Select(string.Join(" ", args)); break;
					case "properties": this.Properties(); break;
					case "set": this.Set(args, typed); break;
					case "edit": this.Edit(args, typed); break;
					case "menu": this.Menu(); break;
					case "command": this.Command(string.Join(" ", args)); break;
					case "delete": this.RunStandard(StandardCommands.Delete, "Delete"); break;
					case "copy": this.RunStandard(StandardCommands.Copy, "Copy"); break;
					case "paste": this.RunStandard(StandardCommands.Paste, "Paste"); break;
					case "toolbox": this.Toolbox(); break;
					case "drop": this.Drop(args); break;
					case "save": this.Save(args.FirstOrDefault()); break;
					case "close": this.Close(); break;
					case "answer": this.environment.PendingAnswer = Argument(args, "BUTTON"); this.output.WriteLine("The next message box gets '" + this.environment.PendingAnswer + "' pressed."); break;
					case "shapes": this.Shapes(); break;
					case "connect": this.Connect(args); break;
					case "customtool": this.CustomTool(Argument(args, "FILE")); break;
					default: this.output.WriteLine("Unknown command: " + words[0]); break;
				}
				this.Repaint();
			}
			catch (NotImplementedException e)
			{
				MethodBase method = new System.Diagnostics.StackTrace(e).GetFrames()?.FirstOrDefault()?.GetMethod();
				this.output.WriteLine("Not served yet: '" + command + "' needs " + (method == null ? "a runtime member" : method.DeclaringType.Name + "." + method.Name) + ", which the stand-in runtime does not have yet.");
			}
			catch (UsageException e)
			{
				this.output.WriteLine(e.Message);
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				this.output.WriteLine("Error: " + inner.GetType().Name + ": " + inner.Message);
			}
			return true;
		}

		/// <summary>Repaints the open designers after a command, as their windows do: each shape's decorators read their properties again.</summary>
		private void Repaint()
		{
			foreach (WindowFrame window in this.environment.DocumentWindows.ToList())
			{
				SingleDiagramDocView view = window.View as SingleDiagramDocView;
				if (view != null && view.Diagram != null && !view.Diagram.IsDeleted) view.Diagram.DescribeShapes();
			}
		}

		#region Documents
		/// <summary>Opens a file (relative to the solution folder) in the editor registered for its extension, or activates its window; prints the Error List.</summary>
		internal void Open(string file)
		{
			string path = Path.GetFullPath(Path.Combine(this.environment.SolutionFolder, file));
			WindowFrame open = this.environment.DocumentWindows.FirstOrDefault(w => string.Equals(w.FileName, path, StringComparison.OrdinalIgnoreCase));
			if (open != null)
			{
				ErrorHandler.ThrowOnFailure(((IVsWindowFrame)open).Show());
				this.output.WriteLine("Activated " + this.Relative(path));
				return;
			}
			if (!File.Exists(path)) throw new UsageException("File not found: " + this.Relative(path));
			EditorRegistration editor = this.Packages.SelectMany(p => p.Editors).Where(e => string.Equals(e.Extension, Path.GetExtension(path), StringComparison.OrdinalIgnoreCase)).OrderByDescending(e => e.Priority).FirstOrDefault();
			if (editor == null) throw new UsageException("No editor is registered for " + Path.GetExtension(path) + " files.");
			try
			{
				WindowFrame frame = this.environment.OpenDocument(path, editor);
				SingleDiagramDocView view = frame.View as SingleDiagramDocView;
				if (view != null && view.Diagram != null) view.SelectObjects(new object[] { view.Diagram });
				this.output.WriteLine("Opened " + this.Relative(path) + " in " + (editor.Name ?? "the editor " + editor.FactoryGuid.ToString("B")));
			}
			catch (Exception e) when (!(e is NotImplementedException))
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				this.output.WriteLine("Cannot open " + this.Relative(path) + ": " + inner.Message);
			}
			this.PrintErrors();
		}

		private void Save(string file)
		{
			WindowFrame frame = this.RequireDocument();
			string path = file == null ? null : Path.GetFullPath(Path.Combine(this.environment.SolutionFolder, file));
			int result = ((IPersistFileFormat)frame.DocData).Save(path, 1, 0);
			if (result == VSConstants.OLE_E_PROMPTSAVECANCELLED)
			{
				this.output.WriteLine("Save cancelled.");
				return;
			}
			ErrorHandler.ThrowOnFailure(result);
			frame.FileName = ((ModelingDocData)frame.DocData).FileName;
			this.output.WriteLine("Saved " + this.Relative(frame.FileName));
		}

		private void Close()
		{
			WindowFrame frame = this.RequireDocument();
			bool dirty = ((ModelingDocData)frame.DocData).IsDirty;
			// Closing throws away unsaved changes without asking. Visual Studio, when a user
			// closes a modified document, asks first whether to save it.
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).CloseFrame((uint)__FRAMECLOSE.FRAMECLOSE_NoSave));
			this.output.WriteLine("Closed " + this.Relative(frame.FileName) + (dirty ? " (unsaved changes discarded)" : string.Empty));
		}

		private void PrintErrors()
		{
			IList<ErrorListEntry> entries = this.environment.ErrorList;
			Func<__VSERRORCATEGORY, int> count = c => entries.Count(e => e.Category == c);
			this.output.WriteLine("Error List: " + Plural(count(__VSERRORCATEGORY.EC_ERROR), "error") + ", " + Plural(count(__VSERRORCATEGORY.EC_WARNING), "warning") + ", " + Plural(count(__VSERRORCATEGORY.EC_MESSAGE), "message"));
			foreach (ErrorListEntry entry in entries)
			{
				string kind = entry.Category == __VSERRORCATEGORY.EC_ERROR ? "Error" : entry.Category == __VSERRORCATEGORY.EC_WARNING ? "Warning" : "Message";
				string place = string.IsNullOrEmpty(entry.Document) ? string.Empty : this.Relative(entry.Document) + "(" + entry.Line + "," + entry.Column + "): ";
				this.output.WriteLine("  " + kind.PadRight(8) + place + entry.Text);
			}
		}
		#endregion

		/// <summary>
		/// Runs the custom tool that the package of the file's designer registers (ProvideCodeGenerator), or T4 itself for
		/// a .tt file, as Visual Studio does for a project item whose Custom Tool is set; the output is written beside the file.
		/// </summary>
		private void CustomTool(string file)
		{
			string path = Path.GetFullPath(Path.Combine(this.environment.SolutionFolder, file));
			if (!File.Exists(path)) throw new UsageException("File not found: " + this.Relative(path));
			TextTemplatingHost.RunCustomTool(this.Packages.Select(p => p.Package), path, this.output);
		}

		#region Explorer, toolbox, selection
		private void Explorer()
		{
			LoadedPackage package = this.PackageOf(this.RequireDocument());
			CommandItem command = package.CommandTable == null ? null : package.CommandTable.Placements
				.Where(p => p.Parent.Equals(new CommandKey(CommandTable.MainMenu, CommandTable.OtherWindowsGroup)))
				.Select(p => package.CommandTable.Find(p.Item)).FirstOrDefault();
			if (command == null) throw new UsageException("The designer's package places no command in View > Other Windows.");
			this.Invoke(package, command.Key, command.Text);
			ModelExplorerToolWindow window = this.environment.ActiveWindow == null ? null : this.environment.ActiveWindow.View as ModelExplorerToolWindow;
			if (window == null) throw new UsageException("'" + command.Text + "' showed no model explorer.");
			this.output.WriteLine(window.Caption);
			if (window.TreeContainer != null) PrintNodes(window.TreeContainer.RootNodes.Cast<System.Windows.Forms.TreeNode>(), 1, window.GetSelectedComponents());
		}

		private void PrintNodes(IEnumerable<System.Windows.Forms.TreeNode> nodes, int depth, ICollection selection)
		{
			foreach (System.Windows.Forms.TreeNode node in nodes)
			{
				bool selected = node.Tag != null && selection.Cast<object>().Contains(node.Tag);
				this.output.WriteLine(new string(' ', depth * 2) + node.Text + (selected ? " *" : string.Empty));
				PrintNodes(node.Nodes.Cast<System.Windows.Forms.TreeNode>(), depth + 1, selection);
			}
		}

		private void Toolbox()
		{
			WindowFrame frame = this.RequireDocument();
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).Show());
			SingleDiagramDocView view = (SingleDiagramDocView)frame.View;
			this.output.WriteLine("Toolbox tab '" + view.ToolboxTabName + "':");
			foreach (System.Drawing.Design.ToolboxItem item in this.environment.Toolbox.GetToolboxItems(view.ToolboxTabName))
			{
				this.output.WriteLine("  " + item.DisplayName + (string.IsNullOrEmpty(item.Description) ? string.Empty : ": " + item.Description));
			}
		}

		/// <summary>The toolbox item of the active designer's tab with that name.</summary>
		private ModelingToolboxItem ToolboxItem(SingleDiagramDocView view, string name)
		{
			ModelingToolboxItem item = this.environment.Toolbox.GetToolboxItems(view.ToolboxTabName).OfType<ModelingToolboxItem>().FirstOrDefault(i => string.Equals(i.DisplayName.Replace(" ", string.Empty), name.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase));
			if (item == null) throw new UsageException("No toolbox item '" + name + "' in the tab '" + view.ToolboxTabName + "'.");
			return item;
		}

		/// <summary>The shape of a named element on the view's diagram.</summary>
		private ShapeElement ShapeOf(SingleDiagramDocView view, string name)
		{
			ModelElement element = this.FindElement(view.DocData.Store, name);
			ShapeElement shape = PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().FirstOrDefault(s => s.Diagram == view.Diagram);
			if (shape == null) throw new UsageException(name + " has no shape on the diagram.");
			return shape;
		}

		/// <summary>Prints what the designer paints: each shape with its bounds, decorators and compartments, then each connector.</summary>
		private void Shapes()
		{
			WindowFrame frame = this.RequireDocument();
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).Show());
			SingleDiagramDocView view = (SingleDiagramDocView)frame.View;
			if (view.Diagram == null) throw new UsageException("The designer shows no diagram.");
			IList<ShapeDescription> shapes = view.Diagram.DescribeShapes();
			this.output.WriteLine("Diagram " + view.Diagram.GetType().Name + ": " + shapes.Count(d => !d.IsConnector) + " shapes, " + shapes.Count(d => d.IsConnector) + " connectors" + (view.Diagram.ShowGrid ? string.Empty : ", grid hidden"));
			foreach (ShapeDescription shape in shapes)
			{
				foreach (string line in shape.ToString().Split(new[] { System.Environment.NewLine }, StringSplitOptions.None)) this.output.WriteLine("  " + line);
			}
		}

		/// <summary>Selects a connection tool and drags from one shape to another.</summary>
		private void Connect(List<string> args)
		{
			if (args.Count != 3) throw new UsageException("Usage: connect TOOL FROM TO");
			WindowFrame frame = this.RequireDocument();
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).Show());
			SingleDiagramDocView view = (SingleDiagramDocView)frame.View;
			ModelingToolboxItem item = this.ToolboxItem(view, args[0]);
			ShapeElement from = this.ShapeOf(view, args[1]), to = this.ShapeOf(view, args[2]);
			this.environment.Toolbox.SetSelectedToolboxItem(item);
			bool connected;
			try { connected = view.Diagram.RunConnectGesture(from, to); }
			finally { this.environment.Toolbox.SelectedToolboxItemUsed(); }
			if (!connected) throw new UsageException("'" + item.DisplayName + "' cannot connect " + args[1] + " to " + args[2] + ".");
			this.output.WriteLine("Connected " + args[1] + " to " + args[2] + " with '" + item.DisplayName + "'");
		}

		/// <summary>Drags a toolbox item onto the diagram or onto a named element's shape: the diagram merges the item's prototype into that shape's element.</summary>
		private void Drop(List<string> args)
		{
			WindowFrame frame = this.RequireDocument();
			ErrorHandler.ThrowOnFailure(((IVsWindowFrame)frame).Show());
			SingleDiagramDocView view = (SingleDiagramDocView)frame.View;
			if (view.Diagram == null) throw new UsageException("The designer shows no diagram.");
			int on = args.FindIndex(a => a == "on");
			ModelingToolboxItem item = this.ToolboxItem(view, string.Join(" ", on < 0 ? args : args.Take(on)));
			if (item.Prototype == null) throw new UsageException("'" + item.DisplayName + "' is a connection tool: use connect.");
			string targetName = on < 0 ? null : string.Join(" ", args.Skip(on + 1));
			ShapeElement target = targetName == null ? null : this.ShapeOf(view, targetName);
			IList<ModelElement> added = view.Diagram.Drop(item.Prototype, target, null);
			if (added == null) throw new UsageException("'" + item.DisplayName + "' cannot be dropped on " + (targetName ?? "the diagram") + ".");
			this.output.WriteLine("Dropped '" + item.DisplayName + "' on " + (targetName ?? "the diagram") + ": added " + string.Join(", ", added.Select(Describe)));
		}

		/// <summary>Selects in the active window: in a designer the element's shape (or the element itself when it is a compartment item), in an explorer its node.</summary>
		private void Select(string name)
		{
			if (name.Length == 0) throw new UsageException("Usage: select NAME | select diagram");
			WindowFrame document = this.RequireDocument();
			ModelExplorerToolWindow explorer = this.environment.ActiveWindow == null ? null : this.environment.ActiveWindow.View as ModelExplorerToolWindow;
			if (name == "diagram" || explorer == null)
			{
				ErrorHandler.ThrowOnFailure(((IVsWindowFrame)document).Show());
				SingleDiagramDocView view = (SingleDiagramDocView)document.View;
				if (name == "diagram")
				{
					if (view.Diagram == null) throw new UsageException("The designer shows no diagram.");
					view.SelectObjects(new object[] { view.Diagram });
					this.output.WriteLine("Selected the diagram");
					return;
				}
				int arrow = name.IndexOf("->", StringComparison.Ordinal);
				if (arrow > 0)
				{
					string[] target = name.Substring(arrow + 2).Split('#');
					ModelElement from = this.FindElement(view.DocData.Store, name.Substring(0, arrow)), to = this.FindElement(view.DocData.Store, target[0]);
					List<BinaryLinkShape> connectors = view.Diagram.Descendants.OfType<BinaryLinkShape>().Where(c => c.FromShape != null && c.FromShape.ModelElement == from && c.ToShape != null && c.ToShape.ModelElement == to).ToList();
					int index = 1;
					if (connectors.Count == 0) throw new UsageException("No connector from " + name.Substring(0, arrow) + " to " + target[0] + " on the diagram.");
					if (target.Length == 1 && connectors.Count > 1) throw new UsageException("'" + name + "' is ambiguous: " + connectors.Count + " connectors; add #1 to #" + connectors.Count + ".");
					if (target.Length > 1 && (!int.TryParse(target[1], out index) || index < 1 || index > connectors.Count)) throw new UsageException("No connector " + name + ".");
					BinaryLinkShape connector = connectors[index - 1];
					view.SelectObjects(new object[] { connector });
					this.output.WriteLine("Selected " + name + " (" + connector.ModelElement.GetDomainClass().DisplayName + ")");
					return;
				}
				ModelElement element = this.FindElement(view.DocData.Store, name);
				ShapeElement shape = PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().FirstOrDefault(s => s.Diagram == view.Diagram);
				ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
				if (shape == null && (parent == null || !PresentationViewsSubject.GetPresentation(parent).OfType<ShapeElement>().Any())) throw new UsageException(name + " has no shape on the diagram.");
				view.SelectObjects(new object[] { (object)shape ?? element });
				this.output.WriteLine("Selected " + Describe(element) + (shape == null ? " (compartment item)" : string.Empty));
				return;
			}
			ModelElement selected = this.FindElement(((ModelingDocData)document.DocData).Store, name);
			explorer.RefreshTree();
			if (explorer.TreeContainer == null || explorer.TreeContainer.FindNode(selected) == null) throw new UsageException(name + " is not in the " + explorer.Caption + ".");
			explorer.SelectObjects(new object[] { selected });
			this.output.WriteLine("Selected " + Describe(selected) + " in " + explorer.Caption);
		}
		#endregion

		#region Menus and commands
		private void Menu()
		{
			LoadedPackage package;
			CommandKey menu = this.ContextMenu(out package);
			CommandItem menuItem = package.CommandTable.Find(menu);
			this.output.WriteLine("Context menu " + (string.IsNullOrEmpty(menuItem.Text) ? menu.ToString() : "'" + menuItem.Text + "'") + ":");
			bool first = true;
			foreach (IList<CommandItem> group in package.CommandTable.GetMenuGroups(menu))
			{
				List<MenuEntry> entries = group.SelectMany(item => this.Entries(package, item)).ToList();
				if (entries.Count == 0) continue;
				if (!first) this.output.WriteLine("  ---");
				first = false;
				foreach (MenuEntry entry in entries) this.output.WriteLine("  " + entry.Text.PadRight(28) + " " + entry.State);
			}
		}

		private void Command(string text)
		{
			if (text.Length == 0) throw new UsageException("Usage: command TEXT");
			LoadedPackage package;
			CommandKey menu = this.ContextMenu(out package);
			MenuEntry entry = package.CommandTable.GetMenuGroups(menu).SelectMany(g => g).SelectMany(item => this.Entries(package, item))
				.FirstOrDefault(e => string.Equals(e.Text.Replace("&", string.Empty), text.Replace("&", string.Empty), StringComparison.OrdinalIgnoreCase));
			if (entry == null) throw new UsageException("The context menu has no command '" + text + "'.");
			this.Invoke(package, entry.Key, entry.Text);
		}

		/// <summary>Runs a standard command (Delete, Copy, Paste) on the selection of the active window.</summary>
		private void RunStandard(CommandID id, string text)
		{
			WindowFrame frame = this.RequireDocument();
			this.Invoke(this.PackageOf(frame), new CommandKey(id.Guid, id.ID), text);
		}

		/// <summary>Asks the command's status, as a click does, and runs it when it is visible and enabled; prints the Error List when the command changed it.</summary>
		private void Invoke(LoadedPackage package, CommandKey key, string text)
		{
			MenuCommand command = package.MenuCommandService == null ? null : package.MenuCommandService.FindCommand(new CommandID(key.Guid, key.Id));
			if (command == null) throw new UsageException("No package handles '" + text + "'.");
			int status = command.OleStatus;
			if ((status & 0x10) != 0 || (status & 2) == 0) throw new UsageException("'" + text + "' is " + ((status & 0x10) != 0 ? "hidden" : "disabled") + ".");
			string errorsBefore = this.ErrorListText();
			command.Invoke();
			this.output.WriteLine("Ran '" + text + "'.");
			if (this.ErrorListText() != errorsBefore) this.PrintErrors();
		}

		/// <summary>The context menu of the active window: the designer's or the model explorer's.</summary>
		private CommandKey ContextMenu(out LoadedPackage package)
		{
			WindowFrame document = this.RequireDocument();
			package = this.PackageOf(document);
			if (package.CommandTable == null) throw new UsageException("The designer's package has no command table.");
			object view = this.environment.ActiveWindow == null ? null : this.environment.ActiveWindow.View;
			CommandID id = view is ModelExplorerToolWindow ? ((ModelExplorerToolWindow)view).TreeContainer.ContextMenu : ((SingleDiagramDocView)document.View).ContextMenu;
			if (id == null) throw new UsageException("The active window has no context menu.");
			return new CommandKey(id.Guid, id.ID);
		}

		/// <summary>The entries a command table button shows: itself, or for a dynamic item start the commands that follow it.</summary>
		private IEnumerable<MenuEntry> Entries(LoadedPackage package, CommandItem item)
		{
			int count = item.HasFlag("DynamicItemStart") ? int.MaxValue : 1;
			for (int i = 0; i < count; i++)
			{
				CommandKey key = new CommandKey(item.Key.Guid, item.Key.Id + i);
				MenuCommand command = package.MenuCommandService == null ? null : package.MenuCommandService.FindCommand(new CommandID(key.Guid, key.Id));
				if (command == null)
				{
					if (i == 0) yield return new MenuEntry(key, item.Text, "disabled (no handler)");
					yield break;
				}
				int status = command.OleStatus;
				bool visible = (status & 0x10) == 0;
				if (i > 0 && !visible) yield break;
				OleMenuCommand oleCommand = command as OleMenuCommand;
				string text = oleCommand != null && !string.IsNullOrEmpty(oleCommand.Text) ? oleCommand.Text : item.Text;
				if (item.HasFlag("DynamicItemStart") && !visible) yield break;
				yield return new MenuEntry(key, text, (visible ? "visible" : "hidden") + " " + ((status & 2) != 0 ? "enabled" : "disabled") + ((status & 4) != 0 ? " checked" : string.Empty));
			}
		}

		private string ErrorListText()
		{
			return string.Join("\n", this.environment.ErrorList.Select(e => e.Category + " " + e.Document + e.Line + e.Column + e.Text));
		}

		/// <summary>A line of a context menu.</summary>
		private sealed class MenuEntry
		{
			internal MenuEntry(CommandKey key, string text, string state)
			{
				this.Key = key;
				this.Text = text;
				this.State = state;
			}

			internal CommandKey Key { get; }
			internal string Text { get; }
			internal string State { get; }
		}
		#endregion

		#region Helpers
		private WindowFrame RequireDocument()
		{
			if (this.environment.ActiveDocument == null) throw new UsageException("No document is open.");
			return this.environment.ActiveDocument;
		}

		private LoadedPackage PackageOf(WindowFrame document)
		{
			return this.Packages.First(p => p.Editors.Any(e => e.FactoryGuid == document.EditorOrSlot));
		}

		/// <summary>
		/// The model element named <paramref name="name"/> (its Name, or its class's display name when it has none); a
		/// path "Parent/Name" picks among equal names.
		/// </summary>
		internal ModelElement FindElement(Store store, string name)
		{
			string[] path = name.Split('/');
			List<ModelElement> matches = store.ElementDirectory.AllElements
				.Where(e => !(e is ElementLink) && !(e is PresentationElement) && !e.IsDeleted && PathMatches(e, path)).ToList();
			if (matches.Count == 0) throw new UsageException("No element named '" + name + "'.");
			if (matches.Count > 1) throw new UsageException("'" + name + "' is ambiguous: " + string.Join(", ", matches.Select(PathOf)));
			return matches[0];
		}

		private static bool PathMatches(ModelElement element, string[] path)
		{
			for (int i = path.Length - 1; i >= 0; i--)
			{
				if (element == null || ExplorerElementVisitor.GetText(element) != path[i]) return false;
				element = DomainClassInfo.FindEmbeddingElement(element);
			}
			return true;
		}

		private static string PathOf(ModelElement element)
		{
			List<string> names = new List<string>();
			for (ModelElement current = element; current != null && DomainClassInfo.FindEmbeddingElement(current) != null; current = DomainClassInfo.FindEmbeddingElement(current)) names.Insert(0, ExplorerElementVisitor.GetText(current));
			return string.Join("/", names);
		}

		internal static string Describe(ModelElement element)
		{
			return ExplorerElementVisitor.GetText(element) + " (" + element.GetDomainClass().DisplayName + ")";
		}

		private string Relative(string path)
		{
			string folder = Path.GetFullPath(this.environment.SolutionFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return path != null && path.StartsWith(folder, StringComparison.Ordinal) ? path.Substring(folder.Length) : path;
		}

		private static string Plural(int count, string word)
		{
			return count + " " + word + (count == 1 ? string.Empty : "s");
		}

		private static string Argument(List<string> args, string name)
		{
			if (args.Count == 0) throw new UsageException("Missing " + name + ".");
			return string.Join(" ", args);
		}

		/// <summary>Splits a command line at blanks; "double quotes" keep blanks in a word, and "" is an empty word. <paramref name="starts"/> gets where each word begins in the line.</summary>
		internal static List<string> Tokenize(string line, List<int> starts)
		{
			List<string> words = new List<string>();
			StringBuilder word = null;
			bool quoted = false;
			line = line ?? string.Empty;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (word == null && (c == '"' || !char.IsWhiteSpace(c))) starts.Add(i);
				if (c == '"')
				{
					quoted = !quoted;
					if (word == null) word = new StringBuilder();
				}
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (word != null) words.Add(word.ToString());
					word = null;
				}
				else
				{
					(word ?? (word = new StringBuilder())).Append(c);
				}
			}
			if (word != null) words.Add(word.ToString());
			return words;
		}

		/// <summary>The rest of a command line from a word on, as typed (quotes kept); exactly "" is the empty string.</summary>
		private static string AsTyped(string rest)
		{
			rest = rest.Trim();
			return rest == "\"\"" ? string.Empty : rest;
		}
		#endregion
	}

	/// <summary>A command given wrongly or not applicable now; its message is printed as it is.</summary>
	internal sealed class UsageException : Exception
	{
		internal UsageException(string message) : base(message) { }
	}
}
