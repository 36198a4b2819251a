namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;

    /// <summary>
    /// Holds a media clip dictionary with S set to MCD and a P dictionary carrying a TF string. Its
    /// properties map straight onto container entries: N, CT, and D for the linked WindowSettings.
    /// </summary>
    internal class ControlScope
    {
        private PDFCosDictionaryContainer container;
        private WindowSettings settings;

        internal ControlScope()
        {
            this.container = new PDFCosDictionaryContainer();
            this.container[PDFNames.S] = PDFNames.MCD;
            PDFCosDictionary dictionary = new PDFCosDictionary();
            dictionary[PDFNames.TF] = new PDFCosString(NetworkStream.PrintReference(0x5c95));
            this.container[PDFNames.P] = dictionary;
        }

        internal PDFCosDictionaryContainer DetachIcon
        {
            get
            {
                return this.container;
            }
            // Replacing the container discards the S and P entries written by the constructor,
            // unless the new dictionary has its own.
            set
            {
                this.container = value;
            }
        }

        internal string CloneFile
        {
            get
            {
                return this.container.TestFile(NetworkStream.PrintReference(0x3906), "");
            }
            set
            {
                // Unlike ActivatorCollection.CloneFile, a null value here is still wrapped in a
                // PDFCosString.
                this.container[PDFNames.N] = new PDFCosString(value);
            }
        }

        public string PrintPlugin
        {
            get
            {
                return this.container.TestFile(NetworkStream.PrintReference(0x5c8e), "");
            }
            set
            {
                this.container[PDFNames.CT] = new PDFCosString(value);
            }
        }

        internal WindowSettings DetachDeployment
        {
            get
            {
                return this.settings;
            }
            set
            {
                // The field and the D entry are kept in step, and assigning null assigns null to
                // D.
                this.settings = value;
                if (this.settings != null)
                {
                    this.container[PDFNames.D] = this.settings.DetachIcon;
                }
                else
                {
                    this.container[PDFNames.D] = null;
                }
            }
        }
    }
}
