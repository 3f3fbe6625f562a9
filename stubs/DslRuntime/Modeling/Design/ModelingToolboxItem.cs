// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.Design), written from this project's callers:
// a toolbox item that carries the prototype of the elements it creates.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.VisualStudio.Modeling.Design
{
    /// <summary>A designer toolbox item: its tab, position, texts, bitmap, filters and element prototype.</summary>
    public class ModelingToolboxItem : System.Drawing.Design.ToolboxItem
    {
        public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabNameId, string tabName, string contextSensitiveHelpKeyword, string description, ElementGroupPrototype prototype, ToolboxItemFilterAttribute[] filters)
        {
            this.DisplayName = displayName;
            this.Bitmap = bitmap;
            this.TabName = tabName;
            this.Description = description;
            this.Prototype = prototype;
            this.Filter = filters ?? new ToolboxItemFilterAttribute[0];
            this.Lock();
        }

        internal string TabName { get; }
        internal ElementGroupPrototype Prototype { get; }
    }
}
