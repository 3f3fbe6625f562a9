// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Where a decorator sits along a connector: near its source, middle or target, above or below the line.</summary>
    public enum ConnectorDecoratorPosition
    {
        SourceTop,
        SourceBottom,
        CenterTop,
        TargetTop,
        TargetBottom,
    }
}
