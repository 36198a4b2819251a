/*
 * Wraps a PDF Named action, whose /N entry picks one of the predefined viewer commands, and maps
 * between that name and PDFActionName. A new action starts as NextPage.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    public class PDFNamedAction : PDFAction
    {

        public PDFNamedAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.Named;
            this.NamedAction = PDFActionName.NextPage;
        }

        internal PDFNamedAction(PDFCosDictionary dictionary) : base(dictionary)
        {
        }


        public PDFActionName NamedAction
        {
            get
            {
                // Any /N other than the five names compared below, including a missing one, reads
                // as FirstPage.
                PDFActionName nextPage = PDFActionName.FirstPage;
                string str = base.CosAction.QuoteContext("/N","");
                if (str == "/FirstPage")
                {
                    return PDFActionName.FirstPage;
                }
                if (str == "/LastPage")
                {
                    return PDFActionName.LastPage;
                }
                if (str == "/NextPage")
                {
                    return PDFActionName.NextPage;
                }
                if (str == "/PrevPage")
                {
                    return PDFActionName.PrevPage;
                }
                if (str == "/Print")
                {
                    nextPage = PDFActionName.Print;
                }
                return nextPage;
            }
            set
            {
                // The enum member name becomes the PDF name through GetMatchingName, so LastPage
                // is written as "/LastPage".
                base.CosAction[PDFNames.N] = PDFNames.GetMatchingName("/" + value.ToString());
            }
        }
    }
}
