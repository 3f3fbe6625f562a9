#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

// Directive processor dependencies
using Microsoft.VisualStudio.TextTemplating.VSHost;

#endregion

namespace EvtaTro.ClassesLanguage
{
    [Guid(Constants.ClassesLanguagePackageId)]
    [ProvideMenuResource(1000, 6)] 
    [ProvideToolboxItems(1)] // Makes toolbox items get initialized automatically when user opens an ClassesLanguage editor window
    [ProvideDirectiveProcessor(typeof(ClassesLanguageDirectiveProcessor), "ClassesLanguageDirectiveProcessor", "A directive processor that provides access to ClassesLanguage files")] 
    [ProvideCodeGenerator(typeof(DirectCodeGenerator), "ClassesCodeGenerator", "Custom tool that generates files based on Classes DSL", true)]
    internal sealed class ClassesLanguagePackage : ClassesLanguagePackageBase
    {
    }

    #region Package Attributes
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\8.0")]
    [PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing=RegistrationMethod.CodeBase)]
    [ProvideEditorExtension(typeof(ClassesLanguageEditorFactory), ".classes", 32)]
    [ProvideEditorFactory(typeof(ClassesLanguageEditorFactory), 103, TrustLevel=__VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
    // Explorer Tool Window
    [ProvideToolWindow(typeof(ClassesLanguageExplorerToolWindow), Orientation = ToolWindowOrientation.Right, MultiInstances = false, Style = VsDockStyle.Tabbed, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindowVisibility(typeof(ClassesLanguageExplorerToolWindow), Constants.ClassesLanguageEditorFactoryId)]
    [RegisterAsDslToolsEditor]
    [ComVisible(true)]
    #endregion
    internal abstract class ClassesLanguagePackageBase : ModelingPackage
    {
        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            
            // Register the DSL editor factory.  This coordinates the creation and deletion of DSL documents within
            // Visual Studio, in conjunction with other Visual Studio subsystems.
            base.RegisterEditorFactory(new ClassesLanguageEditorFactory(this));

            // Command Set
            ClassesLanguageCommandSet commandSet = new ClassesLanguageCommandSet(this);
            // Initialize requires that any services needed by the command set are available by now.
            // Menu commands, Toolbar commands, Window Creation, Tool Box Initialization, etc.
            commandSet.Initialize();

            base.AddToolWindow(typeof(ClassesLanguageExplorerToolWindow));

            // Only necessary if running under VSIP
            if (this.DesignTimeRunMode)
            {
                SetupDynamicToolbox();
            }
        }

        #region Toolbox
        /// <summary>
        /// Override to build toolbox item map
        /// </summary>
        protected override IList<ModelingToolboxItem> CreateToolboxItems()
        {
            ClassesLanguageToolboxHelper helper = new ClassesLanguageToolboxHelper(this);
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
