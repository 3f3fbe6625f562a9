// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// Shows a validation controller's messages in the Error List, through the real Shell
    /// <see cref="ErrorListProvider"/>; each validation run replaces the messages of the previous one.
    /// </summary>
    public class ErrorListObserver : ValidationMessageObserver
    {
        private ErrorListProvider errorList;

        /// <summary>Initializes the observer with the environment's services.</summary>
        public ErrorListObserver(IServiceProvider serviceProvider)
        {
            this.errorList = new ErrorListProvider(serviceProvider) { ProviderName = "Validation", ProviderGuid = new Guid("a6b1f0d4-5c73-4f3f-9a41-5f0c9a7b2e11") };
        }

        /// <summary>Adds the message to the Error List, at the file of the document that holds its first element.</summary>
        protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
        {
            if (this.errorList == null) return;
            ModelElement element = addedMessage.ReferencedModelElements.FirstOrDefault();
            ErrorListItem item = new ErrorListItem(addedMessage.Description, Category(addedMessage.Type), element == null ? null : ModelingDocData.FileNameOf(element.Store), 0, 0);
            this.errorList.Tasks.Add(item.Task);
        }

        /// <summary>Removes the messages of the previous run.</summary>
        internal void Clear()
        {
            if (this.errorList != null) this.errorList.Tasks.Clear();
        }

        /// <summary>Removes the observer's messages from the Error List.</summary>
        public void Dispose()
        {
            if (this.errorList == null) return;
            this.errorList.Tasks.Clear();
            this.errorList.Dispose();
            this.errorList = null;
        }

        private static TaskErrorCategory Category(ViolationType type)
        {
            switch (type)
            {
                case ViolationType.Error: return TaskErrorCategory.Error;
                case ViolationType.Warning: return TaskErrorCategory.Warning;
                default: return TaskErrorCategory.Message;
            }
        }
    }
}
