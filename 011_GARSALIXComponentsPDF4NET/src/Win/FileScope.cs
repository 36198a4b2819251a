/*
 * Builds a PDF image stream from one TIFF image's directory entries, which are held in a
 * dictionary keyed by PaneDictionary and read through the WindowInvoker's stream. The callers
 * first run the loaders: ConnectDomain for the palette, FindCommand for the per-sample bit depths,
 * CleanStream for the extra-sample values and OpenTemplate for the block offsets and lengths. Then
 * EditMenuItem asks CleanAddin to build the stream's dictionary and decides the ColorSpace. In
 * memory mode (the constructor flag false), the block bytes are decoded, split from alpha and
 * recompressed at once. Otherwise a ToolboxQueue is returned, and GenerateVector and SaveClient
 * write the image and its soft mask when that queue raises its event.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Keeps its state in fields: each loader fills one, and EditMenuItem, CleanAddin and the write
	/// callbacks read them later. Because of this the order of calls matters.
	/// </summary>
	internal class FileScope
	{
		/// <summary>
		/// When true, the image and mask data are written later through ToolboxQueue callbacks;
		/// when false, the data is built in memory in CleanAddin.
		/// </summary>
		private bool reasonLength;
		/// <summary>
		/// StreamSite compression kind taken from the namesAvailable entry; it selects the branch
		/// used in CleanAddin, GenerateVector and SaveClient.
		/// </summary>
		private StreamSite lineDisposed;
		/// <summary>
		/// BuilderSettings colour kind taken from the activeVariable entry; it selects the
		/// ColorSpace and the component count.
		/// </summary>
		private BuilderSettings variableDisposed;
		/// <summary>
		/// Predictor value, 1 unless the filterHandle entry exists; the value 2 turns on the
		/// byte-difference undo in the filterMap branches.
		/// </summary>
		private int queryAvailable;
		private WindowInvoker filterMap;
		private Dictionary<PaneDictionary, XmlFileEditor> namesAvailable;
		/// <summary>
		/// Block start offsets filled by TestCommand; null means no usable blocks, and every
		/// consumer checks this before it uses nodeMap.
		/// </summary>
		private uint[] activeVariable;
		/// <summary>
		/// Block byte lengths matching activeVariable one for one; TestCommand nulls
		/// activeVariable, not this array, when the counts differ.
		/// </summary>
		private uint[] nodeMap;
		private List<byte[]> idAvailable;
		private List<byte[]> generatorList;
		/// <summary>
		/// Palette bytes stored as R,G,B triples, built by ConnectDomain and read back through
		/// SortMethod.
		/// </summary>
		private byte[] userDataCount;
		/// <summary>
		/// Bits per sample, one value per sample; its Length is the samples-per-pixel count, and
		/// element 0 gives BitsPerComponent.
		/// </summary>
		private uint[] previousQuery;
		/// <summary>
		/// Extra-sample values; any non-null value makes the code treat the last sample of each
		/// pixel as alpha.
		/// </summary>
		private uint[] namesInstance;
		/// <summary>
		/// Set by BatchBuildNetwork when any alpha byte is not 255; CleanAddin resets it and later
		/// reads it to decide whether a soft mask is worth keeping.
		/// </summary>
		private bool alphaTransparent;
		/// <summary>
		/// The reader's stream must stay open and seekable for the life of this object, because the
		/// loaders and the deferred callbacks all seek within it.
		/// </summary>
		internal FileScope(WindowInvoker reasonLength, bool lineDisposed)
		{
			filterMap = reasonLength;
			this.reasonLength = lineDisposed;
			namesAvailable = new Dictionary<PaneDictionary, XmlFileEditor>();
			idAvailable = new List<byte[]>();
			generatorList = new List<byte[]>();
		}

		/// <summary>
		/// Exposes the live dictionary; callers fill it with the directory entries before any
		/// loader runs.
		/// </summary>
		internal Dictionary<PaneDictionary, XmlFileEditor> OpenDirectory
		{
			get { return namesAvailable; }
		}

		/// <summary>
		/// Block bytes read by HideAssistant, in block order; CleanAddin uses them in memory mode.
		/// </summary>
		internal List<byte[]> ChangeForm
		{
			get { return idAvailable; }
		}

		/// <summary>
		/// Block bytes read by FormatConfig; nothing else in this class reads them.
		/// </summary>
		internal List<byte[]> DisconnectNode
		{
			get { return generatorList; }
		}

		internal byte[] SortMethod
		{
			get { return userDataCount; }
			set { userDataCount = value; }
		}

		internal uint[] GenerateDatabase
		{
			get { return previousQuery; }
			set { previousQuery = value; }
		}

		internal uint[] SortAssistant
		{
			get { return namesInstance; }
			set { namesInstance = value; }
		}

		/// <summary>
		/// Used as the image Width and as the pixel count per line; it is -1 when the entry is
		/// missing.
		/// </summary>
		internal int FreeTextFile
		{
			get
			{
				int value = -1;
				if (namesAvailable.ContainsKey(PaneDictionary.variableDisposed))
				{
					value = (int)namesAvailable[PaneDictionary.variableDisposed].TestTreeNode;
				}

				return value;
			}
		}

		/// <summary>
		/// Used as the image Height; it is -1 when the entry is missing.
		/// </summary>
		internal int UnregisterNetwork
		{
			get
			{
				int value = -1;
				if (namesAvailable.ContainsKey(PaneDictionary.queryAvailable))
				{
					value = (int)namesAvailable[PaneDictionary.queryAvailable].TestTreeNode;
				}

				return value;
			}
		}

		/// <summary>
		/// The (int) cast drops any fractional part before widening back to double, so a stored
		/// 72.6 yields 72.0; the value is 0.0 when the entry is missing.
		/// </summary>
		internal double CloneLine
		{
			get
			{
				double value = 0.0;
				if (namesAvailable.ContainsKey(PaneDictionary.colorID))
				{
					value = (int)namesAvailable[PaneDictionary.colorID].ReduceDatabase;
				}

				return value;
			}
		}

		/// <summary>
		/// Truncates the same way as CloneLine, but reads the filterCollection entry.
		/// </summary>
		internal double ListDirectory
		{
			get
			{
				double value = 0.0;
				if (namesAvailable.ContainsKey(PaneDictionary.filterCollection))
				{
					value = (int)namesAvailable[PaneDictionary.filterCollection].ReduceDatabase;
				}

				return value;
			}
		}

		internal int OrderDeployment
		{
			get
			{
				int value = -1;
				if (namesAvailable.ContainsKey(PaneDictionary.previousFilter))
				{
					value = (int)namesAvailable[PaneDictionary.previousFilter].TestTreeNode;
				}

				return value;
			}
		}

		internal int SaveOutline
		{
			get
			{
				int value = -1;
				if (namesAvailable.ContainsKey(PaneDictionary.variable))
				{
					value = (int)namesAvailable[PaneDictionary.variable].TestTreeNode;
				}

				return value;
			}
		}

		/// <summary>
		/// Reads the addressInitialized/urlMap pair when both exist. Only when that pair is
		/// incomplete does it fall back to the lastGenerator/firstWindow pair and read those blocks
		/// into idAvailable.
		/// </summary>
		internal void OpenTemplate()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.addressInitialized))
			{
				if (namesAvailable.ContainsKey(PaneDictionary.urlMap))
				{
					FormatConfig();
					return;
				}
			}

			if (namesAvailable.ContainsKey(PaneDictionary.lastGenerator))
			{
				if (namesAvailable.ContainsKey(PaneDictionary.firstWindow))
				{
					HideAssistant();
				}
			}
		}

		/// <summary>
		/// Collects every block that the offset and length entries describe, then appends each
		/// block's bytes to generatorList. It stops quietly at the first bad block and keeps the
		/// blocks read before it; a second call appends duplicates.
		/// </summary>
		internal void FormatConfig()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.addressInitialized))
			{
				if (namesAvailable.ContainsKey(PaneDictionary.urlMap))
				{
					XmlFileEditor fe = namesAvailable[PaneDictionary.addressInitialized];
					XmlFileEditor fb = namesAvailable[PaneDictionary.urlMap];
					// A count larger than the stream's byte length cannot be genuine, so it is
					// rejected before allocating an array of that size.
					if (fe.SearchPage > filterMap.TestTreeNode.Length || fb.SearchPage > filterMap.TestTreeNode.Length)
					{
						return;
					}

					uint[] offsets = new uint[fe.SearchPage];
					UInt32 i = 0;
					// With a single value, the entry holds that value inline, so no seek is
					// needed.
					if (offsets.Length == 1)
					{
						offsets[0] = fe.TestTreeNode;
					}
					else
					{
						// 读指针位置。
						filterMap.TestTreeNode.Seek((long) fe.TestTreeNode, SeekOrigin.Begin);
						for (i = 0; i < offsets.Length; i++)
						{
							// The entry's EnablePartition value chooses which reader method
							// decodes each stored number.
							if (fe.EnablePartition == MemorySerializer.variableDisposed)
							{
								offsets[i] = filterMap.RebuildSymbol();
							}
							else
							{
								offsets[i] = filterMap.ExtractDevice();
							}
						}
					}

					uint[] bytelengths = new uint[fb.SearchPage];
					if (bytelengths.Length == 1)
					{
						bytelengths[0] = fb.TestTreeNode;
					}
					else
					{
						// 读指针位置。
						filterMap.TestTreeNode.Seek((long) fb.TestTreeNode, SeekOrigin.Begin);
						for (int c = 0; c < bytelengths.Length; c++)
						{
							if (fb.EnablePartition == MemorySerializer.variableDisposed)
							{
								bytelengths[c] = filterMap.RebuildSymbol();
							}
							else
							{
								bytelengths[c] = filterMap.ExtractDevice();
							}
						}
					}

					// Offsets and lengths must pair one to one; on a mismatch nothing is read.
					if (bytelengths.Length != offsets.Length)
					{
						return;
					}

					for (int iCount = 0; iCount < offsets.Length; iCount++)
					{
						// The bounds are checked first so that a corrupt length cannot allocate a
						// huge buffer or read past the end of the stream.
						if (!IsBlockInStream(offsets[iCount], bytelengths[iCount]))
						{
							return;
						}

						byte[] dataBuf = new byte[(int) bytelengths[iCount]];
						filterMap.TestTreeNode.Seek(offsets[iCount], SeekOrigin.Begin);

						// A short read means the file is truncated; the method stops here and
						// keeps the blocks gathered so far.
						if (filterMap.TestTreeNode.Read(dataBuf, 0, dataBuf.Length) != dataBuf.Length)
						{
							return;
						}

						generatorList.Add(dataBuf);
					}
				}
			}
		}

		/// <summary>
		/// Fills activeVariable and nodeMap from the lastGenerator and firstWindow entries. Both
		/// the in-memory path and the deferred callbacks depend on it. Any failure leaves
		/// activeVariable null.
		/// </summary>
		private void TestCommand()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.lastGenerator))
			{
				if (namesAvailable.ContainsKey(PaneDictionary.firstWindow))
				{
					XmlFileEditor fe = namesAvailable[PaneDictionary.lastGenerator];
					// The counts are checked against the stream length, as in FormatConfig, before
					// allocating arrays.
					if (fe.SearchPage > filterMap.TestTreeNode.Length ||
						namesAvailable[PaneDictionary.firstWindow].SearchPage > filterMap.TestTreeNode.Length)
					{
						activeVariable = null;
						return;
					}

					activeVariable = new uint[fe.SearchPage];
					int i;

					// A single offset is stored inline in the entry, just like a single length.
					if (activeVariable.Length == 1)
					{
						activeVariable[0] = fe.TestTreeNode;
					}
					else
					{
						// 读指针位置。
						filterMap.TestTreeNode.Seek((long) fe.TestTreeNode, SeekOrigin.Begin);
						for (i = 0; i < activeVariable.Length; i++)
						{
							if (fe.EnablePartition == MemorySerializer.variableDisposed)
							{
								activeVariable[i] = filterMap.RebuildSymbol();
							}
							else
							{
								activeVariable[i] = filterMap.ExtractDevice();
							}
						}
					}

					XmlFileEditor fb = namesAvailable[PaneDictionary.firstWindow];
					nodeMap = new uint[fb.SearchPage];
					if (nodeMap.Length == 1)
					{
						nodeMap[0] = fb.TestTreeNode;
					}
					else
					{
						// 读指针位置。
						long c = filterMap.TestTreeNode.Seek((long) fb.TestTreeNode, SeekOrigin.Begin);

						for (i = 0; i < nodeMap.Length; i++)
						{
							if (fb.EnablePartition == MemorySerializer.variableDisposed)
							{
								nodeMap[i] = filterMap.RebuildSymbol();
							}
							else
							{
								nodeMap[i] = filterMap.ExtractDevice();
							}
						}
					}

					// Nulling only activeVariable is enough, because every consumer tests it
					// before it indexes nodeMap.
					if (nodeMap.Length != activeVariable.Length)
					{
						activeVariable = null;
					}
				}
			}
		}

		/// <summary>
		/// Reads the image blocks into idAvailable in order. The first out-of-range or short block
		/// stops the loop, so idAvailable may hold fewer blocks than exist.
		/// </summary>
		private void HideAssistant()
		{
			TestCommand();
			if (activeVariable != null)
			{
				for (int iCount = 0; iCount < activeVariable.Length; iCount++)
				{
					// The arrays are the same length here, because TestCommand nulls
					// activeVariable otherwise.
					if (!IsBlockInStream(activeVariable[iCount], nodeMap[iCount]))
					{
						return;
					}

					byte[] dataBuf = new byte[(int) nodeMap[iCount]];
					filterMap.TestTreeNode.Seek(activeVariable[iCount], SeekOrigin.Begin);

					if (filterMap.TestTreeNode.Read(dataBuf, 0, dataBuf.Length) != dataBuf.Length)
					{
						return;
					}

					idAvailable.Add(dataBuf);
				}
			}
		}

		/// <summary>
		/// Tests whether the whole range [offset, offset+length) lies in the stream and whether its
		/// length fits a byte array.
		/// </summary>
		private bool IsBlockInStream(uint offset, uint length)
		{
			long size = filterMap.TestTreeNode.Length;
			// Comparing length with size - offset avoids computing offset + length. For size 1000,
			// offset 900 and length 200: 200 > 100, so the result is false.
			return offset <= size && length <= size - offset && length <= int.MaxValue;
		}

		/// <summary>
		/// Turns 16-bit palette entries into 8-bit RGB triples. The entries are stored as three
		/// planes: all first components, then all second, then all third.
		/// </summary>
		internal void ConnectDomain()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.currentTimer))
			{
				XmlFileEditor fe = namesAvailable[PaneDictionary.currentTimer];
				userDataCount = new byte[fe.SearchPage];
				// Only whole triples are filled; if SearchPage is not a multiple of 3, the
				// trailing bytes of userDataCount stay 0.
				int count = fe.SearchPage/3;
				long offset = filterMap.TestTreeNode.Seek((long) fe.TestTreeNode, SeekOrigin.Begin);
				byte[] writecache = new byte[2];
				for (int i = 0; i < count; i++)
				{
					filterMap.TestTreeNode.Read(writecache, 0, writecache.Length);
					// Each value is a big-endian 16-bit number: bytes 0x12 0x34 give 4660.
					int pv = 256*writecache[0] + writecache[1];
					// Values above 255 are scaled and rounded, so 65535 becomes 255 and 32768
					// becomes 128 (127.5 + 0.5). Values of 255 or less are kept unchanged.
					userDataCount[3*i] = pv > 255 ? (byte) (255*pv/65535.0 + 0.5) : (byte) pv;
				}

				// The second plane fills offset 1 of each triple.
				for (int i = 0; i < count; i++)
				{
					filterMap.TestTreeNode.Read(writecache, 0, writecache.Length);
					int pv = 256*writecache[0] + writecache[1];
					userDataCount[3*i + 1] = pv > 255 ? (byte) (255*pv/65535.0 + 0.5) : (byte) pv;
				}

				// The third plane fills offset 2 of each triple.
				for (int i = 0; i < count; i++)
				{
					int read = filterMap.TestTreeNode.Read(writecache, 0, writecache.Length);
					int pv = 256*writecache[0] + writecache[1];
					userDataCount[3*i + 2] = pv > 255 ? (byte) (255*pv/65535.0 + 0.5) : (byte) pv;
				}
			}
		}

		/// <summary>
		/// Loads the bits-per-sample values into previousQuery. Leaving previousQuery null makes
		/// CleanAddin fall back to 1 bit only for two of the CCITT kinds, and throw for the others.
		/// </summary>
		internal void FindCommand()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.filterMap))
			{
				XmlFileEditor fc = namesAvailable[PaneDictionary.filterMap];

				//单区块
				if (fc.SearchPage == 1)
				{
					// With one sample the value is stored inline in the entry.
					previousQuery = new uint[1];
					previousQuery[0] = fc.TestTreeNode;
					return;
				}

				// 读指针位置。
				long offset = filterMap.TestTreeNode.Seek((long) fc.TestTreeNode, SeekOrigin.Begin);
				previousQuery = new uint[fc.SearchPage];
				int i = 0;
				while (i < fc.SearchPage)
				{
					// Here MemorySerializer.lineDisposed selects ExtractDevice. In FormatConfig
					// and TestCommand, MemorySerializer.variableDisposed selects RebuildSymbol
					// instead.
					if (fc.EnablePartition == MemorySerializer.lineDisposed)
					{
						previousQuery[i] = filterMap.ExtractDevice();
					}
					else
					{
						previousQuery[i] = filterMap.RebuildSymbol();
					}

					i++;
				}
			}
		}

		/// <summary>
		/// Loads the extra-sample values into namesInstance. Making it non-null switches on alpha
		/// splitting everywhere else in this class.
		/// </summary>
		internal void CleanStream()
		{
			if (namesAvailable.ContainsKey(PaneDictionary.categoryToken))
			{
				XmlFileEditor fc = namesAvailable[PaneDictionary.categoryToken];
				//单区块

				if (fc.SearchPage == 1)
				{
					// With one value it is stored inline, as in FindCommand.
					namesInstance = new uint[1];
					namesInstance[0] = fc.TestTreeNode;
					return;
				}

				// 读指针位置。
				long offset = filterMap.TestTreeNode.Seek((long) fc.TestTreeNode, SeekOrigin.Begin);
				namesInstance = new uint[fc.SearchPage];
				int i = 0;
				while (i < fc.SearchPage)
				{
					// Uses the same reader selection as FindCommand.
					if (fc.EnablePartition == MemorySerializer.lineDisposed)
					{
						namesInstance[i] = filterMap.ExtractDevice();
					}
					else
					{
						namesInstance[i] = filterMap.RebuildSymbol();
					}

					i++;
				}
			}
		}

		/// <summary>
		/// Needs the colour-kind entry and throws TiffDecodeException without it. The loaders must
		/// have run first, because CleanAddin reads previousQuery, namesInstance and, in memory
		/// mode, idAvailable.
		/// </summary>
		internal PDFCosStream EditMenuItem(bool reasonLength)
		{
			XmlFileEditor widthEntry = null;
			variableDisposed = BuilderSettings.reasonLength;
			if (!namesAvailable.ContainsKey(PaneDictionary.activeVariable))
			{
				throw new TiffDecodeException(BookmarkSet.UnregisterPartition(26475));
			}

			widthEntry = namesAvailable[PaneDictionary.activeVariable];
			// The colour kind is stored as the entry's numeric value and cast to the enum. It is
			// kept in a field because GenerateVector reads it later.
			variableDisposed = (BuilderSettings) (int) widthEntry.TestTreeNode;
			lineDisposed = StreamSite.reasonLength;
			if (namesAvailable.ContainsKey(PaneDictionary.namesAvailable))
			{
				XmlFileEditor filterEntry = namesAvailable[PaneDictionary.namesAvailable];
				lineDisposed = (StreamSite) (int) filterEntry.TestTreeNode;
			}

			// When no predictor entry exists, the default of 1 means no predictor.
			queryAvailable = 1;
			if (namesAvailable.ContainsKey(PaneDictionary.filterHandle))
			{
				XmlFileEditor predictEntry = namesAvailable[PaneDictionary.filterHandle];
				queryAvailable = (int) predictEntry.TestTreeNode;
			}

			// The flag parameter goes through unchanged as CleanAddin's final bool, which only
			// ToolboxQueue constructors use.
			PDFCosStream imgStm = CleanAddin(lineDisposed, queryAvailable, variableDisposed, reasonLength);

			// Colour kinds other than the five listed get no ColorSpace entry.
			switch (variableDisposed)
			{
				case BuilderSettings.reasonLength:
				case BuilderSettings.lineDisposed:
					imgStm[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					break;
				case BuilderSettings.variableDisposed:
					imgStm[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
					break;
				case BuilderSettings.queryAvailable:
					// Without palette data a palette image is labelled DeviceGray.
					if (userDataCount != null)
					{
						PDFCosStream id = new PDFCosStream();
						id[PDFNames.Filter] = PDFNames.FlateDecode;
						id.InternalStream = AspectLayout.SearchPage(new MemoryStream(userDataCount));
						PDFCosArray iccBase = new PDFCosArray();
						iccBase.Add(PDFNames.Indexed);
						iccBase.Add(PDFNames.DeviceRGB);
						// The highest index is the entry count minus one: 768 palette bytes give
						// 256 entries and the value 255.
						iccBase.Add(new PDFCosNumber(userDataCount.Length/3 - 1));
						iccBase.Add(id);
						imgStm[PDFNames.ColorSpace] = iccBase;
					}
					else
					{
						imgStm[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					}

					break;
				case BuilderSettings.namesAvailable:
					imgStm[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
					break;
			}

			return imgStm;
		}

		/// <summary>
		/// Fills the image dictionary and, in memory mode, the data, for the given compression
		/// kind, predictor, colour kind and ToolboxQueue flag. The parameter names differ from the
		/// field names: reasonLength here is a StreamSite, and this.reasonLength is the
		/// deferred-mode flag.
		/// </summary>
		private PDFCosStream CleanAddin(StreamSite reasonLength, int lineDisposed, BuilderSettings variableDisposed,
			bool queryAvailable)
		{
			PDFCosStream imgStm = null;
			if (!this.reasonLength)
			{
				imgStm = new PDFCosStream();
			}
			else
			{
				// In deferred mode no data is produced now. GenerateVector runs when the queue
				// raises its generatorList event.
				ToolboxQueue tempStm = new ToolboxQueue(filterMap.TestTreeNode, queryAvailable && namesInstance == null);
				// 流应用对象到磁盘
				tempStm.generatorList += GenerateVector;
				imgStm = tempStm;
			}

			imgStm[PDFNames.Subtype] = PDFNames.Image;
			imgStm[PDFNames.Width] = new PDFCosNumber(FreeTextFile);
			imgStm[PDFNames.Height] = new PDFCosNumber(UnregisterNetwork);
			// Without bit-depth data, only StreamSite.variableDisposed and
			// StreamSite.queryAvailable can continue, with 1 bit per component.
			if (previousQuery != null)
			{
				imgStm[PDFNames.BitsPerComponent] = new PDFCosNumber(previousQuery[0]);
			}
			else
			{
				if (reasonLength == StreamSite.variableDisposed ||
					reasonLength == StreamSite.queryAvailable)
				{
					imgStm[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
				}
				else
				{
					throw new TiffDecodeException(BookmarkSet.UnregisterPartition(26554));
				}
			}

			PDFBlockStream alphaData = null;
			// alphaData collects one byte per pixel while BatchBuildNetwork splits the blocks.
			if (namesInstance != null)
			{
				alphaData = new PDFBlockStream();
				alphaTransparent = false;
			}

			PDFBlockStream combinedData = new PDFBlockStream();
			switch (reasonLength)
			{
				// The blocks are used as they are: concatenated directly, or with their alpha
				// bytes split out first, then passed through AspectLayout.SearchPage and labelled
				// FlateDecode.
				case StreamSite.reasonLength:
					if (!this.reasonLength)
					{
						if (namesInstance != null)
						{
							for (int i = 0; i < idAvailable.Count; i++)
							{
								BatchBuildNetwork(new MemoryStream(idAvailable[i]), variableDisposed, alphaData)
									.WriteTo(combinedData);
							}
						}
						else
						{
							for (int i = 0; i < idAvailable.Count; i++)
							{
								combinedData.Write(idAvailable[i], 0, idAvailable[i].Length);
							}
						}

						combinedData.Position = 0;
						imgStm.InternalStream = AspectLayout.SearchPage(combinedData);
					}

					imgStm[PDFNames.Filter] = PDFNames.FlateDecode;
					break;
				// Each block is first passed through AspectLayout.ReduceDatabase, then alpha-split
				// if needed, then combined and passed through SearchPage again.
				case StreamSite.nodeMap:
				case StreamSite.idAvailable:
					if (!this.reasonLength)
					{
						for (int i = 0; i < idAvailable.Count; i++)
						{
							MemoryStream msImg = new MemoryStream(idAvailable[i]);
							PDFBlockStream mpImg = AspectLayout.ReduceDatabase(msImg);
							if (namesInstance != null)
							{
								mpImg = BatchBuildNetwork(mpImg, variableDisposed, alphaData);
							}

							mpImg.WriteTo(combinedData);
						}

						combinedData.Position = 0;
						imgStm.InternalStream = AspectLayout.SearchPage(combinedData);
					}

					imgStm[PDFNames.Filter] = PDFNames.FlateDecode;
					break;
				// Each block is decoded with PluginOptions. When the predictor is 2,
				// AspectLayout.ChangeEmulator processes it with a Predictor 2 dictionary whose
				// Colors value is the sample count and whose Columns value is the width.
				case StreamSite.filterMap:
					imgStm[PDFNames.Filter] = PDFNames.FlateDecode;
					if (!this.reasonLength)
					{
						PDFCosDictionary predictionDict = new PDFCosDictionary();
						// previousQuery must be non-null here, because this branch reads its
						// Length and element 0.
						predictionDict[PDFNames.Colors] = new PDFCosNumber(previousQuery.Length);
						predictionDict[PDFNames.BitsPerComponent] = new PDFCosNumber(previousQuery[0]);
						predictionDict[PDFNames.Columns] = imgStm[PDFNames.Width];
						predictionDict[PDFNames.Predictor] = new PDFCosNumber(2);
						PluginOptions encoder = new PluginOptions(null);
						for (int i = 0; i < idAvailable.Count; i++)
						{
							encoder.OpenDialog(null, false);
							PDFBlockStream encodeStream = encoder.NavigateFunction(new MemoryStream(idAvailable[i]));
							// lineDisposed is the int predictor parameter, not the field.
							if (lineDisposed == 2)
							{
								PDFBlockStream blockedStm = new PDFBlockStream();
								AspectLayout.ChangeEmulator(encodeStream, predictionDict, blockedStm);
								encodeStream = blockedStm;
							}

							if (namesInstance != null)
							{
								encodeStream = BatchBuildNetwork(encodeStream, variableDisposed, alphaData);
							}

							encodeStream.WriteTo(combinedData);
						}

						combinedData.Position = 0;
						// One-bit data is re-encoded as CCITT with K = -1 instead of passing
						// through SearchPage. The encoder receives the whole combined image at
						// once, so memory use grows with image size.
						if (previousQuery[0] == 1)
						{
							// 这种方式暂时需要大量的内存，暂时不支持流应用对象到磁盘，因为ccittencoder
							// 一次性完成编码
							CcittEncoder encoder2 = new CcittEncoder(FreeTextFile, UnregisterNetwork, combinedData,
								variableDisposed == BuilderSettings.reasonLength);
							imgStm.InternalStream = encoder2.Encode();
							PDFCosDictionary decodeParms = new PDFCosDictionary();
							decodeParms[PDFNames.Columns] = new PDFCosNumber(FreeTextFile);
							decodeParms[PDFNames.K] = new PDFCosNumber(-1); // value <0 Pure two-dimensional encoding
							decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
							imgStm[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
							imgStm[PDFNames.DecodeParms] = decodeParms;
						}
						else
						{
							imgStm.InternalStream = AspectLayout.SearchPage(combinedData);
						}
					}

					break;
				// The three CCITT kinds: the original K is 0 for variableDisposed, 1 for
				// lineDisposed and -1 for queryAvailable.
				case StreamSite.lineDisposed:
				case StreamSite.variableDisposed:
				case StreamSite.queryAvailable:
				{
					PDFCosDictionary decodeParms = new PDFCosDictionary();
					decodeParms[PDFNames.Columns] = new PDFCosNumber(FreeTextFile);
					decodeParms[PDFNames.K] = new PDFCosNumber(reasonLength == StreamSite.variableDisposed ? 0 : reasonLength == StreamSite.lineDisposed ? 1: -1);
					// BlackIs1 is true only for BuilderSettings.reasonLength.
					if (variableDisposed == BuilderSettings.reasonLength)
					{
						decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
					}
					else
					{
						decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
					}

					if (!this.reasonLength)
					{
						// These two kinds are decoded by EmulatorScope, using the lastUserData
						// value (default 0) and the userDataCount value (default 1). The remaining
						// kind is decoded block by block with IconResolver.
						if (reasonLength == StreamSite.queryAvailable || reasonLength == StreamSite.lineDisposed)
						{
							int irows = 0, ich = 1;
							if (namesAvailable.ContainsKey(PaneDictionary.lastUserData))
							{
								irows = (int) namesAvailable[PaneDictionary.lastUserData].TestTreeNode;
							}

							if (namesAvailable.ContainsKey(PaneDictionary.userDataCount))
							{
								ich = (int) namesAvailable[PaneDictionary.userDataCount].TestTreeNode;
							}
							EmulatorScope encoder = new EmulatorScope(reasonLength, FreeTextFile,
								UnregisterNetwork, irows, idAvailable, ich);
							combinedData = encoder.UncheckResource();
						}
						else
						{
							if (namesAvailable.ContainsKey(PaneDictionary.lastUserData))
							{
								decodeParms[PDFNames.Rows] =
									new PDFCosNumber((int) namesAvailable[PaneDictionary.lastUserData].TestTreeNode);
							}

							// The filter is reset with ResolvePane after each block, so each block
							// decodes on its own. Rows is removed afterwards, so it does not
							// remain in the output parameters.
							IconResolver filter = new IconResolver(decodeParms);
							for (int i = 0; i < idAvailable.Count; i++)
							{
								PDFBlockStream temp = new PDFBlockStream();
								filter.CloneAction(new PDFMemoryStream(idAvailable[i]), temp);
								temp.WriteTo(combinedData);
								filter.ResolvePane();
							}

							decodeParms[PDFNames.Rows] = null;
						}

						combinedData.Position = 0;
						// Every kind is re-encoded the same way, which is why K is forced to -1
						// below, even in deferred mode.
						CcittEncoder encoder2 = new CcittEncoder(FreeTextFile, UnregisterNetwork, combinedData, false);

						imgStm.InternalStream = encoder2.Encode();
					}

					imgStm[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
					decodeParms[PDFNames.K] = new PDFCosNumber(-1);
					imgStm[PDFNames.DecodeParms] = decodeParms;
				}
					break;
				// These kinds produce no data and no Filter entry.
				case StreamSite.namesAvailable:
				case StreamSite.activeVariable:
					break;
			}

			// An alpha plane where every byte is 255 is fully opaque, so it is emptied and no
			// SMask is added.
			if (alphaData != null && !alphaTransparent)
			{
				alphaData.SetLength(0);
			}

			// In deferred mode the alpha values are not known yet, so an SMask is always attached
			// when extra samples exist.
			if (alphaData != null && alphaData.Length > 0 || (this.reasonLength && namesInstance != null))
			{
				PDFCosStream sMask = null;
				// The mask's data is written later by SaveClient.
				if (this.reasonLength)
				{
					ToolboxQueue tempStm = new ToolboxQueue(filterMap.TestTreeNode, queryAvailable);
					// 流应用对象到磁盘
					tempStm.generatorList += SaveClient;
					sMask = tempStm;
				}
				else
				{
					sMask = new PDFCosStream();
				}

				sMask[PDFNames.Width] = new PDFCosNumber(FreeTextFile);
				sMask[PDFNames.Height] = new PDFCosNumber(UnregisterNetwork);
				// The mask is always 8-bit gray, one byte per pixel.
				sMask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
				sMask[PDFNames.Subtype] = PDFNames.Image;
				sMask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				sMask[PDFNames.Filter] = PDFNames.FlateDecode;
				if (!this.reasonLength)
				{
					sMask.InternalStream = AspectLayout.SearchPage(alphaData);
				}

				imgStm[PDFNames.SMask] = sMask;
			}

			return imgStm;
		}

		/// <summary>
		/// Splits 8-bit interleaved pixels, one line of FreeTextFile pixels at a time, into colour
		/// bytes (returned) and a last-sample alpha byte (written to the third argument). It
		/// assumes one byte per sample.
		/// </summary>
		private PDFBlockStream BatchBuildNetwork(Stream reasonLength, BuilderSettings lineDisposed, Stream variableDisposed)
		{
			PDFBlockStream combinedData = new PDFBlockStream();
			int minSize = 0, maxSize = 0;
			int rows = FreeTextFile;
			bool dataChecked = false;

			// Only these three colour kinds get non-zero buffers. For any other kind, both sizes
			// are 0, Read returns 0 and the result is empty.
			if (lineDisposed == BuilderSettings.variableDisposed || lineDisposed == BuilderSettings.reasonLength ||
				lineDisposed == BuilderSettings.lineDisposed)
			{
				minSize = previousQuery.Length*rows;
				maxSize = (previousQuery.Length - 1)*rows;
			}

			// For RGBA with width 2: previousQuery.Length is 4, so 8 bytes are read per line and 6
			// are kept.
			byte[] unInterleavedBuf = new byte[minSize];
			byte[] interleavedBuf = new byte[maxSize];

			// Each Read fills at most one line, and the loop always processes the full buffer.
			while (reasonLength.Read(unInterleavedBuf, 0, unInterleavedBuf.Length) > 0)
			{
				for (int i = 0; i < rows; i++)
				{
					// Copies the first Length-1 samples of pixel i: R G B A R G B A becomes R G B
					// R G B.
					Array.Copy(unInterleavedBuf, i*previousQuery.Length, interleavedBuf, (previousQuery.Length - 1)*i, previousQuery.Length - 1);
				}

				if (variableDisposed != null)
				{
					for (int i = 0; i < rows; i++)
					{
						// The last sample of each pixel goes to the alpha stream, and any value
						// other than 255 marks the image as transparent.
						variableDisposed.WriteByte(unInterleavedBuf[previousQuery.Length*i + previousQuery.Length - 1]);
						if (unInterleavedBuf[previousQuery.Length*i + previousQuery.Length - 1] != 255)
						{
							dataChecked = true;
						}
					}
				}

				combinedData.Write(interleavedBuf, 0, interleavedBuf.Length);
			}

			// The flag is only ever set here; CleanAddin clears it before the splitting starts.
			if (dataChecked)
			{
				alphaTransparent = true;
			}

			return combinedData;
		}

		/// <summary>
		/// Deferred writer for the image data: it rereads each block from the stream, changes it
		/// according to this.lineDisposed, and sends the output through the QueueToken encoder into
		/// the NodeEditor's JoinPartition/OpenDialog. The long argument is passed as an int to
		/// JoinPartition.TestCommand.
		/// </summary>
		private void GenerateVector(Stream reasonLength, NodeEditor lineDisposed, long variableDisposed)
		{
			// The offsets are recomputed from the directory entries, because the queue may call
			// back long after construction.
			TestCommand();
			if (activeVariable == null)
			{
				return;
			}

			// tmpBuf is the encoder's output area. After each NavigateFunction call, bytes 0 to
			// msImg.Position are passed on, and Position is reset to 0 before the next call.
			byte[] writeCache = new byte[1048576];
			byte[] fourBytes = new byte[1048576];
			byte[] tmpBuf = new byte[5242880]; // 5M的缓存
			MemoryStream msImg = new MemoryStream(tmpBuf);
			QueueToken escaseEncoder = new QueueToken(msImg, LineContext.reasonLength, NetworkConverter.idAvailable);
			int actualReadSize = 0;
			int fourByteSize = 0;
			// The switch uses the compression-kind field, not a parameter.
			switch (this.lineDisposed)
			{
				case StreamSite.reasonLength:
					// Every branch except the CCITT one follows the same order: TestCommand on
					// JoinPartition, one HideAssistant per chunk, a final encoder flush
					// (OpenDirectory, ChangeForm), and then ConnectDomain.
					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);
					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						// ImageStack limits reading to nodeMap[iCount] bytes, so each block is
						// read in chunks of up to 1 MB.
						while (actualReadSize > 0)
						{
							if (namesInstance != null)
							{
								fourByteSize = 0;
								// With extra samples, each 4-byte pixel keeps its first three
								// bytes, so alpha is left out of the colour data.
								for (int i = 0; i < actualReadSize; i += 4)
								{
									fourBytes[fourByteSize++] = writeCache[i];
									fourBytes[fourByteSize++] = writeCache[i + 1];
									fourBytes[fourByteSize++] = writeCache[i + 2];
								}

								msImg.Position = 0;
								escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}
							else
							{
								msImg.Position = 0;
								escaseEncoder.NavigateFunction(writeCache, 0, actualReadSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}


							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}
					}

					// Flushes whatever the encoder still holds after the last block.
					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// Each chunk is decompressed by a second QueueToken into an 8 MB PDFMemoryStream.
				// Its Buffer, up to Position, is then alpha-stripped and re-encoded.
				case StreamSite.nodeMap:
				case StreamSite.idAvailable:
					byte[] myFetchedBuf = null;
					long myFetchedSize = 0;
					PDFMemoryStream msFetchedImg = new PDFMemoryStream(8*1024*1024); // 8M的缓存
					// 解压
					QueueToken escaseDecoder = new QueueToken(msFetchedImg, LineContext.lineDisposed, NetworkConverter.idAvailable);

					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);

					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						while (actualReadSize > 0)
						{
							// 这里每次都只写前writeCache.Length的字节
							msFetchedImg.Position = 0;
							escaseDecoder.NavigateFunction(writeCache, 0, actualReadSize);

							// Only bytes up to Position are valid; the rest of Buffer holds output
							// from earlier chunks.
							myFetchedBuf = msFetchedImg.Buffer;
							myFetchedSize = msFetchedImg.Position;

							if (namesInstance != null)
							{
								fourByteSize = 0;
								// The bounds checks keep the last partial pixel of the decoded
								// output from reading past myFetchedSize.
								for (int i = 0; i < myFetchedSize; i += 4)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i];
									if (i + 1 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 1];
									}

									if (i + 2 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 2];
									}
								}

								msImg.Position = 0;
								escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}
							else
							{
								msImg.Position = 0;
								escaseEncoder.NavigateFunction(myFetchedBuf, 0, (int) myFetchedSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}

							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}

						// Flushing the decoder after each block brings out its remaining output,
						// which is handled just like a chunk.
						msFetchedImg.Position = 0;
						escaseDecoder.OpenDirectory();
						escaseDecoder.ChangeForm();
						myFetchedBuf = msFetchedImg.Buffer;
						myFetchedSize = msFetchedImg.Position;

						if (myFetchedSize > 0)
						{
							if (namesInstance != null)
							{
								fourByteSize = 0;
								for (int i = 0; i < myFetchedSize; i += 4)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i];
									if (i + 1 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 1];
									}

									if (i + 2 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 2];
									}
								}

								msImg.Position = 0;
								escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}
							else
							{
								msImg.Position = 0;
								escaseEncoder.NavigateFunction(myFetchedBuf, 0, (int) myFetchedSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}
						}
					}

					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// Decodes with PluginOptions and, when the predictor is 2, undoes horizontal
				// differencing before re-encoding.
				case StreamSite.filterMap:
					MemoryStream msFetchedCache = new MemoryStream(writeCache);
					PDFMemoryStream msFetchedImgStm = new PDFMemoryStream(8*1024*1024); // 8M的缓存
					PluginOptions myDecoder = new PluginOptions(null, true);
					int[] ouPrevious = new int[4];
					int componentIndex = 0;
					int tempI = 0;
					int Colors = 0;
					// The component count per pixel comes from the colour kind; kinds not listed
					// leave it at 0.
					switch (this.variableDisposed)
					{
						case BuilderSettings.reasonLength:
						case BuilderSettings.lineDisposed:
							Colors = 1;
							break;
						case BuilderSettings.variableDisposed:
							Colors = 3;
							break;
						case BuilderSettings.namesAvailable:
							Colors = 4;
							break;
					}

					// Alpha counts as one more component in the differencing.
					if (namesInstance != null)
					{
						Colors++;
					}

					int Columns = FreeTextFile;
					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);
					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						// The predictor history and the decoder state are reset per block, so each
						// block starts a fresh line.
						ouPrevious[0] = ouPrevious[1] = ouPrevious[2] = ouPrevious[3] = 0;
						componentIndex = 0;
						tempI = 0;
						// 前面的会清楚缓存
						myDecoder.OpenDialog(null, true);
						myDecoder.ToggleReference();
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						while (actualReadSize > 0)
						{
							// 这里每次都只写前writeCache.Length的字节
							msFetchedCache.Position = 0;
							// The decoder reads from msFetchedCache, which wraps writeCache, the
							// same buffer that sliced.Read just filled.
							msFetchedImgStm.Position = 0;
							myDecoder.JoinPartition();
							myDecoder.NavigateFunction(msFetchedCache, msFetchedImgStm);
							myFetchedBuf = msFetchedImgStm.Buffer;
							myFetchedSize = msFetchedImgStm.Position;
							// Each byte is added to the previous byte of the same component,
							// modulo 256. For Colors 3, the row 10,20,30,5,5,5 becomes
							// 10,20,30,15,25,35.
							if (queryAvailable == 2)
							{
								for (int i = 0; i < myFetchedSize; i ++)
								{
									tempI = i % Colors;
									myFetchedBuf[i] = (byte)((myFetchedBuf[i] + ouPrevious[tempI]) % 256);
									ouPrevious[tempI] = myFetchedBuf[i];
									componentIndex++;
									componentIndex %= (Columns * Colors);
									// At the end of each row (Columns*Colors bytes) the history is
									// cleared, because differencing restarts on every line.
									if (componentIndex == 0)
									{
										ouPrevious[0] = ouPrevious[1] = ouPrevious[2]=ouPrevious[3] = 0;
										componentIndex = 0;
										tempI = 0;
									}


								}
							}
							// After the prediction is undone, the alpha byte of each 4-byte pixel
							// is dropped, as in the other branches.
							if (namesInstance != null)
							{
								fourByteSize = 0;
								for (int i = 0; i < myFetchedSize; i += 4)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i];
									if (i + 1 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 1];
									}

									if (i + 2 < myFetchedSize)
									{
										fourBytes[fourByteSize++] = myFetchedBuf[i + 2];
									}
								}

								msImg.Position = 0;
								escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}
							else
							{
								msImg.Position = 0;
								escaseEncoder.NavigateFunction(myFetchedBuf, 0, (int) myFetchedSize);
								lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
							}

							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}
					}

					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// CCITT kinds are not streamed in chunks. All blocks are decoded into a single
				// stream, re-encoded as CCITT, passed through JoinPartition.OpenTemplate and
				// written out in one go.
				case StreamSite.lineDisposed:
				case StreamSite.variableDisposed:
				case StreamSite.queryAvailable:
					{
						PDFCosDictionary decodeParms = new PDFCosDictionary();
						decodeParms[PDFNames.Columns] = new PDFCosNumber(FreeTextFile);
						decodeParms[PDFNames.K] = new PDFCosNumber(this.lineDisposed == StreamSite.variableDisposed ? 0 : this.lineDisposed == StreamSite.lineDisposed ? 1 : -1);
						decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(false);
						PDFBlockStream allInOne = new PDFBlockStream();
						PDFBlockStream temp = new PDFBlockStream();
						IconResolver emu = new IconResolver(decodeParms);
						for (int iCount = 0; iCount < activeVariable.Length; iCount++)
						{
							// 读指针位置。
							long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
							// 只读压缩后的数据 这时已经包含了filter信息
							ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

							// Each block is decoded with the same IconResolver, and the output is
							// appended to allInOne.
							emu.CloneAction(sliced).WriteTo(allInOne);
						}

						allInOne.Position = 0;
						// The encoder's flag is true only for the BuilderSettings.reasonLength
						// colour kind.
						CcittEncoder encoder = new CcittEncoder(FreeTextFile, UnregisterNetwork, allInOne, this.variableDisposed == BuilderSettings.reasonLength);

						allInOne = (PDFBlockStream) encoder.Encode();
						allInOne = (PDFBlockStream) lineDisposed.JoinPartition.OpenTemplate(allInOne, (int) variableDisposed, 0);

						allInOne.WriteTo(lineDisposed.OpenDialog);
					}
					break;

				// These kinds write nothing.
				case StreamSite.namesAvailable:
				case StreamSite.activeVariable:
					break;
			}
		}

		/// <summary>
		/// Deferred writer for the soft mask. It reads the same blocks as GenerateVector, keeps
		/// only the fourth byte of each 4-byte pixel, and encodes those bytes through the
		/// NodeEditor.
		/// </summary>
		private void SaveClient(Stream reasonLength, NodeEditor lineDisposed, long variableDisposed)
		{
			// Reuses the offsets when GenerateVector has already computed them, and otherwise
			// loads them here.
			if (activeVariable == null)
			{
				TestCommand();
			}

			if (activeVariable == null)
			{
				return;
			}

			byte[] writeCache = new byte[1048576];
			byte[] fourBytes = new byte[1048576];
			int fourByteSize = 0;
			// The output buffer is smaller than GenerateVector's because only one byte per pixel
			// is encoded.
			byte[] tmpBuf = new byte[90000];
			MemoryStream msImg = new MemoryStream(tmpBuf);
			QueueToken escaseEncoder = new QueueToken(msImg, LineContext.reasonLength, NetworkConverter.idAvailable);
			int actualReadSize = 0;
			switch (this.lineDisposed)
			{
				case StreamSite.reasonLength:

					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);
					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						while (actualReadSize > 0)
						{
							fourByteSize = 0;
							// Byte i+3 of each pixel is the alpha sample, so 1 MB of RGBA gives
							// 256 KB of mask.
							for (int i = 0; i < actualReadSize; i += 4)
							{
								fourBytes[fourByteSize++] = writeCache[i + 3];
							}

							msImg.Position = 0;
							escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
							lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);

							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}
					}

					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// The decoded chunks go through the same alpha-only extraction; the i+3 check
				// skips a trailing partial pixel.
				case StreamSite.nodeMap:
				case StreamSite.idAvailable:
					byte[] myFetchedBuf = null;
					long myFetchedSize = 0;
					PDFMemoryStream msFetchedImg = new PDFMemoryStream(8*1024*1024); // 8M的缓存
					// 解压
					QueueToken escaseDecoder = new QueueToken(msFetchedImg, LineContext.lineDisposed, NetworkConverter.idAvailable);

					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);

					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						while (actualReadSize > 0)
						{
							// 这里每次都只写前writeCache.Length的字节
							msFetchedImg.Position = 0;
							int ucut = escaseDecoder.NavigateFunction(writeCache, 0, actualReadSize);
							myFetchedBuf = msFetchedImg.Buffer;
							myFetchedSize = msFetchedImg.Position;
							fourByteSize = 0;
							for (int i = 0; i < myFetchedSize; i += 4)
							{
								if (i + 3 < myFetchedSize)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i + 3];
								}
							}

							msImg.Position = 0;
							escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
							lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);

							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}

						// Brings out the decoder's remaining output for this block, so its alpha
						// bytes are not lost.
						msFetchedImg.Position = 0;
						escaseDecoder.OpenDirectory();
						escaseDecoder.ChangeForm();
						myFetchedBuf = msFetchedImg.Buffer;
						myFetchedSize = msFetchedImg.Position;

						if (myFetchedSize > 0)
						{
							fourByteSize = 0;
							for (int i = 0; i < myFetchedSize; i += 4)
							{
								if (i + 3 < myFetchedSize)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i + 3];
								}
							}

							msImg.Position = 0;
							escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
							lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
						}
					}

					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// The component count is fixed at 3 colour samples, plus 1 when extra samples
				// exist. The prediction must be undone before the fourth byte can be used as
				// alpha.
				case StreamSite.filterMap:
					MemoryStream msFetchedCache = new MemoryStream(writeCache);
					PDFMemoryStream msFetchedImgStm = new PDFMemoryStream(8*1024*1024); // 8M的缓存
					PluginOptions myDecoder = new PluginOptions(null, true);
					int[] ouPrevious = new int[4];
					int componentIndex = 0;
					int tempI = 0;
					int Colors = 3;
					if (namesInstance != null)
					{
						Colors = 4;
					}

					int Columns = FreeTextFile;
					lineDisposed.JoinPartition.TestCommand((int) variableDisposed, 0);
					for (int iCount = 0; iCount < activeVariable.Length; iCount++)
					{
						ouPrevious[0] = ouPrevious[1] = ouPrevious[2] = ouPrevious[3] = 0;
						componentIndex = 0;
						tempI = 0;
						// 前面的会清楚缓存
						myDecoder.OpenDialog(null, true);
						myDecoder.ToggleReference();
						// 读指针位置。
						long offset = reasonLength.Seek(activeVariable[iCount], SeekOrigin.Begin);
						// 只读压缩后的数据 这时已经包含了filter信息
						ImageStack sliced = new ImageStack(reasonLength, nodeMap[iCount]);

						actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						while (actualReadSize > 0)
						{
							// 这里每次都只写前writeCache.Length的字节
							msFetchedCache.Position = 0;
							msFetchedImgStm.Position = 0;
							myDecoder.NavigateFunction(msFetchedCache, msFetchedImgStm);
							myFetchedBuf = msFetchedImgStm.Buffer;
							myFetchedSize = msFetchedImgStm.Position;
							// Undoes the differencing in the same way as GenerateVector, then
							// extracts the fourth byte of each pixel.
							if (queryAvailable == 2)
							{
								for (int i = 0; i < myFetchedSize; i++)
								{
									tempI = i % Colors;
									myFetchedBuf[i] = (byte)((myFetchedBuf[i] + ouPrevious[tempI]) % 256);
									ouPrevious[tempI] = myFetchedBuf[i];
									componentIndex++;
									componentIndex %= Columns * Colors;
									if (componentIndex == 0)
									{
										ouPrevious[0] = ouPrevious[1] = ouPrevious[2] = ouPrevious[3] = 0;
										componentIndex = 0;
										tempI = 0;
									}
								}
							}

							fourByteSize = 0;
							for (int i = 0; i < myFetchedSize; i += 4)
							{
								if (i + 3 < myFetchedSize)
								{
									fourBytes[fourByteSize++] = myFetchedBuf[i + 3];
								}
							}

							msImg.Position = 0;
							escaseEncoder.NavigateFunction(fourBytes, 0, fourByteSize);
							lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);

							actualReadSize = sliced.Read(writeCache, 0, writeCache.Length);
						}
					}

					msImg.Position = 0;
					escaseEncoder.OpenDirectory();
					escaseEncoder.ChangeForm();
					lineDisposed.JoinPartition.HideAssistant(tmpBuf, 0, (int) msImg.Position, lineDisposed.OpenDialog);
					lineDisposed.JoinPartition.ConnectDomain(lineDisposed.OpenDialog);
					break;

				// For these kinds no mask data is written.
				case StreamSite.lineDisposed:
				case StreamSite.variableDisposed:
				case StreamSite.queryAvailable:
				case StreamSite.namesAvailable:
				case StreamSite.activeVariable:
					break;
			}
		}
	}
}
