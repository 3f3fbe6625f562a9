using System;
using System.Runtime.InteropServices;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Editor factory for ObjectsLanguage designer.
    /// </summary>
    [Guid("7d09625f-e5b2-419b-a13b-cc6f4da0e851")]
    internal class ObjectsLanguageEditorFactory : ObjectsLanguageEditorFactoryBase
    {
        #region constructors

        /// <summary>
        /// Constructs a ObjectsLanguageEditorFactory object.
        /// </summary>
        /// <param name="serviceProvider">A service provider.</param>
        public ObjectsLanguageEditorFactory(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion //Constructors
    }
}
