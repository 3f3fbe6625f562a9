namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// Lightweight directive processor for working with StateMachineLanguageDirectiveProcessor extension
	/// </summary>
	public sealed class StateMachineLanguageDirectiveProcessor : StateMachineLanguageDirectiveProcessorBase
	{
		/// <summary>
		/// Constructs an instance of the <see cref="StateMachineLanguageDirectiveProcessor"/> class.
		/// </summary>
		public StateMachineLanguageDirectiveProcessor()
		{
		}
	}
}
