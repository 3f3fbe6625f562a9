// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Describes a compartment that lists elements: name and title.</summary>
    public class ElementListCompartmentDescription : CompartmentDescription
    {
        public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor, Color compartmentFillColor, bool allowCustomCompartmentFillColor, object titleFontSettings, object itemFontSettings, bool isDefaultCollapsed)
        {
            this.Name = name;
            this.Title = title;
        }
    }
}
