/*
 * Runs a stream's bytes through QueueInvoker and MenuItemDictionary and writes the resulting image
 * bytes with every bit inverted. An optional shared context is built once in the constructor from
 * the JBIG2Globals entry of the decode-parameter dictionary. Each CloneToolbox call then passes
 * that context, or null, as the parent of a fresh ProcessScope.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ContextSerializer
	{
		/// <summary>
		/// Null when the dictionary or its JBIG2Globals stream is absent; otherwise it is the
		/// parent of every per-call scope.
		/// </summary>
		private ProcessScope globalContext;

		internal ContextSerializer(PDFCosDictionary decodeParams)
		{
			this.globalContext = null;

			if(decodeParams != null)
			{
				PDFCosStream dataStream = decodeParams[PDFNames.JBIG2Globals] as PDFCosStream;
				if(dataStream != null)
				{
					// The globals stream is read in its decoded form, and the cast expects a
					// PDFBlockStream there.
					byte[] globalStreamData = (((dataStream.DecodedStream as PDFBlockStream).ConnectAspect()));

					this.globalContext = QueueInvoker.EditActivator(MenuItemInvoker.userDataAvailable, null);
					QueueInvoker.DeployMenu(this.globalContext, globalStreamData);
				}
			}

			
		}

		internal void CloneToolbox(Stream input, PDFBlockStream output)
		{
			byte[] data = new byte[input.Length];
			int bytesRead = input.Read(data, 0, data.Length);

			// Each call gets its own scope, so nothing from one input is fed into the next except
			// through globalContext.
			ProcessScope ps = QueueInvoker.EditActivator(MenuItemInvoker.userDataAvailable, this.globalContext);
			int reset = QueueInvoker.DeployMenu(ps, data);
			int reset1 = MenuItemDictionary.ConnectAspect(ps);
			Project outputImage = MenuItemDictionary.EditNetwork(ps);

			// Inverts every byte in place before writing, e.g. 0x0F becomes 0xF0.
			for (int i = 0; i < outputImage.dataHandle.Length; i++)
			{
				outputImage.dataHandle[i] = (byte)(outputImage.dataHandle[i] ^ 0xFF);
			}

			output.Write(outputImage.dataHandle, 0, outputImage.dataHandle.Length);
		}
	}
}
