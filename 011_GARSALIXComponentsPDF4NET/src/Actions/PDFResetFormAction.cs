using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Actions
{
    /// <summary>
    /// Represents a reset form action.
    /// </summary>
    /// <remarks>
    /// A reset form action resets selected interactive form fields to their default values.
    /// </remarks>
    public class PDFResetFormAction : PDFAction
    {

        #region Fields

        protected List<string> fields;


        #endregion
        #region Constructors

        /// <summary>
        /// Constructor. Initializes a new instance of the PDFResetFormAction class.
        /// </summary>
        public PDFResetFormAction()
        {
            CosAction[PDFNames.S] = PDFNames.ResetForm;
            fields = new List<string>();
        }

        internal PDFResetFormAction(PDFCosDictionary cosAction)
            : base(cosAction)
        {
            fields = new List<string>();

            // Field entries that are not strings are skipped, so the list can be shorter than the
            // stored array.
            PDFCosArray fieldsArray = cosAction.DeleteIcon(TreeNodeStack.SortEmulator(413137), null);
            if (fieldsArray != null)
            {
                for (int index = 0; index < fieldsArray.Length; index++)
                {
                    PDFCosString field = fieldsArray.HideNetwork(index) as PDFCosString;
                    if (field != null)
                    {
                        fields.Add(field.Value);
                    }
                }
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the names of the fields to reset.
        /// </summary>
        public List<string> Fields
        {
            get { return fields; }
            set
            {
                if (value == null)
                {
                    // Null removes the Fields entry but leaves the previous list in place, so the
                    // getter still returns it.
                    CosAction[PDFNames.Fields] = null;
                    return;
                }

                // The caller's list is kept, not copied; later changes to it are not written back
                // until it is assigned again.
                fields = value;
                PDFCosArray fieldsArray = CosAction[PDFNames.Fields] as PDFCosArray;
                if (fieldsArray == null)
                {
                    fieldsArray = new PDFCosArray();
                    CosAction[PDFNames.Fields] = fieldsArray;
                }

                // The existing array is cleared and refilled so the stored names match the list
                // exactly.
                fieldsArray.Clear();
                for (int index = 0; index < fields.Count; index++)
                {
                    PDFCosString field = new PDFCosString(fields[index]);
                    fieldsArray.Add(field);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to include or exclude listed fields in the reset form.
        /// </summary>
        public bool ResetFields
        {
            // Bit 1 of Flags set means the listed fields are excluded, so true here means bit 1 is
            // clear; a missing entry reads as 0, giving true.
            get { return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 1) != 1; }
            set 
            {
                // Writes the whole Flags value, discarding any other bits that were set.
                int value2 = (value == false) ? 1 : 0;
                CosAction[PDFNames.Flags] = new PDFCosNumber(value2); 
            }
        }

        #endregion
    }

}
