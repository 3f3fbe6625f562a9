/*
 * Defines the diagram shape for Class elements: a rounded, gradient-filled compartment shape with
 * an expand/collapse chevron, two text fields, two icons and four member lists. The style set,
 * shape fields, decorators, compartment descriptions and compartment mappings are all static and
 * built lazily on first access, so every instance shares them. The base factories fill those lists
 * through the InitializeResources, InitializeShapeFields and InitializeDecorators overrides. Shape
 * fields are created first and then looked up by name when decorators are built, and compartment
 * descriptions and mappings are joined by compartment name, so those string names must stay in
 * step.
 */
#pragma warning disable 1591

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// There are no comments for ClassCompartmentShape in the schema.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.ClassCompartmentShape.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("b0d6301a-06a6-41e6-a0b5-2132c3296c2a")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.ClassCompartmentShape.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class ClassCompartmentShape : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Domain class Id

		/// <summary>
		/// ClassCompartmentShape domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xb0d6301a, 0x06a6, 0x41e6, 0xa0, 0xb5, 0x21, 0x32, 0xc3, 0x29, 0x6c, 0x2a);
		#endregion
		#region Customize fields

		/// <summary>
		/// Per-class style set for this shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Per-class ShapeFields for this shape.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Per-class Decorators for this shape.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.ClassStyleSet.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Reads the shared static once into a local so the null check and the return see
				// the same reference.
				global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = ClassCompartmentShape.classStyleSet;
				if (classStyleSet == null)
				{
					// CreateClassStyleSet builds a fresh set, and the framework fills it through
					// the InitializeResources override further down.
					classStyleSet = CreateClassStyleSet();
					// Cached in the static field, so only the first access builds it and later
					// instances of this shape reuse the same style set.
					ClassCompartmentShape.classStyleSet = classStyleSet;
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.ShapeFields.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Same lazy pattern as ClassStyleSet: the list is built once and then shared by
				// every instance.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> fields = shapeFields;
				if (fields == null)
				{
					// The base factory fills the new list through the InitializeShapeFields
					// override below, which adds five fields.
					fields = base.CreateShapeFields();
					shapeFields = fields;
				}
				return fields;
			}
		}

		/// <summary>
		/// DecoratorsInitialized event.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.Decorators
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The null test means the list is built, and the event raised, at most once per
				// static lifetime rather than once per shape.
				if (decorators == null)
				{
					// The decorators are built from the shape fields by name, so this relies on
					// the field list from InitializeShapeFields containing matching names.
					decorators = base.CreateDecorators();
					
					// Copying the delegate to a local keeps the invocation valid even if a
					// subscriber detaches between the check and the call.
					global::System.EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						// The sender is whichever instance first touched Decorators, even though
						// the resulting list belongs to all instances.
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		#endregion
		#region Utility methods

		/// <summary>
		/// Find the Decorator with the specified name in the given Decorator collection.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindClassCompartmentShapeDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, so even a valid name such as
			// "NameTextDecorator" finds nothing before the first shape is initialized.
			if (decorators == null) return null; // shortcut to avoid instantiating array
			// Searches the shared list by decorator name, for example "ClassTextDecorator" or
			// "ExpandCollapseDecorator".
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
		#region ClassCompartmentShape general functions

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.OnInitialize().
		/// </summary>
		public override void OnInitialize()
		{
			// Base initialization runs first so the shape is fully set up before decorators are
			// bound to it.
			base.OnInitialize();
			
			// Reading Decorators here forces the lazy list to be created if this is the first
			// shape.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				// Only decorators that report RequiresHost are bound to this shape; the others
				// need no per-instance configuration.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		#region ClassCompartmentShape: shape size

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.DefaultSize
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Initial width 1.5 and height 0.4 in diagram units; the shape is wider than tall
				// to fit the name and class text side by side with the icons.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5d, 0.4d);
			}
		}
		#endregion
		#region ClassCompartmentShape: shape styles

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.InitializeResources
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base defaults are applied first so the two overrides below replace them instead
			// of being overwritten.
			base.InitializeResources(classStyleSet);
			
			// Set the shape background color
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings shapeBrushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// Alpha 255 makes the background fully opaque; the RGB parts are given in hex.
			shapeBrushSettings.Color = global::System.Drawing.Color.FromArgb(255, 0xD6, 0xDE, 0xF0);
			// Overriding the ShapeBackground brush in the per-class style set changes the fill of
			// every ClassCompartmentShape.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, shapeBrushSettings);
			
			// Use bold text
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings shapeFontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			shapeFontSettings.Style = global::System.Drawing.FontStyle.Bold;
			// Font size is set in inches, so 8.0f/72.0f turns 8 points into about 0.111 inch.
			shapeFontSettings.Size = 8.0f/72.0f;
			// Registers the bold font under the id "ShapeTextBold8", based on ShapeText; the name
			// text field refers to this same id, so both strings must match.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, shapeFontSettings);
		}
		
		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.HasBackgroundGradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// Enables a gradient fill; its direction comes from BackgroundGradientMode.
				return true;
			}
		}
		
		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.BackgroundGradientMode
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// Horizontal mode runs the gradient from left to right across the shape.
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.ShapeGeometry.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				// The outline is drawn as a rounded rectangle instead of a plain one.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion
		#region ClassCompartmentShape: shape fields

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.InitializeShapeFields
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// The base fields are added first, so the five fields below follow them in the list.
			base.InitializeShapeFields(shapeFields);
			
			// Initialize the expand/collapse toggle shape field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField toggleButtonField = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapseDecorator");
			// Not selectable or focusable, so clicking the chevron toggles the shape without
			// making the button itself the selection.
			toggleButtonField.DefaultSelectable = false;
			toggleButtonField.DefaultFocusable = false;
			// The name "ExpandCollapseDecorator" is the key InitializeDecorators uses to find this
			// field again.
			shapeFields.Add(toggleButtonField);

			// Initialize name text field
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameTextDecorator");
			// Default text comes from the domain model resources instead of being hard-coded.
			nameTextField.DefaultText = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapeNameTextDecoratorDefaultText");
			nameTextField.DefaultFocusable = true;
			// Auto-size lets the field grow with its text, while the anchoring minimums below keep
			// it at least one line high and one character wide.
			nameTextField.DefaultAutoSize = true;
			nameTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility clients.
			nameTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Uses the bold 8-point font registered in InitializeResources; without that
			// registration this id would not resolve in the style set.
			nameTextField.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold8");
			shapeFields.Add(nameTextField);

			// Initialize class text field
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField classTextField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ClassTextDecorator");
			// Also read from resources, under its own key.
			classTextField.DefaultText = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapeClassTextDecoratorDefaultText");
			classTextField.DefaultFocusable = true;
			classTextField.DefaultAutoSize = true;
			classTextField.AnchoringBehavior.MinimumHeightInLines = 1;
			classTextField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// No DefaultFontId is set here, so the class text uses the default shape text font
			// rather than the bold one.
			classTextField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(classTextField);

			// Initialize automata icon field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("AutomataIconDecorator");
			// The resource is fetched as an object and passed through ImageHelper.GetImage to
			// become the field's default image.
			imageField1.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetObject("ClassCompartmentShapeAutomataIconDecoratorDefaultImage"));
			shapeFields.Add(imageField1);

			// Initialize class icon field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("ClassIconDecorator");
			// Same loading path as the other icon, but with a different resource key.
			imageField2.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetObject("ClassCompartmentShapeClassIconDecoratorDefaultImage"));
			shapeFields.Add(imageField2);
		}
		#endregion
		#region ClassCompartmentShape: decorators

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.InitializeDecorators
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// The base decorators are added first, ahead of the five below.
			base.InitializeDecorators(shapeFields, decorators);
			
			// Add expanded/collapse toggle control
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField toggleButtonField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExpandCollapseDecorator");
			// Anchored at the inner top-right corner with no offset. The store is passed to this
			// decorator, while the others receive only their field.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator toggleButtonDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, (global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)toggleButtonField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(toggleButtonDecorator);

			// Add name text control
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameTextField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameTextDecorator");
			// Centred, then moved 0.17 along x, so the name leaves room for the icons on the left.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameTextDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.17, 0.0d));
			decorators.Add(nameTextDecorator);

			// Add class text control
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField classTextField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ClassTextDecorator");
			// Same x offset as the name text plus 0.15 along y, so the class text sits as a second
			// line under the name.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator classTextDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(classTextField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.17, 0.15));
			decorators.Add(classTextDecorator);

			// Add automata icon control
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField imageField1 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "AutomataIconDecorator");
			// Centred with no offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator imageDecorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(imageField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(imageDecorator1);

			// Add class icon control
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField imageField2 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ClassIconDecorator");
			// Uses the same position and zero offset as the automata icon, so both icon decorators
			// share one spot on the shape.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator imageDecorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(imageField2, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(imageDecorator2);
		}
		#endregion
		#region ClassCompartmentShape: bounds fixup

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.OnBoundsFixup
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// The base fixup runs on every iteration; only the extra host handling below is
			// limited.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned only on iteration 0, so the work happens once per fixup
			// pass and not on each later iteration.
			if (iteration == 0)
			{
				// Correct host related shape positions
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Each host-requiring decorator moves the host shape it returns for this
						// instance.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		#region ClassCompartmentShape: CompartmentShape implementation

		/// <summary>
		/// Per-class compartment descriptions for this shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;

		/// <summary>
		/// Per-class compartment mappings for this shape, keyed by element type.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape.IsSingleCompartmentHeaderVisible.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// Shows the compartment header even when only one compartment is present.
				return true;
			}
		}
		
		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape.GetCompartmentDescriptions.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Built once and shared; later calls return the same array.
			if (compartmentDescriptions == null)
			{
				// Any base compartments are kept at the front, so the four added here follow them.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseResults = base.GetCompartmentDescriptions();
				int baseResultsLength = 0;
				if (baseResults != null)
				{
					baseResultsLength = baseResults.Length;
				}
				// Sized for four entries plus the base ones; with no base results the new entries
				// land at indexes 0 to 3.
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[4 + baseResultsLength];
				if (baseResults != null)
				{
					baseResults.CopyTo(compartmentDescriptions, 0);
				}
				string localResourceString;
				
				// Methods
				localResourceString = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapeMethodsCompartmentTitle");
				// The fill order sets the display order: Methods, Properties, Fields, Events. The
				// first argument is the compartment name that the mappings refer to, and the
				// second is the localized title.
				compartmentDescriptions[baseResultsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("MethodsCompartment", localResourceString, global::System.Drawing.Color.FromArgb(255, 240, 242, 249), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				
				// Properties
				localResourceString = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapePropertiesCompartmentTitle");
				compartmentDescriptions[baseResultsLength + 1] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("PropertiesCompartment", localResourceString, global::System.Drawing.Color.FromArgb(255, 240, 242, 249), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				
				// Fields
				localResourceString = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapeFieldsCompartmentTitle");
				compartmentDescriptions[baseResultsLength + 2] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("FieldsCompartment", localResourceString, global::System.Drawing.Color.FromArgb(255, 240, 242, 249), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				
				// Events
				localResourceString = global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassCompartmentShapeEventsCompartmentTitle");
				compartmentDescriptions[baseResultsLength + 3] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("EventsCompartment", localResourceString, global::System.Drawing.Color.FromArgb(255, 240, 242, 249), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				
			}
			return compartmentDescriptions;
		}
		
		/// <summary>
		/// Implements Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape.GetCompartmentMappings.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// A null type is rejected before any cache work is done.
			if (melType == null) throw new global::System.ArgumentNullException("melType");
			if (compartmentMappings == null)
			{
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();
				// Base mappings are requested for the Class type and placed ahead of the four
				// added here.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseResults = base.GetCompartmentMappings(typeof(global::EvtaTro.ClassesLanguage.Class));
				int baseResultsLength = 0;
				if (baseResults != null)
				{
					baseResultsLength = baseResults.Length;
				}
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] mappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[4 + baseResultsLength];
				if (baseResults != null)
				{
					baseResults.CopyTo(mappings, 0);
				}
				// The mapping order differs from the description order, which works because each
				// mapping is matched to its compartment by name, not by position. Each entry lists
				// elements of one member domain class, shown by the Member Name property and
				// collected by its getter.
				mappings[0 + baseResultsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("EventsCompartment", global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Event.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromClassForEventsCompartment), null, null, null);
				mappings[1 + baseResultsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("FieldsCompartment", global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Field.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromClassForFieldsCompartment), null, null, null);
				mappings[2 + baseResultsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("MethodsCompartment", global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Method.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromClassForMethodsCompartment), null, null, null);
				mappings[3 + baseResultsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("PropertiesCompartment", global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId, global::EvtaTro.ClassesLanguage.Property.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromClassForPropertiesCompartment), null, null, null);
				// Only the Class type is registered, so any other type falls through to the
				// ancestor search below.
				compartmentMappings.Add(typeof(global::EvtaTro.ClassesLanguage.Class), mappings);
				
			}
			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] classMappings;
			// An exact type match returns the cached array directly.
			if (compartmentMappings.TryGetValue(melType, out classMappings))
			{
				return classMappings;
			}
			else
			{
				// Look for ancestor class mappings
				global::System.Type bestMatch = null;
				foreach (global::System.Type melClass in compartmentMappings.Keys)
				{
					// Keeps the most derived registered ancestor: a key replaces bestMatch only if
					// it derives from the current best. For a subclass of Class, Class is the only
					// candidate and becomes the match.
					if (melClass.IsAssignableFrom(melType) && (bestMatch == null || bestMatch.IsAssignableFrom(melClass)))
					{
						bestMatch = melClass;
					}
				}
				if (bestMatch != null)
				{
					return compartmentMappings[bestMatch];
				}
				// A type with no registered ancestor gets an empty array, which means no
				// compartments are shown.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
			}
		}
		#region CompartmentMappingGetter functions
		internal static global::System.Collections.IList GetElementsFromClassForEventsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The cast throws InvalidCastException for anything that is not a Class; the mappings
			// that use these getters are registered only for Class.
			global::EvtaTro.ClassesLanguage.Class theClass = (global::EvtaTro.ClassesLanguage.Class)element;
			// The linked collection object itself is returned, so the compartment lists the
			// class's current events.
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Event> list = theClass.Events;
			return list;
		}
		
		internal static global::System.Collections.IList GetElementsFromClassForFieldsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Same cast and pattern as the events getter, here for fields.
			global::EvtaTro.ClassesLanguage.Class theClass = (global::EvtaTro.ClassesLanguage.Class)element;
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Field> list = theClass.Fields;
			return list;
		}
		
		internal static global::System.Collections.IList GetElementsFromClassForMethodsCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Same pattern for methods.
			global::EvtaTro.ClassesLanguage.Class theClass = (global::EvtaTro.ClassesLanguage.Class)element;
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method> list = theClass.Methods;
			return list;
		}
		
		internal static global::System.Collections.IList GetElementsFromClassForPropertiesCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Same pattern for properties.
			global::EvtaTro.ClassesLanguage.Class theClass = (global::EvtaTro.ClassesLanguage.Class)element;
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property> list = theClass.Properties;
			return list;
		}
		#endregion
		#endregion
		#region Constructor

		/// <summary>
		/// ClassCompartmentShape Constructor
		/// </summary>
		public ClassCompartmentShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// ClassCompartmentShape Constructor
		/// </summary>
		public ClassCompartmentShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
}
#pragma warning restore 1591
