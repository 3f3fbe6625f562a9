using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
    /// <summary>
    /// Provides a command set that displays the ObjectsLanguage designer tool windows and menu commands.
    /// </summary>
    internal class ObjectsLanguageCommandSet : ObjectsLanguageCommandSetBase
    {
        private const int ShowHideGridCommandId = 0x0123; // arbitrary (but unique) command id
        private const int ExportDiagramToImageCommandId = 0x0125; // arbitrary (but unique) command id

        #region constructors

        /// <summary>
        /// Constructs a ObjectsLanguageCommandSet object.
        /// </summary>
        /// <param name="serviceProvider">A service provider.</param>
        public ObjectsLanguageCommandSet(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        #endregion //constructors

        #region Helper functions

        /// <summary>
        /// Returns list of menu commands available in this command set.
        /// </summary>
        protected override IList<MenuCommand> GetMenuCommands()
        {
            // NOTE: If you change the ordering of menu commands here, 
            // you must change the ordering of bitmaps in the
            // Resources/ObjectsLanguageCommandSet.ico bitmap resource.
            IList<MenuCommand> menuCommandList = base.GetMenuCommands();

            // Context menu command for showing grips
            DynamicStatusMenuCommand showHideGrid = new DynamicStatusMenuCommand(
                new EventHandler(OnStatusShowHideGrid),
                new EventHandler(OnMenuShowHideGrid),
                new CommandID(new Guid("7fc57525-0404-4f8f-b984-62234e146b97"), ShowHideGridCommandId));
            menuCommandList.Add(showHideGrid);

            // Context menu command for export diagram to image
            DynamicStatusMenuCommand exportDiagramToImage = new DynamicStatusMenuCommand(
				new EventHandler(OnStatusExportDiagramToImage),
				new EventHandler(OnMenuExportDiagramToImage),
				new CommandID(new Guid("7fc57525-0404-4f8f-b984-62234e146b97"), ExportDiagramToImageCommandId));
			menuCommandList.Add(exportDiagramToImage);

            return menuCommandList;
        }

        private void OnStatusShowHideGrid(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (menuCommand == null) return;

            menuCommand.Visible = menuCommand.Enabled = IsDiagramSelected();
        }

        private void OnMenuShowHideGrid(object sender, EventArgs args)
        {
            Diagram d = CurrentDocView.CurrentDiagram;
            d.ShowGrid = !d.ShowGrid;
        }

        private void OnStatusExportDiagramToImage(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (menuCommand == null) return;

            menuCommand.Visible = menuCommand.Enabled = IsDiagramSelected();
        }

        private void OnMenuExportDiagramToImage(object sender, EventArgs args)
        {
            CurrentDocView.CurrentDiagram.CreateMetafile(
                new Diagram[] { CurrentDocView.CurrentDiagram },
                CurrentDocView.DocData.FileName + ".emf");
        }
        #endregion
    }
}
