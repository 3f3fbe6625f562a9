using System;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineLanguage
{
	#region StateMachineLanguageDocData class
	/// <summary>
	/// The DocData class for the StateMachineLanguage DocData.
	/// </summary>
	/// <remarks>
	/// This class is responsible for the loading and saving of the document.
	/// Other responsibilities include:
	/// <list type="bullet">
	/// 	<item>
	/// 		Representing the document with the store, which holds the models and elements for this document
	/// 	</item>
	/// 	<item>
	/// 		Monitoring changes to the document
	/// 	</item>
	/// 	<item>
	/// 		Initiating validation on save and error reporting
	/// 	</item>
	/// </list>
	/// </remarks>
	internal class StateMachineLanguageDocData : StateMachineLanguageDocDataBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageDocData"/> class.
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		/// <param name="editorFactoryId">The Guid of the editor factory</param>
		public StateMachineLanguageDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
	}
	#endregion
}
