using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Actions
{
    /// <summary>
    /// A /Named action (a viewer command such as NextPage), as PDFAction.Create builds it from a loaded action dictionary.
    /// </summary>
    public class PDFNamedAction : PDFAction
    {
        internal PDFNamedAction(PDFDictionary actionDictionary) : base(actionDictionary)
        {
        }
    }
}
