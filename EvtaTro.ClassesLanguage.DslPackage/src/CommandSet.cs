using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using DTEUtils;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;

namespace EvtaTro.ClassesLanguage
{
    internal class ClassesLanguageCommandSet : ClassesLanguageCommandSetBase
    {
        #region Constructor
        // The serviceProvider is Package-provided.
        public ClassesLanguageCommandSet(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion

        #region Status and Menu Query Handlers

        private const int ShowHideGridCommandId = 0x0123;// (291)
        private const int AddEditAutomatBehaviorCommandId = (0x0123 + 1); // (292)
        private const int ExportDiagramToImageCommandId = (0x0123 + 2); // (293)
        protected override IList<MenuCommand> GetMenuCommands()
        {
            IList<MenuCommand> list = base.GetMenuCommands();
            DynamicStatusMenuCommand showHideGridCmd = new DynamicStatusMenuCommand(new EventHandler(OnStatusShowHideGrid), new EventHandler(OnMenuShowHideGrid), new CommandID(new Guid(Constants.ClassesLanguageCommandSetId), ShowHideGridCommandId));
            list.Add(showHideGridCmd);

            DynamicStatusMenuCommand exportDiagramToImage = new DynamicStatusMenuCommand(new EventHandler(OnStatusExportDiagramToImage), new EventHandler(OnMenuExportDiagramToImage), new CommandID(new Guid(Constants.ClassesLanguageCommandSetId), ExportDiagramToImageCommandId));
            list.Add(exportDiagramToImage);

            DynamicStatusMenuCommand dsmcAddEditAutomatBehavior = new DynamicStatusMenuCommand(new EventHandler(OnStatusAddEditAutomatBehavior), new EventHandler(OnMenuAddEditAutomatBehavior), new CommandID(new Guid(Constants.ClassesLanguageCommandSetId), AddEditAutomatBehaviorCommandId));
            list.Add(dsmcAddEditAutomatBehavior);

            return list;
        }

        private void OnStatusShowHideGrid(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (menuCommand == null) return;
            menuCommand.Visible = menuCommand.Enabled = IsDiagramSelected();
        }
        private void OnMenuShowHideGrid(object sender, EventArgs args)
        {
            Diagram diagram = this.CurrentDocView.CurrentDiagram;
            diagram.ShowGrid = !diagram.ShowGrid;
        }

        private void OnStatusExportDiagramToImage(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (menuCommand == null) return;
            menuCommand.Visible = menuCommand.Enabled = IsDiagramSelected();
        }
        private void OnMenuExportDiagramToImage(object sender, EventArgs args)
        {
            Diagram diagram = this.CurrentDocView.CurrentDiagram;
            diagram.CreateMetafile(new object[] { this.CurrentDocView.CurrentDiagram }, this.CurrentDocView.DocData.FileName + ".emf");
        }
        #endregion

        #region Menu Handlers
        private void OnStatusAddEditAutomatBehavior(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (menuCommand == null) return;
            ClassCompartmentShape cs = SingleSelection as ClassCompartmentShape;
            menuCommand.Visible = menuCommand.Enabled = !(cs == null);
        }
        private void OnMenuAddEditAutomatBehavior(object sender, EventArgs args)
        {
            ClassCompartmentShape cs = SingleSelection as ClassCompartmentShape;
            if (cs == null) return;
            Class cls = (Class)cs.ModelElement;
            DTEUtils.StateMachineDTEUtils.EditProjectItem(cls.Name, cls.Store);        
        }
        #endregion
    }

    #region CommandSet
    internal abstract class ClassesLanguageCommandSetBase : CommandSet
    {
        #region Constructor
        // The serviceProvider is the VisualStudio-provided service provider that lets us access other VS services from
        // within the package.
        protected ClassesLanguageCommandSetBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion

        #region Command and menu-group setup
        /// <summary>
        /// Allows the command set to provide code-generated menu commands.  
        /// Override this method to provide more.
        /// </summary>
        protected override IList<MenuCommand> GetMenuCommands()
        {
            IList<MenuCommand> commands = base.GetMenuCommands();

            // NOTE ABOUT CONTEXT-BOUND MENU COMMANDS: The ClassesLanguageEditorFactoryId is defined in most situations, except the case when
            // this is a model-only DSL.  In that case, viewing the explorer is supported (because the ReloadModel command relies on it),
            // so we want to use the full command-binder version of the menu, so that the command will appear in the explorer window
            // but not in the context menu of an unrelated DSL.
            commands.Add(new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(this.OnMenuViewModelExplorer), Constants.ViewClassesLanguageExplorerCommand, typeof(ClassesLanguageEditorFactory).GUID));

            MenuCommand menuCommand;

            // Now we provide code-generated versions of the menu commands defined by guidDslDesignerCommandSet and 
            // guidDesignerCmdSet.
            menuCommand = new DynamicStatusMenuCommand(
                new EventHandler(OnStatusValidateModel),
                new EventHandler(OnMenuValidateModel),
                CommonModelingCommands.ValidateModel);
            commands.Add(menuCommand);

            menuCommand = new DynamicStatusMenuCommand(
                new EventHandler(OnStatusValidate),
                new EventHandler(OnMenuValidate),
                CommonModelingCommands.Validate);
            commands.Add(menuCommand);

