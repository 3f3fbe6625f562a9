using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using EvtaTro.VisualStudio;
using Xunit;

// The sessions share process-wide state (the real Shell's ThreadHelper, the runtime's clipboard, Windows Forms), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvtaTro.Tests
{
	/// <summary>
	/// The stand-in Visual Studio for one test: a temporary solution folder holding the given files, and an
	/// <see cref="Ide"/> with the packages beside the test assembly loaded and the T4 service served, as the program
	/// starts it. <see cref="Run"/> gives it one command line (README.md) and returns what it printed.
	/// Several sessions can live in one process (one at a time: parallelization is off below): every session runs on one
	/// shared STA thread, because the real Shell binds its UI thread once a process, when the first package is sited;
	/// DTEUtils' cached DTE is cleared at each start; the modeling clipboard is shared, as the system clipboard would be.
	/// Dispose quits and deletes the folder.
	/// </summary>
	/// <example>
	/// <code>
	/// using (IdeSession ide = new IdeSession(("Sample.classes", Samples.Classes)))
	/// {
	/// 	Assert.Contains("0 errors", ide.Run("open Sample.classes"));
	/// }
	/// </code>
	/// </example>
	internal sealed class IdeSession : IDisposable
	{
		/// <summary>The one thread that runs every session's commands.</summary>
		private static readonly BlockingCollection<Action> Work = StartIdeThread();

		private readonly StringWriter output = new StringWriter();
		private readonly Ide ide;

		/// <summary>Makes the solution folder with the files (name, text), then starts the IDE in it.</summary>
		internal IdeSession(params (string Name, string Text)[] files)
		{
			this.Folder = Path.Combine(Path.GetTempPath(), "EvtaTro.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(this.Folder);
			foreach ((string name, string text) in files) File.WriteAllText(this.PathOf(name), text);
			string packages = Path.GetDirectoryName(new Uri(typeof(IdeSession).Assembly.CodeBase).LocalPath);
			// DTEUtils keeps the first DTE it is served in a static field (one Visual Studio a process): each session serves its own.
			typeof(DTEUtils.StateMachineDTEUtils).GetField("dte", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			this.ide = OnIdeThread(() =>
			{
				Ide started = new Ide(this.Folder, this.output);
				started.LoadPackages(packages);
				return started;
			});
			this.StartOutput = this.output.ToString();
		}

		/// <summary>The solution folder.</summary>
		internal string Folder { get; }

		/// <summary>What the IDE printed while it loaded the packages.</summary>
		internal string StartOutput { get; }

		/// <summary>Runs one command line and returns its output (without the "&gt; line" echo).</summary>
		internal string Run(string line)
		{
			return OnIdeThread(() =>
			{
				System.Text.StringBuilder text = this.output.GetStringBuilder();
				int start = text.Length;
				this.ide.Run(line);
				return text.ToString(start, text.Length - start);
			});
		}

		/// <summary>The full path of a file of the solution folder.</summary>
		internal string PathOf(string name)
		{
			return Path.Combine(this.Folder, name);
		}

		/// <summary>The text of a file of the solution folder.</summary>
		internal string Read(string name)
		{
			return File.ReadAllText(this.PathOf(name));
		}

		public void Dispose()
		{
			OnIdeThread(() => this.ide.Run("quit"));
			try { Directory.Delete(this.Folder, true); }
			catch (IOException) { }
		}

		/// <summary>Runs <paramref name="action"/> on the IDE thread and returns its result, or throws its exception.</summary>
		private static T OnIdeThread<T>(Func<T> action)
		{
			T result = default(T);
			ExceptionDispatchInfo failure = null;
			using (ManualResetEventSlim done = new ManualResetEventSlim())
			{
				Work.Add(() =>
				{
					try { result = action(); }
					catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
					finally { done.Set(); }
				});
				done.Wait();
			}
			failure?.Throw();
			return result;
		}

		private static BlockingCollection<Action> StartIdeThread()
		{
			BlockingCollection<Action> work = new BlockingCollection<Action>();
			Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true, Name = "IDE" };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return work;
		}
	}
}
