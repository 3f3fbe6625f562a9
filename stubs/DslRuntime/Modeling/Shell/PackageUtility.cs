// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>Helpers of designer packages.</summary>
    public static class PackageUtility
    {
        /// <summary>
        /// Shows a message box through the environment's <see cref="IVsUIShell.ShowMessageBox"/> and returns the
        /// button pressed; without an environment shell it answers the default button.
        /// </summary>
        public static DialogResult ShowMessageBox(IServiceProvider serviceProvider, string message, OLEMSGBUTTON buttons, OLEMSGDEFBUTTON defaultButton, OLEMSGICON icon)
        {
            IVsUIShell shell = serviceProvider == null ? null : serviceProvider.GetService(typeof(SVsUIShell)) as IVsUIShell;
            int result = 0;
            if (shell != null)
            {
                Guid clsid = Guid.Empty;
                Microsoft.VisualStudio.ErrorHandler.ThrowOnFailure(shell.ShowMessageBox(0, ref clsid, string.Empty, message, string.Empty, 0, buttons, defaultButton, icon, 0, out result));
            }
            else
            {
                result = DefaultAnswer(buttons, defaultButton);
            }
            return (DialogResult)result;
        }

        /// <summary>The result of pressing the default button of a box with those buttons (the Win32 IDOK... values, which DialogResult shares).</summary>
        internal static int DefaultAnswer(OLEMSGBUTTON buttons, OLEMSGDEFBUTTON defaultButton)
        {
            int[] answers;
            switch (buttons)
            {
                case OLEMSGBUTTON.OLEMSGBUTTON_OKCANCEL: answers = new[] { 1, 2 }; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_ABORTRETRYIGNORE: answers = new[] { 3, 4, 5 }; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_YESNOCANCEL: answers = new[] { 6, 7, 2 }; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_YESNO: answers = new[] { 6, 7 }; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_RETRYCANCEL: answers = new[] { 4, 2 }; break;
                default: answers = new[] { 1 }; break;
            }
            int index = (int)defaultButton;
            return answers[index < answers.Length ? index : 0];
        }
    }
}
