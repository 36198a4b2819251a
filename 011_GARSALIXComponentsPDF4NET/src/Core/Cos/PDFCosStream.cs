using System;
using System.Collections.Generic;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// PDFCosStream is an object, like an array or a dictionary, which can contain a set of information. 
	/// It is the only PDFCosObject which can contain a chuck of data that can be very large, and so can't be read by the parser in the first way. 
	/// This type can contain other CosObjects and provide them as key/value pairs.
	/// </summary>
	public class PDFCosStream : PDFCosDictionaryContainer
	{
			#region Constructors
		
		/// <summary>
		/// Create a new instance of PDFCosStream.
		/// </summary>
		public PDFCosStream()
		{
		}
		internal PDFCosStream(Dictionary<PDFCosName, PDFCosObject> dic):base(dic)
		{
		}
		#endregion

		private bool replaceView = false;
		internal bool ReplaceView
		{
			get
			{
				return this.replaceView;
			}
			set
			{
				this.replaceView = value;
			}
		}

		private bool uncheckProcess;
		internal bool UncheckProcess
		{
			get
			{
				return this.uncheckProcess;
			}
			set
			{
				this.uncheckProcess = value;
			}
		}

		private bool preservePosition;
		internal bool QuoteComponent
		{
			get
			{
				return this.preservePosition;
			}
			set
			{
				this.preservePosition = value;
			}
		}

		private long dataStreamToLength;
		internal long SearchProject
		{
			get
			{
				return this.dataStreamToLength;
			}
			set
			{
				this.dataStreamToLength = value;
			}
		}
	
		private PDFStream internalStream;


        [EditorBrowsable(EditorBrowsableState.Never)]
		public PDFStream InternalStream
		{
            [EditorBrowsable(EditorBrowsableState.Never)]
			get
			{
				return this.internalStream;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			set
			{
				this.internalStream = value;
			}
		}
		

		#region Other Properties

		/// <summary>
		/// Gets the cos stream's decoded internal stream. 
		/// Here we use filter to decode the stream. 
		/// </summary>
		/// <remarks>The internal stream are decoded before provided.</remarks>
		public PDFStream DecodedStream
		{
			get
			{
				if (this.internalStream == null)
				{
					return null;
				}

				// The clone is decoded so the filters never move or alter the stored stream; only
				// when QuoteComponent is set is the original's position read and then advanced.
				PDFStream copyStream = this.internalStream.Clone();

				// Because every filter decoder will set c_Stream's Position to 0, so we have to save it.
				if (!this.preservePosition)
				{
					// Without QuoteComponent decoding always starts from the first byte, whatever
					// position the stored stream was left at.
					copyStream.Position = 0;
				}
				PDFCosArray filters = new PDFCosArray();
				PDFCosArray parms = new PDFCosArray();

				Filters.Filter.ShowPane(this, filters, parms);

				// With QuoteComponent set, decoding resumes from where the stored stream currently
				// stands rather than from the start.
				if (this.preservePosition)
				{
					copyStream.Position = this.internalStream.Position;
				}

				PDFStream decodedStream = Filters.Filter.SortEmulator(copyStream, 
					filters, parms, this.preservePosition);

				// Copying the position back lets the next read with QuoteComponent continue after
				// the bytes just decoded.
				if (this.preservePosition)
				{
					this.internalStream.Position = copyStream.Position;
				}
				return decodedStream;
			}
		}

		/// <summary>
		/// Gets or sets the cos stream's internal byte array.  
		/// </summary>
		/// <remarks>It's undecoded. The bit array is just the raw data the cos stream hold.</remarks>
		public byte[] Stream
		{
			get
			{
				// The getter assumes the stored stream is a PDFBlockStream; any other PDFStream
				// type makes the cast yield null and ToArray throws.
				return this.internalStream == null ? null : (this.internalStream as PDFBlockStream).ToArray();
			}
			set
			{
				if (value != null)
				{
					// A new stream replaces the old one rather than appending to it; a null value
					// drops the data entirely.
					this.internalStream = new PDFBlockStream();
					this.internalStream.Write(value, 0, value.Length);
				}
				else
				{
					this.internalStream = null;
				}
			}
		}

		/// <summary>
		/// Set the stream content, and filter used.
		/// </summary>
		/// <param name="sourceStream">Content stream.</param>
		/// <param name="pdfFilter">Filter used in this stream.</param>
		public void SetStreamContent( System.IO.Stream sourceStream, 
			PDFFilterType pdfFilter)
		{
			if (sourceStream == null)
			{
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(566089));
			}

			// Only FlateDecode and LZWDecode are handled; any other filter value leaves both the
			// filter entry and the stored data unchanged.
			switch (pdfFilter)
			{
					#region FlateDecode
				case PDFFilterType.FlateDecode:
					{
						//set filter
						this[PDFNames.Filter] = 
							(PDFCosObject)PDFNames.FlateDecode;
						// The source stream is encoded as it stands, so its current position
						// affects what is read.
						this.InternalStream = 
							Filters.Filter.UncheckAspect(sourceStream);
						break;
					}
					#endregion

					#region LZW
				case PDFFilterType.LZWDecode:
					{
						//set filter
                        this[PDFNames.Filter] = (PDFCosObject)PDFNames.LZWDecode;

						Filters.LzwFilter lzw = 
							new Filters.LzwFilter(new PDFCosDictionary());
						PDFBlockStream stream = new PDFBlockStream();
						lzw.Encode(sourceStream, stream);

						this.InternalStream = stream;
						
						break;
					}
					#endregion
			}
		}

		#endregion

		#region Other methods

		/// <summary>
		/// Format the CosObject.
		/// </summary>
		public override string ToString()
		{
			return String.Format( 
				System.Globalization.CultureInfo.InvariantCulture, 
                TreeNodeStack.SortEmulator(565365),
				this.FreeEditor, 
				this.SequenceNumber,
				base.ToString()); 
		}

		internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
		{
			// The first branch is empty on purpose: in that state the stream is not written at
			// all.
			if (this.EnableDockingPane == false
				&& saveContext.HideReference 
				&& this.ConnectDisk == this.FreeEditor)
			{
			}
			else if (saveContext.EditPath != this.saveContextID)
			{
				this.WriteNoCheck(saveContext, objectNumber);
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void WriteNoCheck(object saveContextObj, long objectNumber)
		{
            MethodSite saveContext = saveContextObj as MethodSite;

			// Recorded first so that a re-entrant save with the same context skips this object.
			this.saveContextID = saveContext.EditPath;
			PDFStream encryptedStream = this.internalStream;
			if (encryptedStream != null)
			{
				//The stream in object stream is'nt encrypt.
				if (!(saveContext.CleanProcess is BookmarkQueue))
				{
                    encryptedStream = encryptedStream.Encrypt(
                        saveContext.CleanProcess,
                        (int)this.FreeEditor, 0);
				}
				
				//Update the length 
				this[TreeNodeStack.SortEmulator(408491)] = 
                    (PDFCosObject)new PDFCosNumber(encryptedStream.Length);
			}

			// The offset is recorded before any bytes are written, so it points at the start of
			// this object.
			saveContext.InsertDisk[this.FreeEditor] = 
				saveContext.UncheckAspect.Position;

            ToolboxService.ToggleFunction(saveContext.UncheckAspect, new long[] { this.FreeEditor });

			saveContext.UncheckAspect.Write(PDFCosObject.childOptions, 0, PDFCosObject.rootUserData);
			// The dictionary is written after the length update so that it carries the final
			// length.
			this.DisconnectBitmap(saveContext, this.FreeEditor);

			if (encryptedStream != null)
			{
				saveContext.UncheckAspect.Write(PDFCosObject.addressHandle, 0, PDFCosObject.line);
				encryptedStream.WriteTo(saveContext.UncheckAspect);

				saveContext.UncheckAspect.Write(PDFCosObject.previousLine, 0, 
					PDFCosObject.reasonDisposed);
			}

			saveContext.UncheckAspect.Write(PDFCosObject.idCache, 0, 
				PDFCosObject.namesCollection);
		}
		#endregion

		/// <summary>Check whether the object is equal to passed in object, compare the whole value.</summary>
		/// <param name="objectToMatch">The object to be compared.</param>
		/// <returns>Whether the passed in object is equal to the key.</returns>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			// Streams match only if both hold data of equal length and their dictionaries match;
			// two streams without data never match.
			PDFCosStream cosStream = objectToMatch as PDFCosStream;

			if (cosStream == null)
			{
				return false;
			}

			if (null != cosStream.InternalStream && null != this.InternalStream)
			{
				if (cosStream.InternalStream.Length != this.InternalStream.Length)
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			return base.IsLogicalMatch(objectToMatch);
		}
	}
}
