/*
 * Holds the fixed strings and command identifiers that the package shares: the package class takes
 * its COM GUID from ClassesLanguagePackageId, and the explorer tool window's visibility is tied to
 * the editor factory GUID.
 */
namespace EvtaTro.ClassesLanguage
{
    internal static class Constants
    {
        public const string DesignerFileExtension = "classes";
        public const string ProductName = "ClassesLanguage";
        public const string CompanyName = "EvtaTro";
        public const string ProductVersion = "1.0.0.0";
        public const string ClassesLanguagePackageId = "8980c4aa-d317-440c-9e9c-8a6fc8448a8f";
        public const string ClassesLanguageEditorFactoryId = "30d3d36a-fe98-4bdc-b7ec-3a8dc0260e0f";
        public const string ClassesLanguageModelExplorerToolWindowId = "2d9fe1a0-168b-419a-a1c0-11adff96ffee";

        public const string ClassesLanguageCommandSetId = "4dc91c9d-b619-4e07-b446-4eeee01b838a";
        /// <summary>
        /// Each CommandID pairs the same command set GUID with a numeric ID, so the two menus and
        /// the view command differ only by that number, which must stay distinct within the set.
        /// </summary>
        public static readonly System.ComponentModel.Design.CommandID ClassesLanguageDiagramMenu = new System.ComponentModel.Design.CommandID(new System.Guid(ClassesLanguageCommandSetId), 0x10000); 
        public static readonly System.ComponentModel.Design.CommandID ClassesLanguageExplorerMenu = new System.ComponentModel.Design.CommandID(new System.Guid(ClassesLanguageCommandSetId), 0x10001);
        public static readonly System.ComponentModel.Design.CommandID ViewClassesLanguageExplorerCommand = new System.ComponentModel.Design.CommandID(new System.Guid(ClassesLanguageCommandSetId), 0x0001);
    }
}
