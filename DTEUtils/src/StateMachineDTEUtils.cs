/*
 * Maps a class name to a lowercase ".statemachine" file in the open Visual Studio solution,
 * reports whether that file exists, and opens it, adding an empty one to the active document's
 * project when it does not. A cached DTE object and a name-to-item dictionary are shared static
 * state. IsClassHasAutomat rebuilds that dictionary by walking every project item recursively, so
 * it must run before EditProjectItem, which reads the dictionary without initializing it.
 */
using System;
using System.Collections.Generic;

using EnvDTE;
using Microsoft.VisualStudio.Modeling;

namespace DTEUtils
{
    /// <summary>
    /// Utilities for finding and opening the state machine files of classes in the solution.
    /// </summary>
    public static class StateMachineDTEUtils
    {
        /// <summary>
        /// Get development tools environment object reference.
        /// </summary>
        static EnvDTE.DTE GetDTE(Store store)
        {
            // The DTE is taken from the store's services on the first call and cached in the
            // static field for all later calls.
            if (dte == null)
            {
                dte = (EnvDTE.DTE)(store.GetService(typeof(EnvDTE.DTE)));
            }
            return dte;
        }

        /// <summary>
        /// Check for automat file with given name in project.
        /// </summary>
        public static bool IsClassHasAutomat(string className, Store store)
        {
            InitializeDTE(store);
            // Keys are lowercased file names, so "Door" looks for "door.statemachine". The
            // dictionary is rebuilt on each call, so files added since the last call are found.
            return solutionItems.ContainsKey(GenerateAutomatFileName(className));
        }
        /// <summary>
        /// Open class file (create if not exists).
        /// </summary>
        public static void EditProjectItem(string className, Store store)
        {
            ProjectItem editedItem = null;
            if (solutionItems.ContainsKey(GenerateAutomatFileName(className)))
            {
                editedItem = solutionItems[GenerateAutomatFileName(className)];
            }
            else
            {
                // Deal with template file
                string templateFile = System.IO.Path.GetTempFileName();
                // An empty temporary file serves as the template, so the new project item starts
                // empty. The file is deleted once the item has been added.
                System.IO.FileStream fs = System.IO.File.Create(templateFile);
                fs.Close();
                string newFileName = GenerateAutomatFileName(className);
                // Create file
                EnvDTE.Project active = GetDTE(store).ActiveDocument.ProjectItem.ContainingProject;
                ProjectItem newItem = active.ProjectItems.AddFromTemplate(templateFile, newFileName);
                newItem.Name = newFileName;
                // Recording the new item makes a later call for the same class open it instead of
                // adding another.
                solutionItems[newFileName] = newItem;
                editedItem = newItem;
                System.IO.File.Delete(templateFile);
            }
            // Editing automat file
            editedItem.Open(Constants.vsViewKindPrimary);
        }

        private static string GenerateAutomatFileName(string className)
        {
            return className.ToLower() + EXTENSION;
        }

        private static void InitializeDTE(Store store)
        {
            GetDTE(store);
            solutionItems = GetSolutionFileNames();
        }

        static Dictionary<string, ProjectItem> GetSolutionFileNames()
        {
            Dictionary<string, ProjectItem> projectItems = new Dictionary<string, ProjectItem>();
            Solution solution = dte.Solution;
            Projects projects = solution.Projects;
            foreach (Project proj in projects)
            {
                ProjectItems items = proj.ProjectItems;
                foreach (ProjectItem item in items)
                {
                    GetProjectFiles(item, projectItems);
                }
            }
            return projectItems;
        }

        static void GetProjectFiles(ProjectItem item, Dictionary<string, ProjectItem> dictionary)
        {
            // get name
            string fileName = item.Name.ToLower();
            // Items with the same lowercase name in different folders or projects overwrite each
            // other, and the last one visited is kept.
            dictionary[fileName] = item;
            // read project subelements
            ProjectItems subItems = item.ProjectItems;
            foreach (ProjectItem subItem in subItems)
            {
                // The recursion descends into folders and nested items, so files at any depth are
                // found.
                GetProjectFiles(subItem, dictionary);
            }
        }


        #region Prvate fields
        private const string EXTENSION = ".statemachine";
        static DTE dte = null;
        static Dictionary<string, ProjectItem> solutionItems = null;
        #endregion Private fields
    }
}
