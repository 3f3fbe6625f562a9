using System;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Provides a view implementation for document data.  Currently derives from StateMachineLanguageDocViewBase.
	/// </summary>
	internal class StateMachineLanguageDocView : StateMachineLanguageDocViewBase
	{
		public StateMachineLanguageDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
    }//end class StateMachineLanguageDocView
}//end namespace EvtaTro.StateMachineLanguage
