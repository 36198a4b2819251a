/*
 * Holds a grid as an array of byte rows (JoinTextFile), using urlLength bytes of each of
 * firstPropStore rows, and managerCache gives the grid's bounds. Offsets between two grids' bounds
 * translate coordinates from one grid to the other. Cropping (DisableOutline), padding
 * (SortEmulator), masked combining (PublishReference) and merging (BatchBuildToolbar) each build a
 * new instance, set its bounds and copy rows into it with Buffer.BlockCopy. The other methods
 * rewrite bytes in place, write rows to a stream while recording each row's offset and length, or
 * copy a single row out.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class XmlFileOptions : ProjectDictionary<byte>, TextFileSite
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlFileOptions"/> class. 
		/// </summary>
        /// <param name="keywordsID">Width of the image.</param>
        /// <param name="windowAvailable">Height of the image.</param>
		public XmlFileOptions (int keywordsID, int windowAvailable) : this (QueueHelper.SearchFile(76517), QueueHelper.SearchFile(76521), keywordsID, windowAvailable)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlFileOptions"/>
		/// </summary>
		public XmlFileOptions () : this (
			QueueHelper.SearchFile(76525),
			QueueHelper.SearchFile(76529),
			QueueHelper.SearchFile(76533),
			QueueHelper.SearchFile(76537))
		{
		}

		/// <summary>
		/// Passes null rows, so the base and CheckDialog lay out the grid from these four values.
		/// </summary>
		internal XmlFileOptions (int keywordsID, int windowAvailable, int firstCategory, int lastHandler): this (
			null, keywordsID, windowAvailable, firstCategory, lastHandler)
		{
		}

		/// <summary>
		/// CheckDialog runs only when no row array is supplied; given rows are kept as the base
		/// receives them. logCount set here is the stride CopyProcess steps by and the multiplier
		/// DisableAddin uses.
		/// </summary>
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        internal XmlFileOptions(byte[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock)
        {
			urlCollection = (ServerTable) QueueHelper.SearchFile(76541);
			logCount = QueueHelper.SearchFile(76545);
            if (keywordsID == null)
				CheckDialog (windowAvailable, firstCategory, lastHandler, previousLock);
            nextUrl = QueueHelper.SearchFile(76549) != 0;
            linePosition = QueueHelper.SearchFile(76553);
        }

		/// <summary>
		/// Fills uriSet with one ToolbarLayout per slot, each tied to this instance; a count of
		/// zero leaves an empty array.
		/// </summary>
		internal override void SelectResource (int keywordsID)
		{
			uriSet = new ToolbarLayout [keywordsID];
			for (int i = QueueHelper.SearchFile(76141); i < keywordsID; i += QueueHelper.SearchFile(76145))
			{
				uriSet [i] = new ToolbarLayout(this);
			}
		}

		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			base.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override void CopyProcess (byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler)
		{
			// Every logCount-th byte of each row, starting at offset SearchFile(76157), receives
			// the sum of the first three arguments divided by SearchFile(76149); lastHandler is
			// not used.
			byte defeat = (byte)((keywordsID + windowAvailable + firstCategory) / QueueHelper.SearchFile(76149));
			var rows = JoinTextFile;
			for (int j = QueueHelper.SearchFile(76153); j < rows.Length; j += QueueHelper.SearchFile(76161))
			{
				byte [] bytes = rows [j];
				for (int i = QueueHelper.SearchFile(76157); i < bytes.Length; i += logCount)
				{
					bytes [i] = defeat;
				}
			}
		}

		public override void AllocateNode (int keywordsID)
		{
		}

		internal override void SearchLine ()
		{
		}

		internal override bool DisableAddin (int keywordsID, int windowAvailable)
		{
			var bytes = JoinTextFile;
			// Checks for fewer than windowAvailable rows, or for the row at SearchFile(76165)
			// being shorter than keywordsID*logCount bytes, and compares that 1-or-0 result with
			// SearchFile(76169). The row lookup is skipped when the row-count test already holds.
			return (bytes.Length < windowAvailable || bytes [QueueHelper.SearchFile(76165)].Length < keywordsID * logCount ? 1 : 0) == QueueHelper.SearchFile(76169);
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor (int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock)
		{
			// Each source byte becomes a wider record in the target, placed at index
			// SearchFile(76185)*i, with the fixed value SearchFile(76197) at offset
			// SearchFile(76193) of that record. Source positions are measured from this grid's
			// origin: with origin (2,1), a request at (5,4) starts reading at row 3, column 3.
			var target = new DeploymentEventArgs (keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock)
			{
				var source = JoinTextFile;
				var dest = target.JoinTextFile;
				for (int p = QueueHelper.SearchFile(76177); p < lastHandler; p += QueueHelper.SearchFile(76205))
				{
					byte [] sourceBytes = source [windowAvailable - managerCache.windowAvailable + p];
					byte [] destBytes = dest [p];
					for (int i = QueueHelper.SearchFile(76181); i < firstCategory; i += QueueHelper.SearchFile(76201))
					{
						destBytes [QueueHelper.SearchFile(76185) * i] = sourceBytes [keywordsID - managerCache.keywordsID + i];
						destBytes [QueueHelper.SearchFile(76189) * i + QueueHelper.SearchFile(76193)] = (byte)QueueHelper.SearchFile(76197);
					}
				}
			}
			return target;
		}

		internal override void DisconnectBitmap (Stream keywordsID)
		{
			// Writes urlLength bytes from each of the firstPropStore rows back to back, with
			// nothing between rows.
			byte [][] jbt = JoinTextFile;
			int bytesPerLine = urlLength;
			for (int p = QueueHelper.SearchFile(76209); p < firstPropStore; p += QueueHelper.SearchFile(76217))
			{
				keywordsID.Write(jbt [p], QueueHelper.SearchFile(76213), bytesPerLine);
			}
		}

		/// <summary>
		/// Get native Jpeg2000 bitmap representation (array of byte[] arrays)
		/// </summary>
		/// <value>The bitmap.</value>
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public object JoinStub {
			// Returns the row array itself, not a copy, so changes made through it reach this
			// grid.
			get {
				return JoinTextFile;
			}
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public ReferenceInfo FormatTextFile {
			// Exposes the bounds object itself, which the operations below compare field by field.
			get {
				return managerCache;
			}
		}

        [System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
        public TextFileSite DisableOutline (ReferenceInfo keywordsID)
		{
			// When all four bounds fields equal managerCache, the test yields 1 and this grid is
			// returned as is. When any of the first three fields differ, the test takes the value
			// of SearchFile(76221).
			if ((!(keywordsID.keywordsID == managerCache.keywordsID && keywordsID.windowAvailable == managerCache.windowAvailable && keywordsID.firstCategory == managerCache.firstCategory) ? QueueHelper.SearchFile(76221) : keywordsID.lastHandler == managerCache.lastHandler ? 1 : 0) != 0)
                return this;
            // The new grid takes its two sizes from the requested bounds. Its managerCache is then
            // replaced, so its origin is the requested one and not the constructor's default.
            XmlFileOptions result = new XmlFileOptions(keywordsID.ToggleDialog, keywordsID.ToggleAssistant);
            result.managerCache = keywordsID;
            int height = keywordsID.ToggleAssistant;
            int width = keywordsID.ToggleDialog;
            int verticalOffset = keywordsID.windowAvailable - managerCache.windowAvailable;
		    byte [][] thisMap = this.JoinTextFile;
		    byte [][] resultMap = result.JoinTextFile;
            for (int i = QueueHelper.SearchFile(76225); i < height; i += QueueHelper.SearchFile(76233))
                System.Buffer.BlockCopy(thisMap[i + verticalOffset], keywordsID.keywordsID - managerCache.keywordsID, resultMap[i], QueueHelper.SearchFile(76229), width);
            return result;
		}

		public TextFileSite SortEmulator (ReferenceInfo keywordsID)
		{
			// Uses the same equality test as DisableOutline, with SearchFile(76237) as the value
			// when the first three fields differ.
			if ((!(keywordsID.keywordsID == managerCache.keywordsID && keywordsID.windowAvailable == managerCache.windowAvailable && keywordsID.firstCategory == managerCache.firstCategory) ? QueueHelper.SearchFile(76237) : keywordsID.lastHandler == managerCache.lastHandler ? 1 : 0) != 0)
				return this;
		    XmlFileOptions result = new XmlFileOptions(keywordsID.ToggleDialog, keywordsID.ToggleAssistant);
			result.managerCache = keywordsID;
			byte [][] resultMap = result.JoinTextFile;
			// Every byte of the new grid is preset to SearchFile(76249), so the area this grid
			// does not cover keeps that value.
			for (int i = QueueHelper.SearchFile(76241); i < resultMap.Length; i += QueueHelper.SearchFile(76257))
			{
				for (int j = QueueHelper.SearchFile(76245); j < resultMap[i].Length; j += QueueHelper.SearchFile(76253))
				{
					resultMap [i] [j] = (byte)QueueHelper.SearchFile(76249);
				}
			}
			int width = managerCache.ToggleDialog;
			int height = managerCache.ToggleAssistant;
			var thisMap = JoinTextFile;
			for (int i = QueueHelper.SearchFile(76261); i < height; i += QueueHelper.SearchFile(76269))
			{
				// This grid is pasted at the gap between its origin and the result's origin. With
				// the result at (0,0) and this grid at (3,2), row 0 lands in result row 2 from
				// column 3.
				System.Buffer.BlockCopy(thisMap [i], QueueHelper.SearchFile(76265), resultMap [i + managerCache.windowAvailable - result.managerCache.windowAvailable],
					managerCache.keywordsID - result.managerCache.keywordsID, width);
			}
			return result;
		}

		/// <summary>
		/// Makes a copy of this grid with the same bounds and lets the three-argument overload
		/// write into that copy, so this grid is left unchanged.
		/// </summary>
		public TextFileSite PublishReference (TextFileSite keywordsID, ReferenceInfo windowAvailable)
		{
			XmlFileOptions result = new XmlFileOptions (managerCache.ToggleDialog, managerCache.ToggleAssistant);
			result.managerCache = managerCache;
			var thisMap = this.JoinTextFile;
			var resultMap = result.JoinTextFile;
		    for (int i = QueueHelper.SearchFile(76273); i < firstPropStore; i += QueueHelper.SearchFile(76285))
				System.Buffer.BlockCopy (thisMap [i], QueueHelper.SearchFile(76277), resultMap [i], QueueHelper.SearchFile(76281), urlLength);
			return PublishReference (keywordsID, result, windowAvailable);
		}
		public TextFileSite PublishReference (TextFileSite keywordsID, TextFileSite windowAvailable, ReferenceInfo firstCategory)
		{
			int curHeight = firstCategory.ToggleAssistant;
			int curWidth = firstCategory.ToggleDialog;
			// Both arguments must be XmlFileOptions, or the casts throw InvalidCastException. The
			// mask is indexed with this grid's coordinates, so it has to share this grid's bounds,
			// as the two-argument overload ensures.
			var offsetImg1 = (XmlFileOptions) keywordsID;
			var mask = (XmlFileOptions) windowAvailable;
			int horzOffset1 = firstCategory.keywordsID - managerCache.keywordsID;
			int vertOffset1 = firstCategory.windowAvailable - managerCache.windowAvailable;
			int horzOffset2 = managerCache.ToggleDialog;
			int horzOffsetImg1 = firstCategory.keywordsID - offsetImg1.managerCache.keywordsID;
			int vertOffsetImg1 = firstCategory.windowAvailable - offsetImg1.managerCache.windowAvailable;
			int horzOffsetImg2 = offsetImg1.SaveConfig;
			int offsetImg1J, offsetImg1I, selfJ, selfI;
		    var thisMap = JoinTextFile;
		    var offsetImg1Map = offsetImg1.JoinTextFile;
		    var maskMap = mask.JoinTextFile;
		    // Walks the firstCategory region, mapping each point into this grid and into
		    // keywordsID by subtracting each grid's origin.
		    for (int i = QueueHelper.SearchFile(76289); i < curHeight; i += QueueHelper.SearchFile(76329))
		    {
		        for (int j = QueueHelper.SearchFile(76293); j < curWidth; j += QueueHelper.SearchFile(76325))
		        {
		            offsetImg1J = i + vertOffsetImg1;
		            offsetImg1I = j + horzOffsetImg1;
		            selfJ = i + vertOffset1;
		            selfI = j + horzOffset1;
		            // A zero here, or SearchFile(76297) in the other grid, gives
		            // SearchFile(76305). SearchFile(76309) here passes the other value through,
		            // and SearchFile(76313) in the other keeps this value. Otherwise the two bytes
		            // are multiplied, SearchFile(76317) is added and the sum is shifted right by
		            // SearchFile(76321).
		            if (thisMap [selfJ] [selfI] == 0 || offsetImg1Map [offsetImg1J] [offsetImg1I] == QueueHelper.SearchFile(76297))
		                maskMap [selfJ] [selfI] = (byte)QueueHelper.SearchFile(76305);
		            else if (thisMap [selfJ] [selfI] == QueueHelper.SearchFile(76309))
		                maskMap[selfJ][selfI] = offsetImg1Map[offsetImg1J][offsetImg1I];
		            else if (offsetImg1Map[offsetImg1J][offsetImg1I] == QueueHelper.SearchFile(76313))
		                maskMap[selfJ][selfI] = thisMap [selfJ] [selfI];
		            else
                        maskMap[selfJ][selfI] = (byte)((QueueHelper.SearchFile(76317) + thisMap[selfJ][selfI] * offsetImg1Map[offsetImg1J][offsetImg1I]) >> QueueHelper.SearchFile(76321));
                }
		    }
			return mask;
		}

		public TextFileSite BatchBuildToolbar (TextFileSite keywordsID, TextFileSite windowAvailable)
		{
			XmlFileOptions jbtImage1 = (XmlFileOptions) keywordsID;
			XmlFileOptions jbtImage2 = (XmlFileOptions) windowAvailable;
			// The result is laid out from the bounds AttachView returns for both grids. The second
			// grid is copied in first, so the first grid is written over it.
			ReferenceInfo bounds = ReferenceInfo.AttachView (jbtImage1.managerCache, jbtImage2.managerCache);
			XmlFileOptions result = new XmlFileOptions (bounds.keywordsID, bounds.windowAvailable, bounds.ToggleDialog,
				bounds.ToggleAssistant);
			var resultMap = result.JoinTextFile;
			for (int j = QueueHelper.SearchFile(76333); j < jbtImage2.managerCache.ToggleAssistant; j += QueueHelper.SearchFile(76341))
				System.Buffer.BlockCopy (jbtImage2.JoinTextFile [j], QueueHelper.SearchFile(76337), resultMap [j + jbtImage2.managerCache.windowAvailable - result.managerCache.windowAvailable],
					jbtImage2.managerCache.keywordsID - result.managerCache.keywordsID, jbtImage2.managerCache.ToggleDialog);
			// When the first three comparisons hold, the test is 1 only if the first grid's
			// lastHandler is below the second grid's windowAvailable; the first grid is then
			// copied straight over. When those comparisons fail, SearchFile(76345) decides, and a
			// 0 sends every point through the per-point merge.
			if ((!(jbtImage1.managerCache.keywordsID <= jbtImage2.managerCache.firstCategory &&
				jbtImage1.managerCache.firstCategory >= jbtImage2.managerCache.keywordsID &&
				jbtImage1.managerCache.windowAvailable <= jbtImage2.managerCache.lastHandler) ? QueueHelper.SearchFile(76345) :
				jbtImage1.managerCache.lastHandler < jbtImage2.managerCache.windowAvailable ? 1 : 0) != 0)
			{
				for (int j = QueueHelper.SearchFile(76349); j < jbtImage1.managerCache.ToggleAssistant; j += QueueHelper.SearchFile(76353)) {
					System.Buffer.BlockCopy (jbtImage1.JoinTextFile [j], 0, resultMap [j +
					jbtImage1.managerCache.windowAvailable - result.managerCache.windowAvailable], jbtImage1.managerCache.keywordsID - result.managerCache.keywordsID,
						jbtImage1.managerCache.ToggleDialog);
				}
			}
			else
			{
				var jbtImage1Map = jbtImage1.JoinTextFile;
				for (int j = QueueHelper.SearchFile(76357); j < jbtImage1.managerCache.ToggleAssistant; j += QueueHelper.SearchFile(76393))
				{
					for (int i = QueueHelper.SearchFile(76361); i < jbtImage1.managerCache.ToggleDialog; i += QueueHelper.SearchFile(76389))
					{
						var resultMapValueJI =
							resultMap [j + jbtImage1.managerCache.windowAvailable - result.managerCache.windowAvailable] [
								jbtImage1.managerCache.keywordsID - result.managerCache.keywordsID + i];
						var jbtImage1MapJI = jbtImage1Map [j] [i];
						// If the existing value equals SearchFile(76365), the test takes
						// SearchFile(76373); otherwise the test is 1 when the first grid's byte
						// equals SearchFile(76369). A nonzero test writes SearchFile(76377).
						if ((resultMapValueJI == QueueHelper.SearchFile(76365) ? QueueHelper.SearchFile(76373) : jbtImage1MapJI == QueueHelper.SearchFile(76369) ? 1 : 0) != 0)
							resultMap [j + jbtImage1.managerCache.windowAvailable - result.managerCache.windowAvailable] [
								jbtImage1.managerCache.keywordsID - result.managerCache.keywordsID + i] = (byte)QueueHelper.SearchFile(76377);
						else
						{
							// The sum is held in an int so two bytes cannot wrap before the clamp,
							// which replaces anything above SearchFile(76381) with
							// SearchFile(76385).
							int proposedValue = resultMapValueJI;
							proposedValue += jbtImage1MapJI;
							if (proposedValue > QueueHelper.SearchFile(76381))
								proposedValue = QueueHelper.SearchFile(76385);
							resultMap [j + jbtImage1.managerCache.windowAvailable - result.managerCache.windowAvailable] [
								jbtImage1.managerCache.keywordsID - result.managerCache.keywordsID + i] = (byte)proposedValue;
						}
					}
				}
			}
			return result;
		}

		public int BuildDevice (int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
		{
			// Only the difference between the first and third arguments is used; the other
			// arguments are ignored.
			return keywordsID - firstCategory;
		}

        public byte[] IncreaseForm(int keywordsID, int windowAvailable)
		{
			// Returns the row itself, not a copy, picked by subtracting windowAvailable from
			// keywordsID, so writes into it change this grid.
			return this.JoinTextFile [keywordsID - windowAvailable];
		}

		public void SaveComponent(byte keywordsID)
		{
			// A factor equal to SearchFile(76397) leaves the grid unchanged. Otherwise each byte
			// becomes (SearchFile(76413) + byte * factor) >> SearchFile(76417), computed in int
			// before the cast.
			if (keywordsID == QueueHelper.SearchFile(76397))
				return;
			var bytes = this.JoinTextFile;
			for (int j = QueueHelper.SearchFile(76405); j < firstPropStore; j += QueueHelper.SearchFile(76425))
			{
				for (int i = QueueHelper.SearchFile(76409); i < urlLength; i += QueueHelper.SearchFile(76421))
				{
					bytes [j] [i] = (byte)((QueueHelper.SearchFile(76413) + bytes [j] [i] * keywordsID) >> QueueHelper.SearchFile(76417));
				}
			}
		}

		public void NavigateAssembly (VectorDictionary keywordsID)
		{
			// reverb maps each original byte value to its output, so BuildFile runs once per
			// distinct value and later matches reuse the stored result.
			Dictionary<byte, byte> reverb = new Dictionary<byte, byte>();
		    byte xfer;
            double[] source = new double[QueueHelper.SearchFile(76429)];
		    double[] dest;
		    var bytes = JoinTextFile;
            for (int j = QueueHelper.SearchFile(76433); j < firstPropStore; j += QueueHelper.SearchFile(76477))
            {
                for (int i = QueueHelper.SearchFile(76437); i < urlLength; i += QueueHelper.SearchFile(76473))
                {
                    if (!reverb.ContainsKey(bytes[j][i]))
                    {
                        xfer = bytes[j][i];
                        // The same single array is reused for every call; the byte is divided by
                        // ToggleAssistant(76445) going in. The returned value is scaled by
                        // ToggleAssistant(76457), then ToggleAssistant(76465) is added.
                        source[QueueHelper.SearchFile(76441)] = (bytes[j][i] / QueueHelper.ToggleAssistant(76445));
                        dest = keywordsID.BuildFile(source);
                        bytes[j][i] = (byte)((dest[QueueHelper.SearchFile(76453)] * QueueHelper.ToggleAssistant(76457)) + QueueHelper.ToggleAssistant(76465));
                        // The key is the value read before the overwrite, so every cell holding
                        // the same original byte ends with the same output.
                        reverb[xfer] = bytes[j][i];
                    }
                    else
                        bytes[j][i] = reverb[bytes[j][i]];
                }
            }
        }

		public object UncheckTextFile()
		{
			// Builds a new ControlScope around this instance on every call.
			return new ControlScope (this);
		}

		internal override void JoinEmulator (Stream keywordsID, int [] windowAvailable, int [] firstCategory)
		{
			int bytesPerLine = this.urlLength;
			var bytes = this.JoinTextFile;
			for (int j = QueueHelper.SearchFile(76481); j < this.firstPropStore; j += QueueHelper.SearchFile(76489))
			{
				// For each row, the stream position before the write goes into windowAvailable and
				// the byte count into firstCategory, so both arrays need at least firstPropStore
				// slots.
				windowAvailable [j] = (int) keywordsID.Position;
				keywordsID.Write (bytes [j], QueueHelper.SearchFile(76485), bytesPerLine);
				firstCategory [j] = bytesPerLine;
			}
		}

		internal override void AllocateView (Stream keywordsID, AspectStream windowAvailable, int [] firstCategory, int [] lastHandler)
		{
			int width = this.managerCache.ToggleDialog;
			int height = this.managerCache.ToggleAssistant;
			byte [][] bytes = this.JoinTextFile;
			// The AspectStream value, cast to int, picks the encoder. Both branches record where
			// each of the managerCache.ToggleAssistant rows starts and how many bytes it took.
			if ((int) windowAvailable == QueueHelper.SearchFile(76493))
			{
				for (int j = QueueHelper.SearchFile(76497); j < height; j += QueueHelper.SearchFile(76501))
				{
					firstCategory [j] = (int) keywordsID.Position;
					var bitmapSource = new MemoryStream (bytes [j]);
					long size = TemplateResolver.ToggleBitmap (bitmapSource, keywordsID);
					// Position is set to the row's start plus the returned size, so the next row
					// begins right after this one.
					keywordsID.Position = firstCategory [j] + size;
					lastHandler [j] = (int) size;
				}
			}
			else
			{
				for (int j = QueueHelper.SearchFile(76505); j < height; j += QueueHelper.SearchFile(76509))
				{
					firstCategory [j] = (int) keywordsID.Position;
					var bitmapSource = new MemoryStream (bytes [j]);
					var coder = new AssistantHelper (new PdfDictionary ());
					coder.ListActivity (bitmapSource, keywordsID);
					// Here the length is how far ListActivity moved the stream position.
					lastHandler [j] = (int) (keywordsID.Position - firstCategory [j]);
				}
			}
		}

		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override void ToggleMenu (int keywordsID, byte [] windowAvailable, int firstCategory, int lastHandler)
		{
			// Copies managerCache.ToggleDialog bytes of row keywordsID into windowAvailable at
			// offset firstCategory; lastHandler is not used.
			int bytesPerLine = this.managerCache.ToggleDialog;
			System.Buffer.BlockCopy (this.JoinTextFile [keywordsID], QueueHelper.SearchFile(76513),
				windowAvailable, firstCategory, bytesPerLine);
		}
	}
}
