// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Why a shape's bounds are being fixed up.</summary>
    public enum BoundsFixupState
    {
        /// <summary>The shape was just created (or loaded) and placed on its diagram.</summary>
        ViewFixup,
    }
}
