/*
 * Describes two diagram shapes for the Visual Studio Modeling SDK: a rounded rectangle with an
 * icon and six text slots, and a shape that draws one image from resources. Each class keeps its
 * shape fields, decorators and style set in static fields that are built lazily on first access,
 * so all instances of that class share a single copy. For the rectangle, InitializeShapeFields
 * creates named fields, InitializeDecorators finds them by the same names and places them, and
 * InitializeResources registers the font ids the text fields point to. Those three sets of names
 * must stay in agreement. Building the decorators raises a static DecoratorsInitialized event once
 * per class, and each Find...Decorator helper returns null until that has happened.
 */
#pragma warning disable 1591

namespace EvtaTro.StateMachineLanguage
{
	// ShapeClass StateShape
	
	/// <summary>
	/// RoleClass for EvtaTro.StateMachineLanguage.StateShape.State.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.StateMachineLanguage.StateShape.Description", typeof(EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.StateMachineLanguage.StateShape.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("4f40ed40-c9fd-4a2e-9cc4-e9813a60fa4a")]
	public partial class StateShape : Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{

		#region Constructor, domain properties

		/// <summary>
		/// StateShape domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x4f40ed40, 0xc9fd, 0x4a2e, 0x9c, 0xc4, 0xe9, 0x81, 0x3a, 0x60, 0xfa, 0x4a);

		/// <summary>
		/// Standard ModelElement constructor. For use by partition infrastructure only - do not use for this class.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DeploymentDescription("EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelDeploymentUtilities", "CallGeneratedConstructor")]
		public StateShape(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
			// The body has nothing to do because the chained call does the work. A null store
			// becomes a null partition, which the partition constructor's assertion then reports
			// in debug builds.
			return;
		}
		/// <summary>
		/// Standard ModelElement constructor. For use by partition infrastructure only - do not use for this class.
		/// </summary>
		public StateShape(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
		{
			// The assertion only runs in debug builds. In release builds a shape with no partition
			// is not caught here.
			global::System.Diagnostics.Debug.Assert(Partition != null, "A StateShape was created which was not assigned to a partition");
			return;		
		}

		#endregion
        #region Basic shape behavior

        /// <summary>
        /// Called when an element has been created. The end of
        /// its constructor is called before OnInitialize, and
        /// properties may not necessarily be loaded yet. OnInitialize
        /// is called immediately after OnPropertyLoaded has been called
        /// for all properties. Use OnInitialize to make calculations
        /// based on property values.
        /// </summary>
        public override void OnInitialize()
        {
            // The base initialization runs first, so the Decorators list is ready before the loop
            // below walks it.
            base.OnInitialize();
            // Reading Decorators may build the static list on first access, which also raises
            // DecoratorsInitialized.
            foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
            {
                // Only decorators drawn in a separate host shape need that host configured. Plain
                // field decorators are skipped.
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

        /// <summary>
        /// The default size of the shape, in the store's measurement units.
        /// </summary>
        public override Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
        {
            get
            {
                // Width 1.5 by height 1.0, in store units. This matches minimumShapeSize, so a new
                // shape starts at its smallest allowed size.
                return new Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 1.0);
            }
        }

        ///<summary>
        ///Returns the list of ShapeFields that will be used to create a brand new StateShape
        ///and is stored in the ClassStyleSet.
        ///</summary>
        private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;


        ///<summary>
        ///Gets a list of ShapeFields contained by this shape that are specific to its style.
        ///</summary>
        public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // The list is built once per class and then reused by every StateShape. Changes
                // made to InitializeShapeFields take effect only the first time this list is
                // built.
                return shapeFields ?? (shapeFields = base.CreateShapeFields());
            }
        }

