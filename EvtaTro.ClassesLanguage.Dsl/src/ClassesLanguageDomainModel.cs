/*
 * Registers every element, relationship, shape, connector and rule type of the class-modeling
 * language with a Modeling SDK store, and acts as the factory the store calls to build those
 * elements and links by System.Type. The constructor passes the fixed DomainModelId to the base,
 * and the SDK reads the three Get lists to learn the classes, their properties and both ends of
 * each relationship. CreateElement and CreateElementLink map a requested type to an index through
 * lazily built static dictionaries and then switch on that index. Static singletons also supply
 * the resource manager and the chained copy and delete closure filters, and two static helpers
 * switch the seven diagram rules on or off in a given store.
 */
using Microsoft.VisualStudio.Modeling.Design;

namespace EvtaTro.ClassesLanguage
{
	#region ClassesLanguageDomainModel domain model

	/// <summary>The ClassesLanguageDomainModel Domain Specific Language (DSL).</summary>
	[System.CLSCompliant(true)]
	[DescriptionResource(@"EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0b7a1e34-5018-41c5-b169-f6421d604a48")]
	[DisplayNameResource(@"EvtaTro.ClassesLanguage.ClassesLanguageDomainModel.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	public class ClassesLanguageDomainModel : global::Microsoft.VisualStudio.Modeling.DomainModel
	{
		/// <summary>The ResourceBaseName for this DomainModel DisplayName and Description.</summary>
		public const string ResourceBaseName = @"EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx";

		#region Constructor

		/// <summary>The ClassesLanguageDomainModel Domain Specific Language (DSL).</summary>
		/// <param name="store">The Store in which this DomainModel is to be loaded.</param>
		public ClassesLanguageDomainModel(global::Microsoft.VisualStudio.Modeling.Store store)
			: base(store, DomainModelId)
		{
		}
		#endregion
		#region DomainModel methods
		/// <summary>Gets the list of generated DomainClasses for the model.</summary>
		/// <returns>An array of DomainClass Types.</returns>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			// The array mixes domain classes, domain relationships, the diagram, connector and
			// shape classes, and rule classes, and only some of them get a factory entry below.
			// Type, Member and InheritedMember are listed here but have no entry in
			// createElementMap, so CreateElement rejects them. A type added here that must be
			// creatable by type also needs a map entry and a matching switch case. A new rule also
			// needs lines in EnableDiagramRules and DisableDiagramRules.
			return new global::System.Type [] {
				typeof(global::EvtaTro.ClassesLanguage.ClassesModel),
				typeof(global::EvtaTro.ClassesLanguage.Type),
				typeof(global::EvtaTro.ClassesLanguage.Class),
				typeof(global::EvtaTro.ClassesLanguage.Interface),
				typeof(global::EvtaTro.ClassesLanguage.Member),
				typeof(global::EvtaTro.ClassesLanguage.Method),
				typeof(global::EvtaTro.ClassesLanguage.Property),
				typeof(global::EvtaTro.ClassesLanguage.Field),
				typeof(global::EvtaTro.ClassesLanguage.Event),
				typeof(global::EvtaTro.ClassesLanguage.InheritedMember),
				typeof(global::EvtaTro.ClassesLanguage.Delegate),
				typeof(global::EvtaTro.ClassesLanguage.Parameter),
				typeof(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes),
				typeof(global::EvtaTro.ClassesLanguage.ClassHasMethods),
				typeof(global::EvtaTro.ClassesLanguage.ClassHasProperties),
				typeof(global::EvtaTro.ClassesLanguage.ClassHasFields),
				typeof(global::EvtaTro.ClassesLanguage.ClassHasEvents),
				typeof(global::EvtaTro.ClassesLanguage.InterfaceHasMethods),
				typeof(global::EvtaTro.ClassesLanguage.InterfaceHasProperties),
				typeof(global::EvtaTro.ClassesLanguage.InterfaceHasEvents),
				typeof(global::EvtaTro.ClassesLanguage.Inherited),
				typeof(global::EvtaTro.ClassesLanguage.DelegateHasParameters),
				typeof(global::EvtaTro.ClassesLanguage.ClassesDiagram),
				typeof(global::EvtaTro.ClassesLanguage.InheritanceConnector),
				typeof(global::EvtaTro.ClassesLanguage.ClassCompartmentShape),
				typeof(global::EvtaTro.ClassesLanguage.InterfaceCompartmentShape),
				typeof(global::EvtaTro.ClassesLanguage.DelegateCompartmentShape),
				typeof(global::EvtaTro.ClassesLanguage.FixUpDiagram),
				typeof(global::EvtaTro.ClassesLanguage.ConnectorRolePlayerChanged),
				typeof(global::EvtaTro.ClassesLanguage.CompartmentItemAddRule),
				typeof(global::EvtaTro.ClassesLanguage.CompartmentItemDeleteRule),
				typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerChangeRule),
				typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerPositionChangeRule),
				typeof(global::EvtaTro.ClassesLanguage.CompartmentItemChangeRule),
			};
		}
		/// <summary>Gets the list of generated domain properties not related to roles in the model.</summary>
		/// <returns>An array of DomainPropertyInfo instances, each of which describes a domain property.</returns>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry binds an owning class, the property's name, its id constant and its value
			// handler type. Names repeat across owners, such as Name on Type, Member and
			// Parameter, Type on Member, Delegate and Parameter, and InitialValue on both Property
			// and Field. An entry is therefore identified by owner plus name and not by name
			// alone. The help keyword helper builds its property keys the same way.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[]
			{
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Type), "Namespace", global::EvtaTro.ClassesLanguage.Type.NamespaceDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Type.NamespacePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Type), "AccessModifier", global::EvtaTro.ClassesLanguage.Type.AccessModifierDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Type.AccessModifierPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Type), "Name", global::EvtaTro.ClassesLanguage.Type.NameDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Type.NamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Class), "InheritanceModifier", global::EvtaTro.ClassesLanguage.Class.InheritanceModifierDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Class.InheritanceModifierPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Class), "HasAutomatBehavior", global::EvtaTro.ClassesLanguage.Class.HasAutomatBehaviorDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Class.HasAutomatBehaviorPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Member), "Name", global::EvtaTro.ClassesLanguage.Member.NameDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Member.NamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Member), "AccessModifier", global::EvtaTro.ClassesLanguage.Member.AccessModifierDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Member.AccessModifierPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Member), "Type", global::EvtaTro.ClassesLanguage.Member.TypeDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Member.TypePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Member), "Static", global::EvtaTro.ClassesLanguage.Member.StaticDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Member.StaticPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Method), "Parameters", global::EvtaTro.ClassesLanguage.Method.ParametersDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Method.ParametersPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Method), "InnerCode", global::EvtaTro.ClassesLanguage.Method.InnerCodeDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Method.InnerCodePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Property), "InitialValue", global::EvtaTro.ClassesLanguage.Property.InitialValueDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Property.InitialValuePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Field), "InitialValue", global::EvtaTro.ClassesLanguage.Field.InitialValueDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Field.InitialValuePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Field), "ConstantKind", global::EvtaTro.ClassesLanguage.Field.ConstantKindDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Field.ConstantKindPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.InheritedMember), "InheritanceModifier", global::EvtaTro.ClassesLanguage.InheritedMember.InheritanceModifierDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.InheritedMember.InheritanceModifierPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.InheritedMember), "New", global::EvtaTro.ClassesLanguage.InheritedMember.NewDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.InheritedMember.NewPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Delegate), "Type", global::EvtaTro.ClassesLanguage.Delegate.TypeDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Delegate.TypePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Parameter), "Name", global::EvtaTro.ClassesLanguage.Parameter.NameDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Parameter.NamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::EvtaTro.ClassesLanguage.Parameter), "Type", global::EvtaTro.ClassesLanguage.Parameter.TypeDomainPropertyId, typeof(global::EvtaTro.ClassesLanguage.Parameter.TypePropertyHandler)),
			};
		}
		/// <summary>Gets the list of generated DomainRoles for the DomainModel.</summary>
		/// <returns>An array of DomainRoleInfo instances, each of which describes a DomainRole.</returns>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Lists both ends of each of the ten relationships, two entries apiece and twenty in
			// all, with the containing or source end first and the contained or target end second;
			// for example ClassHasMethods pairs Class with Method. The second-end ids of the nine
			// containment relationships are the ones the copy and delete closure filters key on.
			// Inherited's SourceType and TargetType ends appear in neither filter.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[]
			{
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes), "ClassesModel", global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.ClassesModelDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes), "Type", global::EvtaTro.ClassesLanguage.ClassesModelHasTypes.TypeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasMethods), "Class", global::EvtaTro.ClassesLanguage.ClassHasMethods.ClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasMethods), "Method", global::EvtaTro.ClassesLanguage.ClassHasMethods.MethodDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasProperties), "Class", global::EvtaTro.ClassesLanguage.ClassHasProperties.ClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasProperties), "Property", global::EvtaTro.ClassesLanguage.ClassHasProperties.PropertyDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasFields), "Class", global::EvtaTro.ClassesLanguage.ClassHasFields.ClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasFields), "Field", global::EvtaTro.ClassesLanguage.ClassHasFields.FieldDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasEvents), "Class", global::EvtaTro.ClassesLanguage.ClassHasEvents.ClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.ClassHasEvents), "Event", global::EvtaTro.ClassesLanguage.ClassHasEvents.EventDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasMethods), "Interface", global::EvtaTro.ClassesLanguage.InterfaceHasMethods.InterfaceDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasMethods), "Method", global::EvtaTro.ClassesLanguage.InterfaceHasMethods.MethodDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasProperties), "Interface", global::EvtaTro.ClassesLanguage.InterfaceHasProperties.InterfaceDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasProperties), "Property", global::EvtaTro.ClassesLanguage.InterfaceHasProperties.PropertyDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasEvents), "Interface", global::EvtaTro.ClassesLanguage.InterfaceHasEvents.InterfaceDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasEvents), "Event", global::EvtaTro.ClassesLanguage.InterfaceHasEvents.EventDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.Inherited), "SourceType", global::EvtaTro.ClassesLanguage.Inherited.SourceTypeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.Inherited), "TargetType", global::EvtaTro.ClassesLanguage.Inherited.TargetTypeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.DelegateHasParameters), "Delegate", global::EvtaTro.ClassesLanguage.DelegateHasParameters.DelegateDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::EvtaTro.ClassesLanguage.DelegateHasParameters), "Parameter", global::EvtaTro.ClassesLanguage.DelegateHasParameters.ParameterDomainRoleId),
			};
		}
		#endregion
		#region CreateElement and CreateElementLink methods

		/// <summary>Creates new ModelElement instances.</summary>
		/// <param name="partition">The partition that will contain the new element.</param>
		/// <param name="elementType">The System.Type of the element to create; must represent a domain class in this model.</param>
		/// <param name="propertyAssignments">Property assignments for the new element; can be <see langword='null'/>.</param>
		/// <returns>A new ModelElement instance, or <see langword='null'/> if the element type is handled elsewhere.</returns>
		/// <remarks>This method creates the element using the <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> constructor that takes Partition as an argument.</remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// A null type is rejected before the map is built or read, so the dictionary lookup
			// below never receives a null key.
			if (elementType == null) throw new global::System.ArgumentNullException("elementType");
			// The type-to-index map is static, so it is built only on the first call from any
			// instance and then reused by every later call. The switch below depends on each index
			// assigned here matching its case number.
			if (createElementMap == null)
			{
				// The capacity of 17 is only an initial size hint for the fourteen entries added
				// below and does not limit how many types the map can hold.
				createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(17);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassesModel), 0);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Class), 1);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Interface), 2);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Method), 3);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Property), 4);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Field), 5);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Event), 6);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Delegate), 7);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.Parameter), 8);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassesDiagram), 9);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.InheritanceConnector), 10);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassCompartmentShape), 11);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.InterfaceCompartmentShape), 12);
				createElementMap.Add(typeof(global::EvtaTro.ClassesLanguage.DelegateCompartmentShape), 13);
 			}
			int index;
			// Types with no entry throw ArgumentException rather than returning null; this covers
			// Type, Member and InheritedMember and every relationship type. For example,
			// typeof(Field) finds index 5 here and reaches case 5 below, which returns a new Field
			// in the given partition.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				throw new global::System.ArgumentException("elementType is not recognized as a type of domain class which belongs to this domain model.");
			}
			// Each case calls the element's constructor that takes the partition and the property
			// assignments, so the element is created directly in the caller's partition. Per the
			// method's contract, null assignments are allowed.
			switch (index)
			{
				case 0: return new global::EvtaTro.ClassesLanguage.ClassesModel(partition, propertyAssignments);
				case 1: return new global::EvtaTro.ClassesLanguage.Class(partition, propertyAssignments);
				case 2: return new global::EvtaTro.ClassesLanguage.Interface(partition, propertyAssignments);
				case 3: return new global::EvtaTro.ClassesLanguage.Method(partition, propertyAssignments);
				case 4: return new global::EvtaTro.ClassesLanguage.Property(partition, propertyAssignments);
				case 5: return new global::EvtaTro.ClassesLanguage.Field(partition, propertyAssignments);
				case 6: return new global::EvtaTro.ClassesLanguage.Event(partition, propertyAssignments);
				case 7: return new global::EvtaTro.ClassesLanguage.Delegate(partition, propertyAssignments);
				case 8: return new global::EvtaTro.ClassesLanguage.Parameter(partition, propertyAssignments);
				// The diagram, the connector and the three compartment shape classes are built
				// through the same factory as model elements, at indices 9 to 13.
				case 9: return new global::EvtaTro.ClassesLanguage.ClassesDiagram(partition, propertyAssignments);
				case 10: return new global::EvtaTro.ClassesLanguage.InheritanceConnector(partition, propertyAssignments);
				case 11: return new global::EvtaTro.ClassesLanguage.ClassCompartmentShape(partition, propertyAssignments);
				case 12: return new global::EvtaTro.ClassesLanguage.InterfaceCompartmentShape(partition, propertyAssignments);
				case 13: return new global::EvtaTro.ClassesLanguage.DelegateCompartmentShape(partition, propertyAssignments);
				// Reached only if the map gains an index without a matching case; callers would
				// then receive null instead of an element.
				default: return null;
			}
		}
		/// <summary>Creates new ElementLink instances.</summary>
		/// <param name="partition">The partition that will contain the new element.</param>
		/// <param name="elementLinkType">The System.Type of the element to create; must represent a domain relationship in this model.</param>
		/// <param name="roleAssignments">The roles that will be played by the new ElementLink.</param>
		/// <param name="propertyAssignments">Property assignments for the new element; can be <see langword='null'/>.</param>
		/// <returns>A new ElementLink instance, or <see langword='null'/> if the element type is handled elsewhere.</returns>
		/// <remarks>This method creates the element using the <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> constructor that takes Partition as an argument.</remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public sealed override global::Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Both the link type and the role assignments must be non-null. The role assignments
			// name the elements at each end and are passed unchanged into the link constructor.
			if (elementLinkType == null) throw new global::System.ArgumentNullException("elementType");
			if (roleAssignments == null) throw new global::System.ArgumentNullException("roleAssignments");
			// Built lazily on the first call, like createElementMap, with ten relationship types
			// numbered 0 to 9. These numbers must stay aligned with the case labels below, and the
			// capacity of 10 equals the entry count.
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(10);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassesModelHasTypes), 0);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassHasMethods), 1);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassHasProperties), 2);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassHasFields), 3);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.ClassHasEvents), 4);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasMethods), 5);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasProperties), 6);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.InterfaceHasEvents), 7);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.Inherited), 8);
				createElementLinkMap.Add(typeof(global::EvtaTro.ClassesLanguage.DelegateHasParameters), 9);
 			}
			int index;
			// Element types such as Class have no entry in this map, so asking for one here throws
			// ArgumentException. For example, typeof(Inherited) maps to 8, and case 8 creates an
			// Inherited link between the two role players named in roleAssignments.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				throw new global::System.ArgumentException("elementLinkType is not recognized as a type of domain relationship which belongs to this domain model.");
			}
			switch (index)
			{
				// Link constructors take the role assignments in addition to the partition and the
				// property assignments, so both ends are fixed as the link is created.
				case 0: return new global::EvtaTro.ClassesLanguage.ClassesModelHasTypes(partition, roleAssignments, propertyAssignments);
				case 1: return new global::EvtaTro.ClassesLanguage.ClassHasMethods(partition, roleAssignments, propertyAssignments);
				case 2: return new global::EvtaTro.ClassesLanguage.ClassHasProperties(partition, roleAssignments, propertyAssignments);
				case 3: return new global::EvtaTro.ClassesLanguage.ClassHasFields(partition, roleAssignments, propertyAssignments);
				case 4: return new global::EvtaTro.ClassesLanguage.ClassHasEvents(partition, roleAssignments, propertyAssignments);
				case 5: return new global::EvtaTro.ClassesLanguage.InterfaceHasMethods(partition, roleAssignments, propertyAssignments);
				case 6: return new global::EvtaTro.ClassesLanguage.InterfaceHasProperties(partition, roleAssignments, propertyAssignments);
				case 7: return new global::EvtaTro.ClassesLanguage.InterfaceHasEvents(partition, roleAssignments, propertyAssignments);
				case 8: return new global::EvtaTro.ClassesLanguage.Inherited(partition, roleAssignments, propertyAssignments);
				case 9: return new global::EvtaTro.ClassesLanguage.DelegateHasParameters(partition, roleAssignments, propertyAssignments);
				// Unreachable while every map index has a case; an index without a case would make
				// the method return null.
				default: return null;
			}
		}
		#endregion
		/// <summary>
		/// Shared by all instances of the domain model; it stays null until the first CreateElement
		/// call fills it.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;
		/// <summary>
		/// Same lifetime as createElementMap, but filled by the first CreateElementLink call
		/// instead.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;
		#region Resource manager and resource string helpers

		/// <summary>
		/// Gets the ResourceManager for member strings.
		/// </summary>
		/// <value>A ResourceManager for this assembly</value>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			// DebuggerStepThrough makes the debugger step over this getter rather than into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Every instance returns the same static manager, so strings read through any
				// instance of the model come from one shared ResourceManager.
				return SingletonResourceManager;
			}
		}
		/// <summary>
		/// Gets the ResourceManager for model element strings.
		/// </summary>
		/// <value>A ResourceManager for this assembly</value>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created on first use from ResourceBaseName and this class's assembly, then
				// cached in the static field for all later reads. The class-level display name and
				// description attributes name the same resource base.
				if (ClassesLanguageDomainModel.resourceManager == null)
				{
					ClassesLanguageDomainModel.resourceManager = new global::System.Resources.ResourceManager(ClassesLanguageDomainModel.ResourceBaseName, typeof(ClassesLanguageDomainModel).Assembly);
				}
				return ClassesLanguageDomainModel.resourceManager;
			}
		}
		/// <summary>
		/// Null until SingletonResourceManager is first read.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;


		#endregion
		#region Copy/Remove Closures
		/// <summary>
		/// Returns an IElementVisitorFilter that can be used to remove the specified element and all related elements that depend on it.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// The rootElements collection is not consulted for delete or copy, so one cached
			// filter serves every set of roots.
			switch (type)
			{
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure:
					return DeleteClosure;
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure:
					return CopyClosure;
				default:
					// Closure types other than delete and copy keep the base DomainModel's filter.
					return base.GetClosureFilter(type, rootElements);
			}
		}
		/// <summary>Gets a singleton CopyClosure ElementVisitorFilter for this DomainModel.</summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// The chain is assembled in a local and stored in the field only once complete, so
				// the static field never holds a partly built filter. The model's role-based copy
				// filter is added before the design-surface copy filter from the Modeling Diagrams
				// library.
				if (copyClosure == null)
				{
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter localCopyClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					localCopyClosure.AddFilter(new global::EvtaTro.ClassesLanguage.ClassesLanguageCopyClosure());
					localCopyClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = localCopyClosure;
				}
				// Every call after the first returns the same object, so any customization placed
				// in ClassesLanguageCopyClosure is shared by all copy operations on all stores.
				return copyClosure;
			}
		}
		/// <summary>
		/// Cached chained copy filter shared by all instances; null until CopyClosure is first
		/// read.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;
		/// <summary>Gets a singleton DeleteClosure ElementVisitorFilter for this DomainModel.</summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Mirrors CopyClosure: the model's delete filter comes first in the chain and the
				// design-surface delete filter second. The field is assigned only after both
				// filters are added.
				if (removeClosure == null)
				{
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter localRemoveClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					localRemoveClosure.AddFilter(new global::EvtaTro.ClassesLanguage.ClassesLanguageDeleteClosure());
					localRemoveClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = localRemoveClosure;
				}
				return removeClosure;
			}
		}
		/// <summary>
		/// Cached chained delete filter shared by all instances; null until DeleteClosure is first
		/// read.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;

		#endregion
		#region Diagram rule helpers
		/// <summary>
		/// Enables the rules defined in the ClassesLanguageDomainModel and associated diagrams.
		/// </summary>
		/// <param name="store">The store that contains the rule manager components.</param>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The store is required because the rules are enabled on that store's RuleManager. The
			// effect applies to one store only and has to be repeated for each store that should
			// run the rules.
			if (store == null) throw new global::System.ArgumentNullException("store");
			// Read once into a local, so all seven calls below act on the same store's manager.
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// These seven rule types match the last seven entries registered in
			// GetGeneratedDomainModelTypes. Adding or removing a rule means changing that list,
			// this method and DisableDiagramRules together.
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemChangeRule));

		}
		/// <summary>
		/// Disables the rules defined in the ClassesLanguageDomainModel and associated diagrams.
		/// </summary>
		/// <param name="store">The store that contains the rule manager components.</param>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// Turns off exactly the rules EnableDiagramRules turns on, in the same order, on the
			// given store's RuleManager. A null store throws before any rule is touched.
			if (store == null) throw new global::System.ArgumentNullException("store");
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(global::EvtaTro.ClassesLanguage.CompartmentItemChangeRule));

		}
		#endregion
		/// <summary>
		/// The Guid that uniquely identifies the ClassesLanguageDomainModel DomainModel.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid(0xb7a1e34, 0x5018, 0x41c5, 0xb1, 0x69, 0xf6, 0x42, 0x1d, 0x60, 0x4a, 0x48);
}
	#endregion
}
