namespace GARSALIX.Components.EvmeLix.Actions
{
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;

	/// <summary>
	///		Represents various available actions that can be performed 
	///		in response to a given trigger.
	/// </summary>
	public class PDFAction : IRawPDFData
	{
		private PDFDictionary dictionary;
		private PDFActionCollection nextActions;
		protected PDFActionType actionType;

		/// <summary>
		///		Initializes new instance of the <see cref="PDFAction">PDFAction</see> class.
		/// </summary>
		protected PDFAction()
		{
			this.actionType = PDFActionType.Unknown;

			this.dictionary = new PDFDictionary();

			this.nextActions = new PDFActionCollection(this);
		}

		internal PDFAction(PDFDictionary actionDictionary)
		{
			this.actionType = PDFActionType.Unknown;

			this.dictionary = actionDictionary;

			// /Next may be a single action or an array of them. A lone entry is wrapped in an
			// array and written back, so the collection and any later edits always see an array.
			PDFArray nextArray = actionDictionary.GetArray("/Next", null);
			if (nextArray == null)
			{
				nextArray = new PDFArray();

				// Only a single indirect action is wrapped here; a lone direct dictionary under
				// /Next is not carried into the new array.
				PDFCosObject nextObject = actionDictionary.GetCosObject("/Next", null);
				if (nextObject != null)
				{
					nextArray.Add(nextObject);
				}
				actionDictionary.SetArray("/Next", nextArray);
			}
			this.nextActions = new PDFActionCollection(this);
		}

		internal PDFDictionary GetDictionary()
		{
			return this.dictionary;
		}

		/// <summary>
		///		Collection of actions that should be performed after 
		///		the current action.
		/// </summary>
		public PDFActionCollection Actions
		{
			get { return this.nextActions; }
		}

		/// <summary>
		///		Type of this action.
		/// </summary>
		public PDFActionType Type
		{
			get { return this.actionType; }
		}

		/// <summary>
		/// Chooses the subclass from the /S name, ignoring case. Unknown or missing types give a
		/// plain PDFAction whose execution does nothing.
		/// </summary>
		internal static PDFAction Create(PDFDictionary actionDictionary)
		{
			PDFAction action = null;
			string text = actionDictionary.GetText("/S", "");
			if (string.Compare(text, "/GoTo", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFGoToAction(actionDictionary);
			}
			else if (string.Compare(text, "/GoToR", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFRemoteGoToAction(actionDictionary);
			}
			else if (string.Compare(text, "/URI", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFUriAction(actionDictionary);
			}
			else if (string.Compare(text, "/Launch", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFLaunchAction(actionDictionary);
			}
			else if (string.Compare(text, "/ResetForm", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFResetFormAction(actionDictionary);
			}
			else if (string.Compare(text, "/SubmitForm", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFSubmitFormAction(actionDictionary);
			}
			else if (string.Compare(text, "/JavaScript", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFJavaScriptAction(actionDictionary);
			}
			else if (string.Compare(text, "/Hide", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFHideAction(actionDictionary);
			}
			else if (string.Compare(text, "/Named", StringComparison.OrdinalIgnoreCase) == 0)
			{
				action = new PDFNamedAction(actionDictionary);
			}
			else
			{
				action = new PDFAction(actionDictionary);
			}
			return action;
		}

		/// <summary>
		/// Only the direct /Next actions run, each through ExecuteAction, so their own /Next chains
		/// are not followed from here.
		/// </summary>
		internal void Execute(PDFDocument document, PDFPageView pageView)
		{
			this.ExecuteAction(document, pageView);
			for (int i = 0; i < this.nextActions.Count; i++)
			{
				this.nextActions[i].ExecuteAction(document, pageView);
			}
		}

		/// <summary>
		///		Performs this action on the given document and page view.
		///		The base implementation does nothing.
		/// </summary>
		protected virtual void ExecuteAction(PDFDocument document, PDFPageView pageView)
		{
		}

		/// <summary>
		///		Gets raw value for a given key.
		/// </summary>
		/// <param name="key">Key for which raw value should be retrieved.</param>
		/// <returns>Raw value string.</returns>
		public string GetRawValue(string key)
		{
			// Returns null when the key is missing.
			return dictionary.GetText(key, null);
		}
	}
}
