/*
 * Rewrites a PDF from a file path or stream into a new output, passing the given security handler
 * to the file's RebuildCommand. The path overloads open the input, create or overwrite the output,
 * and defer to the stream overloads. Overloads without a password pass null. The main overload
 * opens the input with the password, draws 16 random bytes, hands them to the handler, and
 * rebuilds with them. DecryptFile is the same path with a null handler.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Security;
using System;
using System.IO;
using System.Security.Cryptography;
namespace GARSALIX.Components.PDF4NET.Utilities
{
	public class PDFEncryptor
	{
		/// <summary>
		/// The internal constructor blocks instances outside the assembly; every public member is
		/// static.
		/// </summary>
		internal PDFEncryptor()
		{
		}

		public static void EncryptFile(string inputFileName, string outputFileName, PDFSecurityHandler securityHandler, bool enableObjectCompression = false)
		{
			PDFEncryptor.EncryptFile(inputFileName, null, outputFileName, securityHandler, enableObjectCompression);
		}

		public static void EncryptFile(string inputFileName, string inputPassword, string outputFileName, PDFSecurityHandler securityHandler, bool enableObjectCompression = false)
		{
			using (FileStream fileStream = File.OpenRead(inputFileName))
			{
				using (FileStream fileStream2 = File.Create(outputFileName))
				{
					PDFEncryptor.EncryptFile(fileStream, inputPassword, fileStream2, securityHandler, enableObjectCompression);
					// Flushes before the using blocks dispose both streams.
					fileStream2.Flush();
				}
			}
		}

		public static void EncryptFile(Stream input, Stream output, PDFSecurityHandler securityHandler, bool enableObjectCompression = false)
		{
			PDFEncryptor.EncryptFile(input, null, output, securityHandler, enableObjectCompression);
		}

		public static void EncryptFile(Stream input, string inputPassword, Stream output, PDFSecurityHandler securityHandler, bool enableObjectCompression = false)
		{
			PDFFile pDFFile = new PDFFile(input, inputPassword, null);
			PDFCosObject pagesObject = pDFFile.DetachQueue[PDFNames.Pages];
			// The file's SplitWindow supplies a Random whose Next() value becomes the last
			// argument to RebuildCommand.
			Random random = pDFFile.SplitWindow();
			// Sixteen cryptographically random bytes go both to the handler's RemoveWindow and to
			// RebuildCommand, so both use the same bytes.
			byte[] array = new byte[16];
			using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create())
			{
				randomNumberGenerator.GetBytes(array);
			}
			if (securityHandler != null)
			{
				securityHandler.RemoveWindow = array;
				// AllocateStore runs after RemoveWindow is set and before the rebuild.
				securityHandler.AllocateStore();
			}
			pDFFile.RebuildCommand(output, array, securityHandler, enableObjectCompression, random.Next());
		}

		public static void DecryptFile(string inputFileName, string inputPassword, string outputFileName, bool enableObjectCompression = false)
		{
			using (FileStream fileStream = File.OpenRead(inputFileName))
			{
				using (FileStream fileStream2 = File.Create(outputFileName))
				{
					PDFEncryptor.DecryptFile(fileStream, inputPassword, fileStream2, enableObjectCompression);
					fileStream2.Flush();
				}
			}
		}

		public static void DecryptFile(Stream input, string inputPassword, Stream output, bool enableObjectCompression = false)
		{
			// With a null handler, RemoveWindow and AllocateStore are skipped, but random bytes
			// are still generated and passed to RebuildCommand.
			PDFEncryptor.EncryptFile(input, inputPassword, output, null, enableObjectCompression);
		}
	}
}
