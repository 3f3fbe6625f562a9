namespace EvtaTro.StateMachineLanguage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Globalization;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
    using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Base class used to create the toolbox items of the state machine designer.
	/// Each toolbox item is registered under the designer's toolbox tab and carries
	/// the filter attributes that make it appear only for this designer.
	/// </summary>
	public abstract class StateMachineLanguageToolboxHelperBase
	{
		/// <summary>
		/// Toolbox item filter prefix. All toolbox item filter strings
		/// should have this string as part of the string, typically as a prefix.
		/// </summary>
		public const string ToolboxFilterString = "StateMachineLanguage.1.0";

		/// <summary>
		/// 1.0 version of the TransitionTool filter string, to be used to designate the TransitionTool explicilty
		/// via TransitionTool's filter attribute.
		/// </summary>
		public const string TransitionToolFilterString = "TransitionTool.1.0";

		private IServiceProvider sp;

		/// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageToolboxHelperBase"/> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Scope = "member", Target = "EvtaTro.StateMachineLanguage.StateMachineLanguageToolboxHelperBase.#CreateElementToolPrototype(Microsoft.VisualStudio.Modeling.Store,System.Guid)", MessageId = "System.Diagnostics.Debug.Assert(System.Boolean,System.String)",
		    Justification = "Should only be asserted in debug mode.")]
		protected StateMachineLanguageToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null) throw new ArgumentNullException("serviceProvider");
			sp = serviceProvider;
		}

		/// <summary>
		/// Gets the ServiceProvider.
		/// </summary>
		/// <value>The service provider.</value>
		protected IServiceProvider ServiceProvider
		{
			get { return sp; }
		}

		/// <summary>
		/// Gets the name of the default tool box tab.
		/// </summary>
		/// <value>The name of the default tool box tab.</value>
		public static string DefaultToolboxTabName
		{
			get { return StateMachineLanguageDomainModel.SingletonResourceManager.GetString("StateMachineLanguageToolboxTab", CultureInfo.CurrentUICulture); }
		}

		/// <summary>
		/// Gets the default tool box tab toolbox items count.
		/// </summary>
		/// <value>The default tool box tab toolbox items count.</value>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get { return 4; }
		}

		/// <summary>
		/// Creates the toolbox items.
		/// </summary>
		/// <returns>The list of toolbox items.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Scope = "member", Target = "EvtaTro.StateMachineLanguage.StateMachineLanguageToolboxHelperBase.#CreateToolboxItems()",
			Justification = "Store and transaction are disposed by the using blocks.")]
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();

			using (Store store = new Store(ServiceProvider))
			{
				store.LoadDomainModels(typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(StateMachineLanguageDomainModel));
				ResourceManager resourceManager = StateMachineLanguageDomainModel.SingletonResourceManager;
				CultureInfo projectCulture = CultureInfo.CurrentUICulture;
				using (Transaction trans = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					toolboxItems.Add(new ModelingToolboxItem("InitialStateToolToolboxItem",
						1,
						resourceManager.GetString("InitialStateToolToolboxItem", projectCulture),
						(Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("InitialStateToolToolboxBitmap", projectCulture)),
						"StateMachineLanguageToolboxTab",
						resourceManager.GetString("StateMachineLanguageToolboxTab", projectCulture),
						"InitialStateTool",
						resourceManager.GetString("InitialStateToolToolboxTooltip", projectCulture),
						CreateElementToolPrototype(store, InitialState.DomainClassId),
						new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItems.Add(new ModelingToolboxItem("StateToolToolboxItem",
						2,
						resourceManager.GetString("StateToolToolboxItem", projectCulture),
						(Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("StateToolToolboxBitmap", projectCulture)),
						"StateMachineLanguageToolboxTab",
						resourceManager.GetString("StateMachineLanguageToolboxTab", projectCulture),
						"StateTool",
						resourceManager.GetString("StateToolToolboxTooltip", projectCulture),
						CreateElementToolPrototype(store, State.DomainClassId),
						new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItems.Add(new ModelingToolboxItem("FinalStateToolToolboxItem",
						3,
						resourceManager.GetString("FinalStateToolToolboxItem", projectCulture),
						(Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("FinalStateToolToolboxBitmap", projectCulture)),
						"StateMachineLanguageToolboxTab",
						resourceManager.GetString("StateMachineLanguageToolboxTab", projectCulture),
						"FinalStateTool",
						resourceManager.GetString("FinalStateToolToolboxTooltip", projectCulture),
						CreateElementToolPrototype(store, FinalState.DomainClassId),
						new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) }));
					toolboxItems.Add(new ModelingToolboxItem("TransitionToolToolboxItem",
						4,
						resourceManager.GetString("TransitionToolToolboxItem", projectCulture),
						(Bitmap)Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("TransitionToolToolboxBitmap", projectCulture)),
						"StateMachineLanguageToolboxTab",
						resourceManager.GetString("StateMachineLanguageToolboxTab", projectCulture),
						"TransitionTool",
						resourceManager.GetString("TransitionToolToolboxTooltip", projectCulture),
						null,
						new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(TransitionToolFilterString) }));
					trans.Rollback();
				}
			}
			return toolboxItems;
		}

		/// <summary>
		/// Create all needed information to create an element
		/// </summary>
		/// <param name="store">The <see cref="Store"/> containing the element.</param>
		/// <param name="domainClassId">The domain class of the element to be instantiated.</param>
		/// <returns>A new <see cref="ElementGroupPrototype"/>.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);
			return elementGroup.CreatePrototype();
		}

	}

	/// <summary>
	/// Toolbox helper of the state machine designer.
	/// </summary>
	public class StateMachineLanguageToolboxHelper : StateMachineLanguageToolboxHelperBase
	{

          /// <summary>
		/// Initializes a new instance of the <see cref="StateMachineLanguageToolboxHelper"/> class.
		/// </summary>
		/// <param name="serviceProvider">The service provider.</param>
		public StateMachineLanguageToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

	}
}
