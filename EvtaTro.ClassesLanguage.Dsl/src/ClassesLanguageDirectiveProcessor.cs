namespace EvtaTro.ClassesLanguage
{
    /// <summary>
    /// Lightweight directive processor for working with ClassesLanguageDirectiveProcessor extension
    /// </summary>
    public sealed class ClassesLanguageDirectiveProcessor : ClassesLanguageDirectiveProcessorBase
    {
        /// <summary>
        /// Constructs an instance of the <see cref="ClassesLanguageDirectiveProcessor"/> class.
        /// </summary>
        public ClassesLanguageDirectiveProcessor()
        {
        }
    }
}
