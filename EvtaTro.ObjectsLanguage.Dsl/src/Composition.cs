using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.ObjectsLanguage
{
	#region FixUpDiagram

	[RuleOn(typeof(Composition), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Object), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]

	internal sealed class FixUpDiagram : AddRule
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			ModelElement element = e.ModelElement;
			if (element.IsDeleted)
			{
				return;
			}

			ModelElement parent = null;
			if (element is Microsoft.VisualStudio.Modeling.ElementLink)
			{
				parent = GetParentForRelationship((Microsoft.VisualStudio.Modeling.ElementLink)element);
			}
			else if (element is global::EvtaTro.ObjectsLanguage.Object)
			{
				parent = GetParentForObject((global::EvtaTro.ObjectsLanguage.Object)element);
			}

			if (parent != null)
			{
				Diagram.FixUpDiagram(parent, element);
			}
		}


		/// <summary>
		/// Finds the appropriate parent for the diagram element.
		/// </summary>
        /// <param name="root"> The element for which to return the parent.</param>
        /// <returns>Returns the parent.</returns>
        public static ObjectsModel GetParentForObject(Object root)
        {
			ObjectsModel parent = root.ObjectsModel;
			if (parent != null)
			{
				return parent;
			}
			return null;
		}

		private static Microsoft.VisualStudio.Modeling.ModelElement GetParentForRelationship(Microsoft.VisualStudio.Modeling.ElementLink elementLink)
		{
			System.Diagnostics.Debug.Assert(elementLink.LinkedElements.Count == 2);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.ModelElement> roles = elementLink.LinkedElements;
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShape = roles[0] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShape = roles[1] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
			if (sourceShape == null)
			{
				Microsoft.VisualStudio.Modeling.LinkedElementCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement> presentationElements
					= Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(roles[0]);
				foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement shapeElement in presentationElements)
				{
					Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = shapeElement as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
					if (shape != null)
					{
						sourceShape = shape;
						break;
					}
				}
			}

			if (targetShape == null)
			{
				Microsoft.VisualStudio.Modeling.LinkedElementCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement> presentationElements
					= Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(roles[1]);
				foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement shapeElement in presentationElements)
				{
					Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = shapeElement as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
					if (shape != null)
					{
						targetShape = shape;
						break;
					}
				}
			}

			if (sourceShape == null || targetShape == null)
			{
				System.Diagnostics.Debug.Fail("Unable to find source and/or target shape for view fixup.");
				return null;
			}

			// find the top-most two parents of the source and target shapes
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceParent = sourceShape.ParentShape;
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetParent = targetShape.ParentShape;
			while (sourceParent != targetParent && targetParent != null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetGrandparent = targetParent;
				while (sourceParent != targetGrandparent && targetGrandparent != null)
				{
					targetGrandparent = targetGrandparent.ParentShape;
				}

				if (sourceParent == targetGrandparent)
				{
					break;
				}

				sourceParent = sourceParent.ParentShape;
			}

			// keep checking until we find a diagram (the return type of Parent doesn't match
			// the ShapeElements return type, so it may be a class that doesn't inherit from Shape)
			while (sourceParent as Microsoft.VisualStudio.Modeling.Diagrams.Diagram == null && sourceParent as Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape == null)
			{
				sourceParent = sourceParent.ParentShape;
			}
			System.Diagnostics.Debug.Assert(sourceParent != null && sourceParent.ModelElement != null,"Unable to find common parent for view fixup.");
			return sourceParent.ModelElement;
		}

	}
	#endregion

	#region Model Element property changed rules

	[RuleOn(typeof(Composition), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			if (e.DomainProperty.Id == Composition.MemberNameDomainPropertyId)
			{
				Decorator decorator = EvtaTro.ObjectsLanguage.CompositionConnector.FindCompositionConnectorDecorator("MemberNameDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Composition.DomainClassId);
				}
			}
		}
	}
	#endregion

	#region Role Player Changed rules


	[RuleOn(typeof(Composition), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		/// <summary>
		/// Called when a role player has been changed.
		/// </summary>
		/// <param name="e">Event data for this event.</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// get the associated shapes
			System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> links = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			foreach (PresentationViewsSubject linkSubject in links)
			{
				BinaryLinkShape binaryLink = linkSubject.Presentation as BinaryLinkShape;
				if (binaryLink != null)
				{
					// get a reference to the diagram
					ObjectsModelDiagram diagram = binaryLink.Diagram as ObjectsModelDiagram;
					if (diagram != null)
					{
						// update the shapes
						if (e.NewRolePlayer != null)
						{
							// get the source and target shapes from the new role player
							NodeShape newFromShape;
							NodeShape newToShape;
							diagram.GetSourceAndTargetForConnector(binaryLink, out newFromShape, out newToShape);

							// Set the from shape (if right)
							if ((newFromShape != null) && (newToShape != null))
							{
								// set the from shape (if present and correct)
								if (!object.Equals(newFromShape, binaryLink.FromShape))
								{
									binaryLink.FromShape = newFromShape;
								}

								// set the to shape (if changed)
								if (!object.Equals(binaryLink.ToShape, newToShape))
								{
									binaryLink.ToShape = newToShape;
								}
							}
							else
							{
								// delete the shape since it no longer has a valid source and target
								binaryLink.Delete();
							}
						}
						else
						{
							// delete the shape since it has a null role player
							binaryLink.Delete();
						}
					}
				}
			}
		}
	}
	#endregion

}
