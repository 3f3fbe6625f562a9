using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Provides a Modifier Editor that will work with the Class element
	/// </summary>
	public class InheritanceModifierEditor : AbstractModifierEditor
	{
		/// <summary>
		/// Used to provide the modifiers for the Class element
		/// </summary>
		/// <returns>String collection containing the modifiers</returns>
		protected override string[] GetStringCollection()
		{
			return new string[]
			{
				"",
				"abstract",
				"override",
				"virtual",
				"sealed"
			};
		}
	}
}
