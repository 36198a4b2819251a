using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Actions
{
    /// <summary>
    /// A /Hide action (hide or show annotations), as PDFAction.Create builds it from a loaded action dictionary.
    /// </summary>
    public class PDFHideAction : PDFAction
    {
        internal PDFHideAction(PDFDictionary actionDictionary) : base(actionDictionary)
        {
        }
    }
}
