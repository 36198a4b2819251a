/*
 * Rewrites a document from an input to an output, either by path or by stream, with or without a
 * CipherBase. The path overloads open the files and pass the streams on, and every overload ends
 * in the five-argument stream method. That method loads the input into a DatabaseQueue, makes a
 * fresh random byte array, and hands it to JoinEmulator along with the cipher and a random seed to
 * write the output.
 */
using GARSALIX.Applications.PDFXplorer;
using System;
using System.IO;
using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer;

public class NetworkSet
{
	internal NetworkSet()
	{
	}

	public static void ExtractControl(string keywordsID, string windowAvailable, CipherBase firstCategory, bool lastHandler = false)
	{
		ExtractControl(keywordsID, null, windowAvailable, firstCategory, lastHandler);
	}

	/// <summary>
	/// The input is opened before the output file is created, so a missing input throws before
	/// File.Create makes or truncates the output.
	/// </summary>
	public static void ExtractControl(string keywordsID, string windowAvailable, string firstCategory, CipherBase lastHandler, bool previousLock = false)
	{
		using System.IO.FileStream fileStream = System.IO.File.OpenRead(keywordsID);
		using System.IO.FileStream fileStream2 = System.IO.File.Create(firstCategory);
		ExtractControl(fileStream, windowAvailable, fileStream2, lastHandler, previousLock);
		// The output is flushed here, and both streams are disposed when the method returns.
		fileStream2.Flush();
	}

	public static void ExtractControl(Stream keywordsID, Stream windowAvailable, CipherBase firstCategory, bool lastHandler = false)
	{
		ExtractControl(keywordsID, null, windowAvailable, firstCategory, lastHandler);
	}

	public static void ExtractControl(Stream keywordsID, string windowAvailable, Stream firstCategory, CipherBase lastHandler, bool previousLock = false)
	{
		DatabaseQueue databaseQueue = new DatabaseQueue(keywordsID, windowAvailable, (PartitionDictionary)null);
		PdfDictionary connectionList = databaseQueue.DisconnectBitmap[AspectSettings.versionInstance] as PdfDictionary;
		Random random = databaseQueue.OpenStream();
		// The length comes from QueueHelper, and the bytes come from the system cryptographic
		// generator, not from the Random returned by OpenStream.
		byte[] array = new byte[QueueHelper.SearchFile(60749)];
		using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create())
		{
			randomNumberGenerator.GetBytes(array);
		}
		if (lastHandler != null)
		{
			// The cipher receives the same bytes before CopyProcess runs. When no cipher is given,
			// this step is skipped and null is passed on.
			lastHandler.ReplaceFunction = array;
			lastHandler.CopyProcess();
		}
		// The one random array fills both byte-array arguments, and the seed comes from the Random
		// obtained above.
		databaseQueue.JoinEmulator(firstCategory, array, array, lastHandler, previousLock, random.Next());
	}

	public static void SearchFile(string keywordsID, string windowAvailable, string firstCategory, bool lastHandler = false)
	{
		using System.IO.FileStream fileStream = System.IO.File.OpenRead(keywordsID);
		using System.IO.FileStream fileStream2 = System.IO.File.Create(firstCategory);
		SearchFile(fileStream, windowAvailable, fileStream2, lastHandler);
		fileStream2.Flush();
	}

	/// <summary>
	/// Takes the same path as the cipher overloads, with the cipher set to null.
	/// </summary>
	public static void SearchFile(Stream keywordsID, string windowAvailable, Stream firstCategory, bool lastHandler = false)
	{
		ExtractControl(keywordsID, windowAvailable, firstCategory, null, lastHandler);
	}
}
