using System;
using Microsoft.VisualStudio.Modeling;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageDiagram class
	/// <summary>
	/// Diagram StateMachineLanguageDiagram
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("108ed569-3fe1-4753-9b2a-47c19e4fcf52")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram.Description", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.StateMachineLanguage.StateMachineLanguageDiagram.DisplayName", typeof(StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	public class StateMachineLanguageDiagram : Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor, domain class Id
	
		/// <summary>
		/// StateMachineLanguageDiagram domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x108ed569, 0x3fe1, 0x4753, 0x9b, 0x2a, 0x47, 0xc1, 0x9e, 0x4f, 0xcf, 0x52);
	
		/// <summary>
		/// Standard constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		/// <remarks>If the propertyAssignments parameter is not null, the properties will be set after the element
		/// is fully constructed but while it is still uninitialized.  This allows you to get change notifications
		/// and also have the merging system recognize your changes when two stores are merged.  (This does not
		/// apply for elements in transient stores.)</remarks>
		public StateMachineLanguageDiagram(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		/// <summary>
		/// Standard constructor for the StateMachineLanguageDiagram domain class.
		/// </summary>
		/// <param name="partition">Placeholder partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		/// <remarks>If the propertyAssignments parameter is not null, the properties will be set after the element
		/// is fully constructed but while it is still uninitialized.  This allows you to get change notifications
		/// and also have the merging system recognize your changes when two stores are merged.  (This does not
		/// apply for elements in transient stores.)</remarks>
		public StateMachineLanguageDiagram(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Toolbox support
		/// <summary>
		/// Family selector attributes
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[] { 
				new global::System.ComponentModel.ToolboxItemFilterAttribute("StateMachineLanguage.1.0", global::System.ComponentModel.ToolboxItemFilterType.Require) };
		/// <summary>
		/// Filters for the toolbox. This corresponds to the contents of the SelectorFeatures element.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}
		#endregion
		#region Class style set

		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// The diagram and all shapes on the diagram share a single instance of a StyleSet to save memory and improve performance
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if(classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region Shape Field support
		private static global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// The diagram and all shapes on the diagram share a single set of ShapeFields to save memory and improve performance.
		/// </summary>
		public override global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if(shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region AutoLayout
		/// <summary>
		/// StateMachineLanguageDiagram prefers that child shapes from opened models are automatically placed for them.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				// Auto layout all elements in diagram.
				return true;
			}
		}
		#endregion
		#region ShouldAddShapeForElement override
		/// <summary>
		/// Determines which model elements on this Diagram have an associated shape.
		/// The default implementation returns true for every element.
		/// </summary>
		/// <param name="element">The ModelElement that parents this diagram, and was passed to CreateDiagram.</param>
		/// <returns>True if AddShapeForElement should be called for this element. False otherwise.</returns>
		protected override bool ShouldAddShapeForElement(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			return true;
		}
		#endregion
		#region ITreeStructureOrderResolver override
		/// <summary>
		/// Connects links to their source and target shapes when being restored from a resource stream.
		/// </summary>
		/// <param name="child">The child shape of this diagram.</param>
		/// <param name="createdDuringViewFixup"></param>
		protected override void OnChildConfiguring(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement child, bool createdDuringViewFixup)
		{
			Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector;
			connector = child as Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
			else
			{
				Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source, target;
				// At this point, the link has not yet been connected to its source & target shapes.
				// So we need to figure out which shapes correspond to the model element's source
				// and target, and manually connect the links by setting the FromShape and ToShape.
				//
				// Since connectors have "IgnoresSelect" set to True, we know that they are appended
				// after other shape elements in the z-order.  So we are assured that in restoring
				// a serialized view, the shapes pointed to by this link will already be in the
				// diagram.NestedChildShapes collection.
	
				GetSourceAndTargetForConnector(connector, out source, out target);
				System.Diagnostics.Debug.Assert(source != null && target != null, "Unable to find source and target shapes for connector.");
				connector.Connect(source, target);
			}
		}
		#endregion
		#region Structural methods
		/// <summary>
		/// Gets the source and target shapes for a connector
		/// </summary>
		/// <param name="connector">The connector to find the source and target shapes for.</param>
		/// <param name="sourceShape">The source shape corresponding to LinkedElements[0].</param>
		/// <param name="targetShape">The source shape corresponding to LinkedElements[1].</param>
		internal void GetSourceAndTargetForConnector(Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector, out Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			if (sourceShape == null || targetShape == null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] endShapes = GetEndShapesForConnector(connector);
				if (sourceShape == null)
				{
					sourceShape = endShapes[0];
				}
				if (targetShape == null)
				{
					targetShape = endShapes[1];
				}
			}
		}
		/// <summary>
		/// Collects the source and target shape for the specified BinaryLinkShape.  The first element is the source, second is the
		/// target.  If either the source or the target could not be found, then a null source or target is returned.
		/// </summary>
		private Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] GetEndShapesForConnector(Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
		{
			Microsoft.VisualStudio.Modeling.ElementLink elementLink = connector.ModelElement as Microsoft.VisualStudio.Modeling.ElementLink;
			Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source = null;
			Microsoft.VisualStudio.Modeling.Diagrams.NodeShape target = null;
			
			if (elementLink != null)
			{
				global::System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.ModelElement> linkedElements = elementLink.LinkedElements;
				if (linkedElements.Count == 2)
				{
					Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram = Diagram;
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						Microsoft.VisualStudio.Modeling.Diagrams.NodeShape nodeShape = presentationElement as Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if (nodeShape != null && nodeShape.Diagram == diagram)
						{
							source = nodeShape;
							break;
						}
					}
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						Microsoft.VisualStudio.Modeling.Diagrams.NodeShape nodeShape = presentationElement as Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if (nodeShape != null && nodeShape.Diagram == diagram)
						{
							target = nodeShape;
							break;
						}
					}
				}
			}
			return new Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] { source, target };
		}
		#endregion
		#region CreateShape support
		/// <summary>
		/// Given an ModelElement, create a child Shape for it on the DiagramSurface.
		/// This MUST be implemented in any Diagram class to provide a chance for the
		/// Diagram to create a Shape.  Allows for a Diagram to hook gather to a subset
		/// of model elements other than the typical, see AddShapeForElement.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
        protected override Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
            if (element is InitialState)
            {
                InitialStateShape initialStateShape = new InitialStateShape(Partition);
                if (initialStateShape != null)
                {
                    initialStateShape.Size = initialStateShape.DefaultSize;
                }
                return initialStateShape;
            }
            if (element is State)
            {
                StateShape stateShape = new StateShape(Partition);
                if (stateShape != null)
                {
                    stateShape.Size = stateShape.DefaultSize;
                }
                return stateShape;
            }
            if (element is FinalState)
            {
                FinalStateShape finalStateShape = new FinalStateShape(Partition);
                if (finalStateShape != null)
                {
                    finalStateShape.Size = finalStateShape.DefaultSize;
                }
                return finalStateShape;
            }
            if (element is Transition)
            {
                return new TransitionConnector(Partition);
            }
            return base.CreateChildShape(element);
		}
		#endregion
		#region InitializeShapeFields method
		/// <summary>
		/// Initialize the ShapeFields collection for this diagram.
		/// </summary>
		/// <param name="shapeFields">The ShapeFields collection for the specified ClassStyleSet.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Perform initialization for all custom decorator shapes
			global::EvtaTro.StateMachineLanguage.StateShape.DecoratorsInitialized += new global::System.EventHandler(StateShapeDecoratorMap.OnDecoratorsInitialized);global::EvtaTro.StateMachineLanguage.TransitionConnector.DecoratorsInitialized += new global::System.EventHandler(TransitionConnectorDecoratorMap.OnDecoratorsInitialized);
		}
		#endregion
		#region Logic to enable connect action when appropriate toolbox item is selected
		private EvtaTro.StateMachineLanguage.TransitionToolConnectAction transitionToolConnectAction;
		/// <summary>
		/// Handles tool activation and uses the toolbox to set the active tool.
		/// </summary>
		/// <param name="pointArgs"></param>
		public override void OnViewMouseEnter(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			 if (pointArgs == null) 
				throw new global::System.ArgumentNullException("pointArgs"); 
			Microsoft.VisualStudio.Modeling.Diagrams.DiagramView view = base.ActiveDiagramView;
			if (view != null)
			{
			    // If there are multiple families associated with the current diagram, the toolbox has lots
			    // of dead items that have a null ClassId and null ToolboxFiltersString.  The following test
			    // will always be false for those items, but they'll otherwise skip this code because they
			    // have a null ToolboxFiltersString.
			    Microsoft.VisualStudio.Modeling.Diagrams.MouseAction desiredMouseAction = null;
			
				if (view.SelectedToolboxItemSupportsFilterString("TransitionTool.1.0"))
				{
					if (transitionToolConnectAction == null)
					{
						transitionToolConnectAction = new EvtaTro.StateMachineLanguage.TransitionToolConnectAction(this);
						transitionToolConnectAction.MouseActionDeactivated += new Microsoft.VisualStudio.Modeling.Diagrams.MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					desiredMouseAction = transitionToolConnectAction;
				}
				else
				{
				    desiredMouseAction = null;
				}
				if (pointArgs.DiagramClientView.ActiveMouseAction != desiredMouseAction)
				{
				    pointArgs.DiagramClientView.ActiveMouseAction = desiredMouseAction;
				}
			}
		}
		private void OnConnectActionDeactivated(object sender, Microsoft.VisualStudio.Modeling.Diagrams.DiagramEventArgs e)
		{
			Microsoft.VisualStudio.Modeling.Diagrams.DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}
		#endregion
		#region Dispose
		/// <summary>
		/// The diagram is being destroyed, so release any resources used.
		/// </summary>
		/// <param name="disposing">If true, managed resources should be disposed in addition to unmanaged</param>
		protected override void Dispose(bool disposing)
		{
		    try
		    {
				if (disposing)
				{
					if (transitionToolConnectAction != null)
					{
						transitionToolConnectAction.Dispose();
						transitionToolConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
		#region Decorator maps

		internal static class StateShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender; 
				
				// Map decorator [NameDecorator] to property [Name] on domain class [BaseState]
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo nameDecoratorAssociatedProperty = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::EvtaTro.StateMachineLanguage.BaseState.NameDomainPropertyId);
				global::EvtaTro.StateMachineLanguage.StateShape.FindDecorator(shapeElement.Decorators, "NameDecorator").AssociateValueWith(shapeElement.Store, nameDecoratorAssociatedProperty);
				
				// Map decorator [EntryActivityDecorator] to property [EntryActivity] on domain class [State]
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo entryActivityDecoratorAssociatedProperty = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::EvtaTro.StateMachineLanguage.State.EntryActivityDomainPropertyId);
				global::EvtaTro.StateMachineLanguage.StateShape.FindDecorator(shapeElement.Decorators, "EntryActivityDecorator").AssociateValueWith(shapeElement.Store, entryActivityDecoratorAssociatedProperty);
				
				// Map decorator [ExitActivityDecorator] to property [ExitActivity] on domain class [State]
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo exitActivityDecoratorAssociatedProperty = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::EvtaTro.StateMachineLanguage.State.ExitActivityDomainPropertyId);
				global::EvtaTro.StateMachineLanguage.StateShape.FindDecorator(shapeElement.Decorators, "ExitActivityDecorator").AssociateValueWith(shapeElement.Store, exitActivityDecoratorAssociatedProperty);
			}
		}

		internal static class TransitionConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = (Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)sender; 
				
				// Map decorator [NotationDecorator] to property [Notation] on domain class [Transition]
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo notationDecoratorAssociatedProperty = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(global::EvtaTro.StateMachineLanguage.Transition.NotationDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(shapeElement.Decorators, "NotationDecorator").AssociateValueWith(shapeElement.Store, notationDecoratorAssociatedProperty);
			}
		}
		#endregion

	}
	#endregion
	#region FixUpDiagram class
	/// <summary>
	/// FixUpDiagram AddRule.  Is called whenever new ModelElements are created
	/// to ensure that shape for the given ModelElement are created on all diagrams
	/// that should have them.
	/// If you end up with model elements on your model with no Shape or with multiple
	/// shapes, then this AddRule might not be firing.  You can check this yourself
	/// by putting a break point in ElementAdded.
	/// </summary>
	[RuleOnAttribute(typeof(Transition), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOnAttribute(typeof(FinalState), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOnAttribute(typeof(State), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // FixUpDiagram
	[RuleOnAttribute(typeof(InitialState), FireTime=TimeToFire.TopLevelCommit, Priority=300020, InitiallyDisabled=true)] // FixUpDiagram
	internal sealed class FixUpDiagram : Microsoft.VisualStudio.Modeling.AddRule
	{
		#region ElementAdded
		/// <summary>
		/// Call FixUpDiagram for all elements and links
		/// </summary>
		public override void ElementAdded(Microsoft.VisualStudio.Modeling.ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			Microsoft.VisualStudio.Modeling.ModelElement element = e.ModelElement;
			if (element.IsDeleted)
			{
				// The Rules will still fire even if the element was deleted later in the
				// transaction. The rule should not do anything for a deleted element.
				return;
			}
			Microsoft.VisualStudio.Modeling.ModelElement parentElement;
			// Get the parent in the diagram structure of the elements in this diagram.
			if (element is Microsoft.VisualStudio.Modeling.ElementLink)
			{
				parentElement = GetParentForRelationship((Microsoft.VisualStudio.Modeling.ElementLink)element);
			}
			else if (element is FinalState)
			{
				parentElement = GetParentForFinalState((FinalState)element);
			}
			else if (element is State)
			{
				parentElement = GetParentForState((State)element);
			}
			else if (element is InitialState)
			{
				parentElement = GetParentForInitialState((InitialState)element);
			}
			else
			{
				parentElement = null;
			}
			if (parentElement != null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.Diagram.FixUpDiagram(parentElement, element);
			}
		}
		#endregion
		#region Parent accessor methods
		/// <summary>
		/// GetParentForInitialState
		/// </summary>
		public static StateMachine GetParentForInitialState(BaseState root)
		{
			return root.StateMachine;
		}
		/// <summary>
		/// GetParentForState
		/// </summary>
		public static StateMachine GetParentForState(BaseState root)
		{
			return root.StateMachine;
		}
		/// <summary>
		/// GetParentForFinalState
		/// </summary>
		public static StateMachine GetParentForFinalState(BaseState root)
		{
			return root.StateMachine;
		}
		/// <summary>
		/// Get the parent element to put the elementLink's presentation onto the diagram.
		/// </summary>
		/// <param name="elementLink">The elementLink to be parented in a diagram.</param>
		/// <returns>The ModelElement that the elementLink's presentation is to be parented in in a diagram.</returns>
		private static Microsoft.VisualStudio.Modeling.ModelElement GetParentForRelationship(Microsoft.VisualStudio.Modeling.ElementLink elementLink)
		{
			global::System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.ModelElement> linkedElements = elementLink.LinkedElements;
			if (linkedElements.Count == 2)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourcePresentationElement = linkedElements[0] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetPresentationElement = linkedElements[1] as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
				if (sourcePresentationElement == null)
				{
					// This code handles the case where the insertion of a ModelElement into a partition triggers the
					// addition of the element's presentation object to the partition before the element itself is
					// added to the partition. This can occur if the ModelElement's GetAbsoluteName method is
					// implemented to return a LinkedElement's ModelElement's Name.
					// If this code didn't exist, until the rule for the ModelElement ran, the ElementLink would
					// be added to the diagram in the wrong container shape, such as the wrong swim lane in an
					// activity diagram, or the wrong nested diagram in a hierarchical diagram.
					Microsoft.VisualStudio.Modeling.LinkedElementCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement> presentationElements = Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[0]);
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in presentationElements)
					{
						Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = presentationElement as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
						if (shapeElement != null)
						{
							sourcePresentationElement = shapeElement;
							break;
						}
					}
				}
				if (targetPresentationElement == null)
				{
					// see comment above
					Microsoft.VisualStudio.Modeling.LinkedElementCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement> presentationElements = Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[1]);
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in presentationElements)
					{
						Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shapeElement = presentationElement as Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement;
						if (shapeElement != null)
						{
							targetPresentationElement = shapeElement;
							break;
						}
					}
				}
				if (sourcePresentationElement != null && targetPresentationElement != null)
				{
					// presentationElement is used to walk up the chain in the shape hierarchy.
					Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceAncestor = sourcePresentationElement.ParentShape;
					Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetAncestor = targetPresentationElement.ParentShape;
					while (sourceAncestor != targetAncestor && sourceAncestor != null)
					{
						Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement currentTarget = targetAncestor;
						while (sourceAncestor != currentTarget && currentTarget != null)
						{
							currentTarget = currentTarget.ParentShape;
						}
						if (sourceAncestor == currentTarget)
						{
							// Found a common parent.
							break;
						}
						sourceAncestor = sourceAncestor.ParentShape;
					}
					// Walk up the hierarchy until we find a diagram or swimlane
					while (!(sourceAncestor is Microsoft.VisualStudio.Modeling.Diagrams.Diagram
						|| sourceAncestor is Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape)
						&& sourceAncestor != null)
					{
						sourceAncestor = sourceAncestor.ParentShape;
					}
					System.Diagnostics.Debug.Assert(sourceAncestor != null && sourceAncestor.ModelElement != null, "Unable to find common parent for view fixup.");
					// Parent the view element where it belongs in the diagram structure.
					return sourceAncestor.ModelElement;
				}
				System.Diagnostics.Debug.Fail("Unable to find source and/or target shape for view fixup.");
			}
			return null;
		}
		#endregion
	}
	#endregion
	#region DecoratorPropertyChanged class
	/// <summary>
	/// DecoratorPropertyChanged ChangeRule for Transition.Notation
	/// </summary>
	[RuleOnAttribute(typeof(Transition), InitiallyDisabled=true)] // DecoratorPropertyChanged
	internal sealed class DecoratorPropertyChanged : Microsoft.VisualStudio.Modeling.ChangeRule
	{
		/// <summary>
		/// Notify the parent that a property changed for a decorator owned by one of this element's PresentationElements.
		/// </summary>
		/// <param name="e"></param>
		public override void ElementPropertyChanged(Microsoft.VisualStudio.Modeling.ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Detect the type of changes we've registered to handle
			if (e.DomainProperty.Id == Transition.NotationDomainPropertyId)
			{
				// Find the decorator with an Id of [NotationDecorator] in the class [TransitionConnector]
				// and call a method to update all of the [Transition]
				// shapes associated with it.
				Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = global::EvtaTro.StateMachineLanguage.TransitionConnector.FindTransitionConnectorDecorator("NotationDecorator");
				// The decorator can be null if the domain class has never been
				// placed on a diagram and we are cleaning up the store.
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, global::EvtaTro.StateMachineLanguage.Transition.DomainClassId);
				}
			}
		}
	}
	#endregion

	#region ConnectorRolePlayerChanged class
	/// <summary>
	/// ConnectorRolePlayerChanged RolePlayerChangeRule for Transition.State, FinalState
	/// </summary>
	[RuleOnAttribute(typeof(Transition), FireTime=TimeToFire.TopLevelCommit, Priority=300100, InitiallyDisabled=true)]
	internal sealed class ConnectorRolePlayerChanged : Microsoft.VisualStudio.Modeling.RolePlayerChangeRule
	{
		#region RolePlayerChanged
		/// <summary>
		/// Transition.State Or FinalState role player changed
		/// </summary>
		public override void RolePlayerChanged(Microsoft.VisualStudio.Modeling.RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			global::System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject> presentations = Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject presentation in presentations)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape binaryLinkShape = presentation.Presentation as Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape;
				if (binaryLinkShape != null)
				{
					StateMachineLanguageDiagram diagram = binaryLinkShape.Diagram as StateMachineLanguageDiagram;
					if (diagram != null)
					{
						if (e.NewRolePlayer != null)
						{
							Microsoft.VisualStudio.Modeling.Diagrams.NodeShape source, target;
							diagram.GetSourceAndTargetForConnector(binaryLinkShape, out source, out target);
							if (source != null && target != null)
							{
								// Make sure the diagram link is pointing to the right source & target shape.
								if (!object.Equals(source, binaryLinkShape.FromShape))
								{
									binaryLinkShape.FromShape = source;
								}
								if (!object.Equals(binaryLinkShape.ToShape, target))
								{
									binaryLinkShape.ToShape = target;
								}
							}
							else
							{
								// Any of the roles in the relationship could be null, so just delete the associated diagram
								// element here so that we don't end up with dangling references in the diagram.
								// In the case of connectors we don't get any OnDeleting events for the shapes, so we
								// have to clean up the connector manually.
								binaryLinkShape.Delete();
							}
						}
						else
						{
							// Any of the roles in the relationship could be null, so just delete the associated diagram
							// element here so that we don't end up with dangling references in the diagram.
							// In the case of connectors we don't get any OnDeleting events for the shapes, so we
							// have to clean up the connector manually.
							binaryLinkShape.Delete();
						}
					}
				}
			}
		}
		#endregion
	}
	#endregion
	#region TransitionBuilder  factory for Transition
	/// <summary>
	/// A static class for building a new relationship of type "Transition" from a source or
	/// target element and a role name corresponding to one of the following roles:
	/// <list type="bullet"> 
	/// <item><term>State</term></item>
	/// <item><term>FinalState</term></item>
	/// </list>
	/// While it is legal according to the domain model to link a relationship to multiple
	/// source or target roles, the connection builder can only create a relationship to one
	/// specific role.
	/// </summary>
	public static class TransitionBuilder
	{
		#region Connection filtering logic
		/// <summary>
		/// Do the rolePlayers support creation of a Transition relationship.
		/// </summary>
		/// <param name="candidate">The candidate source player for the Transition relationship.</param>
		/// <returns>True if the roles passed can be linked with an Transition relationship instance.
		/// False, otherwise.</returns>
		public static bool CanAcceptSource(Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null)
				return false;
            if (candidate is State)
            {
                return true;
            }
            if (candidate is InitialState)
            {
                return true;
            }
			return false;
		}
		/// <summary>
		/// Do the rolePlayers support creation of a Transition relationship.
		/// </summary>
		/// <param name="candidate">The candidate target player for the Transition relationship.</param>
		/// <returns>True if the roles passed can be linked with an Transition relationship instance.
		/// False, otherwise.</returns>
		public static bool CanAcceptTarget(Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null)
				return false;
            if (candidate is FinalState)
            {
                return true;
            }
            if (candidate is State)
            {
                return true;
            }
			return false;
		}
		/// <summary>
		/// Is the connection proposed between the source and target element acceptable.
		/// </summary>
		/// <param name="candidateSource">The proposed source object.</param>
		/// <param name="candidateTarget">The corresponding target object. Can be null, in which case only the role needs to be checked.</param>
		/// <returns>True if the objects passed can be linked with an Transition relationship instance.
		/// False, otherwise.</returns>
		public static bool CanAcceptSourceAndTarget(Microsoft.VisualStudio.Modeling.ModelElement candidateSource, Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
				else
				{
					return false;
				}
			}
			
			bool result = CanAcceptSource(candidateSource);
			if (!result || candidateTarget == null)
			{
				return result;
			}
			
			// Implement any cross-association state needed to qualify the choices.
            if (candidateSource is State)
            {
                if (candidateTarget is FinalState)
                {
                    return true;
                }
                if (candidateTarget is State)
                {
                    return true;
                }
            }
            if (candidateSource is InitialState)
            {
                if (candidateTarget is FinalState)
                {
                    return true;
                }
                if (candidateTarget is State)
                {
                    return true;
                }
            }
			return false;
		}
		#endregion
		#region Connect method
		/// <summary>
		/// Make the connection between a source, target object of an Transition relationship instance.
		/// </summary>
		/// <param name="source">The proposed source object.</param>
		/// <param name="target">The corresponding target object.</param>
		/// <returns>An instance of the relationship being built.</returns>
		public static Microsoft.VisualStudio.Modeling.ElementLink Connect(Microsoft.VisualStudio.Modeling.ModelElement source, Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target))
			{
				// Distinguish from the supported source molds and generate the link
	            if (source is State)
	            {
	                State stateSource = (State)source;
	                if (target is FinalState)
	                {
	                    FinalState finalStateTarget = (FinalState)target;
	                    Microsoft.VisualStudio.Modeling.ElementLink typedResult = new Transition(stateSource, finalStateTarget);
	                    if (Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(typedResult))
	                    {
	                        Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(typedResult);
	                    }
	                    return typedResult;
	                }
	                if (target is State)
	                {
	                    State stateTarget = (State)target;
	                    Microsoft.VisualStudio.Modeling.ElementLink typedResult = new Transition(stateSource, stateTarget);
	                    if (Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(typedResult))
	                    {
	                        Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(typedResult);
	                    }
	                    return typedResult;
	                }
	            }
	            if (source is InitialState)
	            {
	                InitialState initialStateSource = (InitialState)source;
	                if (target is FinalState)
	                {
	                    FinalState finalStateTarget = (FinalState)target;
	                    Microsoft.VisualStudio.Modeling.ElementLink typedResult = new Transition(initialStateSource, finalStateTarget);
	                    if (Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(typedResult))
	                    {
	                        Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(typedResult);
	                    }
	                    return typedResult;
	                }
	                if (target is State)
	                {
	                    State stateTarget = (State)target;
	                    Microsoft.VisualStudio.Modeling.ElementLink typedResult = new Transition(initialStateSource, stateTarget);
	                    if (Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(typedResult))
	                    {
	                        Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(typedResult);
	                    }
	                    return typedResult;
	                }
	            }
			}
			System.Diagnostics.Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new InvalidOperationException();
		}
		#endregion
	}
	#endregion
}
