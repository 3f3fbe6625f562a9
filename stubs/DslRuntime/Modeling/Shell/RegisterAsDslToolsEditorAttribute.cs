// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Marks a package whose editors are DSL designers. The stand-in IDE lists such packages' editors as designers
    /// when it loads them; it writes no registry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class RegisterAsDslToolsEditorAttribute : Attribute
    {
    }
}
