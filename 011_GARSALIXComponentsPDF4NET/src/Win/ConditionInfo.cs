/*
 * Base for the format-specific contextual parsers, such as LineService and OptionsSite, that carry
 * a shared DialogScope. ClearBookmark peeks at the format, dispatches to the matching parser and
 * attaches the scope to the result. The subclasses later read that scope through IncreaseServer to
 * reach nested lookups in ConnectMenu.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
    using System.IO;

    internal class ConditionInfo : AssemblyService
    {
        /// <summary>
        /// Holds the format value that each subclass parser re-reads at the subtable start.
        /// </summary>
        protected ushort containerID;

        DialogScope getData;

        #region Constructors

        public ConditionInfo()
        {

        }

        #endregion

        #region Properties

        internal ushort ChangeDrive
        {
            get
            {
                return containerID;
            }
            set
            {
                containerID = value;
            }
        }

        internal DialogScope IncreaseServer
        {
            get
            {
                return getData;
            }
            set
            {
                getData = value;
            }
        }

        #endregion

        #region Methods

        internal static ConditionInfo ClearBookmark(Stream currentSession, DialogScope valuesDisposed)
        {
            long offset = currentSession.Position;

            ConditionInfo result = null;

            bool valid = true;
            ushort format = GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable.ListMethod(currentSession, ref valid);
            if (valid)
            {
                // Rewinds over the format so the chosen parser starts at the subtable start, uses
                // that position as its offset base and reads the format into containerID itself.
                currentSession.Seek(-2, SeekOrigin.Current);
                switch (format)
                {
                    case 1: result = SymbolSerializer.HidePlugin(currentSession); break;
                    case 2: result = LineService.ChangeAction(currentSession); break;
                    case 3: result = OptionsSite.DisableAspect(currentSession); break;
                }
            }
            
            // A format other than 1, 2 or 3, or a failed format read, returns null without a
            // scope.
            if (result != null)
            {
                result.getData = valuesDisposed;
            }
            return result;
        }

        override public string ToString()
        {
            return "SingleSubstitution";
        }

        #endregion
    }
}
