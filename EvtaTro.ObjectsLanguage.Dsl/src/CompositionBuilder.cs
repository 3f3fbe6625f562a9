using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using EvtaTro.ObjectsLanguage;
namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// Class that provides support for connecting elements
	///  of type Object
	/// to each other using relationships of type Composition 	/// using a CompositionTool click or drag of the mouse
	/// </summary>
	public static class CompositionBuilder
	{
		/// <summary>
		/// Return true if the given element can be the source (parent) of a Composition.
		/// </summary>
		/// <param name="candidate">Candidate presentation element.</param>
		/// <returns></returns>
		public static bool CanAcceptSource(ModelElement candidate)
		{
			if (candidate != null)
			{
				if (candidate is Object)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Return true if the given element can be the target (child) of a Composition.
		/// </summary>
		/// <param name="candidate">Candidate presentation element.</param>
		/// <returns></returns>
		public static bool CanAcceptTarget(ModelElement candidate)
		{
			if (candidate != null)
			{
				if (candidate is Object)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Return true if the given source and target can be connected with a Composition.
		/// </summary>
		/// <param name="candidateSource">Candidate source element.</param>
		/// <param name="candidateTarget">Candidate target element.</param>
		/// <returns>true if a Composition can connect the two, otherwise false</returns>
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
            bool canAccept = CanAcceptSource(candidateSource);
            if (!canAccept || candidateTarget == null)
            {
                return canAccept;
            }

			if (candidateSource is Object)
			{
				if (candidateTarget is Object)
				{
				    Object source = candidateSource as Object;
				    Object target = candidateTarget as Object;

                    if (target == null || source == null || Composition.GetLinks(source, target).Count > 0)
                        return false;

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Create a new link of type Composition
		/// using specified source and target.
		/// </summary>
		/// <param name="source">Source model element.</param>
		/// <param name="target">Target model element.</param>
		/// <returns>Composition relationship</returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			if(source == null)
			{
				throw new ArgumentNullException("source");
			}
			if(target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Object)
				{
					if (target is Object)
					{
					    Object relationshipSource = source as Object;
					    Object relationshipTarget = target as Object;
						ElementLink newRelationship = new Composition(relationshipSource, relationshipTarget);
						if (DomainClassInfo.HasNameProperty(newRelationship))
						{
							DomainClassInfo.SetUniqueName(newRelationship);
						}
						return newRelationship;
					}
				}
			}
			Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new InvalidOperationException();
		}
	}
}
