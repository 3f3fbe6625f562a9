using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;

using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	/// <summary>
	/// This class implements the MPF Package interface and registers the custom MPF factories,
	/// editors, and tools on package load
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.CodeBase)]
	[ProvideEditorFactory(typeof(ObjectsLanguageEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
#region extensions
	[ProvideEditorExtension(typeof(ObjectsLanguageEditorFactory), ".objects", 32)]
#endregion
	[RegisterAsDslToolsEditor]
	[ComVisible(true)]
	[ProvideToolWindow(typeof(ObjectsLanguageExplorerToolWindow), MultiInstances = false, Style = VsDockStyle.Tabbed, Orientation = ToolWindowOrientation.Right, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindowVisibility(typeof(ObjectsLanguageExplorerToolWindow), "7d09625f-e5b2-419b-a13b-cc6f4da0e851")]
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\8.0")]
	internal abstract class ObjectsLanguagePackageBase : ModelingPackage
	{
		#region overrides

		/// <summary>
		/// Package specific initialization.  The package is sited in VS, so all VS
		/// services are available.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Register editor factory
            RegisterEditorFactory(new ObjectsLanguageEditorFactory(this));

			// Add ObjectsLanguage Editor commands
            ObjectsLanguageCommandSet commandSet = new ObjectsLanguageCommandSet(this);
			commandSet.Initialize();

			// Register ModelExplorer tool window
			AddToolWindow(typeof(ObjectsLanguageExplorerToolWindow));

			// Setup dynamic toolbox, if supported
			if (DesignTimeRunMode)
			{
				SetupDynamicToolbox();
			}
		}

		/// <summary>
		/// Creates and returns the collection of toolbox items. These items are shown
		/// in the ObjectsLanguageEditor's toolbox.
		/// </summary>
		protected override IList<Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem> CreateToolboxItems()
		{
			ObjectsLanguageToolboxHelper helper = new ObjectsLanguageToolboxHelper(this);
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
