using System;
using System.Collections;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace EvtaTro.ObjectsLanguage
{
	#region ObjectsLanguageExplorerBase class

	/// <summary>
	/// Provides an explorer that displays a hierarchical view of the model elements in the ObjectsLanguage designer's model. 
	/// The explorer allows a user to browse the model elements, rename elements, delete them and view their properties. 
	/// </summary>
	internal abstract class ObjectsLanguageExplorerBase : ModelExplorerTreeContainer
	{
		#region Constructor
		/// <summary>
		/// Constructs a ObjectsLanguageExplorerBase object.
		/// </summary>
		/// <param name="serviceProvider">A service provider.</param>
		protected ObjectsLanguageExplorerBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region ModelExplorerTreeContainer implementation
		/// <summary>
		/// Gets the context menu id for the context menus in the model explorer.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get { return Constants.ObjectsLanguageExplorerMenu; }
		}

		/// <summary>
		/// Gets the properties for the ObjectsModel model element
		/// that will be shown in the model explorer.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			get { return ObjectsModel.DomainClassId; }
		}

		/// <summary>
		/// Creates an element visitor for the model explorer to visit all the appropriate elements
		/// For derived languages, we want to use the most-derived type in the explorer. 
		/// </summary>
		protected override IElementVisitor CreateElementVisitor()
		{
			return new ExplorerElementVisitor(this);
		}

		/// <summary>
		/// Overrides the default method for finding root elements to ensure that we find elements
		/// of all types derived from ObjectsModel.
		/// </summary>
		protected override IList FindRootElements(Store store)
		{
			return store.ElementDirectory.FindElements(RootElementDomainClassId);
		}
		#endregion
	}
	#endregion //ObjectsLanguageExplorerBase class
}
