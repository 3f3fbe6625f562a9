using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics;

namespace EvtaTro.ClassesLanguage
{
	[RuleOn(typeof(Class), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Inherited), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Interface), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Delegate), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : AddRule
	{
		#region AddRule Members
		/// <summary>
		/// called when a new model element is added, fixes up any presentation elements that also need
		/// to be added to the diagram.
		/// NOTE: This is only called when the element is initially added, not for undo, redo etc...
		/// </summary>
		/// <param name="e"></param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if(e==null)
			{
				throw new ArgumentNullException("e");
			}
			//get the added element
			ModelElement element = e.ModelElement;
			if (element.IsDeleted)
			{
				// Do not attempt to create a view for an element that has already been deleted.
				return;
			}

			//Call the associated fixup method with the element
			ModelElement root;
			if (element is ElementLink)
			{
				root = FixUpDiagram.GetParentForRelationship((ElementLink)element);
			}
			else if (element is Delegate)
			{
				root = FixUpDiagram.GetParentForDelegate((Delegate)element);
			}
			else if (element is Class)
			{
				root = FixUpDiagram.GetParentForClass((Class)element);
			}
			else if (element is Interface)
			{
				root = FixUpDiagram.GetParentForInterface((Interface)element);
			}
			else
			{
				root = null;
			}

			if (root != null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(root, element);
			}
		}
		#endregion		
		#region ParentGGetters

		/// <summary>
		/// Return root from which to derive parent elements for Interface.
		/// </summary>
		/// <param name="root">Type</param>
		/// <returns>ClassesModel</returns>
		public static ClassesModel GetParentForInterface(Type root)
		{
			ClassesModel modelElement = root.ClassesModel;
			if (modelElement == null)
			{
				return null;
			}
			return modelElement;
		}

		/// <summary>
		/// Return root from which to derive parent elements for Class.
		/// </summary>
		/// <param name="root">Type</param>
		/// <returns>ClassesModel</returns>
		public static ClassesModel GetParentForClass(Type root)
		{
			ClassesModel modelElement = root.ClassesModel;
			if (modelElement == null)
			{
				return null;
			}
			return modelElement;
		}

		/// <summary>
		/// Return root from which to derive parent elements for Delegate.
		/// </summary>
		/// <param name="root">Type</param>
		/// <returns>ClassesModel</returns>
		public static ClassesModel GetParentForDelegate(Type root)
		{
			ClassesModel modelElement = root.ClassesModel;
			if (modelElement == null)
			{
				return null;
			}
			return modelElement;
		}
		#endregion
		#region RelationshipGetter
		/// <summary>
		/// Finds a shape which is common to the shapes connected to this relationship.
		/// </summary>
		/// <param name="elementLink">
		/// The relationship.
		/// </param>
		/// <returns>
		/// The model element of the diagram or swimlane that contains both shapes touching the relationship, or null if no such parent is available.
		/// </returns>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
			if (linkedElements.Count == 2)
			{
				ShapeElement from = linkedElements[0] as ShapeElement;
				ShapeElement to = linkedElements[1] as ShapeElement;

				// If we haven't got a source or a target, try it the slow way.
				if (from == null)
				{
					foreach (PresentationElement pe in PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						ShapeElement shape = pe as ShapeElement;
						if (shape != null)
						{
							from = shape;
							break;
						}
					}
				}
				if (to == null)
				{
					foreach (PresentationElement pe in PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						ShapeElement shape = pe as ShapeElement;
						if (shape != null)
						{
							to = shape;
							break;
						}
					}
				}
				if (from == null || to == null)
				{
					Debug.Fail("Unable to find source and/or target shape for view fixup.");
					return null;
				}

				// Work out what shapes are the ancestors of the shapes terminating the link.
				ShapeElement fromShape = from.ParentShape;
				ShapeElement toShape = to.ParentShape;

				while (fromShape != toShape && fromShape != null)
				{
					ShapeElement candidate = toShape;
					while (fromShape != candidate && candidate != null)
					{
						candidate = candidate.ParentShape;
					}
					if (fromShape == candidate)
					{
						break;
					}
					fromShape = fromShape.ParentShape;
				}

				// Walk up until a diagram or a swimlane is reached.
				while (fromShape != null && !(fromShape is Diagram || fromShape is SwimlaneShape))
				{
					fromShape = fromShape.ParentShape;
				}
				Debug.Assert(fromShape != null && fromShape.ModelElement != null, "Unable to find common parent for view fixup.");
				// Return the parent model element of the parent shape of the two termination shapes.
				return (fromShape).ModelElement;
			}
			return null;
		}

		#endregion RelationshipGetter
	}	
}
