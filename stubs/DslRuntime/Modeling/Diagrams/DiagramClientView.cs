// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The drawing area of a diagram view; it holds the active mouse action.</summary>
    public class DiagramClientView
    {
        private MouseAction activeMouseAction;

        internal DiagramClientView() { }

        /// <summary>The gesture that handles the mouse; replacing it ends the previous one.</summary>
        public MouseAction ActiveMouseAction
        {
            get { return this.activeMouseAction; }
            set
            {
                MouseAction previous = this.activeMouseAction;
                this.activeMouseAction = value;
                if (previous != null && previous != value) previous.Deactivate();
            }
        }

        /// <summary>Forgets the action that has just ended by itself.</summary>
        internal void ClearActiveMouseAction() { this.activeMouseAction = null; }
    }
}
