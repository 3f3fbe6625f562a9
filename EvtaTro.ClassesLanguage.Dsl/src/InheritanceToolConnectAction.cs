/*
 * Lets the user drag a connection between two diagram shapes and hands the checks and the linking
 * itself to InheritedBuilder. While no drag is under way, GetCursor tests the shape under the
 * pointer as a possible source and shows the No cursor when it is refused. The single connection
 * type is built on first request and reused by this action. Before any check or link, a
 * compartment or a forwarding swimlane is replaced by its parent shape, and the shape itself
 * stands in when it has no model element.
 */
namespace EvtaTro.ClassesLanguage
{
    #region "Namespaces"
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    #endregion
    public class InheritanceToolConnectAction : ConnectAction
    {
        #region "Constructor/Destructor"
        public InheritanceToolConnectAction(Diagram diagram)
            : base(diagram, true)
        { }
        #endregion
        #region "Methods"
        public override Cursor GetCursor
            (Cursor currentCursor,
            DiagramClientView diagramClientView, PointD mousePosition)
        {
            ConnectionType connectionType = null;
            // Once the mouse is down on a shape, or the cursor is already No, the hit test is
            // skipped and the base class picks the cursor.
            bool validConnection = (null != base.MouseDownHitShape) || (currentCursor == Cursors.No);
            if (!validConnection)
            {
                DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
                // The hit test finds what lies under the pointer, and its shape is then checked as
                // a source with no target.
                Diagram.DoHitTest(mousePosition, hitInfo);
                ShapeElement hitShape = hitInfo.HitDiagramItem.Shape;
                // GetConnectionTypes always returns a one-element array, so index 0 is the only
                // connection type.
                connectionType = GetConnectionTypes(hitShape, null)[0];
                // The warning is needed only to fill the ref parameter; its value is not read
                // afterwards.
                string conextionWarning = string.Empty;
                validConnection = connectionType.CanCreateConnection(hitShape, null, ref conextionWarning);
                if (!validConnection)
                {
                    // Returning No here keeps the base class from showing a connect cursor over a
                    // shape that cannot start an inheritance link.
                    return Cursors.No;
                }
            }
            return base.GetCursor(currentCursor, diagramClientView, mousePosition);
        }
        protected override ConnectionType[] GetConnectionTypes
            (ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
        {
            // The array ignores both shape arguments, so one cached instance serves every source
            // and target pair.
            if (connectionTypes == null)
            {
                connectionTypes = new ConnectionType[] { new InheritanceToolConnectionType() };
            }
            return connectionTypes;
        }
        #endregion
        #region "Fields"
        private ConnectionType[] connectionTypes;
        #endregion
        #region "Nested Class"
        /// <summary>
        /// The base type's constructor is protected, so this nested type is the one that can be
        /// created.
        /// </summary>
        private class InheritanceToolConnectionType : InheritanceToolConnectionTypeBase
        {
            #region "Constructor/Destructor"
            public InheritanceToolConnectionType() : base()
            { }
            #endregion
        }
        private class InheritanceToolConnectionTypeBase : ConnectionType
        {
            #region "Constructor/Destructor"
            protected InheritanceToolConnectionTypeBase() : base() { }
            #endregion
            #region "Methods"
            /// <summary>
            /// Only one level is unwrapped. For example, a compartment inside a swimlane that
            /// forwards drag-drop becomes the swimlane, not the swimlane's parent.
            /// </summary>
            private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
            {
                if (shape is Compartment)
                {
                    return shape.ParentShape;
                }
                // Get the shape behind if it is a ForwardDragDropToParent swimlane
                SwimlaneShape swimlane = shape as SwimlaneShape;
                if (swimlane != null && swimlane.ForwardDragDropToParent)
                {
                    return shape.ParentShape;
                }
                return shape;
            }
            public override bool CanCreateConnection
                (ShapeElement sourceShapeElement,
                ShapeElement targetShapeElement,
                ref string connectionWarning)
            {
                // A missing source throws, because every check below starts from the source.
                if (sourceShapeElement == null)// it can not be null
                {
                    throw new System.ArgumentNullException("sourceShapeElement");
                }
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                // A shape with no model element is itself a ModelElement, so it is passed on in
                // place of one.
                if (null == source)
                    source = sourceShapeElement;
                // target can be null meaning we are in the middle of drag and drop in the diagram
                if (targetShapeElement == null)
                {
                    // This branch answers the source-only query that GetCursor makes while
                    // hovering.
                    return InheritedBuilder.CanAcceptSource(source);
                }
                targetShapeElement = RemovePassThroughShapes(targetShapeElement);
                ModelElement dest = targetShapeElement.ModelElement;
                if (null == dest)
                    dest = targetShapeElement;
                return InheritedBuilder.CanAcceptSourceAndTarget(source, dest);
            }
            public override bool IsValidSourceAndTarget
                (ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
            {
                // Always true, so acceptance rests wholly on CanCreateConnection.
                return true;
            }
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Done")]
            public override void CreateConnection
                (ShapeElement sourceShapeElement,
                ShapeElement targetShapeElement,
                PaintFeedbackArgs paintFeedbackArgs)
            {
                // Both ends are required here, unlike in CanCreateConnection, which allows a null
                // target.
                if (sourceShapeElement == null)
                {
                    throw new ArgumentNullException("sourceShapeElement");
                }
                if (targetShapeElement == null)
                {
                    throw new ArgumentNullException("targetShapeElement");
                }
                // Unwrapping and fallback repeat CanCreateConnection, so the elements that were
                // checked are the ones that get connected.
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                targetShapeElement = RemovePassThroughShapes(targetShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                if (null == source)
                    source = sourceShapeElement;
                ModelElement dest = targetShapeElement.ModelElement;
                if (null == dest)
                    dest = targetShapeElement;
                InheritedBuilder.Connect(source, dest);
            }
            #endregion
        }
        #endregion
    }
}
