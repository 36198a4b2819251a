using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Represents a hide action.
	/// </summary>
	/// <remarks>
	/// A hide action hides or shows an object.
	/// </remarks>
	public class PDFHideAction : PDFAction
	{
		#region Constructors

		/// <summary>
		/// Constructor. Initializes a new instance of the PDFHideAction class.
		/// </summary>
		public PDFHideAction()
		{
            CosAction[PDFNames.S] = PDFNames.Hide;
		}

        internal PDFHideAction(PDFCosDictionary cosAction)
            : base(cosAction)
        {
        }

		#endregion 

        #region public properties

        /// <summary>
        /// Gets or sets the name of the field to be shown or hidden.
        /// </summary>
        public string FieldName
        {
            // Returns an empty string when the field name entry is missing.
            get { return CosAction.UpdateDevice(TreeNodeStack.SortEmulator(22684), ""); }
            set { CosAction[PDFNames.T] = new PDFCosString(value); }
        }

        /// <summary>
        /// Gets or sets whether to hide or show the annotations associated with the field.
        /// </summary>
        public bool Hide
        {
            // A missing entry reads as true, so an action with no flag hides the field.
            get { return CosAction.RebuildPartition(TreeNodeStack.SortEmulator(23688), true); }
            set { CosAction[PDFNames.H] = new PDFCosBoolean(value); }
        }

        #endregion
    }
}
