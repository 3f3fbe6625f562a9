using System.IO;
using System.Reflection;
using Xunit;

namespace EvtaTro.Tests
{
	/// <summary>Add/Edit Automat Behavior: a class's <c>&lt;class&gt;.statemachine</c> file through the DTE.</summary>
	public class AutomatBehaviorTests
	{
		private const string DoorClasses = @"<?xml version=""1.0"" encoding=""utf-8""?>
<classesModel dslVersion=""1.0.0.0"" Id=""11111111-1111-1111-1111-111111111111"">
  <types>
    <class Id=""22222222-2222-2222-2222-222222222222"" name=""Door"" />
    <class Id=""33333333-3333-3333-3333-333333333333"" name=""Lock"" />
  </types>
</classesModel>";

		private const string DoorStateMachine = @"<?xml version=""1.0"" encoding=""utf-8""?>
<stateMachine dslVersion=""1.0.0.0"" Id=""44444444-4444-4444-4444-444444444444"" className=""Door"">
  <states>
    <initialState name=""Start"" />
    <finalState name=""End"" />
  </states>
</stateMachine>";

		[Fact]
		public void AddEditAutomatBehaviorCreatesOrOpensTheClassStateMachine()
		{
			// DTEUtils keeps the first DTE it gets in a static field (one Visual Studio a process); each session has its own.
			FieldInfo cachedDte = typeof(DTEUtils.StateMachineDTEUtils).GetField("dte", BindingFlags.NonPublic | BindingFlags.Static);
			// Cleared before the session starts, so the command's first lookup caches this
			// session's DTE rather than one left by an earlier test.
			cachedDte.SetValue(null, null);
			try
			{
				using (IdeSession ide = new IdeSession(("Door.classes", DoorClasses), ("door.statemachine", DoorStateMachine)))
				{
					ide.Run("open Door.classes");
					string shapes = ide.Run("shapes");
					// Door gets the automata decorator because door.statemachine exists, and the
					// file name is the class name in lower case. Lock has no such file, so it
					// shows only the plain class decorator.
					Assert.Contains("AutomataIconDecorator", ShapeOf(shapes, "Door"));
					Assert.Contains("ClassIconDecorator", ShapeOf(shapes, "Lock"));
					Assert.DoesNotContain("AutomataIconDecorator", ShapeOf(shapes, "Lock"));
					ide.Run("select Lock");
					// The property is derived from whether the file exists, so it reads False for
					// Lock and cannot be set.
					Assert.Contains("Has Automat Behavior = False (read-only)", ide.Run("properties"));

					// The command creates lock.statemachine because it is missing, and opens it in
					// the state machine designer. The new file starts with an empty diagram, which
					// the next lines check.
					Assert.Contains("Opened lock.statemachine in StateMachineLanguage Designer", ide.Run("command Add/Edit Automat Behavior"));
					Assert.True(File.Exists(ide.PathOf("lock.statemachine")));
					Assert.Contains("Diagram StateMachineLanguageDiagram: 0 shapes, 0 connectors", ide.Run("shapes"));
					// Answers Yes in advance to a message box the save may raise, so the save goes
					// ahead instead of being cancelled.
					ide.Run("answer Yes");
					Assert.Contains("Saved lock.statemachine", ide.Run("save"));

					ide.Run("open Door.classes");
					// Once lock.statemachine exists, reopening the model shows the automata
					// decorator on Lock too.
					Assert.Contains("AutomataIconDecorator", ShapeOf(ide.Run("shapes"), "Lock"));
					ide.Run("select Door");
					Assert.Contains("Opened door.statemachine in StateMachineLanguage Designer", ide.Run("command Add/Edit Automat Behavior"));
				}
			}
			finally
			{
				// Reset in finally, so a failed assert still leaves no DTE from this disposed
				// session for the next test.
				cachedDte.SetValue(null, null);
			}
		}

		/// <summary>The lines of the <c>shapes</c> listing that describe the named class's shape.</summary>
		private static string ShapeOf(string shapes, string name)
		{
			// Cuts from the "(Class name)" header to the next "  ClassCompartmentShape" text, so
			// Door's part stops where Lock's shape begins. A name that is not listed makes IndexOf
			// give -1, and Substring then throws.
			string shape = shapes.Substring(shapes.IndexOf("(Class " + name + ")"));
			int next = shape.IndexOf("  ClassCompartmentShape");
			return next < 0 ? shape : shape.Substring(0, next);
		}
	}
}
