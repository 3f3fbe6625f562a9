using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Provides a splitter view containing a model explorer and diagram for a ObjectsLanguage designer model.
    /// </summary>
    internal class ObjectsLanguageDocView : ObjectsLanguageDocViewBase
    {
        #region constructors

        /// <summary>
        /// Initializes a new ObjectsLanguageDocView instance. 
        /// </summary>
        /// <param name="docData">The parent document for this view.</param>
        /// <param name="serviceProvider">A service provider.</param>
        public ObjectsLanguageDocView(ModelingDocData docData, IServiceProvider serviceProvider)
            : base(docData, serviceProvider)
        {
        }

        #endregion //constructors
    }
}
