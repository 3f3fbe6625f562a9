using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using EvtaTro.ObjectsLanguage;
namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Defines how links of type Composition can be created from the source to target
	/// </summary>
	public class CompositionToolConnectAction : Microsoft.VisualStudio.Modeling.Diagrams.ConnectAction
	{
		private Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] connectionTypes;

		public CompositionToolConnectAction(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			: base(diagram, true)
		{
		}

		public override Cursor GetCursor(Cursor currentCursor, Microsoft.VisualStudio.Modeling.Diagrams.DiagramClientView diagramClientView, Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			// Only show the prohibited cursor if the right mouse button is not down.
			// This keeps right-click-drag (scroll) cursor feedback from looking confusing.
			if (this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.DiagramHitTestInfo info = new Microsoft.VisualStudio.Modeling.Diagrams.DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, info);
				ShapeElement sourceShape = info.HitDiagramItem.Shape;
				Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType type = GetConnectionTypes(sourceShape, null)[0];
				string message = string.Empty;
				if (!type.CanCreateConnection(sourceShape, null, ref message))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		
		protected override Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[]{new CompositionToolConnectAction.CompositionToolConnectionType()};
			}
			return this.connectionTypes;
		}
		#region Connection Types
		private class CompositionToolConnectionTypeBase : Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			protected CompositionToolConnectionTypeBase()
			{
			}

			/// <summary>
			/// Remove our pass-through shapes
			/// </summary>
			/// <param name="shape"></param>
			/// <returns>The first parent shape that is not pass-through</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Microsoft.VisualStudio.Modeling.Diagrams.Compartment)
				{
					return shape.ParentShape;
				}
				Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape swimlaneShape = shape as Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape;
				if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}

			/// <summary>
			/// Returns true if a diagram allows a connection of the type represented by this IConnectorBuilder
			/// </summary>
			/// <param name="sourceShapeElement">Starting shape</param>
			/// <param name="targetShapeElement">Ending shape</param>
			/// <param name="connectionWarning">Warning if there are any warnings on connections</param>
			/// <returns>true/false</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement sourceModelElement = sourceShapeElement.ModelElement;
				if (sourceModelElement == null) sourceModelElement = sourceShapeElement;
				if (targetShapeElement == null)
				{
					return CompositionBuilder.CanAcceptSource(sourceModelElement);
				}
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement targetModelElement = targetShapeElement.ModelElement;
				if (targetModelElement == null) targetModelElement = targetShapeElement;
				return CompositionBuilder.CanAcceptSourceAndTarget(sourceModelElement, targetModelElement);
			}

			/// <summary>
			/// Returns true if creating a connector using the source and target
			/// is an allowed operation
			/// </summary>
			/// <param name="sourceShapeElement">Source shape</param>
			/// <param name="targetShapeElement">Target shape</param>
			/// <returns>true/false</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// Always allow creating a connection using this tool
				return true;
			}
			
			/// <summary>
			/// Called by default implementation of OnConnect
			/// </summary>
			/// <param name="sourceShapeElement"></param>
			/// <param name="targetShapeElement"></param>
			/// <param name="paintFeedbackArgs"></param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement sourceModelElement = sourceShapeElement.ModelElement;
				if (sourceModelElement == null) sourceModelElement = sourceShapeElement;
				ModelElement targetModelElement = targetShapeElement.ModelElement;
				if (targetModelElement == null) targetModelElement = targetShapeElement;
				CompositionBuilder.Connect(sourceModelElement, targetModelElement);
			}
		}

		private class CompositionToolConnectionType : CompositionToolConnectAction.CompositionToolConnectionTypeBase
		{
			public CompositionToolConnectionType()
			{
			}

		}
		#endregion Connection Types
	}
}
