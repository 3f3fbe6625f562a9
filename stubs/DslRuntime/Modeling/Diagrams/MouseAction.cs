// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>A gesture in a diagram view (such as drawing a connector); it tells its listeners when it ends.</summary>
    public class MouseAction
    {
        internal MouseAction(Diagram diagram) { this.Diagram = diagram; }

        public event MouseActionDeactivatedEventHandler MouseActionDeactivated;

        /// <summary>The diagram the action works on.</summary>
        public Diagram Diagram { get; }

        /// <summary>Releases the action; the stand-in holds nothing to release.</summary>
        public void Dispose() { }

        /// <summary>Ends the action: raises MouseActionDeactivated.</summary>
        internal void Deactivate()
        {
            MouseActionDeactivatedEventHandler handler = this.MouseActionDeactivated;
            if (handler != null) handler(this, new DiagramEventArgs());
        }

        public delegate void MouseActionDeactivatedEventHandler(object sender, DiagramEventArgs e);
    }
}
