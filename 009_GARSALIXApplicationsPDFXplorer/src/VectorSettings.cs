/*
 * Buffers bytes in a block sized by previousLock.LoadOutline() and hands each full block to
 * previousLock.ToggleBitmap, which writes output at a given offset. ToggleAssistant must come
 * first: it stores the direction flag, clears state and initializes previousLock. LoadOutline is
 * then called any number of times, and ToggleBitmap once to flush the last block through
 * lastHandler. BuildFile and DeleteDomain size the output, and IncreaseXmlFile resets the shared
 * buffer, fill count and previousLock.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class VectorSettings
	{
		/// <summary>
		/// Holds pending input; its length equals previousLock.LoadOutline(), so it is one block.
		/// </summary>
		private byte[] keywordsID;
		
		/// <summary>
		/// Count of pending bytes in keywordsID.
		/// </summary>
		private int windowAvailable;
		
		/// <summary>
		/// Chooses the finishing path in ToggleBitmap and the rounding in BuildFile.
		/// </summary>
		private bool firstCategory;
		
		private Pkcs7Padding lastHandler;
    
		private MethodLoader previousLock;
		
		internal VectorSettings()
		{
			previousLock = new MethodLoader();
			lastHandler = new Pkcs7Padding();
			keywordsID = new byte[previousLock.LoadOutline()];
			windowAvailable = QueueHelper.SearchFile(1686574);
		}
		
		internal void ToggleAssistant(bool keywordsID, byte[] windowAvailable, byte[] firstCategory)
		{
			this.firstCategory = keywordsID;
			// Clears leftovers from earlier use before previousLock is set up again.
			IncreaseXmlFile();
			previousLock.DeleteDomain(keywordsID, windowAvailable, firstCategory);
		}
		
		internal int BuildFile(int keywordsID)
		{
			// Example with a 16-byte buffer: 20 new bytes plus 5 pending gives 25, remainder 9;
			// unless 9 matches the constant, the result is 25 - 9 + 16 = 32.
			int returnQueueL = keywordsID + windowAvailable;
			int windowStart = returnQueueL % this.keywordsID.Length;
			
			if (windowStart == QueueHelper.SearchFile(1686498))
			{
				if (firstCategory)
				{
					return returnQueueL + this.keywordsID.Length;
				}
				else
					return returnQueueL;
			}
			else
				return returnQueueL - windowStart + this.keywordsID.Length;
		}
		
		internal int DeleteDomain(int keywordsID)
		{
			// Same 25/16 example: a remainder of 9 gives 16, the whole blocks available now.
			int returnQueueL = keywordsID + windowAvailable;
			int windowStart = returnQueueL % this.keywordsID.Length;
			
			if (windowStart == QueueHelper.SearchFile(1686502))
			{
				return returnQueueL - this.keywordsID.Length;
			}
			else
				return returnQueueL - windowStart;
		}
		
		internal int DeployEditor()
		{
			return previousLock.LoadOutline();
		}
		
		internal int LoadOutline(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock)
		{
			if (firstCategory < QueueHelper.SearchFile(1686506))
			{
				throw new System.ArgumentException(LineManager.ExtractControl(507270));
			}
			int outputFps = DeployEditor();
			int windowEnd = DeleteDomain(firstCategory);
			
			// The output room is checked only when DeleteDomain reports whole blocks to emit.
			if (windowEnd > QueueHelper.SearchFile(1686510))
			{
				if (previousLock + windowEnd > lastHandler.Length)
				{
					throw new System.ArgumentException(LineManager.ExtractControl(507223));
				}
			}
			int outputStreamMixdown = QueueHelper.SearchFile(1686514);
			// Room left in the buffer before it must be flushed.
			int firstCopy = this.keywordsID.Length - this.windowAvailable;
			
			if (firstCategory > firstCopy)
			{
				System.Array.Copy(keywordsID, windowAvailable, this.keywordsID, this.windowAvailable, firstCopy);
				outputStreamMixdown += this.previousLock.ToggleBitmap(this.keywordsID, QueueHelper.SearchFile(1686518), lastHandler, previousLock);
				this.windowAvailable = QueueHelper.SearchFile(1686522);
				firstCategory -= firstCopy;
				windowAvailable += firstCopy;
				
				// The strict comparison keeps at least one full block back in the buffer for the
				// final ToggleBitmap call.
				while (firstCategory > this.keywordsID.Length)
				{
					// Later blocks go straight from the input, and each writes at previousLock
					// plus the output produced so far.
					outputStreamMixdown += this.previousLock.ToggleBitmap(keywordsID, windowAvailable, lastHandler, previousLock + outputStreamMixdown);
					firstCategory -= outputFps;
					windowAvailable += outputFps;
				}
			}
			
			// The remainder always lands in the buffer, and the fill count grows by it.
			System.Array.Copy(keywordsID, windowAvailable, this.keywordsID, this.windowAvailable, firstCategory);
			this.windowAvailable += firstCategory;
			
			// Total bytes written to lastHandler by this call.
			return outputStreamMixdown;
		}
		
		internal int ToggleBitmap(byte[] keywordsID, int windowAvailable)
		{
			int inputFps = previousLock.LoadOutline();
			int returnQueue = QueueHelper.SearchFile(1686526);
			
			if (firstCategory)
			{
				// A full buffer is emitted before the last block, and output room for that step is
				// checked first.
				if (this.windowAvailable == inputFps)
				{
					if (windowAvailable + QueueHelper.SearchFile(1686530) * inputFps > keywordsID.Length)
					{
						IncreaseXmlFile();
						throw new System.ArgumentException(LineManager.ExtractControl(507223));
					}
					returnQueue = previousLock.ToggleBitmap(this.keywordsID, QueueHelper.SearchFile(1686534), keywordsID, windowAvailable);
					this.windowAvailable = QueueHelper.SearchFile(1686538);
				}
				
				int temp = lastHandler.ExtractControl(this.keywordsID, this.windowAvailable);
				returnQueue += previousLock.ToggleBitmap(this.keywordsID, QueueHelper.SearchFile(1686542), keywordsID, windowAvailable + returnQueue);
				IncreaseXmlFile();
			}
			else
			{
				// The other path needs exactly one full buffered block; anything else clears state
				// and returns a constant.
				if (this.windowAvailable == inputFps)
				{
					returnQueue = previousLock.ToggleBitmap(this.keywordsID, QueueHelper.SearchFile(1686546), this.keywordsID, QueueHelper.SearchFile(1686550));
					this.windowAvailable = QueueHelper.SearchFile(1686554);
				}
				else
				{
					IncreaseXmlFile();
					return QueueHelper.SearchFile(1686558);
				}
				
				try
				{
					// Output shrinks by the count lastHandler reports for the block, and only the
					// rest is copied out.
					returnQueue -= lastHandler.SearchFile(this.keywordsID);
					System.Array.Copy(this.keywordsID, QueueHelper.SearchFile(1686562), keywordsID, windowAvailable, returnQueue);
				}
				finally
				{
					IncreaseXmlFile();
				}
			}
			
			return returnQueue;
		}
		
		// define in zeros the internal buffer used by this cipher
		internal void IncreaseXmlFile()
		{
			System.Array.Clear(keywordsID, QueueHelper.SearchFile(1686566), keywordsID.Length);
			windowAvailable = QueueHelper.SearchFile(1686570);
			previousLock.IncreaseXmlFile();
		}
	}
}
