using System;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class ConditionSite
    {
        /// <summary>The "Rectangle" geometry; gives the bounds its children are laid out in.</summary>
        private AssistantEditor UnregisterMenu(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            throw new NotSupportedException("ConditionSite.UnregisterMenu: how a template Rectangle is drawn and bounds its children is in no file.");
        }

        /// <summary>The "Table" geometry.</summary>
        private void NavigateQueue(DirectoryStream keywordsID, XmlNode windowAvailable)
        {
            throw new NotSupportedException("ConditionSite.NavigateQueue: how a template Table is drawn is in no file.");
        }

        /// <summary>The font options a text run of the template uses.</summary>
        private OptionsTree ExtractOptions(XmlNode windowAvailable)
        {
            throw new NotSupportedException("ConditionSite.ExtractOptions: which font a template text run takes is in no file.");
        }
    }
}
