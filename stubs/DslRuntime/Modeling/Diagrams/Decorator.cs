// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers:
// decorators place a shape field on a shape; their text and visibility can follow the subject's domain properties.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Places a shape field (text, image, button) on the shapes of a class. Decorators are shared by all shapes of the class, so what they show is read from each shape's subject.</summary>
    public abstract class Decorator
    {
        internal Decorator(ShapeField field, PointD offset)
        {
            this.Field = field;
            this.Offset = offset;
        }

        internal ShapeField Field { get; }
        internal PointD Offset { get; }
        internal string Name { get { return this.Field == null ? null : this.Field.Name; } }
        internal AssociatedPropertyInfo ValueProperty { get; private set; }
        internal AssociatedPropertyInfo VisibilityProperty { get; private set; }

        /// <summary>The stand-in draws every decorator in its shape's own bounds, so none needs a host shape.</summary>
        public bool RequiresHost { get { return false; } }

        public ShapeElement GetHostShape(ShapeElement parentShape) { return parentShape; }

        public void RepositionHostShape(ShapeElement hostShape) { }

        public void ConfigureHostShape(ShapeElement hostShape) { }

        /// <summary>Repaints the shapes of <paramref name="element"/> after the property this decorator shows has changed.</summary>
        public void UpdateDecoratorHostShapes(ModelElement element, Guid domainClassId)
        {
            if (element == null || element.IsDeleted) return;
            foreach (ShapeElement shape in PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>()) shape.Invalidate();
        }

        /// <summary>The decorator's text follows the property's value on each shape's subject.</summary>
        public void AssociateValueWith(Store store, AssociatedPropertyInfo propertyInfo) { this.ValueProperty = propertyInfo; }

        /// <summary>The decorator is shown only while the property has one of the filtering values (or is true/non-empty when there are none).</summary>
        public void AssociateVisibilityWith(Store store, AssociatedPropertyInfo propertyInfo) { this.VisibilityProperty = propertyInfo; }

        /// <summary>Whether the decorator is shown on <paramref name="shape"/>; a property that cannot be read hides it.</summary>
        internal bool IsVisible(ShapeElement shape)
        {
            if (this.VisibilityProperty == null) return true;
            object value;
            if (!TryGetValue(shape, this.VisibilityProperty.PropertyId, out value)) return false;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (this.VisibilityProperty.FilteringValues.Count > 0) return this.VisibilityProperty.FilteringValues.Cast<object>().Any(v => string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), text, StringComparison.Ordinal));
            return value is bool ? (bool)value : !string.IsNullOrEmpty(text);
        }

        /// <summary>The text shown on <paramref name="shape"/>: the associated property's value, else the field's default text; null for non-text fields.</summary>
        internal string GetText(ShapeElement shape)
        {
            TextField field = this.Field as TextField;
            if (field == null) return null;
            object value;
            if (this.ValueProperty != null && TryGetValue(shape, this.ValueProperty.PropertyId, out value)) return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            return field.DefaultText ?? string.Empty;
        }

        /// <summary>The image shown, for an image field.</summary>
        internal Image GetImage(ShapeElement shape)
        {
            ImageField field = this.Field as ImageField;
            return field == null ? null : field.DefaultImage;
        }

        /// <summary>The font of a text field, from the shape's class style set.</summary>
        internal FontSettings GetFont(ShapeElement shape)
        {
            TextField field = this.Field as TextField;
            return shape.StyleSet.GetFont(field == null ? null : field.DefaultFontId);
        }

        /// <summary>The size the field takes: its text at its font (an estimate: 0.55 em a character), or its image at 96 dpi.</summary>
        internal SizeD Measure(ShapeElement shape)
        {
            Image image = this.GetImage(shape);
            if (image != null) return new SizeD(image.Width / 96.0, image.Height / 96.0);
            string text = this.GetText(shape);
            if (text == null) return new SizeD(0.15, 0.15);
            double em = this.GetFont(shape).Size;
            return new SizeD(Math.Max(1, text.Length) * em * 0.55 + 0.04, em * 1.3);
        }

        /// <summary>Where the field is drawn on <paramref name="shape"/>.</summary>
        internal abstract RectangleD GetBounds(ShapeElement shape);

        private static bool TryGetValue(ShapeElement shape, Guid propertyId, out object value)
        {
            value = null;
            ModelElement subject = shape.ModelElement;
            DomainPropertyInfo property = subject == null ? null : subject.GetDomainClass().FindDomainProperty(propertyId);
            if (property == null) return false;
            try
            {
                value = property.GetValue(subject);
                return true;
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                // A calculated property may need the host (HasAutomatBehavior asks Visual Studio's DTE).
                return false;
            }
        }
    }
}
