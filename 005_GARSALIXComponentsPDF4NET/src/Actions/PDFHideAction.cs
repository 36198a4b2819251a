/*
 * Wraps a PDF Hide action that shows or hides a form field named in /T, as /H directs. It reads
 * and writes those entries directly in the action dictionary and keeps no state of its own.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    public class PDFHideAction : PDFAction
    {

        public PDFHideAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.Hide;
        }

        internal PDFHideAction(PDFCosDictionary dictionary) : base(dictionary)
        {
        }


        public string FieldName
        {
            get
            {
                return base.CosAction.QuoteContext("/T","");
            }
            set
            {
                base.CosAction[PDFNames.T] = new PDFCosString(value);
            }
        }

        public bool Hide
        {
            get
            {
                // The true argument matches the standard default for /H, which is to hide the
                // field.
                return base.CosAction.DisposePartition("/H", true);
            }
            set
            {
                base.CosAction[PDFNames.H] = new PDFCosBoolean(value);
            }
        }
    }
}
