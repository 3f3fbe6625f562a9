// Stand-in for Visual Studio itself: a package's command table, read from the .vsct XML in its menu resource.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// The menus, groups and buttons of a package's command table (standard VSCT XML). Symbols come from the file's
	/// Symbols section and, for the environment's own commands and menus, from the table below (what the VSCT compiler
	/// reads from stdidcmd.h and vsshlids.h).
	/// </summary>
	internal sealed class CommandTable
	{
		/// <summary>The environment's command set of the standard commands (guidVSStd97).</summary>
		internal static readonly Guid StandardCommandSet = new Guid("5efc7975-14bc-11cf-9b2b-00aa00573819");
		/// <summary>The environment's main menus (guidSHLMainMenu).</summary>
		internal static readonly Guid MainMenu = new Guid("d309f791-903f-11d0-9efc-00a0c911004f");
		/// <summary>The View > Other Windows group (IDG_VS_WNDO_OTRWNDWS1), where designers put their explorer command.</summary>
		internal const int OtherWindowsGroup = 0x0201;

		/// <summary>The environment's own commands: their names and texts.</summary>
		private static readonly Dictionary<string, CommandKey> KnownSymbols = new Dictionary<string, CommandKey>
		{
			{ "cmdidCopy", new CommandKey(StandardCommandSet, 15) },
			{ "cmdidDelete", new CommandKey(StandardCommandSet, 17) },
			{ "cmdidPaste", new CommandKey(StandardCommandSet, 26) },
			{ "IDG_VS_WNDO_OTRWNDWS1", new CommandKey(MainMenu, OtherWindowsGroup) },
		};

		private static readonly Dictionary<CommandKey, string> KnownTexts = new Dictionary<CommandKey, string>
		{
			{ new CommandKey(StandardCommandSet, 15), "Copy" },
			{ new CommandKey(StandardCommandSet, 17), "Delete" },
			{ new CommandKey(StandardCommandSet, 26), "Paste" },
		};

		private static readonly XNamespace Vsct = "http://schemas.microsoft.com/VisualStudio/2005-10-18/CommandTable";

		private readonly Dictionary<string, Guid> guidSymbols = new Dictionary<string, Guid> { { "guidVSStd97", StandardCommandSet }, { "guidSHLMainMenu", MainMenu } };
		private readonly Dictionary<string, int> idSymbols = new Dictionary<string, int>();

		/// <summary>The menus by key.</summary>
		internal readonly Dictionary<CommandKey, CommandItem> Menus = new Dictionary<CommandKey, CommandItem>();
		/// <summary>The groups by key.</summary>
		internal readonly Dictionary<CommandKey, CommandItem> Groups = new Dictionary<CommandKey, CommandItem>();
		/// <summary>The buttons the package defines, by key.</summary>
		internal readonly Dictionary<CommandKey, CommandItem> Buttons = new Dictionary<CommandKey, CommandItem>();
		/// <summary>Every placement of a group or command in a parent: (item, parent, priority).</summary>
		internal readonly List<Placement> Placements = new List<Placement>();

		/// <summary>Reads a command table from VSCT XML.</summary>
		internal static CommandTable Parse(byte[] vsct)
		{
			CommandTable table = new CommandTable();
			XDocument document;
			using (MemoryStream stream = new MemoryStream(vsct)) document = XDocument.Load(stream);
			foreach (XElement guidSymbol in document.Descendants(Vsct + "GuidSymbol"))
			{
				table.guidSymbols[(string)guidSymbol.Attribute("name")] = new Guid((string)guidSymbol.Attribute("value"));
				foreach (XElement idSymbol in guidSymbol.Elements(Vsct + "IDSymbol")) table.idSymbols[(string)guidSymbol.Attribute("name") + "/" + (string)idSymbol.Attribute("name")] = ParseNumber((string)idSymbol.Attribute("value"));
			}
			foreach (XElement element in document.Descendants(Vsct + "Menu")) table.Add(table.Menus, element);
			foreach (XElement element in document.Descendants(Vsct + "Group")) table.Add(table.Groups, element);
			foreach (XElement element in document.Descendants(Vsct + "Button")) table.Add(table.Buttons, element);
			foreach (XElement element in document.Descendants(Vsct + "CommandPlacement"))
			{
				XElement parent = element.Element(Vsct + "Parent");
				if (parent != null) table.Placements.Add(new Placement(table.Key(element), table.Key(parent), ParseNumber((string)element.Attribute("priority") ?? "0")));
			}
			return table;
		}

		/// <summary>The entries of a menu: its groups by priority, each group's items by priority.</summary>
		internal IList<IList<CommandItem>> GetMenuGroups(CommandKey menu)
		{
			List<IList<CommandItem>> groups = new List<IList<CommandItem>>();
			foreach (Placement group in this.Placements.Where(p => p.Parent.Equals(menu) && this.Groups.ContainsKey(p.Item)).OrderBy(p => p.Priority))
			{
				groups.Add(this.Placements.Where(p => p.Parent.Equals(group.Item) && !this.Groups.ContainsKey(p.Item)).OrderBy(p => p.Priority)
					.Select(p => this.Find(p.Item)).ToList());
			}
			return groups;
		}

		/// <summary>The button or menu with that key; the environment's own commands are known by their text.</summary>
		internal CommandItem Find(CommandKey key)
		{
			CommandItem item;
			if (this.Buttons.TryGetValue(key, out item) || this.Menus.TryGetValue(key, out item)) return item;
			string text;
			KnownTexts.TryGetValue(key, out text);
			return new CommandItem(key, text ?? key.ToString(), new string[0]);
		}

		private void Add(Dictionary<CommandKey, CommandItem> items, XElement element)
		{
			CommandKey key = this.Key(element);
			XElement strings = element.Element(Vsct + "Strings");
			string text = strings == null ? null : (string)strings.Element(Vsct + "ButtonText") ?? (string)strings.Element(Vsct + "CommandName");
			int priority = ParseNumber((string)element.Attribute("priority") ?? "0");
			items[key] = new CommandItem(key, text ?? string.Empty, element.Elements(Vsct + "CommandFlag").Select(f => f.Value.Trim()).ToArray());
			XElement parent = element.Element(Vsct + "Parent");
			if (parent != null) this.Placements.Add(new Placement(key, this.Key(parent), priority));
		}

		private CommandKey Key(XElement element)
		{
			string guidName = (string)element.Attribute("guid");
			string idName = (string)element.Attribute("id");
			CommandKey known;
			if (KnownSymbols.TryGetValue(idName, out known)) return known;
			Guid guid;
			if (!this.guidSymbols.TryGetValue(guidName, out guid)) throw new InvalidDataException("The command table names an unknown guid symbol '" + guidName + "'.");
			int id;
			if (!this.idSymbols.TryGetValue(guidName + "/" + idName, out id)) id = ParseNumber(idName);
			return new CommandKey(guid, id);
		}

		private static int ParseNumber(string text)
		{
			text = text.Trim();
			return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
				? int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
				: int.Parse(text, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A command, group or menu id: a command set guid and a number.</summary>
	internal struct CommandKey : IEquatable<CommandKey>
	{
		internal CommandKey(Guid guid, int id)
		{
			this.Guid = guid;
			this.Id = id;
		}

		internal Guid Guid { get; }
		internal int Id { get; }

		public bool Equals(CommandKey other) { return this.Guid == other.Guid && this.Id == other.Id; }
		public override bool Equals(object obj) { return obj is CommandKey && this.Equals((CommandKey)obj); }
		public override int GetHashCode() { return this.Guid.GetHashCode() ^ this.Id; }
		public override string ToString() { return this.Guid.ToString("B") + ":0x" + this.Id.ToString("X4", CultureInfo.InvariantCulture); }
	}

	/// <summary>A menu, group or button of a command table.</summary>
	internal sealed class CommandItem
	{
		internal CommandItem(CommandKey key, string text, string[] flags)
		{
			this.Key = key;
			this.Text = text;
			this.Flags = flags;
		}

		internal CommandKey Key { get; }
		internal string Text { get; }
		internal string[] Flags { get; }
		internal bool HasFlag(string flag) { return this.Flags.Contains(flag, StringComparer.OrdinalIgnoreCase); }
	}

	/// <summary>A group or command placed in a parent menu or group.</summary>
	internal sealed class Placement
	{
		internal Placement(CommandKey item, CommandKey parent, int priority)
		{
			this.Item = item;
			this.Parent = parent;
			this.Priority = priority;
		}

		internal CommandKey Item { get; }
		internal CommandKey Parent { get; }
		internal int Priority { get; }
	}
}
