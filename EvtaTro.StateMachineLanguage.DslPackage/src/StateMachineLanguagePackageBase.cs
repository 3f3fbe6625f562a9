using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
namespace EvtaTro.StateMachineLanguage
{
    /// <summary>
    /// Base class for StateMachineLanguage package.
    /// </summary>
    [ProvideEditorFactory(typeof(StateMachineLanguageEditorFactory), 103, TrustLevel=__VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
    [ProvideToolWindowVisibility(typeof(StateMachineLanguageExplorerToolWindow), EvtaTro.StateMachineLanguage.Constants.StateMachineLanguageEditorFactoryId)]
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\8.0")]
    [ProvideEditorExtension(typeof(StateMachineLanguageEditorFactory), ".statemachine", 32)]
    [RegisterAsDslToolsEditor()]
    [ComVisible(true)]
    [ProvideToolWindow( 
        typeof (StateMachineLanguageExplorerToolWindow), 
        Orientation = ToolWindowOrientation.Right, 
        Style = VsDockStyle.Tabbed, 
        Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}", 
        MultiInstances=false
    )]
    [PackageRegistration(UseManagedResourcesOnly=true,RegisterUsing=RegistrationMethod.CodeBase)]
	internal abstract class StateMachineLanguagePackageBase : ModelingPackage
	{
        #region Overriden protected properties and methods
        /// <summary>
        /// Initializes all editor factories. 
        /// Currently only one editor factory is supported, but this method includes a place to add the rest of the editor factories if necessary.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Registration of language specific editor factory.
            RegisterEditorFactory(new StateMachineLanguageEditorFactory(this));

		    // Initialize package command set
            StateMachineLanguageCommandSet commandSet = new StateMachineLanguageCommandSet(this);
            commandSet.Initialize();

            // Register tool window
            AddToolWindow(typeof(StateMachineLanguageExplorerToolWindow));

            if (this.DesignTimeRunMode)
            {
                this.SetupDynamicToolbox();
            }
        }

       /// <summary>
        /// Creates a list of toolbox items available for this tool and domain
        /// </summary>
        /// <returns></returns>
        protected override IList<ModelingToolboxItem> CreateToolboxItems()
        {
            StateMachineLanguageToolboxHelper helper = new StateMachineLanguageToolboxHelper(this);

            try
            {
                return helper.CreateToolboxItems();
            }
            catch (Exception e)
            {
                Debug.Fail("Exception thrown during toolbox item creation.  This may result in Package Load Failure:\r\n\r\n" + e);

                throw;
            }
        }
        #endregion
    }
}
