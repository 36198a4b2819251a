using System;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents an action to lock the other form fields only after signing. 	
    /// </summary>
    public class PDFSignatureLockFieldAction
    {
        /// <summary>
        /// All state lives in this dictionary; the properties read and write it directly and keep
        /// no copy.
        /// </summary>
        PDFCosObject rawLockAction;

        /// <summary>
        /// Initializes a new instance of the PDFSignatureLockFieldAction class.
        /// </summary>
        public PDFSignatureLockFieldAction()
            :
            this(new PDFCosObject())
        {
            rawLockAction.Dictionary.AddName("/Type", "/SigFieldLock");
            rawLockAction.Dictionary.AddName("/Action", "/All");
        }

        internal PDFSignatureLockFieldAction(PDFCosObject rawLockAction)
        {
            this.rawLockAction = rawLockAction;
        }

        internal PDFCosObject RawLockAction
        {
            get { return rawLockAction; }
        }

        /// <summary>
        /// Gets or sets a mode specifying which fields to lock in relation to those specified by the Fields key in dictionary.
        /// </summary>
        public PDFSignatureLockFieldMode SignatureLockFieldMode
        {
            get
            {
                // A missing or unparsable /Action falls back to All rather than throwing.
                PDFSignatureLockFieldMode mode = PDFSignatureLockFieldMode.All;
                try
                {
                    string strMode = rawLockAction.Dictionary.GetValue("/Action", "/All");
                    // PDF names are stored with a leading slash, so "/Include" is parsed as
                    // "Include", case-insensitively.
                    if (strMode.Length > 1)
                        strMode = strMode.Substring(1);
                    mode = (PDFSignatureLockFieldMode)Enum.Parse(typeof(PDFSignatureLockFieldMode), strMode, true);
                }
                catch
                {
                }
                return mode;
            }
            set
            {
                // The enum name becomes the PDF name, so the enum member names must match the
                // names allowed for /Action.
                string strMode = "/" + value.ToString();
                rawLockAction.Dictionary.AddName("/Action", strMode);
            }
        }

        /// <summary>
        /// Gets or sets the list of names.
        /// </summary>
        public string[] Fields
        {
            get
            {
                System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
                PDFArray names = rawLockAction.Dictionary.GetValue("/Fields", (PDFArray)null);
                if (names != null)
                    for (int i = 0; i < names.Length; i++)
                        result.Add(names.GetStringValue(i));
                return result.ToArray();
            }
            set
            {
                // Null removes /Fields entirely; an empty array is written as an empty /Fields
                // array.
                if (value == null)
                {
                    rawLockAction.Dictionary.Remove("/Fields");
                    return;
                }
                PDFArray names = new PDFArray();
                for (int i = 0; i < value.Length; i++)
                    names.Add(new PDFString(value[i]));
                rawLockAction.Dictionary.AddIndirect("/Fields", names);
            }
        }
    }
}
