using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;
namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// This is the class that implements the package exposed by this assembly.
	/// </summary>
	/// <remarks>
    /// <para>The minimum requirement for a class to be considered a valid package for Visual Studio
    ///	is to implement the IVsPackage interface and register itself with the shell.
    /// This package uses the helper classes defined inside the Managed Package Framework (MPF) to do it:
    /// it derives from the Package class that provides the implementation of the 
    /// IVsPackage interface and uses the registration attributes defined in the framework to
    /// register itself and its components with the shell. These attributes tell the pkgdef creation
    /// utility what data to put into .pkgdef file.</para>
    /// <para>To get loaded into VS, the package must be referred by &lt;Asset Type=&quot;Microsoft.VisualStudio.VsPackage&quot; ...&gt; in .vsixmanifest file.</para>
    /// </remarks>
    [ProvideDirectiveProcessor(typeof (EvtaTro.StateMachineLanguage.StateMachineLanguageDirectiveProcessor), "StateMachineLanguageDirectiveProcessor", "A directive processor that provides access to StateMachineLanguage files")]
    [ProvideCodeGenerator(typeof(DirectCodeGenerator), "StateMachineCodeGenerator", "Custom tool that generates files based on State Machine DSL", true)]
    [ProvideMenuResource(1000, 3)]
    [Guid("53c429d9-17f5-41c0-b743-fd2c5afed160")]
    [ProvideToolboxItems(1)]
    internal sealed class StateMachineLanguagePackage : StateMachineLanguagePackageBase
    {
    }
}
