/*
 * Exercises the Objects designer through IdeSession command lines such as open, shapes,
 * properties, set, connect, menu, copy, paste and delete. Each test compares the printed text with
 * expected blocks built by Lines. Sample and SampleDiagram supply a car that owns an engine and a
 * wheel, and several tests reuse them. Because edits, saves and reopens run in sequence within one
 * session, each later assertion depends on the earlier commands. The last test skips the IDE
 * entirely: it loads the domain model into a bare Store and calls CompositionBuilder directly.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using EvtaTro.ObjectsLanguage;
using Microsoft.VisualStudio.Modeling;
using Xunit;
using Object = EvtaTro.ObjectsLanguage.Object;

namespace EvtaTro.Tests
{
	/// <summary>The Objects designer from the stand-in IDE: one test a job, then the rule the connect job rests on.</summary>
	public class ObjectsDesignerTests
	{
		/// <summary>A car (with automat behaviour) owning an engine and a wheel, as the designer writes it.</summary>
		private const string Sample = @"<?xml version=""1.0"" encoding=""utf-8""?>
<objectsModel dslVersion=""1.0.0.0"" Id=""741f2c55-7a9d-462c-9dba-f0a3f2ed2fd8"" generateStartPoint=""true"" outputMethod=""BuildCar"" className=""CarFactory"" namespace=""Demo.Generated"" xmlns=""http://schemas.microsoft.com/dsltools/ObjectsLanguage"">
  <objects>
    <object Id=""28b805d6-b0df-4c9f-ac98-22f0f6f42740"" name=""car"" className=""Car"" hasAutomatBehavior=""true"" namespace=""Demo.Vehicles"">
      <members>
        <composition memberName=""Engine"">
          <objectMoniker Id=""38b805d6-b0df-4c9f-ac98-22f0f6f42741"" />
        </composition>
        <composition memberName=""FrontLeft"">
          <objectMoniker Id=""48b805d6-b0df-4c9f-ac98-22f0f6f42742"" />
        </composition>
      </members>
    </object>
    <object Id=""38b805d6-b0df-4c9f-ac98-22f0f6f42741"" name=""engine"" className=""Engine"" parameters=""150"" hasAutomatBehavior=""false"" namespace=""Demo.Parts"" />
    <object Id=""48b805d6-b0df-4c9f-ac98-22f0f6f42742"" name=""wheel"" className=""Wheel"" hasAutomatBehavior=""false"" />
  </objects>
</objectsModel>";

		/// <summary>The layout of <see cref="Sample"/>: the three shapes placed, one connector routed; the other is made on load.</summary>
		private const string SampleDiagram = @"<?xml version=""1.0"" encoding=""utf-8""?>
<objectsModelDiagram dslVersion=""1.0.0.0"" absoluteBounds=""0, 0, 11, 8.5"">
  <objectsModelMoniker Id=""741f2c55-7a9d-462c-9dba-f0a3f2ed2fd8"" />
  <nestedChildShapes>
    <objectShape Id=""a1000000-0000-0000-0000-000000000001"" absoluteBounds=""1, 1, 1.5, 1"">
      <objectMoniker Id=""28b805d6-b0df-4c9f-ac98-22f0f6f42740"" />
    </objectShape>
    <objectShape Id=""a1000000-0000-0000-0000-000000000002"" absoluteBounds=""4, 1, 1.5, 1"">
      <objectMoniker Id=""38b805d6-b0df-4c9f-ac98-22f0f6f42741"" />
    </objectShape>
    <objectShape Id=""a1000000-0000-0000-0000-000000000003"" absoluteBounds=""4, 3, 1.5, 1"">
      <objectMoniker Id=""48b805d6-b0df-4c9f-ac98-22f0f6f42742"" />
    </objectShape>
    <compositionConnector edgePoints=""[(2.5 : 1.5); (4 : 1.5)]"" fixedFrom=""Algorithm"" fixedTo=""Algorithm"">
      <nodes>
        <objectShapeMoniker Id=""a1000000-0000-0000-0000-000000000001"" />
        <objectShapeMoniker Id=""a1000000-0000-0000-0000-000000000002"" />
      </nodes>
    </compositionConnector>
  </nestedChildShapes>
</objectsModelDiagram>";

		/// <summary>Job 1: open with the diagram, explorer, shapes (automat icon only on car); save, close and reopen keep model and layout; save as.</summary>
		[Fact]
		public void OpenShowSaveReopenAndSaveAs()
		{
			// The diagram file places all three shapes but routes only the car-to-engine
			// connector.
			using (IdeSession ide = new IdeSession(("Sample.objects", Sample), ("Sample.objects.diagram", SampleDiagram)))
			{
				Assert.Contains("Error List: 0 errors, 0 warnings, 0 messages", ide.Run("open Sample.objects"));
				// Explorer nodes are indented two spaces per level and listed in file order.
				Assert.Contains(Lines("  Objects Model", "    Objects", "      car", "      engine", "      wheel"), ide.Run("explorer"));
				string shapes = ide.Run("shapes");
				// The diagram file lists one connector, yet two appear: the car-to-wheel connector
				// is created on load.
				Assert.Contains("Diagram ObjectsModelDiagram: 3 shapes, 2 connectors", shapes);
				// Decorators print in this order, and AutomatIconDecorator appears only for car,
				// whose hasAutomatBehavior is true.
				Assert.Contains(Lines("ObjectShape (Object car) at 1, 1, 1.5, 1", "    ObjectDecorator: \"«object»\"", "    NameDescrDecorator: \"Name:\"", "    NameDecorator: \"car\"",
					"    ClassDescrDecorator: \"Class:\"", "    ClassDecorator: \"Car\"", "    AutomatIconDecorator: image 16x16", "    NamespaceDescrDecorator: \"Namespace:\"", "    NamespaceDecorator: \"Demo.Vehicles\""), shapes);
				Assert.Contains(Lines("    ClassDecorator: \"Engine\"", "    NamespaceDescrDecorator: \"Namespace:\"", "    NamespaceDecorator: \"Demo.Parts\""), shapes);
				// Splitting on the decorator name gives one more piece than there are occurrences,
				// so this checks the icon appears exactly once.
				Assert.Equal(1, shapes.Split(new[] { "AutomatIconDecorator" }, StringSplitOptions.None).Length - 1);
				// This connector keeps the edge points stored in the diagram file.
				Assert.Contains(Lines("CompositionConnector (Composition) from car to engine [(2.5 : 1.5); (4 : 1.5)] target end EmptyArrow", "    MemberNameDecorator: \"Engine\""), shapes);
				// Replace strips the exact route expected to be computed on load, along with its
				// arrow text. The decorator line then directly follows the header only if that
				// route was printed.
				Assert.Contains(Lines("CompositionConnector (Composition) from car to wheel", "    MemberNameDecorator: \"FrontLeft\""), shapes.Replace(" [(2.5 : 2); (4 : 3)] target end EmptyArrow", string.Empty));

				Assert.Contains("Saved Sample.objects", ide.Run("save"));
				// XNode.DeepEquals compares element structure and values rather than text, so
				// layout whitespace does not matter, but any changed attribute does.
				Assert.True(XNode.DeepEquals(XDocument.Parse(Sample), XDocument.Load(ide.PathOf("Sample.objects"))));
				ide.Run("close");
				ide.Run("open Sample.objects");
				// The whole shapes output must match the first open, which includes the computed
				// route, so the saved diagram file must carry the layout.
				Assert.Equal(shapes, ide.Run("shapes"));

				// Saving under a new name also writes Copy.objects.diagram, and both copies must
				// be byte-for-byte the same text as the originals.
				Assert.Contains("Saved Copy.objects", ide.Run("save Copy.objects"));
				Assert.Equal(ide.Read("Sample.objects"), ide.Read("Copy.objects"));
				Assert.Equal(ide.Read("Sample.objects.diagram"), ide.Read("Copy.objects.diagram"));
			}
		}

		/// <summary>Job 1: an empty file opens as a new model with its defaults; a malformed one fails with its faults in the Error List.</summary>
		[Fact]
		public void EmptyFileIsNewModelAndMalformedFileFillsTheErrorList()
		{
			// hasAutomatBehavior="maybe" is not a boolean, and the root element is never closed,
			// which gives the two errors checked below.
			const string malformed = @"<objectsModel Id=""741f2c55-7a9d-462c-9dba-f0a3f2ed2fd8""><objects><object Id=""28b805d6-b0df-4c9f-ac98-22f0f6f42740"" hasAutomatBehavior=""maybe"" /></objects>";
			using (IdeSession ide = new IdeSession(("New.objects", string.Empty), ("Bad.objects", malformed)))
			{
				// An empty file opens as a new model with no errors.
				Assert.Contains("Error List: 0 errors", ide.Run("open New.objects"));
				Assert.Contains("Diagram ObjectsModelDiagram: 0 shapes, 0 connectors", ide.Run("shapes"));
				ide.Run("select diagram");
				// Properties print sorted by display name and show the new model's defaults.
				Assert.Contains(Lines("  Class Name = DefaultClassName", "  Generate Start Point = False", "  Namespace = DefaultNamespace", "  Output Method = DefaultOutputMethod"), ide.Run("properties"));

				string open = ide.Run("open Bad.objects");
				Assert.Contains("Cannot open Bad.objects", open);
				// Each Error List entry gives the file with a (line,column) position; both faults
				// sit on the file's single line.
				Assert.Contains(Lines("Error List: 2 errors, 0 warnings, 0 messages", "  Error   Bad.objects(1,67): The value 'maybe' of property 'hasAutomatBehavior' was ignored"), open);
				Assert.Contains("  Error   Bad.objects(1,155): Unexpected end of file", open);
			}
		}

		/// <summary>Job 2: the Object tool makes an object with its shape.</summary>
		[Fact]
		public void DropObjectMakesObjectAndShape()
		{
			using (IdeSession ide = new IdeSession(("New.objects", string.Empty)))
			{
				ide.Run("open New.objects");
				Assert.Contains(Lines("  Object: Creates an object", "  Composition: "), ide.Run("toolbox"));
				// A drop names the new object from its class plus a counter.
				Assert.Contains("Dropped 'Object' on the diagram: added Object1 (Object)", ide.Run("drop Object"));
				// The new shape sits at 0.5, 0.5 with default texts and no automat icon line.
				Assert.Contains(Lines("ObjectShape (Object Object1) at 0.5, 0.5, 1.5, 1", "    ObjectDecorator: \"«object»\"", "    NameDescrDecorator: \"Name:\"", "    NameDecorator: \"Object1\"",
					"    ClassDescrDecorator: \"Class:\"", "    ClassDecorator: \"ClassName\"", "    NamespaceDescrDecorator: \"Namespace:\"", "    NamespaceDecorator: \"\""), ide.Run("shapes"));
			}
		}

		/// <summary>Job 3: Composition connects two objects once in each direction; a second one with the same source and target is refused.</summary>
		[Fact]
		public void ConnectCompositionOnceBetweenTheSameObjects()
		{
			using (IdeSession ide = new IdeSession(("Sample.objects", Sample), ("Sample.objects.diagram", SampleDiagram)))
			{
				ide.Run("open Sample.objects");
				// Sample already has car-to-engine, so a second composition in that direction is
				// refused.
				Assert.Contains("'Composition' cannot connect car to engine.", ide.Run("connect Composition car engine"));
				// The reverse direction is still free and is accepted once.
				Assert.Contains("Connected engine to car with 'Composition'", ide.Run("connect Composition engine car"));
				Assert.Contains("'Composition' cannot connect engine to car.", ide.Run("connect Composition engine car"));
				string shapes = ide.Run("shapes");
				Assert.Contains("3 shapes, 3 connectors", shapes);
				// The new connector reuses the existing route reversed, and its member name is
				// empty.
				Assert.Contains(Lines("CompositionConnector (Composition) from engine to car [(4 : 1.5); (2.5 : 1.5)] target end EmptyArrow", "    MemberNameDecorator: \"\""), shapes);
			}
		}

		/// <summary>Job 4: the properties of the model, an object and a composition are shown and set; the shapes' texts follow, the file keeps them.</summary>
		[Fact]
		public void PropertiesSetAndShapeTextsFollow()
		{
			using (IdeSession ide = new IdeSession(("Sample.objects", Sample), ("Sample.objects.diagram", SampleDiagram)))
			{
				ide.Run("open Sample.objects");
				// Each row gives the selection, the property's display name and the new value.
				// Order matters: wheel is renamed to tyre before the row that selects "car->tyre".
				string[][] edits =
				{
					new[] { "diagram", "Generate Start Point", "False" }, new[] { "diagram", "Output Method", "Make" }, new[] { "diagram", "Class Name", "Factory" }, new[] { "diagram", "Namespace", "Demo.X" },
					new[] { "wheel", "Class Name", "Tyre" }, new[] { "wheel", "Namespace", "Demo.Round" }, new[] { "wheel", "Parameters", "1, \"gas\"" }, new[] { "wheel", "Has Automat Behavior", "True" }, new[] { "wheel", "Name", "tyre" },
					new[] { "car->tyre", "Member Name", "Spare" },
				};
				foreach (string[] edit in edits)
				{
					ide.Run("select " + edit[0]);
					// set echoes the property list, so the line "  name = value" confirms the
					// change.
					Assert.Contains("  " + edit[1] + " = " + edit[2], ide.Run("set " + edit[1] + " " + edit[2]));
				}
				string shapes = ide.Run("shapes");
				// The renamed shape keeps wheel's bounds, and the icon appears once Has Automat
				// Behavior is True.
				Assert.Contains(Lines("ObjectShape (Object tyre) at 4, 3, 1.5, 1", "    ObjectDecorator: \"«object»\"", "    NameDescrDecorator: \"Name:\"", "    NameDecorator: \"tyre\"", "    ClassDescrDecorator: \"Class:\"",
					"    ClassDecorator: \"Tyre\"", "    AutomatIconDecorator: image 16x16", "    NamespaceDescrDecorator: \"Namespace:\"", "    NamespaceDecorator: \"Demo.Round\""), shapes);
				Assert.Contains("    MemberNameDecorator: \"Spare\"", shapes);

				ide.Run("save");
				ide.Run("close");
				ide.Run("open Sample.objects");
				ide.Run("select diagram");
				// After save, close and reopen, the values come back from the file rather than
				// from memory.
				Assert.Contains(Lines("  Class Name = Factory", "  Generate Start Point = False", "  Namespace = Demo.X", "  Output Method = Make"), ide.Run("properties"));
				ide.Run("select tyre");
				Assert.Contains(Lines("  Class Name = Tyre", "  Has Automat Behavior = True", "  Name = tyre", "  Namespace = Demo.Round", "  Parameters = 1, \"gas\""), ide.Run("properties"));
				ide.Run("select car->tyre");
				Assert.Contains("  Member Name = Spare", ide.Run("properties"));
			}
		}

		/// <summary>Job 5: the diagram's menu; Show/Hide Grid toggles the grid, Export Diagram to Image writes the picture; the explorer command.</summary>
		[Fact]
		public void DiagramMenuCommands()
		{
			// No diagram file is given, so the layout is built when the model opens.
			using (IdeSession ide = new IdeSession(("Sample.objects", Sample)))
			{
				ide.Run("open Sample.objects");
				// The menu prints command names padded to a column, then their visibility and
				// enabled state.
				Assert.Contains(Lines("  Show/Hide Grid               visible enabled", "  Export Diagram to Image      visible enabled"), ide.Run("menu"));
				ide.Run("command Show/Hide Grid");
				// A hidden grid is reported after the connector count.
				Assert.Contains("2 connectors, grid hidden", ide.Run("shapes"));
				ide.Run("command Show/Hide Grid");
				Assert.DoesNotContain("grid hidden", ide.Run("shapes"));

				Assert.Contains("Ran 'Export Diagram to Image'.", ide.Run("command Export Diagram to Image"));
				// The export writes an .emf file beside the model.
				byte[] picture = File.ReadAllBytes(ide.PathOf("Sample.objects.emf"));
				// An EMF file opens with a header record whose type is 1, stored as a
				// little-endian 32-bit value.
				Assert.Equal(1, BitConverter.ToInt32(picture, 0));
				// EMF text records store strings as UTF-16, so decoding the file with
				// Encoding.Unicode exposes the shape and connector texts.
				foreach (string text in new[] { "car", "Demo.Parts", "FrontLeft" }) Assert.Contains(text, Encoding.Unicode.GetString(picture));

				ide.Run("select car");
				// With an object selected instead of the diagram, the grid command is both hidden
				// and disabled.
				Assert.Contains("  Show/Hide Grid               hidden disabled", ide.Run("menu"));
				Assert.Contains(Lines("Ran 'ObjectsLanguage Explorer'.", "ObjectsLanguage Explorer", "  Objects Model"), ide.Run("explorer"));
			}
		}

		/// <summary>Job 6: deleting an object deletes its compositions and their connectors; a pasted copy of an object is a new object with its values.</summary>
		[Fact]
		public void DeleteObjectWithItsCompositionsAndCopyPaste()
		{
			// No diagram file is given, so all shapes and connectors come from the model.
			using (IdeSession ide = new IdeSession(("Sample.objects", Sample)))
			{
				ide.Run("open Sample.objects");
				ide.Run("select engine");
				ide.Run("copy");
				ide.Run("select diagram");
				// Pasting with the diagram selected adds the copied object to the model.
				Assert.Contains("Ran 'Paste'.", ide.Run("paste"));
				ide.Run("select engine1");
				// The copy is a new object: its name gains a counter (engine1), and every other
				// value matches the original engine.
				Assert.Contains(Lines("  Class Name = Engine", "  Has Automat Behavior = False", "  Name = engine1", "  Namespace = Demo.Parts", "  Parameters = 150"), ide.Run("properties"));

				ide.Run("select car");
				// Deleting car also removes its two compositions, which leaves engine, wheel and
				// engine1 with no connectors.
				Assert.Contains("Ran 'Delete'.", ide.Run("delete"));
				Assert.Contains(Lines("    Objects", "      engine", "      wheel", "      engine1"), ide.Run("explorer"));
				Assert.Contains("3 shapes, 0 connectors", ide.Run("shapes"));
				ide.Run("save");
				// The saved file must contain no composition element at all.
				Assert.DoesNotContain("composition", ide.Read("Sample.objects"));
			}
		}

		/// <summary>CompositionBuilder: objects only, one composition a direction between two objects (self included), never a second.</summary>
		[Fact]
		public void CompositionBuilderAcceptsOneCompositionADirection()
		{
			// A bare Store with a null service provider and a loaded domain model is enough to
			// create elements, as long as they are made inside a transaction.
			Store store = new Store((IServiceProvider)null);
			store.LoadDomainModels(typeof(ObjectsLanguageDomainModel));
			using (Transaction transaction = store.TransactionManager.BeginTransaction("Build"))
			{
				ObjectsModel model = new ObjectsModel(store);
				Object a = new Object(store), b = new Object(store);

				// The model is not an Object, so it is refused as a source, both alone and in
				// either role of a pair.
				Assert.False(CompositionBuilder.CanAcceptSource(model));
				Assert.False(CompositionBuilder.CanAcceptSourceAndTarget(a, model));
				Assert.False(CompositionBuilder.CanAcceptSourceAndTarget(model, a));
				// A null target still passes when the source is an Object, but a null source
				// throws.
				Assert.True(CompositionBuilder.CanAcceptSourceAndTarget(a, null));
				Assert.Throws<ArgumentNullException>(() => CompositionBuilder.CanAcceptSourceAndTarget(null, a));

				Composition link = (Composition)CompositionBuilder.Connect(a, b);
				Assert.Same(a, link.SourceObject);
				Assert.Same(b, link.TargetObject);
				// Once a-to-b exists, that direction is refused, while b-to-a and the self-link
				// a-to-a are still accepted.
				Assert.False(CompositionBuilder.CanAcceptSourceAndTarget(a, b));
				Assert.True(CompositionBuilder.CanAcceptSourceAndTarget(b, a));
				Assert.True(CompositionBuilder.CanAcceptSourceAndTarget(a, a));
				CompositionBuilder.Connect(a, a);
				// A self-link also counts once: after Connect(a, a), a second one is refused.
				Assert.False(CompositionBuilder.CanAcceptSourceAndTarget(a, a));
				// Connect itself throws when the same direction is tried twice, not only the Can
				// check.
				Assert.Throws<InvalidOperationException>(() => CompositionBuilder.Connect(a, b));
				transaction.Commit();
			}
		}

		/// <summary>
		/// Joins the expected lines with Environment.NewLine, so each block matches only if the IDE
		/// ends its lines the same way and prints them consecutively.
		/// </summary>
		private static string Lines(params string[] lines)
		{
			return string.Join(System.Environment.NewLine, lines);
		}
	}
}
