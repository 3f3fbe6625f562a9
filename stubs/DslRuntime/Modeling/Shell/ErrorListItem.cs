// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>One entry of the Error List: a real Shell <see cref="ErrorTask"/> with its text, kind, file and position.</summary>
    public class ErrorListItem
    {
        internal ErrorListItem(string text, TaskErrorCategory category, string document, int line, int column)
        {
            this.Task = new ErrorTask
            {
                Text = text ?? string.Empty,
                ErrorCategory = category,
                Category = TaskCategory.BuildCompile,
                Document = document ?? string.Empty,
                Line = line,
                Column = column,
            };
        }

        /// <summary>The task the Error List shows.</summary>
        internal ErrorTask Task { get; }
    }
}
