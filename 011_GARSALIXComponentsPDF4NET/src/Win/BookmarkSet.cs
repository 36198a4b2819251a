/*
 * Wraps a PDF stream object that holds an embedded file's bytes, along with its subtype and the
 * creation and modification dates kept in the stream's Params dictionary. Setting the bytes
 * replaces the stream content, records the uncompressed size twice and stamps the modification
 * date with the current time, so that date follows the last write through this wrapper. The Params
 * dictionary is created on demand by whichever setter first needs it.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BookmarkSet
    {
        private PDFCosStream stream;

        internal BookmarkSet()
        {
            this.stream = new PDFCosStream();
        }

        internal BookmarkSet(PDFCosStream stream)
        {
            this.stream = stream;
        }

        internal PDFCosStream ToggleFile
        {
            get { return stream; }
        }

        /// <summary>
        /// The getter returns the stream's decoded content as an array. The setter stores the
        /// output of TextFileToken.NavigateProject for the new bytes, marks the stream FlateDecode
        /// and writes the original length both as DL and as Params Size, so a 5000-byte value
        /// leaves both entries at 5000.
        /// </summary>
        internal byte[] FreePciture
        {
            get { return (stream.DecodedStream as PDFBlockStream).ToArray(); }

            set
            {
                if (null == value)
                {
                    throw new ArgumentNullException(AddinList.ToggleFile(418), AddinList.ToggleFile(435));
                }

                stream.InternalStream = TextFileToken.NavigateProject(new MemoryStream(value));

                stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] = GARSALIX.Components.PDF4NET.Core.PDFNames.FlateDecode;
                stream[GARSALIX.Components.PDF4NET.Core.PDFNames.DL] = new PDFCosNumber(value.Length);

                PDFCosDictionary parameters = stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;

                if (null == parameters)
                {
                    parameters = new PDFCosDictionary();

                    stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] = parameters;
                }

                parameters[GARSALIX.Components.PDF4NET.Core.PDFNames.Size] = new PDFCosNumber(value.Length);

                // Writing the content also overwrites ModDate in Params with the local current
                // time.
                ConnectAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// The getter takes the stored name, drops its first character and passes the rest through
        /// IconFactory.ClearDatabase; an absent entry yields the empty string. The setter runs the
        /// value through IconFactory.ConnectAssistant and prefixes a table string before storing it
        /// as the Subtype name.
        /// </summary>
        internal string UncheckAssembly
        {
            get
            {
                string subtype = stream.AllocateVector(AddinList.ToggleFile(484), "");

                if (subtype.Length > 0) subtype = IconFactory.ClearDatabase(subtype.Substring(1));

                return subtype;
            }

            set
            {
                value = IconFactory.ConnectAssistant(value);

                stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype] = new PDFCosName(AddinList.ToggleFile(177) + value);
            }
        }

        /// <summary>
        /// Creation date stored in Params. Reads return DateTime.MinValue when Params or the entry
        /// is missing, and TextFileStack converts between text and DateTime in both directions.
        /// </summary>
        internal DateTime HideAssistant
        {
            get
            {
                DateTime date = DateTime.MinValue;

                PDFCosDictionary parameters = stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;

                if (null != parameters)
                {
                    string text = parameters.AllocateVector(AddinList.ToggleFile(283), "");

                    if (text != "")
                    {
                        date = TextFileStack.ClearDatabase(text);
                    }
                }

                return date;
            }

            set
            {
                PDFCosDictionary parameters = stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;

                if (null == parameters)
                {
                    parameters = new PDFCosDictionary();

                    stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] = parameters;
                }

                parameters[GARSALIX.Components.PDF4NET.Core.PDFNames.CreationDate] = new PDFCosString(TextFileStack.ConnectAssistant(value));
            }
        }

        /// <summary>
        /// Modification date in Params, handled like HideAssistant: DateTime.MinValue when absent,
        /// and Params is created on the first write.
        /// </summary>
        public DateTime ConnectAssistant
        {
            get
            {
                DateTime date = DateTime.MinValue;

                PDFCosDictionary parameters = stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;

                if (null != parameters)
                {
                    string text = parameters.AllocateVector(AddinList.ToggleFile(310), "");

                    if (text != "") date = TextFileStack.ClearDatabase(text);
                }

                return date;
            }

            set
            {
                PDFCosDictionary parameters = stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] as PDFCosDictionary;

                if (null == parameters)
                {
                    parameters = new PDFCosDictionary();

                    stream[GARSALIX.Components.PDF4NET.Core.PDFNames.Params] = parameters;
                }

                parameters[GARSALIX.Components.PDF4NET.Core.PDFNames.ModDate] = new PDFCosString(TextFileStack.ConnectAssistant(value));
            }
        }
}
}
