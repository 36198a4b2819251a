/*
 * Reads one record made of a 32-bit tag and a ushort offset. It follows the offset only when the
 * tag matches one of five DockingPaneManager values and the matching switch in
 * PDFTrueTypeFontFeatures is on. The offset is added to a base supplied by the caller, such as
 * EmulatorSerializer's table start, and the target is read as an OptionsAttribute. A record that
 * is not enabled makes the factory return null.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ResourceSettings : OtfTable
    {
        DockingPaneManager idInstance;
        ushort managerDisposed;
        OptionsAttribute variableInstance;

        internal ResourceSettings()
        {
        }

        internal DockingPaneManager IncreaseDomain
        {
            get { return idInstance; }
            set { idInstance = value; }
        }

        internal ushort DetachCondition
        {
            get { return managerDisposed; }
            set { managerDisposed = value; }
        }

        internal OptionsAttribute PublishDeployment
        {
            get { return variableInstance; }
            set { variableInstance = value; }
        }
        #region Factory Methods

        internal static ResourceSettings SortDevice(System.IO.Stream lastHandler, int managerMap, long messageCount, PDFTrueTypeFontFeatures managerPosition)
        {
            long streamPosition = lastHandler.Position;
            ResourceSettings adapterKeyInfo = new ResourceSettings();
            if (managerMap > 0)
                adapterKeyInfo.IsValid = streamPosition + managerMap <= lastHandler.Length;
            // The unchecked cast stops tags above int.MaxValue from throwing when they are
            // narrowed to int before becoming the enum value.
            adapterKeyInfo.idInstance = (DockingPaneManager)unchecked((int)OtfTable.DeployPackage(lastHandler, ref adapterKeyInfo.isValid));
            adapterKeyInfo.managerDisposed = OtfTable.LoadResource(lastHandler, ref adapterKeyInfo.isValid);
            if (adapterKeyInfo.idInstance == DockingPaneManager.currentVariable && managerPosition.EnableVerticalGlyphs
                || adapterKeyInfo.idInstance == DockingPaneManager.versionMap && managerPosition.EnableSmallCapsForUppercase
                || adapterKeyInfo.idInstance == DockingPaneManager.lineCache && managerPosition.EnableSmallCapsForLowercase
                || adapterKeyInfo.idInstance == DockingPaneManager.wrapperID && managerPosition.EnableOldStyleFigures
                || adapterKeyInfo.idInstance == DockingPaneManager.parentSyncObject && managerPosition.EnableStandardLigatures)
            {
                // The position after the record is saved and restored, so a caller reading records
                // one after another continues at the next one.
                long oldStreamPosition = lastHandler.Position;
                long seekPos = lastHandler.Seek(messageCount + adapterKeyInfo.managerDisposed, System.IO.SeekOrigin.Begin);
                adapterKeyInfo.variableInstance = OptionsAttribute.SortDevice(lastHandler, 0);
                lastHandler.Position = oldStreamPosition;
            }
            else
            {
                // The record's bytes are still consumed, so skipping it keeps the caller's
                // sequential reading in step.
                adapterKeyInfo = null;
            }

            return adapterKeyInfo;
        }

        #endregion

        public override string ToString()
        {
            // Gives the enum member's name, or its number when the tag matches no defined member.
            return idInstance.ToString();
        }
    }
}
