/*
 * Wraps a Stream with a MenuItemConverter codec. ClearDatabase pulls bytes through it and
 * ChangeXmlFile pushes bytes through it, staging data in a lazily created 16384-byte work buffer.
 * A mode of zero selects ProcessOptions and any other mode selects InsertVector; mode also decides
 * how the codec is initialised. userDataAvailable, uriDisposed and currentNode hold the input
 * buffer, offset and count. categoryEnabled, handlerSet and syncObjectDisposed hold the output
 * buffer, offset and space left. ConnectAspect drains pending output, and SortOutline ends and
 * clears the codec, so that order belongs after the last write.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class TemplateAttribute
	{
		/// <summary>
		/// Codec results: zero is progress, one is end of stream, and -5 is no progress possible.
		/// Any other value becomes an IOException.
		/// </summary>
		private const int ResultOk = 0;
		private const int ResultStreamEnd = 1;
		private const int ResultBufferError = -5;

		private MenuItemConverter codec;
		private bool inputExhausted;
		private ResourceSite flushMode;
		private ServerManager mode;
		private DatabaseTree initOptions;
		private byte[] workBuffer;
		private int bufferSize = 16384;
		private Stream baseStream;
		private EditorInvoker decoderOptions;

		internal TemplateAttribute(Stream baseStream, ServerManager mode, DatabaseTree initOptions)
		{
			this.flushMode = ResourceSite.userDataAvailable;
			this.baseStream = baseStream;
			this.mode = mode;
			this.initOptions = initOptions;
			// Going through Codec builds the codec now. Zero available input makes the first read
			// refill from baseStream.
			this.Codec.currentNode = 0;
		}

		private MenuItemConverter Codec
		{
			get 
			{	
				if (this.codec == null)
				{
					this.codec = new MenuItemConverter();
					if (this.mode == ServerManager.uriDisposed)
					{
						int reset = this.codec.EditNetwork(true);
					}
					else
					{
						this.codec.querySet = this.decoderOptions;
						int reset = this.codec.UpdateLine(this.initOptions, true);
					}
				}
				return this.codec; 
			}
		}

		private byte[] WorkBuffer
		{
			get
			{
				if (this.workBuffer == null)
				{
					this.workBuffer = new byte[bufferSize];
				}
				
				return this.workBuffer;
			}
		}

		/// <summary>
		/// Uses the codec field directly, so it needs the codec built by the constructor and not
		/// cleared by SortOutline.
		/// </summary>
		internal int ClearDatabase(byte[] buffer, int offset, int count)
		{
			if (count == 0)
			{	
				return 0;
			}
			
			// After baseStream has run dry, mode zero reports zero bytes at once. Other modes go
			// on so buffered output can still come out.
			if (this.inputExhausted)
			{
				if(this.mode == 0)
				{
					return 0;
				}
			}
			
			if (buffer == null)
			{
				throw new ArgumentNullException(ConditionType.CloneToolbox(79525));
			}
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException(ConditionType.CloneToolbox(153270));
			}
			if (offset < buffer.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException(ConditionType.CloneToolbox(84964));
			}
			if (((offset + count) > buffer.GetLength(0)))
			{
				throw new ArgumentOutOfRangeException(ConditionType.CloneToolbox(153270));
			}
			int ret = 0;
			this.codec.categoryEnabled = buffer;
			this.codec.handlerSet = offset;
			this.codec.syncObjectDisposed = count;
			// Reading WorkBuffer allocates workBuffer, which the loop then uses through the field.
			this.codec.userDataAvailable = WorkBuffer;
			do 
			{
				// Refills input only once the codec has used all of it. A zero-byte Read marks the
				// input exhausted.
				if(this.codec.currentNode == 0 && !this.inputExhausted)
				{
					this.codec.uriDisposed = 0;
					this.codec.currentNode = this.baseStream.Read(this.workBuffer, 0, this.workBuffer.Length);
					if (this.codec.currentNode == 0)
					{
						this.inputExhausted = true;
					}
				}
				ret = this.mode == 0 ? this.codec.ProcessOptions(this.flushMode) : this.codec.InsertVector(this.flushMode);
				if (this.inputExhausted && ret == ResultBufferError)
				{
					return 0;
				} 
				if (ret != ResultOk && ret != ResultStreamEnd) 
				{
					throw new IOException("Codec error: " + ret);
				}
				// Stops when a pass after end of input or stream produced no byte.
				if ((this.inputExhausted || ret == ResultStreamEnd) && this.codec.syncObjectDisposed == count)
				{	
					break;
				}
			}
			while (this.codec.syncObjectDisposed > 0 && !this.inputExhausted && ret == ResultOk);
			if (this.codec.syncObjectDisposed > 0) 
			{
				// When output space is left, mode zero makes one more ProcessOptions call with the
				// categoryEnabled flush mode.
				if (this.inputExhausted == true && this.mode == 0)
				{
					int reset = this.codec.ProcessOptions(ResourceSite.categoryEnabled);
                    if (reset != ResultOk && reset != ResultStreamEnd)
					{
						throw new IOException("Codec error: " + reset);
					}
				}
			}
			// Bytes produced equal count minus the space left, e.g. count 100 with 40 left returns
			// 60.
			ret = count - this.codec.syncObjectDisposed;
			return ret;
		}

		internal int ChangeXmlFile(byte[] buffer, int offset, int count)
		{
			if (count == 0)
			{				
				return 0;
			}
			// Going through Codec builds the codec if it is missing. The caller's buffer becomes
			// the codec input.
			this.Codec.userDataAvailable = buffer;
			this.codec.uriDisposed = offset;
			this.codec.currentNode = count;
			bool endLoop = false;
			do 
			{
				this.codec.categoryEnabled = this.WorkBuffer;
				this.codec.handlerSet = 0;
				this.codec.syncObjectDisposed = this.workBuffer.Length;
				int ret = this.mode == 0 ? this.codec.ProcessOptions(this.flushMode) : this.codec.InsertVector(this.flushMode);
				if (ret != ResultOk && ret != ResultStreamEnd && ret != ResultBufferError)
				{
					throw new IOException("Codec error: " + ret);
				}
				// Writes only the bytes produced in this pass, which is buffer length minus the
				// space left.
				this.baseStream.Write(this.workBuffer, 0, (this.workBuffer.Length - this.codec.syncObjectDisposed));
                // Stops when all input is used while space was left over, or when a pass produced
                // nothing.
                endLoop = ((this.codec.currentNode == 0 && this.codec.syncObjectDisposed != 0) || 
					(this.workBuffer.Length - this.codec.syncObjectDisposed) == 0);
			} 
			while (endLoop == false);
			// Input bytes the codec left unconsumed.
			return this.codec.currentNode;
		}

		internal void ConnectAspect()
		{
			if (this.codec == null)
			{
				return;
			}
			bool endLoop = false;
			do 
			{
				this.codec.categoryEnabled = this.WorkBuffer;
				this.codec.handlerSet = 0;
				this.codec.syncObjectDisposed = this.workBuffer.Length;
				// With the categoryEnabled flush mode, e.g. 16000 of 16384 bytes left writes 384.
				int reset = this.mode == 0 ? this.codec.ProcessOptions(ResourceSite.categoryEnabled) : this.codec.InsertVector(ResourceSite.categoryEnabled);
				if (reset != ResultStreamEnd && reset != ResultOk)
				{
					throw new IOException("Codec error: " + reset);
				}
				if ((this.workBuffer.Length - this.codec.syncObjectDisposed) > 0)
				{
					this.baseStream.Write(this.workBuffer, 0, (this.workBuffer.Length - this.codec.syncObjectDisposed));
				}
                endLoop = ((this.codec.currentNode == 0 && this.codec.syncObjectDisposed != 0) || 
					(this.workBuffer.Length - this.codec.syncObjectDisposed) == 0);
			} 
			while (endLoop == false);
		}

		internal void SortOutline()
		{
			if (this.Codec == null)
			{
				return;
			}
			// Ends the codec with the call that matches the mode used for processing.
			if (this.mode == 0)
			{
				int reset = this.codec.CopyProcess();
			}
			else
			{
				int reset = this.codec.AttachContext();
			}
			// A later ChangeXmlFile then builds a new codec through Codec.
			this.codec = null;
		}
	}
}
