using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Provides a tool window that contains the ObjectsLanguage designer model explorer.
    /// </summary>
    [Guid("5dc5fd99-4952-43cd-b31e-aff79d4996a4")]
    internal class ObjectsLanguageExplorerToolWindow : ObjectsLanguageExplorerToolWindowBase
    {
        #region constructors

        /// <summary>
        /// Constructs an explorer tool window for the ObjectsLanguage designer.
        /// </summary>
        /// <param name="serviceProvider">A service provider.</param>
        public ObjectsLanguageExplorerToolWindow(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion //constructors
    }
}
