/*
 * Holds an encrypted-trailer position and stream, a PDFSecurityHandler, a suppress-check flag, a
 * PDFStandardFormatter, and key positions stored globally and per page. The trailer values and the
 * flag are fixed by the constructor. The formatter, handler and key positions can be set later,
 * and UpdateMergeTimes grows the per-page array.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Standards;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ConfigSite
	{
		private PDFStandardFormatter _formatter;
		private int _encTrailerPosition;
		private Stream _encTrailerStream;
		private PDFSecurityHandler _secHandler;
		private long[] _encKeyInArrayOfPageData;
		private long _encKeyInGlobalFile;
		private bool _suppressCheckDecrypt;

		internal ConfigSite(int encTrailerPosition, Stream encTrailerStream, PDFSecurityHandler secHandler, bool suppressCheckDecrypt)
		{
			_encTrailerPosition = encTrailerPosition;
			_encTrailerStream = encTrailerStream;
			_suppressCheckDecrypt = suppressCheckDecrypt;
			_secHandler = secHandler;
		}

		internal PDFStandardFormatter Formatter
		{
			get{ return _formatter;}
			set{ _formatter = value;}
		}
		
		internal int EncTrailerPosition
		{
			get{ return _encTrailerPosition;}
		}

		internal Stream EncTrailerStream
		{
			get{ return _encTrailerStream;}
		}

		internal PDFSecurityHandler SecHandler
		{
			get{ return _secHandler;}
			set{ _secHandler = value;}
		}

		internal long[] EncKeyInArrayOfPageData
		{
			get{ return _encKeyInArrayOfPageData;}
			set{ _encKeyInArrayOfPageData = value;}
		}

		internal long EncKeyInGlobalFile
		{
			get{ return _encKeyInGlobalFile;}
			set{ _encKeyInGlobalFile = value;}
		}

		internal bool SuppressCheckDecrypt
		{
			get{ return _suppressCheckDecrypt;}
		}

		/// <summary>
		/// Resizes the per-page array to n+1 entries so index n is valid, keeping earlier values.
		/// On a null array, Array.Resize creates a new one. The cast to int truncates n.
		/// </summary>
		internal void UpdateMergeTimes(long n)
		{
			Array.Resize(ref _encKeyInArrayOfPageData, (int)n+1);				
		}
	}
}
