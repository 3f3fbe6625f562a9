// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>A load or save message in the Error List, at the file, line and column the serializer gave.</summary>
    public class SerializationErrorListItem : ErrorListItem
    {
        /// <summary>Initializes the item from a serialization message (lines and columns are 1-based in the message, 0-based in the task).</summary>
        public SerializationErrorListItem(IServiceProvider serviceProvider, SerializationMessage message)
            : base(message.Message, Category(message.Kind), message.Location, Math.Max(message.Line - 1, 0), Math.Max(message.Column - 1, 0))
        {
        }

        private static TaskErrorCategory Category(SerializationMessageKind kind)
        {
            switch (kind)
            {
                case SerializationMessageKind.Error: return TaskErrorCategory.Error;
                case SerializationMessageKind.Warning: return TaskErrorCategory.Warning;
                default: return TaskErrorCategory.Message;
            }
        }
    }
}
