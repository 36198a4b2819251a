using System;
using System.Text;
using System.IO;

namespace @break
{
	internal class Type1Pfb
	{
		internal Type1Pfb()
		{
		}

		/// <summary>
		/// Extracts ASCII and binary section from a PFB file and merges them into a single byte array.
		/// </summary>
		/// <param name="pszFileName">.pfb file name</param>
		/// <returns>Stream that contains ASCII and binary section of .pfb file</returns>
		internal static MemoryStream LoadFontProgram(string pszFileName, out int[] iLengths)
		{
			//Check file
			if (!pszFileName.ToLower().EndsWith(".pfb")) throw new Exception("The '" + pszFileName + "' file does not have .pfb extension.");
	
			//Open file.  Use binary reader
			FileStream pFileReader;
			BinaryReader pBinaryReader;
			try
			{
				pFileReader = new FileStream(pszFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				pBinaryReader = new BinaryReader(pFileReader, Encoding.ASCII);
			}
			catch (Exception e)
			{
				throw new Exception("Can not open file '" + pszFileName + "' for reading. Error: " + e.Message);
			}

			int iFileLength = (int)pFileReader.Length;

			//Every PFB file has 3 sections and every section has record header of 6 bytes. 
			//This is totaly 18 bytes that does not have to go FFM in PDF file.
			//Local variables
			int iReadBytes = 0;
		    // Initial capacity is the file length minus 18 header bytes; this is a size hint, and
		    // the stream can still grow.
		    MemoryStream sbFFM = new MemoryStream(iFileLength-10-8);

		    iLengths = new int[3];
			byte[] aSectionTypes = {0x01, 0x02, 0x01};

			try
			{
				//Read 3 sections
				for (int iSection=0; iSection<3; iSection++)
				{
					//Check for section header.  Every section starts with 0x80 character
					if (pBinaryReader.ReadByte() != 0x80) throw new Exception("Section " + iSection + " identifier is invalid in file '" + pszFileName + "'");
						
					//Check for valid section type
					if (pBinaryReader.ReadByte() != aSectionTypes[iSection]) throw new Exception("Section " + iSection + " type is onvalid in file '" + pszFileName + "'");
						
					//Read record length from record header
					iReadBytes = pBinaryReader.ReadByte();
					// Little-endian length. For example the bytes 10 27 00 00 give 0x2710 = 10000.
					iReadBytes += (pBinaryReader.ReadByte()) << 8;
					iReadBytes += (pBinaryReader.ReadByte()) << 16;
					iReadBytes += (pBinaryReader.ReadByte()) << 24;
					iLengths[iSection] = iReadBytes;

					int iCurrentReadBytes = iReadBytes;

					if (iSection == 2)
					{
						//Records lenthg override by total file length minus length of all headers
						//and minus length of all recod
						iCurrentReadBytes = iFileLength-10-8-iLengths[0]-iLengths[1];
					}
	
					//Read and store packed table record
					byte [] a = pBinaryReader.ReadBytes(iCurrentReadBytes);
					sbFFM.Write(a,0,iCurrentReadBytes);
				}
								
				//Close file
				pFileReader.Close();

				//Unpack
                MemoryStream pInput = new MemoryStream();
				global::@case.CipherStream pFFMStream = new global::@case.CipherStream(pInput, new global::@default.Type1Decryptor(1));
				pFFMStream.Write(sbFFM.ToArray(),0,(int)sbFFM.Length);
				pFFMStream.Flush();
				pFFMStream.Finish();

                return pInput;
			}
			catch (Exception e)
			{
				// The exception is rethrown with its message only, so the original type and stack
				// trace are lost.
				throw new Exception(e.Message);
			}
			finally
			{
				try
				{
					pFileReader.Close();
				}
				catch
				{
				}
			}
		}
	}
}
