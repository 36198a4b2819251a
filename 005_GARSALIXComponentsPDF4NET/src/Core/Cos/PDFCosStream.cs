/*
 * Wraps an encoded PDF stream body together with its dictionary and exposes it three ways: as a
 * raw stream, as a byte array, and as a decoded copy. The decoded copy is produced by running the
 * clone through `Filter.CloneServer` with filter and parameter arrays from
 * `Filter.GenerateContext`. When saving, `InsertTreeNode` guards `WriteNoCheck`, and
 * `saveContextID` records the save pass that already wrote the object. `WriteNoCheck` transforms
 * the body, sets `/Length`, records the object's start offset, then writes header, dictionary,
 * body and closing bytes in that order.
 */
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;

using System.Globalization;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents a PDF Stream.
	/// A stream shall consist of a dictionary format, the keyword stream followed by a sequence of bytes and the keyword endstream.
	/// </summary>
	
	public class PDFCosStream : PDFCosDictionaryContainer
	{
		#region PDFCosStream constructors
        /// <summary>
        /// Creates a new <seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream"/> object.
        /// </summary>
        public PDFCosStream()
		{	
		}
        /// <summary>
        /// Creates a new <seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream"/> object.
        /// </summary>
        /// <param name="activeManager">active objects of parent document.</param>
        internal PDFCosStream(Dictionary<PDFCosName, PDFCosObject> activeManager)
            : base(activeManager)
        {
        }
		#endregion //PDFCosStream constructors

		#region PDFCosStream fields

		/// <summary>
		/// These back the four internal properties and start false or 0; only `copyOptions` is read
		/// elsewhere in this class, in `DecodedStream`.
		/// </summary>
		private bool childNode = false;
		private bool warpAutomatically = false;
		private bool copyOptions = false;
        private long syncObjectToken = 0;
        
		#endregion //PDFCosStream fields

        #region Internal properties

        internal bool AddPage
        {
            set { this.childNode = value; }
            get { return this.childNode; }
        }

        internal bool PrintRegistry
        {
            set { this.warpAutomatically = value; }
            get { return this.warpAutomatically; }
        }

        /// <summary>
        /// When true, `DecodedStream` starts decoding at `InternalStream`'s current position and
        /// afterwards moves that position to where decoding stopped, so repeated reads continue
        /// through the data. When false, each read decodes from offset 0.
        /// </summary>
        internal bool FindFunction
        {
            set { this.copyOptions = value; }
            get { return this.copyOptions; }
        }

        internal long CopyActivator
        {
            set { this.syncObjectToken = value; }
            get { return this.syncObjectToken; }
		}
        #endregion Internal properties

        #region Public properties
        /// <summary>
        /// Holds the encoded body bytes; `InternalStream` and `Stream` both read and replace this
        /// same object, and null means the stream has no body.
        /// </summary>
        private PDFStream categoryPosition;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFStream InternalStream
        {
            set { this.categoryPosition = value; }
            get { return this.categoryPosition; }
        }

        /// <summary>
		/// Returns stream after it has been decoded with the filters specified in the stream dictionary. 
		/// </summary>
		public PDFStream DecodedStream
		{
			get
			{
				if (this.categoryPosition == null)
					return null;
				// Decoding works on `tempStream`; `categoryPosition`'s position is changed only by
				// the continued-read branch further down.
				PDFStream tempStream = this.categoryPosition.Clone();

				if (this.copyOptions == false)
					tempStream.Position = 0;

				PDFCosArray filters = new PDFCosArray();
				PDFCosArray parms = new PDFCosArray();
				// The two arrays start empty and are passed to `Filter.GenerateContext` together
				// with this object, then handed on to `Filter.CloneServer`.
				Filter.GenerateContext(this, filters, parms);

				if (this.copyOptions == true)
					tempStream.Position = this.categoryPosition.Position;

				PDFStream result = Filter.CloneServer(tempStream, filters, parms, this.copyOptions);

				// Carries the decoder's end position back so the next continued read starts where
				// this one stopped.
				if (this.copyOptions == true)
					this.categoryPosition.Position = tempStream.Position;

				return result;
			}
		}

		/// <summary>
		/// Returns PDF stream content as byte[] array.
		/// </summary>
		
		public byte[] Stream
		{
			get
			{
				if (this.categoryPosition == null)
					return null;
                return (this.categoryPosition as PDFBlockStream).ToArray();
			}
			set
			{
				if (value != null)
				{
					// A non-null value is written into a fresh `PDFBlockStream`, replacing any
					// previous body; null clears the body.
					this.categoryPosition = new PDFBlockStream();
					this.categoryPosition.Write(value, 0, value.Length);
				}
				else
					this.categoryPosition = null;
			}
		}
	
		#endregion //PDFCosStream properties

		#region PDFCosStream methods

		/// <summary>
		/// Returns a textual representation of the stream object, with its dictionary and without its content.
		/// </summary>
		/// <returns>PDFCosStream object value.</returns>
		public override string ToString()
		{
			// Follows the PDF indirect-object layout, with the body shown as "..." so large
			// content is never rendered.
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} obj\r\n{2}\r\nstream\r\n...\r\nendstream\r\nendobj", this.DisableCondition, this.DisconnectConfig, base.ToString());
		}

        #region Internal methods

        internal override void InsertTreeNode(QueueOptions activeManager, long parentSyncObject)
		{
            // Writes when the object is flagged for update, when `ResolveContext` is off, or when
            // `ShowPath` differs from `DisableCondition`.
            if (UpdateTemplate == true || activeManager.ResolveContext == false || this.ShowPath != this.DisableCondition)
			{
                // `WriteNoCheck` stores `AddProcess` in `saveContextID`, so a second call during
                // the same save pass is skipped.
                if (activeManager.AddProcess != this.saveContextID)
					this.WriteNoCheck(activeManager, parentSyncObject);
			}
		}

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void WriteNoCheck(object saveContextObj, long objectNumber)
		{
            // `saveContextObj` must be a `QueueOptions`.
            QueueOptions activeManager = saveContextObj as QueueOptions;
			this.saveContextID = activeManager.AddProcess;
			
			PDFStream encodedStream = this.categoryPosition;

			if (encodedStream != null)
			{
				// Rewinds before the transform so the whole body is processed; the object number
				// is passed along with it.
				encodedStream.Position = 0;
                encodedStream = activeManager.BuildTextFile.TestTextFile(encodedStream, (int)this.DisableCondition, 0) as PDFStream;
				// `/Length` must be set before `ReplaceAction` writes the dictionary, so that it
				// matches the bytes actually written.
				this["/Length"] = new PDFCosNumber(encodedStream.Length);

			}

            // Records where this object begins in `ConnectQueue`, keyed by its object number,
            // before any of its bytes are written.
            activeManager.ConnectResource[this.DisableCondition] = activeManager.ConnectQueue.Position;
			
            AspectType.OpenIcon(activeManager.ConnectQueue, new long[] { this.DisableCondition });
            activeManager.ConnectQueue.Write(PDFCosObject.optionsHeader, 0, PDFCosObject.optionsID);
            this.ReplaceAction(activeManager, this.DisableCondition);

			// A stream with no body gets only the header, dictionary and closing bytes.
			if (encodedStream != null)
			{
				activeManager.ConnectQueue.Write(PDFCosObject.messageHandle, 0, PDFCosObject.variableMap);
				encodedStream.WriteTo(activeManager.ConnectQueue);
                activeManager.ConnectQueue.Write(PDFCosObject.pathHeader, 0, PDFCosObject.filterID);
			}

            activeManager.ConnectQueue.Write(PDFCosObject.variableLength, 0, PDFCosObject.logInstance);
		}
		#endregion Internal methods

		#region PDFCosObject overridable methods

        ///<exclude/>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosStream cosStream = objectToMatch as PDFCosStream;
			if (cosStream == null)
				return false;

			// Two streams match only if both have a body of equal length, and only then are the
			// base class checks applied; the body bytes themselves are not compared.
			if (cosStream.InternalStream != null)
			{
				if (this.InternalStream != null)
				{
					if (cosStream.InternalStream.Length != this.InternalStream.Length)
						return false;
				}
				else
					return false;
			}
			else
				return false;
			return base.IsLogicalMatch(objectToMatch);
		}
		
		#endregion PDFCosObject overridable methods
		#endregion PDFCosStream methods

	}
}
