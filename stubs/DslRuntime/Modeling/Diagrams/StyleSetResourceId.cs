// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Names a brush, pen or font of a style set; equal prefix and name mean the same resource.</summary>
    public class StyleSetResourceId
    {
        public StyleSetResourceId(string prefix, string name)
        {
            this.Prefix = prefix ?? string.Empty;
            this.Name = name ?? string.Empty;
        }

        internal string Prefix { get; }
        internal string Name { get; }

        public override bool Equals(object obj)
        {
            StyleSetResourceId other = obj as StyleSetResourceId;
            return other != null && other.Prefix == this.Prefix && other.Name == this.Name;
        }

        public override int GetHashCode() { return (this.Prefix + "/" + this.Name).GetHashCode(); }

        public override string ToString() { return this.Prefix + "/" + this.Name; }
    }
}
