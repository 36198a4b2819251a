/*
 * Wraps a PDF action dictionary and the chain of follow-up actions stored under its /Next entry.
 * The constructor accepts /Next as either an array or a single dictionary, and it always leaves an
 * array in place. That array is shared with a PDFActionCollection, which calls CreateAction for
 * each entry. Each new action's constructor then reads its own /Next, so a whole chain of nested
 * actions is built from the top-level dictionary. CreateAction picks the concrete subclass from
 * the /S entry.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
    /// <summary>
    /// PDFAction Class, representing a PDF action. All the actions classes inherit from the PDFAction class
    /// </summary>
    public abstract class PDFAction
    {
        /// <summary>
        /// Every property reads or writes this dictionary directly, so changes land in the document
        /// object rather than in a copy.
        /// </summary>
        private PDFCosDictionary _cosAction;
        /// <summary>
        /// Stays null when /Next is missing or is neither an array nor a dictionary.
        /// </summary>
        private PDFActionCollection _actions;
        /// <summary>
        /// The default constructor
        /// </summary>
        protected PDFAction() : this(new PDFCosDictionary())
        {
        }
        /// <summary>
        /// Initializes a new instance of the PDFAction class with a PDFCosDictionary instance parameter
        /// </summary>
        /// <param name="cosAction">The PDFCosDictionary instance parameter</param>
        protected PDFAction(PDFCosDictionary cosAction)
        {
            _cosAction = cosAction;
            // /Next may hold an array of actions or a single action dictionary.
            PDFCosArray cosActions = cosAction[PDFNames.Next] as PDFCosArray;
            if (cosActions == null)
            {
                PDFCosDictionary cosSingleAction = cosAction[PDFNames.Next] as PDFCosDictionary;
                if (cosSingleAction != null)
                {
                    // A single dictionary is wrapped in a one-element array and written back.
                    // After this, the dictionary and the collection share one array, so items the
                    // collection inserts or removes later are reflected in the document.
                    cosActions = new PDFCosArray();
                    cosActions.Add(cosSingleAction);
                    cosAction[PDFNames.Next] = cosActions;
                }
            }
            if (cosActions != null)
            {
                // The collection calls CreateAction on each dictionary entry, and each constructed
                // action parses its own /Next, so nested chains are built recursively here.
                _actions = new PDFActionCollection(cosActions);
            }
        }
        /// <summary>
        /// Gets the base action
        /// </summary>
        public PDFCosDictionary CosAction
        {
            get { return _cosAction; }
        }
        /// <summary>
        /// Gets or sets the actions
        /// </summary>
        public PDFActionCollection Actions
        {
            get { return _actions; }
            set
            {
                _actions = value;
                if (value != null)
                {
                    // The collection's array becomes /Next, so later edits made through the
                    // collection change the dictionary too.
                    _cosAction[PDFNames.Next] = value.CosActions;
                }
                else
                {
                    _cosAction[PDFNames.Next] = null;
                }
            }
        }
        /// <summary>
        /// Creates an action object for the given cos action.
        /// </summary>
        /// <param name="cosAction">The cos action</param>
        /// <returns>The action</returns>
        public static PDFAction CreateAction(PDFCosDictionary cosAction)
        {
            PDFAction action = null;
            if (cosAction != null)
            {
                // A missing /S gives the empty default, which matches none of the branches below.
                string subtype = cosAction.GetAsString("/S", "");
                if (subtype == "/GoTo")
                {
                    action = new PDFGoToAction(cosAction);
                }
                else if (subtype == "/GoToR")
                {
                    action = new PDFRemoteGoToAction(cosAction);
                }
                else if (subtype == "/Launch")
                {
                    action = new PDFLaunchAction(cosAction);
                }
                else if (subtype == "/URI")
                {
                    action = new PDFUriAction(cosAction);
                }
                else if (subtype == "/JavaScript")
                {
                    action = new PDFJavaScriptAction(cosAction);
                }
                else if (subtype == "/SubmitForm")
                {
                    action = new PDFSubmitFormAction(cosAction);
                }
                else if (subtype == "/ResetForm")
                {
                    action = new PDFResetFormAction(cosAction);
                }
                else if (subtype == "/Hide")
                {
                    action = new PDFHideAction(cosAction);
                }
                else if (subtype == "/Named")
                {
                    action = new PDFNamedAction(cosAction);
                }
                else if (subtype == "/GoTo3DView")
                {
                    action = new PDFGoTo3DViewAction(cosAction);
                }
            }
            // Returns null for a null input or an unrecognised subtype. PDFActionCollection stores
            // such null entries as they are.
            return action;
        }
    }
}
