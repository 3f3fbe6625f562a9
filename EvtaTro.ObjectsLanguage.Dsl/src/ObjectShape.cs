namespace EvtaTro.ObjectsLanguage
{
	#region ObjectShape class

	/// <summary>
	/// ObjectShape.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ObjectsLanguage.ObjectShape.DisplayName", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ObjectsLanguage.ObjectShape.Description", typeof(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel), "EvtaTro.ObjectsLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("40b6954d-dc94-4dd9-bf45-4a6a28acc1d3")]
	public class ObjectShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Constructors, domain class id

		/// <summary>
		/// The DomainClass id for this class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x40b6954d, 0xdc94, 0x4dd9, 0xbf, 0x45, 0x4a, 0x6a, 0x28, 0xac, 0xc1, 0xd3);

		/// <summary>
		/// Standard DomainModel constructor.
		/// </summary>
		/// <param name="store">Context store in which this element should live. Replaces partition when used with type converter constructor.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be applied after the element is
		/// created, but before the rules fire.</param>
		public ObjectShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// TypeConverter/PartitionChooser friendly constructor. If used in this capacity, the store is encoded as the partition parameter.
		/// CreateInstance expects MP.Store as construction value, whereas we require MP.Partition.
		/// We use the partition to guess the related store, and if so we must then construct in that store's default partition.
		/// All normal construction comes through the standard constructor (Store store, params PropertyAssignment[] propertyAssignments)
		/// </summary>
		/// <remarks>Whilst using the designer, almost all construction comes via the converter (where the Store is encoded as the Partition).</remarks>
		/// <param name="partition">Partition in which the element lives. Replaces Store when used with type converter constructor.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be applied after the element is
		/// created, but before the rules fire.</param>
		public ObjectShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Style styuff
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Gets the ClassStyleSet for the shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeField code
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Gets the list of shape fields for this ShapeElement.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		#region Decorator code
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Raised after the decorators of this shape class have been created.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the list of decorators for this ShapeElement.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						// Another method needs to do some initialization after the decorators are created.
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds the decorator with the specified name on this shape.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator to find.</param>
		/// <returns>The decorator, or null if not found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindObjectShapeDecorator(string decoratorName)
		{
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region OnInitialize
		/// <summary>
		/// OnInitialize is called after an element is created and fully initialized, including creation of subordinates and
		/// attaching to relationships. If you override this method, it is recommended that you make the first call in your override
		/// to base.OnInitialize() in order to ensure that all referenced elements are fully initialized before your code executes.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Configure any decorators that need to track property or container changes on the shape.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the ObjectShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.5, 1.0);
			}
		}
		#endregion

		#region Style override
		/// <summary>
		/// Initialize additional style set resources.
		/// </summary>
		/// <param name="classStyleSet">The ClassStyleSet to which to add resources.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSettings.Color = global::System.Drawing.Color.Wheat;
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings;
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Italic;
			fontSettings.Size = 8f/72f;
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextItalic8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Underline;
			fontSettings.Size = 8f/72f;
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextUnderline8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Bold;
			fontSettings.Size = 8f/72f;
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextBold8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);

		}
		/// <summary>
		/// Gets a value indicating whether this shape element should have a gradient background.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the orientation for the linear gradient brush that will be used to draw the background of the shape.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// Returns the value of the ShapeGeometry property.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion

		#region ShapeField overrides
		/// <summary>
		/// Initialize the shape fields for ObjectShape.
		/// </summary>
		/// <param name="shapeFields">ShapeFields to initialize.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField objectDecorator;
			// Constructor TextField based on ShapeField
			objectDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ObjectDecorator");
			objectDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeObjectDecoratorDefaultText");
			objectDecorator.DefaultFocusable = true;
			objectDecorator.DefaultAutoSize = true;
			objectDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			objectDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			objectDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			objectDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextItalic8");
			shapeFields.Add(objectDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameDescrDecorator;
			// Constructor TextField based on ShapeField
			nameDescrDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameDescrDecorator");
			nameDescrDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeNameDescrDecoratorDefaultText");
			nameDescrDecorator.DefaultFocusable = true;
			nameDescrDecorator.DefaultAutoSize = true;
			nameDescrDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			nameDescrDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			nameDescrDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			nameDescrDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextUnderline8");
			shapeFields.Add(nameDescrDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameDecorator;
			// Constructor TextField based on ShapeField
			nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameDecorator");
			nameDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeNameDecoratorDefaultText");
			nameDecorator.DefaultFocusable = true;
			nameDecorator.DefaultAutoSize = true;
			nameDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			nameDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			nameDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			nameDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextBold8");
			shapeFields.Add(nameDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField classDescrDecorator;
			// Constructor TextField based on ShapeField
			classDescrDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ClassDescrDecorator");
			classDescrDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeClassDescrDecoratorDefaultText");
			classDescrDecorator.DefaultFocusable = true;
			classDescrDecorator.DefaultAutoSize = true;
			classDescrDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			classDescrDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			classDescrDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			classDescrDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextUnderline8");
			shapeFields.Add(classDescrDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField classDecorator;
			// Constructor TextField based on ShapeField
			classDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ClassDecorator");
			classDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeClassDecoratorDefaultText");
			classDecorator.DefaultFocusable = true;
			classDecorator.DefaultAutoSize = true;
			classDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			classDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			classDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			classDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextBold8");
			shapeFields.Add(classDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField automatIconDecorator;
			// Constructor ImageField based on ShapeField
			automatIconDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("AutomatIconDecorator");
			automatIconDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetObject("ObjectShapeAutomatIconDecoratorDefaultImage"));
			shapeFields.Add(automatIconDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField namespaceDescrDecorator;
			// Constructor TextField based on ShapeField
			namespaceDescrDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NamespaceDescrDecorator");
			namespaceDescrDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeNamespaceDescrDecoratorDefaultText");
			namespaceDescrDecorator.DefaultFocusable = true;
			namespaceDescrDecorator.DefaultAutoSize = true;
			namespaceDescrDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			namespaceDescrDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			namespaceDescrDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			namespaceDescrDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextUnderline8");
			shapeFields.Add(namespaceDescrDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField namespaceDecorator;
			// Constructor TextField based on ShapeField
			namespaceDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NamespaceDecorator");
			namespaceDecorator.DefaultText = global::EvtaTro.ObjectsLanguage.ObjectsLanguageDomainModel.SingletonResourceManager.GetString("ObjectShapeNamespaceDecoratorDefaultText");
			namespaceDecorator.DefaultFocusable = true;
			namespaceDecorator.DefaultAutoSize = true;
			namespaceDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			namespaceDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			namespaceDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			namespaceDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(global::System.String.Empty, "ShapeTextBold8");
			shapeFields.Add(namespaceDecorator);
		}
		#endregion
		#region Decorator configuration
		/// <summary>
		/// Perform the default configuration of the Decorators. The decorators will be looked up using GetShapeField and Decorator.Parent.
		/// </summary>
		/// <param name="shapeFields">These are the ShapeFields that are used to initialize the decorator</param>
		/// <param name="decorators">Collection into which the decorators should be placed.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField0 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ObjectDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator0;
			//Begin ShapeDecorator
			decorator0 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField0, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator0);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField1 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameDescrDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator1;
			//Begin ShapeDecorator
			decorator1 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField1, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0, 0.15));
			decorators.Add(decorator1);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField2 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator2;
			//Begin ShapeDecorator
			decorator2 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField2, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.4, 0.15));
			decorators.Add(decorator2);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField3 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ClassDescrDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator3;
			//Begin ShapeDecorator
			decorator3 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField3, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0, 0.3));
			decorators.Add(decorator3);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField4 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ClassDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator4;
			//Begin ShapeDecorator
			decorator4 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField4, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.4, 0.3));
			decorators.Add(decorator4);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField5 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "AutomatIconDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator5;
			//Begin ShapeDecorator
			decorator5 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField5, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator5);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField6 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NamespaceDescrDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator6;
			//Begin ShapeDecorator
			decorator6 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField6, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0, 0.45));
			decorators.Add(decorator6);
			//EndShapeDecorator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField7 = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NamespaceDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator7;
			//Begin ShapeDecorator
			decorator7 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField7, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.7, 0.45));
			decorators.Add(decorator7);
			//EndShapeDecorator
		}
		#endregion
		#region Bounds fixup
		/// <summary>
		/// OnBoundsFixup Method. This method allows you to override the default logic for bounds fixup for this shape.
		/// </summary>
		/// <param name="fixupState">Binary info indicating the current fixup state.</param>
		/// <param name="iteration">Fixup pass at which tis method is called.</param>
		/// <param name="createdDuringViewFixup">Indicate if the element was created during view fixup.</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Reposition any decorators that need to be reset based on shape bounds changed.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
	}
	#endregion

}
