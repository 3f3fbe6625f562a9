using System;
using System.Collections;
using System.ComponentModel.Design;
using EvtaTro.StateMachineLanguage;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
namespace EvtaTro.StateMachineLanguage
{
    /// <summary>
    /// This is base class for StateMachineLanguage explorer.
    /// </summary>
    internal abstract class StateMachineLanguageExplorerBase : ModelExplorerTreeContainer 
    {
        protected StateMachineLanguageExplorerBase(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        #region Overriden protected properties and methods
        /// <summary>
        /// This method asks the ModelExplorerTreeContainer to create an instance of an ElementVisitor.
        /// The explorer treecontainer uses this vistors to walk the Domain Model tree and build a tree of ModelExplorerTreeElements.
        /// </summary>
        /// <returns>An instance of <see cref="IElementVisitor"/></returns>
        protected override IElementVisitor CreateElementVisitor()
        {
            return new ExplorerElementVisitor(this);
        }

        /// <summary>
        /// Domain explorer uses following commands in a menu:
        ///Cut, Copy, Paste, Add existing element, Create new element
        ///The command not listed here are common to all domains like: sort, collapse, delete, etc
        /// </summary>
        protected override CommandID ContextMenuCommandId
        {
            get
            {
                return Constants.StateMachineLanguageExplorerMenu;
            }
        }

        /// <summary>
        /// This property is used by default traversal of domain Model in method <see cref="FindRootElements"/>
        /// and for initial loading of root elements in RootElements property.
        /// </summary>
        protected override Guid RootElementDomainClassId
        {
            get 
            { 
                return StateMachine.DomainClassId; 
            }
        }

        /// <summary>
        /// Find all the RootElements for the current tabon which the ExplorerTreeContainer is being built.
        ///  The ElementVisitor of the treecontainer does a depth first search following only owner links.
        /// </summary>
        /// <param name="store"></param>
        /// <returns></returns>
        protected override IList FindRootElements(Store store)
        {
            return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
        }
        #endregion
    }
    #region Generated StateMachineLanguageExplorer Implementation
	internal class StateMachineLanguageExplorer : StateMachineLanguageExplorerBase
	{
        public StateMachineLanguageExplorer(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }
	}
	#endregion
}
