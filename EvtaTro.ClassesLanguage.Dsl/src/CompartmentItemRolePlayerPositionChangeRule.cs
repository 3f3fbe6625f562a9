/*
 * Refreshes compartments when items change position inside one of the eight watched relationships.
 * It starts disabled, fires at top-level commit, and forwards to a static overload that takes a
 * repaintOnly flag. For each matching relationship, it acts only when the element that moved plays
 * the target (child) role. It finds that element's owner with a CompartmentItemAddRule getter and
 * passes the owner to CompartmentItemAddRule.UpdateCompartments with the shape type and
 * compartment name.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;


namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// RolePlayerPositionChangeRule that watches roles for the relationships shown in compartments
	/// </summary>
	[RuleOn(typeof(InterfaceHasEvents), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasEvents), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasFields), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(DelegateHasParameters), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		/// <summary>
		/// The rules engine path always passes repaintOnly as false.
		/// </summary>
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			RolePlayerPositionChanged(e, false);
		}
		/// <summary>
		/// Called by the rules engine to execute the <see cref="RolePlayerPositionChanged(Microsoft.VisualStudio.Modeling.RolePlayerOrderChangedEventArgs)" /> method.
		/// </summary>
		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
		{
			// A null argument is rejected before any relationship check.
			if (e == null)
				throw new ArgumentNullException("e");
			// CounterpartRolePlayer is the element whose position changed in the list held by the
			// other end. When the counterpart role is not the source, the moved element is the
			// child, for example an Event moved within its interface's event list, and the owner
			// is found starting from it. Reorders where the counterpart is the source end cause no
			// update.
			if (typeof(InterfaceHasEvents).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					// The direct cast throws InvalidCastException if the counterpart is not an
					// Event.
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeEventsCompartment((Event)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "EventsCompartment", repaintOnly);
				}
			}
			// Reordering methods on an interface follows the same child-side test and lookup.
			if (typeof(InterfaceHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeMethodsCompartment((Method)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "MethodsCompartment", repaintOnly);
				}
			}
			if (typeof(InterfaceHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapePropertiesCompartment((Property)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
			}
			// Class events use the class getter and ClassCompartmentShape but are otherwise
			// handled identically to interface events.
			if (typeof(ClassHasEvents).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeEventsCompartment((Event)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "EventsCompartment", repaintOnly);
				}
			}
			// Field reordering is handled only for class shapes.
			if (typeof(ClassHasFields).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeFieldsCompartment((Field)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "FieldsCompartment", repaintOnly);
				}
			}
			if (typeof(ClassHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeMethodsCompartment((Method)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "MethodsCompartment", repaintOnly);
				}
			}
			if (typeof(ClassHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapePropertiesCompartment((Property)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
			}
			// Parameter reordering on a delegate is the final case; if no block matched, the
			// method returns having changed nothing.
			if (typeof(DelegateHasParameters).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (!e.CounterpartDomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetDelegateForDelegateCompartmentShapeParametersCompartment((Parameter)e.CounterpartRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(DelegateCompartmentShape), "ParametersCompartment", repaintOnly);
				}
			}
		}
	}
}
