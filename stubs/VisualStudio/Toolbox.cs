// Stand-in for Visual Studio itself: the toolbox service (items by tab, the selected tool).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The toolbox: the items the environment added per category (tab) and the item the user selected; a designer
	/// tells it when the selected tool was used, which deselects it.
	/// </summary>
	internal sealed class Toolbox : IToolboxService
	{
		private readonly List<KeyValuePair<string, ToolboxItem>> items = new List<KeyValuePair<string, ToolboxItem>>();
		private ToolboxItem selected;

		public CategoryNameCollection CategoryNames { get { return new CategoryNameCollection(this.items.Select(i => i.Key).Distinct().ToArray()); } }
		public string SelectedCategory { get; set; }

		public void AddToolboxItem(ToolboxItem toolboxItem) { this.AddToolboxItem(toolboxItem, this.SelectedCategory); }

		public void AddToolboxItem(ToolboxItem toolboxItem, string category)
		{
			if (!this.items.Any(i => i.Value == toolboxItem)) this.items.Add(new KeyValuePair<string, ToolboxItem>(category ?? string.Empty, toolboxItem));
		}

		public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { this.AddToolboxItem(toolboxItem); }
		public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { this.AddToolboxItem(toolboxItem, category); }
		public ToolboxItem GetSelectedToolboxItem() { return this.selected; }
		public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) { return this.selected; }
		public ToolboxItemCollection GetToolboxItems() { return new ToolboxItemCollection(this.items.Select(i => i.Value).ToArray()); }
		public ToolboxItemCollection GetToolboxItems(IDesignerHost host) { return this.GetToolboxItems(); }
		public ToolboxItemCollection GetToolboxItems(string category) { return new ToolboxItemCollection(this.items.Where(i => i.Key == category).Select(i => i.Value).ToArray()); }
		public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) { return this.GetToolboxItems(category); }
		public void RemoveToolboxItem(ToolboxItem toolboxItem) { this.items.RemoveAll(i => i.Value == toolboxItem); }
		public void RemoveToolboxItem(ToolboxItem toolboxItem, string category) { this.items.RemoveAll(i => i.Value == toolboxItem && i.Key == category); }
		public void SelectedToolboxItemUsed() { this.selected = null; }
		public void SetSelectedToolboxItem(ToolboxItem toolboxItem) { this.selected = toolboxItem; }
		/// <summary>
		/// SetCursor returns false here and leaves the cursor alone, even while a tool is selected;
		/// the Visual Studio toolbox sets the cursor to the selected tool's and returns true in
		/// that case.
		/// </summary>
		public bool SetCursor() { return false; }
		public void Refresh() { }

		#region Serialized items and creators: not served (items are added as objects)
		/// <summary>
		/// The creator callbacks are dropped here, so no format ever turns data into an item; the
		/// Visual Studio toolbox registers the callback for that format.
		/// </summary>
		public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
		public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
		public void RemoveCreator(string format) { }
		public void RemoveCreator(string format, IDesignerHost host) { }
		public ToolboxItem DeserializeToolboxItem(object serializedObject) { return serializedObject as ToolboxItem; }
		public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host) { return serializedObject as ToolboxItem; }
		public object SerializeToolboxItem(ToolboxItem toolboxItem) { return toolboxItem; }
		public bool IsSupported(object serializedObject, IDesignerHost host) { return serializedObject is ToolboxItem; }
		public bool IsSupported(object serializedObject, ICollection filterAttributes) { return serializedObject is ToolboxItem; }
		public bool IsToolboxItem(object serializedObject) { return serializedObject is ToolboxItem; }
		public bool IsToolboxItem(object serializedObject, IDesignerHost host) { return serializedObject is ToolboxItem; }
		#endregion
	}
}
