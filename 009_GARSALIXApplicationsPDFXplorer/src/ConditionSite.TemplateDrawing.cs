using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class ConditionSite
    {
        /// <summary>
        /// Reads the drawing template. Attribute names are looked up through a cache of this class's
        /// own: XmlName compares by its text, so they match the names the document was loaded with.
        /// </summary>
        private void Enable(Stream keywordsID)
        {
            keywordsList = new XmlDocument();
            keywordsList.Load(keywordsID);
            captionPosition = new XmlNameCache();
            dataMap = new Dictionary<XmlNode, bool>();
        }

        /// <summary>
        /// Draws one node: the pre-pass, its geometry, its children inside the bounds the geometry
        /// hands back, then the post-pass that pops what the pre-pass pushed.
        /// </summary>
        private void CloneIcon(DirectoryStream keywordsID, XmlNode windowAvailable, AssistantEditor firstCategory)
        {
            CloseVector(keywordsID, windowAvailable);
            AssistantEditor bounds = ExitMenuItem(keywordsID, windowAvailable, firstCategory);
            for (int i = 0; i < windowAvailable.ChildNodes.Count; i++)
            {
                CloneIcon(keywordsID, windowAvailable.ChildNodes[i], bounds);
            }
            DeleteCondition(keywordsID, windowAvailable);
        }
    }
}
