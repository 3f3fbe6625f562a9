using System;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Provides a DocData instance for ObjectsLanguage designer, a private
    /// implementation of DocData that persists state and contents of a model and its diagram(s).
    /// </summary>
    internal class ObjectsLanguageDocData : ObjectsLanguageDocDataBase
    {
        #region constructors

        /// <summary>
        /// Initializes a new ObjectsLanguageDocData instance. 
        /// </summary>
        /// <param name="serviceProvider">A service provider for the MPF package this doc data is created by.</param>
        /// <param name="editorFactoryId">Editor factory id to use for resource lookup.</param>
        public ObjectsLanguageDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
            : base(serviceProvider, editorFactoryId)
        {
        }
        #endregion
    }
}
