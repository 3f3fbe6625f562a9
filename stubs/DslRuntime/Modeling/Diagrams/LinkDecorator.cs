// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The mark drawn at an end of a connector.</summary>
    public class LinkDecorator
    {
        internal LinkDecorator(string name) { this.Name = name; }

        internal string Name { get; }

        /// <summary>An open arrow head (two strokes).</summary>
        public static LinkDecorator DecoratorEmptyArrow { get; } = new LinkDecorator("EmptyArrow");

        /// <summary>An unfilled triangle (inheritance).</summary>
        public static LinkDecorator DecoratorHollowArrow { get; } = new LinkDecorator("HollowArrow");

        public override string ToString() { return this.Name; }
    }
}
