/*
 * Drives the IDE through "customtool" command lines and checks both the printed lines and the
 * files written into the temporary solution folder. The first test runs the three language
 * generators over one model set and compiles their outputs together with the C# compiler. The
 * second feeds a model whose element has no Id and checks that errors come back and no file is
 * written. The third runs hand-written T4 templates that load the same models through the
 * directive processors, then one template with validation on. The XML constants feed the first and
 * third tests, so their type, object and state names must stay in step with the expected strings.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace EvtaTro.Tests
{
	/// <summary>Code generation from the stand-in IDE: the three custom tools, and templates written by hand.</summary>
	public class CodeGenerationTests
	{
		/// <summary>An interface, a door that implements it (partial: door.statemachine is in the solution), a house and a delegate.</summary>
		private const string Shop = @"<?xml version=""1.0"" encoding=""utf-8""?>
<classesModel dslVersion=""1.0.0.0"" Id=""10000000-0000-0000-0000-000000000001"">
  <types>
    <interface Id=""10000000-0000-0000-0000-000000000002"" namespace=""Shop"" accessModifier=""public"" name=""IOpenable"">
      <methods>
        <method name=""Open"" accessModifier="""" static=""false"" new=""false"" />
      </methods>
      <events>
        <event name=""Changed"" accessModifier="""" type=""System.EventHandler"" static=""false"" new=""false"" />
      </events>
    </interface>
    <class Id=""10000000-0000-0000-0000-000000000003"" namespace=""Shop"" accessModifier=""public"" name=""Door"">
      <baseTypes>
        <interfaceMoniker Id=""10000000-0000-0000-0000-000000000002"" />
      </baseTypes>
      <methods>
        <method name=""Log"" static=""false"" new=""false"" parameters=""string text"" innerCode=""System.Console.WriteLine(text);"" />
      </methods>
      <properties>
        <property name=""Locked"" accessModifier=""public"" type=""bool"" static=""false"" inheritanceModifier=""virtual"" new=""false"" initialValue=""true"" />
      </properties>
      <fields>
        <field name=""MaxOpen"" accessModifier=""public"" type=""int"" static=""false"" initialValue=""3"" constantKind=""true"" />
      </fields>
      <events>
        <event name=""Changed"" accessModifier=""public"" type=""System.EventHandler"" static=""false"" new=""false"" />
      </events>
    </class>
    <class Id=""10000000-0000-0000-0000-000000000004"" namespace=""Shop"" accessModifier=""public"" name=""House"" inheritanceModifier=""sealed"">
      <fields>
        <field name=""Front"" accessModifier=""public"" type=""Door"" static=""false"" constantKind=""false"" />
      </fields>
    </class>
    <delegate Id=""10000000-0000-0000-0000-000000000005"" namespace=""Shop.Events"" accessModifier=""public"" name=""DoorOpened"" type=""bool"">
      <parameters>
        <parameter name=""door"" type=""Shop.Door"" />
      </parameters>
    </delegate>
  </types>
</classesModel>";

		/// <summary>A house whose front is a door (with automat behaviour), built by Shop.Setup.Factory.Build, with an entry point.</summary>
		private const string Setup = @"<?xml version=""1.0"" encoding=""utf-8""?>
<objectsModel dslVersion=""1.0.0.0"" Id=""20000000-0000-0000-0000-000000000001"" generateStartPoint=""true"" outputMethod=""Build"" className=""Factory"" namespace=""Shop.Setup"">
  <objects>
    <object Id=""20000000-0000-0000-0000-000000000002"" name=""house"" className=""House"" hasAutomatBehavior=""false"" namespace=""Shop"">
      <members>
        <composition memberName=""Front"">
          <objectMoniker Id=""20000000-0000-0000-0000-000000000003"" />
        </composition>
      </members>
    </object>
    <object Id=""20000000-0000-0000-0000-000000000003"" name=""door"" className=""Door"" hasAutomatBehavior=""true"" namespace=""Shop"" />
  </objects>
</objectsModel>";

		/// <summary>The door's behaviour: Start -> Closed, Open [!Locked] -> Opened, Close -> Closed, Break -> End.</summary>
		private const string DoorMachine = @"<?xml version=""1.0"" encoding=""utf-8""?>
<stateMachine dslVersion=""1.0.0.0"" Id=""30000000-0000-0000-0000-000000000001"" namespace=""Shop"" className=""Door"">
  <states>
    <initialState name=""Start"" initialActivity=""Log(&quot;start&quot;)"">
      <targets>
        <transition Id=""30000000-0000-0000-0000-000000000011"">
          <stateMoniker name=""/30000000-0000-0000-0000-000000000001/Closed"" />
        </transition>
      </targets>
    </initialState>
    <state name=""Closed"" entryActivity=""Log(&quot;closed&quot;);"" exitActivity=""Log(&quot;leaving&quot;);"">
      <targets>
        <transition Id=""30000000-0000-0000-0000-000000000012"" trigger=""Open"" guard=""!Locked"" activity=""Log(&quot;opening&quot;);"">
          <stateMoniker name=""/30000000-0000-0000-0000-000000000001/Opened"" />
        </transition>
      </targets>
    </state>
    <state name=""Opened"">
      <targets>
        <transition Id=""30000000-0000-0000-0000-000000000013"" trigger=""Close"">
          <stateMoniker name=""/30000000-0000-0000-0000-000000000001/Closed"" />
        </transition>
        <transition Id=""30000000-0000-0000-0000-000000000014"" trigger=""Break"">
          <finalStateMoniker name=""/30000000-0000-0000-0000-000000000001/End"" />
        </transition>
      </targets>
    </state>
    <finalState name=""End"" finalActivity=""Log(&quot;end&quot;);"" />
  </states>
</stateMachine>";

		/// <summary>Job: customtool on each language writes C# beside the model; the three outputs compile together.</summary>
		[Fact]
		public void CustomToolWritesCSharpBesideEachModelThatCompiles()
		{
			// The state machine has className Door and namespace Shop, as the classes model's Door
			// does, so the generated partial classes merge into one type when compiled.
			using (IdeSession ide = new IdeSession(("Shop.classes", Shop), ("Setup.objects", Setup), ("door.statemachine", DoorMachine)))
			{
				// After trimming, each run must print exactly one "Generated <path>" line, and the
				// output takes the model's base name with a .cs extension: Shop.classes gives
				// Shop.cs, door.statemachine gives door.cs.
				Assert.Equal("Generated " + ide.PathOf("Shop.cs"), ide.Run("customtool Shop.classes").Trim());
				Assert.Equal("Generated " + ide.PathOf("Setup.cs"), ide.Run("customtool Setup.objects").Trim());
				Assert.Equal("Generated " + ide.PathOf("door.cs"), ide.Run("customtool door.statemachine").Trim());

				string classes = ide.Read("Shop.cs"), objects = ide.Read("Setup.cs"), machine = ide.Read("door.cs");
				// The expected lines trace model attributes into C#: constantKind="true" with
				// initialValue 3 gives a const field, initialValue "true" on a virtual property
				// gives an auto-property initializer, and the Log method, which has no
				// accessModifier attribute, comes out private.
				foreach (string line in new[] { "namespace Shop", "public partial class Door : IOpenable", "public const int MaxOpen = 3;", "public virtual bool Locked { get; set; } = true;",
					"private void Log(string text)", "public event System.EventHandler Changed;", "public sealed class House", "public delegate bool DoorOpened(Shop.Door door);" })
					Assert.Contains(line, classes);
				// The door object has hasAutomatBehavior="true", so Build must call door.Start().
				// The composition memberName Front becomes the assignment "house.Front = door;",
				// and generateStartPoint="true" must add Main.
				foreach (string line in new[] { "namespace Shop.Setup", "class Factory", "public static void Build()", "Shop.House house = new Shop.House();", "house.Front = door;", "door.Start();", "public static void Main()" })
					Assert.Contains(line, objects);
				// The guard "!Locked" on the Open transition must appear as an if around the
				// transition, and the final state's finalActivity must appear as its Log call.
				foreach (string line in new[] { "partial class Door", "public void Start()", "public void Open()", "if (!Locked)", "public void Break()", "Log(\"end\");" })
					Assert.Contains(line, machine);

				// GenerateExecutable needs an entry point, and only Setup.cs supplies one, so this
				// compile also checks the generated Main. The only assembly listed is System.dll.
				CompilerParameters parameters = new CompilerParameters(new[] { "System.dll" }, Path.Combine(ide.Folder, "Shop.exe")) { GenerateExecutable = true };
				CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(parameters, ide.PathOf("Shop.cs"), ide.PathOf("Setup.cs"), ide.PathOf("door.cs"));
				// The failure message joins every compiler error, so a broken build shows all of
				// them at once.
				Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
			}
		}

		/// <summary>Job: a model that fails to load gives the engine's errors (the directive processor's SerializationException) and writes nothing.</summary>
		[Fact]
		public void ModelThatFailsToLoadGivesTheEngineErrorsAndWritesNothing()
		{
			// The class element has no Id attribute, which the loader rejects.
			const string broken = @"<classesModel dslVersion=""1.0.0.0"" Id=""10000000-0000-0000-0000-000000000001""><types><class name=""NoId"" /></types></classesModel>";
			using (IdeSession ide = new IdeSession(("Broken.classes", broken)))
			{
				string output = ide.Run("customtool Broken.classes");
				// The message starts with the model's full path and ": error:", the form the IDE
				// prints for engine errors.
				Assert.StartsWith(ide.PathOf("Broken.classes") + ": error: Errors were generated when initializing the transformation object.", output);
				Assert.Contains("SerializationException: Error: An element has no Id", output);
				// Checking against the folder path rules out a success line for any file in the
				// solution.
				Assert.DoesNotContain("Generated " + ide.Folder, output);
				Assert.False(File.Exists(ide.PathOf("Broken.cs")));
			}
		}

		/// <summary>
		/// Job: a template written by hand reads models through the three language directives; one with validation reports
		/// the model's validation errors and writes nothing.
		/// </summary>
		[Fact]
		public void HandWrittenTemplateReadsModelsThroughTheDirectives()
		{
			// Both templates share this header. Its output extension ".txt" names the results
			// Hand.txt and Check.txt.
			const string header = @"<#@ template inherits=""Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"" #>
<#@ output extension="".txt"" #>
";
			// Each directive names its processor and the model file it reads. The expressions
			// below then use this.ClassesModel, this.ObjectsModel and this.StateMachine to reach
			// the loaded models.
			const string hand = header + @"<#@ ClassesLanguage processor=""ClassesLanguageDirectiveProcessor"" requires=""fileName='Shop.classes'"" #>
<#@ ObjectsLanguage processor=""ObjectsLanguageDirectiveProcessor"" requires=""fileName='Setup.objects'"" #>
<#@ StateMachineLanguage processor=""StateMachineLanguageDirectiveProcessor"" requires=""fileName='door.statemachine'"" #>
<#@ import namespace=""System.Linq"" #>
Types: <#= string.Join("", "", this.ClassesModel.Types.Select(t => t.Name)) #>
Objects of <#= this.ObjectsModel.ClassName #>: <#= string.Join("", "", this.ObjectsModel.Objects.Select(o => o.Name)) #>
States of <#= this.StateMachine.ClassName #>: <#= string.Join("", "", this.StateMachine.States.Select(s => s.Name)) #>";
			// This machine has no initial state, no final state and two states named On, so it
			// breaks three validation rules at once.
			const string twins = @"<stateMachine dslVersion=""1.0.0.0"" Id=""40000000-0000-0000-0000-000000000001"" className=""Lamp""><states><state name=""On"" /><state name=""On"" /></states></stateMachine>";
			// The validation parameter turns validation on for the loaded model, so the rule
			// errors surface when the template runs.
			const string check = header + @"<#@ StateMachineLanguage processor=""StateMachineLanguageDirectiveProcessor"" requires=""fileName='Twins.statemachine';validation='open|load|save|menu'"" #>
States: <#= this.StateMachine.States.Count #>";
			using (IdeSession ide = new IdeSession(("Shop.classes", Shop), ("Setup.objects", Setup), ("door.statemachine", DoorMachine), ("Hand.tt", hand), ("Twins.statemachine", twins), ("Check.tt", check)))
			{
				Assert.Equal("Generated " + ide.PathOf("Hand.txt"), ide.Run("customtool Hand.tt").Trim());
				// The expected lists follow element order in the XML constants. ClassName reads
				// the model-level attribute: Factory for the objects model, Door for the machine.
				Assert.Equal(new[] { "Types: IOpenable, Door, House, DoorOpened", "Objects of Factory: house, door", "States of Door: Start, Closed, Opened, End" }, File.ReadAllLines(ide.PathOf("Hand.txt")));

				string output = ide.Run("customtool Check.tt");
				// Each validation error is printed on its own line with this prefix, followed by
				// the rule name and its message.
				string error = ide.PathOf("Check.tt") + ": error: Running transformation: ";
				Assert.Contains(error + "NoInitialStates: State machine has no initial states", output);
				Assert.Contains(error + "NoFinalStates: State machine has no final state", output);
				Assert.Contains(error + "SameStateNames: States have the same names", output);
				// A template whose model fails validation must leave no output file behind.
				Assert.False(File.Exists(ide.PathOf("Check.txt")));
			}
		}
	}
}
