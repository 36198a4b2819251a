/*
 * Builds one of three subtable parsers, chosen by the format value, and attaches the PluginHelper
 * that the substitution code later uses to find nested lookups. The base IncreaseSymbol returns
 * null. DomainDictionary and ReferenceSet override it to transform a glyph array.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class DriveStack : SymbolLoader
    {
        protected ushort valuesInitialized;
        /// <summary>
        /// Set by ExtractToolbox after parsing. The overriding IncreaseSymbol methods reach their
        /// lookups through it via SearchFunction, so it must be set before they run.
        /// </summary>
        private PluginHelper lockCollection;

        internal ushort SortTextFile
        {
            get
            {
                return this.valuesInitialized;
            }
            set
            {
                this.valuesInitialized = value;
            }
        }

        internal PluginHelper SearchFunction
        {
            get
            {
                return this.lockCollection;
            }
            set
            {
                this.lockCollection = value;
            }
        }

        internal static DriveStack ExtractToolbox(System.IO.Stream lastTimer, PluginHelper reasonCount)
        {
            long position = lastTimer.Position;
            DriveStack stack = null;
            bool isValid = true;
            ushort format = OtfTable.ExtractView(lastTimer, ref isValid);
            if (isValid)
            {
                // Moves back two bytes so the subtype parser records the subtable start before it
                // reads the format again.
                lastTimer.Seek(-2L, System.IO.SeekOrigin.Current);
                switch (format)
                {
                    case 1:
                        stack = DomainDictionary.ClearQueue(lastTimer);
                        break;

                    case 2:
                        stack = ReferenceSet.FormatDeployment(lastTimer);
                        break;

                    case 3:
                        stack = WindowStack.ShowGroup(lastTimer);
                        break;
                }
            }
            // Unknown formats and failed format reads return null, without any helper attached.
            if (stack != null)
            {
                stack.lockCollection = reasonCount;
            }
            return stack;
        }

        internal override ushort[] IncreaseSymbol(params ushort[] lastTimer)
        {
            return null;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x15e18);
        }
    }
}
