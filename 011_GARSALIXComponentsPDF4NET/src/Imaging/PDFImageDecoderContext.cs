/*
 * Holds one byte array and eight boolean decode switches as plain read-write properties, each
 * storing and returning its value unchanged, with nothing in this class reading the switches or
 * acting on them.
 */
using System.ComponentModel;
namespace GARSALIX.Components.PDF4NET.Imaging
{
	/// <summary>
	/// Decoder context
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFImageDecoderContext
	{
		/// <summary>
		/// Starts as an empty, non-null array from the constructor, but the setter stores any
		/// reference given to it, null included.
		/// </summary>
		private byte[] buffer;
		private bool useBuffer;
		private bool decodeForRendering;
		private bool isNativeJpegSupportAvailable;
		private bool decodeForNextGenEngine;
		private bool decodeForNextGenNativeEngine;
		private bool decodeToBgra;
		private bool alignStrideTo4Bytes;
		private bool force32BitImages;
		/// <summary>
		/// The getter returns the stored array itself, so writes made through that reference show
		/// up in later reads of Buffer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				this.buffer = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseBuffer
		{
			get
			{
				return this.useBuffer;
			}
			set
			{
				this.useBuffer = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DecodeForRendering
		{
			get
			{
				return this.decodeForRendering;
			}
			set
			{
				this.decodeForRendering = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsNativeJpegSupportAvailable
		{
			get
			{
				return this.isNativeJpegSupportAvailable;
			}
			set
			{
				this.isNativeJpegSupportAvailable = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DecodeForNextGenEngine
		{
			get
			{
				return this.decodeForNextGenEngine;
			}
			set
			{
				this.decodeForNextGenEngine = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DecodeForNextGenNativeEngine
		{
			get
			{
				return this.decodeForNextGenNativeEngine;
			}
			set
			{
				this.decodeForNextGenNativeEngine = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DecodeToBgra
		{
			get
			{
				return this.decodeToBgra;
			}
			set
			{
				this.decodeToBgra = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AlignStrideTo4Bytes
		{
			get
			{
				return this.alignStrideTo4Bytes;
			}
			set
			{
				this.alignStrideTo4Bytes = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Force32BitImages
		{
			get
			{
				return this.force32BitImages;
			}
			set
			{
				this.force32BitImages = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFImageDecoderContext()
		{
			// A zero-length array, so a new context reports Buffer.Length as 0 instead of holding
			// null.
			this.buffer = new byte[0];
			// These lines restate the false default that each bool field already has. useBuffer
			// and alignStrideTo4Bytes get the same default without an explicit assignment, so all
			// eight switches start false.
			this.decodeForRendering = false;
			this.decodeForNextGenEngine = false;
			this.decodeForNextGenNativeEngine = false;
			this.decodeToBgra = false;
			this.force32BitImages = false;
			this.isNativeJpegSupportAvailable = false;
		}
	}
}
