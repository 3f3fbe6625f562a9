namespace EvtaTro.StateMachineLanguage
{
	using System;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

	/// <summary>
	/// Creates a new transition when you press the mouse down on a source state and drag to a
	/// destination state. We do this by rewriting the <see cref="ConnectAction.GetCursor"/> method
	/// and overriding the <see cref="ConnectionType"/> class.
	/// </summary>
	public class TransitionToolConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		/// <summary>
		/// Intializes a new instance of the <see cref="TransitionToolConnectAction"/> class.
		/// </summary>
		/// <param name="diagram">The current diagram.</param>
		public TransitionToolConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		/// <summary>
		/// Provide feedback while the user is dragging.
		/// When nothing has been hit yet, the shape under the mouse is checked as a possible source.
		/// </summary>
		/// <param name="currentCursor">The current cursor.</param>
		/// <param name="diagramClientView">The diagram client view.</param>
		/// <param name="mousePosition">The mouse position.</param>
		/// <returns>The cursor to display.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			bool show = base.MouseDownHitShape != null || currentCursor == Cursors.No;
			if (!show)
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				base.Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement hitShape = hitInfo.HitDiagramItem.Shape;

				string errorMessage = String.Empty;
				ConnectionType currentConnectionType = GetConnectionTypes(hitShape, null)[0];
				show = currentConnectionType.CanCreateConnection(hitShape, null, ref errorMessage);
				if (!show)
				{
					return Cursors.No;
				}
			}

			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// TransitionToolConnectAction supports only one connection type (unlike the base class).
		/// </summary>
		/// <param name="sourceShapeElement">The source shape element.</param>
		/// <param name="targetShapeElement">The target shape element.</param>
		/// <returns>An array of 1 connection type to use when connecting these two element.</returns>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[1] { new TransitionToolConnectionType() };
			}
			return this.connectionTypes;
		}

		/// <summary>
		/// Class representing the Transition TransitionToolConnectAction's unique connection type.
		/// </summary>
		private class TransitionToolConnectionType : TransitionToolConnectionTypeBase
		{
		    /// <summary>
			/// Initializes a new instance of the <see cref="TransitionToolConnectionType"/> class.
			/// </summary>
			public TransitionToolConnectionType() :
				base()
			{
			}
		}

		/// <summary>
		/// Base class representing a connection type.
		/// </summary>
		private class TransitionToolConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="TransitionToolConnectionTypeBase"/> class.
			/// </summary>
			protected TransitionToolConnectionTypeBase()
			{
			}

			/// <summary>
			/// Verify that we can make a valid connection.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape element.</param>
			/// <param name="targetShapeElement">The target shape element.</param>
			/// <param name="connectionWarning">The connection warning to display.</param>
			/// <returns><b>true</b> if the connection is valid, otherwise <b>false</b>.</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);

				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null) source = sourceShapeElement;

				if (targetShapeElement == null)
				{
					return TransitionBuilder.CanAcceptSource(source);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement target = targetShapeElement.ModelElement;
				if (target == null) target = targetShapeElement;
				return TransitionBuilder.CanAcceptSourceAndTarget(source, target);
			}

			/// <summary>
			/// Determines whether the options are valid for this connection type.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape element.</param>
			/// <param name="targetShapeElement">The target shape element.</param>
			/// <returns><b>true</b> if the things are valid, otherwise <b>false</b>.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				return true;
			}

			/// <summary>
			/// Write the connection's underlying class instance in the model.
			/// </summary>
			/// <param name="sourceShapeElement">The source shape element.</param>
			/// <param name="targetShapeElement">The target shape element.</param>
			/// <param name="paintFeedbackArgs">The paint feedback args.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement source = sourceShapeElement.ModelElement;
				if (source == null) source = sourceShapeElement;

				ModelElement target = targetShapeElement.ModelElement;
				if (target == null) target = targetShapeElement;

				TransitionBuilder.Connect(source, target);
			}

			/// <summary>
			/// Removes the pass through shapes.
			/// </summary>
			/// <param name="shape">The shape.</param>
			/// <returns>The parent shape for compartments and forwarding swimlanes, otherwise the shape itself.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape asSwimlaneShape = shape as SwimlaneShape;
				if (asSwimlaneShape != null && asSwimlaneShape.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}
		}
	}
}
