/*
 * Reads one fixed 14-byte record from the base class's stream and unpacks it into typed fields.
 * The constructor hands its arguments to BuilderManager and then calls HideProject straight away,
 * so the fields are filled before the constructor returns. The static constructor writes
 * BuilderManager.handlerLength once, when the type is first used.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal sealed class FunctionScope : BuilderManager
    {
        #region Constants and Fields

        internal short lastTimer;

        internal short handlerPosition;

        internal long optionsCount;

        internal bool categoryInstance;

        internal int variableID;

        internal bool lockAvailable;

        internal long valuesInitialized;

        #endregion

        #region Constructors

        static FunctionScope()
        {
            // Several BuilderManager subclasses write into this one shared static field, so it
            // holds the value from whichever static constructor ran most recently.
            BuilderManager.handlerLength = 69686472;
        }

        internal FunctionScope(NodeDesigner userDataAvailable, int uriDisposed)
            : base(userDataAvailable, uriDisposed)
        {
            this.HideProject();
        }

        #endregion

        #region Methods

        internal void HideProject()
        {
            byte[] header = new byte[14];
            this.firstFilter.JoinForm(reasonHandle);
            this.firstFilter.LoadForm(header, 0, 14);
            // The values come from fixed offsets: ViewConnection reads at offsets 0 and 4,
            // RebuildMemory reads at offset 8, and bytes 10 to 13 are taken one at a time.
            this.optionsCount = CommandSettings.ViewConnection(header, 0);
            this.valuesInitialized = CommandSettings.ViewConnection(header, 4);
            this.variableID = CommandSettings.RebuildMemory(header, 8);
            // Masking with 255 stores the raw byte as an unsigned value from 0 to 255.
            this.lastTimer = (short)(header[10] & 255);
            this.handlerPosition = (short)(header[11] & 255);
            // lockAvailable is true only when byte 12 is zero, while categoryInstance is true only
            // when byte 13 is exactly 1, so a value such as 2 gives false.
            this.lockAvailable = header[12] == 0;
            this.categoryInstance = header[13] == 1 ? true : false;
        }

        #endregion Methods
    }
}
