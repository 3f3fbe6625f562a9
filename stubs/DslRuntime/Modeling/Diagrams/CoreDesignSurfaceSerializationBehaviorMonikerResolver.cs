// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Globalization;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Resolves monikers that target design-surface classes, by the qualified names their serializers calculate.</summary>
    public class CoreDesignSurfaceSerializationBehaviorMonikerResolver : SimpleMonikerResolver
    {
        private readonly DomainXmlSerializerDirectory directory;

        public CoreDesignSurfaceSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store)
        {
            this.directory = directory;
        }

        protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
        {
            DomainClassXmlSerializer serializer = this.IsDisposed || this.directory == null || domainClassInfo == null ? null : this.directory.GetSerializer(domainClassInfo.Id);
            return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
        }

        protected override string CalculateQualifiedName(ModelElement mel)
        {
            DomainClassXmlSerializer serializer = this.IsDisposed || this.directory == null || mel == null ? null : this.directory.GetSerializer(mel.GetDomainClass().Id);
            return serializer == null ? string.Empty : serializer.CalculateQualifiedName(this.directory, mel);
        }

        protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
        {
            if (serializationResult == null) return;
            SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning,
                string.Format(CultureInfo.CurrentCulture, "The reference '{0}' could not be resolved.", moniker.MonikerName), moniker.Line, moniker.Column);
        }
    }
}
