// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Feedback painting while a connector is drawn; the stand-in view paints none.</summary>
    public class PaintFeedbackArgs
    {
    }
}
