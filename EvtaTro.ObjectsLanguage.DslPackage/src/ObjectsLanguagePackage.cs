using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;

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
    [ProvideCodeGeneratorAttribute(typeof(DirectCodeGenerator), "ObjectsCodeGenerator", "Custom tool that generates files based on Objects DSL", true)]
    internal sealed class ObjectsLanguagePackage : ObjectsLanguagePackageBase
    {
        public ObjectsLanguagePackage()
        {
        }
    }
}
