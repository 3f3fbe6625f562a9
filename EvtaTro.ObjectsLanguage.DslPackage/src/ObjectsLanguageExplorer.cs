using System;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Provides an explorer that displays a hierarchical view of the model elements in the ObjectsLanguage designer's model. 
    /// The explorer allows a user to browse the model elements, rename elements, delete them and view their properties. 
    /// </summary>
    internal class ObjectsLanguageExplorer : ObjectsLanguageExplorerBase 
    {
        #region constructor

        /// <summary>
        /// Constructs an explorer for the ObjectsLanguage designer.
        /// </summary>
        /// <param name="serviceProvider">A service provider.</param>
        public ObjectsLanguageExplorer(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        #endregion //constructor
    }
}
