// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
    /// <summary>
    /// The menu commands of a designer package. <see cref="Initialize"/> adds the commands of
    /// <see cref="GetMenuCommands"/> to the package's menu command service; the base set contributes the standard
    /// modeling commands (Delete, Copy, Paste and the compartment "Add" commands), each acting on the selection of
    /// the active designer window or model explorer.
    /// </summary>
    public abstract class CommandSet
    {
        /// <summary>The clipboard of the modeling commands: the prototype of the last copy (the stand-in IDE has no system clipboard).</summary>
        internal static ElementGroupPrototype Clipboard;
        /// <summary>How many "Add" commands the base set registers for compartment mappings.</summary>
        private const int MaxCompartmentItemCommands = 8;

        private readonly IServiceProvider serviceProvider;
        private MonitorSelectionService monitorSelection;

        /// <summary>Initializes the command set for a package.</summary>
        protected CommandSet(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>The package's service provider.</summary>
        protected IServiceProvider ServiceProvider { get { return this.serviceProvider; } }

        /// <summary>Adds every command of <see cref="GetMenuCommands"/> to the menu command service.</summary>
        public void Initialize()
        {
            IMenuCommandService menuCommandService = (IMenuCommandService)this.serviceProvider.GetService(typeof(IMenuCommandService));
            if (menuCommandService == null) throw new InvalidOperationException("The package serves no IMenuCommandService.");
            foreach (MenuCommand command in this.GetMenuCommands())
            {
                if (menuCommandService.FindCommand(command.CommandID) == null) menuCommandService.AddCommand(command);
            }
        }

        /// <summary>The designer view of the active document, or null.</summary>
        protected SingleDiagramDocView CurrentDocView { get { return this.MonitorSelection.CurrentDocumentView as SingleDiagramDocView; } }

        /// <summary>The objects selected in the active window (shapes in a designer, elements in an explorer).</summary>
        protected ICollection CurrentSelection
        {
            get
            {
                ISelectionContainer container = this.MonitorSelection.CurrentSelectionContainer;
                uint count;
                if (container == null || container.CountObjects(SelectionFlags.Selected, out count) != 0 || count == 0) return new object[0];
                object[] objects = new object[count];
                container.GetObjects(SelectionFlags.Selected, count, objects);
                return objects;
            }
        }

        /// <summary>The selected object when exactly one is selected, else null.</summary>
        protected object SingleSelection
        {
            get
            {
                ICollection selection = this.CurrentSelection;
                return selection.Count == 1 ? selection.Cast<object>().First() : null;
            }
        }

        /// <summary>True when the selection is the diagram of the active designer (its background was clicked).</summary>
        protected bool IsDiagramSelected()
        {
            return this.SingleSelection is Diagram;
        }

        /// <summary>Reads the environment's current document, view and selection.</summary>
        protected MonitorSelectionService MonitorSelection
        {
            get
            {
                if (this.monitorSelection == null) this.monitorSelection = new MonitorSelectionService(this.serviceProvider);
                return this.monitorSelection;
            }
        }

        /// <summary>The standard modeling commands; designers add theirs to the list.</summary>
        protected virtual IList<MenuCommand> GetMenuCommands()
        {
            List<MenuCommand> commands = new List<MenuCommand>();
            commands.Add(new DynamicStatusMenuCommand(this.OnStatusDelete, this.OnMenuDelete, StandardCommands.Delete));
            commands.Add(new DynamicStatusMenuCommand(this.OnStatusCopy, this.OnMenuCopy, StandardCommands.Copy));
            commands.Add(new DynamicStatusMenuCommand(this.OnStatusPaste, this.OnMenuPaste, StandardCommands.Paste));
            for (int i = 0; i < MaxCompartmentItemCommands; i++)
            {
                CommandID id = new CommandID(CommonModelingCommands.AddCompartmentItem.Guid, CommonModelingCommands.AddCompartmentItem.ID + i);
                commands.Add(new Microsoft.VisualStudio.Shell.OleMenuCommand(this.OnMenuAddCompartmentItem, null, this.OnStatusAddCompartmentItem, id));
            }
            return commands;
        }

        /// <summary>The model elements behind the selection: a shape's element, or the element itself.</summary>
        private IList<ModelElement> SelectedElements
        {
            get
            {
                List<ModelElement> elements = new List<ModelElement>();
                foreach (object selected in this.CurrentSelection)
                {
                    if (selected is Diagram) continue;
                    PresentationElement presentation = selected as PresentationElement;
                    ModelElement element = presentation != null ? presentation.ModelElement : selected as ModelElement;
                    if (element != null && !element.IsDeleted && !elements.Contains(element)) elements.Add(element);
                }
                return elements;
            }
        }

        /// <summary>The element that a paste or compartment command adds to: the selected element, else the root of the active document.</summary>
        private ModelElement TargetElement
        {
            get
            {
                IList<ModelElement> selected = this.SelectedElements;
                if (selected.Count == 1) return selected[0];
                ModelingDocData docData = this.MonitorSelection.CurrentDocument as ModelingDocData;
                return docData == null ? null : docData.RootElement;
            }
        }

        private void OnStatusDelete(object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            IList<ModelElement> elements = this.SelectedElements;
            command.Visible = true;
            command.Enabled = elements.Count > 0 && !elements.Any(element => element == (this.MonitorSelection.CurrentDocument as ModelingDocData)?.RootElement);
        }

        private void OnMenuDelete(object sender, EventArgs e)
        {
            IList<ModelElement> elements = this.SelectedElements;
            if (elements.Count == 0) return;
            using (Transaction transaction = elements[0].Store.TransactionManager.BeginTransaction("Delete"))
            {
                foreach (ModelElement element in elements)
                {
                    if (!element.IsDeleted) element.Delete();
                }
                transaction.Commit();
            }
            this.ClearSelection();
        }

        private void OnStatusCopy(object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            command.Visible = true;
            command.Enabled = this.SelectedElements.Count > 0;
        }

        private void OnMenuCopy(object sender, EventArgs e)
        {
            IList<ModelElement> elements = this.SelectedElements;
            if (elements.Count > 0) Clipboard = ElementOperations.Copy(elements);
        }

        private void OnStatusPaste(object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            command.Visible = true;
            ModelElement target = this.TargetElement;
            command.Enabled = Clipboard != null && target != null && ElementOperations.CanMerge(target, Clipboard);
        }

        private void OnMenuPaste(object sender, EventArgs e)
        {
            ModelElement target = this.TargetElement;
            if (Clipboard == null || target == null) return;
            using (Transaction transaction = target.Store.TransactionManager.BeginTransaction("Paste"))
            {
                ElementOperations.Merge(target, Clipboard);
                transaction.Commit();
            }
        }

        /// <summary>Shows the n-th "Add" command when the single selection is a compartment shape with an n-th mapping; its text names the item class.</summary>
        private void OnStatusAddCompartmentItem(object sender, EventArgs e)
        {
            Microsoft.VisualStudio.Shell.OleMenuCommand command = (Microsoft.VisualStudio.Shell.OleMenuCommand)sender;
            DomainClassInfo itemClass = this.CompartmentItemClass(command);
            command.Visible = command.Enabled = itemClass != null;
            if (itemClass != null) command.Text = "Add " + itemClass.DisplayName;
        }

        private void OnMenuAddCompartmentItem(object sender, EventArgs e)
        {
            DomainClassInfo itemClass = this.CompartmentItemClass((MenuCommand)sender);
            CompartmentShape shape = this.SingleSelection as CompartmentShape;
            if (itemClass == null || shape == null) return;
            ModelElement parent = shape.ModelElement;
            using (Transaction transaction = parent.Store.TransactionManager.BeginTransaction("Add " + itemClass.Name))
            {
                ProtoElementBase item = new ProtoElementBase(itemClass.Id, Guid.NewGuid(), new List<PropertyAssignment>());
                ElementOperations.Merge(parent, new ElementGroupPrototype(new[] { item }, new[] { item }, new ProtoLink[0]));
                transaction.Commit();
            }
        }

        /// <summary>The item class of the compartment mapping that an "Add" command stands for, or null.</summary>
        private DomainClassInfo CompartmentItemClass(MenuCommand command)
        {
            CompartmentShape shape = this.SingleSelection as CompartmentShape;
            if (shape == null || shape.ModelElement == null) return null;
            int index = command.CommandID.ID - CommonModelingCommands.AddCompartmentItem.ID;
            List<DomainClassInfo> classes = new List<DomainClassInfo>();
            foreach (CompartmentMapping mapping in shape.GetCompartmentMappings())
            {
                ElementListCompartmentMapping listMapping = mapping as ElementListCompartmentMapping;
                DomainClassInfo itemClass = listMapping == null ? null : shape.Store.DomainDataDirectory.GetDomainClass(listMapping.DomainClassId);
                if (itemClass != null && !classes.Contains(itemClass)) classes.Add(itemClass);
            }
            return index < classes.Count ? classes[index] : null;
        }

        /// <summary>Empties the selection of the active window after its elements were deleted.</summary>
        private void ClearSelection()
        {
            ISelectionContainer container = this.MonitorSelection.CurrentSelectionContainer;
            if (container != null) container.SelectObjects(0, new object[0], 0);
        }
    }

    /// <summary>The flags of <see cref="ISelectionContainer"/> calls.</summary>
    internal static class SelectionFlags
    {
        /// <summary>The selected objects only.</summary>
        internal const uint Selected = 2;
    }
}
