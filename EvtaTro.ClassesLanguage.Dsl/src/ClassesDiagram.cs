/*
 * Defines the class diagram surface: which shape each model element gets, how connectors find
 * their two end shapes, how decorators bind to model properties, and which toolbox items apply.
 * When an element is added, ShouldAddShapeForElement accepts it and CreateChildShape picks a
 * compartment shape or an inheritance connector. OnChildConfiguring then connects each connector
 * to the node shapes, on this diagram, of the two elements it links. The decorator maps hook each
 * shape class's DecoratorsInitialized event to show the element's name and to switch between two
 * icons by HasAutomatBehavior. Shape fields and the style set are cached in static fields shared
 * by every instance, while store event subscriptions and the inheritance connect action belong to
 * each instance and are released in Dispose.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

#endregion

namespace EvtaTro.ClassesLanguage
{
    /// <summary>
    ///  Diagram Class.
    /// </summary>
    [CLSCompliant(true)]
    [DomainObjectId("89a3c296-25a0-4f9e-88c2-424648f251fb")]
    [DescriptionResource("EvtaTro.ClassesLanguage.ClassesDiagram.Description", typeof(ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
    [DisplayNameResource("EvtaTro.ClassesLanguage.ClassesDiagram.DisplayName", typeof(ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
    public class ClassesDiagram : Diagram
    {
        #region Constructor, domain properties
        /// <summary>
        /// ClassesDiagram domain class Id.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0x89a3c296, 0x25a0, 0x4f9e, 0x88, 0xc2, 0x42, 0x46, 0x48, 0xf2, 0x51, 0xfb);

        /// <summary>
        /// ClassesDiagram Constructor 
        /// </summary>
        /// <param name="partition">Partition where ClassesDiagram is to be created.<param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be
		/// used during instance creation. This can be used to initialize properties that
		/// have a non-default setting on creation. Unless they are marked as read-only,
		/// attributes with a default value are automatically assigned that value when they
		/// are created, and do not need to be initialized in this list.</param>
        public ClassesDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
        
		/// <summary>
		/// ClassesDiagram Constructor 
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be
		/// used during instance creation. This can be used to initialize properties that
		/// have a non-default setting on creation. Unless they are marked as read-only,
		/// attributes with a default value are automatically assigned that value when they
		/// are created, and do not need to be initialized in this list.</param>
        public ClassesDiagram(Store store, params PropertyAssignment[] propertyAssignments)
   			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
        {
        }
        #endregion
        #region Utility methods

        /// <summary>
        /// Returns pairs of domain property types and corresponding display properties for given
        /// presentation layer instance.
        /// </summary>
        /// <param name="shapeFields">The container to populate with shape fields.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
        	// The base fields are set up first. The static decorator-map handlers are then added
        	// to each shape class's static event, so they run for every shape of that class when
        	// its decorators are built.
        	base.InitializeShapeFields(shapeFields);

            InterfaceCompartmentShape.DecoratorsInitialized += new EventHandler(InterfaceCompartmentShapeDecoratorMap.OnDecoratorsInitialized);
            ClassCompartmentShape.DecoratorsInitialized += new EventHandler(ClassCompartmentShapeDecoratorMap.OnDecoratorsInitialized);
            DelegateCompartmentShape.DecoratorsInitialized += new EventHandler(DelegateCompartmentShapeDecoratorMap.OnDecoratorsInitialized);
        }

        /// <summary>
        /// Shape fields shared by all instances of this diagram.
        /// </summary>
        private static IList<ShapeField> shapeFields;

        /// <summary>
        /// Gets the shape fields of this diagram, creating them on first use.
        /// </summary>
        public override IList<ShapeField> ShapeFields
        {
            get
            {
                // Built on first read and then shared by all ClassesDiagram instances, because the
                // field is static.
                if (shapeFields == null)
                {
                    shapeFields = base.CreateShapeFields();
                }
                return shapeFields;
            }
        }
        #endregion

		#region Static Helper Class

        /// <summary>
        /// Provides a mapping to the decorators on the InterfaceCompartmentShape class.
        /// </summary>
        internal static class InterfaceCompartmentShapeDecoratorMap
        {
            /// <summary>
            /// Called when the decorators are initialized to associate the display of the decorators to the domain model.
            /// </summary>
            public static void OnDecoratorsInitialized(object sender, EventArgs e)
            {
                // The sender is the shape whose decorators were just created; the cast gives
                // access to that shape's decorators and its store.
                Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
                #region NameTextDecorator
                AssociatedPropertyInfo nameTextDecoratorValueInfo = new AssociatedPropertyInfo(Type.NameDomainPropertyId);

                // FindDecorator looks the decorator up by name, so this string must match the
                // decorator's name on the shape. The decorator's text then follows the Type.Name
                // property of the shape's element.
                ShapeElement.FindDecorator(shape.Decorators, "NameTextDecorator").AssociateValueWith(shape.Store, nameTextDecoratorValueInfo);

                #endregion
            }
        }

        /// <summary>
        /// Provides a mapping to the decorators on the ClassCompartmentShape class.
        /// </summary>
        internal static class ClassCompartmentShapeDecoratorMap
        {
            /// <summary>
            /// Called when the decorators are initialized to associate the display of the decorators to the domain model.
            /// </summary>
            public static void OnDecoratorsInitialized(object sender, EventArgs e)
            {
                Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
                #region NameTextDecorator
                AssociatedPropertyInfo nameTextDecoratorValueInfo = new AssociatedPropertyInfo(Type.NameDomainPropertyId);

                ShapeElement.FindDecorator(shape.Decorators, "NameTextDecorator").AssociateValueWith(shape.Store, nameTextDecoratorValueInfo);

                #endregion
                #region AutomataIconDecorator
                AssociatedPropertyInfo automataIconDecoratorVisibilityInfo = new AssociatedPropertyInfo(Class.HasAutomatBehaviorDomainPropertyId);
                // The filter compares against the property's text form, so this icon is visible
                // only while HasAutomatBehavior is true.
                automataIconDecoratorVisibilityInfo.FilteringValues.Add("True");

                ShapeElement.FindDecorator(shape.Decorators, "AutomataIconDecorator").AssociateVisibilityWith(shape.Store, automataIconDecoratorVisibilityInfo);

                #endregion
                #region ClassIconDecorator
                AssociatedPropertyInfo classIconDecoratorVisibilityInfo = new AssociatedPropertyInfo(Class.HasAutomatBehaviorDomainPropertyId);
                // This uses the opposite filter value, so each class shows exactly one of the two
                // icons: the automata icon when the property is true, the class icon when it is
                // false.
                classIconDecoratorVisibilityInfo.FilteringValues.Add("False");

                ShapeElement.FindDecorator(shape.Decorators, "ClassIconDecorator").AssociateVisibilityWith(shape.Store, classIconDecoratorVisibilityInfo);

                #endregion
            }
        }
			
        /// <summary>
        /// Provides a mapping to the decorators on the DelegateCompartmentShape class.
        /// </summary>
        internal static class DelegateCompartmentShapeDecoratorMap
        {
            /// <summary>
            /// Called when the decorators are initialized to associate the display of the decorators to the domain model.
            /// </summary>
            public static void OnDecoratorsInitialized(object sender, EventArgs e)
            {
                // Same name binding as on interface shapes; delegate shapes have no icon switch.
                Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
                #region NameTextDecorator
                AssociatedPropertyInfo nameTextDecoratorValueInfo = new AssociatedPropertyInfo(Type.NameDomainPropertyId);

                ShapeElement.FindDecorator(shape.Decorators, "NameTextDecorator").AssociateValueWith(shape.Store, nameTextDecoratorValueInfo);

                #endregion
            }
        }
        #endregion

        #region Style Set Overrides

        /// <summary>
        /// Gets the style set resource for the Class class.
        /// </summary>
        protected override StyleSet ClassStyleSet
		{			
			[System.Diagnostics.DebuggerStepThrough]
			get
			{		
				// Built once and shared by every diagram instance through the static field below.
				if (classStyleSet == null)
				{
					
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		private static StyleSet classStyleSet;    

        #endregion

        #region Compartment item update support
        /// <summary>
        /// Prevents the same five handlers from being added twice, and tells
        /// UnsubscribeCompartmentItemsEvents whether there is anything to remove.
        /// </summary>
        private bool subscribedCompartmentItemsEvents;
        /// <summary>
        /// Subscribe events that cause compartment items to be
        /// rebinned and resized. Called after the diagram has been loaded and
        /// after all compartment mappings have been established.
        /// </summary>
        public void SubscribeCompartmentItemsEvents()
        {
            // Skipped when already subscribed or when the diagram has no store; in the second case
            // the flag stays false, so a later call can still subscribe.
            if (!subscribedCompartmentItemsEvents && Store != null)
            {
                subscribedCompartmentItemsEvents = true;
                // Watches five store-wide events: element adds, deletes, property changes, role
                // player changes and role player order changes. Each is forwarded to the matching
                // compartment item rule.
                Store.EventManagerDirectory.ElementAdded.Add(new EventHandler<ElementAddedEventArgs>(CompartmentItemAdded));
                Store.EventManagerDirectory.ElementDeleted.Add(new EventHandler<ElementDeletedEventArgs>(CompartmentItemDeleted));
                Store.EventManagerDirectory.ElementPropertyChanged.Add(new EventHandler<ElementPropertyChangedEventArgs>(CompartmentItemPropertyChanged));
                Store.EventManagerDirectory.RolePlayerChanged.Add(new EventHandler<RolePlayerChangedEventArgs>(CompartmentItemRolePlayerChanged));
                Store.EventManagerDirectory.RolePlayerOrderChanged.Add(new EventHandler<RolePlayerOrderChangedEventArgs>(CompartmentItemRolePlayerOrderChanged));
            }
        }
        /// <summary>
        /// Unsubscribe compartment item update events. Called by Dispose().
        /// </summary>
        public void UnsubscribeCompartmentItemsEvents()
        {
            if (subscribedCompartmentItemsEvents)
            {
                // Removal passes new delegate instances; a delegate over the same method and the
                // same instance compares equal to the one that was added.
                Store.EventManagerDirectory.ElementAdded.Remove(new EventHandler<ElementAddedEventArgs>(CompartmentItemAdded));
                Store.EventManagerDirectory.ElementDeleted.Remove(new EventHandler<ElementDeletedEventArgs>(CompartmentItemDeleted));
                Store.EventManagerDirectory.ElementPropertyChanged.Remove(new EventHandler<ElementPropertyChangedEventArgs>(CompartmentItemPropertyChanged));
                Store.EventManagerDirectory.RolePlayerChanged.Remove(new EventHandler<RolePlayerChangedEventArgs>(CompartmentItemRolePlayerChanged));
                Store.EventManagerDirectory.RolePlayerOrderChanged.Remove(new EventHandler<RolePlayerOrderChangedEventArgs>(CompartmentItemRolePlayerOrderChanged));
                // Cleared last, so a second call, for example from a repeated Dispose, does
                // nothing.
                subscribedCompartmentItemsEvents = false;
            }
        }
        // CompartmentItemAdded
        private void CompartmentItemAdded(object sender, ElementAddedEventArgs e)
        {
            // Like the four handlers below, this passes the event args straight to a static
            // compartment rule method with true as the second argument.
            CompartmentItemAddRule.ElementAdded(e, true);
        }
        // CompartmentItemDeleted
        private void CompartmentItemDeleted(object sender, ElementDeletedEventArgs e)
        {
            CompartmentItemDeleteRule.ElementDeleted(e, true);
        }
        // CompartmentItemPropertyChanged
        private void CompartmentItemPropertyChanged(object sender, ElementPropertyChangedEventArgs e)
        {
            CompartmentItemChangeRule.ElementPropertyChanged(e, true);
        }
        // CompartmentItemRolePlayerChanged
        private void CompartmentItemRolePlayerChanged(object sender, RolePlayerChangedEventArgs e)
        {
            CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e, true);
        }
        // CompartmentItemRolePlayerOrderChanged
        private void CompartmentItemRolePlayerOrderChanged(object sender, RolePlayerOrderChangedEventArgs e)
        {
            CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e, true);
        }
        #endregion
        #region Rule helper methods
        /// <summary>
        /// Gets called each time a new element is added to the store before the diagram view fixup code
        /// is executed to determine if a element of the given type needs to be represented on this diagram (has an associated shape).
        /// </summary>
        /// <param name="element">Element used to create model element and shape.</param>
        /// <returns>true if a shape needs to be created for this element on this diagram</returns>
        protected override bool ShouldAddShapeForElement(ModelElement element)
        {
            // Every added element is accepted here; CreateChildShape then decides which shape it
            // gets and falls back to the base diagram for other types.
            return true;
        }

        /// <summary>
        /// Called after a link shape has been created for a newly created connecting link on this diagram.
        /// The method is overridden to connect the link shape to its respective source and target
        /// shapes. The link will be automatically connected if the method is not overridden.
        /// </summary>
        /// <param name="child">Child shape.</param>
        /// <param name="createdDuringViewFixup">true if this method was called while creating the diagram view. In this case,
        /// no transaction context is available. Any changes to the underlying model must be thrown away when this occurs, since they
        /// will be recreated every time the view is opened.</param>
        protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
        {
            // Insert child connecting the shapes for the connector.
            BinaryLinkShape link = child as BinaryLinkShape;

            // Only binary link shapes are connected here; node shapes and other children go
            // through the base behaviour unchanged.
            if (link == null)
            {
                base.OnChildConfiguring(child, createdDuringViewFixup);
                return;
            }

            NodeShape sourceShape;
            NodeShape targetShape;
            GetSourceAndTargetForConnector(link, out sourceShape, out targetShape);

            // In debug builds, execution stops here when either end shape was not found on this
            // diagram.
            System.Diagnostics.Debug.Assert(sourceShape != null && targetShape != null, "Unable to find source and target shapes for connector.");

            // Attaches the link shape between the two node shapes, with the source end first.
            link.Connect(sourceShape, targetShape);
        }

        // Find the source and target for connector
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
        {
            // Both outputs start as null, so the ends always come from GetEndShapesForConnector:
            // entry 0 of its result becomes the source and entry 1 the target.
            sourceShape = null;
            targetShape = null;

			NodeShape[] endShapes;
			if (sourceShape == null || targetShape == null)
			{
				endShapes = GetEndShapesForConnector(connector);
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

		// Oops, the link model element is not connected to a domain class.  Just try to infer it from presence.
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
        {
            // The connector's model element must be an element link; any other model element
            // leaves both ends null.
            ElementLink elementLink = connector.ModelElement as ElementLink;
            NodeShape nodeShape1 = null;
            NodeShape nodeShape2 = null;
            if (elementLink != null)
            {
                ReadOnlyCollection<ModelElement> endElements = elementLink.LinkedElements;
                // Only links with exactly two linked elements are resolved; for any other count
                // both entries stay null.
                if (endElements.Count == 2)
                {
                    // Dig out the first NodeShape on this diagram
                    Diagram thisDiagram = Diagram;
                    // An element can have shapes on several diagrams, so the first NodeShape that
                    // belongs to this diagram is taken. For example, if element 0 has a shape on
                    // another diagram listed before one here, the loop skips the first and stops
                    // at the second.
                    foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(endElements[0]))
                    {
                        NodeShape nodeShape = presentationElement as NodeShape;
                        if (nodeShape != null && nodeShape.Diagram == thisDiagram)
                        {
                            nodeShape1 = nodeShape;
                            break;
                        }
                    }
                    // Dig out the second NodeShape on this diagram
                    foreach (PresentationElement presentationElement in PresentationViewsSubject.GetPresentation(endElements[1]))
                    {
                        // Same search for the second linked element, which becomes the target end.
                        NodeShape nodeShape = presentationElement as NodeShape;
                        if (nodeShape != null && nodeShape.Diagram == thisDiagram)
                        {
                            nodeShape2 = nodeShape;
                            break;
                        }
                    }
                }
            }
            // Index 0 is the source end and index 1 the target end; either entry is null when that
            // element has no node shape on this diagram.
            return new NodeShape[2] { nodeShape1, nodeShape2 };
		}
        /// <summary>
        /// Creates a new child shape for a newly added child element and attaches the new shape and element together.
        /// This method is the first step of fixing up a newly added child element. This is the logical way to create
        /// a new child shape. When the child element is added to the store the fixup code will check
        /// to see if a shape has been created otherwise this method will get called.
        /// </summary>
        /// <param name="element">Model element for which to create a shape</param>
        /// <returns>ShapeElement that is the child of the current shape.</returns>
        protected override ShapeElement CreateChildShape(ModelElement element)
        {
            // Create specific Class Shape if the element is a child element.
            if (element is Interface)
            {
                // The type tests run in order Interface, Class, Delegate, Inherited, and the first
                // match decides the shape.
                InterfaceCompartmentShape shape =
                    new InterfaceCompartmentShape(Partition);

				// New compartment shapes start at their shape class's default size.
				if (shape != null) shape.Size = shape.DefaultSize;
                return shape;
            }

            if (element is Class)
            {
                ClassCompartmentShape shape =
                    new ClassCompartmentShape(Partition);

				if (shape != null) shape.Size = shape.DefaultSize;
                return shape;
            }

            if (element is Delegate)
            {
                DelegateCompartmentShape shape =
                    new DelegateCompartmentShape(Partition);

				if (shape != null) shape.Size = shape.DefaultSize;
                return shape;
            }
            // Inherited elements get a connector instead of a node shape; the connector is left
            // unsized and is attached to its ends later in OnChildConfiguring.
            if (element is Inherited)
            {
                return new InheritanceConnector(Partition);
            }

            // Any other element type gets whatever shape the base diagram creates.
            return base.CreateChildShape(element);
        }
        #endregion
        #region Toolbox filtering

        /// <summary>
        /// Array of toolbox filter attributes for the selected toolbox item used by the UI code to determine which tools are appropriate for a given element.
        /// </summary>
        private static ToolboxItemFilterAttribute[] toolboxFilters = new ToolboxItemFilterAttribute[] { 
                new ToolboxItemFilterAttribute("ClassesLanguage.1.0", ToolboxItemFilterType.Require) };

        /// <summary>
        /// Gets the collection of toolbox filter attributes assocated with is element.
        /// </summary>
        public override ICollection TargetToolboxItemFilterAttributes
        {
            // Returns the same static array to every caller. Its Require filter uses the same
            // literal as ClassesLanguageToolboxHelperBase.ToolboxFilterString, which matches the
            // filter all four toolbox items require.
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return toolboxFilters;
            }
        }
        #endregion
		#region Partial class extensions

		/// <summary>
		/// Shapes may or may not need to be auto-positioned as they are added to diagrams for some DSLs. 
		/// Override this method to return false if that is not desirable for your DSL.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			// Returning true lets the diagram choose a position for each new child shape.
			get { return true; }
		}

		/// <summary>
		/// Contains the toolbox item used to implement the inheritance mouse event
		/// </summary>
		private InheritanceToolConnectAction inheritanceToolConnectAction = null;

		/// <summary>
		/// Activates the inheritance connect action while the inheritance tool is selected.
		/// </summary>
		/// <param name="pointArgs">Diagram point event information</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			// A null argument is rejected before any view state changes.
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");

			// With no active view there is nothing to set, so the call does nothing.
			DiagramView view = ActiveDiagramView;
			if (view != null)
			{
				DiagramClientView clientView = pointArgs.DiagramClientView;
				// Stays null unless the inheritance tool is selected, so choosing another tool, or
				// none, clears any active mouse action.
				MouseAction activeAction = null;

				// Handle the inheritance tool here.
				if (view.SelectedToolboxItemSupportsFilterString("InheritanceTool.1.0"))
				{
					// The connect action is created once per diagram and then reused. Its
					// deactivation handler is hooked only at creation, so it is added only once.
					if (inheritanceToolConnectAction == null)
					{
						inheritanceToolConnectAction = new InheritanceToolConnectAction(this);
						inheritanceToolConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					activeAction = inheritanceToolConnectAction;
				}

				// Assigned only when it differs, so re-entering the view with the same tool keeps
				// the running action.
				if (clientView.ActiveMouseAction != activeAction)
				{
					clientView.ActiveMouseAction = activeAction;
				}
			}
		}

		/// <summary>
		/// Remove the reference to the ToolboxItem when it is used.
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			DiagramView view = ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				// Tells the toolbox its selected item has been used once the inheritance connect
				// action ends.
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Clean up any resources owned by the diagram.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes the base Dispose run even when releasing the connect action
			// or the store subscriptions throws.
			try
			{
				// add call to dispose member variables
				if (disposing)
				{
					// The connect action exists only if the inheritance tool was selected over
					// this diagram. It is disposed and then cleared, so the field never points at
					// a disposed action.
					if (inheritanceToolConnectAction != null)
					{
						inheritanceToolConnectAction.Dispose();
						inheritanceToolConnectAction = null;
					}
					// Removes the store handlers added by SubscribeCompartmentItemsEvents; does
					// nothing if they were never added.
					UnsubscribeCompartmentItemsEvents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

    }
}
