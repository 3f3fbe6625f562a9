// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation), written
// from the code that the project's directive processors generate: the base class of a template that reads DSL models.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
    /// <summary>
    /// Base class of templates that use a DSL directive: the directive processors' code registers domain models before
    /// <see cref="Initialize"/> creates the store, and loads the model into <see cref="Store"/> after it.
    /// </summary>
    public abstract class ModelingTextTransformation : Microsoft.VisualStudio.TextTemplating.TextTransformation
    {
        private readonly List<Type> domainModelTypes = new List<Type>();
        private Store store;

        /// <summary>The store the directives load their models into; created by <see cref="Initialize"/>.</summary>
        public Store Store
        {
            get { return this.store; }
        }

        /// <summary>Registers a domain model for the store; called by the directives' code before the store is created.</summary>
        public void AddDomainModel(Type domainModelType)
        {
            if (domainModelType == null) throw new ArgumentNullException("domainModelType");
            if (!this.domainModelTypes.Contains(domainModelType)) this.domainModelTypes.Add(domainModelType);
        }

        /// <summary>
        /// Creates the store with the registered domain models. A host-specific template's host serves the store's
        /// services when it is a service provider (as the Visual Studio host is).
        /// </summary>
        public override void Initialize()
        {
            System.Reflection.PropertyInfo host = this.GetType().GetProperty("Host");
            this.store = new Store(host == null ? null : host.GetValue(this, null) as IServiceProvider);
            this.store.LoadDomainModels(this.domainModelTypes.ToArray());
            base.Initialize();
        }

        /// <summary>
        /// Runs the store's validation methods of the given categories ("open|load|save|menu", any case) and adds their
        /// messages to <paramref name="errors"/>: errors as errors, warnings and messages as warnings.
        /// </summary>
        public void ValidateStore(string categories, CompilerErrorCollection errors)
        {
            if (errors == null) throw new ArgumentNullException("errors");
            ValidationCategories parsed = 0;
            foreach (string name in (categories ?? string.Empty).Split(new[] { '|', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ValidationCategories category;
                if (Enum.TryParse(name.Trim(), true, out category)) parsed |= category;
                else errors.Add(new CompilerError(null, -1, -1, null, "Unknown validation category '" + name.Trim() + "'."));
            }
            if (parsed == 0 || this.store == null) return;
            ValidationController controller = new ValidationController();
            controller.AddObserver(new ErrorsObserver(errors));
            controller.Validate(this.store, parsed);
        }

        /// <summary>
        /// Turns <paramref name="path"/>, relative to the model file's folder, into the same file's path relative to the
        /// template file's folder (rooted paths are returned unchanged).
        /// </summary>
        public static string ConvertModelRelativePathToTemplateRelativePath(string modelPath, string templatePath, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path)) return path;
            string target = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(modelPath)), path));
            string templateFolder = Path.GetDirectoryName(Path.GetFullPath(templatePath)) + Path.DirectorySeparatorChar;
            string relative = Uri.UnescapeDataString(new Uri(templateFolder).MakeRelativeUri(new Uri(target)).ToString());
            return relative.Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>Disposes the store.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.store != null)
            {
                ((IDisposable)this.store).Dispose();
                this.store = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>Copies validation messages into a template's error collection.</summary>
        private sealed class ErrorsObserver : ValidationMessageObserver
        {
            private readonly CompilerErrorCollection errors;

            internal ErrorsObserver(CompilerErrorCollection errors) { this.errors = errors; }

            protected override void OnValidationMessageAdded(ValidationMessage message)
            {
                string text = string.IsNullOrEmpty(message.Code) ? message.Description : message.Code + ": " + message.Description;
                this.errors.Add(new CompilerError(null, -1, -1, message.Code, text) { IsWarning = message.Type != ViolationType.Error });
            }
        }
    }
}
