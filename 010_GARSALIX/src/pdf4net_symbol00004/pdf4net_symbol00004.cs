/*
 * Holds a PDF dictionary as a Hashtable of string keys to value objects, with typed getters and
 * setters over it. Reads return the stored value only when it has the expected type, otherwise the
 * supplied default; writes reuse an existing value object of the right type and otherwise put a
 * new one under the key. ToString and the stream writer both emit << ... >> with one entry per
 * line, writing a reference as its number followed by 0 R and any other value through its own
 * ToString or writer.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using GARSALIX.Components.PDF4NET.Filters;
using GARSALIX.Components.PDF4NET.Fonts;

namespace pdf4net_symbol00004 {
					internal class pdf4net_symbol00004 : global::pdf4net_symbol000061.pdf4net_symbol00001 {
						/// <summary>
						/// Keys are cast to string when written, so a non-string key makes ToString
						/// and the writer throw InvalidCastException.
						/// </summary>
						private Hashtable items;

						public pdf4net_symbol00004() {
							items = new Hashtable ();
						}

						/// <summary>
						/// Keeps the caller's table itself rather than a copy, so changes through
						/// either are seen by both.
						/// </summary>
						public pdf4net_symbol00004(Hashtable items) {
							this.items = items;
						}

						public Hashtable pdf4net_symbol00002() {
							return items;
						}

						public void pdf4net_symbol00002(Hashtable value) {
							items = value;
						}

						public override string ToString() {
							StringBuilder retVal = new StringBuilder ();
							retVal.Append ("<<");

							global::pdf4net_symbol00006.pdf4net_symbol000051 reference;

							// Entries come out in Hashtable enumeration order, which need not
							// match the order they were added in.
							foreach (DictionaryEntry de in items) {
								reference = de.Value as global::pdf4net_symbol00006.pdf4net_symbol000051;

								// For a reference whose number is 12, the entry is written as the
								// key, a space, then 12 0 R.
								if (reference != null)
									retVal.AppendFormat ("{0} {1} 0 R\n", (string)de.Key, reference.pdf4net_symbol00006 ());
								else
									retVal.AppendFormat ("{0} {1}\n", (string)de.Key, ((global::pdf4net_symbol000061.pdf4net_symbol00001)de.Value).ToString ());
							}

							retVal.Append (">>");

							return retVal.ToString ();
						}

						/// <summary>
						/// Same layout as ToString, but nested values write themselves to the
						/// stream and receive the same object id, security manager and offset as
						/// this dictionary.
						/// </summary>
						public override void pdf4net_symbol00001(int objectId, global::GARSALIX.Components.PDF4NET.Security.PDFSecurityManager securityManager, Stream stream, long offset) {
							this.pdf4net_symbol00004 (stream, "<<");

							global::pdf4net_symbol00006.pdf4net_symbol000051 reference;

							foreach (DictionaryEntry de in items) {
								reference = de.Value as global::pdf4net_symbol00006.pdf4net_symbol000051;

								if (reference != null)
									this.pdf4net_symbol00004 (stream, string.Format ("{0} {1} 0 R\n", (string)de.Key, reference.pdf4net_symbol00006 ()));
								else {
									this.pdf4net_symbol00004 (stream, string.Format ("{0} ", (string)de.Key));
									((global::pdf4net_symbol000061.pdf4net_symbol00001)de.Value).pdf4net_symbol00001 (objectId, securityManager, stream, offset);
									this.pdf4net_symbol00004 (stream, "\n");
								}
							}

							this.pdf4net_symbol00004 (stream, ">>");
						}

						/// <summary>
						/// Every value must cast to pdf4net_symbol000041.pdf4net_symbol000051;
						/// otherwise the loop throws partway, after the earlier values have already
						/// been processed.
						/// </summary>
						public override void pdf4net_symbol00003() {
							foreach(DictionaryEntry de in items)
							{
								((global::pdf4net_symbol000041.pdf4net_symbol000051)de.Value).pdf4net_symbol00003();
							}
						}
                    
						public double pdf4net_symbol00002(string key, double defaultValue) {
							// A missing key gives null from the Hashtable indexer, so missing keys
							// and keys holding another type both fall back to defaultValue.
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number != null)
								return number.pdf4net_symbol00002();
							else
								return defaultValue;
						}

						public float pdf4net_symbol00002(string key, float defaultValue) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number != null)
								return (float)number.pdf4net_symbol00002();
							else
								return defaultValue;
						}
                    
						public int pdf4net_symbol00002(string key, int defaultValue) {
							// The cast truncates toward zero: a stored 2.9 returns 2 and -2.9
							// returns -2.
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number != null)
								return (int)number.pdf4net_symbol00002();
							else
								return defaultValue;
						}
                    
						public long pdf4net_symbol00002(string key, long defaultValue) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number != null)
								return (long)number.pdf4net_symbol00002();
							else
								return defaultValue;
						}
                    
						public string pdf4net_symbol00002(string key, string defaultValue) {
							global::pdf4net_symbol000041.pdf4net_symbol000051 item = items[key] as global::pdf4net_symbol000041.pdf4net_symbol000051;
							if (item != null)
								return item.ToString();
							else
								return defaultValue;
						}

						public byte[] pdf4net_symbol00002(string key, byte[] defaultValue) {
							global::pdf4net_symbol000031.ah text = items[key] as global::pdf4net_symbol000031.ah;
							if (text != null)
								return text.pdf4net_symbol00002();
							else
								return defaultValue;
						}
                    
						public bool pdf4net_symbol00002(string key, bool defaultValue) {
							global::pdf4net_symbol000041.pdf4net_symbol00006 flag = items[key] as global::pdf4net_symbol000041.pdf4net_symbol00006;
							if (flag != null)
								return flag.pdf4net_symbol00002();
							else
								return defaultValue;
						}

						public pdf4net_symbol00004 pdf4net_symbol00002(string key, pdf4net_symbol00004 defaultValue) {
							// A dictionary stored directly wins; otherwise a reference under the
							// key is resolved through its pdf4net_symbol00004 method, and only
							// when neither is present is defaultValue returned.
							pdf4net_symbol00004 dic = items[key] as pdf4net_symbol00004;
							if (dic != null)
								return dic;

							global::pdf4net_symbol00006.pdf4net_symbol000051 ind = items[key] as global::pdf4net_symbol00006.pdf4net_symbol000051;
							if (ind != null)
								return ind.pdf4net_symbol00004();

							return defaultValue;
						}

						public void fed(string key, double value) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							// If the key holds a value of another type, it is replaced by a new
							// number object, not converted.
							if (number == null) {
								number = new global::pdf4net_symbol00001.af ();
								items[key] = number;
							}
							number.pdf4net_symbol00002 (value);
						}

						public void fee(string key, float value) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number == null) {
								number = new global::pdf4net_symbol00001.af ();
								items[key] = number;
							}
							number.pdf4net_symbol00002 ((double)value);
						}
                    
						public void fef(string key, int value) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number == null) {
								number = new global::pdf4net_symbol00001.af ();
								items[key] = number;
							}
							number.pdf4net_symbol00002 ((double)value);
						}
                    
						public void feg(string key, long value) {
							global::pdf4net_symbol00001.af number = items[key] as global::pdf4net_symbol00001.af;
							if (number == null) {
								number = new global::pdf4net_symbol00001.af ();
								items[key] = number;
							}
							// Numbers are stored as double, so a long beyond 2^53 in magnitude is
							// rounded.
							number.pdf4net_symbol00002 ((double)value);
						}
                    
						public void feh(string key, string value) {
							// Reuses a value of type pdf4net_symbol000051.pdf4net_symbol00008
							// already under the key; bqu below runs exactly the same steps.
							global::pdf4net_symbol000051.pdf4net_symbol00008 name = items[key] as global::pdf4net_symbol000051.pdf4net_symbol00008;
							if (name == null) {
								name = new global::pdf4net_symbol000051.pdf4net_symbol00008 ();
								items[key] = name;
							}
							name.pdf4net_symbol00002 (value);
						}

						public void bqu(string key, string value) {
							global::pdf4net_symbol000051.pdf4net_symbol00008 name = items[key] as global::pdf4net_symbol000051.pdf4net_symbol00008;
							if (name == null) {
								name = new global::pdf4net_symbol000051.pdf4net_symbol00008 ();
								items[key] = name;
							}
							name.pdf4net_symbol00002 (value);
						}

						public void pdf4net_symbol00002(string key, DateTime value) {
							// The date is first turned into a string by the helper, then stored as
							// a text value through pdf4net_symbol00005.
							pdf4net_symbol00005 (key, global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00001(value));
						}
                    
						public void pdf4net_symbol00005(string key, string value) {
							// Null is stored as the empty string, so the text value always
							// receives a string.
							if (value == null)
								value = "";

							global::pdf4net_symbol000031.ah text = items[key] as global::pdf4net_symbol000031.ah;
							if (text == null) {
								text = new global::pdf4net_symbol000031.ah ();
								items[key] = text;
							}
							text.pdf4net_symbol00002 (value);
							// After the string is set, the byte form is set to null, so bytes from
							// an earlier fei call are not kept next to the new text.
							text.pdf4net_symbol00002 ((byte[])null);
						}

						public void fei(string key, byte[] value) {
							global::pdf4net_symbol000031.ah text = items[key] as global::pdf4net_symbol000031.ah;
							if (text == null) {
								text = new global::pdf4net_symbol000031.ah ();
								items[key] = text;
							}
							// Only the byte form is passed here; this method does not touch the
							// string form.
							text.pdf4net_symbol00002 (value);
						}
                    
						public void fej(string key, bool value) {
							global::pdf4net_symbol000041.pdf4net_symbol00006 flag = items[key] as global::pdf4net_symbol000041.pdf4net_symbol00006;
							if (flag == null) {
								flag = new global::pdf4net_symbol000041.pdf4net_symbol00006 ();
								items[key] = flag;
							}
							flag.pdf4net_symbol00002 (value);
						}

						public void fek(string key, pdf4net_symbol00004 value) {
							// Stores the dictionary itself, not a copy, replacing whatever was
							// under the key, even a value of another type.
							items[key] = value;
						}

						public void pdf4net_symbol00002(string key, global::pdf4net_symbol00006.pdf4net_symbol000051 value) {
							items[key] = value;
						}
                    
						public void pdf4net_symbol00002(string key, float[] values) {
							global::pdf4net_symbol000011.pdf4net_symbol00004 array = items[key] as global::pdf4net_symbol000011.pdf4net_symbol00004;
							if (array == null) {
								array = new global::pdf4net_symbol000011.pdf4net_symbol00004 ();
								items[key] = array;
							}
							// An existing array is reused but handed a new list before the loop
							// appends, so the new values are not added after old ones; an empty
							// input leaves an empty list.
							array.pdf4net_symbol00002 (new global::pdf4net_symbol000011.pdf4net_symbol000011 ());
							for (int i = 0; i < values.Length; ++i) {
								global::pdf4net_symbol00001.af qitem = new global::pdf4net_symbol00001.af ((double)values[i]);
								array.pdf4net_symbol00002 ().pdf4net_symbol00001 (qitem);
							}
						}

						public void pdf4net_symbol00002(string key, double[] values) {
							global::pdf4net_symbol000011.pdf4net_symbol00004 array = items[key] as global::pdf4net_symbol000011.pdf4net_symbol00004;
							if (array == null) {
								array = new global::pdf4net_symbol000011.pdf4net_symbol00004 ();
								items[key] = array;
							}
							array.pdf4net_symbol00002 (new global::pdf4net_symbol000011.pdf4net_symbol000011 ());
							// Same steps as the float overload, except each double is stored
							// without widening.
							for (int i = 0; i < values.Length; ++i) {
								global::pdf4net_symbol00001.af qitem = new global::pdf4net_symbol00001.af (values[i]);
								array.pdf4net_symbol00002 ().pdf4net_symbol00001 (qitem);
							}
						}

					}
}
