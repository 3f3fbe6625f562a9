using System;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// Class to help in the creation of <see cref="Inherited"/> instances
	/// based on validation rules defined in the graphical designer.
	/// </summary>
	public static class InheritedBuilder
	{
		private static bool CanAcceptTypeAsSource(ModelElement candidate)
		{
			return true;
		}

		private static bool CanAcceptTypeAsTarget(ModelElement candidate)
		{
			return true;
		}

		private static bool CanAcceptTypeAndTypeAsSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == candidateTarget)
				return false;
			if (candidateSource is Interface && candidateTarget is Class)
				return false;
			return true;
		}

		#region Source
		/// <summary>
		/// Custom candidate source validation code for Inherited.
		/// If this method returns <see langword="false" />, then <see cref="M:CanAcceptSourceAndTarget"/> will also return <see langword="false" />.
		/// </summary>
		/// <param name="candidate">The proposed source of a <see cref="Inherited"/>. It will not be <see langword="null"/>.</param>
		/// <returns>A value indicating whether the candidate source is valid.</returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate == null) return false;

			if (candidate is Type)
			{
				return CanAcceptTypeAsSource((Type)candidate);
			}
			return false;
		}
		#endregion // Source
		#region Target
		/// <summary>
		/// Custom candidate target validation code for Inherited.
		/// If this method returns <see langword="false" />, then <see cref="M:CanAcceptSourceAndTarget"/> will also return <see langword="false" />.
		/// </summary>
		/// <param name="candidate">The proposed target of a <see cref="Inherited"/>. It will not be <see langword="null"/>.</param>
		/// <returns>A value indicating whether the candidate target is valid.</returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate == null) return false;

			if (candidate is Type)
			{
				return CanAcceptTypeAsTarget((Type)candidate);
			}
			return false;
		}
		#endregion // Target
		#region Source and target
		/// <summary>
		/// Custom candidate validation code for Inherited.
		/// </summary>
		/// <param name="candidateSource">The proposed source of a <see cref="Inherited"/>. May be <see langword="null"/>.</param>
		/// <param name="candidateTarget">The proposed target of a <see cref="Inherited"/>. May be <see langword="null"/>.</param>
		/// <returns>A value indicating whether the candidate source or the candidate target is valid.</returns>
		public static bool CanAcceptSourceAndTarget(ModelElement candidateSource, ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}

			bool sourceAccepted = CanAcceptSource(candidateSource);
			if (!sourceAccepted || candidateTarget == null)
			{
				return sourceAccepted;
			}

			if (candidateSource is Type)
			{
				if (candidateTarget is Type)
				{
					Type source = (Type)candidateSource;
					Type target = (Type)candidateTarget;
					// First, check the directional acceptances
					if (!CanAcceptTypeAndTypeAsSourceAndTarget(source, target))
						return false;

					// Do not allow exact duplicates
					if (target != null && source != null && Inherited.GetLinks(source, target).Count > 0)
						return false;

					return true;
				}
			}

			return false;
		}
		#endregion // Source and target
		#region Connect
		/// <summary>
		/// Custom connection code for Inherited.
		/// </summary>
		/// <param name="source">The source of the new <see cref="Inherited"/></param>
		/// <param name="target">The target of the new <see cref="Inherited"/></param>
		/// <returns>A new <see cref="Inherited"/> linking <paramref name="source"/> to <paramref name="target"/></returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if (source == null) throw new ArgumentNullException("source");
			if (target == null) throw new ArgumentNullException("target");

			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Type)
				{
					if (target is Type)
					{
						Type cSource = (Type)source;
						Type cTarget = (Type)target;

						Inherited link = new Inherited(cSource, cTarget);
						if (DomainClassInfo.HasNameProperty(link))
						{
							DomainClassInfo.SetUniqueName(link);
						}
						return link;
					}
				}
			}
			System.Diagnostics.Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new InvalidOperationException();
		}
		#endregion // Connect
	}
}