        ///<summary>
        ///Populates shapeFields with the ShapeFields in this shape as designed in Shape Designer.
        ///</summary>
        protected override void InitializeShapeFields(System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
        {
            // Base fields are added first, so these named fields follow them in the list.
            base.InitializeShapeFields(shapeFields);
            // Each field name here must match the name InitializeDecorators passes to
            // FindShapeField. A mismatch leaves that decorator with a null field.
            Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField = new Microsoft.VisualStudio.Modeling.Diagrams.ImageField("StateIconDecorator");
            imageField.DefaultImage = Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(StateMachineLanguageDomainModel.SingletonResourceManager.GetObject("StateShapeStateIconDecoratorDefaultImage"));
            shapeFields.Add(imageField);

            // The name field and the field below both have a font id set. Both ids must be
            // registered in InitializeResources under the same string.
            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField1 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameDecorator");
            textField1.DefaultText = StateMachineLanguageDomainModel.SingletonResourceManager.GetString("StateShapeNameDecoratorDefaultText");
            textField1.DefaultFocusable = true;
            textField1.DefaultAutoSize = true;
            textField1.AnchoringBehavior.MinimumHeightInLines = 1;
            textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField1.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            // "ShapeTextBold10" refers to the bold font that InitializeResources adds to the class
            // style set.
            textField1.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"ShapeTextBold10");
            shapeFields.Add(textField1);

            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField2 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("StateDecorator");
            textField2.DefaultText = StateMachineLanguageDomainModel.SingletonResourceManager.GetString("StateShapeStateDecoratorDefaultText");
            textField2.DefaultFocusable = true;
            textField2.DefaultAutoSize = true;
            textField2.AnchoringBehavior.MinimumHeightInLines = 1;
            textField2.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField2.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            // "ShapeTextItalic8" refers to the italic font added second in InitializeResources.
            textField2.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"ShapeTextItalic8");
            shapeFields.Add(textField2);

            // The entry and exit description fields set no DefaultFontId, so they use the class
            // style set's default shape text font.
            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField3 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("EntryDescriptionDecorator");
            textField3.DefaultText = StateMachineLanguageDomainModel.SingletonResourceManager.GetString("StateShapeEntryDescriptionDecoratorDefaultText");
            textField3.DefaultFocusable = true;
            textField3.DefaultAutoSize = true;
            textField3.AnchoringBehavior.MinimumHeightInLines = 1;
            textField3.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField3.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(textField3);

            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField4 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("ExitDescriptionDecorator");
            textField4.DefaultText = StateMachineLanguageDomainModel.SingletonResourceManager.GetString("StateShapeExitDescriptionDecoratorDefaultText");
            textField4.DefaultFocusable = true;
            textField4.DefaultAutoSize = true;
            textField4.AnchoringBehavior.MinimumHeightInLines = 1;
            textField4.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField4.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(textField4);

            // The two activity fields start with empty text instead of a resource string. Unlike
            // the other four text fields, they show nothing until they are given a value.
            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField5 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("EntryActivityDecorator");
            textField5.DefaultText = System.String.Empty;
            textField5.DefaultFocusable = true;
            textField5.DefaultAutoSize = true;
            textField5.AnchoringBehavior.MinimumHeightInLines = 1;
            textField5.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField5.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(textField5);

            Microsoft.VisualStudio.Modeling.Diagrams.TextField textField6 = new Microsoft.VisualStudio.Modeling.Diagrams.TextField("ExitActivityDecorator");
            textField6.DefaultText = System.String.Empty;
            textField6.DefaultFocusable = true;
            textField6.DefaultAutoSize = true;
            textField6.AnchoringBehavior.MinimumHeightInLines = 1;
            textField6.AnchoringBehavior.MinimumWidthInCharacters = 1;
            textField6.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
            shapeFields.Add(textField6);

        }

