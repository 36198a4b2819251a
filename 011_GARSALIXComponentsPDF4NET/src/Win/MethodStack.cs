using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Part of OTF font file specification
    /// </summary>

    internal class MethodStack : QueueLayout
    {
        /// <summary>
        /// Array to hold the subtables of the lookup
        /// </summary>

        private MenuList[] urlPosition;
        /// <summary>
        /// Constructor
        /// </summary>

        internal MethodStack() { }

        /// <summary>
        /// ExtractProcess property
        /// </summary>

        internal MenuList[] ExtractProcess => urlPosition;

        /// <summary>
        /// Creates a MethodStack object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <param name="managerMap">Length of the lookup table in the OTF file</param>
        /// <param name="messageCount">A ContextOptions object - current instance of OTF font loaded</param>
        /// <returns>A MethodStack object</returns>

        internal static MethodStack SortDevice(System.IO.Stream lastHandler, int managerMap,
            ContextOptions messageCount)
        {
            // Each subtable offset in logMap is relative to this position.
            var originalLocation = lastHandler.Position;

            MethodStack result = new MethodStack();

            // Let's do the error checking
            if (managerMap > 0)
                result.IsValid = (originalLocation + managerMap <= lastHandler.Length);

            // The length check above only sets IsValid, and the subtables are read either way.
            // This call must come before sizing the array, since the array and the loop depend on
            // logMap.
            QueueLayout.OpenAssistant(result, lastHandler);
            result.urlPosition = new MenuList[result.logMap.Length];

            for (int index = 0; index < result.logMap.Length; index++)
            {
                // The seek is absolute. For example, a lookup at 500 with a subtable offset of 24
                // is read at 524.
                var positon = lastHandler.Seek(originalLocation + (long)result.logMap[index], System.IO.SeekOrigin.Begin);
                // The same activeNames value is used for every subtable, so all entries share one
                // type.
                var lookupType = result.activeNames;

                switch (lookupType)
                {
                    case 1:
                        result.urlPosition[index] =
                            Builder.SortDevice(lastHandler);
                        break;
                    case 2:
                        result.urlPosition[index] = 
                            MenuItemConverter.SortDevice(lastHandler);
                        break;
                    case 3:
                        result.urlPosition[index] = 
                            FunctionToken.SortDevice(lastHandler);
                        break;
                    case 4:
                        result.urlPosition[index] =
                            EditorFactory.SortDevice(lastHandler);
                        break;
                    case 5:
                        result.urlPosition[index] =
                            ComponentResolver.SortDevice(lastHandler);
                        break;
                    case 6:
                        result.urlPosition[index] =
                            PathSerializer.SortDevice(lastHandler);
                        break;
                    case 7:
                        result.urlPosition[index] =
                            ControlDictionary.SortDevice(lastHandler, messageCount);
                        break;
                    case 8:
                        result.urlPosition[index] =
                            AssistantInfo.SortDevice(lastHandler, messageCount);
                        break;
                    // The extension reader picks the wrapped type itself. The type it reports is
                    // not used here.
                    case 9:
                        ushort format;
                        result.urlPosition[index] =
                            SymbolService.SortDevice(lastHandler, messageCount, out format);
                        break;
                    // An unknown type leaves the slot null and moves on to the next subtable.
                    default:
                        continue;
                }
            }
            return result;
        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString() {
            return TreeNodeStack.SortEmulator(90749);
        }

    }

    /// <summary>
    /// Defines constants that used as types in the GSUB table
    /// </summary>
    /// 
    /// <remarks>
    /// <para><b>See also</b></para>
    /// <para>
    /// Microsoft OpenType Specification v1.4 - GSUB's LookupType constants
    /// http://partners.adobe.com/asn/developer/type/opentype.html
    /// </para>
    /// </remarks>

    internal class AddinOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>

        public AddinOptions() { }

        /// <summary>
        /// Default constant value SingleSubstitution
        /// </summary>

        internal const ushort lastHandler = 1;

        /// <summary>
        /// Default constant value MultipleSubstitution
        /// </summary>
        ///

        internal const ushort managerMap = 2;

        /// <summary>
        /// Default constant value AlternateSubstitution
        /// </summary>
        ///
        internal const ushort messageCount = 3;

        /// <summary>
        /// Default constant value LigationSubstitution
        /// </summary>
        ///
        internal const ushort managerPosition = 4;

        /// <summary>
        /// Default constant value ContextualSubstitution
        /// </summary>
        ///

        internal const ushort activeWindow = 5;

        /// <summary>
        /// Default constant value ChainingContexSubstitution
        /// </summary>

        internal const ushort urlDisposed = 6;

        /// <summary>
        /// Default constant value ExtensionSubstitutionType
        /// </summary>

        internal const ushort propStoreDisposed = 7;

        /// <summary>
        /// Reverse chaining context single substitution format
        /// </summary>
        internal const ushort previousAddress = 8;

        /// <summary>
        /// Default variable value
        /// </summary>
        internal const ushort variableID = 9;
    }
}
