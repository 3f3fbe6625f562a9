// Stand-in for WPF's PresentationFramework: what Microsoft.VisualStudio.Shell touches while a package is sited.

namespace System.Windows
{
	/// <summary>
	/// The WPF application object; the stand-in IDE runs none, so <see cref="Current"/> is null and the Shell's
	/// ThreadHelper takes the dispatcher of the thread that sited the package.
	/// </summary>
	public class Application : System.Windows.Threading.DispatcherObject
	{
		/// <summary>Gets the running WPF application: none.</summary>
		public static Application Current { get { return null; } }
	}

	/// <summary>Where theme resource dictionaries live (read with the Shell assembly's attributes).</summary>
	public enum ResourceDictionaryLocation
	{
		/// <summary>No dictionaries.</summary>
		None,
		/// <summary>In the assembly itself.</summary>
		SourceAssembly,
		/// <summary>In another assembly.</summary>
		ExternalAssembly,
	}

	/// <summary>Names where an assembly's theme dictionaries are; the Shell assembly carries one.</summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ThemeInfoAttribute : Attribute
	{
		/// <summary>Initializes the attribute.</summary>
		public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation) { }
	}
}
