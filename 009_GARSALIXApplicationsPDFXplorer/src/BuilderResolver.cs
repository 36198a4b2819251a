/*
 * Wraps a byte array as a DirectoryInvoker value and builds its encoded form once, in the
 * constructor. The encoded form in currentCategory holds a tag byte from idInstance, the length
 * bytes from LoadDrive and then the raw data.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class BuilderResolver : DirectoryInvoker
	{
		private byte[] wrapperSet;

		internal BuilderResolver(byte[] wrapperSet)
		{
			if (wrapperSet == null)
				throw new ArgumentNullException(DeploymentProvider.FindCondition(33284));

			this.idInstance = (StoreCollection)FileStream.ProcessOutline(47873);
			// The buffer size is a base count from ProcessOutline plus the data and length-byte
			// sizes, so currentCategory has room for every part.
			int liveContent = FileStream.ProcessOutline(47877) + wrapperSet.Length;
			byte[] contentLength = LoadDrive(wrapperSet.Length);
			liveContent += contentLength.Length;
			currentCategory = new byte[liveContent];
			currentCategory[FileStream.ProcessOutline(47881)] = (byte)(int)this.idInstance;
			Array.Copy(contentLength, FileStream.ProcessOutline(47885), currentCategory, FileStream.ProcessOutline(47889), contentLength.Length);
			// The data's destination offset adds contentLength.Length, which places the raw bytes
			// after the length bytes.
			Array.Copy(wrapperSet, FileStream.ProcessOutline(47893), currentCategory, FileStream.ProcessOutline(47897) + contentLength.Length, wrapperSet.Length);
			this.childCaption = FileStream.ProcessOutline(47901) != 0;
			this.wrapperSet = wrapperSet;
		} 

		public byte [] FindStore
		{
			get
			{	
				return this.wrapperSet;
			}
		}

		/// <summary>
		/// Reports the size of the encoded form, not the raw data length.
		/// </summary>
		internal override int ReplaceFunction()
		{
			return currentCategory.Length;
		}

		override public string ToString()
		{
			// When AllocateMenu gives non-empty text, it is cut by a Substring whose start and
			// length come from ProcessOutline.
			string dataSubset = MethodLayout.AllocateMenu(wrapperSet);
			if (dataSubset != "")
			{
				dataSubset = dataSubset.Substring(FileStream.ProcessOutline(47865), dataSubset.Length - FileStream.ProcessOutline(47869));
			}
			return dataSubset;
		}
	}
}