        ///<summary>
        ///Populates decorators with the ShapeDecorators in this shape as designed in Shape Designer.
        ///</summary>
        protected override void InitializeDecorators(System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields,
                                                     System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
        {
            // Each decorator wraps one field found by name in the list built by
            // InitializeShapeFields. All seven use Center as their anchor and differ only in the
            // offset they pass.
            base.InitializeDecorators(shapeFields, decorators);
            // The icon has no offset, so it sits exactly at the shape's center anchor.
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "StateIconDecorator");
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
            decorators.Add(decorator);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField1 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameDecorator");
            // The name (0.2, 0) and state (0.2, 0.15) fields share one horizontal offset. This
            // stacks them 0.15 units apart.
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator1 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField1, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2, 0));
            decorators.Add(decorator1);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField2 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "StateDecorator");
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator2 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField2, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2, 0.15));
            decorators.Add(decorator2);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField3 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "EntryDescriptionDecorator");
            // The description and activity fields form two rows. Entry sits at vertical offset 0.4
            // and exit at 0.6. Within each row, the description is at horizontal offset 0 and the
            // activity is at 0.8.
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator3 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField3, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0, 0.4));
            decorators.Add(decorator3);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField4 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExitDescriptionDecorator");
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator4 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField4, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0, 0.6));
            decorators.Add(decorator4);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField5 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "EntryActivityDecorator");
            // The entry activity pairs with the entry description through the shared vertical
            // offset 0.4, and sits 0.8 to the right of it.
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator5 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField5, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.8, 0.4));
            decorators.Add(decorator5);
            Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField6 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExitActivityDecorator");
            Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator6 = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField6, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, new Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.8, 0.6));
            decorators.Add(decorator6);

        }

        /// <summary>
        /// Gets the decorators for this shape, initializing them if necessary.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.GeneratedCodeAnalysis", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
        public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                // The list is built on the first read by any StateShape and then shared. The event
                // below fires only on that first build.
                if (decorators == null)
                {
                    decorators = CreateDecorators();
                    // The null check skips the call when nobody has subscribed. Subscribers added
                    // after the first build are never told.
                    if (decoratorsInitialized != null)
                    {
                        decoratorsInitialized(this, global::System.EventArgs.Empty);
                    }
                }
                return decorators;
            }
        }

        /// <summary>
        /// This field is static, so decorators belong to the StateShape class as a whole. Each
        /// instance reads this same list.
        /// </summary>
        static private System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators = null;

        /// <summary>
        /// This field holds the handlers combined through the add and remove accessors of
        /// DecoratorsInitialized.
        /// </summary>
        static private System.EventHandler decoratorsInitialized = null;

        #pragma warning disable 1591
        /// <summary>
        /// The event is static and raised once, when Decorators first builds the shared list. The
        /// sender passed to handlers is whichever instance triggered that build.
        /// </summary>
        public static event System.EventHandler DecoratorsInitialized
        {
            // MethodImplOptions.Synchronized on a static accessor locks on the type. Concurrent
            // subscriptions therefore cannot lose each other's handlers.
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns value when the current field is null. The first
                // subscriber therefore starts the chain.
                decoratorsInitialized = (System.EventHandler)System.Delegate.Combine(decoratorsInitialized, value);
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove returns null once the last handler is gone. The raise in
                // Decorators then skips the call.
                decoratorsInitialized = (global::System.EventHandler)global::System.Delegate.Remove(decoratorsInitialized, value);
            }
        }

        #pragma warning restore 1591

        /// <summary>
        /// Returns the Decorator associated with the provided name in the StateShape classstyleset, or null.
        /// </summary>
        public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindStateShapeDecorator(string decoratorName)
        {
            // This method never builds the list itself. It returns null until some StateShape has
            // read Decorators, even for a valid name.
            if (decorators == null) return null;
            // This returns the decorator whose name matches decoratorName, or null when none does.
            return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }

        /// <summary>
        /// The StyleSet for this Shape.
        /// </summary>
        protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
        {
            get
            {
                // This style set is built once per class on first access. InitializeResources
                // therefore runs only once, and its brush and font overrides are shared by all
                // StateShapes.
                return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
            }
        }

        /// <summary>
        /// The style set cache is static, like the field and decorator caches. It is created by the
        /// ClassStyleSet getter.
        /// </summary>
        private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;
		
		/// <summary>
		/// A shape has a minimum bounding size defined by the values of the resources for the class style.  
		/// The bounds will not allow resizing to be smaller than this minimum value.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD MinimumSize
		{
			get
			{
				// The minimum is a static value and does not depend on the style set resources.
				return StateShape.minimumShapeSize;
			}
		}

        /// <summary>
        /// This equals DefaultSize, 1.5 by 1. The width can grow from 1.5 but not shrink below it.
        /// </summary>
        private static readonly global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD minimumShapeSize = new Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 1);

		/// <summary>
		/// Configures how the shape can be resized.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.NodeSides ResizableSides
		{
			get
			{
				// Only the left and right sides are resizable. The user can change the width, but
				// the height stays at the value it was created with, 1.0 by default.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.NodeSides.Left |
					global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.NodeSides.Right;
			}
		}

        /// <summary>
        ///  Use basic styled shape geometry 
        /// </summary>
        public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
        {
            get
            {
                // The rounded rectangle outline is drawn with the gradient background that
                // HasBackgroundGradient enables.
                return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
            }
        }

        /// <summary>
        /// Enables gradient rendering of shape background
        /// </summary>
        public override global::System.Boolean HasBackgroundGradient
        {
            get
            {
                return true;
            }
        }

        /// <summary>
		/// Configure the shape resources.
		/// </summary>
		/// <param name="classStyleSet">The StyleSet for this diagram element.</param>
        protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base resources are set first, so the brush override and added fonts below
			// replace or extend them rather than being overwritten.
			base.InitializeResources(classStyleSet);
            // Set fill color
            global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings fillResource = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
            // MintCream replaces the background brush for this class only. Other shape classes
            // keep their own style sets.
            fillResource.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.MintCream);
            classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, fillResource);
            global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontResource = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
            fontResource.Style = global::System.Drawing.FontStyle.Bold;
            // Font sizes are in the units the diagram FontSettings expects. The italic font below
            // is set to 0.11111111F.
            fontResource.Size = 0.1388889F;
            // The id string must match the DefaultFontId values in InitializeShapeFields.
            // Otherwise those text fields fall back to another font.
            classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"ShapeTextBold10"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontResource);
            // A fresh FontSettings object is created rather than reusing the previous one. This
            // keeps the italic style and size from being applied to the bold font already added.
            fontResource = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
            fontResource.Style = global::System.Drawing.FontStyle.Italic;
            fontResource.Size = 0.11111111F;
            classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, @"ShapeTextItalic8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontResource);
		}

        /// <summary>
        /// Called after the shape has been resized/moved to repostion contents. Must only
        /// call methods on the shape itself, not on any external items.
        /// </summary>
        /// <param name="fixupState">Current bounds fixup state.</param>
        /// <param name="iteration">current iteration</param>
        /// <param name="createdDuringViewFixup"></param>
        public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, global::System.Boolean createdDuringViewFixup)
        {
            // The base fixup runs first, so the shape's own bounds are settled before any hosted
            // decorators are moved.
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Fixup can run over several iterations. Host shapes are repositioned only on the
            // first one, so they move once per fixup pass.
            if (iteration == 0)
            {
                foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        // GetHostShape finds this decorator's host for this shape instance. That
                        // host is then moved to follow the current bounds.
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }

            }
        }
        #endregion
	}
}
namespace EvtaTro.StateMachineLanguage
{
	// ShapeClass FinalStateShape
	
