/*
 * Holds five static PDFCosName values, each a DomainInfo built from a string returned by
 * AddinList.ToggleFile. They are created once when the type is initialized and shared through
 * static fields.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ConfigManager
	{
        public ConfigManager (){}

        internal static PDFCosName currentSession = new DomainInfo(AddinList.ToggleFile(408940));
        internal static PDFCosName valuesDisposed = new DomainInfo(AddinList.ToggleFile(12868));
        internal static PDFCosName urlDisposed = new DomainInfo(AddinList.ToggleFile(408993));
        internal static PDFCosName messageInitialized = new DomainInfo(AddinList.ToggleFile(409040));
        internal static PDFCosName nextNames = new DomainInfo(AddinList.ToggleFile(409075));
	}
}
