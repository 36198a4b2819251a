/*
 * Holds the state that DriveContext reads as its context during text extraction: a working
 * dictionary (ChangeMemory), caches of AssistantList and PDFFontMetrics keyed by font dictionary,
 * an encoding collection, and extraction options. The constructor creates only the two caches; the
 * encoding collection and options stay null until assigned.
 */
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	#region 对象类

	internal class ImageDesigner
	{
		private PDFCosDictionary _cosDictionary;
		/// <summary>
		/// Per-font caches; the dictionaries are exposed through the getters, so callers add and
		/// look up entries directly.
		/// </summary>
		private Dictionary<PDFCosDictionary, AssistantList> _fontInfoMap;
		private Dictionary<PDFCosDictionary, PDFFontMetrics> _fontMetricsMap;
		private PDFEncodingCollection _encodings;
		private PDFTextExtractionOptions _extractor;

		#region 构造函数
		internal ImageDesigner(PDFCosDictionary fontDictionary)
		{
			_cosDictionary = fontDictionary;
			_fontInfoMap = new Dictionary<PDFCosDictionary, AssistantList>();
			_fontMetricsMap = new Dictionary<PDFCosDictionary, PDFFontMetrics>();
		}
		#endregion

		internal PDFCosDictionary ChangeMemory
		{
			get { return this._cosDictionary; }
			set { this._cosDictionary = value; }
		}
		internal Dictionary<PDFCosDictionary, AssistantList> UnregisterDisk
		{
			get { return this._fontInfoMap; }
		}
		internal Dictionary<PDFCosDictionary, PDFFontMetrics> CleanProject
		{
			get { return this._fontMetricsMap; }
		}
		internal PDFEncodingCollection FindTreeNode
		{
			get { return this._encodings; }
			set { this._encodings = value; }
		}
		internal PDFTextExtractionOptions IncreaseDirectory
		{
			get { return this._extractor; }
			set { this._extractor = value; }
		}
	}

	#endregion
}
