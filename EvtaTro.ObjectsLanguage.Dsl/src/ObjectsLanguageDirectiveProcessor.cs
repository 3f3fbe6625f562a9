namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Lightweight directive processor for working with ObjectsLanguageDirectiveProcessor extension
	/// </summary>
	public sealed class ObjectsLanguageDirectiveProcessor : ObjectsLanguageDirectiveProcessorBase
	{
		/// <summary>
		/// Constructs an instance of the <see cref="ObjectsLanguageDirectiveProcessor"/> class.
		/// </summary>
		public ObjectsLanguageDirectiveProcessor()
		{
		}
	}
}
