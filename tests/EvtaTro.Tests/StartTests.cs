/*
 * Launches VisualStudio.exe from the test assembly's folder with that folder as its argument,
 * writes quit to its standard input, and checks the printed banner, the three loaded language
 * packages with their editor extensions, and the echoed quit at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EvtaTro.Tests
{
	/// <summary>The start: the stand-in Visual Studio starts in a solution folder with the packages and answers quit.</summary>
	public class StartTests
	{
		[Fact]
		public void StartsWithThePackagesAndQuits()
		{
			string folder = Path.GetDirectoryName(new Uri(typeof(StartTests).Assembly.CodeBase).LocalPath);
			string exe = Path.Combine(folder, "VisualStudio.exe");
			// When the Mono runtime type exists, mono is started with the quoted exe path before
			// the quoted folder; otherwise the exe itself gets the folder.
			bool mono = Type.GetType("Mono.Runtime") != null;
			ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : string.Empty) + "\"" + folder + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
			};
			using (Process ide = Process.Start(start))
			{
				ide.StandardInput.WriteLine("quit");
				// ReadToEnd returns only once the process closes its output, so quit must be
				// written first or this read would block.
				string output = ide.StandardOutput.ReadToEnd();
				Assert.True(ide.WaitForExit(60000));
				Assert.Equal(0, ide.ExitCode);
				Assert.StartsWith("Visual Studio (stand-in) in " + folder, output);
				foreach (string language in new[] { "Classes", "Objects", "StateMachine" })
				{
					Assert.Contains("Loaded package " + language + "LanguagePackage (EvtaTro." + language + "Language.DslPackage)", output);
					Assert.Contains("  editor: ." + language.ToLowerInvariant() + " -> " + language + "Language Designer" + System.Environment.NewLine, output);
				}
				Assert.DoesNotContain("failure", output);
				Assert.EndsWith("> quit" + System.Environment.NewLine, output);
			}
		}
	}
}
