namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Decodes JBIG2 image data.
	/// </summary>
	internal class DriveSite
	{
		/// <summary>
		/// Initialize the decoder with the JBIG2Globals stream
		/// of the decode parameters, if any.
		/// </summary>
		internal DriveSite(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary decodeParms)
		{
			// In PDF reference1.6, JBIG2Globals is optional and it will be
			// overrided by the individual filter parameters dictionary
			// if the latter included JBIG2Globals.
			globals = null;
			// JBIG2Globals is optional. A null dictionary or an entry that is not a stream leaves
			// globals null.
			if( decodeParms != null )
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream global = decodeParms[GARSALIX.Components.PDF4NET.Core.PDFNames.JBIG2Globals]
					as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream;
				if( global != null )
				{
					// Requires the globals' decoded stream to be a PDFBlockStream.
					byte[] decd = (global.DecodedStream as GARSALIX.Components.PDF4NET.Core.PDFBlockStream).ToArray();

					globals = ActionTable.CleanVector( StubType.lastTimer, null );

					int ret = ActionTable.FindConnection( globals, decd );
				}
			}
		}
		/// <summary>
		/// Generate a PDFBlockStream instance to store the decoded data.
		/// </summary>
		/// <returns>A PDFBlockStream instance.</returns>
		internal GARSALIX.Components.PDF4NET.Core.PDFBlockStream DisablePackage(System.IO.Stream inputStream)
		{
			GARSALIX.Components.PDF4NET.Core.PDFBlockStream m = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
			DisablePackage( inputStream, m );
			return m;
		}
		/// <summary>
		/// Decode the input stream to the specified data stream.
		/// </summary>
		/// <param name="inputStream">The input stream.</param>
		/// <param name="decodedStream">Use to store the decoded data.</param>
		internal void DisablePackage(System.IO.Stream inputStream, GARSALIX.Components.PDF4NET.Core.PDFStream decodedStream)
		{
			// Sized from Length, so inputStream must support Length. The whole input is read in
			// one call.
			byte[] data = new byte[ inputStream.Length ];
			int rc = inputStream.Read(data, 0, data.Length);
			// Each decode gets a fresh context seeded with the globals parsed in the constructor.
			QueueScope dp = ActionTable.CleanVector( StubType.lastTimer, this.globals );
			int ret = ActionTable.FindConnection( dp, data );
			int pagenum = TextFileContext.LoadBookmark( dp );

			// Do decode the image.
			TemplateHelper bmp = TextFileContext.ReduceAction( dp );

			// Invert the bitmap.
			for( int i = 0; i < bmp.categoryList.Length; i++ )
			{
				// XOR with 0xFF flips every bit, so 0x0F becomes 0xF0.
				bmp.categoryList[i] = (byte) ( bmp.categoryList[i] ^ 0xFF );
			}

			decodedStream.Write( bmp.categoryList, 0, bmp.categoryList.Length );
			// Rewound so callers read the decoded bytes from the start.
			decodedStream.Position = 0;
		}

		QueueScope globals;
	}
}
