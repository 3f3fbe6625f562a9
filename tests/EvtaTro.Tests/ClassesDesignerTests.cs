/*
 * Tests the Classes designer by feeding text commands (open, shapes, select, set, command, save,
 * close) to an IdeSession seeded with files, and asserting on the text each command prints. The
 * XML constants Sample, SampleDiagram and Invalid serve as seed files for several tests. Lines
 * joins expected lines with the platform newline, so one Contains can check several lines in a
 * row. Two tests skip the session and call the modeling Store, InheritedBuilder and validation
 * directly. Each session is disposed by its using block.
 */
using System.IO;
using System.Xml.Linq;
using EvtaTro.ClassesLanguage;
using Microsoft.VisualStudio.Modeling;
using Xunit;

namespace EvtaTro.Tests
{
	/// <summary>The Classes designer from the stand-in IDE: one test a job, then the rules the jobs rest on.</summary>
	public class ClassesDesignerTests
	{
		/// <summary>An interface, an abstract class implementing it, a class deriving from that, and a delegate.</summary>
		private const string Sample = @"<?xml version=""1.0"" encoding=""utf-8""?>
<classesModel dslVersion=""1.0.0.0"" Id=""00000000-0000-0000-0000-000000000001"" xmlns=""http://schemas.microsoft.com/dsltools/ClassesLanguage"">
  <types>
    <interface Id=""00000000-0000-0000-0000-000000000010"" namespace=""Demo"" accessModifier=""public"" name=""IShape"">
      <methods>
        <method name=""Area"" accessModifier="""" type=""double"" static=""false"" new=""false"" />
      </methods>
    </interface>
    <class Id=""00000000-0000-0000-0000-000000000020"" namespace=""Demo"" accessModifier=""public"" name=""Shape"" inheritanceModifier=""abstract"">
      <baseTypes>
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000010"" />
      </baseTypes>
      <methods>
        <method name=""Area"" accessModifier=""public"" type=""double"" static=""false"" inheritanceModifier=""abstract"" new=""false"" />
      </methods>
      <properties>
        <property name=""Title"" accessModifier=""public"" type=""string"" static=""false"" inheritanceModifier=""virtual"" new=""false"" initialValue=""&quot;shape&quot;"" />
      </properties>
      <fields>
        <field name=""count"" type=""int"" static=""true"" initialValue=""0"" constantKind=""false"" />
      </fields>
      <events>
        <event name=""Changed"" accessModifier=""public"" type=""ShapeChanged"" static=""false"" new=""false"" />
      </events>
    </class>
    <class Id=""00000000-0000-0000-0000-000000000030"" namespace=""Demo"" accessModifier=""public"" name=""Circle"">
      <baseTypes>
        <classMoniker Id=""00000000-0000-0000-0000-000000000020"" />
      </baseTypes>
      <methods>
        <method name=""Area"" accessModifier=""public"" type=""double"" static=""false"" inheritanceModifier=""override"" new=""false"" innerCode=""return System.Math.PI * Radius * Radius;"" />
      </methods>
      <fields>
        <field name=""Radius"" accessModifier=""public"" type=""double"" static=""false"" constantKind=""false"" />
      </fields>
    </class>
    <delegate Id=""00000000-0000-0000-0000-000000000040"" namespace=""Demo"" accessModifier=""public"" name=""ShapeChanged"">
      <parameters>
        <parameter name=""shape"" type=""Shape"" />
      </parameters>
    </delegate>
  </types>
</classesModel>";

		/// <summary>The layout of <see cref="Sample"/>: two shapes placed, the others and the connectors made on load.</summary>
		private const string SampleDiagram = @"<?xml version=""1.0"" encoding=""utf-8""?>
<classesDiagram dslVersion=""1.0.0.0"" absoluteBounds=""0, 0, 11, 8.5"">
  <classesModelMoniker Id=""00000000-0000-0000-0000-000000000001"" />
  <nestedChildShapes>
    <classCompartmentShape Id=""00000000-0000-0000-0000-000000000120"" absoluteBounds=""3.5, 2.5, 1.5, 1.5"">
      <classMoniker Id=""00000000-0000-0000-0000-000000000020"" />
    </classCompartmentShape>
    <delegateCompartmentShape Id=""00000000-0000-0000-0000-000000000140"" absoluteBounds=""0.5, 4.5, 1.5, 0.8"">
      <delegateMoniker Id=""00000000-0000-0000-0000-000000000040"" />
    </delegateCompartmentShape>
  </nestedChildShapes>
</classesDiagram>";

		/// <summary>Job 1: open with the diagram, explorer, shapes; save, close and reopen keep the model and the layout; save as.</summary>
		[Fact]
		public void OpenShowSaveReopenAndSaveAs()
		{
			// The diagram file places only Shape and the delegate. IShape, Circle and both
			// inheritance connectors are missing from it and are expected to be made on load.
			using (IdeSession ide = new IdeSession(("Sample.classes", Sample), ("Sample.classes.diagram", SampleDiagram)))
			{
				Assert.Contains("Error List: 0 errors, 0 warnings, 0 messages", ide.Run("open Sample.classes"));
				Assert.Contains(Lines("      Circle", "        Methods", "          Area", "        Fields", "          Radius"), ide.Run("explorer"));
				string shapes = ide.Run("shapes");
				// 4 shapes are the 2 placed plus IShape and Circle. The 2 connectors come from the
				// baseTypes monikers: Circle to Shape, and Shape to IShape.
				Assert.Contains("Diagram ClassesDiagram: 4 shapes, 2 connectors", shapes);
				// The height printed is 2 while the diagram file holds 1.5, so the test pins the
				// size the designer gives the shape after load, not the stored one.
				Assert.Contains(Lines("ClassCompartmentShape (Class Shape) at 3.5, 2.5, 1.5, 2", "    NameTextDecorator: \"Shape\"", "    ClassTextDecorator: \"«class»\""), shapes);
				Assert.Contains(Lines("    Methods: Area", "    Properties: Title", "    Fields: count", "    Events: Changed"), shapes);
				Assert.Contains(Lines("DelegateCompartmentShape (Delegate ShapeChanged) at 0.5, 4.5, 1.5, 0.8", "    NameTextDecorator: \"ShapeChanged\"", "    DelegateTextDecorator: \"«delegate»\"", "    Parameters: shape"), shapes);
				Assert.Contains("InheritanceConnector (Inherited) from Circle to Shape", shapes);
				Assert.Contains("InheritanceConnector (Inherited) from Shape to IShape", shapes);

				Assert.Contains("Saved Sample.classes", ide.Run("save"));
				// DeepEquals compares the parsed trees, so formatting whitespace, which both loads
				// drop, does not matter. Any changed attribute, element order or namespace fails
				// the check.
				Assert.True(XNode.DeepEquals(XDocument.Parse(Sample), XDocument.Load(ide.PathOf("Sample.classes"))));
				ide.Run("close");
				ide.Run("open Sample.classes");
				// An exact match after close and reopen shows that the saved diagram file restores
				// every position and size, including the shapes that were first made on load.
				Assert.Equal(shapes, ide.Run("shapes"));

				// A file name after save saves a copy. Both the model and its .diagram companion
				// are written under the new name with the same text.
				Assert.Contains("Saved Copy.classes", ide.Run("save Copy.classes"));
				Assert.Equal(ide.Read("Sample.classes"), ide.Read("Copy.classes"));
				Assert.Equal(ide.Read("Sample.classes.diagram"), ide.Read("Copy.classes.diagram"));
			}
		}

		/// <summary>Job 2: the toolbox lists the four tools; Class, Interface and Delegate dropped make elements with shapes.</summary>
		[Fact]
		public void ToolboxListsToolsAndDropsMakeShapes()
		{
			// An empty file opens as a new, empty model (see LoadMessagesInTheErrorList), which
			// gives the drops a clean diagram.
			using (IdeSession ide = new IdeSession(("New.classes", string.Empty)))
			{
				ide.Run("open New.classes");
				string toolbox = ide.Run("toolbox");
				// Each tool is listed on its own line as two spaces, the tool name and a colon.
				foreach (string tool in new[] { "Class", "Interface", "Delegate", "Inheritance" }) Assert.Contains("  " + tool + ": ", toolbox);
				// Dropped elements are named after their kind with a counter starting at 1.
				Assert.Contains("added Class1 (Class)", ide.Run("drop Class"));
				Assert.Contains("added Interface1 (Interface)", ide.Run("drop Interface"));
				Assert.Contains("added Delegate1 (Delegate)", ide.Run("drop Delegate"));
				string shapes = ide.Run("shapes");
				Assert.Contains("3 shapes, 0 connectors", shapes);
				// The first class lands at 0.5, 0.5 with height 1.36; these numbers pin the drop
				// position and the default size.
				Assert.Contains(Lines("ClassCompartmentShape (Class Class1) at 0.5, 0.5, 1.5, 1.36", "    NameTextDecorator: \"Class1\""), shapes);
				Assert.Contains(Lines("InterfaceCompartmentShape (Interface Interface1)"), shapes);
				Assert.Contains(Lines("DelegateCompartmentShape (Delegate Delegate1)"), shapes);
			}
		}

		/// <summary>Job 3: the compartment commands add members and a parameter; renaming and deleting one updates the compartments.</summary>
		[Fact]
		public void CompartmentCommandsAddRenameAndDeleteMembers()
		{
			using (IdeSession ide = new IdeSession(("New.classes", string.Empty)))
			{
				ide.Run("open New.classes");
				ide.Run("drop Class");
				ide.Run("drop Delegate");
				// The save clears the dirty state, so the "unsaved changes discarded" at the end
				// comes only from the member and parameter edits that follow.
				ide.Run("save");
				ide.Run("select Class1");
				// Add commands act on the selected element. Each new member is named after its
				// kind plus 1, as the listing below shows.
				foreach (string member in new[] { "Method", "Property", "Field", "Event" }) Assert.Contains("Ran 'Add " + member + "'.", ide.Run("command Add " + member));
				ide.Run("select Delegate1");
				ide.Run("command Add Parameter");
				Assert.Contains(Lines("    Methods: Method1", "    Properties: Property1", "    Fields: Field1", "    Events: Event1"), ide.Run("shapes"));
				ide.Run("select Method1");
				ide.Run("set Name Run");
				ide.Run("select Parameter1");
				ide.Run("set Name sender");
				ide.Run("select Field1");
				// Deleting the only field leaves the Fields compartment printed as "(empty)"
				// rather than dropped from the listing.
				ide.Run("delete");
				string shapes = ide.Run("shapes");
				Assert.Contains(Lines("    Methods: Run", "    Properties: Property1", "    Fields: (empty)", "    Events: Event1"), shapes);
				Assert.Contains("    Parameters: sender", shapes);
				Assert.Contains("Closed New.classes (unsaved changes discarded)", ide.Run("close"));
			}
		}

		/// <summary>Job 4: the Inheritance tool makes a connector where InheritedBuilder accepts the pair, none where it refuses.</summary>
		[Fact]
		public void ConnectInheritanceWhereTheBuilderAccepts()
		{
			using (IdeSession ide = new IdeSession(("New.classes", string.Empty)))
			{
				ide.Run("open New.classes");
				ide.Run("drop Class");
				ide.Run("drop Interface");
				Assert.Contains("Connected Class1 to Interface1 with 'Inheritance'", ide.Run("connect Inheritance Class1 Interface1"));
				// An interface cannot take a class as its base, and a type cannot be its own base.
				// Neither refused attempt adds a connector, so the count below stays at 1.
				Assert.Contains("'Inheritance' cannot connect Interface1 to Class1.", ide.Run("connect Inheritance Interface1 Class1"));
				Assert.Contains("'Inheritance' cannot connect Class1 to Class1.", ide.Run("connect Inheritance Class1 Class1"));
				string shapes = ide.Run("shapes");
				Assert.Contains("2 shapes, 1 connectors", shapes);
				Assert.Contains("InheritanceConnector (Inherited) from Class1 to Interface1", shapes);
			}
		}

		/// <summary>Job 5: every domain property of the types and members is shown and set, saved and read back; the editors' drop-downs and dialog.</summary>
		[Fact]
		public void PropertiesSetAndEditors()
		{
			using (IdeSession ide = new IdeSession(("Sample.classes", Sample)))
			{
				ide.Run("open Sample.classes");
				// Each row is element, property display name, value, run in order. Circle's Name
				// is changed last among its rows, so later rows find the class as Round.
				// "Round/Area" picks Circle's Area over the other two Area methods. The parameter
				// "shape" has its Type set before it is renamed to "s".
				string[][] edits =
				{
					new[] { "Circle", "Namespace", "Geo" }, new[] { "Circle", "Access Modifier", "protected" }, new[] { "Circle", "Inheritance Modifier", "sealed" }, new[] { "Circle", "Name", "Round" },
					new[] { "IShape", "Namespace", "Geo" },
					new[] { "ShapeChanged", "Type", "int" }, new[] { "shape", "Type", "object" }, new[] { "shape", "Name", "s" },
					new[] { "Round/Area", "Static", "True" }, new[] { "Round/Area", "New", "True" }, new[] { "Round/Area", "Parameters", "int a" }, new[] { "Round/Area", "Type", "float" }, new[] { "Round/Area", "Name", "Size" },
					new[] { "Title", "Initial Value", "\"none\"" }, new[] { "Radius", "Constant Kind", "True" }, new[] { "Radius", "Initial Value", "1" }, new[] { "Changed", "Inheritance Modifier", "virtual" },
				};
				foreach (string[] edit in edits)
				{
					ide.Run("select " + edit[0]);
					// Each set prints the element's properties, and the assert expects the new
					// value among them.
					Assert.Contains("  " + edit[1] + " = " + edit[2], ide.Run("set " + edit[1] + " " + edit[2]));
				}
				// Answers Yes ahead to a prompt the save may raise, as in
				// SaveAsksWhenValidationFails, so the edited model is written.
				ide.Run("answer Yes");
				ide.Run("save");
				// No "unsaved" in the close message shows that the save cleared the dirty state.
				Assert.DoesNotContain("unsaved", ide.Run("close"));
				ide.Run("open Sample.classes");
				ide.Run("select Round");
				string round = ide.Run("properties");
				Assert.Contains("  Access Modifier = protected", round);
				Assert.Contains(Lines("  Inheritance Modifier = sealed", "  Name = Round", "  Namespace = Geo"), round);
				ide.Run("select Round/Size");
				Assert.Contains(Lines("  Name = Size", "  New = True", "  Parameters = int a", "  Static = True", "  Type = float"), ide.Run("properties"));
				foreach (string[] edit in edits)
				{
					// The second pass skips Name rows, because the old names are gone after a
					// rename. It also skips Circle and Round/ rows, which were checked above under
					// their new names.
					if (edit[1] == "Name" || edit[0] == "Circle" || edit[0].StartsWith("Round/")) continue;
					// The Replace maps the renamed parameter "shape" to "s". It leaves
					// "ShapeChanged" and "IShape" alone, because it is case-sensitive and they
					// contain "Shape".
					ide.Run("select " + edit[0].Replace("shape", "s"));
					Assert.Contains("  " + edit[1] + " = " + edit[2], ide.Run("properties"));
				}

				ide.Run("select Round");
				// The drop-down lists every choice with "" for none and the current value in
				// brackets. The edit then clicks the value given and prints the result.
				Assert.Contains(Lines("  Drop-down: \"\" | internal | public | [protected] | private", "  Clicked public", "  Access Modifier = public"), ide.Run("edit Access Modifier public"));
				ide.Run("select Round/Size");
				Assert.Contains(Lines("  Drop-down: \"\" | abstract | [override] | virtual | sealed", "  Clicked virtual", "  Inheritance Modifier = virtual"), ide.Run("edit Inheritance Modifier virtual"));
				// The Inner Code editor opens a dialog titled with the type and member and shows
				// the current code. It types the given text and clicks Ok, which stores the text.
				Assert.Contains(Lines("  Dialog 'Coding area : Round.Size', text: return System.Math.PI * Radius * Radius;", "  Typed: return \"1\";", "  Clicked Ok", "  Dialog closed: OK", "  Inner Code = return \"1\";"), ide.Run("edit Inner Code Ok return \"1\";"));
				// Cancel closes the dialog without storing "return 2;", so the value typed through
				// Ok remains, as the properties check below confirms.
				Assert.Contains(Lines("  Clicked Cancel", "  Dialog closed: Cancel", "  Inner Code unchanged"), ide.Run("edit Inner Code Cancel return 2;"));
				Assert.Contains("  Inner Code = return \"1\";", ide.Run("properties"));
			}
		}

		/// <summary>Job 6: the diagram's context menu; Show/Hide Grid, Export Diagram to Image, Validate All, Validate and the explorer command.</summary>
		[Fact]
		public void DiagramMenuCommands()
		{
			using (IdeSession ide = new IdeSession(("Val.classes", Invalid)))
			{
				Assert.Contains("2 errors", ide.Run("open Val.classes"));
				string menu = ide.Run("menu");
				// Each entry is the command name padded to a column, then its visibility and
				// enabled state. Add/Edit Automat Behavior is hidden and disabled in this menu
				// state.
				foreach (string command in new[] { "Show/Hide Grid               visible enabled", "Export Diagram to Image      visible enabled", "Add/Edit Automat Behavior    hidden disabled", "Validate                     visible enabled", "Validate All                 visible enabled" })
				{
					Assert.Contains("  " + command, menu);
				}
				// The grid command toggles, so running it twice brings the listing back to no
				// "grid hidden".
				ide.Run("command Show/Hide Grid");
				Assert.Contains("connectors, grid hidden", ide.Run("shapes"));
				ide.Run("command Show/Hide Grid");
				Assert.DoesNotContain("grid hidden", ide.Run("shapes"));
				ide.Run("command Export Diagram to Image");
				byte[] picture = File.ReadAllBytes(ide.PathOf("Val.classes.emf"));
				// An EMF file starts with its header record, whose record type is 1. That shows
				// the export wrote a metafile next to the model.
				Assert.Equal(1, System.BitConverter.ToInt32(picture, 0));
				// The stereotype text is searched as UTF-16 bytes, the encoding the metafile's
				// text is expected to carry.
				Assert.Contains("«interface»", System.Text.Encoding.Unicode.GetString(picture));

				ide.Run("select D");
				// Renaming D to B makes two classes named B in namespace N, which adds a third
				// error to the two already present.
				ide.Run("set Name B");
				string validated = ide.Run("command Validate All");
				Assert.Contains("Error List: 3 errors, 0 warnings, 0 messages", validated);
				Assert.Contains("Classes can not have same names inside the same namespace", validated);
				Assert.Contains("Class can not inherit from multiple classes", validated);
				Assert.Contains("There must be no cycles in inheritance", validated);
				ide.Run("set Name D");
				// With D restored and the diagram selected, Validate brings the count back to the
				// two original errors.
				ide.Run("select diagram");
				validated = ide.Run("command Validate");
				Assert.Contains("Error List: 2 errors, 0 warnings, 0 messages", validated);
				Assert.DoesNotContain("same names", validated);

				Assert.Contains(Lines("Ran 'ClassesLanguage Explorer'.", "ClassesLanguage Explorer", "  Classes Model"), ide.Run("explorer"));
			}
		}

		/// <summary>Job 7: deleting a type deletes its members; a pasted copy of a type has copies of its members.</summary>
		[Fact]
		public void DeleteAndCopyPasteTypesWithTheirMembers()
		{
			using (IdeSession ide = new IdeSession(("Sample.classes", Sample)))
			{
				ide.Run("open Sample.classes");
				ide.Run("select Shape");
				// Copy takes the selected type. Paste with the diagram selected adds it under a
				// fresh name, Shape1, by the same counter naming as drops.
				ide.Run("copy");
				ide.Run("select diagram");
				ide.Run("paste");
				string shapes = ide.Run("shapes");
				string copy = shapes.Substring(shapes.IndexOf("(Class Shape1)"));
				Assert.Contains(Lines("    NameTextDecorator: \"Shape1\"", "    ClassTextDecorator: \"«class»\""), copy);
				Assert.Contains(Lines("    Methods: Area", "    Properties: Title", "    Fields: count", "    Events: Changed"), copy);
				ide.Run("select Circle");
				ide.Run("delete");
				// Radius was a member of Circle, so deleting the class removed it and selecting it
				// by name now fails.
				Assert.Equal("No element named 'Radius'." + System.Environment.NewLine, ide.Run("select Radius"));
				shapes = ide.Run("shapes");
				Assert.DoesNotContain("Circle", shapes);
				// 4 shapes are IShape, Shape, ShapeChanged and the pasted Shape1. 1 connector is
				// Shape to IShape, since Circle's link went with Circle and the pasted copy brings
				// none.
				Assert.Contains("4 shapes, 1 connectors", shapes);
			}
		}

		/// <summary>Job 8: saving a model that fails save validation asks first (No cancels, Yes saves); a valid one saves both files.</summary>
		[Fact]
		public void SaveAsksWhenValidationFails()
		{
			using (IdeSession ide = new IdeSession(("Val.classes", Invalid), ("New.classes", string.Empty)))
			{
				ide.Run("open Val.classes");
				// With no answer set, the warning's default No is pressed and the save is
				// cancelled.
				Assert.Contains(Lines("Message box (Warning): The model has validation errors. Save it anyway?", "  Buttons: Yes, No (default No); pressed: No", "Save cancelled."), ide.Run("save"));
				// The cancelled save leaves the model file byte for byte as seeded and writes no
				// diagram file.
				Assert.Equal(Invalid, ide.Read("Val.classes"));
				Assert.False(File.Exists(ide.PathOf("Val.classes.diagram")));
				ide.Run("answer Yes");
				Assert.Contains("Saved Val.classes", ide.Run("save"));
				Assert.True(File.Exists(ide.PathOf("Val.classes.diagram")));

				ide.Run("open New.classes");
				ide.Run("drop Class");
				// A valid model saves without a prompt, so the output is exactly the one line.
				Assert.Equal("Saved New.classes" + System.Environment.NewLine, ide.Run("save"));
				Assert.Contains("name=\"Class1\"", ide.Read("New.classes"));
				Assert.Contains("<classCompartmentShape", ide.Read("New.classes.diagram"));
			}
		}

		/// <summary>A class with two base classes and a cycle of interfaces: one message each.</summary>
		private const string Invalid = @"<?xml version=""1.0"" encoding=""utf-8""?>
<classesModel dslVersion=""1.0.0.0"" Id=""00000000-0000-0000-0000-000000000001"">
  <types>
    <class Id=""00000000-0000-0000-0000-000000000002"" namespace=""N"" name=""A"" />
    <class Id=""00000000-0000-0000-0000-000000000003"" namespace=""N"" name=""D"" />
    <class Id=""00000000-0000-0000-0000-000000000004"" namespace=""N"" name=""B"" />
    <class Id=""00000000-0000-0000-0000-000000000005"" namespace=""N"" name=""C"">
      <baseTypes>
        <classMoniker Id=""00000000-0000-0000-0000-000000000002"" />
        <classMoniker Id=""00000000-0000-0000-0000-000000000004"" />
      </baseTypes>
    </class>
    <interface Id=""00000000-0000-0000-0000-000000000006"" namespace=""N"" name=""I"">
      <baseTypes>
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000007"" />
      </baseTypes>
    </interface>
    <interface Id=""00000000-0000-0000-0000-000000000007"" namespace=""N"" name=""J"">
      <baseTypes>
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000006"" />
      </baseTypes>
    </interface>
  </types>
</classesModel>";

		/// <summary>InheritedBuilder: which (derived, base) pairs it accepts and which it refuses.</summary>
		[Fact]
		public void InheritedBuilderAcceptsAndRefuses()
		{
			// A store with no service provider is enough for building elements. Elements are
			// created inside a transaction, and the transaction is committed at the end.
			Store store = new Store((System.IServiceProvider)null);
			store.LoadDomainModels(typeof(ClassesLanguageDomainModel));
			using (Transaction transaction = store.TransactionManager.BeginTransaction("Build"))
			{
				// Type below is the model's common base of Class, Interface and Delegate, since a
				// Type[] holds all three.
				Class a = new Class(store), b = new Class(store);
				Interface i = new Interface(store), j = new Interface(store);
				Delegate d = new Delegate(store);
				Method m = new Method(store);

				Assert.True(InheritedBuilder.CanAcceptSource(a));
				Assert.False(InheritedBuilder.CanAcceptSource(m));
				Assert.False(InheritedBuilder.CanAcceptTarget(m));
				// A null target passes, so this overload only rejects a target once one is given.
				Assert.True(InheritedBuilder.CanAcceptSourceAndTarget(a, null));
				Assert.False(InheritedBuilder.CanAcceptSourceAndTarget(a, m));
				// A type cannot be its own base, and an interface cannot take a class as base.
				Assert.False(InheritedBuilder.CanAcceptSourceAndTarget(a, a));
				Assert.False(InheritedBuilder.CanAcceptSourceAndTarget(i, a));
				// Accepted pairs include class-to-class, class-to-interface,
				// interface-to-interface, and a delegate on either side.
				foreach (Type[] pair in new[] { new Type[] { a, b }, new Type[] { a, i }, new Type[] { i, j }, new Type[] { d, a }, new Type[] { a, d } })
				{
					Assert.True(InheritedBuilder.CanAcceptSourceAndTarget(pair[0], pair[1]));
				}
				// Connect returns the new Inherited link. Afterwards a's BaseTypes holds only b,
				// and the link's source is a.
				Inherited link = (Inherited)InheritedBuilder.Connect(a, b);
				Assert.Same(b, Assert.Single(a.BaseTypes));
				Assert.Same(a, link.SourceType);
				// Once a already inherits from b, the same pair is refused. The reverse pair is
				// still accepted, though it would close a cycle.
				Assert.False(InheritedBuilder.CanAcceptSourceAndTarget(a, b));
				Assert.True(InheritedBuilder.CanAcceptSourceAndTarget(b, a));
				// Connecting an already linked pair a second time throws
				// InvalidOperationException.
				Assert.Throws<System.InvalidOperationException>(() => InheritedBuilder.Connect(a, b));
				transaction.Commit();
			}
		}

		/// <summary>ClassesModel's validation: no message for names repeated across namespaces, a class with one base class and
		/// interfaces, a diamond of interfaces; each rule's message once the fault is made.</summary>
		[Fact]
		public void ValidationRulesFindTheFaultsOnly()
		{
			const string valid = @"<classesModel dslVersion=""1.0.0.0"" Id=""00000000-0000-0000-0000-000000000001"">
  <types>
    <class Id=""00000000-0000-0000-0000-000000000002"" namespace=""N"" name=""A"" />
    <class Id=""00000000-0000-0000-0000-000000000003"" namespace=""M"" name=""A"" />
    <class Id=""00000000-0000-0000-0000-000000000004"" namespace=""N"" name=""B"" />
    <class Id=""00000000-0000-0000-0000-000000000005"" namespace=""N"" name=""C"">
      <baseTypes>
        <classMoniker Id=""00000000-0000-0000-0000-000000000002"" />
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000006"" />
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000007"" />
      </baseTypes>
    </class>
    <interface Id=""00000000-0000-0000-0000-000000000006"" namespace=""N"" name=""I"">
      <baseTypes>
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000008"" />
      </baseTypes>
    </interface>
    <interface Id=""00000000-0000-0000-0000-000000000007"" namespace=""N"" name=""J"">
      <baseTypes>
        <interfaceMoniker Id=""00000000-0000-0000-0000-000000000008"" />
      </baseTypes>
    </interface>
    <interface Id=""00000000-0000-0000-0000-000000000008"" namespace=""N"" name=""K"" />
  </types>
</classesModel>";
			using (IdeSession ide = new IdeSession(("Valid.classes", valid)))
			{
				Assert.Contains("Error List: 0 errors", ide.Run("open Valid.classes"));
				ide.Run("command Validate All");
				Assert.Contains("0 errors", ide.Run("errors"));
				ide.Run("select B");
				// B renamed to A collides with the A in namespace N only, giving exactly one
				// error. Validation messages carry the position (1,1).
				ide.Run("set Name A");
				Assert.Contains(Lines("Error List: 1 error, 0 warnings, 0 messages", "  Error   Valid.classes(1,1): Classes can not have same names inside the same namespace"), ide.Run("command Validate All"));
				ide.Run("set Name B");
				// C now has base classes A and B, which breaks the single base class rule.
				ide.Run("connect Inheritance C B");
				Assert.Contains(Lines("Error List: 1 error, 0 warnings, 0 messages", "  Error   Valid.classes(1,1): Class can not inherit from multiple classes"), ide.Run("command Validate All"));
				ide.Run("connect Inheritance K I");
				Assert.Contains(Lines("Error List: 2 errors, 0 warnings, 0 messages", "  Error   Valid.classes(1,1): Class can not inherit from multiple classes", "  Error   Valid.classes(1,1): There must be no cycles in inheritance"), ide.Run("command Validate All"));
			}
		}

		/// <summary>Loading: an empty file opens as a new model; bad files fail with their load messages in the Error List;
		/// warnings alone (version, dangling reference) do not stop the open; a bad diagram file fails the open too.</summary>
		[Fact]
		public void LoadMessagesInTheErrorList()
		{
			// The shared start of each test model, left unclosed: each file either closes it or is
			// cut off. It is 84 characters long, which explains the column numbers below.
			const string root = @"<classesModel dslVersion=""1.0.0.0"" Id=""00000000-0000-0000-0000-000000000001""><types>";
			using (IdeSession ide = new IdeSession(
				("Empty.classes", string.Empty),
				("Text.classes", "not XML"),
				("Cut.classes", root + @"<class Id=""00000000-0000-0000-0000-000000000002"" name=""X"">"),
				("Unknown.classes", root + @"<class Id=""00000000-0000-0000-0000-000000000002"" name=""X""><bogus /></class></types></classesModel>"),
				("NoId.classes", root + @"<class name=""X"" /></types></classesModel>"),
				("Warn.classes", root.Replace("1.0.0.0", "2.0.0.0") + @"<class Id=""00000000-0000-0000-0000-000000000002"" name=""X""><baseTypes><classMoniker Id=""00000000-0000-0000-0000-000000000009"" /></baseTypes></class></types></classesModel>"),
				("Layout.classes", Sample), ("Layout.classes.diagram", "<classesDiagram dslVersion=\"1.0.0.0\"><nestedChildShapes>")))
			{
				// An empty file is opened as a new model with no messages.
				Assert.Contains(Lines("Opened Empty.classes in ClassesLanguage Designer", "Error List: 0 errors, 0 warnings, 0 messages"), ide.Run("open Empty.classes"));
				// The Lines call with an empty last item adds a trailing newline. So the explorer
				// listing must end right after the root node, with no types under it.
				Assert.EndsWith(Lines("  Classes Model", string.Empty), ide.Run("explorer"));
				Assert.Contains("0 shapes, 0 connectors", ide.Run("shapes"));
				Assert.Contains("Error   Text.classes(1,1): Data at the root level is invalid.", ide.Run("open Text.classes"));
				// Root (84) plus the unclosed class tag (58) is 142 characters. End of file is
				// reported at column 143, just past the text.
				Assert.Contains("Error   Cut.classes(1,143): Unexpected end of file has occurred.", ide.Run("open Cut.classes"));
				// After 142 characters, "<bogus" starts at column 143, and the message points at
				// the element name in column 144.
				Assert.Contains("Error   Unknown.classes(1,144): The element 'bogus' is not expected here and was skipped.", ide.Run("open Unknown.classes"));
				string noId = ide.Run("open NoId.classes");
				Assert.Contains("Cannot open NoId.classes: The document cannot be opened because it contains errors. See the Error List.", noId);
				// A class without an Id is an error that fails the open. Column 86 is the "class"
				// name right after "<" at column 85.
				Assert.Contains("Error   NoId.classes(1,86): An element has no Id or an Id already in use;", noId);
				// The version mismatch (at the root name, column 2) and the unresolved moniker
				// (column 155, after root, class tag and "<baseTypes>") are only warnings, so the
				// model opens.
				string warned = ide.Run("open Warn.classes");
				Assert.Contains("Opened Warn.classes", warned);
				Assert.Contains("Warning Warn.classes(1,2): The file has version 2.0.0.0, but version 1.0.0.0 is expected.", warned);
				Assert.Contains("Warning Warn.classes(1,155): The reference '00000000-0000-0000-0000-000000000009' does not match any element.", warned);
				// The model itself is valid, but its 56-character diagram file is cut off. The
				// open fails with the error on the .diagram file at column 57.
				string layout = ide.Run("open Layout.classes");
				Assert.Contains("Cannot open Layout.classes", layout);
				Assert.Contains("Error   Layout.classes.diagram(1,57): Unexpected end of file has occurred.", layout);
			}
		}

		/// <summary>The lines joined as the IDE prints them.</summary>
		private static string Lines(params string[] lines)
		{
			// Joined without a trailing newline, so a Contains can match lines in the middle of
			// the output.
			return string.Join(System.Environment.NewLine, lines);
		}
	}
}
