// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The validation controller of a designer document: it keeps the messages of its last run
    /// (<see cref="ErrorMessages"/> are the errors among them) and clears its Error List observers before each run.
    /// </summary>
    public class VsValidationController : ValidationController
    {
        private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

        /// <summary>Initializes the controller; <paramref name="toolWindowType"/> is the designer's model explorer.</summary>
        public VsValidationController(IServiceProvider serviceProvider, Type toolWindowType)
        {
        }

        /// <summary>The errors of the last validation run.</summary>
        public ICollection<ValidationMessage> ErrorMessages
        {
            get { return this.messages.Where(m => m.Type == ViolationType.Error).ToList(); }
        }

        /// <summary>Forgets the messages of the last run and removes them from the Error List.</summary>
        public void ClearMessages()
        {
            this.messages.Clear();
            foreach (ErrorListObserver observer in this.Observers.OfType<ErrorListObserver>()) observer.Clear();
        }

        internal override void OnValidationStarting()
        {
            base.OnValidationStarting();
            this.ClearMessages();
        }

        internal override void AddMessage(ValidationMessage message)
        {
            this.messages.Add(message);
            base.AddMessage(message);
        }
    }
}
