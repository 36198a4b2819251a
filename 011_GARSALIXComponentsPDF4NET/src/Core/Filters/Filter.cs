/*
 * Decodes PDF stream data through the chain of filters named in a stream dictionary. ShowPane
 * first collects the filter names and their decode parameters into two parallel arrays, one entry
 * per filter. SortEmulator then runs each filter in order, each result feeding the next, and
 * FindProject does the same for all but the last filter, which it decodes straight into a
 * PDFImageStream. The remaining methods are the individual decoders, mostly paired as a wrapper
 * that returns a new PDFBlockStream and an overload that writes into a caller-supplied stream:
 * run-length, hex-pair, base-85, predictor and interlace decoding. Flate work goes through
 * CleanMemory and NetworkType.
 */
using System;
using System.Collections.Generic;
using System.IO;

using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Core.Filters
{
    /// <summary>
    /// This class allows to compress and decompress streams.
    /// Compression methods are also called encoders, decompression - decoders.
    /// Decoders convert encoded data to unencoded.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Filter
    {
        /// <summary>
        /// Fills managerMap with the stream's filter names and messageCount with their decode
        /// parameters, so that messageCount[i] belongs to managerMap[i]. Both arrays are appended
        /// to, never cleared, so callers should pass empty arrays. Some entries are then rewritten
        /// to suit the decoders that SortEmulator and FindProject pick for each name.
        /// </summary>
        internal static void ShowPane(PDFCosStream lastHandler, PDFCosArray managerMap, PDFCosArray messageCount){                
                                
                        // The Filter entry may be an array of names or a single name; when it is
                        // neither, no filter is added.
                        PDFCosArray filters = lastHandler[PDFNames.Filter] as PDFCosArray;
                        PDFCosName filter;
                        if (filters == null)
                        {
                            filter = lastHandler[PDFNames.Filter] as PDFCosName;
                            if (filter != null)
                                managerMap.Add((IPDFCosObject)filter);
                                       
                        }
                        else
                            managerMap.AddRange(filters);
                        // DecodeParms is handled the same way: an array of dictionaries or a
                        // single dictionary.
                        PDFCosArray filterparms = lastHandler[PDFNames.DecodeParms] as PDFCosArray;
                        PDFCosDictionary parms;
                        if (filterparms == null)
                        {
                            parms = lastHandler[PDFNames.DecodeParms] as PDFCosDictionary;
                            if (parms != null)
                               messageCount.Add((IPDFCosObject)parms);
                                             
                        }
                        else
                        	messageCount.AddRange(filterparms);
                        // Appends one null per filter, so messageCount[i] exists for every i even
                        // when DecodeParms is missing or shorter than the filter list; any unused
                        // nulls stay at the end.
                        for (int i = 0; i < managerMap.Length; i++)              
                                messageCount.Add((IPDFCosObject)(PDFCosNull.SortVector));                       
                        for (int i = 0; i < managerMap.Length; i++)
                        {
                        	string filtername = (managerMap[i] as PDFCosName).Value;
                        	
                        	// For these two names the parameter slot is replaced by the stream
                        	// object itself, which the matching branch in SortEmulator and
                        	// FindProject later reads as its parameter dictionary.
                        	if (filtername == TreeNodeStack.SortEmulator(26184) || filtername == TreeNodeStack.SortEmulator(26141))
                        	{
                        		messageCount[i] = (IPDFCosObject)lastHandler;                        	
                        	}
                        	else if (filtername == TreeNodeStack.SortEmulator(411590) || filtername == TreeNodeStack.SortEmulator(461253))
                        	{
                        		// For these names, the stream's Height value is copied into the
                        		// filter's own parameters, but only when a parameter dictionary
                        		// exists.
                        		PDFCosDictionary params0 = messageCount[i] as PDFCosDictionary;
                                
                        		if(params0 != null){
										params0[PDFNames.Height] = lastHandler[PDFNames.Height];
								}
                        	}                        	
                        	else if (filtername == TreeNodeStack.SortEmulator(413291) || filtername == TreeNodeStack.SortEmulator(461262) || filtername == TreeNodeStack.SortEmulator(414389) || filtername == TreeNodeStack.SortEmulator(461269))
                        	{
                        		
                        		// For these names, a parameter dictionary moves to a new entry
                        		// inserted directly after the filter. The new entry's name is the
                        		// one SortEmulator sends to CleanProcess, so predictor handling
                        		// runs as a separate step after the main decoder. The inserted
                        		// name matches no branch here, so the loop passes over it on the
                        		// next turn.
                        		PDFCosDictionary parms0 = messageCount[i] as PDFCosDictionary;
                                
                        		if(parms0 != null){
										// The original filter keeps a null parameter slot.
										messageCount[i] = (IPDFCosObject)(PDFCosNull.SortVector);
                                        managerMap.Insert(i+1, new PDFCosName(TreeNodeStack.SortEmulator(461278)));
                                        messageCount.Insert(i+1, (IPDFCosObject)parms0);
								}
							}
						}
				}
        
        /// <summary>
        /// Runs every filter in managerMap over lastHandler in array order, each stage reading the
        /// previous stage's output. messageCount supplies the parameters at the same index.
        /// managerPosition chooses between ReduceFunction and EditPath for one pair of names, and
        /// it is passed on to XmlFileInfo. A name that matches no branch leaves the data unchanged.
        /// </summary>
        internal static PDFStream SortEmulator(PDFStream lastHandler, PDFCosArray managerMap, PDFCosArray messageCount, bool managerPosition)
        {         

				PDFStream tmpword = lastHandler;

				for (int i = 0; i < managerMap.Length; i++) {

					// The name is compared through ToString(), whereas ShowPane reads
					// PDFCosName.Value.
					String fit = managerMap[i].ToString();
					if (fit == TreeNodeStack.SortEmulator(411090) || fit == TreeNodeStack.SortEmulator(461301)) {
						tmpword = SaveConfig(tmpword);
					} else if (fit == TreeNodeStack.SortEmulator(411061) || fit == TreeNodeStack.SortEmulator(461310)) {
						tmpword = AddBuilder(tmpword);
					} else if (fit == TreeNodeStack.SortEmulator(416494) || fit == TreeNodeStack.SortEmulator(410356)) {
						tmpword = ToggleFunction(tmpword);
					} else if (fit == TreeNodeStack.SortEmulator(413291) || fit == TreeNodeStack.SortEmulator(461262)) {
						if (managerPosition) {
							tmpword = ReduceFunction(tmpword);
						} else {
							tmpword = EditPath(tmpword);
						}
					} else if (fit == TreeNodeStack.SortEmulator(461278)) {
						// The predictor step runs only when its parameters are a dictionary.
						// ShowPane only inserts this name with one.
						PDFCosDictionary fparms = messageCount[i] as PDFCosDictionary;
						if (fparms != null) {
							tmpword = CleanProcess(tmpword, fparms);
						}
					} else if (fit == TreeNodeStack.SortEmulator(411590) || fit == TreeNodeStack.SortEmulator(461253)) {
						DomainSettings test = new DomainSettings(messageCount[i] as PDFCosDictionary);
						tmpword = test.EnableDockingPane(tmpword);
					} else if (fit == TreeNodeStack.SortEmulator(414047) || fit == TreeNodeStack.SortEmulator(461319)) {
						// If this decoder throws, the current stream is truncated to zero length,
						// and later filters see empty input.
						try {
							XmlFileSite testowa = new XmlFileSite(
									messageCount[i] as PDFCosDictionary);
							tmpword = testowa.SortEmulator(tmpword);
						} catch {
							tmpword.SetLength(0);
						}
					} else if (fit == TreeNodeStack.SortEmulator(26184) || fit == TreeNodeStack.SortEmulator(26141)) {
						XmlFileInfo barefileInfo = new XmlFileInfo(
								messageCount[i] as PDFCosDictionary);
						// The managerPosition flag is forwarded to the decoder before it runs.
						barefileInfo.SaveConfig = managerPosition;
						PDFStream barefile = barefileInfo.CleanMemory(tmpword, false,
								true);
						tmpword = barefile;
					} else if (fit == TreeNodeStack.SortEmulator(414099) || fit == TreeNodeStack.SortEmulator(26150)) {
						// A failure in this decoder is swallowed, and tmpword keeps the data from
						// before this step.
						try {
							int xx = 0;
							int yy = 0;
							TreeNodeEventArgs tn_args = new TreeNodeEventArgs();
							tmpword = tn_args.SortEmulator(tmpword, false, ref xx, ref yy);
						} catch {
						}
					} else if (fit == TreeNodeStack.SortEmulator(414389) || fit == TreeNodeStack.SortEmulator(461269)) {
						LzwFilter lzwfilter = new LzwFilter(messageCount[i] as PDFCosDictionary);
						// BeginDecode has to run before InsertDisk. On an exception the previous
						// stage's output is kept.
						lzwfilter.BeginDecode();
						try {
							tmpword = lzwfilter.InsertDisk(tmpword);
						} catch {
						}

					}

				} /* koniec for */

				// The result is rewound only when at least one filter ran. With no filters, the
				// input comes back with its position unchanged.
				if (tmpword != null)
					if (managerMap.Length > 0)
						tmpword.Position = 0;

				return tmpword;
        }

        /// <summary>
        /// Decodes into a PDFImageStream. All filters except the last go through SortEmulator, and
        /// the last one writes straight into the image stream. It removes the last name from the
        /// caller's managerMap, so the array is one shorter afterwards. messageCount is not
        /// trimmed. previousAddress and variableID are passed by reference to one decoder and may
        /// be updated by it.
        /// </summary>
        internal static PDFImageStream FindProject(PDFStream lastHandler, PDFCosArray managerMap, PDFCosArray messageCount, bool managerPosition, bool activeWindow, bool urlDisposed, int propStoreDisposed, ref int previousAddress, ref int variableID)
        {         
        		// Index of the last filter, or -1 when there are none.
        		int width = managerMap.Length - 1;

                // Default name used when there are no filters. It leads to the plain copy branch
                // below.
                PDFCosName name = new PDFCosName(TreeNodeStack.SortEmulator(1607));

                PDFCosDictionary parms = null;

                if (width >= 0)
                {
                    // The last filter and its parameters are taken out before the rest of the
                    // chain runs, so SortEmulator does not apply it twice.
                    name = managerMap[width] as PDFCosName;                    
                    parms = messageCount[width] as PDFCosDictionary;
                    managerMap.RemoveAt(width);               
                }
                
                // Note that activeWindow, not managerPosition, is the flag SortEmulator receives.
                PDFStream myParent = SortEmulator(lastHandler, managerMap, messageCount, activeWindow);
				
                string filtername = name.ToString();
                PDFImageStream myItem;
                // When managerPosition is false, these last filters are not applied at all. The
                // still-encoded bytes are copied into an image stream sized to the data length.
                if ((filtername == TreeNodeStack.SortEmulator(26184) || filtername == TreeNodeStack.SortEmulator(26141) || filtername == TreeNodeStack.SortEmulator(414099) || filtername == TreeNodeStack.SortEmulator(26150)) && !managerPosition) {
				myItem = new PDFImageStream((int) myParent.Length, 1);
				for (int i = 0; i < myItem.Strips.Length; i++) {
					int xx = myParent.Read(myItem.Strips[i], 0, myItem.Strips[i].Length);
				}
			} else {
				// Otherwise the image stream is built from propStoreDisposed and variableID.
				// variableID is read here, before the decoder below can change it.
				myItem = new PDFImageStream(propStoreDisposed, variableID);
				// With no filter, the data is copied strip by strip into the image buffers.
				if (filtername == TreeNodeStack.SortEmulator(1607)) {
					for (int i = 0; i < myItem.Strips.Length; i++) {
						int xx = myParent.Read(myItem.Strips[i], 0, myItem.Strips[i].Length);
					}
				} else if (filtername == TreeNodeStack.SortEmulator(411090) || filtername == TreeNodeStack.SortEmulator(461301)) {
					SaveConfig(myParent, myItem);
				} else if (filtername == TreeNodeStack.SortEmulator(411061) || filtername == TreeNodeStack.SortEmulator(461310)) {
					AddBuilder(myParent, myItem);
				} else if (filtername == TreeNodeStack.SortEmulator(416494) || filtername == TreeNodeStack.SortEmulator(410356)) {
					ToggleFunction(myParent, myItem);
				} else if (filtername == TreeNodeStack.SortEmulator(413291) || filtername == TreeNodeStack.SortEmulator(461262)) {
					if (activeWindow) {
						ReduceFunction(myParent, myItem);
					} else {
						EditPath(myParent, myItem);
					}
				} else if (filtername == TreeNodeStack.SortEmulator(461278)) {
					if (parms != null) {
						CleanProcess(myParent, parms, myItem);
					}
				} else if (filtername == TreeNodeStack.SortEmulator(411590) || filtername == TreeNodeStack.SortEmulator(461253)) {
					DomainSettings test = new DomainSettings(parms);
					test.EnableDockingPane(myParent, myItem);
				} else if (filtername == TreeNodeStack.SortEmulator(414047) || filtername == TreeNodeStack.SortEmulator(461319)) {
					try {
						XmlFileSite testowa = new XmlFileSite(parms);
						testowa.SortEmulator(myParent, myItem);
					} catch {
						myItem.SetLength(0);
					}
				} else if (filtername == TreeNodeStack.SortEmulator(26184) || filtername == TreeNodeStack.SortEmulator(26141)) {
					XmlFileInfo barefile = new XmlFileInfo(parms);
					barefile.SaveConfig = activeWindow;
					barefile.CleanMemory(myParent, myItem, false, true);
				} else if (filtername == TreeNodeStack.SortEmulator(414099) || filtername == TreeNodeStack.SortEmulator(26150)) {
					try {
						TreeNodeEventArgs tn_args = new TreeNodeEventArgs();
						// This decoder gets urlDisposed and both ref counters. Its exceptions are
						// swallowed, which leaves whatever it had written.
						tn_args.SortEmulator(myParent, myItem, urlDisposed, ref previousAddress, ref variableID);
					} catch {
					}
				} else if (filtername == TreeNodeStack.SortEmulator(414389) || filtername == TreeNodeStack.SortEmulator(461269)) {
					LzwFilter lzwfilter = new LzwFilter(parms);
					lzwfilter.BeginDecode();
					try {
						lzwfilter.Decode(myParent, myItem);
					} catch {
					}

				}
			}

                // The result is always rewound before it is returned.
                myItem.Position = 0;
                
                return myItem;
        }

        /// <summary>
        /// Run-length decodes lastHandler into a new PDFBlockStream.
        /// </summary>
        internal static PDFBlockStream ToggleFunction(Stream lastHandler)
        {
        				PDFBlockStream ret = new PDFBlockStream();
                        ToggleFunction(lastHandler, ret);
                        return ret;
        }
        
        /// <summary>
        /// Run-length decoding. A length byte L from 0 to 127 copies the next L+1 bytes. L from 129
        /// to 255 repeats the next byte 257-L times; for example, 254 followed by 0x41 writes three
        /// 0x41 bytes. 128 or end of input stops. Literal runs go through a 128-byte buffer, which
        /// is enough for the largest run of 128.
        /// </summary>
        internal static void ToggleFunction(Stream lastHandler, PDFStream managerMap)
        {

                        byte[] compressedBuf = new byte[128];
                        int files = 0, packet_count = 0;
                        long ret_image_length = -1;
                        bool isShown = false;

                        // When the target is a PDFImageStream, its length is a capacity limit for
                        // literal runs. -1 means no limit.
                        PDFImageStream retImage_d = managerMap as PDFImageStream;
                        if (retImage_d != null)
                        {
                            ret_image_length = retImage_d.Length;
                        }
                        
                        while (true)
                        {
                                files = lastHandler.ReadByte();
                                // 128 is the end marker. Running out of input ends decoding the
                                // same way.
                                if (files == 128 || files == -1)
                                        break;
                                if (files < 128)
                                {
                                        if (ret_image_length != -1) {
                                        	// A literal run that would go past the image capacity
                                        	// is cut to exactly the space left, and decoding stops
                                        	// after it. For example, with 2 bytes left and L = 4,
                                        	// only 2 bytes are written.
                                        	if (files + 1 > ret_image_length - managerMap.Position) { 
                                        		files = (int) (ret_image_length - managerMap.Position - 1); 
                                        		isShown = true;
                                        	}
                                        }
                                        packet_count = lastHandler.Read(compressedBuf, 0, files + 1);
                                        managerMap.Write(compressedBuf, 0, packet_count);               	
                                        // A short read means the input ended inside a literal run.
                                        if (packet_count != files + 1 || isShown) {
                                        	break;
                                        }
                                        continue;
                                }
                                packet_count = lastHandler.ReadByte();
                                if (packet_count == -1)
                                        break;
                                // A repeat run writes 257-L bytes, so L = 129 gives 128 copies and
                                // L = 255 gives 2.
                                for (int rhid = 0; rhid < 257 - files; rhid++)
                                	managerMap.WriteByte((byte)(packet_count));
                        }
                        // Rewinds the output so callers can read it right away.
                        managerMap.Position = 0;
        }

        /// <summary>
        /// Hex-pair decodes lastHandler into a new PDFBlockStream.
        /// </summary>
        internal static PDFBlockStream SaveConfig(Stream lastHandler)
        {
                        PDFBlockStream ret = new PDFBlockStream();
                        SaveConfig(lastHandler, ret);
                        return ret;
        }

        /// <summary>
        /// Builds one output byte from each two characters accepted by ViewAttribute.SortEmulator.
        /// The first value goes into the high four bits and the second into the low four; for
        /// values 4 and 10 the byte is (4 &lt;&lt; 4) | 10 = 74. delta records whether a first half
        /// is waiting.
        /// </summary>
        internal static void SaveConfig(Stream lastHandler, PDFStream managerMap)
        {
                        int files = 0, aletter = 0;
                        bool delta = false;
                        while (true) {
                                int ch = lastHandler.ReadByte();
                                if (ch < 0) {
                                        break;
                                }
                                // Characters accepted by ReferenceSettings.ToggleFunction are
                                // skipped. Any other character ends decoding without an error.
                                if (ViewAttribute.SortEmulator(ch)) {
                                        if (delta == false) {
                                                files = ViewAttribute.FindProject(ch);
                                                delta = true;
                                        } else {
                                                aletter = ViewAttribute.FindProject(ch);
                                                aletter = (files << 4) | aletter;
                                                managerMap.WriteByte((byte)aletter);
                                                delta = false;
                                        }
                                } else if (ch == 0x3e) {
                                        if (delta == false) {
                                                break;
                                        }
                                        aletter = files << 4;
                                        managerMap.WriteByte((byte)aletter);
                                        break;
                                } else if (ReferenceSettings.ToggleFunction(ch)) {
                                } else {
                                        break;
                                }
                        }
                        managerMap.Position = 0;
        }

        /// <summary>
        /// Base-85 decodes lastHandler into a new PDFBlockStream.
        /// </summary>
        internal static PDFBlockStream AddBuilder(Stream lastHandler)
        {
                        PDFBlockStream ret = new PDFBlockStream();
                        AddBuilder(lastHandler, ret);
                        return ret;
        }

        /// <summary>
        /// Base-85 decoding. Each character from '!' to 'u' is a digit from 0 to 84, and every five
        /// digits form one 32-bit big-endian value written as four bytes. files counts the digits
        /// gathered so far, and aletter holds the running value.
        /// </summary>
        internal static void AddBuilder(Stream lastHandler, PDFStream managerMap)
        {
                        int files = 0, aletter = 0;
                        while (true) {
                                int ch = lastHandler.ReadByte();
                                if (ch < 0) {
                                        break;
                                }
                                if (ch >= '!' && ch <= 'u') {
                                	if (files == 4) {
                                		// The fifth digit completes the group. The int arithmetic
                                		// wraps in the default unchecked context, but the low 32
                                		// bits that the shifts take out are still the group value.
                                		aletter = aletter * 85 + (ch - 33);
                                		managerMap.WriteByte((byte)(aletter >> 24));
                                		managerMap.WriteByte((byte)(aletter >> 16));
                                		managerMap.WriteByte((byte)(aletter >> 8));
                                		managerMap.WriteByte((byte)(aletter));
                                		aletter = 0;
                                		files = 0;
                                	} else {
                                		aletter = aletter * 85 + (ch - 33);
                                		files++;
                                	}
                                } else if (ch == 'z' && files == 0) {
                                    managerMap.WriteByte((byte)0);
                                    managerMap.WriteByte((byte)0);
                                    managerMap.WriteByte((byte)0);
                                    managerMap.WriteByte((byte)0);
                                } else if (ch == '~') {
                                	ch = lastHandler.ReadByte();
                                	switch (files) {
                                		// A partial group of zero or one digit adds no bytes.
                                		case 1:
                                		case 0:
                                	            break;
                                		case 2: {
                                			// Two digits: the value is scaled by 85^3 to a full
                                			// five-digit width, 0xFFFFFF is added to round up, and
                                			// one byte is written.
                                			aletter = aletter * 614125 + 16777215;
                                			managerMap.WriteByte((byte)(aletter >> 24));
                                			break;
                                		}
                                		case 3: {
                                			// Three digits: scaled by 85^2 plus 0xFFFF, and two
                                			// bytes are written.
                                			aletter = aletter * 7225 + 65535;
                                			managerMap.WriteByte((byte)(aletter >> 24));
                                			managerMap.WriteByte((byte)(aletter >> 16));
                                			break;
                                		}
                                		case 4: {
                                			// Four digits: scaled by 85 plus 0xFF, and three bytes
                                			// are written.
                                			aletter = aletter * 85 + 255;
                                			managerMap.WriteByte((byte)(aletter >> 24));
                                			managerMap.WriteByte((byte)(aletter >> 16));
                                			managerMap.WriteByte((byte)(aletter >> 8));
                                			break;
                                		}
                                		default: break;
                                	}
                                	break;
                                } else if (ReferenceSettings.ToggleFunction(ch)) {
                                } else {
                                        // Skippable characters, as judged by
                                        // ReferenceSettings.ToggleFunction, are ignored. Anything
                                        // else stops decoding.
                                        break;
                                }
                        }
                        managerMap.Position = 0;
        }
        
        /// <summary>
        /// Feeds all of lastHandler through a NetworkType in 4096-byte chunks, writing to
        /// managerMap in the mode given by messageCount. It returns the number of bytes added to
        /// managerMap after its starting position, and it always rewinds managerMap to 0.
        /// </summary>
        private static long CleanMemory(Stream lastHandler, Stream managerMap, DiskSite messageCount)
        {	                                
		long start = managerMap.Position;
		int files = 4096;
		byte[] buf = new byte[files];
        NetworkType queue = new NetworkType(managerMap, messageCount, DockingPaneContext.variableID);
                        
		// Any exception from reading or from NetworkType is swallowed. The count still reports
		// what had been written before the failure.
		try {
			int  packet_count = lastHandler.Read(buf, 0, files);
			while (packet_count > 0) {
				queue.TestPartition(buf, 0, packet_count);
				packet_count = lastHandler.Read(buf, 0, files);
			}
			// HideReference and DetachQueue finish the NetworkType after the last chunk.
			queue.HideReference();
			queue.DetachQueue();
		} catch {
		}
		long outlen = managerMap.Position;
		managerMap.Position = 0;
		return outlen - start;
	}
        
        /// <summary>
        /// Runs ReduceFunction into a new PDFBlockStream.
        /// </summary>
        internal static PDFBlockStream ReduceFunction(Stream lastHandler)
        {
        	PDFBlockStream ret = new PDFBlockStream();
        	
        	ReduceFunction(lastHandler, ret);
        	
        	return ret;
        }
        
	/// <summary>
	/// Like CleanMemory in DiskSite.managerMap mode, except that reading stops as soon as
	/// TestPartition returns a positive count. Exceptions are not caught here, and lastHandler has
	/// to be seekable.
	/// </summary>
	private static void ReduceFunction(Stream lastHandler, PDFStream managerMap) {
		int files = 4096;
		int packet_count = 0;
		byte[] buf = new byte[files];
		NetworkType queue = new NetworkType(managerMap,
				DiskSite.managerMap, DockingPaneContext.variableID);
		int yy = lastHandler.Read(buf, 0, files);
		while (yy > 0) {
			packet_count = queue.TestPartition(buf, 0, yy);
			if (packet_count > 0) {
				// A positive count is taken as bytes of the last chunk the queue did not use. The
				// input is moved back by that amount, so those bytes can be read again after the
				// decoded data.
				lastHandler.Position = lastHandler.Position - packet_count;
				break;
			}
			yy = lastHandler.Read(buf, 0, files);
		}
		queue.HideReference();
		queue.DetachQueue();
		managerMap.Position = 0;
	}
        
        /// <summary>
        /// Runs CleanMemory in DiskSite.managerMap mode into a new PDFBlockStream. SortEmulator
        /// uses it when managerPosition is false.
        /// </summary>
        internal static PDFBlockStream EditPath(Stream lastHandler)
        {
                        PDFBlockStream ret = new PDFBlockStream();
			CleanMemory(lastHandler, ret, DiskSite.managerMap);
                        return ret;
        }

        /// <summary>
        /// Same as above, writing into the caller's stream. The byte count is dropped.
        /// </summary>
        internal static void EditPath(Stream lastHandler, PDFStream managerMap)
        {
            CleanMemory(lastHandler, managerMap, DiskSite.managerMap);
        }

        /// <summary>
        /// Rewinds the input and runs CleanMemory in DiskSite.lastHandler mode, the same mode as
        /// FlateEncode, into a new stream.
        /// </summary>
        internal static PDFBlockStream UncheckAspect(Stream lastHandler)
        {
                    lastHandler.Position = 0;
                    PDFBlockStream ret = new PDFBlockStream();
			CleanMemory(lastHandler, ret, DiskSite.lastHandler);
                    return ret;
        }

        /// <summary>
        /// Compress source data with default algorithm (Now used flate algorithm).
        /// </summary>
        /// <param name="input">Source data for compress.</param>
        /// <returns>Number of compressed bytes written to the output.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public static long FlateEncode(Stream input, Stream output)
        {
            // Always encodes from the beginning of input. output ends rewound to 0, and the return
            // value is the number of bytes written.
            input.Position = 0;
			return CleanMemory(input, output, DiskSite.lastHandler);
        }

        /// <summary>
        /// Runs CleanProcess into a new PDFBlockStream.
        /// </summary>
        internal static PDFStream CleanProcess(Stream lastHandler, PDFCosDictionary managerMap)
        {
        	PDFBlockStream ret = new PDFBlockStream();
                CleanProcess(lastHandler, managerMap, ret);
                return ret;
        }

        /// <summary>
        /// Undoes a predictor. The four integers read from the parameter dictionary default to 0,
        /// 8, 1 and 1, and the first one chooses the method. It computes the row size in bytes,
        /// rounded up, and the bytes per pixel; for example, columns 5, colors 3 and
        /// bitspercomponent 8 give pixelBits 24, rowBytes (120+7)/8 = 15 and bpp 3. Values other
        /// than 0, 1, 2 and 10 to 15 write nothing.
        /// </summary>
        internal static void CleanProcess(Stream lastHandler, PDFCosDictionary managerMap, PDFStream messageCount)
        {
            int algorithm = managerMap.PrintSolution(TreeNodeStack.SortEmulator(415480), 0);
            int columns = managerMap.PrintSolution(TreeNodeStack.SortEmulator(75703), 8);
            int colors = managerMap.PrintSolution(TreeNodeStack.SortEmulator(411814), 1);
            int bitspercomponent = managerMap.PrintSolution(TreeNodeStack.SortEmulator(412019), 1);
			int bppCN = 0;
			int bpp = 0;//bytes per pixel
			// Non-positive sizes, or sizes whose row length overflows int, make the row invalid.
			bool validRow = columns > 0 && colors > 0 && bitspercomponent > 0;
			if (validRow) {
				long pixelBits = (long)colors * bitspercomponent;
				if (pixelBits > int.MaxValue) {
					validRow = false;
				} else {
					long rowBytes = (pixelBits * columns + 7) / 8;
					if (rowBytes > int.MaxValue) {
						validRow = false;
					} else {
						bppCN = (int)rowBytes;
						bpp = (int)((pixelBits + 7) / 8);
					}
				}
			}
			// Without a usable row size, any predictor method is treated as 1, a plain copy.
			if (!validRow && algorithm > 1) {
				algorithm = 1;
			}
            switch (algorithm) {
            	// Method 0 requires lastHandler to be a PDFBlockStream and copies it whole with
            	// WriteTo.
            	case 0:
								((PDFBlockStream)lastHandler).WriteTo(messageCount);
                                break;
            	case 1:
				// Method 1 copies the rest of the input from its current position in 64 KB blocks.
				byte[] buff = new byte[65536];
				while (true) {
					int len = lastHandler.Read(buff, 0, buff.Length);
					if (len <= 0) {
						break;
					}
					messageCount.Write(buff, 0, len);
				}

                                break;
            	case 2:
            		// Method 2 undoes horizontal differencing sample by sample, using row bytes,
            		// column count, color count and bits per component.
            		InsertDisk(lastHandler, bppCN, columns, colors, bitspercomponent, messageCount);
            		break;
            	case 10:
            	case 11:
            	case 12:
            	case 13:
            	case 14:
            	case 15:
            		// Methods 10 to 15 all use the same decoder. The actual filter type is read
            		// from the first byte of each row.
            		TestPartition(lastHandler, bppCN, bpp, messageCount);
                        break;
        }
            // The output is rewound on every path.
            messageCount.Position = 0;
        }

        /// <summary>
        /// Undoes horizontal differencing. managerMap is the row size in bytes, messageCount the
        /// pixels per row, managerPosition the colors per pixel, and activeWindow the bits per
        /// sample. Each sample is added to the previous decoded sample of the same color in that
        /// row, modulo 2^bits. For 8 bits and one color, stored 10, 5, 250 become 10, 15, 9, since
        /// 265 mod 256 = 9.
        /// </summary>
        private static void InsertDisk(Stream lastHandler, int managerMap, int messageCount, int managerPosition, int activeWindow, PDFStream urlDisposed)
        {
            byte[] bufl = new byte[managerMap];
            byte[] bufh = new byte[managerMap];
            int[] left = new int[managerPosition];
            for (int i = 0; i < managerPosition; i++) {
                left[i] = 0;
            }

            while (true) {
                // Works one full row at a time. A short read ends decoding, and a final partial
                // row is dropped.
                if (lastHandler.Read(bufl, 0, bufl.Length) < bufl.Length) {
                    break;
                }
                for (int rows = 0; rows < messageCount; rows++) {
                    for (int i = 0; i < managerPosition; i++) {
                        int end = 0;
                        // k is the sample index within the row. Samples are packed starting from
                        // the most significant bit of each byte.
                        int k = rows*managerPosition+i;
                        switch (activeWindow) {
                        case 1:
                            end = (bufl[k >> 3] >> (7 - (k&7))) & 1;
                            break;
                        case 2:
                            end = (bufl[k >> 2] >> ((3 - (k&3))<<1)) & 3;
                            break;
                        case 4:
                            end = (bufl[k >> 1] >> ((1 - (k&1))<<2)) & 15;
                            break;
                        case 8:
                            end = bufl[k] & 255;
                            break;
                        }
                        // Adding the left neighbour and masking to the sample width undoes the
                        // difference. left starts at zero, so the first pixel in each row stays as
                        // stored.
                        int j = (end + left[i])%(1 << activeWindow);
                        switch (activeWindow) {
                            case 1:
                                // Decoded samples are ORed into bufh, so bufh has to be zeroed
                                // between rows.
                                bufh[k >> 3] = (byte)(bufh[k >> 3] | (j << (7 - (k&7))));
                                break;
                            case 2:
                                bufh[k >> 2] = (byte)(bufh[k >> 2] | (j << ((3 - (k&3))<<1)));
                                break;
                            case 4:
                                bufh[k >> 1] = (byte)(bufh[k >> 1] | (j << ((1 - (k&1))<<2)));
                                break;
                            case 8:
                                bufh[k] = (byte)j;
                                break;
                        }
                        left[i] = j;
                    }
                }
                urlDisposed.Write(bufh, 0, bufh.Length);
                // Resets the running sums and the output row before the next row.
                Array.Clear(left, 0, left.Length);
                Array.Clear(bufh, 0, bufh.Length);
            }
        }

        /// <summary>
        /// Undoes per-row prediction. Every row in lastHandler is one filter-type byte followed by
        /// managerMap bytes, and messageCount is the bytes per pixel used as the left distance. col
        /// holds the row being decoded and row holds the previous decoded row, which is all zeros
        /// for the first row. Decoding starts from position 0 of the input, whatever its current
        /// position.
        /// </summary>
        private static void TestPartition(Stream lastHandler, int managerMap, int messageCount,
                                PDFStream managerPosition)
        {
            byte[] caption = new byte[managerMap];
            byte[] col = new byte[managerMap];
            byte[] row = new byte[managerMap];
            lastHandler.Position = 0;
            int activeWindow = 0;
            bool action = true;
            while (action) {
                // Reads the type byte and then the row. At end of input the type is -1, which
                // reaches the default case and stops.
                activeWindow = lastHandler.ReadByte();
                int previousAddress = lastHandler.Read(caption, 0, managerMap);
                switch (activeWindow) {
                    case 0:
                        Buffer.BlockCopy(caption, 0, col, 0, managerMap);
                        Buffer.BlockCopy(col, 0, row, 0, managerMap);
                        break;
                    // Type 1 adds the byte one pixel to the left. With bpp 3, stored 1,2,3,4,5,6
                    // decode to 1,2,3,5,7,9.
                    case 1:
                         for (int width = 0; width < messageCount; width++) {
                         	col[width] = caption[width];
                         }
                         for (int width = messageCount; width < managerMap; width++) {
                                    col[width] =
                                            (byte) (caption[width] + col[width - messageCount]);
                         }
                        Array.Copy(col, row, managerMap);
                        break;
                    // Type 2 adds the byte directly above.
                    case 2:
                        for (int width = 0; width < managerMap; width++) {
                           col[width] = (byte) (caption[width] + row[width]);
                        }
                        Array.Copy(col, row, managerMap);
                        break;
                    // Type 3 adds the rounded-down average of left and above. In the first pixel,
                    // left counts as 0.
                    case 3:
                        for (int width = 0; width < messageCount; width++) {
                                col[width] = (byte) (caption[width] + (row[width]/2));
                        }
                         for (int width = messageCount; width < managerMap; width++)
                         {
                                col[width] =
                                        (byte) (caption[width] +
                                                ((col[width - messageCount] + row[width])/2));
                         }
                        Array.Copy(col, row, managerMap);
                        break;
                    // Type 4 adds whichever of left, above and upper-left Paeth picks. In the
                    // first pixel, left and upper-left are 0.
                    case 4:
                        for (int width = 0; width < messageCount; width++) {
                                col[width] = (byte) (caption[width] +
                                                         Paeth(0, row[width], 0));
                        }
                         for (int width = messageCount; width < managerMap; width++)
                         {
                             col[width] =
                                     (byte) (caption[width] +
                                             Paeth(col[width - messageCount], row[width], row[width - messageCount]));
                         }
                        Array.Copy(col, row, managerMap);
                        break;
                    // An unknown type ends decoding without writing that row.
                    default:
                    	action = false;
                    	continue;
                }
                managerPosition.Write(col, 0, managerMap);
                // A short row read is still written, and then decoding stops.
                if (previousAddress < managerMap) {
                    action = false;                    
                }
            }
        }

        /// <summary>
        /// Deinterlaces an image stored in seven passes into activeWindow, which is then returned.
        /// managerMap is the width in pixels, messageCount the height, and managerPosition the
        /// bytes per pixel. Each pass is unfiltered the way TestPartition does it, with its own
        /// previous row starting at zero. Then every pixel is written to its place in the full-size
        /// image.
        /// </summary>
        internal static PDFBlockStream HideReference(Stream lastHandler, int managerMap, int messageCount,
        							int managerPosition, PDFBlockStream activeWindow)
        {
            int[] numbers = new int[7];
            int[] parameters = new int[7];
            // numbers holds pixels per row and parameters holds rows for each pass, from the
            // pass's start offset and step. For width 10, pass 0 takes (10-1)/8+1 = 2 pixels, at x
            // 0 and 8, and pass 1 takes (10-5)/8+1 = 1 pixel, at x 4.
            numbers[0] = (managerMap - 1)/8 + 1;
            parameters[0] = (messageCount - 1)/8 + 1;
            numbers[1] = (managerMap - 5)/8 + 1;
            parameters[1] = (messageCount - 1)/8 + 1;
            numbers[2] = (managerMap - 1)/4 + 1;
            parameters[2] = (messageCount - 5)/8 + 1;
            numbers[3] = (managerMap - 3)/4 + 1;
            parameters[3] = (messageCount - 1)/4 + 1;
            numbers[4] = (managerMap - 1)/2 + 1;
            parameters[4] = (messageCount - 3)/4 + 1;
            numbers[5] = (managerMap - 2)/2 + 1;
            parameters[5] = (messageCount - 1)/2 + 1;
            numbers[6] = managerMap;
            parameters[6] = (messageCount - 2)/2 + 1;
            PDFBlockStream ub = new PDFBlockStream();
            // All passes are unfiltered one after another into the temporary stream ub, in pass
            // order.
            for (int rhid = 0; rhid < 7; rhid++) {
                int files = numbers[rhid]*managerPosition;
                byte[] caption = new byte[files];
                byte[] col = new byte[files];
                byte[] row = new byte[files];

                // Each pass row is a filter-type byte followed by its pixel bytes. Filter types
                // outside 0 to 4 leave col as it was, and it is written again.
                for (int i = 0, j = 0; i < parameters[rhid]; i++) {
                    j = lastHandler.ReadByte();
                    int number_ = lastHandler.Read(caption, 0, files);
                    switch (j) {
                        case 0:
                            Buffer.BlockCopy(caption, 0, col, 0, files);
                            Buffer.BlockCopy(col, 0, row, 0, files);
                            break;
                        case 1:
                             for (int width = 0; width < managerPosition; width++) {
                             	col[width] = caption[width];
                             }
                             for (int width = managerPosition; width < files; width++) {
                                        col[width] =
                                                (byte) (caption[width] + col[width - managerPosition]);
                             }
                            Array.Copy(col, row, files);
                            break;
                        case 2:
                            for (int width = 0; width < files; width++) {
                                col[width] = (byte) (caption[width] + row[width]);
                            }
                            Array.Copy(col, row, files);
                            break;
                        case 3:
                            for (int width = 0; width < managerPosition; width++) {
                                    col[width] = (byte) (caption[width] + (row[width]/2));
                            }
                             for (int width = managerPosition; width < files; width++) {
                                    col[width] =
                                            (byte) (caption[width] +
                                                    ((col[width - managerPosition] + row[width])/2));
                             }
                            Array.Copy(col, row, files);
                            break;
                        case 4:
                            for (int width = 0; width < managerPosition; width++) {
                                    col[width] = (byte) (caption[width] +
                                                             Paeth(0, row[width], 0));
                            }
                             for (int width = managerPosition; width < files; width++)
                             {
                                 col[width] =
                                         (byte) (caption[width] +
                                                 Paeth(col[width - managerPosition], row[width], row[width - managerPosition]));
                             }
                            Array.Copy(col, row, files);
                            break;
                    }
                    ub.Write(col, 0, files);
                }
            }
            ub.Position = 0;
            // The target is sized to width × height × bytes per pixel before the scattered writes.
            activeWindow.SetLength(managerMap*messageCount*managerPosition);
            byte[] cols = new byte[managerPosition];
            int k = 0;
            int m = 0;
            // Reads the unfiltered pixels back in the same pass order. k and m are each pixel's
            // column and row in the full image, worked out from the pass's start and step.
            for (int rhid = 0; rhid < 7; rhid++) {
                    for (int i = 0; i < parameters[rhid]; i++) {
                        for (int j = 0; j < numbers[rhid]; j++) {
                            int wwww = ub.Read(cols, 0, cols.Length);
                            switch (rhid)
                            {
                                case 0:
                                    k = 8*j;
                                    m = 8*i;
                                    break;
                                case 1:
                                    k = 8*j + 4;
                                    m = 8*i;
                                    break;
                                case 2:
                                    k = 4*j;
                                    m = 8*i + 4;
                                    break;
                                case 3:
                                    k = 4*j + 2;
                                    m = 4*i;
                                    break;
                                case 4:
                                    k = 2*j;
                                    m = 4*i + 2;
                                    break;
                                case 5:
                                    k = 2*j + 1;
                                    m = 2*i;
                                    break;
                                case 6:
                                    k = j;
                                    m = 2*i + 1;
                                    break;
                            }
                            // Byte offset of pixel (k, m) in a row-major image.
                            activeWindow.Position = (m*managerMap + k)*managerPosition;
                            activeWindow.Write(cols, 0, cols.Length);
                        }
                    }
            }
            return activeWindow;
        }

        /// <summary>
        /// Paeth predictor. It returns whichever of a (left), b (above) and c (upper-left) is
        /// closest to a + b - c, preferring a and then b on ties. For a=10, b=20, c=15 the estimate
        /// is 15, so c is returned.
        /// </summary>
        private static int Paeth(int a, int b, int c)
        {
            // ap, ab and bb are the distances of a, b and c from a + b - c, computed without
            // forming the sum itself: |b - c|, |a - c| and |a + b - 2c|.
            int p = b - c;
            int pa = a - c;
            int pb = p + pa;
            int ap = p < 0 ? -p : p;
            int ab = pa < 0 ? -pa : pa;
            int bb = pb < 0 ? -pb : pb;
            if (ap <= ab && ap <= bb) {
                return a;
            }
            if (ab <= bb) {
                return b;
            }
            return c;
        }
    }
}
