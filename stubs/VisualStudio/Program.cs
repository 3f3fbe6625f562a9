// Stand-in for Visual Studio itself: the program (devenv) that reads the user's commands from standard input.
using System;
using System.IO;

namespace EvtaTro.VisualStudio
{
	/// <summary>
	/// Starts the environment in a solution folder (the first argument, else the current folder), loads the packages
	/// beside the program, then runs one command a line from standard input until <c>quit</c> or the end of input.
	/// Each command line is echoed as "&gt; line" before its output.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			string solutionFolder = Path.GetFullPath(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
			if (!Directory.Exists(solutionFolder))
			{
				Console.Error.WriteLine("No such folder: " + solutionFolder);
				return 1;
			}
			Ide ide = new Ide(solutionFolder, Console.Out);
			Console.Out.WriteLine("Visual Studio (stand-in) in " + solutionFolder);
			ide.LoadPackages(AppDomain.CurrentDomain.BaseDirectory);
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				Console.Out.WriteLine("> " + line.Trim());
				if (!ide.Run(line)) break;
			}
			return 0;
		}
	}
}
