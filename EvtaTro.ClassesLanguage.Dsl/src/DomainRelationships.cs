/*
 * Defines two embedding relationships for the class designer's store, one by which an interface
 * owns its methods and one by which it owns its properties, with the ids the modelling runtime
 * uses to find them. Each class stores nothing itself: its constructors hand role assignments to
 * ElementLink, and every accessor and lookup asks DomainRoleInfo about the link's own role ids.
 * Reads can start from either end: from the interface you get every member or every link, and from
 * a member you get its one interface or link. The two classes follow the same pattern, so a change
 * to one usually needs the same change in the other.
 */
#pragma warning disable 1591

#region EvtaTro.ClassesLanguage.Dsl namespace
namespace EvtaTro.ClassesLanguage
{
	#region InterfaceHasMethods domain relationship class

	/// <summary>
	/// Because the relationship is embedding, an interface owns its methods. Each
	/// InterfaceHasMethods instance is one link joining one Interface (the source role) to one
	/// Method (the target role). The id on the DomainObjectIdAttribute below must stay the same as
	/// DomainClassId.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("79fb750b-818f-48b8-8b30-da8baa343c48")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class InterfaceHasMethods : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructors

		/// <summary>
		/// InterfaceHasMethods domain relationship constructor.
		/// </summary>
		public InterfaceHasMethods(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Method target)
			: base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(InterfaceHasMethods.InterfaceDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(InterfaceHasMethods.MethodDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// InterfaceHasMethods domain relationship constructor.
		/// </summary>
		public InterfaceHasMethods(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments)
		{
		}

		/// <summary>
		/// InterfaceHasMethods domain relationship constructor.
		/// </summary>
		public InterfaceHasMethods(global::Microsoft.VisualStudio.Modeling.Store store,  global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// InterfaceHasMethods domain relationship constructor.
		/// </summary>
		public InterfaceHasMethods(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// InterfaceHasMethods domain relationship constructor.
		/// </summary>
		public InterfaceHasMethods(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region RoleAssignments

		/// <summary>
		/// Property accessor for Interface
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6cda6376-6bde-47d7-a74a-2044d5bf576a")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Methods", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasMethods/Interface.PropertyDisplayName")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods/Interface.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods/Interface.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.ClassesLanguage.Interface Interface
		{
			// DebuggerStepThrough makes the debugger step over this accessor instead of into it.
			// The same attribute sits on every small accessor in this file.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Asks the store which element plays the source role on this link and casts it to
				// Interface. The direct cast throws if that element is of another type, where
				// GetInterface's "as" would return null.
				return (global::EvtaTro.ClassesLanguage.Interface)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, InterfaceDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link's source end to another interface. The method stays at the
				// target end, so it moves to its new owner.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, InterfaceDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Interface of a Method instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.Interface GetInterface(global::EvtaTro.ClassesLanguage.Method element)
		{
			// Starts from a method in its target role and returns the element at the other end of
			// its one link. The "as" yields null when the method has no interface yet or when that
			// element is not an Interface.
			return ((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, MethodDomainRoleId)) as global::EvtaTro.ClassesLanguage.Interface);
		}

		/// <summary>
		/// Sets the Interface of Method instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetInterface(global::EvtaTro.ClassesLanguage.Method element, global::EvtaTro.ClassesLanguage.Interface newInterface)
		{
			// Sets the method's owner through the method's own role. Because the Method role has
			// multiplicity One, a method keeps at most one link, so this sets which interface it
			// belongs to rather than adding a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, MethodDomainRoleId, newInterface);
		}
		/// <summary>
		/// Property accessor for Method
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8e49f432-07d5-4e45-a0ad-b8d73c6054db")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Interface", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasMethods/Method.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods/Method.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasMethods/Method.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.ClassesLanguage.Method Method
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads this link's target end. As with the Interface accessor, the direct cast
				// throws on an unexpected type instead of returning null.
				return (global::EvtaTro.ClassesLanguage.Method)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, MethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the target end to another method. Because the role propagates delete,
				// whichever method this link ends on is deleted when the link is deleted.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, MethodDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Methods of an Interface instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method> GetMethods(global::EvtaTro.ClassesLanguage.Interface element)
		{
			// Builds a new LinkedElementCollection on every call. It is a live view of the
			// interface's InterfaceHasMethods links rather than a copy, so adding a method to it
			// creates a link and removing one deletes that link. An interface with no methods
			// gives an empty collection.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Method>(element, InterfaceDomainRoleId);
		}
		#endregion

		#region Load, Create, GetLinks

		/// <summary>
		/// Get all the links from the given Interface to its Methods.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> GetLinksToMethods(global::EvtaTro.ClassesLanguage.Interface interfaceInstance)
		{
			// Returns the link objects themselves, not the methods, so a caller can work with the
			// link for each method. The source role has multiplicity ZeroMany, so the collection
			// may be empty or hold any number of links.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasMethods>(interfaceInstance, InterfaceHasMethods.InterfaceDomainRoleId);
		}
		/// <summary>
		/// Get the link from the given Method to its Interface.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.InterfaceHasMethods GetLinkToInterface(global::EvtaTro.ClassesLanguage.Method methodInstance)
		{
			// Gathers the links in which this method plays the target role. The Method role has
			// multiplicity One, so in a consistent model this list holds zero or one link.
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> linksToInterfaceList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasMethods>(methodInstance, InterfaceHasMethods.MethodDomainRoleId);
			// Debug.Assert runs only in debug builds. A release build gives no warning about a
			// broken model and simply returns the first link.
			global::System.Diagnostics.Debug.Assert(linksToInterfaceList.Count <= 1, "Multiplicity of Method not obeyed.");
			// A method not yet attached to any interface has no link, and the caller receives null
			// rather than an exception.
			if (linksToInterfaceList.Count == 0)
			{
				return null;
			}
			else
			{
				// With the multiplicity kept, this is the one link that ties the method to its
				// interface.
				return linksToInterfaceList[0];
			}
		}
		
		/// <summary>
		/// Get links between specified Interface and Method.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> GetLinks(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Method target)
		{
			// Links to the requested method are copied into a new list, so the result is a
			// snapshot that later link changes do not alter.
			global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> list = new global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.InterfaceHasMethods>();
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> linksInList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasMethods>(source, InterfaceHasMethods.InterfaceDomainRoleId);
			foreach (global::EvtaTro.ClassesLanguage.InterfaceHasMethods link in linksInList)
			{
				// The comparison calls Equals on target. A null target throws as soon as the
				// interface has a link, but if the interface has no methods the loop never runs
				// and an empty collection comes back. Every matching link is kept, so the result
				// would show it if the same method were linked twice.
				if (target.Equals(link.Method))
				{
					list.Add(link);
				}
			}
			// AsReadOnly wraps the list, so callers cannot add or remove entries. It is empty when
			// the source has no link to the target.
			return list.AsReadOnly();
		}

		/// <summary>
		/// Get the first link between specified Interface and Method.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.InterfaceHasMethods GetLink(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Method target)
		{
			// Runs the same search as GetLinks, but stops at the first match instead of collecting
			// all of them, which saves building a list when the caller needs only one link.
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasMethods> linksInList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasMethods>(source, InterfaceHasMethods.InterfaceDomainRoleId);
			foreach (global::EvtaTro.ClassesLanguage.InterfaceHasMethods link in linksInList)
			{
				// Same rule as in GetLinks: target must not be null once the interface has links,
				// because Equals is called on it.
				if (target.Equals(link.Method))
				{
					return link;
				}
			}
			// null means the two elements are not joined by this relationship. Callers should test
			// for it rather than expect an exception.
			return null;
		}
		#endregion
		
		#region Domain Model Reflection

		/// <summary>
		/// "new" hides the DomainClassId inherited through ElementLink, so code that reaches the
		/// class through this type gets this relationship's id. The Guid is built from the same
		/// parts as the id string on the class attribute, and the two must agree.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x79fb750b, 0x818f, 0x48b8, 0x8b, 0x30, 0xda, 0x8b, 0xaa, 0x34, 0x3c, 0x48);
		/// <summary>
		/// Id of the source (Interface) role. It matches the DomainObjectIdAttribute on the
		/// Interface property and is the key every lookup above passes to DomainRoleInfo, so
		/// changing it alone breaks all of them.
		/// </summary>
		public static readonly global::System.Guid InterfaceDomainRoleId = new global::System.Guid(0x6cda6376, 0x6bde, 0x47d7, 0xa7, 0x4a, 0x20, 0x44, 0xd5, 0xbf, 0x57, 0x6a);
		/// <summary>
		/// Id of the target (Method) role. It matches the attribute on the Method property and is
		/// used by GetInterface, SetInterface and GetLinkToInterface to start from the method's
		/// end.
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid(0x8e49f432, 0x07d5, 0x4e45, 0xa0, 0xad, 0xb8, 0xd7, 0x3c, 0x60, 0x54, 0xdb);
		#endregion
	}
	#endregion // InterfaceHasMethods domain relationship class

	#region InterfaceHasProperties domain relationship class

	/// <summary>
	/// The second embedding relationship, built the same way as InterfaceHasMethods: an Interface
	/// owns zero or more Property elements, and each property has exactly one interface, which is
	/// deleted and copied along with it.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c9522936-779a-43cb-a304-41ffc3f5987c")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class InterfaceHasProperties : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructors

		/// <summary>
		/// InterfaceHasProperties domain relationship constructor.
		/// </summary>
		public InterfaceHasProperties(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Property target)
			: base((source != null) ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(InterfaceHasProperties.InterfaceDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(InterfaceHasProperties.PropertyDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// InterfaceHasProperties domain relationship constructor.
		/// </summary>
		public InterfaceHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments)
		{
		}

		/// <summary>
		/// InterfaceHasProperties domain relationship constructor.
		/// </summary>
		public InterfaceHasProperties(global::Microsoft.VisualStudio.Modeling.Store store,  global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// InterfaceHasProperties domain relationship constructor.
		/// </summary>
		public InterfaceHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// InterfaceHasProperties domain relationship constructor.
		/// </summary>
		public InterfaceHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region RoleAssignments

		/// <summary>
		/// Property accessor for Interface
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("de328485-08dc-4da7-9289-290684cbe249")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Properties", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasProperties/Interface.PropertyDisplayName")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties/Interface.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties/Interface.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.ClassesLanguage.Interface Interface
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the link's source end with a direct cast, which throws instead of
				// returning null if the element is not an Interface.
				return (global::EvtaTro.ClassesLanguage.Interface)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, InterfaceDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link to another owning interface while keeping the same property at
				// the target end.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, InterfaceDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Interface of a Property instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.Interface GetInterface(global::EvtaTro.ClassesLanguage.Property element)
		{
			// Starts from the property's own role and returns its owning interface. It gives null
			// when the property has no link yet or when the other end is not an Interface.
			return ((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, PropertyDomainRoleId)) as global::EvtaTro.ClassesLanguage.Interface);
		}

		/// <summary>
		/// Sets the Interface of Property instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetInterface(global::EvtaTro.ClassesLanguage.Property element, global::EvtaTro.ClassesLanguage.Interface newInterface)
		{
			// Sets the property's owner through its target role. Multiplicity One keeps the
			// property at no more than one interface.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, PropertyDomainRoleId, newInterface);
		}
		/// <summary>
		/// Property accessor for Property
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("075aae4e-2a06-40d4-9e42-6b61c9c6f96c")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Interface", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropertyDisplayNameKey="EvtaTro.ClassesLanguage.InterfaceHasProperties/Property.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties/Property.Description", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("EvtaTro.ClassesLanguage.InterfaceHasProperties/Property.DisplayName", typeof(global::EvtaTro.ClassesLanguage.ClassesLanguageDomainModel), "EvtaTro.ClassesLanguage.GeneratedCode.DomainModelResx")]
		public virtual global::EvtaTro.ClassesLanguage.Property Property
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target end of this link, casting the role player to Property.
				return (global::EvtaTro.ClassesLanguage.Property)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, PropertyDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Points the link at another property. PropagatesDelete on this role means the
				// property at this end is deleted when the link is deleted, and PropagatesCopy
				// means it is copied along with the interface.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, PropertyDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Properties of an Interface instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property> GetProperties(global::EvtaTro.ClassesLanguage.Interface element)
		{
			// A new live collection on each call, keyed on the interface's source role. Adding or
			// removing through it creates or deletes InterfaceHasProperties links, and an
			// interface without properties gives an empty collection.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::EvtaTro.ClassesLanguage.Property>(element, InterfaceDomainRoleId);
		}
		#endregion

		#region Load, Create, GetLinks

		/// <summary>
		/// Get all the links from the given Interface to its Properties.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> GetLinksToProperties(global::EvtaTro.ClassesLanguage.Interface interfaceInstance)
		{
			// Returns every InterfaceHasProperties link whose source is this interface. The result
			// is empty when the interface has no properties.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasProperties>(interfaceInstance, InterfaceHasProperties.InterfaceDomainRoleId);
		}
		/// <summary>
		/// Get the link from the given Property to its Interface.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.InterfaceHasProperties GetLinkToInterface(global::EvtaTro.ClassesLanguage.Property propertyInstance)
		{
			// Finds the links in which the property is the target. A consistent model has at most
			// one, because of the multiplicity One on the Property role.
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> linksToInterfaceList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasProperties>(propertyInstance, InterfaceHasProperties.PropertyDomainRoleId);
			// Checked only in debug builds. In release builds a second link would pass silently
			// and only the first would be returned.
			global::System.Diagnostics.Debug.Assert(linksToInterfaceList.Count <= 1, "Multiplicity of Property not obeyed.");
			// A property not attached to any interface gives null.
			if (linksToInterfaceList.Count == 0)
			{
				return null;
			}
			else
			{
				return linksToInterfaceList[0];
			}
		}
		
		/// <summary>
		/// Get links between specified Interface and Property.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> GetLinks(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Property target)
		{
			global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> list = new global::System.Collections.Generic.List<global::EvtaTro.ClassesLanguage.InterfaceHasProperties>();
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> linksInList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasProperties>(source, InterfaceHasProperties.InterfaceDomainRoleId);
			foreach (global::EvtaTro.ClassesLanguage.InterfaceHasProperties link in linksInList)
			{
				// Equals is called on target, so a null target throws once there is at least one
				// link to check. Every link to that property is collected, not only the first.
				if (target.Equals(link.Property))
				{
					list.Add(link);
				}
			}
			// A read-only snapshot of the matches, empty when the interface has no link to the
			// property.
			return list.AsReadOnly();
		}

		/// <summary>
		/// Get the first link between specified Interface and Property.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::EvtaTro.ClassesLanguage.InterfaceHasProperties GetLink(global::EvtaTro.ClassesLanguage.Interface source, global::EvtaTro.ClassesLanguage.Property target)
		{
			global::System.Collections.Generic.IList<global::EvtaTro.ClassesLanguage.InterfaceHasProperties> linksInList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::EvtaTro.ClassesLanguage.InterfaceHasProperties>(source, InterfaceHasProperties.InterfaceDomainRoleId);
			foreach (global::EvtaTro.ClassesLanguage.InterfaceHasProperties link in linksInList)
			{
				// Returns at the first match and ignores any later one. It has the same null rule
				// for target as GetLinks.
				if (target.Equals(link.Property))
				{
					return link;
				}
			}
			// null signals that the interface and the property are not linked.
			return null;
		}
		#endregion
		
		#region Domain Model Reflection

		/// <summary>
		/// Hides the inherited DomainClassId for this relationship. It must agree with the id
		/// string on the InterfaceHasProperties class attribute.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xc9522936, 0x779a, 0x43cb, 0xa3, 0x04, 0x41, 0xff, 0xc3, 0xf5, 0x98, 0x7c);
		/// <summary>
		/// Id of the source (Interface) role, matching its property attribute. Every lookup that
		/// starts from an interface passes this key.
		/// </summary>
		public static readonly global::System.Guid InterfaceDomainRoleId = new global::System.Guid(0xde328485, 0x08dc, 0x4da7, 0x92, 0x89, 0x29, 0x06, 0x84, 0xcb, 0xe2, 0x49);
		/// <summary>
		/// Id of the target (Property) role, matching its property attribute. The lookups that
		/// start from a property use this key.
		/// </summary>
		public static readonly global::System.Guid PropertyDomainRoleId = new global::System.Guid(0x075aae4e, 0x2a06, 0x40d4, 0x9e, 0x42, 0x6b, 0x61, 0xc9, 0xc6, 0xf9, 0x6c);
		#endregion
	}
	#endregion // InterfaceHasProperties domain relationship class
}
#endregion
#pragma warning restore 1591
