// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Collections;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Returns the elements a compartment lists for a shape's subject.</summary>
    public delegate IList ElementListGetter(ModelElement rootElement);
}
