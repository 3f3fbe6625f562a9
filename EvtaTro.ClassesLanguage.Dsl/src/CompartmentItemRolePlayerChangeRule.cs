/*
 * Refreshes compartments when a link that places an item in a compartment is re-pointed, that is,
 * when either end of one of eight watched relationships gets a new role player. Like the name
 * rule, it starts disabled, fires at top-level commit, and forwards to a static overload that
 * takes a repaintOnly flag. For each matching relationship, it decides which end moved. If the
 * owning end moved, the owner is found through the link. Otherwise it is found from the new child.
 * In both cases the owner goes to CompartmentItemAddRule.UpdateCompartments with the shape type
 * and compartment name.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;


namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// RolePlayerChangeRule that watches roles for the relationships shown in compartments
	/// </summary>
	[RuleOn(typeof(InterfaceHasEvents), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(InterfaceHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasEvents), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasFields), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(ClassHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(DelegateHasParameters), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
		/// <summary>
		/// Entry point for the rules engine; it always requests a full update by passing false for
		/// repaintOnly.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			RolePlayerChanged(e, false);
		}

		/// <summary>
		/// Called by the rules engine to execute the <see cref="RolePlayerChanged(Microsoft.VisualStudio.Modeling.RolePlayerChangedEventArgs)" /> method.
		/// </summary>
		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
		{
			// A null argument is rejected before the relationship type is examined.
			if (e == null)
				throw new ArgumentNullException("e");
			// IsAssignableFrom on the relationship's implementation class means a relationship
			// class derived from InterfaceHasEvents also matches this block, not just
			// InterfaceHasEvents itself.
			if (typeof(InterfaceHasEvents).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// DomainRole is the role whose player was replaced. When it is the source (owning)
				// side, the link now points at the new owner, so the owner is read through the
				// link with the FromLastLink getter. Moving an Event from one interface to another
				// takes this branch.
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeEventsCompartmentFromLastLink((InterfaceHasEvents)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "EventsCompartment", repaintOnly);
				}
				else
				{
					// Otherwise the child end moved: the link keeps its owner but now holds a
					// different Event, so the lookup starts from NewRolePlayer. The direct cast
					// throws InvalidCastException if that role player is not an Event.
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeEventsCompartment((Event)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "EventsCompartment", repaintOnly);
				}
			}
			// Interface methods use the same two-way split: the link-based lookup when the owner
			// changes, and the NewRolePlayer lookup when the method changes.
			if (typeof(InterfaceHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeMethodsCompartmentFromLastLink((InterfaceHasMethods)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "MethodsCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeMethodsCompartment((Method)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "MethodsCompartment", repaintOnly);
				}
			}
			// Interface properties follow the same split, with the new role player cast to
			// Property on the child side.
			if (typeof(InterfaceHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapePropertiesCompartmentFromLastLink((InterfaceHasProperties)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapePropertiesCompartment((Property)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
			}
			// The class relationships repeat the pattern for ClassCompartmentShape. Events,
			// methods and properties therefore each have one interface relationship and one class
			// relationship watched here.
			if (typeof(ClassHasEvents).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeEventsCompartmentFromLastLink((ClassHasEvents)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "EventsCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeEventsCompartment((Event)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "EventsCompartment", repaintOnly);
				}
			}
			// Fields are watched only through ClassHasFields, so only class shapes are updated for
			// them.
			if (typeof(ClassHasFields).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeFieldsCompartmentFromLastLink((ClassHasFields)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "FieldsCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeFieldsCompartment((Field)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "FieldsCompartment", repaintOnly);
				}
			}
			// Class methods use the same split, with the link cast to ClassHasMethods on the owner
			// side.
			if (typeof(ClassHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeMethodsCompartmentFromLastLink((ClassHasMethods)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "MethodsCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeMethodsCompartment((Method)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "MethodsCompartment", repaintOnly);
				}
			}
			// Class properties use the same split, with the link cast to ClassHasProperties on the
			// owner side.
			if (typeof(ClassHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapePropertiesCompartmentFromLastLink((ClassHasProperties)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapePropertiesCompartment((Property)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "PropertiesCompartment", repaintOnly);
				}
			}
			// Delegate parameters are the last case; when no block matches, the method returns
			// without calling UpdateCompartments.
			if (typeof(DelegateHasParameters).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					// Re-pointing a DelegateHasParameters link to another delegate lands here, and
					// the link itself is passed to the FromLastLink getter.
					var newValue = CompartmentItemAddRule.GetDelegateForDelegateCompartmentShapeParametersCompartmentFromLastLink((DelegateHasParameters)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(DelegateCompartmentShape), "ParametersCompartment", repaintOnly);
				}
				else
				{
					var newValue = CompartmentItemAddRule.GetDelegateForDelegateCompartmentShapeParametersCompartment((Parameter)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(newValue, typeof(DelegateCompartmentShape), "ParametersCompartment", repaintOnly);
				}
			}
		}
	}
}
