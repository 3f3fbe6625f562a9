/*
 * Reconnects or removes diagram connectors for an Inherited link when one of its ends gets a new
 * role player. The rule starts disabled and fires at top-level commit with an explicit priority.
 * It walks every presentation element of the link, acting only on BinaryLinkShape instances that
 * sit on a ClassesDiagram.
 */
using System;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using EvtaTro.ClassesLanguage;

namespace EvtaTro.ClassesLanguage
{
	[RuleOn(typeof(Inherited), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		/// <summary>
		/// Called by the rules engine to execute the request to call back on our methods.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// A link can be shown by several presentation elements, so each one is checked and
			// fixed in turn.
			var links = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			foreach (var link in links)
			{
				BinaryLinkShape shape = link.Presentation as BinaryLinkShape;
				if (shape != null)
				{
					ClassesDiagram classesDiagram = shape.Diagram as ClassesDiagram;
					if (classesDiagram != null)
					{
						// A null new role player leaves the connector nothing to attach to, so it
						// is deleted in the else branch.
						if (e.NewRolePlayer != null)
						{
							NodeShape source;
							NodeShape target;
							// The diagram decides which node shapes the connector should join. If
							// either comes back null, the connector cannot be drawn and is
							// deleted.
							classesDiagram.GetSourceAndTargetForConnector(shape, out source, out target);
							if (source != null && target != null)
							{
								// Each end is assigned only when it differs, so an end that is
								// already correct is left untouched in the transaction.
								if (!object.Equals(source, shape.FromShape))
								{
									shape.FromShape = source;
								}
								if (!object.Equals(shape.ToShape, target))
								{
									shape.ToShape = target;
								}
							}
							else
							{
								shape.Delete();
							}
						}
						else
						{
							shape.Delete();
						}
					}
				}
			}
		}
	}
}
