/*
 * Wraps a PDF action dictionary and links it to the chain of actions that run after it. The
 * constructor reads the dictionary's Next entry. If that entry is a single dictionary, it becomes
 * a one-element array that is written back into the dictionary. A PDFActionCollection is then
 * built over that same array, and it calls CreateAction for each entry, so loading the first
 * action also loads every follow-up action. CreateAction chooses the concrete subclass from a
 * string read out of the dictionary.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// PDFAction is the base class for all PDF action objects.
	/// </summary>
	public abstract class PDFAction
	{
		#region fields

		/// <summary>
		/// Every property of this action and its subclasses reads and writes this dictionary, and
		/// it is the object that goes into the PDF.
		/// </summary>
		private PDFCosDictionary m_cosAction;
        /// <summary>
        /// Stays null when the dictionary has no Next entry, for example for actions built with the
        /// parameterless constructor, until Actions is set.
        /// </summary>
        private PDFActionCollection m_actions;

        #endregion

        #region constructors

        /// <summary>
		/// Protected constructor. Initializes a new instance of the PDFAction class.
		/// </summary>
        protected PDFAction()
            : this(new PDFCosDictionary())
        {
            // nothing to do
        }

        /// <summary>
        /// Protected constructor. Initializes a new instance of the PDFAction class.
        /// </summary>
        protected PDFAction(PDFCosDictionary cosAction)
        {
            m_cosAction = cosAction;
            // Next may hold an array, a single dictionary or neither; only the first two produce a
            // collection.
            PDFCosArray nextActions = cosAction[PDFNames.Next] as PDFCosArray;
            if (nextActions == null)
            {
                PDFCosDictionary nextAction = cosAction[PDFNames.Next] as PDFCosDictionary;
                if (nextAction != null)
                {
                    // Example: a Next entry holding one dictionary D is replaced by the array [D],
                    // so later edits through the collection land in the entry that gets saved.
                    nextActions = new PDFCosArray();
                    nextActions.Add(nextAction);
                    m_cosAction[PDFNames.Next] = nextActions;
                }
            }

            if (nextActions != null)
            {
                // The collection wraps this array object itself, so adding or removing actions
                // through it changes the Next entry directly.
                m_actions = new PDFActionCollection(nextActions);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the internal representation (PDFCosDictionary) of the PDF 
        /// action object.
        /// </summary>
        public PDFCosDictionary CosAction
        {
            get { return m_cosAction; }
        }

        /// <summary>
        /// Gets or sets the collection of the actions that will be executed 
        /// after this action.
        /// </summary>
        public PDFActionCollection Actions
        {
            get { return m_actions; }
            set
            {
                m_actions = value;
                // The dictionary receives the collection's own array, keeping the two in step;
                // assigning null removes the chain from the dictionary.
                if (value != null)
                {
                    m_cosAction[PDFNames.Next] = value.CosActions;
                }
                else
                {
                    m_cosAction[PDFNames.Next] = null;
                }
            }
        }

        #endregion

        #region public static methods

        /// <summary>
        /// Creates an action object from its internal representation (PDFCosDictionary).
        /// </summary>
        /// <returns>
        /// The action object (PDFAction).
        /// </returns>
        public static PDFAction CreateAction(PDFCosDictionary cosAction)
        {
            // Stays null when the input is null or when the string read from it matches none of
            // the ten cases, so callers must handle a null result.
            PDFAction action = null;

            if (cosAction != null)
            {
                // Each branch below passes the same dictionary to a subclass's internal
                // constructor, which runs the Next handling above before reading its own entries.
                string actionName = cosAction.UpdateDevice(TreeNodeStack.SortEmulator(603), "");
                if (actionName == TreeNodeStack.SortEmulator(413583))
                {
                    action = new PDFGoToAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(413607))
                {
                    action = new PDFRemoteGoToAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(22095))
                {
                    action = new PDFLaunchAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(417397))
                {
                    action = new PDFUriAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(22180))
                {
                    action = new PDFJavaScriptAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(416977))
                {
                    action = new PDFSubmitFormAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(22136))
                {
                    action = new PDFResetFormAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(413725))
                {
                    action = new PDFHideAction(cosAction);
                }
                else if (actionName == TreeNodeStack.SortEmulator(414741))
                {
                    action = new PDFNamedAction(cosAction);
                }
				else if (actionName == TreeNodeStack.SortEmulator(410582))
				{
					action = new PDFGoTo3DViewAction(cosAction);
				}
            }

            return action;
        }

        #endregion
    }
}
