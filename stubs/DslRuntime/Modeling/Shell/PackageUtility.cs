// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>Helpers of designer packages.</summary>
    public static class PackageUtility
    {
        /// <summary>Shows a message box through the environment's <see cref="IVsUIShell.ShowMessageBox"/> and returns the button pressed.</summary>
        public static DialogResult ShowMessageBox(IServiceProvider serviceProvider, string message, OLEMSGBUTTON buttons, OLEMSGDEFBUTTON defaultButton, OLEMSGICON icon)
        {
            IVsUIShell shell = (IVsUIShell)serviceProvider.GetService(typeof(SVsUIShell));
            Guid clsid = Guid.Empty;
            int result;
            Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(shell.ShowMessageBox(0, ref clsid, string.Empty, message, string.Empty, 0, buttons, defaultButton, icon, 0, out result));
            return (DialogResult)result;
        }
    }
}
