using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Actions
{
    /// <summary>
    /// A /SubmitForm action (submit form fields), as PDFAction.Create builds it from a loaded action dictionary.
    /// </summary>
    public class PDFSubmitFormAction : PDFAction
    {
        internal PDFSubmitFormAction(PDFDictionary actionDictionary) : base(actionDictionary)
        {
        }
    }
}
