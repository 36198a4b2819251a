namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base view over one AssemblyInvoker record (its subclasses ConditionDictionary, ActivatorDictionary,
	/// TreeNodeContext, PathList and MenuService type it), with the views of the record's items.
	/// Written from its callers (ToolbarTree, AssistantProvider, SymbolSite).
	/// </summary>
	public class ComponentStack
	{
		protected AssemblyInvoker keywordsID;
		private AssistantProvider views;

		public ComponentStack(AssemblyInvoker keywordID)
		{
			this.keywordsID = keywordID;
		}

		/// <summary>The record.</summary>
		public AssemblyInvoker DeployEditor
		{
			get { return keywordsID; }
			set { keywordsID = value; }
		}

		/// <summary>One view per item of the record, in the same order.</summary>
		public AssistantProvider ToggleBitmap
		{
			get
			{
				if (views == null)
				{
					views = new AssistantProvider(this);
				}
				return views;
			}
		}

		/// <summary>Whether the items may be edited.</summary>
		public bool LoadOutline { get; set; }

		/// <summary>Change notice after a write; the callers give no receiver for it.</summary>
		protected virtual void BuildDevice(PackageSite keywordID, object windowAvailable)
		{
		}

		/// <summary>Builds the view subclass matching the record's class; other records get a plain view.</summary>
		internal static ComponentStack IncreaseForm(AssemblyInvoker keywordID)
		{
			if (keywordID is DomainStack) return new ConditionDictionary((DomainStack)keywordID);
			if (keywordID is Selection) return new ActivatorDictionary((Selection)keywordID);
			if (keywordID is ViewTable) return new TreeNodeContext((ViewTable)keywordID);
			if (keywordID is ProcessDesigner) return new PathList((ProcessDesigner)keywordID);
			if (keywordID is LineDictionary) return new MenuService((LineDictionary)keywordID);
			return new ComponentStack(keywordID);
		}
	}
}
