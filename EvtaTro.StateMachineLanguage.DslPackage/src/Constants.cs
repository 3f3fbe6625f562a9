using System.ComponentModel.Design;

namespace EvtaTro.StateMachineLanguage
{
	/// <summary>
	/// This class defines all the constants that are used in this package.
	/// </summary>
	internal static class Constants
	{
        #region Common Constants
        /// <summary>
        /// The file extension for the designer file.
        /// </summary>
        public const string DesignerFileExtension = "statemachine";

        /// <summary>
        /// Resource name for version file
        /// </summary>
        public const string ProductName = "StateMachineLanguage";

        /// <summary>
        /// Resource name for version file
        /// </summary>
        public const string CompanyName = "EvtaTro";

        /// <summary>
        /// Resource name for version file
        /// </summary>
        public const string ProductVersion = "1.0.0.0";

        #endregion Common Constants

        #region Guid constants
        // type          Constants
        // package       StateMachineLanguagePackageId
        // EditorFactory StateMachineLanguageEditorFactoryId
        // ToolWindow    StateMachineLanguageModelExplorerToolWindowId
        // CommandSet    StateMachineLanguageCommandSetId

        /// <summary>
        /// StateMachineLanguagePackage GUID string.
        /// </summary>
        public const string StateMachineLanguagePackageId = "53c429d9-17f5-41c0-b743-fd2c5afed160";

        /// <summary>
        /// StateMachineLanguageEditorFactory GUID string.
        /// </summary>
        public const string StateMachineLanguageEditorFactoryId = "d99f4c35-8232-4b01-a084-480c15a05710";
        /// <summary>
        /// StateMachineLanguageModelExplorerToolWindow GUID string.
        /// </summary>
        public const string StateMachineLanguageModelExplorerToolWindowId = "6e967b1e-075c-4c63-a1db-092955882d19";

        /// <summary>
        /// StateMachineLanguageCommandSet GUID string.
        /// </summary>
        public const string StateMachineLanguageCommandSetId = "b2e046c4-4c7b-4952-868d-7430981cac63";

        #endregion

        #region Constants for menu and command IDs.  
        /// <summary>
        /// StateMachineLanguage diagram menu.
        /// </summary>
        public static readonly CommandID StateMachineLanguageDiagramMenu 
            = new CommandID(new System.Guid(Constants.StateMachineLanguageCommandSetId), 
                            0x10000);

        /// <summary>
        /// StateMachineLanguage explorer menu.
        /// </summary>
        public static readonly CommandID StateMachineLanguageExplorerMenu 
            = new CommandID(new System.Guid(Constants.StateMachineLanguageCommandSetId), 
                            0x10001);

        /// <summary>
        /// StateMachineLanguage explorer command.
        /// </summary>
        public static readonly CommandID ViewStateMachineLanguageExplorerCommand 
            = new CommandID(new System.Guid(Constants.StateMachineLanguageCommandSetId), 
                            0x0001);

        #endregion
    }
}
