/*
 * Builds a Unicode-mapping CMap as a PDF stream object from a table whose int keys are codes and
 * whose int values are the mapped characters. Both writers sort the keys ascending with this
 * object's own Compare, declare one codespace range from the lowest to the highest code, then emit
 * one-to-one bfrange entries in blocks of at most 100. pdf4net_symbol00003 reads the document set
 * through the setter, while SaveObject uses the document passed in, adds a FlateDecode filter
 * entry and reports the written byte count back to that document.
 */
using System;
using System.Collections;
using System.IO;

using System.Text;
using System.Globalization;

namespace pdf4net_symbol000031 {
					/// <summary>
					/// Summary description for CMapBuilder.
					/// </summary>
					internal class pdf4net_symbol000061 : GARSALIX.Components.PDF4NET.PDFObject, IComparer {
                    
						/// <summary>
						/// Read only by pdf4net_symbol00003, which uses its SecurityManager, so it
						/// must be set through the setter before that method runs.
						/// </summary>
						private GARSALIX.Components.PDF4NET.PDFDocument document;
                    
						private Hashtable glyphMap = null;
                    
						/// <summary>
						/// The table is kept as given, not copied, so later changes to it show up
						/// in the next write.
						/// </summary>
						internal pdf4net_symbol000061(Hashtable glyphsToChars) {
							glyphMap = glyphsToChars;
						}

						internal GARSALIX.Components.PDF4NET.PDFDocument pdf4net_symbol00001() {
							return document;
						}

						internal void pdf4net_symbol00001(GARSALIX.Components.PDF4NET.PDFDocument value) {
							document = value;
						}
                    
						internal override void pdf4net_symbol00003(Stream pdfStream, ref int counter) {
							base.pdf4net_symbol00003 (pdfStream, ref counter);

							// The cast to int[] needs every key to be a boxed int; Array.Sort with
							// this comparer then orders them ascending.
							int[] cids = (int[])(new ArrayList(glyphMap.Keys).ToArray(typeof(int)));
							Array.Sort(cids, this);

							MemoryStream tempStream = new MemoryStream ();
							string header = "/CIDInit /ProcSet findresource begin\n" +
								"12 dict begin\nbegincmap\n" +
								"/CIDSystemInfo << /Registry (Adobe)/Ordering (UCS)/Supplement 0>> def\n" +
								"/CMapName /Adobe-Identity-UCS def\n" +
								"/CMapType 2 def\n" +
								"1 begincodespacerange\n";
							// With sorted codes 0x0041, 0x0042 and 0x00FF the range line is
							// <0041><00FF>; X04 gives at least four hex digits.
							string cidCodes = cids.Length > 0 ? "<" + cids[0].ToString("X04") + "><" + cids[cids.Length - 1].ToString("X04") + ">\n" : "";
							StringBuilder sb = new StringBuilder(header + cidCodes +
								"endcodespacerange\n");
							int rangeCount = 0;
							for (int i = 0; i < cids.Length; i++) {
								if (rangeCount == 0) {
									if (i != 0)
										sb.Append("endbfrange\n");

									// Opens a block sized to what is left, capped at 100: for 250
									// codes the blocks hold 100, 100 and 50 entries, each closed
									// before the next opens.
									rangeCount = Math.Min(100, cids.Length - i);
									sb.Append(rangeCount).Append(" beginbfrange\n");
								}

								rangeCount--;
								// Each entry maps a single code to itself as a range, with the
								// table's value as the target, e.g. code 0x41 mapped to 0x61 gives
								// <0041><0041><0061>.
								sb.AppendFormat("<{0:X04}><{0:X04}><{1:X04}>\n", cids[i], (int)glyphMap[cids[i]]);
							}
							sb.Append("endbfrange\nendcmap\nCMapName currentdict /CMap defineresource pop\nend end\n");

							writeStringToStream (tempStream, sb.ToString());

							// The whole CMap text goes through the helper with this object's
							// number, and the Length entry below is taken from the returned
							// buffer, not from the text.
							byte[] buffer = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)base.pdf4net_symbol00001(), 0, tempStream.ToArray());

							string objBegin = base.pdf4net_symbol00001().ToString (CultureInfo.InvariantCulture) + " 0 obj\n" +
								"<<\n/Length " + buffer.Length.ToString(CultureInfo.InvariantCulture) + "\n>>\n" +
								"stream\n";
							string objEnd = "\nendstream\nendobj\n";

							writeStringToStream (pdfStream, objBegin);
							pdfStream.Write (buffer, 0, buffer.Length);
							writeStringToStream (pdfStream, objEnd);

							tempStream.Close ();
							tempStream = null;
						}

						public int Compare(object o1, object o2)
						{
							int l = (int)o1;
							int r = (int)o2;
							if (l < r)
								return -1;
							else if (l == r)
								return 0;
							else
								return 1;
						}

						protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, Stream pdfStream) {
							int[] cids = (int[])(new ArrayList(glyphMap.Keys).ToArray(typeof(int)));
							Array.Sort(cids, this);
							string cidCodes = cids.Length > 0 ? "<" + cids[0].ToString("X04") + "><" + cids[cids.Length - 1].ToString("X04") + ">\n" : "";
							StringBuilder sb = new StringBuilder("/CIDInit /ProcSet findresource begin\n" +
									"12 dict begin\nbegincmap\n" +
									"/CIDSystemInfo << /Registry (Adobe)/Ordering (UCS)/Supplement 0>> def\n" +
									"/CMapName /Adobe-Identity-UCS def\n" +
									"/CMapType 2 def\n" +
									"1 begincodespacerange\n" + cidCodes +
									"endcodespacerange\n");
							int i = 0;
							for (int k = 0; k < cids.Length; ++k) {
								if (i == 0) {
									if (k != 0)
										sb.Append("endbfrange\n");
									i = Math.Min(100, cids.Length - k);
									sb.Append(i).Append(" beginbfrange\n");
								}
								--i;
								sb.AppendFormat("<{0:X04}><{0:X04}><{1:X04}>\n", cids[k], (int)glyphMap[cids[k]]);
							}
							sb.Append("endbfrange\nendcmap\nCMapName currentdict /CMap defineresource pop\nend end\n");

							MemoryStream tempStream = new MemoryStream();
							WriteObjectToStream(tempStream, sb);
							byte[] buf = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(tempStream.ToArray(), doc.SecurityManager, (int)objectID);

							string objBeg = objectID.ToString(CultureInfo.InvariantCulture) + " 0 obj\n<<\n/Filter /FlateDecode\n/Length " + buf.Length + "\n>>\nstream\n";
							long objStreamPos = pdfStream.Position;
							WriteObjectToStream(pdfStream, objBeg);
							pdfStream.Write(buf, 0, buf.Length);
							WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");
							// Passes the object number and the number of bytes just written for
							// it, measured from the position before the object header.
							doc.pdf4net_symbol00001(objectID, pdfStream.Position - objStreamPos);
						}

					}
}
