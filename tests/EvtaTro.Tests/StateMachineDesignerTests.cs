/*
 * Drives the StateMachine designer through IdeSession, which is given (file name, text) pairs,
 * runs text commands and returns what each prints; one test instead drives TransitionBuilder
 * directly in a Store. Door and DoorDiagram share RootId, so every moniker of the form
 * /RootId/Name resolves against that root. Machine, S and T build smaller models as XML strings,
 * and Errors and Lines turn printed output into values the assertions can compare. Commands in one
 * session act on what earlier commands opened and selected, so a select must come before set,
 * properties, copy, delete or a Validate on a selection.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using EvtaTro.StateMachineLanguage;
using Microsoft.VisualStudio.Modeling;
using Xunit;

namespace EvtaTro.Tests
{
	/// <summary>The StateMachine designer from the stand-in IDE: one test a job, then the rules the jobs rest on.</summary>
	public class StateMachineDesignerTests
	{
		/// <summary>The root Id of every model here; states are referenced as /RootId/Name.</summary>
		private const string RootId = "3f2504e0-4f89-41d3-9a0c-0305e82c3301";

		/// <summary>A door as the designer writes it: Start, Closed, Opened, End and three transitions.</summary>
		private const string Door = @"<?xml version=""1.0"" encoding=""utf-8""?>
<stateMachine dslVersion=""1.0.0.0"" Id=""" + RootId + @""" namespace=""Demo.Doors"" className=""Door"" xmlns=""http://schemas.microsoft.com/dsltools/StateMachineLanguage"">
  <states>
    <initialState name=""Start"" initialActivity=""Init();"">
      <targets>
        <transition Id=""9b1e6c2a-7d40-4e8b-8f21-5a6c3d2e1f01"" activity=""InitDoor();"" notation=""/ InitDoor();"">
          <stateMoniker name=""/" + RootId + @"/Closed"" />
        </transition>
      </targets>
    </initialState>
    <state name=""Closed"" entryActivity=""Lock();"" exitActivity=""Unlock();"">
      <targets>
        <transition Id=""9b1e6c2a-7d40-4e8b-8f21-5a6c3d2e1f02"" trigger=""Open(int code)"" guard=""IsUnlocked()"" activity=""Beep();"" notation=""Open [ IsUnlocked() ]/ Beep();"">
          <stateMoniker name=""/" + RootId + @"/Opened"" />
        </transition>
      </targets>
    </state>
    <state name=""Opened"">
      <targets>
        <transition Id=""9b1e6c2a-7d40-4e8b-8f21-5a6c3d2e1f03"" trigger=""Close"" notation=""Close"">
          <finalStateMoniker name=""/" + RootId + @"/End"" />
        </transition>
      </targets>
    </state>
    <finalState name=""End"" finalActivity=""Dispose();"" />
  </states>
</stateMachine>";

		/// <summary>The layout of <see cref="Door"/>: the four shapes placed and the first connector routed; the others are made on load.</summary>
		private const string DoorDiagram = @"<?xml version=""1.0"" encoding=""utf-8""?>
<minimalLanguageDiagram dslVersion=""1.0.0.0"" absoluteBounds=""0, 0, 11, 8.5"">
  <stateMachineMoniker Id=""" + RootId + @""" />
  <nestedChildShapes>
    <initialStateShape Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e01"" absoluteBounds=""1.625, 0.5, 0.25, 0.25"">
      <initialStateMoniker name=""/" + RootId + @"/Start"" />
    </initialStateShape>
    <stateShape Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e02"" absoluteBounds=""1, 1.25, 1.5, 1"">
      <stateMoniker name=""/" + RootId + @"/Closed"" />
    </stateShape>
    <stateShape Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e03"" absoluteBounds=""1, 3, 1.5, 1"">
      <stateMoniker name=""/" + RootId + @"/Opened"" />
    </stateShape>
    <finalStateShape Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e04"" absoluteBounds=""1.625, 4.75, 0.25, 0.25"">
      <finalStateMoniker name=""/" + RootId + @"/End"" />
    </finalStateShape>
    <transitionConnector edgePoints=""[(1.75 : 0.75); (1.75 : 1.25)]"" fixedFrom=""Algorithm"" fixedTo=""Algorithm"">
      <transitionMoniker Id=""9b1e6c2a-7d40-4e8b-8f21-5a6c3d2e1f01"" />
      <nodes>
        <initialStateShapeMoniker Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e01"" />
        <stateShapeMoniker Id=""c4d2a7e1-1b3f-4a6d-9e8c-7f5b2a1d0e02"" />
      </nodes>
    </transitionConnector>
  </nestedChildShapes>
</minimalLanguageDiagram>";

		/// <summary>Job 1: open with the diagram, explorer, shapes with the notation labels; save, close and reopen keep model and layout; save as.</summary>
		[Fact]
		public void OpenShowSaveReopenAndSaveAs()
		{
			// The model and its layout are both given, paired by name as door.statemachine and
			// door.statemachine.diagram, the same pairing the save-as check expects for door2.
			using (IdeSession ide = new IdeSession(("door.statemachine", Door), ("door.statemachine.diagram", DoorDiagram)))
			{
				// Door passes every rule: one initial state whose transition has no trigger, a
				// final state, every state reachable and each other transition triggered.
				Assert.Contains("Error List: 0 errors, 0 warnings, 0 messages", ide.Run("open door.statemachine"));
				Assert.Contains(Lines("  State Machine", "    States", "      Start", "      Closed", "      Opened", "      End"), ide.Run("explorer"));
				string shapes = ide.Run("shapes");
				Assert.Contains("Diagram StateMachineLanguageDiagram: 4 shapes, 3 connectors", shapes);
				// Closed is checked with all its decorators because it is the one state with entry
				// and exit activities; its bounds 1, 1.25, 1.5, 1 are DoorDiagram's
				// absoluteBounds.
				Assert.Contains(Lines("InitialStateShape (InitialState Start) at 1.625, 0.5, 0.25, 0.25 image 32x32", "  StateShape (State Closed) at 1, 1.25, 1.5, 1", "    StateIconDecorator: image 16x16",
					"    NameDecorator: \"Closed\"", "    StateDecorator: \"«state»\"", "    EntryDescriptionDecorator: \"entry /\"", "    ExitDescriptionDecorator: \"exit /\"", "    EntryActivityDecorator: \"Lock();\"", "    ExitActivityDecorator: \"Unlock();\""), shapes);
				Assert.Contains("FinalStateShape (FinalState End) at 1.625, 4.75, 0.25, 0.25 image 32x32", shapes);
				// These edge points are the saved ones: x 1.75 is Start's centre (1.625 + 0.25 /
				// 2), from Start's bottom 0.5 + 0.25 = 0.75 to Closed's top 1.25.
				Assert.Contains(Lines("TransitionConnector (Transition) from Start to Closed [(1.75 : 0.75); (1.75 : 1.25)] target end EmptyArrow", "    NotationDecorator: \"/ InitDoor();\""), shapes);
				// This route is not in DoorDiagram: x 1.75 is Closed's centre (1 + 1.5 / 2), from
				// Closed's bottom 1.25 + 1 = 2.25 to Opened's top 3.
				Assert.Contains(Lines("TransitionConnector (Transition) from Closed to Opened [(1.75 : 2.25); (1.75 : 3)] target end EmptyArrow", "    NotationDecorator: \"Open [ IsUnlocked() ]/ Beep();\""), shapes);
				// From Opened's bottom 3 + 1 = 4 to End's top 4.75; the label is only the trigger
				// because this transition has no guard or activity.
				Assert.Contains(Lines("TransitionConnector (Transition) from Opened to End [(1.75 : 4); (1.75 : 4.75)] target end EmptyArrow", "    NotationDecorator: \"Close\""), shapes);

				Assert.Contains("Saved door.statemachine", ide.Run("save"));
				// XNode.DeepEquals compares the parsed trees, so indentation may differ but every
				// element, attribute and value of Door must come back from the save.
				Assert.True(XNode.DeepEquals(XDocument.Parse(Door), XDocument.Load(ide.PathOf("door.statemachine"))));
				ide.Run("close");
				ide.Run("open door.statemachine");
				// The print after reopening must equal the one taken before saving, so layout and
				// labels survive save, close and open.
				Assert.Equal(shapes, ide.Run("shapes"));

				// Save with a name writes the model and also its .diagram file beside it, which
				// the next two checks compare with the originals.
				Assert.Contains("Saved door2.statemachine", ide.Run("save door2.statemachine"));
				Assert.Equal(ide.Read("door.statemachine"), ide.Read("door2.statemachine"));
				Assert.Equal(ide.Read("door.statemachine.diagram"), ide.Read("door2.statemachine.diagram"));
			}
		}

		/// <summary>Job 1: an empty file opens as a new empty machine and diagram; the open validation says it lacks initial and final states.</summary>
		[Fact]
		public void EmptyFileIsNewMachineAndOpenValidationSaysWhatItLacks()
		{
			// An empty text is what opens as a new machine; validation then runs on a machine with
			// no states.
			using (IdeSession ide = new IdeSession(("new.statemachine", string.Empty)))
			{
				Assert.Contains(Lines("Error List: 2 errors, 0 warnings, 0 messages", "  Error   new.statemachine(1,1): State machine has no initial states", "  Error   new.statemachine(1,1): State machine has no final state"),
					ide.Run("open new.statemachine"));
				// The empty string passed last makes the expected text end with a newline, so
				// EndsWith proves State Machine is the last line, with no States node under it.
				Assert.EndsWith(Lines("  State Machine", string.Empty), ide.Run("explorer"));
				Assert.Contains("Diagram StateMachineLanguageDiagram: 0 shapes, 0 connectors", ide.Run("shapes"));
				// Selecting the diagram shows the machine's properties; with nothing set they
				// print as the name, " = " and nothing after it.
				ide.Run("select diagram");
				Assert.Contains(Lines("  Class Name = ", "  Namespace = "), ide.Run("properties"));
			}
		}

		/// <summary>Job 2: the three state tools, named with or without blanks, make each state with its shape.</summary>
		[Fact]
		public void DropStateToolsMakeStatesAndShapes()
		{
			using (IdeSession ide = new IdeSession(("new.statemachine", string.Empty)))
			{
				ide.Run("open new.statemachine");
				// A dropped element is named after its type with the number 1 for the first of its
				// kind; a tool name containing a blank must be quoted, as Final State is.
				Assert.Contains("added InitialState1 (Initial State)", ide.Run("drop InitialState"));
				Assert.Contains("added State1 (State)", ide.Run("drop State"));
				Assert.Contains("added FinalState1 (Final State)", ide.Run("drop \"Final State\""));
				string shapes = ide.Run("shapes");
				Assert.Contains("3 shapes, 0 connectors", shapes);
				// Dropped shapes fall in one row at y 0.5, left to right in drop order: initial at
				// x 0.5, state at 1.5, final at 3.5; the round shapes are 0.333333 square.
				Assert.Contains(Lines("InitialStateShape (InitialState InitialState1) at 0.5, 0.5, 0.333333, 0.333333 image 32x32", "  StateShape (State State1) at 1.5, 0.5, 1.5, 1",
					"    StateIconDecorator: image 16x16", "    NameDecorator: \"State1\""), shapes);
				Assert.Contains("FinalStateShape (FinalState FinalState1) at 3.5, 0.5, 0.333333, 0.333333 image 32x32", shapes);
			}
		}

		/// <summary>Job 3: Transition connects where TransitionBuilder accepts (into states and final states, from initial states and states), nowhere else.</summary>
		[Fact]
		public void ConnectTransitionWhereTheBuilderAccepts()
		{
			using (IdeSession ide = new IdeSession(("door.statemachine", Door), ("door.statemachine.diagram", DoorDiagram)))
			{
				ide.Run("open door.statemachine");
				// Each pair is source then target and the message turns the blank into " to ";
				// each is refused because its source is End or its target is Start.
				foreach (string refused in new[] { "Closed Start", "End Closed", "End End", "Start Start" })
				{
					Assert.Contains("'Transition' cannot connect " + refused.Replace(" ", " to ") + ".", ide.Run("connect Transition " + refused));
				}
				// Accepted pairs include a self loop and a second Closed to Opened link, so Door's
				// three transitions plus these four give seven connectors.
				foreach (string accepted in new[] { "Start End", "Closed Closed", "Opened Closed", "Closed Opened" })
				{
					Assert.Contains("Connected " + accepted.Replace(" ", " to ") + " with 'Transition'", ide.Run("connect Transition " + accepted));
				}
				string shapes = ide.Run("shapes");
				Assert.Contains("4 shapes, 7 connectors", shapes);
				// The new Start to End connector runs straight down x 1.75 from Start's bottom
				// 0.75 to End's top 4.75; with no trigger, guard or activity its label is empty.
				Assert.Contains(Lines("TransitionConnector (Transition) from Start to End [(1.75 : 0.75); (1.75 : 4.75)] target end EmptyArrow", "    NotationDecorator: \"\""), shapes);
			}
		}

		/// <summary>Job 4: the properties of the machine, each kind of state and a transition are shown and set; the connector's label shows the notation.</summary>
		[Fact]
		public void PropertiesSetAndTheLabelShowsTheNotation()
		{
			using (IdeSession ide = new IdeSession(("door.statemachine", Door), ("door.statemachine.diagram", DoorDiagram)))
			{
				ide.Run("open door.statemachine");
				// Each edit is selection, property display name and new value; a transition is
				// selected as Source->Target, and Start's rename comes after its other edit
				// because every edit selects by name again.
				string[][] edits =
				{
					new[] { "diagram", "Namespace", "Demo.N" }, new[] { "diagram", "Class Name", "Gate" },
					new[] { "Start", "Initial Activity", "Go();" }, new[] { "Start", "Name", "Begin" }, new[] { "Closed", "Entry Activity", "A();" }, new[] { "Closed", "Exit Activity", "B();" },
					new[] { "End", "Final Activity", "Z();" }, new[] { "Opened->End", "Trigger", "Kick(int force)" }, new[] { "Opened->End", "Guard", "force > 3" }, new[] { "Opened->End", "Activity", "Bang();" },
				};
				foreach (string[] edit in edits)
				{
					ide.Run("select " + edit[0]);
					// set prints the property list, so the new value is found as the line "  Name
					// = value".
					Assert.Contains("  " + edit[1] + " = " + edit[2], ide.Run("set " + edit[1] + " " + edit[2]));
				}
				string shapes = ide.Run("shapes");
				Assert.Contains(Lines("    EntryActivityDecorator: \"A();\"", "    ExitActivityDecorator: \"B();\""), shapes);
				// The label is the trigger without its parameter list, then [ guard ], then /
				// activity: Kick(int force), force > 3 and Bang(); give "Kick [ force > 3 ]/
				// Bang();".
				Assert.Contains(Lines("TransitionConnector (Transition) from Opened to End [(1.75 : 4); (1.75 : 4.75)] target end EmptyArrow", "    NotationDecorator: \"Kick [ force > 3 ]/ Bang();\""), shapes);

				ide.Run("select Opened->End");
				// A quoted empty string clears the property; with guard and activity empty the
				// label keeps only "Kick".
				ide.Run("set Guard \"\"");
				ide.Run("set Activity \"\"");
				Assert.Contains("NotationDecorator: \"Kick\"", ide.Run("shapes"));
				// The machine still breaks no rule after the edits, so this save asks nothing and
				// writes at once.
				ide.Run("save");
				ide.Run("close");
				ide.Run("open door.statemachine");
				ide.Run("select diagram");
				Assert.Contains(Lines("  Class Name = Gate", "  Namespace = Demo.N"), ide.Run("properties"));
				ide.Run("select Begin");
				Assert.Contains(Lines("  Initial Activity = Go();", "  Name = Begin"), ide.Run("properties"));
				ide.Run("select End");
				Assert.Contains("  Final Activity = Z();", ide.Run("properties"));
				// The transition is now selected through its source's new name; it kept its
				// activity and still has no trigger or guard.
				ide.Run("select Begin->Closed");
				Assert.Contains(Lines("  Activity = InitDoor();", "  Guard = ", "  Trigger = "), ide.Run("properties"));
			}
		}

		/// <summary>Job 5: Validate All lists every broken rule; Validate on a state finds nothing (the rules are the machine's), on the diagram all;
		/// saving asks first, as the open validation reported.</summary>
		[Fact]
		public void ValidateAllValidateAndSaveValidation()
		{
			// Each rule is broken once: two initial states, no final state, U with no incoming
			// transition, I1's transition triggered by Go, A to B without a trigger, and A's two T
			// transitions where the one to C has no guard beside the guarded one to B.
			string faulty = Machine(
				S("initialState", "I1", T("A", "Go")), S("initialState", "I2"),
				S("state", "A", T("B"), T("B", "T", "x"), T("C", "T")), S("state", "B"), S("state", "C"), S("state", "U"));
			// Assert.Equal on arrays also fixes the order in which the Error List prints these six
			// errors.
			string[] all =
			{
				"State machine has multiple initial states", "State machine has no final state", "There are unreachable states in the state machine",
				"Transitions from initial state must not have any triggers", "Some transitions have no trigger", "State machine has a set of inconsistent transitions",
			};
			using (IdeSession ide = new IdeSession(("bad.statemachine", faulty)))
			{
				Assert.Equal(all, Errors(ide.Run("open bad.statemachine")));
				ide.Run("select A");
				// Validate with a state selected runs no rule and lists no error, while with the
				// diagram selected it runs the machine's rules.
				Assert.Empty(Errors(ide.Run("command Validate")));
				ide.Run("select diagram");
				Assert.Equal(all, Errors(ide.Run("command Validate")));
				ide.Run("select A");
				ide.Run("command Validate");
				// Validate All reports every error whatever is selected, here with A selected once
				// more.
				Assert.Equal(all, Errors(ide.Run("command Validate All")));

				// The prompt is pressed with its default No, so the save is cancelled and the file
				// keeps exactly the text it was given, as the next check shows.
				Assert.Contains(Lines("Message box (Warning): The model has validation errors. Save it anyway?", "  Buttons: Yes, No (default No); pressed: No", "Save cancelled."), ide.Run("save"));
				Assert.Equal(faulty, ide.Read("bad.statemachine"));
				// answer Yes makes the next message box take Yes, so the following save writes the
				// file; the Error List still holds all six errors afterwards.
				ide.Run("answer Yes");
				Assert.Contains("Saved bad.statemachine", ide.Run("save"));
				Assert.Equal(all, Errors(ide.Run("errors")));
			}
		}

		/// <summary>Job 6: the diagram's menu; Show/Hide Grid toggles the grid, Export Diagram to Image writes the picture; the explorer command.</summary>
		[Fact]
		public void DiagramMenuCommands()
		{
			// Only the model is given, so the diagram is laid out on load.
			using (IdeSession ide = new IdeSession(("door.statemachine", Door)))
			{
				ide.Run("open door.statemachine");
				Assert.Contains(Lines("  Show/Hide Grid               visible enabled", "  Export Diagram to Image      visible enabled"), ide.Run("menu"));
				ide.Run("command Show/Hide Grid");
				// The shapes summary ends with ", grid hidden" only while the grid is off; a
				// second toggle turns it back on.
				Assert.Contains("3 connectors, grid hidden", ide.Run("shapes"));
				ide.Run("command Show/Hide Grid");
				Assert.DoesNotContain("grid hidden", ide.Run("shapes"));

				Assert.Contains("Ran 'Export Diagram to Image'.", ide.Run("command Export Diagram to Image"));
				// The picture is written beside the model as door.statemachine.emf; its first four
				// bytes hold the record type, and 1 is the EMF header record.
				byte[] picture = File.ReadAllBytes(ide.PathOf("door.statemachine.emf"));
				Assert.Equal(1, BitConverter.ToInt32(picture, 0));
				// The drawn texts are looked for in the whole file decoded as UTF-16, which is how
				// EMF stores text.
				foreach (string text in new[] { "Closed", "Lock();", "Open [ IsUnlocked() ]/ Beep();" }) Assert.Contains(text, Encoding.Unicode.GetString(picture));

				Assert.Contains(Lines("Ran 'StateMachineLanguage Explorer'.", "StateMachineLanguage Explorer", "  State Machine"), ide.Run("explorer"));
			}
		}

		/// <summary>Job 7: deleting a state deletes its transitions and their connectors; a pasted copy of a state is a new state with its activities.</summary>
		[Fact]
		public void DeleteStateWithItsTransitionsAndCopyPaste()
		{
			using (IdeSession ide = new IdeSession(("door.statemachine", Door)))
			{
				ide.Run("open door.statemachine");
				ide.Run("select Closed");
				ide.Run("copy");
				ide.Run("select diagram");
				// Pasting the copied Closed onto the diagram makes a new state, named Closed1
				// because Closed is taken, with the same entry and exit activities.
				Assert.Contains("Ran 'Paste'.", ide.Run("paste"));
				ide.Run("select Closed1");
				Assert.Contains(Lines("  Entry Activity = Lock();", "  Exit Activity = Unlock();", "  Name = Closed1"), ide.Run("properties"));

				ide.Run("select Closed");
				Assert.Contains("Ran 'Delete'.", ide.Run("delete"));
				// Deleting Closed removes it from the explorer; the pasted Closed1 stays and is
				// listed last.
				Assert.Contains(Lines("    States", "      Start", "      Opened", "      End", "      Closed1"), ide.Run("explorer"));
				string shapes = ide.Run("shapes");
				// The Start to Closed and Closed to Opened connectors go with Closed, leaving
				// Start, Opened, End and Closed1 and only the Opened to End connector.
				Assert.Contains("4 shapes, 1 connectors", shapes);
				Assert.Contains("TransitionConnector (Transition) from Opened to End", shapes);
				// After the delete Start leads nowhere and Opened is unreachable, so the save
				// would ask; Yes is set first so it writes.
				ide.Run("answer Yes");
				ide.Run("save");
				// Splitting on "<transition " gives one more piece than there are matches, so 2
				// pieces means one transition was saved.
				Assert.Equal(2, ide.Read("door.statemachine").Split(new[] { "<transition " }, StringSplitOptions.None).Length);
			}
		}

		/// <summary>TransitionBuilder: sources are initial states and states, targets states and final states, any pair of those (self and repeats included).</summary>
		[Fact]
		public void TransitionBuilderAcceptsAndRefuses()
		{
			// A Store with a null service provider and the loaded domain model can create
			// elements; in DSL Tools each element must be created inside a transaction.
			Store store = new Store((IServiceProvider)null);
			store.LoadDomainModels(typeof(StateMachineLanguageDomainModel));
			using (Transaction transaction = store.TransactionManager.BeginTransaction("Build"))
			{
				StateMachine machine = new StateMachine(store);
				InitialState initial = new InitialState(store);
				State state = new State(store), other = new State(store);
				FinalState final = new FinalState(store);
				BaseState[] all = { initial, state, final };
				foreach (BaseState source in all)
				{
					foreach (BaseState target in all)
					{
						// For every pair of kinds the rule is one expression: accepted exactly
						// when the source is not final and the target not initial, e.g. state to
						// state passes, final to state fails.
						Assert.Equal(!(source is FinalState) && !(target is InitialState), TransitionBuilder.CanAcceptSourceAndTarget(source, target));
					}
				}
				Assert.False(TransitionBuilder.CanAcceptSourceAndTarget(machine, state));
				Assert.False(TransitionBuilder.CanAcceptSourceAndTarget(state, machine));
				// A null target asks only whether the source may start a transition: yes for an
				// initial state, no for a final one; a null source throws instead.
				Assert.True(TransitionBuilder.CanAcceptSourceAndTarget(initial, null));
				Assert.False(TransitionBuilder.CanAcceptSourceAndTarget(final, null));
				Assert.Throws<ArgumentNullException>(() => TransitionBuilder.CanAcceptSourceAndTarget(null, state));

				// Connect returns the new link, cast to Transition to read its Source and Target.
				Transition first = (Transition)TransitionBuilder.Connect(initial, state), second = (Transition)TransitionBuilder.Connect(state, other);
				Assert.Same(initial, first.Source);
				Assert.Same(other, second.Target);
				// An existing state to other link does not block another: the check stays true and
				// a second Connect makes two links between the pair.
				Assert.True(TransitionBuilder.CanAcceptSourceAndTarget(state, other));
				TransitionBuilder.Connect(state, other);
				Assert.Equal(2, Transition.GetLinks(state, other).Count);
				// Connect from a final state throws InvalidOperationException rather than
				// returning null.
				Assert.Throws<InvalidOperationException>(() => TransitionBuilder.Connect(final, state));
				transaction.Commit();
			}
		}

		/// <summary>
		/// Each validation rule on a model that breaks it alone, as the open validation reports it; and a model that breaks none
		/// (a self loop, guarded alternatives, an initial state leading straight to a final state).
		/// </summary>
		[Fact]
		public void EachValidationRuleOnAModelBreakingIt()
		{
			(string File, string Text, string[] Errors)[] models =
			{
				("valid", Machine(S("initialState", "I", T("A")), S("state", "A", T("A", "Tick"), T("B", "Go", "ok"), T("F", "Go", "!ok", "finalState")), S("state", "B", T("F", "Stop", kind: "finalState")), S("finalState", "F")), new string[0]),
				("noInitial", Machine(S("state", "A", T("F", "Stop", kind: "finalState")), S("finalState", "F")), new[] { "State machine has no initial states" }),
				("twoInitial", Machine(S("initialState", "I1", T("F", kind: "finalState")), S("initialState", "I2", T("F", kind: "finalState")), S("finalState", "F")), new[] { "State machine has multiple initial states" }),
				("noFinal", Machine(S("initialState", "I", T("A")), S("state", "A")), new[] { "State machine has no final state" }),
				("unreachable", Machine(S("initialState", "I", T("A")), S("state", "A", T("F", "Stop", kind: "finalState")), S("state", "B", T("C", "Go")), S("state", "C", T("B", "Go")), S("finalState", "F")), new[] { "There are unreachable states in the state machine" }),
				("untriggered", Machine(S("initialState", "I", T("A")), S("state", "A", T("F", kind: "finalState")), S("finalState", "F")), new[] { "Some transitions have no trigger" }),
				("triggeredInitial", Machine(S("initialState", "I", T("F", "Go", kind: "finalState")), S("finalState", "F")), new[] { "Transitions from initial state must not have any triggers" }),
				("unguarded", Machine(S("initialState", "I", T("A")), S("state", "A", T("F", "Go", kind: "finalState"), T("F", "Go", "x", "finalState")), S("finalState", "F")), new[] { "State machine has a set of inconsistent transitions" }),
				("unguardedTwice", Machine(S("initialState", "I", T("A")), S("state", "A", T("B", "Go"), T("B", "Go", "x")), S("state", "B", T("F", "Go", kind: "finalState"), T("F", "Go", "y", "finalState")), S("finalState", "F")), new[] { "State machine has a set of inconsistent transitions", "State machine has a set of inconsistent transitions" }),
			};
			// Every model goes into one session as File.statemachine; each is opened, its open
			// validation compared, then closed so the next open starts fresh.
			using (IdeSession ide = new IdeSession(models.Select(m => (m.File + ".statemachine", m.Text)).ToArray()))
			{
				foreach ((string file, string text, string[] errors) in models)
				{
					// unguardedTwice reports the inconsistent-transitions error twice, once for
					// A's pair of Go transitions and once for B's, while valid's A is fine because
					// both of its Go transitions are guarded.
					Assert.Equal(errors, Errors(ide.Run("open " + file + ".statemachine")));
					ide.Run("close");
				}
				ide.Run("open valid.statemachine");
				ide.Run("select B");
				// Renaming B to A makes two states named A; links do not depend on names, so
				// Validate All finds only the duplicate name.
				ide.Run("set Name A");
				ide.Run("select diagram");
				Assert.Equal(new[] { "States have the same names" }, Errors(ide.Run("command Validate All")));
			}
		}

		/// <summary>A .statemachine file holding the states made by <see cref="S"/>.</summary>
		private static string Machine(params string[] states)
		{
			// The root carries RootId and the language's XML namespace but no namespace or
			// className attribute, and there is no XML declaration.
			return "<stateMachine dslVersion=\"1.0.0.0\" Id=\"" + RootId + "\" xmlns=\"http://schemas.microsoft.com/dsltools/StateMachineLanguage\"><states>" + string.Concat(states) + "</states></stateMachine>";
		}

		/// <summary>A state of the kind (initialState, state, finalState) with its outgoing transitions made by <see cref="T"/>.</summary>
		private static string S(string kind, string name, params string[] transitions)
		{
			// A state without transitions gets no targets element, e.g. S("state", "U") gives
			// <state name="U"></state>.
			return "<" + kind + " name=\"" + name + "\">" + (transitions.Length == 0 ? string.Empty : "<targets>" + string.Concat(transitions) + "</targets>") + "</" + kind + ">";
		}

		/// <summary>A transition to the target state of the kind given.</summary>
		private static string T(string target, string trigger = "", string guard = "", string kind = "state")
		{
			// Each call writes a new Guid as Id and writes trigger and guard even when empty; the
			// moniker element is the kind plus Moniker, e.g. finalState gives finalStateMoniker,
			// as in Door.
			return "<transition Id=\"" + Guid.NewGuid() + "\" trigger=\"" + trigger + "\" guard=\"" + guard + "\"><" + kind + "Moniker name=\"/" + RootId + "/" + target + "\" /></transition>";
		}

		/// <summary>The texts of the errors in an Error List print.</summary>
		private static string[] Errors(string output)
		{
			// Error lines start with two spaces, Error and three spaces; the text is what follows
			// the first "): ", e.g. "  Error   x.statemachine(1,1): State machine has no final
			// state" gives "State machine has no final state".
			return output.Split(new[] { System.Environment.NewLine }, StringSplitOptions.None).Where(l => l.StartsWith("  Error   ")).Select(l => l.Substring(l.IndexOf("): ") + 3)).ToArray();
		}

		/// <summary>
		/// Joins with Environment.NewLine and adds no trailing newline, so Contains finds the lines
		/// as one block anywhere in the output.
		/// </summary>
		private static string Lines(params string[] lines)
		{
			return string.Join(System.Environment.NewLine, lines);
		}
	}
}
