using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Class SolutionToken.
    /// </summary>
	internal class SolutionToken : GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer
    {
        /// <summary>
        /// The digital signature
        /// </summary>
        private GARSALIX.Components.PDF4NET.DigitalSignatures.PDFDigitalSignature lockAvailable;

        /// <summary>
        /// The byte range begin position
        /// </summary>
        private long outputAvailable;

        /// <summary>
        /// The byte range0 contents
        /// </summary>
        private long handlerInitialized;

        /// <summary>
        /// The byte range1 position
        /// </summary>
        private long currentQuery;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionToken" /> class.
        /// </summary>
        /// <param name="pathDisposed">The digital signature.</param>
        internal SolutionToken(GARSALIX.Components.PDF4NET.DigitalSignatures.PDFDigitalSignature pathDisposed)
        {
            // The signature is asked for the size to reserve for Contents when the object is
            // written.
            lockAvailable = pathDisposed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionToken"/> class.
        /// </summary>
        /// <param name="pathDisposed">The dict.</param>
        internal SolutionToken(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pathDisposed)
        {
            // Copies every entry of the source dictionary, resolving each value.
            foreach (string key in pathDisposed.Keys)
            {
                this[key] = pathDisposed[key].ResolveComponent();
            }

            // Contents is rebuilt from its binary value as a SolutionSettings, so it is written as
            // the resulting text.
            var contentsStringObject = pathDisposed[PDFNames.Contents] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString;
            if (contentsStringObject != null)
            {
                string contentsValue = OptionsSettings.DetachIcon(contentsStringObject.BinaryValue);
                this[PDFNames.Contents] = new SolutionSettings(contentsValue);
            }

            // Must come after the copy loop, which would otherwise overwrite this fixed ByteRange
            // text with the copied value.
            this[PDFNames.ByteRange] = new SolutionSettings(NetworkStream.PrintReference(97137));
        }

        /// <summary>
        /// Gets or sets the byte range begin position.
        /// </summary>
        /// <value>The byte range begin position.</value>
        internal long BuildServer
        {
            get { return outputAvailable; }
            set { outputAvailable = value; }
        }

        /// <summary>
        /// Gets or sets the byte range0 contents.
        /// </summary>
        /// <value>The byte range0 contents.</value>
        internal long AllocateMethod
        {
            get { return handlerInitialized; }
            set { handlerInitialized = value; }
        }

        /// <summary>
        /// Gets or sets the byte range1 position.
        /// </summary>
        /// <value>The byte range1 position.</value>
        internal long HideEmulator
        {
            get { return currentQuery; }
            set { currentQuery = value; }
        }

        /// <summary>
        /// To the PDF.
        /// </summary>
        /// <param name="pathDisposed">The PDF document.</param>
        internal override void IncreaseVector(SolutionDesigner pathDisposed, long dataHeader)
        {
            string value;
            // Contents is filled from a zero-filled buffer of the size the signature reports, so
            // space is reserved before the real value exists.
            value = OptionsSettings.DetachIcon(new byte[lockAvailable.SearchQueue()]);
            this[GARSALIX.Components.PDF4NET.Core.PDFNames.Contents] = new SolutionSettings(value);

            // The stream position is recorded under this object's number before anything is
            // written.
            pathDisposed.CleanDisk[SplitSolution] = pathDisposed.ChangeNetwork.Position;
            ClientToken.DetachDeployment(pathDisposed.ChangeNetwork, new long[] { SplitSolution });
            ClientToken.PrintReference(pathDisposed.ChangeNetwork, NetworkStream.PrintReference(265756));
            ClientToken.PrintReference(pathDisposed.ChangeNetwork, NetworkStream.PrintReference(30198));

            foreach (System.Collections.Generic.KeyValuePair<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName, GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject> entry in DisposeSelection)
            {
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer container = entry.Value as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer;
                // Nested dictionary containers are written by their object number instead of
                // inline.
                if (container != null)
                {
                    ClientToken.PrintReference(pathDisposed.ChangeNetwork, entry.Key.Value + NetworkStream.PrintReference(16916));
                    ClientToken.DetachDeployment(pathDisposed.ChangeNetwork, new long[] { container.SplitSolution });
                    ClientToken.PrintReference(pathDisposed.ChangeNetwork, NetworkStream.PrintReference(266237));
                }
                else
                {
                    ClientToken.PrintReference(pathDisposed.ChangeNetwork, entry.Key.Value + NetworkStream.PrintReference(16916));
                    if (entry.Key.Equals(GARSALIX.Components.PDF4NET.Core.PDFNames.ByteRange))
                    {
                        // Positions are taken after the key is written, so currentQuery and
                        // outputAvailable mark where the value itself starts.
                        currentQuery = pathDisposed.ChangeNetwork.Position;
                    }

                    if (entry.Key.Equals(GARSALIX.Components.PDF4NET.Core.PDFNames.Contents))
                    {
                        outputAvailable = pathDisposed.ChangeNetwork.Position;
                    }

                    entry.Value.IncreaseVector(pathDisposed, dataHeader);
                    if (entry.Key.Equals(GARSALIX.Components.PDF4NET.Core.PDFNames.Contents))
                    {
                        // Taken right after the Contents value is written; together with
                        // outputAvailable it brackets that value's bytes.
                        handlerInitialized = pathDisposed.ChangeNetwork.Position;
                    }
                }
            }

            ClientToken.PrintReference(pathDisposed.ChangeNetwork, NetworkStream.PrintReference(266227));
            ClientToken.PrintReference(pathDisposed.ChangeNetwork, NetworkStream.PrintReference(266246));
        }
    }
}
