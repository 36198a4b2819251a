using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Actions
{
	#region PDFActionName enumeration

	/// <summary>
	/// Defines the possible values of a named action.
	/// </summary>
	public enum PDFActionName
	{
		/// <summary>
		/// Go to the first page.
		/// </summary>
		FirstPage = 0,

		/// <summary>
		/// Go to the last page.
		/// </summary>
		LastPage = 1,

		/// <summary>
		/// Go to the next page.
		/// </summary>
		NextPage = 2,

		/// <summary>
		/// Go to the previous page.
		/// </summary>
		PrevPage = 3,

		/// <summary>
		/// Print the document.
		/// </summary>
		Print = 4		
	}

	#endregion

	/// <summary>
	/// Represents a named action.
	/// </summary>
	/// <remarks>
	/// A named action executes an action predefined by the viewer application.
	/// </remarks>
	public class PDFNamedAction : PDFAction
	{
		#region Constructors

		/// <summary>
		/// Constructor. Initializes a new instance of the PDFNamedAction class.
		/// </summary>
		public PDFNamedAction()
		{
            CosAction[PDFNames.S] = PDFNames.Named;
            // New instances default to the next-page action.
            NamedAction = PDFActionName.NextPage;
        }

        internal PDFNamedAction(PDFCosDictionary cosAction)
            : base(cosAction)
        {
        }

		#endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the named action.
        /// </summary>
        public PDFActionName NamedAction
        {
            get
            {
                // A missing or unrecognised name reads as FirstPage, which cannot be told apart
                // from a real FirstPage.
                PDFActionName namedAction = PDFActionName.FirstPage;
                string actionName = CosAction.UpdateDevice(TreeNodeStack.SortEmulator(14967), "");
                if (actionName == TreeNodeStack.SortEmulator(413202))
                {
                    namedAction = PDFActionName.FirstPage;
                }
                else if (actionName == TreeNodeStack.SortEmulator(414182))
                {
                    namedAction = PDFActionName.LastPage;
                }
                else if (actionName == TreeNodeStack.SortEmulator(414851))
                {
                    namedAction = PDFActionName.NextPage;
                }
                else if (actionName == TreeNodeStack.SortEmulator(415572))
                {
                    namedAction = PDFActionName.PrevPage;
                }
                else if (actionName == TreeNodeStack.SortEmulator(415591))
                {
                    namedAction = PDFActionName.Print;
                }
                return namedAction;
            }
            // The stored name is built from a fixed prefix plus the enum member's name, so
            // renaming an enum member changes what is written.
            set { CosAction[PDFNames.N] = PDFNames.GetMatchingName(TreeNodeStack.SortEmulator(177) + value.ToString()); }
        }

        #endregion
    }
}