            return commands;
        }

        internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
        {
            ClassesLanguageExplorerToolWindow window = this.ClassesLanguageExplorerToolWindow;
            if (window != null)
            {
                window.Show();
            }
        }

        /// <summary>
        /// Determines whether the command is visible, enabled, and what text it should show.
        /// Override this method for more complicated behaviors.
        /// </summary>
        internal virtual void OnStatusValidateModel(object sender, EventArgs e)
        {
            // NOTE: This command is always enabled on the root document level
            MenuCommand menu = sender as MenuCommand;
            menu.Enabled = menu.Visible = true;
        }

        internal virtual void OnMenuValidateModel(object sender, EventArgs e)
        {
            if (CurrentClassesLanguageDocData != null && CurrentClassesLanguageDocData.Store != null)
            {
                CurrentClassesLanguageDocData.ValidationController.Validate(CurrentClassesLanguageDocData.Store, ValidationCategories.Menu);
            }
        }
        internal virtual void OnStatusValidate(object sender, System.EventArgs e)
        {
            MenuCommand menu = sender as MenuCommand;
            menu.Visible = menu.Enabled = false;

            foreach (object selectedObject in CurrentSelection)
            {
                ModelElement target = GetValidationTarget(selectedObject);
                if (target != null)
                {
                    menu.Visible = menu.Enabled = true;
                    break;
                }
            }
        }
        internal virtual void OnMenuValidate(object sender, System.EventArgs e)
        {
            if (CurrentClassesLanguageDocData != null && CurrentClassesLanguageDocData.Store != null)
            {
                List<ModelElement> validationList = new List<ModelElement>();

                // Create a walker to traverse one level deep looking for ModelElements to validate.
                DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(validationList),
                    new EmbeddingVisitorFilter(),
                    true);

                // Traverse the model for each selected element 
                foreach (object selectedObject in CurrentSelection)
                {
                    ModelElement target = GetValidationTarget(selectedObject);
                    if (target != null && !validationList.Contains(target))
                    {
                        walker.DoTraverse(target);
                    }
                }
                // Validate any ModelElements found by the walker
                CurrentClassesLanguageDocData.ValidationController.Validate(validationList, ValidationCategories.Menu);
            }
        }

        private static ModelElement GetValidationTarget(object selectedObject)
        {
            ModelElement target = null;
            PresentationElement selectedPresentationElement = selectedObject as PresentationElement;
            if (selectedPresentationElement != null)
            {
                if (selectedPresentationElement.Subject != null)
                    target = selectedPresentationElement.Subject;
            }
            else
                target = selectedObject as ModelElement;

            return target;
        }

        /// <summary>
        /// Traverses only the objects embedded in the target element, and adds each one to the given list.
        /// </summary>
        private sealed class ValidateCommandVisitor : IElementVisitor
        {
            private IList<ModelElement> validationList;

            public ValidateCommandVisitor(IList<ModelElement> elementList)
            {
                this.validationList = elementList;
            }

            #region IElementVisitor Members
            public void StartTraverse(ElementWalker walker)
            {
            }
            public void EndTraverse(ElementWalker walker)
            {
            }
            public bool Visit(ElementWalker walker, ModelElement element)
            {
                validationList.Add(element);
                return true;
            }
            #endregion
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Gets the current document; returns null if the designer does not represent
        /// the active document.
        /// </summary>
        protected ClassesLanguageDocData CurrentClassesLanguageDocData
        {
            get
            {
                return MonitorSelection.CurrentDocument as ClassesLanguageDocData;
            }
        }
        /// <summary>
        /// Gets the current document view, if the current active document is an ClassesLanguage document; otherwise returns null.
        /// </summary>
        protected ClassesLanguageDocView CurrentClassesLanguageDocView
        {
            get
            {
                return MonitorSelection.CurrentDocumentView as ClassesLanguageDocView;
            }
        }
        /// <summary>
        /// Gets the Explorer tool window associated with this package, if it exists.
        /// </summary>
        protected ClassesLanguageExplorerToolWindow ClassesLanguageExplorerToolWindow
        {
            get
            {
                ClassesLanguageExplorerToolWindow window = null;

                // The explorer window is associated with the package, so that's the best place to get it from
                ModelingPackage package = ServiceProvider.GetService(typeof(Package)) as ModelingPackage;
                if (package != null)
                {
                    window = package.GetToolWindow(typeof(ClassesLanguageExplorerToolWindow), true) as ClassesLanguageExplorerToolWindow;
                }

                return window;
            }
        }

        /// <summary>
        /// Gets the currently selected ModelElement or other object in the Explorer.
        /// If more than one element is selected, only the first selected element is returned.
        /// </summary>
        protected object ExplorerSelection
        {
            get
            {
                object selection = null;
                ClassesLanguageExplorerToolWindow window = this.ClassesLanguageExplorerToolWindow;
                if (window != null)
                {
                    // Get the first of any selected elements in the explorer
                    foreach (object obj in window.GetSelectedComponents())
                    {
                        selection = obj;
                        break;
                    }
                }
                return selection;
            }
        }
        #endregion
    }
    #endregion
}
