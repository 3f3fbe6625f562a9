using System;
using System.Collections;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ClassesLanguage
{
	/// <summary>
	/// A windows forms container that hosts a winforms <see cref="System.Windows.Forms.TreeView"/>.
	/// </summary>
	abstract class ClassesLanguageExplorerBase : ModelExplorerTreeContainer
	{
		/// <summary>
		/// Initialize a new <see cref="ClassesLanguageExplorerBase"/>
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		protected ClassesLanguageExplorerBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Creates an ElementVisitor.
		/// </summary>
		/// <returns>An element visitor derived from <see cref="Microsoft.VisualStudio.Modeling.Shell.ExplorerElementVisitor" /> .</returns>
		protected override IElementVisitor CreateElementVisitor()
		{
			return new ExplorerElementVisitor(this);
		}

		/// <summary>
		/// Gets the context menu CommandID to use for the Model Browser.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get { return Constants.ClassesLanguageExplorerMenu; }
		}

		/// <summary>
		/// Gets the Guid of the domain class used to determine which elements should be used as root elements in the model browser.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			get { return ClassesModel.DomainClassId; }
		}

		/// <summary>
		/// FindRootElements method used to find all root model elements in the open document.
		/// </summary>
		/// <param name="store">Document store.</param>
		/// <returns>ArrayList of root elements found.</returns>
		protected override IList FindRootElements(Store store)
		{
			return store.ElementDirectory.FindElements(RootElementDomainClassId);
		}
	}

	/// <summary>
	/// Custom ModelExplorerTreeContainer class
	/// </summary>
	class ClassesLanguageExplorer : ClassesLanguageExplorerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public ClassesLanguageExplorer(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
