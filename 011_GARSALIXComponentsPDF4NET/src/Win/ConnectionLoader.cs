/*
 * Wraps a COS dictionary preset with S set to MCD and a P sub-dictionary holding one TF string,
 * and exposes its N, CT and D entries as properties.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConnectionLoader
    {
        private PDFCosDictionaryContainer lastTimer;
        private TreeNodeEditor reasonCount;
        internal ConnectionLoader()
        {
            this.lastTimer = new PDFCosDictionaryContainer();
            this.lastTimer[PDFNames.S] = PDFNames.MCD;
            PDFCosDictionary properties = new PDFCosDictionary();
            properties[PDFNames.TF] = new PDFCosString(FileAttribute.DisablePackage(24128));
            this.lastTimer[PDFNames.P] = properties;
        }
        /// <summary>
        /// Assigning replaces the whole dictionary, so earlier property values stay in the old one
        /// and an already set ListBuilder is not written into the new one.
        /// </summary>
        internal PDFCosDictionaryContainer ConnectBuilder
        {
            get
            {
                return this.lastTimer;
            }
            set
            {
                this.lastTimer = value;
            }
        }
        /// <summary>
        /// The getter reads through CheckDrive with a key from FileAttribute.DisablePackage and
        /// gives an empty string when the entry is absent.
        /// </summary>
        internal string FindConnection
        {
            get
            {
                return this.lastTimer.CheckDrive(FileAttribute.DisablePackage(15006), "");
            }
            set
            {
                this.lastTimer[PDFNames.N] = new PDFCosString(value);
            }
        }
        public string ReduceStore
        {
            get
            {
                return this.lastTimer.CheckDrive(FileAttribute.DisablePackage(24121), "");
            }
            set
            {
                this.lastTimer[PDFNames.CT] = new PDFCosString(value);
            }
        }
        internal TreeNodeEditor ListBuilder
        {
            get
            {
                return this.reasonCount;
            }
            set
            {
                this.reasonCount = value;
                // D takes the editor's ConnectBuilder value at the moment of assignment, and
                // clearing the editor sets D to null.
                if (this.reasonCount != null)
                {
                    this.lastTimer[PDFNames.D] = this.reasonCount.ConnectBuilder;
                    return;
                }
                this.lastTimer[PDFNames.D] = null;
            }
        }
    }
}
