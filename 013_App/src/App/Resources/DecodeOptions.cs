/*
 * Holds the settings for one decode request as a mutable object: a byte array and seven boolean
 * flags, each read and written through an internal property with no checks. Nothing here reads the
 * flags, so their effect lies in whatever code receives the object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace App.Resources
{
	internal class DecodeOptions
	{
		/// <summary>
		/// Hides the member from editor completion lists; access is unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DecodeOptions()
		{
			// An empty array rather than null lets Buffer be read without a null check until a
			// caller assigns null.
			this.buffer = new byte[0];
			this.decodeForRendering = false;
			this.decodeForNextGenEngine = false;
			this.decodeForNextGenNativeEngine = false;
			this.decodeToBgra = false;
			this.isNativeJpegSupportAvailable = false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal byte[] Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				// Stores the reference without copying, so later changes to the caller's array
				// show through here.
				this.buffer = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal bool UseBuffer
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
		internal bool DecodeForRendering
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
		internal bool IsNativeJpegSupportAvailable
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
		internal bool DecodeForNextGenEngine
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
		internal bool DecodeForNextGenNativeEngine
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
		internal bool DecodeToBgra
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
		internal bool AlignStrideTo4Bytes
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

		private byte[] buffer;

		/// <summary>
		/// The constructor leaves this field and alignStrideTo4Bytes unset, so both start false by
		/// default.
		/// </summary>
		private bool useBuffer;

		private bool decodeForRendering;

		private bool isNativeJpegSupportAvailable;

		private bool decodeForNextGenEngine;

		private bool decodeForNextGenNativeEngine;

		private bool decodeToBgra;

		private bool alignStrideTo4Bytes;
	}
}
