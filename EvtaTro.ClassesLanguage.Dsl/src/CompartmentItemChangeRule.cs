/*
 * Keeps compartment shapes in step when the Name of an Event, Method, Property, Field or Parameter
 * changes. The rule is attached to those five domain classes and starts disabled. Once enabled, it
 * fires when the outermost transaction commits. The engine entry point forwards to a static
 * overload that also takes a repaintOnly flag. That overload tests each watched kind and name pair
 * in turn, finds the owning element through a CompartmentItemAddRule getter, and passes it to
 * CompartmentItemAddRule.UpdateCompartments with a shape type and compartment name.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;


namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// ChangeRule that watches the names of members and parameters shown in compartments
	/// </summary>
	[RuleOn(typeof(Event), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Property), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Field), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Parameter), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Method), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
		/// <summary>
		/// Called by the rules engine to execute the request to call back on our properties.
		/// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			// The rules engine path always asks for a full update by passing repaintOnly as false;
			// only a direct caller of the static overload can choose otherwise.
			ElementPropertyChanged(e, false);
		}

		/// <summary>
		/// Called by the rules engine to execute the <see cref="ElementPropertyChanged(Microsoft.VisualStudio.Modeling.ElementPropertyChangedEventArgs)" /> method.
		/// </summary>
		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
		{
			// A null argument is rejected before any lookup or update happens.
			if (e == null)
				throw new ArgumentNullException("e");
			// The checks are independent ifs, not else-ifs, so one change can satisfy more than
			// one block. For example, an Event rename matches this interface block and the class
			// block further down, and both lookups run. A change to any property other than Name
			// matches no block and does nothing.
			if (e.ModelElement is Event && e.DomainProperty.Id == Event.NameDomainPropertyId)
			{
				// The getter is handed the renamed element itself, and whatever it returns is
				// passed on together with InterfaceCompartmentShape and the events compartment
				// name.
				var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeEventsCompartment((Event)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "EventsCompartment", repaintOnly);
			}
			if (e.ModelElement is Method && e.DomainProperty.Id == Method.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapeMethodsCompartment((Method)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "MethodsCompartment", repaintOnly);
			}
			if (e.ModelElement is Property && e.DomainProperty.Id == Property.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetInterfaceForInterfaceCompartmentShapePropertiesCompartment((Property)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(InterfaceCompartmentShape), "PropertiesCompartment", repaintOnly);
			}
			// This is the same Event rename test as the interface block above, but here the owner
			// is looked up for ClassCompartmentShape.
			if (e.ModelElement is Event && e.DomainProperty.Id == Event.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeEventsCompartment((Event)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "EventsCompartment", repaintOnly);
			}
			// Fields appear only in this class block, so a Field rename updates only the class
			// shape's fields compartment.
			if (e.ModelElement is Field && e.DomainProperty.Id == Field.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeFieldsCompartment((Field)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "FieldsCompartment", repaintOnly);
			}
			if (e.ModelElement is Method && e.DomainProperty.Id == Method.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapeMethodsCompartment((Method)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "MethodsCompartment", repaintOnly);
			}
			if (e.ModelElement is Property && e.DomainProperty.Id == Property.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetClassForClassCompartmentShapePropertiesCompartment((Property)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(ClassCompartmentShape), "PropertiesCompartment", repaintOnly);
			}
			// Parameter renames are routed only to DelegateCompartmentShape's
			// ParametersCompartment.
			if (e.ModelElement is Parameter && e.DomainProperty.Id == Parameter.NameDomainPropertyId)
			{
				var newValue = CompartmentItemAddRule.GetDelegateForDelegateCompartmentShapeParametersCompartment((Parameter)e.ModelElement);
				CompartmentItemAddRule.UpdateCompartments(newValue, typeof(DelegateCompartmentShape), "ParametersCompartment", repaintOnly);
			}
		}
	}
}
