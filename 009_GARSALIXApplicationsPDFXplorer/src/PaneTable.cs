/*
 * Four ExtractControl overrides of RegistryOptions blend a run of pixels into keywordsID in place,
 * weighted by a per-index byte array. The source is either a second buffer or one packed Int32,
 * and pixels are either packed Int32 values or four bytes at a stride. The loop, skip test, weight
 * scaling and write gate follow the same path as in PackageSerializer. The channel formula
 * differs: it subtracts a scaled Math.Min of two cross products from the sum of the source and
 * destination fields. Every shift, mask, limit and step comes from QueueHelper.SearchFile.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ActiproSoftware.SyntaxEditor;
using Microsoft.Win32;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Carries no fields; every result depends only on the arguments of the call.
	/// </summary>
	class PaneTable : RegistryOptions {

		public PaneTable() {

		}

		/// <summary>
		/// Array-source overload: keywordsID from windowAvailable, lastHandler from previousLock
		/// and uriSet from urlCollection are all indexed by the same loi. Each array must extend to
		/// its offset plus the largest loi below firstCategory, or indexing throws partway through
		/// after earlier writes.
		/// </summary>
		internal override void ExtractControl(Int32[] keywordsID, Int32 windowAvailable, Int32 firstCategory, Int32[] lastHandler, Int32 previousLock, Byte[] uriSet, Int32 urlCollection) {

			// The four source fields are gsga, gsa, sga and oga; the four destination fields are
			// sa, sr, sg and sb.
			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			// A start value not below firstCategory means no pixel is visited.
			Int32 loi = QueueHelper.SearchFile (1099835);
			for (; loi < firstCategory; loi += QueueHelper.SearchFile (1099995)) {
				// A weight byte not above this threshold skips the index and leaves its
				// destination as it was.
				if (uriSet [urlCollection + loi] > 
					(UInt32)QueueHelper.SearchFile (1099839)) {
					// The source pixel is split into four bytes by shift and mask; the (Byte) cast
					// keeps the low eight bits.
					gsga = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1099843)) & 
						QueueHelper.SearchFile (1099847));
					gsa = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1099851)) & 
						QueueHelper.SearchFile (1099855)); 
					sga = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1099859)) & 
						QueueHelper.SearchFile (1099863));
					oga = (Byte)(lastHandler [previousLock + loi] & 
						QueueHelper.SearchFile (1099867));
					// Below a second limit, each source field, gsga included, is multiplied by the
					// weight, given an added constant and shifted right; at or above it, the
					// unpacked fields are used as they are.
					if (uriSet [urlCollection + loi] < 
						QueueHelper.SearchFile (1099871)) {
						gsa = (Byte)((gsa * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1099875)) >> 
							QueueHelper.SearchFile (1099879));
						sga = (Byte)((sga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1099883)) >> 
							QueueHelper.SearchFile (1099887));
						oga = (Byte)((oga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1099891)) >> 
							QueueHelper.SearchFile (1099895));
						gsga = (Byte)((gsga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1099899)) >> 
							QueueHelper.SearchFile (1099903));
					}
					// The destination is only read and rewritten when the scaled gsga is above
					// this threshold.
					if (gsga > 
						(UInt32)QueueHelper.SearchFile (1099907)) {
						// The destination pixel is unpacked with the same shift-and-mask pattern.
						sa = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1099911)) & 
							QueueHelper.SearchFile (1099915));
						sr = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1099919)) & 
							QueueHelper.SearchFile (1099923));
						sg = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1099927)) & 
							QueueHelper.SearchFile (1099931));
						sb = (Byte)(keywordsID [windowAvailable + loi] & 
							QueueHelper.SearchFile (1099935));
						// sr becomes gsa plus sr, minus a shifted multiple of the smaller of gsa *
						// sa and sr * gsga. Math.Min picks the lower cross product, so only the
						// lesser weighted term is subtracted. The operands are promoted to Int32,
						// and the (Byte) cast keeps only the low eight bits of the result.
						sr = (Byte)(gsa + sr - 
							((QueueHelper.SearchFile (1099939) * 
							System.Math.Min (gsa * sa, sr * gsga) + 
							QueueHelper.SearchFile (1099943)) >> 
							QueueHelper.SearchFile (1099947)));
						// Same form for the second field pair, sga with sg.
						sg = (Byte)(sga + sg - 
							((QueueHelper.SearchFile (1099951) * 
							System.Math.Min (sga * sa, sg * gsga) + 
							QueueHelper.SearchFile (1099955)) >> 
							QueueHelper.SearchFile (1099959)));
						// Same form for the third pair, oga with sb.
						sb = (Byte)(oga + sb - 
							((QueueHelper.SearchFile (1099963) * 
							System.Math.Min(oga * sa, sb * gsga) + 
							QueueHelper.SearchFile (1099967)) >> 
							QueueHelper.SearchFile (1099971)));
						// sa is computed after sr, sg and sb because all three Min terms read the
						// old sa. Since + binds tighter than >>, the shift covers gsga * sa plus
						// the constant.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1099975) >> 
							QueueHelper.SearchFile (1099979)));
						// The fields are rejoined with shifts and + and stored over the slot they
						// were read from.
						keywordsID [windowAvailable + loi] = 
							(sa << QueueHelper.SearchFile (1099983)) + 
							(sr << QueueHelper.SearchFile (1099987)) + 
							(sg << QueueHelper.SearchFile (1099991)) + sb;
					}
				}
			}
		}

		/// <summary>
		/// Single-value overload: the one packed Int32 lastHandler is blended into every index,
		/// weighted by previousLock from uriSet.
		/// </summary>
		internal override void ExtractControl (Int32[] keywordsID, 
			Int32 windowAvailable, Int32 firstCategory, Int32 lastHandler, 
			Byte[] previousLock, Int32 uriSet) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1099999);
			for (; loi < firstCategory; loi += QueueHelper.SearchFile (1100159)) {
				if (previousLock [uriSet + loi] > 
					(UInt32)QueueHelper.SearchFile (1100003)) {
					// lastHandler is unpacked at each index because the scaling below overwrites
					// these locals; unpacking once before the loop would compound the scaling
					// across pixels.
					gsga = (Byte)((lastHandler >> QueueHelper.SearchFile (1100007)) & 
						QueueHelper.SearchFile (1100011));
					gsa = (Byte)((lastHandler >> QueueHelper.SearchFile (1100015)) & 
						QueueHelper.SearchFile (1100019));
					sga = (Byte)((lastHandler >> QueueHelper.SearchFile (1100023)) & 
						QueueHelper.SearchFile (1100027));
					oga = (Byte)(lastHandler & QueueHelper.SearchFile (1100031));
					// The weight here comes from previousLock rather than a per-pixel source
					// array.
					if (previousLock [uriSet + loi] <
						QueueHelper.SearchFile (1100035)) {
						gsa = (Byte)((gsa * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100039)) >> 
							QueueHelper.SearchFile (1100043));
						sga = (Byte)((sga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100047)) >> 
							QueueHelper.SearchFile (1100051));
						oga = (Byte)((oga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100055)) >> 
							QueueHelper.SearchFile (1100059));
						gsga = (Byte)((gsga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100063)) >> 
							QueueHelper.SearchFile (1100067));
					}
					// At or below this threshold for the scaled gsga, keywordsID keeps its value
					// at this index.
					if (gsga > 
						(UInt32)QueueHelper.SearchFile (1100071)) {
						sa = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100075)) & 
							QueueHelper.SearchFile (1100079));
						sr = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100083)) & 
							QueueHelper.SearchFile (1100087));
						sg = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100091)) & 
							QueueHelper.SearchFile (1100095));
						sb = (Byte)(keywordsID [windowAvailable + loi] & 
							QueueHelper.SearchFile (1100099));
						// Each Min term uses the destination's sa and the scaled gsga, both still
						// unmodified at this point.
						sr = (Byte)(gsa + sr - ((QueueHelper.SearchFile (1100103) * 
							System.Math.Min(gsa * sa, sr * gsga) + 
							QueueHelper.SearchFile (1100107)) >> 
							QueueHelper.SearchFile (1100111)));
						sg = (Byte)(sga + sg - ((QueueHelper.SearchFile (1100115) * 
							System.Math.Min (sga * sa, sg * gsga) + 
							QueueHelper.SearchFile (1100119)) >> 
							QueueHelper.SearchFile (1100123)));
						sb = (Byte)(oga + sb - ((QueueHelper.SearchFile (1100127) * 
							System.Math.Min (oga * sa, sb * gsga) + 
							QueueHelper.SearchFile (1100131)) >> 
							QueueHelper.SearchFile (1100135)));
						// Updated last so the three channel lines above see the original sa.
						sa = (Byte)(gsga + sa - 
							(gsga * sa + QueueHelper.SearchFile (1100139) >> 
							QueueHelper.SearchFile (1100143)));
						// Only the slot at windowAvailable plus loi is overwritten.
						keywordsID [windowAvailable + loi] = 
							(sa << QueueHelper.SearchFile (1100147)) + 
							(sr << QueueHelper.SearchFile (1100151)) + 
							(sg << QueueHelper.SearchFile (1100155)) + sb;
					}
				}
			}
		}

		/// <summary>
		/// Byte-buffer overload: keywordsID and lastHandler keep four bytes per pixel at the offset
		/// plus a SearchFile multiple of loi plus per-field offsets, while uriSet holds one weight
		/// byte per index.
		/// </summary>
		internal override void ExtractControl (Byte[] keywordsID, 
			Int32 windowAvailable, Int32 firstCategory, Byte[] lastHandler, 
			Int32 previousLock, Byte[] uriSet, Int32 urlCollection) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1100163);
			for (; 
				loi < firstCategory; 
				loi += QueueHelper.SearchFile (1100339)) {
				if (uriSet [urlCollection + loi] > 
					(UInt32)QueueHelper.SearchFile (1100167)) {
					// Source fields are plain bytes, read in the order gsa, sga, oga, gsga, so no
					// shifting is needed.
					gsa = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100171) * loi];
					sga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100175) * loi + 
						QueueHelper.SearchFile (1100179)];
					oga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100183) * loi + 
						QueueHelper.SearchFile (1100187)];
					gsga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100191) * loi + 
						QueueHelper.SearchFile (1100195)];
					// The scaling step replaces the source locals; they are read fresh from
					// lastHandler at the next index.
					if (uriSet [urlCollection + loi] < 
						QueueHelper.SearchFile (1100199)) {
						gsa = (Byte)((gsa * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100203)) >> 
							QueueHelper.SearchFile (1100207));
						sga = (Byte)((sga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100211)) >> 
							QueueHelper.SearchFile (1100215));
						oga = (Byte)((oga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100219)) >> 
							QueueHelper.SearchFile (1100223));
						gsga = (Byte)((gsga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100227)) >> 
							QueueHelper.SearchFile (1100231));
					}
					if (gsga > (UInt32)QueueHelper.SearchFile (1100235)) {
						// Destination bytes are read as sr, sg, sb, sa, and the writes below use
						// the same index expressions.
						sr = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100239) * loi];
						sg = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100243) * loi + 
							QueueHelper.SearchFile (1100247)];
						sb = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100251) * loi + 
							QueueHelper.SearchFile (1100255)];
						sa = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100259) * loi + 
							QueueHelper.SearchFile (1100263)];
						// Same Min-based channel formula as the packed overloads; only the storage
						// layout changes.
						sr = (Byte)(gsa + sr - ((QueueHelper.SearchFile (1100267) * 
							System.Math.Min(gsa * sa, sr * gsga) + 
							QueueHelper.SearchFile (1100271)) >> 
							QueueHelper.SearchFile (1100275)));
						sg = (Byte)(sga + sg - ((QueueHelper.SearchFile (1100279) * 
							System.Math.Min(sga * sa, sg * gsga) + 
							QueueHelper.SearchFile (1100283)) >> 
							QueueHelper.SearchFile (1100287)));
						sb = (Byte)(oga + sb - ((QueueHelper.SearchFile (1100291) * 
							System.Math.Min (oga * sa, sb * gsga) + 
							QueueHelper.SearchFile (1100295)) >> 
							QueueHelper.SearchFile (1100299)));
						// Follows the channels because each of their Min terms reads the old sa.
						sa = (Byte)(gsga + sa - (gsga * sa + QueueHelper.SearchFile (1100303) >> 
							QueueHelper.SearchFile (1100307)));
						// The byte results go straight back to their four slots, with no packing.
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100311) * loi] = sr;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100315) * loi + 
							QueueHelper.SearchFile (1100319)] = sg;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100323) * loi + 
							QueueHelper.SearchFile (1100327)] = sb;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100331) * loi + 
							QueueHelper.SearchFile (1100335)] = sa;
					}
				}
			}
		}

		/// <summary>
		/// Byte-destination, single-value overload: one packed Int32 lastHandler is unpacked per
		/// index, and keywordsID is handled as four bytes per pixel.
		/// </summary>
		internal override void ExtractControl (Byte[] keywordsID, 
			Int32 windowAvailable , Int32 firstCategory, Int32 lastHandler, 
			Byte[] previousLock, Int32 uriSet) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1100343);
			for (; 
				loi < firstCategory; 
				loi += QueueHelper.SearchFile (1100519)) {
				if (previousLock [uriSet + loi] > 
					(UInt32)QueueHelper.SearchFile (1100347)) {
					// Re-unpacked each pass because the weighted scaling overwrites these four
					// locals.
					gsga = (Byte)((lastHandler >> QueueHelper.SearchFile (1100351)) & 
						QueueHelper.SearchFile (1100355));
					gsa = (Byte)((lastHandler >> QueueHelper.SearchFile (1100359)) & 
						QueueHelper.SearchFile (1100363));
					sga = (Byte)((lastHandler >> QueueHelper.SearchFile (1100367)) & 
						QueueHelper.SearchFile (1100371));
					oga = (Byte)(lastHandler & 
						QueueHelper.SearchFile (1100375));
					if (previousLock [uriSet + loi] < 
						QueueHelper.SearchFile (1100379)) {
						gsa = (Byte)((gsa * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100383)) >> 
							QueueHelper.SearchFile (1100387));
						sga = (Byte)((sga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100391)) >> 
							QueueHelper.SearchFile (1100395));
						oga = (Byte)((oga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100399)) >> 
							QueueHelper.SearchFile (1100403));
						gsga = (Byte)((gsga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100407)) >> 
							QueueHelper.SearchFile (1100411));
					}
					// Only a scaled gsga above this threshold leads to reading and writing the
					// destination bytes.
					if (gsga > (UInt32)QueueHelper.SearchFile (1100415)) {
						sr = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100419) * loi];
						sg = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100423) * loi + 
							QueueHelper.SearchFile (1100427)];
						sb = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100431) * loi + 
							QueueHelper.SearchFile (1100435)];
						sa = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100439) * loi + 
							QueueHelper.SearchFile (1100443)];
						// The smaller of each pair of cross products is what gets subtracted from
						// the field sum.
						sr = (Byte)(gsa + sr - ((QueueHelper.SearchFile (1100447) * 
							System.Math.Min (gsa * sa, sr * gsga) + 
							QueueHelper.SearchFile (1100451)) >> 
							QueueHelper.SearchFile (1100455)));
						sg = (Byte)(sga + sg - ((QueueHelper.SearchFile (1100459) * 
							System.Math.Min (sga * sa, sg * gsga) + 
							QueueHelper.SearchFile (1100463)) >> 
							QueueHelper.SearchFile (1100467)));
						sb = (Byte)(oga + sb - ((QueueHelper.SearchFile (1100471) * 
							System.Math.Min (oga * sa, sb * gsga) + 
							QueueHelper.SearchFile (1100475)) >> 
							QueueHelper.SearchFile (1100479)));
						// Computed after the channels for the same ordering reason as in the other
						// overloads.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1100483) >> 
							QueueHelper.SearchFile (1100487)));
						// Writes reuse the read offsets, so no bytes outside this pixel's four are
						// changed.
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100491) * loi] = sr;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100495) * loi + 
							QueueHelper.SearchFile (1100499)] = sg;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100503) * loi + 
							QueueHelper.SearchFile (1100507)] = sb;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100511) * loi + 
							QueueHelper.SearchFile (1100515)] = sa;
					}
				}
			}
		}

	}

}
