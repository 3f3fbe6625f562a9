/*
 * Defines how the two diagram elements look and what they show. DelegateCompartmentShape keeps its
 * style set, shape fields, decorators, compartment descriptions and compartment mappings in static
 * fields. Each is built on first read and then shared by every instance. Reading ShapeFields runs
 * InitializeShapeFields. Reading Decorators runs InitializeDecorators, which finds those fields by
 * the names given there. The shape has one list compartment, ParametersCompartment, whose
 * description and mapping are tied by that name, and the mapping fills it with the Parameters of a
 * Delegate element. InheritanceConnector caches the same way and only changes the pen of its line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Shape for Delegate in CompartmentShape DelegateCompartmentShape.
	/// </summary>
	public partial class DelegateCompartmentShape : CompartmentShape
	{
		/// <summary>
		/// Built once per shape type through CreateClassStyleSet, which applies InitializeResources
		/// below, so every instance draws with this one style set.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Null until Decorators is first read; while it is null,
		/// FindDelegateCompartmentShapeDecorator returns null.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// Invoked only at the moment the decorator list is first built, so a handler added after
		/// that point is never called.
		/// </summary>
		private static EventHandler decoratorsInitialized;
		/// <summary>
		/// Filled by the first call to GetCompartmentDescriptions; every later call returns this
		/// same array.
		/// </summary>
		private static CompartmentDescription[] compartmentDescriptions;

		#region Style/fields/decorators

		/// <summary>
		/// Requests that a class style set be provided for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Returns the list of ShapeField definitions available for this shape type.
		/// </summary>
		/// <value>List of ShapeField instances.</value>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// CreateShapeFields fills a new list through InitializeShapeFields below; the
					// result is then kept for all instances.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Occurs after the decorators have been initialized for this shape type.
		/// </summary>
		public static event EventHandler DecoratorsInitialized
		{
			// Synchronized on a static accessor locks on the type, so concurrent subscribe and
			// unsubscribe calls cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized -= value;
			}
		}
		
		/// <summary>
		/// Returns the list of Decorator definitions available for this shape type.
		/// </summary>
		/// <value>List of Decorator instances.</value>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// CreateDecorators fills the list through InitializeDecorators, which reads
					// ShapeFields, so the fields are built first if needed.
					decorators = base.CreateDecorators();
					if (decoratorsInitialized != null)
					{
						// Raised after the list is complete, so handlers can already look
						// decorators up by name, for example with
						// FindDelegateCompartmentShapeDecorator.
						decoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a decorator by its name among all decorators for this shape type.
		/// </summary>
		/// <param name="decoratorName">
		/// Name of the decorator to look for, eg. "ExpandCollapseDecorator"
		/// </param>
		/// <returns>Decorator if found, null otherwise</returns>
		public static Decorator FindDelegateCompartmentShapeDecorator(string decoratorName)
		{
			// Returns null before Decorators has been read once, even for a name that
			// InitializeDecorators adds, such as ExpandCollapseDecorator.
			if (decorators == null)
				return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// Gives a shape some default behaviors when it is first put on a diagram.
		/// </summary>
		/// <remarks>
		/// When a shape is created/put on a diagram under 2 sets of conditions:
		///		- When you drag a shape from a toolbox and drop it on a container shape/diagram.
		///		- When you pull a shape from the model browser and drop it on a diagram.
		///	During initialization specialized code can create decorator(s) so that a shape does not
		///	look too "empty"
		/// </remarks>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here may be what builds the shared list. After the base
			// initialization, each decorator that needs a host shape gets that host configured.
			foreach (Decorator decor in this.Decorators)
			{
				// Do Initialization for each decorator if needed
				if (decor.RequiresHost)
				{
					// Default host formatting
					decor.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Returns the default size of the Delegate compartment shape.
		/// </summary>
		/// <value>SizeD value in diagram units</value>
		public override SizeD DefaultSize
		{
			get
			{
				return new SizeD(1.5, 0.4);
			}
		}

		/// <summary>
		/// Requests that resources used by a given shape type be initialized for the
		/// supplied class/style.
		/// </summary>
		/// <param name="classStyleSet">
		/// StyleSet which may override resources such as fonts, pens or brushes.
		/// </param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// The base resources are set first so the overrides below replace the base defaults
			// instead of being replaced by them.
			base.InitializeResources(classStyleSet);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromArgb(255, 244, 232, 233);
			// Replaces the ShapeBackground brush in the shared style set, so the colour applies to
			// every shape of this type.
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);

			FontSettings fontSettings = new FontSettings();
			fontSettings.Style = FontStyle.Bold;
			fontSettings.Size = .11111111F;
			// Registers a bold font under the id ShapeTextBold8, based on DiagramFonts.ShapeText.
			// The name field finds it through DefaultFontId, so both id strings must stay
			// identical.
			classStyleSet.AddFont(
				new StyleSetResourceId(string.Empty, "ShapeTextBold8"),
				DiagramFonts.ShapeText,
				fontSettings);
		}

		/// <summary>
		/// Indicates that the background of this shape should have a gradient applied.
		/// </summary>
		/// <value>true.</value>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Requests the degree of gradient application specfied by the style set
		/// resources. Called only if HasBackgroundGradient is true.
		/// </summary>
		/// <value>horizontal gradient.</value>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// Requests that a shape's bounding geometry be created using the supplied
		/// shape geometry as a hint.
		/// </summary>
		/// <value>ShapeGeometry hint</value>
		public override ShapeGeometry ShapeGeometry
		{
			get
			{
				return ShapeGeometries.RoundedRectangle;
			}
		}

		/// <summary>
		/// Requests that the ShapeField definitions available for this shape type be initialized.
		/// </summary>
		/// <param name="shapeFields">List of supported ShapeField instances.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// This name is the key that InitializeDecorators passes to FindShapeField and the name
			// that FindDelegateCompartmentShapeDecorator looks up.
			ChevronButtonField chevronButtonField = new ChevronButtonField("ExpandCollapseDecorator");
			// The chevron takes neither selection nor keyboard focus as a field of its own.
			chevronButtonField.DefaultSelectable = false;
			chevronButtonField.DefaultFocusable = false;
			shapeFields.Add(chevronButtonField);

			TextField nameliteralField = new TextField("NameTextDecorator");
			// The default text comes from the domain model's resources, and
			// ResourceManager.GetString returns null when the key is absent.
			nameliteralField.DefaultText = ClassesLanguageDomainModel.SingletonResourceManager.GetString("DelegateCompartmentShapeNameTextDecoratorDefaultText");
			nameliteralField.DefaultFocusable = true;
			// The field sizes itself to its text but never shrinks below one line high and one
			// character wide.
			nameliteralField.DefaultAutoSize = true;
			nameliteralField.AnchoringBehavior.MinimumHeightInLines = 1;
			nameliteralField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			nameliteralField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			// Uses the bold font registered in InitializeResources; the delegate text field below
			// sets no font id and keeps the default shape text font.
			nameliteralField.DefaultFontId = new StyleSetResourceId(string.Empty, "ShapeTextBold8");
			shapeFields.Add(nameliteralField);

			TextField delegateliteralField = new TextField("DelegateTextDecorator");
			delegateliteralField.DefaultText = ClassesLanguageDomainModel.SingletonResourceManager.GetString("DelegateCompartmentShapeDelegateTextDecoratorDefaultText");
			delegateliteralField.DefaultFocusable = true;
			delegateliteralField.DefaultAutoSize = true;
			delegateliteralField.AnchoringBehavior.MinimumHeightInLines = 1;
			delegateliteralField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			delegateliteralField.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(delegateliteralField);

		}

		/// <summary>
		/// Requests that the decorators available for this shape type be initialized.
		/// </summary>
		/// <param name="shapeFields">
		/// List of ShapeField instances available for the configuration of this shape instance.
		/// </param>
		/// <param name="decorators">
		/// List of supported decorator instances. Overridden methods are expected to add to the
		/// base class list instance.
		/// </param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Fields are found by the names given in InitializeShapeFields, so renaming a field
			// there breaks the lookup here.
			ShapeField expandcollapsedecoratorDecoratorShapeField = ShapeElement.FindShapeField(shapeFields, "ExpandCollapseDecorator");
			// The cast relies on the field under this name being the ChevronButtonField added in
			// InitializeShapeFields, which is a ToggleButtonField. The button sits at the inner
			// top right with no offset.
			Decorator expandcollapsedecoratorDecorator = new ExpandCollapseDecorator(this.Store, (ToggleButtonField)expandcollapsedecoratorDecoratorShapeField, ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
			decorators.Add(expandcollapsedecoratorDecorator);


			ShapeField nameliteralDecoratorShapeField = ShapeElement.FindShapeField(shapeFields, "NameTextDecorator");
			// The name text is centred on the shape with no offset.
			Decorator nameliteralDecorator = new ShapeDecorator(nameliteralDecoratorShapeField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(nameliteralDecorator);


			ShapeField delegateliteralDecoratorShapeField = ShapeElement.FindShapeField(shapeFields, "DelegateTextDecorator");
			// Also centred, but shifted 0.15 diagram units in y from the name's position, so the
			// two texts share the centre column.
			Decorator delegateliteralDecorator = new ShapeDecorator(delegateliteralDecoratorShapeField, ShapeDecoratorPosition.Center, new PointD (0.0, 0.15));
			decorators.Add(delegateliteralDecorator);

		}

		/// <summary>
		/// Called after bounds fixup to position decorators. Overridden to reposition decorators
		/// relative to the parent.
		/// </summary>
		/// <param name="fixupState">Fixup state of this shape.</param>
		/// <param name="iteration">Iteration number.</param>
		/// <param name="createdDuringViewFixup">More than one bounds fixup call may be made on a single fixup operation.
		/// this flag indicates if bounds fixup was performed as a result of view fixup, the last stage of fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned only on the first iteration, so later iterations of the
			// same fixup leave them where they were placed.
			if (iteration == 0)
			{
				foreach (Decorator decor in this.Decorators)
				{
					// Do repositioning for each decorator if needed
					if (decor.RequiresHost)
					{
						decor.RepositionHostShape(decor.GetHostShape(this));
					}
				}
			}
		}
		#endregion

		#region CompartmentShape implementation
		/// <summary>
		/// Requests decision on whether to draw a single compartment without a heading.
		/// </summary>
		/// <value>Returns true.</value>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// Shows the parameters compartment's title even though it is the only compartment.
				return true;
			}
		}

		/// <summary>
		/// Requests information about the appearance of the shape's compartments.
		/// </summary>
		/// <returns>An array of CompartmentDescription() instances.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				// Base descriptions keep their indexes and the parameters description is appended
				// after them. With a null base result the array has length 1 and the parameters
				// description goes at index 0; with two base descriptions the length is 3 and it
				// goes at index 2.
				CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int baseDescriptionsLength = 0;
				if (baseDescriptions != null)
				{
					baseDescriptionsLength = baseDescriptions.Length;
				}
				// The array's element type is ElementListCompartmentDescription, so CopyTo
				// succeeds only when every base description is of that type.
				compartmentDescriptions = new ElementListCompartmentDescription[1 + baseDescriptionsLength];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				string title = ClassesLanguageDomainModel.SingletonResourceManager.GetString("DelegateCompartmentShapeParametersCompartmentTitle");
				// The name ParametersCompartment must equal the name in the mapping built by
				// GetCompartmentMappings. The title text comes from resources, and the two colours
				// are fixed.
				compartmentDescriptions[baseDescriptionsLength] = new ElementListCompartmentDescription(
					"ParametersCompartment",
					title,
					System.Drawing.Color.FromArgb(255, 247, 240, 240), false, System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.White), 
					false, null, null, false);
			}
			return compartmentDescriptions;
		}

		private static Dictionary<System.Type, CompartmentMapping[]> compartmentMappings;
		/// <summary>
		/// Requests information about the content of the shapes compartments.
		/// </summary>
		/// <param name="melType">
		/// Specifies how to map a ModelElementType into one or more compartments.
		/// </param>
		/// <returns>Array of mapping descriptions.</returns>
		protected override CompartmentMapping[] GetCompartmentMappings(System.Type melType)
		{
			if (melType == null)
			{
				// A null type throws before the cache is touched; any other type gets an array
				// back, never null.
				throw new ArgumentNullException("melType");
			}
			if (compartmentMappings == null)
			{
				// Only Delegate gets an entry. The dictionary is filled once and only read
				// afterwards.
				compartmentMappings = new Dictionary<System.Type, CompartmentMapping[]>();
				// Initialize Delegate mappings
				CompartmentMapping[] codeDelegateMappings;
				// Delegate is the type declared in this namespace, which takes precedence over
				// System.Delegate from the using directive. As in GetCompartmentDescriptions, the
				// base mappings come first and the parameters mapping is appended after them.
				CompartmentMapping[] baseCodeDelegateMappings = base.GetCompartmentMappings(typeof(Delegate));
				int baseCodeDelegateMappingsLength = 0;
				if (baseCodeDelegateMappings != null)
				{
					baseCodeDelegateMappingsLength = baseCodeDelegateMappings.Length;
				}
				codeDelegateMappings = new CompartmentMapping[1 + baseCodeDelegateMappingsLength];
				if (baseCodeDelegateMappings != null)
				{
					baseCodeDelegateMappings.CopyTo(codeDelegateMappings, 0);
				}
				// Each row shows a parameter's Name property. The rows are the elements returned
				// by GetElementsFromDelegateForParametersCompartment, and no custom display string
				// or image getter is used.
				codeDelegateMappings[baseCodeDelegateMappingsLength] = new ElementListCompartmentMapping(
					"ParametersCompartment",
					Parameter.NameDomainPropertyId,
					Parameter.DomainClassId,
					GetElementsFromDelegateForParametersCompartment, // ElementListGetter
					null, // PropertyElementGetter
					null, // DisplayStringGetter
					null); // DisplayImageGetter
				compartmentMappings.Add(typeof(Delegate), codeDelegateMappings);

			}
			CompartmentMapping[] mappings;
			// An exact type match is tried first.
			if (compartmentMappings.TryGetValue(melType, out mappings))
			{
				return mappings;
			}
			System.Type mostDerivedType = null;
			// Otherwise the loop picks the most derived registered type that melType inherits
			// from. A type derived from Delegate would get the Delegate mappings, while an
			// unrelated type matches nothing.
			foreach (System.Type mappingType in compartmentMappings.Keys)
			{
				if (mappingType.IsAssignableFrom(melType) && 
					(mostDerivedType == null || mostDerivedType.IsAssignableFrom(mappingType)))
				{
					mostDerivedType = mappingType;
				}
			}
			if (mostDerivedType != null)
			{
				return compartmentMappings[mostDerivedType];
			}
			// With no registered ancestor the caller gets an empty array rather than null.
			return new CompartmentMapping[0];
		}

		#region ElementListGetters

		internal static IList GetElementsFromDelegateForParametersCompartment(ModelElement element)
		{
			// The cast throws InvalidCastException for any element that is not a Delegate. The
			// getter is registered only in the Delegate mapping.
			Delegate targetAsDelegate = (Delegate)element;
			LinkedElementCollection<Parameter> value = targetAsDelegate.Parameters;
			// The Parameters collection is handed back as the non-generic IList that the list
			// compartment reads its rows from.
			return value;
		}
		#endregion

		#endregion

	}

	/// <summary>
	/// Shape for Connector InheritanceConnector.
	/// </summary>
	public partial class InheritanceConnector : BinaryLinkShape
	{
		/// <summary>
		/// Cached per type exactly as in DelegateCompartmentShape, so all inheritance connectors
		/// share one style set.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static EventHandler decoratorsInitialized;

		#region Style/fields/decorators

		/// <summary>
		/// Requests that a class style set be provided for this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Returns the list of ShapeField definitions available for this shape type.
		/// </summary>
		/// <value>List of ShapeField instances.</value>
		public override IList<ShapeField> ShapeFields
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

		/// <summary>
		/// Occurs after the decorators have been initialized for this shape type.
		/// </summary>
		public static event EventHandler DecoratorsInitialized
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized -= value;
			}
		}
		
		/// <summary>
		/// Returns the list of Decorator definitions available for this shape type.
		/// </summary>
		/// <value>List of Decorator instances.</value>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();
					if (decoratorsInitialized != null)
					{
						// As with the delegate shape, handlers run only once, when the connector's
						// decorator list is first built.
						decoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds a decorator by its name among all decorators for this shape type.
		/// </summary>
		/// <param name="decoratorName">
		/// Name of the decorator to look for, eg. "ExpandCollapseDecorator"
		/// </param>
		/// <returns>Decorator if found, null otherwise</returns>
		public static Decorator FindInheritanceConnectorDecorator(string decoratorName)
		{
			// Returns null until Decorators has been read at least once.
			if (decorators == null)
				return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// Requests that resources used by a given shape type be initialized for the
		/// supplied class/style.
		/// </summary>
		/// <param name="classStyleSet">
		/// StyleSet which may override resources such as fonts, pens or brushes.
		/// </param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings connectionPenSettings = new PenSettings();
			connectionPenSettings.Width = 0.015625F;
			// Only the width of the ConnectionLine pen is overridden, and since the style set is
			// shared this applies to every connector. Other pen settings keep their base values.
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, connectionPenSettings);
		}
		#endregion
	}
}
