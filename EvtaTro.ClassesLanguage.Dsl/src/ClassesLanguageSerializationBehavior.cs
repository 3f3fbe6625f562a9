using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// This is the DomainXmlSerializationBehavior class for the ClassesLanguage domain model.
	/// </summary>
	/// <remarks>
	/// Do not change the declaration from sealed unless the authored Domain Specific Language has specified a property for DerivationMode,
	/// and that has been set to "Permitted".
	/// </remarks>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "Generated code.")]
	public sealed class ClassesLanguageSerializationBehavior : ClassesLanguageSerializationBehaviorBase
	{
		/// <summary>
		/// Retrieves a singleton instance of ClassesLanguageSerializationBehavior
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Generated code.")]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static ClassesLanguageSerializationBehavior Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ClassesLanguageSerializationBehavior();
				}
				return instance;
			}
		}
		private static ClassesLanguageSerializationBehavior instance;
		/// <summary>
		/// ClassesLanguageSerializationBehavior Constructor
		/// </summary>
		private ClassesLanguageSerializationBehavior()
		{
		}
	}
}
