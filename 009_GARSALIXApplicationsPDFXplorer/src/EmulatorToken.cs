/*
 * Wraps an AddinStack as a map from plain string keys to string values. Every key is stored with a
 * fixed prefix, and values are stored as ActivitySettings after encoding by
 * DomainStream.AllocateQueue. Reads reverse this by stripping the leading part and decoding with
 * DomainStream.GenerateOutline. UncheckView lists the stored keys with their lead removed.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class EmulatorToken
    {
        private AddinStack nextValues;
        /// <summary>
        /// Initializes a new instance of the <see cref="EmulatorToken"/> class.
        /// </summary>
        public EmulatorToken()
        {
            nextValues = new PathEditor();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EmulatorToken"/> class.
        /// </summary>
        /// <param name="nextValues">The next values.</param>
        internal EmulatorToken(AddinStack nextValues)
        {
            this.nextValues = nextValues;
        }

        internal AddinStack ShowBuilder => nextValues;

        [System.Runtime.CompilerServices.IndexerName("DisposeTreeNode")]
        public string this[string nextValues]
        {
            get
            {
                if (nextValues == null)
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(25393));
                // The getter always prepends the prefix, so callers pass the bare key; a missing
                // key gives null rather than an exception.
                string dictString = this.nextValues.GenerateDrive(TextFileSerializer.ShowBuilder(1671) + nextValues, null);
                if (dictString != null)
                    dictString = DomainStream.GenerateOutline(dictString.Substring(AspectSettings.DisposeTreeNode(13464)));
                return dictString;
            }
            set
            {
                if (nextValues == null)
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(25393));
                // Unlike the getter, the setter accepts a key that already carries the prefix and
                // adds it only when absent.
                if ((nextValues.StartsWith(TextFileSerializer.ShowBuilder(1671)) ? 1 : 0) == AspectSettings.DisposeTreeNode(13468))
                    nextValues = TextFileSerializer.ShowBuilder(1671) + nextValues;
                string prefix = TextFileSerializer.ShowBuilder(1671);
                bool convert = AspectSettings.DisposeTreeNode(13472) != 0;
                // A value that already starts with the prefix is stored without a second prefix
                // and with the other conversion flag.
                if (value != null && value.StartsWith(TextFileSerializer.ShowBuilder(1671)))
                {
                    prefix = "";
                    convert = AspectSettings.DisposeTreeNode(13476) != 0;
                }
                // Null removes the entry, so a later read returns null.
                if (value != null)
                    this.nextValues[nextValues] = new ActivitySettings(prefix + DomainStream.AllocateQueue(value, convert));
                else
                    this.nextValues[nextValues] = null;
            }
        }
        /// <summary>
        /// Gets the keys.
        /// </summary>
        public string[] UncheckView
        {
            get
            {
                string[] dictKeys = nextValues.ReplaceAssembly;
                // Each key has a fixed number of leading characters dropped before the array is
                // returned.
                for (int index = AspectSettings.DisposeTreeNode(13480); index < dictKeys.Length; index += AspectSettings.DisposeTreeNode(13488))
                    dictKeys[index] = dictKeys[index].Substring(AspectSettings.DisposeTreeNode(13484));
                return dictKeys;
            }
        }
    }
}
