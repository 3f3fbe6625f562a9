// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The outline of a shape.</summary>
    public class ShapeGeometry
    {
        internal ShapeGeometry(string name) { this.Name = name; }

        internal string Name { get; }

        public override string ToString() { return this.Name; }
    }
}
