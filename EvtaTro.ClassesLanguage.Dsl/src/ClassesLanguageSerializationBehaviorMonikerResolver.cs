/*
 * Resolves monikers in a store using per-domain-class XML serializers taken from the directory
 * passed to the constructor. Both monikerizing overrides look up the serializer by the element's
 * domain class Id. A class is monikerizable only when its serializer has a non-empty moniker tag
 * name, and that serializer also computes the qualified name. The deserialization failure
 * callbacks add messages through the serialization messages class; for duplicate links and
 * ambiguous monikers the base handling then runs as well.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Diagnostics;

namespace EvtaTro.ClassesLanguage
{
	#region ClassesLanguageSerializationBehaviorMonikerResolver class

	/// <summary>
	/// The Moniker Resolver for this DomainModel.
	/// </summary>
	public class ClassesLanguageSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		#region Constructor, Data Members

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store within which to resolve monikers.</param>
		/// <param name="directory">Used to retrieve the serializers.</param>
		public ClassesLanguageSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			// Debug builds stop at the assert; release builds still reject null with the exception
			// below.
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			this.directory = directory;
		}
		/// <summary>
		/// Assigned once in the constructor after the null check.
		/// </summary>
		private DomainXmlSerializerDirectory directory;

		#endregion // Constructor, Data Members

		#region Required Overrides

		/// <summary>
		/// See MonikerResolver.CanBeMonikerized.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// A disposed resolver or a null class answers false instead of throwing.
			if (IsDisposed || directory == null || domainClassInfo == null)
				return false;
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			if (serializer != null)
			{
				// A class whose serializer has an empty moniker tag name is treated as not
				// monikerizable.
				return !string.IsNullOrEmpty(serializer.MonikerTagName);
			}
			return false;
		}

		/// <summary>
		/// See MonikerResolver.CalculateQualifiedName.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			// A disposed resolver, a null element or a missing serializer all yield an empty
			// string.
			if (IsDisposed || directory == null || mel == null)
				return string.Empty;
			string result = string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
			if (serializer != null)
			{
				result = serializer.CalculateQualifiedName(directory, mel);
			}
			return result;
		}

		#endregion // Required Overrides

		#region Monikerization exception handling (deserialization only)

		/// <summary>
		/// See MonikerResolver.OnUnresolvedMoniker.
		/// </summary>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				// Only a message is recorded here; unlike the two handlers below, the base handler
				// is not called.
				ClassesLanguageSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}

		/// <summary>
		/// See MonikerResolver.OnMonikerResolvedToDuplicateLink.
		/// </summary>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			// The base handler runs even when no result was supplied to record a message.
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}

		/// <summary>
		/// See MonikerResolver.OnAmbiguousMoniker.
		/// </summary>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				ClassesLanguageSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			// The base handler runs whether or not a context was available for the warning.
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}

		/// <summary>
		/// See MonikerResolver.UnresolvedMonikerExceptionMessage.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[DebuggerStepThrough]
			get
			{
				return ClassesLanguageSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument");
			}
		}

		#endregion // Monikerization exception handling (deserialization only)
	}
	#endregion // ClassesLanguageSerializationBehaviorMonikerResolver class
}
