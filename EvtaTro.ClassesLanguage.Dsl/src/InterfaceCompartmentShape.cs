namespace EvtaTro.ClassesLanguage
{
	#region InterfaceCompartmentShape class

	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("EvtaTro.ClassesLanguage.InterfaceCompartmentShape.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("c94f712f-cdd3-4285-95a0-45ed039789b0")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("EvtaTro.ClassesLanguage.InterfaceCompartmentShape.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class InterfaceCompartmentShape : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Static fields and constructor

		/// <summary>
		/// The DomainClass id for this shape class
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xc94f712f, 0xcdd3, 0x4285, 0x95, 0xa0, 0x45, 0xed, 0x3, 0x97, 0x89, 0xb0);

		#endregion

		#region Construction

		/// <summary>
		/// Create an element within a partition at a specific location
		/// </summary>
		/// <param name="partition">Partition where new shape is to be created</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public InterfaceCompartmentShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="store"></param>
		/// <param name="propertyAssignments"></param>
		public InterfaceCompartmentShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		#endregion

		#region Style set overrides

		/// <summary>
		/// Style set shared by all instances of this shape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// CreateStyleSet implementation to override one of the brushes.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if(classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion

		#region ShapeField overrides

		/// <summary>
		/// Shape fields shared by all instances of this shape class.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// ShapeFields implementation to add a ChevronButtonField when
		/// fields are created.  This information is used for HitTest and Anchoring.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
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

		#region Decorators overrides

		/// <summary>
		/// Decorators shared by all instances of this shape class.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Event raised when individual decorators are being initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Decorators override to return appropriate values.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if(decorators == null)
				{
					decorators = CreateDecorators();
					if(DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Retrieves a decorator by name.
		/// </summary>
		/// <param name="decoratorName">The name of the Decorator you are looking for.</param>
		/// <returns>Returns the decorator, or null if not found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindInterfaceCompartmentShapeDecorator(string decoratorName)
		{
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decoratorsList = decorators;
			return (decoratorsList != null) ? global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decoratorsList, decoratorName) : null;
		}

		/// <summary>
		/// OnInitialize override to ensure that host-sensitive decorators are properly hooked up.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region ShapeElement overrides

		/// <summary>
		/// DefaultSize override to return appropriate value.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5000000000000000, 0.40000000000000002);
			}
		}

		/// <summary>
		/// InitializeResources override to create StyleSet resources for this shape.
		/// </summary>
		/// <param name="classStyleSet">StyleSet to initialize</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			// Create brush objects
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings1.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(240)))), ((int)(((byte)(220)))));
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings1.Style = global::System.Drawing.FontStyle.Bold;
			fontSettings1.Size = 0.11111111463522911F;
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextBold8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings1);

		}

		/// <summary>
		/// Gets a value indicating whether the shape has a background gradient.
		/// </summary>
		/// <value><c>true</c> if the shape has a background gradient; otherwise, <c>false</c>.</value>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the gradient mode for the shape's background.
		/// </summary>
		/// <value>A LinearGradientMode value.</value>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// ShapeGeometry override to return appropriate geometry for this shape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}

		/// <summary>
		/// InitializeShapeFields override with code to create fields used by this shape.
		/// </summary>
		/// <param name="shapeFields">IList of ShapeField's for this shape.  Add shape fields to this list.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Create fields
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField chevronButtonField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapseDecorator");
			chevronButtonField1.DefaultSelectable = false;
			chevronButtonField1.DefaultFocusable = false;
			shapeFields.Add(chevronButtonField1);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameTextDecorator");
			textField1.DefaultText = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("InterfaceCompartmentShapeNameTextDecoratorDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			textField1.AnchoringBehavior.MinimumHeightInLines = 1.0000000000000000;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1.0000000000000000;
			textField1.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			textField1.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextBold8");
			shapeFields.Add(textField1);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("InterfaceTextDecorator");
			textField2.DefaultText = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("InterfaceCompartmentShapeInterfaceTextDecoratorDefaultText");
			textField2.DefaultFocusable = true;
			textField2.DefaultAutoSize = true;
			textField2.AnchoringBehavior.MinimumHeightInLines = 1.0000000000000000;
			textField2.AnchoringBehavior.MinimumWidthInCharacters = 1.0000000000000000;
			textField2.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(textField2);

			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("InterfaceIconDecorator");
			imageField1.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetObject("InterfaceCompartmentShapeInterfaceIconDecoratorDefaultImage"));
			shapeFields.Add(imageField1);
		}

		/// <summary>
		/// InitializeDecorators override with code to create decorators used by this shape.
		/// </summary>
		/// <param name="shapeFields">IList of ShapeField's (as created by InitializeShapeFields) for this shape.</param>
		/// <param name="decorators">IList of Decorator's for this shape.  Add shape fields to this list.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{	
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField0 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExpandCollapseDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, ((global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)(shapeField0)), global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField1 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameTextDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.17000000000000001, 0.0000000000000000));
			decorators.Add(decorator1);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField2 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "InterfaceTextDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField2, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.17000000000000001, 0.14999999999999999));
			decorators.Add(decorator2);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField3 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "InterfaceIconDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator3 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField3, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator3);
		}

		/// <summary>
		/// Standard BoundsFixup override with code to configure shape decorators after they have been resized.
		/// </summary>
		/// <param name="fixupState">Fixup state indicating the current stage we are in.</param>
		/// <param name="iteration">Iteration count within this fixup state.</param>
		/// <param name="createdDuringViewFixup">true if shape has just been added to a diagram.</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// Do standard fixup
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			if (iteration == 0)
			{
				// Set host dependent decorator positioning
				// This must be done at this point (but need only be done on one fixup iteration), after the shape has been
				// resized by the builtin fixup, but before the decorators are actually laid out.

				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion

		#region CompartmentShape overrides

		/// <summary>
		/// Gets a value indicating whether this instance has a single compartment that shows a name area.
		/// </summary>
		/// <value><c>true</c> if this instance has a single compartment that shows a name area; otherwise, <c>false</c>.</value>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region CompartmentShape ICompartment implementation		

		/// <summary>
		/// Compartment descriptions shared by all instances of this shape class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;

		/// <summary>
		/// Compartment mappings per represented element type, shared by all instances of this shape class.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;
	
		/// <summary>
		/// Returns the compartment descriptions to use.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseCompartments = base.GetCompartmentDescriptions();
				int baseCompartmentCount = 0;
				if (baseCompartments != null)
				{
					baseCompartmentCount = baseCompartments.Length;
				}
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[3 + baseCompartmentCount];
				if (baseCompartments != null)
				{
					baseCompartments.CopyTo(compartmentDescriptions, 0);
				}
				string title = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("InterfaceCompartmentShapeMethodsCompartmentTitle");
				compartmentDescriptions[baseCompartmentCount] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("MethodsCompartment", title , global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(240))))), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				title = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("InterfaceCompartmentShapePropertiesCompartmentTitle");
				compartmentDescriptions[baseCompartmentCount + 1] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("PropertiesCompartment", title , global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(240))))), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				title = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("InterfaceCompartmentShapeEventsCompartmentTitle");
				compartmentDescriptions[baseCompartmentCount + 2] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("EventsCompartment", title , global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(240))))), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
			}
			return compartmentDescriptions;
		}

		/// <summary>
		/// Returns the compartment mappings to use.
		/// </summary>
		/// <param name="melType">Type of the represented model element.</param>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			if (melType == null)
			{
				throw new global::System.ArgumentNullException("melType");
			}
			if (compartmentMappings == null)
			{
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(Interface));
				int baseMappingsLength = 0;
				if (baseMappings != null)
				{
					baseMappingsLength = baseMappings.Length;
				}
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] localCompartmentMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[3 + baseMappingsLength];
				if (baseMappings != null)
				{
					baseMappings.CopyTo(localCompartmentMappings, 0);
				}
				localCompartmentMappings[baseMappingsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("EventsCompartment", global::EvtaTro.ClassesLanguage.Event.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Event.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromInterfaceForEventsCompartment));
				localCompartmentMappings[baseMappingsLength + 1] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("MethodsCompartment", global::EvtaTro.ClassesLanguage.Method.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Method.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromInterfaceForMethodsCompartment));
				localCompartmentMappings[baseMappingsLength + 2] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("PropertiesCompartment", global::EvtaTro.ClassesLanguage.Property.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Property.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromInterfaceForPropertiesCompartment));
				compartmentMappings.Add(typeof(global::EvtaTro.ClassesLanguage.Interface), localCompartmentMappings);
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] returnCompartmentMapping;
			if (compartmentMappings.TryGetValue(melType, out returnCompartmentMapping))
			{
				return returnCompartmentMapping;
			}
			else
			{
				// Walk up the type hierarchy, looking for base classes
				global::System.Type melBaseType = null;
				foreach (global::System.Type keyType in compartmentMappings.Keys)
				{
					// If the key type represents a base of melType,
					// and it's the most derived of such base types we've seen so far,
					// remember it.
					if (keyType.IsAssignableFrom(melType) &&
					        (melBaseType == null || melBaseType.IsAssignableFrom(keyType)))
					{
						melBaseType = keyType;
					}
				}
				if (melBaseType != null)
				{
					return compartmentMappings[melBaseType];
				}
			}

			// No mapping for this model element.
			return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
		}

		/// <summary>
		/// Gets the list of elements to display in a compartment of ElementListCompartment shapes.
		/// </summary>
		/// <returns>A list of model elements; empty list to show no elements in the compartment.</returns>
		/// <param name="element">The model element that represents the shape containing the list of strings.</param>
		/// <remarks>An empty list may indicate that the compartment is not applicable to shapes representing the same type of element, or that the compartment should always be displayed but have no items.</remarks>
		internal static global::System.Collections.IList GetElementsFromInterfaceForEventsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			Interface interfaceModelElement = ((global::EvtaTro.ClassesLanguage.Interface)(element));
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event> eventsCompartmentItems = interfaceModelElement.Events;
			return eventsCompartmentItems;
		}

		/// <summary>
		/// Gets the list of elements to display in a compartment of ElementListCompartment shapes.
		/// </summary>
		/// <returns>A list of model elements; empty list to show no elements in the compartment.</returns>
		/// <param name="element">The model element that represents the shape containing the list of strings.</param>
		/// <remarks>An empty list may indicate that the compartment is not applicable to shapes representing the same type of element, or that the compartment should always be displayed but have no items.</remarks>
		internal static global::System.Collections.IList GetElementsFromInterfaceForMethodsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			Interface interfaceModelElement = ((global::EvtaTro.ClassesLanguage.Interface)(element));
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method> methodsCompartmentItems = interfaceModelElement.Methods;
			return methodsCompartmentItems;
		}

		/// <summary>
		/// Gets the list of elements to display in a compartment of ElementListCompartment shapes.
		/// </summary>
		/// <returns>A list of model elements; empty list to show no elements in the compartment.</returns>
		/// <param name="element">The model element that represents the shape containing the list of strings.</param>
		/// <remarks>An empty list may indicate that the compartment is not applicable to shapes representing the same type of element, or that the compartment should always be displayed but have no items.</remarks>
		internal static global::System.Collections.IList GetElementsFromInterfaceForPropertiesCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			Interface interfaceModelElement = ((global::EvtaTro.ClassesLanguage.Interface)(element));
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property> propertiesCompartmentItems = interfaceModelElement.Properties;
			return propertiesCompartmentItems;
		}

		#endregion
	}
	#endregion
}
