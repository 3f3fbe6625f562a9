/*
 * Builds the four toolbox items for the class diagram designer: the class, interface, inheritance
 * and delegate tools. CreateToolboxItems opens a temporary store loaded with the core diagram
 * model and this language's model, and opens a transaction inside it. It builds an element
 * prototype for each element tool through CreateElementToolPrototype. It then rolls the
 * transaction back and disposes the store, returning only the items. All display text, bitmaps and
 * the tab name come from the domain model's resource manager in the current UI culture. The
 * inheritance item carries no prototype and is recognised only by its extra filter string.
 */
namespace EvtaTro.ClassesLanguage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;    
    using System.Resources;
    using System.Runtime.InteropServices;

    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.Win32;

    /// <summary>
    /// This is the class that is responsible for registering modeling
    /// toolboxitems with the shell.  For the final design surface ux,
    /// you can customize your toolbox items further by naming the toolbox,
    /// adding a description, bitmap, item ordering, or bin category.
    /// </summary>
    public abstract class ClassesLanguageToolboxHelperBase
    {
        /// <summary>
        /// Every item requires this filter string. ClassesDiagram lists the same literal as a
        /// Require filter, so the items apply only to targets that declare it.
        /// </summary>
        public const string ToolboxFilterString = "ClassesLanguage.1.0";
        
        /// <summary>
        /// This extra filter is added only to the inheritance item. ClassesDiagram.OnViewMouseEnter
        /// tests the selected tool for this literal to start its connect action, because the item
        /// has no element prototype to drop.
        /// </summary>
        public const string InheritanceToolFilterString = "InheritanceTool.1.0";

        /// <summary>
        /// Set once in the constructor and never null after it.
        /// </summary>
        private IServiceProvider sp;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceProvider">
        /// Service provider is used to get VS services like DTE and shell services.
        /// </param>
        protected ClassesLanguageToolboxHelperBase(IServiceProvider serviceProvider)
        {
            // Rejecting null here keeps ServiceProvider non-null for the Store that
            // CreateToolboxItems builds from it.
            if (serviceProvider == null)
            {
                throw new ArgumentNullException("serviceProvider");
            }
            this.sp = serviceProvider;
        }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        /// <value>
        /// The service provider passed in constructor, which is usually shell/VS itself.
        /// </value>
        protected IServiceProvider ServiceProvider
        {
            get { return this.sp; }
        }

        /// <summary>
        /// Looks up the same resource key that each item is given as its tab name, so this matches
        /// the tab the items are placed in.
        /// </summary>
        public static string DefaultToolboxTabName
        {
            get { return ClassesLanguageDomainModel.SingletonResourceManager.GetString("ClassesLanguageToolboxTab", System.Globalization.CultureInfo.CurrentUICulture); }
        }
        
        /// <summary>
        /// This fixed count matches the four items CreateToolboxItems adds, so adding or removing a
        /// tool means changing both.
        /// </summary>
        public static int DefaultToolboxTabToolboxItemsCount
        {
            get { return 4; }
        }

        /// <summary>
        /// Creates the ModelingToolboxItems that are associated with your DSL.
        /// </summary>
        /// <returns>
        /// Returns a collection of ModelingToolboxItems which represent all the items to display
        /// in the VS toolbox.
        /// </returns>
        public virtual IList<ModelingToolboxItem> CreateToolboxItems()
        {
            List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();

            // Since we need a store to create element prototypes, let's use a faux
            // one that implements our Diagram domain model at runtime until
            // VS provides some virtualized store APIs.
            using (Store storeToFetchInfo = new Store(this.ServiceProvider))
            {
                // Both models are loaded so the store's element factory can create Class,
                // Interface and Delegate elements by domain class id on top of the core
                // design-surface classes.
                storeToFetchInfo.LoadDomainModels(
                    typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), 
                    typeof(ClassesLanguageDomainModel));

                // Pull in from our resources cache the bitmap and display name for our tooltip
                ResourceManager resources = ClassesLanguageDomainModel.SingletonResourceManager;

                // Read once, so every string and bitmap for all four items comes from the same
                // culture.
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;                

                // Creating the prototype elements changes the store, so it needs an open
                // transaction; that transaction is never committed.
                using (Transaction trans = storeToFetchInfo.TransactionManager.BeginTransaction("CreateToolboxItems"))
                {
                    // The arguments, in order, are: item id, position 1 within the tab, display
                    // name, bitmap, tab id, tab name, tool family, tooltip, the prototype the tool
                    // drops, and its filters. Positions 1 to 4 give the order of the four tools.
                    toolboxItems.Add(new ModelingToolboxItem(
                        "ClassToolToolboxItem",
                        1,
                        resources.GetString("ClassToolToolboxItem", culture), // Display name for the ToolboxItem creator
                        (System.Drawing.Bitmap)global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("ClassToolToolboxBitmap", culture)), // Toolbox bitmap icon
                        "ClassesLanguageToolboxTab",
                        resources.GetString("ClassesLanguageToolboxTab", culture), // Default Toolbox Tab name
                        "ClassTool", // Toolbox subgroup or family.
                        resources.GetString("ClassToolToolboxTooltip", culture), // Tooltip description
                        CreateElementToolPrototype(
                            storeToFetchInfo,
                            Class.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ClassesLanguageToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require) }
                    ));

                    // Same layout as the class tool at position 2, with a prototype for an
                    // Interface element.
                    toolboxItems.Add(new ModelingToolboxItem(
                        "InterfaceToolToolboxItem",
                        2,
                        resources.GetString("InterfaceToolToolboxItem", culture), // Display name for the ToolboxItem creator
                        (System.Drawing.Bitmap)global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("InterfaceToolToolboxBitmap", culture)), // Toolbox bitmap icon
                        "ClassesLanguageToolboxTab",
                        resources.GetString("ClassesLanguageToolboxTab", culture), // Default Toolbox Tab name
                        "InterfaceTool", // Toolbox subgroup or family.
                        resources.GetString("InterfaceToolToolboxTooltip", culture), // Tooltip description
                        CreateElementToolPrototype(
                            storeToFetchInfo,
                            Interface.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ClassesLanguageToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require) }
                    ));

                    // No prototype is passed, so dropping this item creates no element by itself.
                    // The second filter uses the default filter type, Allow, and marks this as the
                    // inheritance tool.
                    toolboxItems.Add(new ModelingToolboxItem(
                        "InheritanceToolToolboxItem",
                        3,
                        resources.GetString("InheritanceToolToolboxItem", culture), // Display name for the ToolboxItem creator
                        (System.Drawing.Bitmap)global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("InheritanceToolToolboxBitmap", culture)), // Toolbox bitmap icon
                        "ClassesLanguageToolboxTab",
                        resources.GetString("ClassesLanguageToolboxTab", culture), // Default Toolbox Tab name
                        "InheritanceTool", // Toolbox subgroup or family.
                        resources.GetString("InheritanceToolToolboxTooltip", culture), // Tooltip description
                        null,
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ClassesLanguageToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(ClassesLanguageToolboxHelperBase.InheritanceToolFilterString) }
                    ));

                    // Same layout at position 4, with a prototype for a Delegate element.
                    toolboxItems.Add(new ModelingToolboxItem(
                        "DelegateToolToolboxItem",
                        4,
                        resources.GetString("DelegateToolToolboxItem", culture), // Display name for the ToolboxItem creator
                        (System.Drawing.Bitmap)global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resources.GetObject("DelegateToolToolboxBitmap", culture)), // Toolbox bitmap icon
                        "ClassesLanguageToolboxTab",
                        resources.GetString("ClassesLanguageToolboxTab", culture), // Default Toolbox Tab name
                        "DelegateTool", // Toolbox subgroup or family.
                        resources.GetString("DelegateToolToolboxTooltip", culture), // Tooltip description
                        CreateElementToolPrototype(
                            storeToFetchInfo,
                            Delegate.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ClassesLanguageToolboxHelperBase.ToolboxFilterString, ToolboxItemFilterType.Require) }
                    ));

                    // Rolling back removes the elements created to build the prototypes from the
                    // temporary store; the items keep only the prototypes made from them.
                    trans.Rollback();
                }
            }

            // The items come back in the order they were added: class, interface, inheritance,
            // delegate.
            return toolboxItems;
        }

        /// <summary>
        /// Creates an ElementGroupPrototype. We use the element group to combine a ModelElement and
        /// PresentationElement in a ClipBoard Format. Normally, we just need to create a ModelElement
        /// but we have a special contract in the deserialization/creation of ModelElements if the ElementGroup
        /// also contains a PresentationElement. (Must be interpretted transactionally like all other ModelElements).
        /// 
        /// If you need a PresentationElement in your Toolbox Item, you may need to override the public
        /// ToolboxItem.CreateElements() method.
        /// </summary>
        /// <param name="store">
        /// The store to use to create the prototype.
        /// </param>
        /// <param name="domainClassId">
        /// The Guid representing a domain class that this tool will eventually create.
        /// </param>
        /// <returns>
        /// An ElementGroupPrototype of the ModelElement to be created for this tool.
        /// </returns>
        protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
        {
            // Create a new element that we can use to get pass the toolbox to influence how the
            // tool should work (i.e. default values, commit necessary transactionally atomic events...)
            ModelElement element = store.ElementFactory.CreateElement(domainClassId);
            // The element above is created inside the caller's open transaction. The group that
            // wraps it belongs to the same store's default partition.
            ElementGroup templateGroup = new ElementGroup(store.DefaultPartition);
            // Puts the new element into the group so the prototype built next captures it.
            templateGroup.AddGraph(element, true);
            // Each drop of the tool is built from this prototype, so every new element starts with
            // the default property values the element had here.
            return templateGroup.CreatePrototype();
        }
    }

    /// <summary>
    /// Concrete helper that adds nothing; it only passes the service provider to the base
    /// constructor.
    /// </summary>
    public class ClassesLanguageToolboxHelper : ClassesLanguageToolboxHelperBase
    {
        public ClassesLanguageToolboxHelper(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

    }
}
