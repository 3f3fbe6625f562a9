// Stand-in: namespaces that the project names only in using directives.
namespace Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement { internal static class NamespacePlaceholder { } }
namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject { internal static class NamespacePlaceholder { } }
namespace Microsoft.VisualStudio.Modeling.Design.Diagrams { internal static class NamespacePlaceholder { } }
namespace Microsoft.VisualStudio.Modeling.Immutability { internal static class NamespacePlaceholder { } }
namespace Microsoft.VisualStudio.Modeling.Diagrams.Design { internal static class NamespacePlaceholder { } }
