using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// This class implements the MPF Package interface and registers the custom MPF factories,
    /// editors, and tools on package load
    /// </summary>
    [ProvideToolboxItems(1)]
    [ProvideMenuResource(1000, 2)]
    [Guid("e26b9390-96c0-449a-bf2a-2ee1fa13f01a")]
    [ProvideDirectiveProcessor(typeof(EvtaTro.ObjectsLanguage.ObjectsLanguageDirectiveProcessor), "ObjectsLanguageDirectiveProcessor", "A directive processor that provides access to ObjectsLanguage files")]
    internal sealed class ObjectsLanguagePackage : ObjectsLanguagePackageBase
    {
        public ObjectsLanguagePackage()
        {
        }
    }
}
