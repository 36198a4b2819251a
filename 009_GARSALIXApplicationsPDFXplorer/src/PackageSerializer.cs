/*
 * Blends a run of pixels into the array keywordsID in place, weighting each index by its own byte
 * from a separate array. The source is either a second buffer or one packed Int32, and pixels are
 * either packed Int32 values or four bytes at a stride. Every one of the four ExtractControl
 * overrides walks loi up to firstCategory and skips indexes whose weight byte is too low. It
 * scales the source fields by the weight when that byte is below a second limit, and writes only
 * when the scaled gsga passes a threshold. Every shift, mask, limit and step comes from
 * QueueHelper.SearchFile.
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

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Has no fields, so each call works only on the arrays, offsets and values passed to it, and
	/// calls do not affect each other.
	/// </summary>
	class PackageSerializer : RegistryOptions {

		public PackageSerializer() {

		}

		/// <summary>
		/// Array-source overload. The same loi indexes keywordsID from windowAvailable, lastHandler
		/// from previousLock and uriSet from urlCollection, so each array must reach its offset
		/// plus the highest loi below firstCategory. A null or short array throws the usual
		/// NullReferenceException or IndexOutOfRangeException partway, after earlier pixels are
		/// already written.
		/// </summary>
		internal override void ExtractControl (Int32[] keywordsID, 
			Int32 windowAvailable , Int32 firstCategory, Int32[] lastHandler, 
			Int32 previousLock, Byte[] uriSet, Int32 urlCollection) {

			// gsga, gsa, sga and oga hold the four source fields; sa, sr, sg and sb hold the four
			// destination fields.
			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			// If this start value is not below firstCategory, the loop body never runs and
			// keywordsID is left unchanged.
			Int32 loi = QueueHelper.SearchFile (1100523);
			for (; 
				loi < firstCategory; 
				loi += QueueHelper.SearchFile (1100691)) {
				// An index whose weight byte is not above this threshold is skipped whole, and its
				// destination slot keeps its old value.
				if (uriSet [urlCollection + loi] > (UInt32)
					QueueHelper.SearchFile (1100527)) {
					// Each source field is cut out of the packed Int32 by a right shift and a
					// mask; the (Byte) cast keeps only the low eight bits.
					gsga = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1100531)) & 
						QueueHelper.SearchFile (1100535));
					gsa = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1100539)) & 
						QueueHelper.SearchFile (1100543));
					sga = (Byte)((lastHandler [previousLock + loi] >> 
						QueueHelper.SearchFile (1100547)) & 
						QueueHelper.SearchFile (1100551));
					oga = (Byte)(lastHandler [previousLock + loi] & 
						QueueHelper.SearchFile (1100555));
					// When the weight is under a second limit, all four source fields, gsga
					// included, are multiplied by it, given an added constant and shifted right. A
					// weight at or above the limit leaves the fields as unpacked.
					if (uriSet [urlCollection + loi] < 
						QueueHelper.SearchFile (1100559)) {
						gsa = (Byte)((gsa * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100563)) >> 
							QueueHelper.SearchFile (1100567));
						sga = (Byte)((sga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100571)) >> 
							QueueHelper.SearchFile (1100575));
						oga = (Byte)((oga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100579)) >> 
							QueueHelper.SearchFile (1100583));
						gsga = (Byte)((gsga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100587)) >> 
							QueueHelper.SearchFile (1100591));
					}
					// Only here is the destination read; if the possibly scaled gsga is at or
					// below the threshold, the pixel is left as it was.
					if (gsga > (UInt32)
						QueueHelper.SearchFile (1100595)) {
						// The destination pixel is unpacked with the same shift-and-mask pattern
						// into sa, sr, sg and sb.
						sa = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100599)) & 
							QueueHelper.SearchFile (1100603));
						sr = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100607)) & 
							QueueHelper.SearchFile (1100611));
						sg = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100615)) & 
							QueueHelper.SearchFile (1100619));
						sb = (Byte)(keywordsID [windowAvailable + loi] & 
							QueueHelper.SearchFile (1100623));
						// sa_ and gsga_ are sa and gsga subtracted from a SearchFile constant.
						// They are taken from the destination's original sa, which the channel
						// formulas below also need.
						Byte sa_ = (Byte)(QueueHelper.SearchFile (
							1100627) - sa);
						Byte gsga_ = (Byte)(QueueHelper.SearchFile (
							1100631) - gsga);
						// Each channel pairs a source field with a destination field. It sums the
						// two cross products with sa and gsga, subtracts a multiple of the two
						// fields' product, and adds each field times the other side's complement.
						// A constant is added before the right shift. The arithmetic runs in Int32
						// after byte promotion, and only the final cast cuts it to eight bits.
						sr = (Byte)((gsa * sa + sr * gsga - 
							QueueHelper.SearchFile (1100635) * gsa * sr + 
							gsa * sa_ + sr * gsga_ + 
							QueueHelper.SearchFile (1100639)) >> 
							QueueHelper.SearchFile (1100643));
						sg = (Byte)((sga * sa + sg * gsga - 
							QueueHelper.SearchFile (1100647) * sga * sg + 
							sga * sa_ + sg * gsga_ + 
							QueueHelper.SearchFile (1100651)) >> 
							QueueHelper.SearchFile (1100655));
						sb = (Byte)((oga * sa + sb * gsga - 
							QueueHelper.SearchFile (1100659) * oga * sb + 
							oga * sa_ + sb * gsga_ + 
							QueueHelper.SearchFile (1100663)) >> 
							QueueHelper.SearchFile (1100667));
						// sa is updated last because sr, sg and sb above read its old value. Since
						// + binds tighter than >>, the shift applies to gsga * sa plus the
						// constant only.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1100671) >> 
							QueueHelper.SearchFile (1100675)));
						// The four bytes are rejoined with shifts and + instead of |, and stored
						// back into the slot they were read from.
						keywordsID [windowAvailable + loi] = 
							(sa << QueueHelper.SearchFile (1100679)) + 
							(sr << QueueHelper.SearchFile (1100683)) + 
							(sg << QueueHelper.SearchFile (1100687)) + sb;
					}
				}
			}
		}

		/// <summary>
		/// Single-value overload: lastHandler is one packed Int32 source pixel applied at every
		/// index. previousLock from uriSet gives the per-index weight, and keywordsID from
		/// windowAvailable is changed in place.
		/// </summary>
		internal override void ExtractControl (Int32[] keywordsID, 
			Int32 windowAvailable, Int32 firstCategory, Int32 lastHandler, 
			Byte[] previousLock, Int32 uriSet) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1100695);
			for (; loi < firstCategory; loi += QueueHelper.SearchFile (1100863)) {
				if (previousLock [uriSet + loi] > 
					(UInt32)QueueHelper.SearchFile (1100699)) {
					// lastHandler is unpacked again at each index rather than once before the
					// loop, because the weight step overwrites gsga, gsa, sga and oga. Unpacking
					// once would rescale already scaled values on every later pixel.
					gsga = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1100703)) & 
						QueueHelper.SearchFile (1100707));
					gsa = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1100711)) & 
						QueueHelper.SearchFile (1100715));
					sga = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1100719)) & 
						QueueHelper.SearchFile (1100723));
					oga = (Byte)(lastHandler & 
						QueueHelper.SearchFile (1100727));
					// The weight limit and scaling match the array overload, but the weight now
					// comes from previousLock.
					if (previousLock [uriSet + loi] < 
						QueueHelper.SearchFile (1100731)) {
						gsa = (Byte)((gsa * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100735)) >> 
							QueueHelper.SearchFile (1100739));
						sga = (Byte)((sga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100743)) >> 
							QueueHelper.SearchFile (1100747));
						oga = (Byte)((oga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100751)) >> 
							QueueHelper.SearchFile (1100755));
						gsga = (Byte)((gsga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1100759)) >> 
							QueueHelper.SearchFile (1100763));
					}
					// A scaled gsga at or below the threshold means keywordsID is neither read nor
					// written at this index.
					if (gsga > 
						(UInt32)QueueHelper.SearchFile (1100767)) {
						sa = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100771)) & 
							QueueHelper.SearchFile (1100775));
						sr = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100779)) & 
							QueueHelper.SearchFile (1100783));
						sg = (Byte)((keywordsID [windowAvailable + loi] >> 
							QueueHelper.SearchFile (1100787)) & 
							QueueHelper.SearchFile (1100791));
						sb = (Byte)(keywordsID [windowAvailable + loi] & 
							QueueHelper.SearchFile (1100795));
						// Both complements are fixed before any channel or sa is changed.
						Byte sa_ = (Byte)(QueueHelper.SearchFile (
							1100799) - sa);
						Byte gsga_ = (Byte)(QueueHelper.SearchFile (
							1100803) - gsga);
						sr = (Byte)((gsa * sa + sr * gsga - 
							QueueHelper.SearchFile (1100807) * gsa * sr + 
							gsa * sa_ + sr * gsga_ + 
							QueueHelper.SearchFile (1100811)) >> 
							QueueHelper.SearchFile (1100815));
						sg = (Byte)((sga * sa + sg * gsga - 
							QueueHelper.SearchFile (1100819) * sga * sg + 
							sga * sa_ + sg * gsga_ + 
							QueueHelper.SearchFile (1100823)) >> 
							QueueHelper.SearchFile (1100827));
						sb = (Byte)((oga * sa + sb * gsga - 
							QueueHelper.SearchFile (1100831) * oga * sb + 
							oga * sa_ + sb * gsga_ + 
							QueueHelper.SearchFile (1100835)) >> 
							QueueHelper.SearchFile (1100839));
						// sa comes after the three channels, which all read the pre-update sa
						// through their products and sa_.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1100843) >> 
							QueueHelper.SearchFile (1100847)));
						// The packed result replaces the destination slot for this loi only.
						keywordsID [windowAvailable + loi] = 
							(sa << QueueHelper.SearchFile (1100851)) + 
							(sr << QueueHelper.SearchFile (1100855)) + 
							(sg << QueueHelper.SearchFile (1100859)) + sb;
					}
				}
			}
		}

		/// <summary>
		/// Byte-buffer overload: a pixel in keywordsID or lastHandler spans four bytes. Those bytes
		/// sit at the offset plus a SearchFile multiple of loi plus a per-field SearchFile offset,
		/// while uriSet still holds one weight byte per index.
		/// </summary>
		internal override void ExtractControl (Byte[] keywordsID, 
			Int32 windowAvailable, Int32 firstCategory, Byte[] lastHandler, 
			Int32 previousLock, Byte[] uriSet, Int32 urlCollection) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1100867);
			for (; 
				loi < firstCategory; 
				loi += QueueHelper.SearchFile (1101051)) {
				if (uriSet [urlCollection + loi] > (UInt32)
					QueueHelper.SearchFile (1100871)) {
					// Source fields are plain bytes here, so no unpacking is needed: gsa is at the
					// pixel's base index, and sga, oga and gsga are at the further offsets.
					gsa = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100875) * loi];
					sga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100879) * loi + 
						QueueHelper.SearchFile (1100883)];
					oga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100887) * loi + 
						QueueHelper.SearchFile (1100891)];
					gsga = lastHandler [previousLock + 
						QueueHelper.SearchFile (1100895) * loi + 
						QueueHelper.SearchFile (1100899)];
					// The scaling step overwrites the source locals, which are read fresh from
					// lastHandler on the next index.
					if (uriSet [urlCollection + loi] < 
						QueueHelper.SearchFile (1100903)) {
						gsa = (Byte)((gsa * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100907)) >> 
							QueueHelper.SearchFile (1100911));
						sga = (Byte)((sga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100915)) >> 
							QueueHelper.SearchFile (1100919));
						oga = (Byte)((oga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100923)) >> 
							QueueHelper.SearchFile (1100927));
						gsga = (Byte)((gsga * uriSet [urlCollection + loi] + 
							QueueHelper.SearchFile (1100931)) >> 
							QueueHelper.SearchFile (1100935));
					}
					if (gsga > (UInt32)QueueHelper.SearchFile (1100939)) {
						// Destination bytes are read in the order sr, sg, sb, sa, and the
						// write-back below uses the same four index expressions.
						sr = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100943) * loi];
						sg = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100947) * loi + 
							QueueHelper.SearchFile (1100951)];
						sb = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100955) * loi + 
							QueueHelper.SearchFile (1100959)];
						sa = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1100963) * loi + 
							QueueHelper.SearchFile (1100967)];
						// Taken from the destination's stored sa before the channel formulas run.
						Byte sa_ = (Byte)(QueueHelper.SearchFile (1100971) - sa);
						Byte gsga_ = (Byte)(QueueHelper.SearchFile (1100975) - gsga);
						// Same channel formula as the packed overloads; only the storage layout
						// differs.
						sr = (Byte)((gsa * sa + sr * gsga - 
							QueueHelper.SearchFile (1100979) * gsa * sr + 
							gsa * sa_ + sr * gsga_ + 
							QueueHelper.SearchFile (1100983)) >> 
							QueueHelper.SearchFile (1100987));
						sg = (Byte)((sga * sa + sg * gsga - 
							QueueHelper.SearchFile (1100991) * sga * sg + 
							sga * sa_ + sg * gsga_ + 
							QueueHelper.SearchFile (1100995)) >> 
							QueueHelper.SearchFile (1100999));
						sb = (Byte)((oga * sa + sb * gsga - 
							QueueHelper.SearchFile (1101003) * oga * sb + 
							oga * sa_ + sb * gsga_ + 
							QueueHelper.SearchFile (1101007)) >> 
							QueueHelper.SearchFile (1101011));
						// Updated after the channels, which depend on the old sa.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1101015) >> 
							QueueHelper.SearchFile (1101019)));
						// Each result is already a Byte, so the four values go straight back into
						// the bytes they came from, with no packing.
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101023) * loi] = sr;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101027) * loi + 
							QueueHelper.SearchFile (1101031)] = sg;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101035) * loi + 
							QueueHelper.SearchFile (1101039)] = sb;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101043) * loi + 
							QueueHelper.SearchFile (1101047)] = sa;
					}
				}
			}
		}

		/// <summary>
		/// Byte-destination, single-value overload: lastHandler is one packed Int32 unpacked per
		/// index as in the second overload, and keywordsID is read and written as four bytes per
		/// pixel as in the third.
		/// </summary>
		internal override void ExtractControl (Byte[] keywordsID, 
			Int32 windowAvailable, Int32 firstCategory, Int32 lastHandler, 
			Byte[] previousLock, Int32 uriSet) {

			Byte sa, sr, sg, sb, sga, gsa, gsga, oga;
			Int32 loi = QueueHelper.SearchFile (1101055);
			for (; 
				loi < firstCategory; 
				loi += QueueHelper.SearchFile (1101239)) {
				// The per-index weight comes from previousLock at uriSet plus loi, one byte for
				// each pixel.
				if (previousLock [uriSet + loi] > 
					(UInt32)QueueHelper.SearchFile (1101059)) {
					// Unpacked inside the loop because the scaling step overwrites these locals at
					// each weighted index.
					gsga = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1101063)) & 
						QueueHelper.SearchFile (1101067));
					gsa = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1101071)) & 
						QueueHelper.SearchFile (1101075));
					sga = (Byte)((lastHandler >> 
						QueueHelper.SearchFile (1101079)) & 
						QueueHelper.SearchFile (1101083));
					oga = (Byte)(lastHandler & 
						QueueHelper.SearchFile (1101087));
					if (previousLock [uriSet + loi] < 
						QueueHelper.SearchFile (1101091)) {
						gsa = (Byte)((gsa * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1101095)) >> 
							QueueHelper.SearchFile (1101099));
						sga = (Byte)((sga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1101103)) >> 
							QueueHelper.SearchFile (1101107));
						oga = (Byte)((oga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1101111)) >> 
							QueueHelper.SearchFile (1101115));
						gsga = (Byte)((gsga * previousLock [uriSet + loi] + 
							QueueHelper.SearchFile (1101119)) >> 
							QueueHelper.SearchFile (1101123));
					}
					// Past this gate, the destination's four bytes are loaded, blended and stored
					// back.
					if (gsga > (UInt32)QueueHelper.SearchFile (1101127)) {
						sr = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101131) * loi];
						sg = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101135) * loi + 
							QueueHelper.SearchFile (1101139)];
						sb = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101143) * loi + 
							QueueHelper.SearchFile (1101147)];
						sa = keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101151) * loi + 
							QueueHelper.SearchFile (1101155)];
						// sa_ and gsga_ are fixed here so the later change to sa does not affect
						// the channels.
						Byte sa_ = (Byte)(QueueHelper.SearchFile (1101159) - sa);
						Byte gsga_ = (Byte)(QueueHelper.SearchFile (1101163) - gsga);
						sr = (Byte)((gsa * sa + sr * gsga - 
							QueueHelper.SearchFile (1101167) * gsa * sr + 
							gsa * sa_ + sr * gsga_ + 
							QueueHelper.SearchFile (1101171)) >> 
							QueueHelper.SearchFile (1101175));
						sg = (Byte)((sga * sa + sg * gsga - 
							QueueHelper.SearchFile (1101179) * sga * sg + 
							sga * sa_ + sg * gsga_ + 
							QueueHelper.SearchFile (1101183)) >> 
							QueueHelper.SearchFile (1101187));
						sb = (Byte)((oga * sa + sb * gsga - 
							QueueHelper.SearchFile (1101191) * oga * sb + 
							oga * sa_ + sb * gsga_ + 
							QueueHelper.SearchFile (1101195)) >> 
							QueueHelper.SearchFile (1101199));
						// The last field to change, for the same ordering reason as in the other
						// overloads.
						sa = (Byte)(gsga + sa - (gsga * sa + 
							QueueHelper.SearchFile (1101203) >> 
							QueueHelper.SearchFile (1101207)));
						// Writes reuse the read offsets, so each pixel's four bytes are updated in
						// place and no other bytes are touched.
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101211) * loi] = sr;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101215) * loi + 
							QueueHelper.SearchFile (1101219)] = sg;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101223) * loi + 
							QueueHelper.SearchFile (1101227)] = sb;
						keywordsID [windowAvailable + 
							QueueHelper.SearchFile (1101231) * loi + 
							QueueHelper.SearchFile (1101235)] = sa;
					}
				}
			}
		}

	}

}
