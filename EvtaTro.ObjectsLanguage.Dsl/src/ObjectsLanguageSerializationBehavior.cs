using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageSerializationBehavior
	public abstract class ObjectsLanguageSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;

		protected ObjectsLanguageSerializationBehaviorBase() { }

#if !Orcas
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes { [DebuggerStepThrough] get { return null; } }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (null == serializerTypes)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customSerializerTypes = CustomSerializerTypes;
					int customTypeCount = (null != customSerializerTypes) ? customSerializerTypes.Count : 0;
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(7 + customTypeCount);
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectsModel.DomainClassId, typeof(ObjectsModelSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Object.DomainClassId, typeof(ObjectSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectsModelHasObjects.DomainClassId, typeof(ObjectsModelHasObjectsSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Composition.DomainClassId, typeof(CompositionSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectShape.DomainClassId, typeof(ObjectShapeSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CompositionConnector.DomainClassId, typeof(CompositionConnectorSerializer)));
                    serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ObjectsModelDiagram.DomainClassId, typeof(ObjectsModelDiagramSerializer)));
					if (0 < customTypeCount) serializerTypes.AddRange(customSerializerTypes);
				}

				return serializerTypes.AsReadOnly();
			}
		}
#endif
	}
	public sealed class ObjectsLanguageSerializationBehavior : ObjectsLanguageSerializationBehaviorBase
	{
		#region Singleton Code
		static ObjectsLanguageSerializationBehavior instance;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ObjectsLanguageSerializationBehavior Instance
		{
			get
			{
				if (null == instance) instance = new ObjectsLanguageSerializationBehavior();
				return instance;
			}
		}
		private ObjectsLanguageSerializationBehavior() { }
		#endregion
	}
    public class ObjectsLanguageSerializationBehaviorMonikerResolver : SimpleMonikerResolver
    {
        private DomainXmlSerializerDirectory directory;
        public ObjectsLanguageSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store)
        {
            Debug.Assert(null != directory);
            if (null == directory) throw new ArgumentNullException("directory");
            this.directory = directory;
        }

        protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
        {
            if (!IsDisposed && null != directory && null != domainClassInfo)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
                if (null != serializer)
                    return !String.IsNullOrEmpty(serializer.MonikerTagName);
            }
            return false;
        }
        protected override string CalculateQualifiedName(ModelElement mel)
        {
            if (!IsDisposed && null != directory && null != mel)
            {
                string qualifiedName = String.Empty;
                DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
                if (null != serializer) qualifiedName = serializer.CalculateQualifiedName(directory, mel);

                return qualifiedName;
            }
            return String.Empty;
        }
        protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
        {
            if (null != serializationResult)
            {
                ObjectsLanguageSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
            }
        }
        protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
        {
            if (null != serializationResult)
            {
                ObjectsLanguageSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
            }
            base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
        }
        protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
        {
            if (null != context)
            {
                ObjectsLanguageSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
            }
            base.OnAmbiguousMoniker(context, moniker, element1, element2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        protected override string UnresolvedMonikerExceptionMessage
        {
            [DebuggerStepThrough]
            get { return ObjectsLanguageSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument"); }
        }
    }
    #endregion
}
