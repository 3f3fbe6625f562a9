/*
 * Supplies the fixed list of access-modifier choices that AbstractModifierEditor shows in its
 * drop-down.
 */
#region Using directives

using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams.Design;

#endregion

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Serves as the editor for the ClassesLanguage.AccessModifer type domain properties.    
	/// </summary>
    public class AccessModifierEditor: AbstractModifierEditor
    {									
        
		protected override string[] GetStringCollection()
		{
			string[] values = new string[5];
			// Entry 0 is an empty string and is listed first; the array order is the order shown
			// in the drop-down.
			values[0] = "";
			values[1] = "internal";
			values[2] = "public";
			values[3] = "protected";
			values[4] = "private";

			return values;		
		}
    }
}
