// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>The data of a document open in the environment, known to its running document table by a cookie.</summary>
    public abstract class DocData
    {
        /// <summary>The running document table's cookie for the document (0 until the environment registers it).</summary>
        public uint Cookie { get; internal set; }
    }
}
