#region

using System.ComponentModel;
using System.Globalization;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents a stream in PDF document.
	/// </summary>
    /// <remarks>
    /// This class should be used when stream content is represented as Stream object.
    /// </remarks>
    internal class ActivityType : PDFCosStream
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityType"/> class.
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        internal ActivityType(Stream stream, bool disposeStream)
        {
            captionSet = stream;
            urlInitialized = disposeStream;
            // The length value starts empty and is filled in only after the data has been written
            // in WriteNoCheck.
            ActivityOptions dict = new ActivityOptions(new PDFCosNumber());
            this[PDFNames.Length] = dict;
        }
        #endregion        

        #region Public members

        /// <summary>
        /// Gets or sets a value indicating whether to dispose the stream.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if to dispose the stream; otherwise, <see langword="false" />.
        /// </value>
        internal bool SelectStub
        {
            get
            {
                return this.urlInitialized;
            }
            set
            {
                this.urlInitialized = value;
            }
        }

        /// <summary>
        /// Converts this object to a string that represents it.
        /// </summary>
        /// <returns>A string that represents this object.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, FileAttribute.DisablePackage(563489), ListLine, FreeDisk, base.ToString());
        }
        #endregion

        #region PDFStream overrides

        /// <summary>
        /// Saves represented by the content stream object data in encoded form into PDF document.
        /// </summary>
        internal override void SelectActivity(ResourceInfo saveContextObj, long objectNumber)
        {
            // A save context already seen by this object (its ConnectTemplate equals
            // saveContextID) causes the write to be skipped, which prevents writing the object
            // twice.
            if (AllocateMethod || !saveContextObj.LoadBookmark)
            {
                if (saveContextObj.ConnectTemplate != saveContextID)
                {
                    this.WriteNoCheck(saveContextObj, objectNumber);
                }
            }
        }
        #endregion

        #region IPDFIndirecteable Members

        /// <summary>
        /// Saves represented by the element object data into PDF document.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void WriteNoCheck(object saveContextObj, long objectNumber)
        {
            ResourceInfo saveContext = saveContextObj as ResourceInfo;

            // Recording the context first marks this object as written for the duplicate check in
            // SelectActivity.
            saveContextID = saveContext.ConnectTemplate;

            // The offset of the object in the output is recorded before any bytes are written.
            saveContext.ViewRegistry[ListLine] = saveContext.ConnectForm.Position;

            BuilderType.ReduceStore(saveContext.ConnectForm, new long[] { ListLine });

            saveContext.ConnectForm.Write(PDFCosObject.parentReason, 0, PDFCosObject.cancelAvailable);

            // The dictionary, including the Length entry, is written before the data, while the
            // data length is still unknown.
            AddDrive(saveContext, ListLine);

            saveContext.ConnectForm.Write(PDFCosObject.currentHandler, 0, PDFCosObject.activeUrl);

            // Start and end positions bracket only the data bytes, so the stream keywords are not
            // counted in the length.
            long startPosition = saveContext.ConnectForm.Position;

            // buf start position
            if (this.keywordsToken != null)
            {
                // With no writer delegate the stream body is empty and the length becomes 0.
                this.keywordsToken(captionSet, saveContext, ListLine);
            }

            // buf end position
            long endPosition = saveContext.ConnectForm.Position;

            saveContext.ConnectForm.Write(PDFCosObject.lineAvailable, 0, PDFCosObject.dataSet);
            // The length is assigned after the dictionary has been emitted, so the value must be
            // written out by other means, such as an indirect object.
            saveContext.ConnectForm.Write(PDFCosObject.keywordsCollection, 0, PDFCosObject.windowInstance);

            ((this[PDFNames.Length] as ActivityOptions).OrderDrive as PDFCosNumber).Value = endPosition - startPosition;

            // Close the stream, if needed
            if (urlInitialized)
            {
                // After disposal the stream cannot be saved again, so disposal happens only when
                // ownership was handed over.
                captionSet.Dispose();
            }
        }
        #endregion

        #region Protected data fields
        /// <summary>
        /// Data stream.
        /// </summary>
        protected Stream captionSet;
        #endregion

        private bool urlInitialized;

        internal ImageEventArgs keywordsToken;
    }
}