	/// <summary>
	/// RoleClass for EvtaTro.StateMachineLanguage.FinalStateShape.FinalState.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.StateMachineLanguage.FinalStateShape.Description", typeof(EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.StateMachineLanguage.FinalStateShape.DisplayName", typeof(global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel), "EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("88895fd0-b94e-48c6-af4b-3c30e3a89f3c")]
	public partial class FinalStateShape : Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// FinalStateShape domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x88895fd0, 0xb94e, 0x48c6, 0xaf, 0x4b, 0x3c, 0x30, 0xe3, 0xa8, 0x9f, 0x3c);

		/// <summary>
		/// Standard ModelElement constructor. For use by partition infrastructure only - do not use for this class.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DeploymentDescription("EvtaTro.StateMachineLanguage.GeneratedCode.DomainModelDeploymentUtilities", "CallGeneratedConstructor")]
		public FinalStateShape(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
			// As in StateShape, a null store becomes a null partition, which the partition
			// constructor's assertion reports in debug builds.
			return;
		}
		/// <summary>
		/// Standard ModelElement constructor. For use by partition infrastructure only - do not use for this class.
		/// </summary>
		public FinalStateShape(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
		{
			// This check works in debug builds only and does nothing in release builds.
			global::System.Diagnostics.Debug.Assert(Partition != null, "A FinalStateShape was created which was not assigned to a partition");
			return;		
		}

		#endregion
        #region Basic shape behavior
        /// <summary>
        /// The StyleSet for this Shape.
        /// </summary>
        protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
        {
            get
            {
                // These caches are static fields of FinalStateShape itself. They are separate from
                // StateShape's caches even though the names are the same.
                return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
            }
        }

        /// <summary>
        /// The style set cache is built by the ClassStyleSet getter on first access and shared by
        /// all FinalStateShapes.
        /// </summary>
        private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;

        /// <summary>
        ///Returns the list of ShapeFields that will be used to create a brand new FinalStateShape
        ///and is stored in the ClassStyleSet.
        ///</summary>
        private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields = null;


        ///<summary>
        ///Gets a list of ShapeFields contained by this shape that are specific to its style.
        ///</summary>
        public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // This class does not override InitializeShapeFields. The list therefore holds
                // whatever base.CreateShapeFields produces, and is cached once per class.
                return shapeFields ?? (shapeFields = base.CreateShapeFields());
            }
        }

        /// <summary>
        /// Gets the decorators for this shape, initializing them if necessary.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.GeneratedCodeAnalysis", "CA1811:AvoidUncalledPrivateCode", Justification = "Generated code.")]
        public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
        {
            get
            {
                // The list is built once per class on first read, and DecoratorsInitialized fires
                // only at that moment.
                if (decorators == null)
                {
                    decorators = CreateDecorators();
                    if (decoratorsInitialized != null)
                    {
                        decoratorsInitialized(this, global::System.EventArgs.Empty);
                    }
                }
                return decorators;
            }
        }

        /// <summary>
        /// This field is static, so all FinalStateShapes share one decorator list.
        /// </summary>
        static private System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators = null;

        static private System.EventHandler decoratorsInitialized = null;

        #pragma warning disable 1591
        /// <summary>
        /// The add and remove accessors lock on the type, so concurrent subscriptions are
        /// serialized. Handlers added after the first Decorators read are never called.
        /// </summary>
        public static event System.EventHandler DecoratorsInitialized
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                decoratorsInitialized = (System.EventHandler)System.Delegate.Combine(decoratorsInitialized, value);
            }
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                decoratorsInitialized = (global::System.EventHandler)global::System.Delegate.Remove(decoratorsInitialized, value);
            }
        }

        #pragma warning restore 1591

        /// <summary>
        /// Returns the Decorator associated with the provided name in the FinalStateShape classstyleset, or null.
        /// </summary>
        public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFinalStateShapeDecorator(string decoratorName)
        {
            // This returns null until some FinalStateShape has read Decorators, however the name
            // is spelled.
            if (decorators == null) return null;
            return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }

        /// <summary>
        /// Image property, for rendering graphics in the Image shape.
        /// </summary>
        protected override global::System.Drawing.Image Image
        {
            get
            {
                // The resource manager is read each time the getter runs. There is no image cache
                // in this class.
                global::System.Resources.ResourceManager resources = global::EvtaTro.StateMachineLanguage.StateMachineLanguageDomainModel.SingletonResourceManager;
                // The image comes from the "FinalStateShapeImage" resource, and
                // ImageHelper.GetImage converts it on every read. If that key is renamed in the
                // resources, it must be renamed here too.
                return global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("FinalStateShapeImage"));
            }
        }

        #endregion
	}
}
#pragma warning restore 1591
