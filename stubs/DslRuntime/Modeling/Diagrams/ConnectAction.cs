// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// the connect gesture: press on a source shape, release on a target shape, and the connection type makes the link.
using System;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>The gesture that draws a connector from a source shape to a target shape.</summary>
    public abstract class ConnectAction : MouseAction
    {
        protected ConnectAction(Diagram diagram, bool allowMultipleConnections) : base(diagram) { }

        /// <summary>The shape the gesture started on (null before the mouse is pressed).</summary>
        protected ShapeElement MouseDownHitShape { get; private set; }

        /// <summary>The kinds of connection this action can make between the shapes; the base knows none.</summary>
        protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement) { return new ConnectionType[0]; }

        /// <summary>The cursor over a point; the base keeps the current one.</summary>
        public virtual System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition) { return currentCursor; }

        /// <summary>
        /// Runs the gesture from <paramref name="source"/> to <paramref name="target"/>: the source must be accepted alone (as
        /// GetCursor asks before the press), then the pair; the first connection type that accepts them creates the connection in a
        /// transaction. The action then ends (MouseActionDeactivated). Returns whether a new connector appeared on the diagram.
        /// </summary>
        internal bool Run(ShapeElement source, ShapeElement target)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");
            try
            {
                this.MouseDownHitShape = null;
                string warning = string.Empty;
                if (!(this.GetConnectionTypes(source, null) ?? new ConnectionType[0]).Any(t => t != null && t.CanCreateConnection(source, null, ref warning))) return false;
                this.MouseDownHitShape = source;
                ConnectionType type = (this.GetConnectionTypes(source, target) ?? new ConnectionType[0])
                    .FirstOrDefault(t => t != null && t.CanCreateConnection(source, target, ref warning) && t.IsValidSourceAndTarget(source, target));
                if (type == null) return false;
                Diagram diagram = this.Diagram ?? source.Diagram;
                int before = diagram.Descendants.OfType<BinaryLinkShape>().Count();
                using (Transaction transaction = diagram.Store.TransactionManager.BeginTransaction("Create connection"))
                {
                    type.CreateConnection(source, target, new PaintFeedbackArgs());
                    transaction.Commit();
                }
                return diagram.Descendants.OfType<BinaryLinkShape>().Count() > before;
            }
            finally
            {
                this.MouseDownHitShape = null;
                this.Deactivate();
            }
        }
    }
}
