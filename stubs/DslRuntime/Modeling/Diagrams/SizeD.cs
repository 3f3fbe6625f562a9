// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A size in diagram coordinates (inches).</summary>
    public struct SizeD
    {
        public SizeD(double width, double height) { this.Width = width; this.Height = height; }

        internal double Width { get; }
        internal double Height { get; }
        internal bool IsEmpty { get { return this.Width <= 0 || this.Height <= 0; } }
    }
}
