// Stand-in for Visual Studio itself: the Properties window and the property editors it opens.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The Properties window: the domain properties of the selected element (of a shape's element), by display name;
	/// setting one converts the text with the property type's converter and sets it in a transaction; editing one
	/// opens its UI type editor in real windows and acts in them as the command line says.
	/// </summary>
	internal sealed partial class Ide
	{
		private void Properties()
		{
			ModelElement element = this.SelectedElement();
			this.output.WriteLine("Properties of " + Describe(element) + ":");
			foreach (DomainPropertyInfo property in BrowsableProperties(element)) this.PrintProperty(element, property);
		}

		private void Set(List<string> args, List<string> typed)
		{
			ModelElement element = this.SelectedElement();
			int used;
			DomainPropertyInfo property = FindProperty(element, args, out used);
			if (args.Count <= used) throw new UsageException("Usage: set PROPERTY VALUE");
			if (IsReadOnly(property)) throw new UsageException(property.DisplayName + " is read-only.");
			string text = typed[used];
			object value;
			try { value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text); }
			catch (Exception e) when (e is FormatException || e is NotSupportedException || e.InnerException is FormatException)
			{
				throw new UsageException("'" + text + "' is not a valid value for " + property.DisplayName + ".");
			}
			this.SetValue(element, property, value);
			this.PrintProperty(element, property);
		}

		/// <summary>
		/// Opens the property's editor. A drop-down editor's control is shown in a form and the entry named by the rest
		/// of the line is selected and clicked (nothing is clicked when it is missing); a modal editor's dialog is shown,
		/// the text after the button name is typed into its text box, then that button (or menu item) is clicked.
		/// </summary>
		private void Edit(List<string> args, List<string> typed)
		{
			ModelElement element = this.SelectedElement();
			int used;
			DomainPropertyInfo property = FindProperty(element, args, out used);
			if (IsReadOnly(property)) throw new UsageException(property.DisplayName + " is read-only.");
			EditorAttribute attribute = property.PropertyInfo.GetCustomAttributes(typeof(EditorAttribute), true).Cast<EditorAttribute>().FirstOrDefault(a => Type.GetType(a.EditorBaseTypeName) == typeof(UITypeEditor));
			if (attribute == null) throw new UsageException(property.DisplayName + " has no editor: use set.");
			if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("DISPLAY"))) throw new UsageException("edit opens real windows: run the IDE under xvfb-run.");
			Type editorType = FindType(attribute.EditorTypeName);
			UITypeEditor editor = (UITypeEditor)Activator.CreateInstance(editorType);
			PropertyContext context = new PropertyContext(element, TypeDescriptor.GetProperties(element)[property.PropertyInfo.Name]);
			EditorService service = new EditorService(this.output, args.Skip(used).ToList(), args.Count > used + 1 ? typed[used + 1] : null);
			object oldValue = property.GetValue(element);
			this.output.WriteLine("Opened " + editorType.Name + " (" + editor.GetEditStyle(context) + ") for " + property.DisplayName);
			object newValue = editor.EditValue(context, service, oldValue);
			if (Equals(newValue, oldValue))
			{
				this.output.WriteLine("  " + property.DisplayName + " unchanged");
				return;
			}
			this.SetValue(element, property, newValue);
			this.PrintProperty(element, property);
		}

		private void SetValue(ModelElement element, DomainPropertyInfo property, object value)
		{
			using (Transaction transaction = element.Store.TransactionManager.BeginTransaction("Set " + property.Name))
			{
				property.SetValue(element, value);
				transaction.Commit();
			}
		}

		private void PrintProperty(ModelElement element, DomainPropertyInfo property)
		{
			string text;
			try
			{
				object value = property.GetValue(element);
				text = value == null ? string.Empty : TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value);
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				text = "(" + inner.GetType().Name + ": " + inner.Message + ")";
			}
			this.output.WriteLine("  " + property.DisplayName + " = " + EditorService.Escape(text) + (IsReadOnly(property) ? " (read-only)" : string.Empty));
		}

		/// <summary>The element whose properties the window shows: the single selected element, or the element of the selected shape or diagram.</summary>
		private ModelElement SelectedElement()
		{
			object[] selection = this.environment.Selection;
			if (selection.Length == 0) throw new UsageException("Nothing is selected.");
			if (selection.Length > 1) throw new UsageException("The Properties window shows one element; " + selection.Length + " are selected.");
			PresentationElement presentation = selection[0] as PresentationElement;
			ModelElement element = presentation != null ? presentation.ModelElement : selection[0] as ModelElement;
			if (element == null) throw new UsageException("The selection has no properties.");
			return element;
		}

		/// <summary>The domain properties the window lists: browsable, of a type shown as text, by display name.</summary>
		private static IList<DomainPropertyInfo> BrowsableProperties(ModelElement element)
		{
			return element.GetDomainClass().AllDomainProperties
				.Where(p => p.PropertyInfo != null && !typeof(ModelElement).IsAssignableFrom(p.PropertyType))
				.Where(p => { BrowsableAttribute b = (BrowsableAttribute)Attribute.GetCustomAttribute(p.PropertyInfo, typeof(BrowsableAttribute)); return b == null || b.Browsable; })
				.Where(p => TypeDescriptor.GetConverter(p.PropertyType).CanConvertFrom(typeof(string)))
				.GroupBy(p => p.Id).Select(g => g.Last())
				.OrderBy(p => p.DisplayName, StringComparer.CurrentCultureIgnoreCase).ToList();
		}

		/// <summary>The property named by the first words of <paramref name="args"/> (display name or name, longest match, any case); <paramref name="used"/> is how many words it took.</summary>
		private static DomainPropertyInfo FindProperty(ModelElement element, List<string> args, out int used)
		{
			IList<DomainPropertyInfo> properties = BrowsableProperties(element);
			for (used = args.Count; used > 0; used--)
			{
				string name = string.Join(" ", args.Take(used));
				DomainPropertyInfo match = properties.FirstOrDefault(p => string.Equals(p.DisplayName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
				if (match != null) return match;
			}
			throw new UsageException(args.Count == 0 ? "Missing PROPERTY." : "No property '" + args[0] + "': the properties are " + string.Join(", ", properties.Select(p => p.DisplayName)) + ".");
		}

		private static bool IsReadOnly(DomainPropertyInfo property)
		{
			ReadOnlyAttribute readOnly = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property.PropertyInfo, typeof(ReadOnlyAttribute));
			return (readOnly != null && readOnly.IsReadOnly) || !property.PropertyInfo.CanWrite;
		}

		private static Type FindType(string assemblyQualifiedName)
		{
			Type type = Type.GetType(assemblyQualifiedName, false);
			if (type != null) return type;
			string fullName = assemblyQualifiedName.Split(',')[0].Trim();
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
			if (type == null) throw new UsageException("The editor type " + fullName + " is not loaded.");
			return type;
		}

		/// <summary>The context an editor gets: the element and its property.</summary>
		private sealed class PropertyContext : ITypeDescriptorContext
		{
			internal PropertyContext(object instance, PropertyDescriptor descriptor)
			{
				this.Instance = instance;
				this.PropertyDescriptor = descriptor;
			}

			public IContainer Container { get { return null; } }
			public object Instance { get; }
			public PropertyDescriptor PropertyDescriptor { get; }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(Type serviceType) { return null; }
		}

		/// <summary>
		/// The Windows Forms editor service of the Properties window: it shows a drop-down control or a dialog in a real
		/// window and, once it is shown, does what the command line says through the window's own controls.
		/// </summary>
		private sealed class EditorService : IWindowsFormsEditorService, IServiceProvider
		{
			private readonly System.IO.TextWriter output;
			private readonly List<string> actions;
			private readonly string typed;
			private Form dropDown;

			internal EditorService(System.IO.TextWriter output, List<string> actions, string typed)
			{
				this.output = output;
				this.actions = actions;
				this.typed = typed;
			}

			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }

			public void DropDownControl(Control control)
			{
				ListBox list = Find<ListBox>(control);
				using (this.dropDown = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = control.Size })
				{
					control.Dock = DockStyle.Fill;
					this.dropDown.Controls.Add(control);
					this.dropDown.Shown += (s, e) => this.dropDown.BeginInvoke(new Action(() => this.ActInDropDown(list)));
					this.dropDown.ShowDialog();
					this.dropDown.Controls.Remove(control);
				}
				this.dropDown = null;
			}

			public void CloseDropDown()
			{
				if (this.dropDown != null) this.dropDown.Close();
			}

			public DialogResult ShowDialog(Form dialog)
			{
				dialog.StartPosition = FormStartPosition.CenterScreen;
				dialog.Shown += (s, e) => dialog.BeginInvoke(new Action(() => this.ActInDialog(dialog)));
				DialogResult result = dialog.ShowDialog();
				this.output.WriteLine("  Dialog closed: " + result);
				return result;
			}

			/// <summary>Lists the drop-down's entries, then selects and clicks the entry named by the command line (or closes it untouched).</summary>
			private void ActInDropDown(ListBox list)
			{
				if (list == null)
				{
					this.output.WriteLine("  The drop-down holds no list; it is closed.");
					this.CloseDropDown();
					return;
				}
				List<string> entries = list.Items.Cast<object>().Select(i => Convert.ToString(i, CultureInfo.InvariantCulture)).ToList();
				this.output.WriteLine("  Drop-down: " + string.Join(" | ", entries.Select((e, i) => (i == list.SelectedIndex ? "[" + Shown(e) + "]" : Shown(e)))));
				if (this.actions.Count == 0)
				{
					this.output.WriteLine("  No entry clicked; the drop-down is closed.");
					this.CloseDropDown();
					return;
				}
				string wanted = string.Join(" ", this.actions);
				int index = entries.FindIndex(e => e == wanted);
				if (index < 0) index = entries.FindIndex(e => string.Equals(e, wanted, StringComparison.OrdinalIgnoreCase));
				if (index < 0)
				{
					this.output.WriteLine("  No entry '" + wanted + "'; the drop-down is closed.");
					this.CloseDropDown();
					return;
				}
				list.SelectedIndex = index;
				this.output.WriteLine("  Clicked " + Shown(entries[index]));
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
				if (this.dropDown != null && this.dropDown.Visible) this.CloseDropDown();
			}

			/// <summary>Types the text after the button name into the dialog's text box, then clicks the button or menu item with that name.</summary>
			private void ActInDialog(Form dialog)
			{
				TextBoxBase textBox = Find<TextBoxBase>(dialog);
				this.output.WriteLine("  Dialog '" + dialog.Text + "'" + (textBox == null ? string.Empty : ", text: " + Escape(textBox.Text)));
				if (this.actions.Count == 0)
				{
					this.output.WriteLine("  No button named; the dialog is cancelled.");
					dialog.DialogResult = DialogResult.Cancel;
					return;
				}
				string button = this.actions[0];
				if (this.actions.Count > 1)
				{
					string text = this.typed;
					if (textBox == null) this.output.WriteLine("  The dialog has no text box to type in.");
					else
					{
						textBox.Focus();
						textBox.SelectAll();
						textBox.SelectedText = text;
						this.output.WriteLine("  Typed: " + text);
					}
				}
				ToolStripItem item = dialog.Controls.OfType<ToolStrip>().SelectMany(s => AllItems(s.Items)).FirstOrDefault(i => Same(i.Text, button));
				Button control = item == null ? FindAll<Button>(dialog).FirstOrDefault(b => Same(b.Text, button)) : null;
				if (item == null && control == null)
				{
					this.output.WriteLine("  The dialog has no button '" + button + "'; it is cancelled.");
					dialog.DialogResult = DialogResult.Cancel;
					return;
				}
				this.output.WriteLine("  Clicked " + (item != null ? item.Text : control.Text).Replace("&", string.Empty));
				if (item != null) item.PerformClick();
				else control.PerformClick();
			}

			private static IEnumerable<ToolStripItem> AllItems(ToolStripItemCollection items)
			{
				foreach (ToolStripItem item in items)
				{
					yield return item;
					ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
					if (dropDownItem != null) foreach (ToolStripItem child in AllItems(dropDownItem.DropDownItems)) yield return child;
				}
			}

			private static bool Same(string caption, string name)
			{
				return string.Equals((caption ?? string.Empty).Replace("&", string.Empty), name, StringComparison.OrdinalIgnoreCase);
			}

			private static T Find<T>(Control control) where T : Control { return FindAll<T>(control).FirstOrDefault(); }

			private static IEnumerable<T> FindAll<T>(Control control) where T : Control
			{
				if (control is T) yield return (T)control;
				foreach (Control child in control.Controls) foreach (T found in FindAll<T>(child)) yield return found;
			}

			private static string Shown(string entry) { return entry.Length == 0 ? "\"\"" : entry; }
			internal static string Escape(string text) { return (text ?? string.Empty).Replace("\\", "\\\\").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\t", "\\t"); }
		}
	}
}
