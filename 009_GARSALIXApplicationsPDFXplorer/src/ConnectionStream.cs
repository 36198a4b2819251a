/*
 * Lays out a grid of rectangles from the bytes returned by AttachDirectory. ListPage chooses an
 * encoder through RemoveToolbar and PublishResource and encodes the data. DetachPciture then picks
 * an entry from the static categoryCount table by comparing the encoded length with each entry's
 * CheckBookmark. ReduceTemplate pads the data and appends bytes from AssistantInvoker.SearchFile,
 * splitting into blocks when OpenOutline asks for it. SplitBookmark draws region edges and one
 * rectangle per selected bit through currentValues.RebuildToolbar, while FormatControl and
 * CloseAssistant return sizes for the same entry. Nothing is cached, so each of these three entry
 * points reruns the whole encoding.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Derives from Pane and relies on its lastCategory, SortBitmap, CheckAction, pathDisposed,
	/// propStoreCache, currentValues and related members for scale, margins, origin and drawing.
	/// </summary>
	public class ConnectionStream : Pane
	{
		private const int versionDisposed = 301;
		/// <summary>
		/// Shared table of layout entries filled once by the static constructor; every instance
		/// reads it and none writes it.
		/// </summary>
		private static ActionInvoker[] categoryCount;
		/// <summary>
		/// Entry selector: when DetachPciture's test on it passes, it is used directly as an index
		/// into categoryCount, otherwise the table is scanned.
		/// </summary>
		private ConfigList windowMap;
		/// <summary>
		/// Encoder mode; RemoveToolbar uses it as given when its unsigned value exceeds a
		/// threshold, and otherwise works out a mode from the data.
		/// </summary>
		private NetworkManager rootPath;

		/// <summary>
		/// Starts with the selector and mode from QueueHelper.SearchFile and gives the DeleteQueue
		/// values one shared double.
		/// </summary>
		public ConnectionStream()
		{
			windowMap = (ConfigList)QueueHelper.SearchFile(1299301);
			rootPath = (NetworkManager)QueueHelper.SearchFile(1299305);
			RegistryFactory m = DeleteQueue;
			RegistryFactory x = DeleteQueue;
			double a, b;
			// The assignment chain passes the one value from QueueHelper.ToggleAssistant to
			// BuildFile and DeleteDomain, then through a and b to ToggleAssistant and ToggleDialog
			// on the locals x and m read from DeleteQueue.
			DeleteQueue.BuildFile = b = DeleteQueue.DeleteDomain = QueueHelper.ToggleAssistant(1299309);
			x.ToggleAssistant = a = b;
			m.ToggleDialog = a;
		}

		/// <summary>
		/// Runs once, before categoryCount is first used, so DetachPciture always sees the finished
		/// table.
		/// </summary>
		static ConnectionStream()
		{
			// The array length comes from a separate lookup and does not follow from the number of
			// assignments below.
			ActionInvoker[] a = new ActionInvoker[QueueHelper.SearchFile(1299317)];
			// Thirty entries are assigned, each at a looked-up index and each built from eight
			// looked-up integers; their meanings are fixed by ActionInvoker's constructor.
			a[QueueHelper.SearchFile(1299321)] = new ActionInvoker(QueueHelper.SearchFile(1299325), QueueHelper.SearchFile(1299329), QueueHelper.SearchFile(1299333), QueueHelper.SearchFile(1299337), QueueHelper.SearchFile(1299341), QueueHelper.SearchFile(1299345), QueueHelper.SearchFile(1299349), QueueHelper.SearchFile(1299353));
			a[QueueHelper.SearchFile(1299357)] = new ActionInvoker(QueueHelper.SearchFile(1299361), QueueHelper.SearchFile(1299365), QueueHelper.SearchFile(1299369), QueueHelper.SearchFile(1299373), QueueHelper.SearchFile(1299377), QueueHelper.SearchFile(1299381), QueueHelper.SearchFile(1299385), QueueHelper.SearchFile(1299389));
			a[QueueHelper.SearchFile(1299393)] = new ActionInvoker(QueueHelper.SearchFile(1299397), QueueHelper.SearchFile(1299401), QueueHelper.SearchFile(1299405), QueueHelper.SearchFile(1299409), QueueHelper.SearchFile(1299413), QueueHelper.SearchFile(1299417), QueueHelper.SearchFile(1299421), QueueHelper.SearchFile(1299425));
			a[QueueHelper.SearchFile(1299429)] = new ActionInvoker(QueueHelper.SearchFile(1299433), QueueHelper.SearchFile(1299437), QueueHelper.SearchFile(1299441), QueueHelper.SearchFile(1299445), QueueHelper.SearchFile(1299449), QueueHelper.SearchFile(1299453), QueueHelper.SearchFile(1299457), QueueHelper.SearchFile(1299461));
			a[QueueHelper.SearchFile(1299465)] = new ActionInvoker(QueueHelper.SearchFile(1299469), QueueHelper.SearchFile(1299473), QueueHelper.SearchFile(1299477), QueueHelper.SearchFile(1299481), QueueHelper.SearchFile(1299485), QueueHelper.SearchFile(1299489), QueueHelper.SearchFile(1299493), QueueHelper.SearchFile(1299497));
			a[QueueHelper.SearchFile(1299501)] = new ActionInvoker(QueueHelper.SearchFile(1299505), QueueHelper.SearchFile(1299509), QueueHelper.SearchFile(1299513), QueueHelper.SearchFile(1299517), QueueHelper.SearchFile(1299521), QueueHelper.SearchFile(1299525), QueueHelper.SearchFile(1299529), QueueHelper.SearchFile(1299533));
			a[QueueHelper.SearchFile(1299537)] = new ActionInvoker(QueueHelper.SearchFile(1299541), QueueHelper.SearchFile(1299545), QueueHelper.SearchFile(1299549), QueueHelper.SearchFile(1299553), QueueHelper.SearchFile(1299557), QueueHelper.SearchFile(1299561), QueueHelper.SearchFile(1299565), QueueHelper.SearchFile(1299569));
			a[QueueHelper.SearchFile(1299573)] = new ActionInvoker(QueueHelper.SearchFile(1299577), QueueHelper.SearchFile(1299581), QueueHelper.SearchFile(1299585), QueueHelper.SearchFile(1299589), QueueHelper.SearchFile(1299593), QueueHelper.SearchFile(1299597), QueueHelper.SearchFile(1299601), QueueHelper.SearchFile(1299605));
			a[QueueHelper.SearchFile(1299609)] = new ActionInvoker(QueueHelper.SearchFile(1299613), QueueHelper.SearchFile(1299617), QueueHelper.SearchFile(1299621), QueueHelper.SearchFile(1299625), QueueHelper.SearchFile(1299629), QueueHelper.SearchFile(1299633), QueueHelper.SearchFile(1299637), QueueHelper.SearchFile(1299641));
			a[QueueHelper.SearchFile(1299645)] = new ActionInvoker(QueueHelper.SearchFile(1299649), QueueHelper.SearchFile(1299653), QueueHelper.SearchFile(1299657), QueueHelper.SearchFile(1299661), QueueHelper.SearchFile(1299665), QueueHelper.SearchFile(1299669), QueueHelper.SearchFile(1299673), QueueHelper.SearchFile(1299677));
			a[QueueHelper.SearchFile(1299681)] = new ActionInvoker(QueueHelper.SearchFile(1299685), QueueHelper.SearchFile(1299689), QueueHelper.SearchFile(1299693), QueueHelper.SearchFile(1299697), QueueHelper.SearchFile(1299701), QueueHelper.SearchFile(1299705), QueueHelper.SearchFile(1299709), QueueHelper.SearchFile(1299713));
			a[QueueHelper.SearchFile(1299717)] = new ActionInvoker(QueueHelper.SearchFile(1299721), QueueHelper.SearchFile(1299725), QueueHelper.SearchFile(1299729), QueueHelper.SearchFile(1299733), QueueHelper.SearchFile(1299737), QueueHelper.SearchFile(1299741), QueueHelper.SearchFile(1299745), QueueHelper.SearchFile(1299749));
			a[QueueHelper.SearchFile(1299753)] = new ActionInvoker(QueueHelper.SearchFile(1299757), QueueHelper.SearchFile(1299761), QueueHelper.SearchFile(1299765), QueueHelper.SearchFile(1299769), QueueHelper.SearchFile(1299773), QueueHelper.SearchFile(1299777), QueueHelper.SearchFile(1299781), QueueHelper.SearchFile(1299785));
			a[QueueHelper.SearchFile(1299789)] = new ActionInvoker(QueueHelper.SearchFile(1299793), QueueHelper.SearchFile(1299797), QueueHelper.SearchFile(1299801), QueueHelper.SearchFile(1299805), QueueHelper.SearchFile(1299809), QueueHelper.SearchFile(1299813), QueueHelper.SearchFile(1299817), QueueHelper.SearchFile(1299821));
			a[QueueHelper.SearchFile(1299825)] = new ActionInvoker(QueueHelper.SearchFile(1299829), QueueHelper.SearchFile(1299833), QueueHelper.SearchFile(1299837), QueueHelper.SearchFile(1299841), QueueHelper.SearchFile(1299845), QueueHelper.SearchFile(1299849), QueueHelper.SearchFile(1299853), QueueHelper.SearchFile(1299857));
			a[QueueHelper.SearchFile(1299861)] = new ActionInvoker(QueueHelper.SearchFile(1299865), QueueHelper.SearchFile(1299869), QueueHelper.SearchFile(1299873), QueueHelper.SearchFile(1299877), QueueHelper.SearchFile(1299881), QueueHelper.SearchFile(1299885), QueueHelper.SearchFile(1299889), QueueHelper.SearchFile(1299893));
			a[QueueHelper.SearchFile(1299897)] = new ActionInvoker(QueueHelper.SearchFile(1299901), QueueHelper.SearchFile(1299905), QueueHelper.SearchFile(1299909), QueueHelper.SearchFile(1299913), QueueHelper.SearchFile(1299917), QueueHelper.SearchFile(1299921), QueueHelper.SearchFile(1299925), QueueHelper.SearchFile(1299929));
			a[QueueHelper.SearchFile(1299933)] = new ActionInvoker(QueueHelper.SearchFile(1299937), QueueHelper.SearchFile(1299941), QueueHelper.SearchFile(1299945), QueueHelper.SearchFile(1299949), QueueHelper.SearchFile(1299953), QueueHelper.SearchFile(1299957), QueueHelper.SearchFile(1299961), QueueHelper.SearchFile(1299965));
			a[QueueHelper.SearchFile(1299969)] = new ActionInvoker(QueueHelper.SearchFile(1299973), QueueHelper.SearchFile(1299977), QueueHelper.SearchFile(1299981), QueueHelper.SearchFile(1299985), QueueHelper.SearchFile(1299989), QueueHelper.SearchFile(1299993), QueueHelper.SearchFile(1299997), QueueHelper.SearchFile(1300001));
			a[QueueHelper.SearchFile(1300005)] = new ActionInvoker(QueueHelper.SearchFile(1300009), QueueHelper.SearchFile(1300013), QueueHelper.SearchFile(1300017), QueueHelper.SearchFile(1300021), QueueHelper.SearchFile(1300025), QueueHelper.SearchFile(1300029), QueueHelper.SearchFile(1300033), QueueHelper.SearchFile(1300037));
			a[QueueHelper.SearchFile(1300041)] = new ActionInvoker(QueueHelper.SearchFile(1300045), QueueHelper.SearchFile(1300049), QueueHelper.SearchFile(1300053), QueueHelper.SearchFile(1300057), QueueHelper.SearchFile(1300061), QueueHelper.SearchFile(1300065), QueueHelper.SearchFile(1300069), QueueHelper.SearchFile(1300073));
			a[QueueHelper.SearchFile(1300077)] = new ActionInvoker(QueueHelper.SearchFile(1300081), QueueHelper.SearchFile(1300085), QueueHelper.SearchFile(1300089), QueueHelper.SearchFile(1300093), QueueHelper.SearchFile(1300097), QueueHelper.SearchFile(1300101), QueueHelper.SearchFile(1300105), QueueHelper.SearchFile(1300109));
			a[QueueHelper.SearchFile(1300113)] = new ActionInvoker(QueueHelper.SearchFile(1300117), QueueHelper.SearchFile(1300121), QueueHelper.SearchFile(1300125), QueueHelper.SearchFile(1300129), QueueHelper.SearchFile(1300133), QueueHelper.SearchFile(1300137), QueueHelper.SearchFile(1300141), QueueHelper.SearchFile(1300145));
			a[QueueHelper.SearchFile(1300149)] = new ActionInvoker(QueueHelper.SearchFile(1300153), QueueHelper.SearchFile(1300157), QueueHelper.SearchFile(1300161), QueueHelper.SearchFile(1300165), QueueHelper.SearchFile(1300169), QueueHelper.SearchFile(1300173), QueueHelper.SearchFile(1300177), QueueHelper.SearchFile(1300181));
			a[QueueHelper.SearchFile(1300185)] = new ActionInvoker(QueueHelper.SearchFile(1300189), QueueHelper.SearchFile(1300193), QueueHelper.SearchFile(1300197), QueueHelper.SearchFile(1300201), QueueHelper.SearchFile(1300205), QueueHelper.SearchFile(1300209), QueueHelper.SearchFile(1300213), QueueHelper.SearchFile(1300217));
			a[QueueHelper.SearchFile(1300221)] = new ActionInvoker(QueueHelper.SearchFile(1300225), QueueHelper.SearchFile(1300229), QueueHelper.SearchFile(1300233), QueueHelper.SearchFile(1300237), QueueHelper.SearchFile(1300241), QueueHelper.SearchFile(1300245), QueueHelper.SearchFile(1300249), QueueHelper.SearchFile(1300253));
			a[QueueHelper.SearchFile(1300257)] = new ActionInvoker(QueueHelper.SearchFile(1300261), QueueHelper.SearchFile(1300265), QueueHelper.SearchFile(1300269), QueueHelper.SearchFile(1300273), QueueHelper.SearchFile(1300277), QueueHelper.SearchFile(1300281), QueueHelper.SearchFile(1300285), QueueHelper.SearchFile(1300289));
			a[QueueHelper.SearchFile(1300293)] = new ActionInvoker(QueueHelper.SearchFile(1300297), QueueHelper.SearchFile(1300301), QueueHelper.SearchFile(1300305), QueueHelper.SearchFile(1300309), QueueHelper.SearchFile(1300313), QueueHelper.SearchFile(1300317), QueueHelper.SearchFile(1300321), QueueHelper.SearchFile(1300325));
			a[QueueHelper.SearchFile(1300329)] = new ActionInvoker(QueueHelper.SearchFile(1300333), QueueHelper.SearchFile(1300337), QueueHelper.SearchFile(1300341), QueueHelper.SearchFile(1300345), QueueHelper.SearchFile(1300349), QueueHelper.SearchFile(1300353), QueueHelper.SearchFile(1300357), QueueHelper.SearchFile(1300361));
			a[QueueHelper.SearchFile(1300365)] = new ActionInvoker(QueueHelper.SearchFile(1300369), QueueHelper.SearchFile(1300373), QueueHelper.SearchFile(1300377), QueueHelper.SearchFile(1300381), QueueHelper.SearchFile(1300385), QueueHelper.SearchFile(1300389), QueueHelper.SearchFile(1300393), QueueHelper.SearchFile(1300397));
			// The table is published only after every slot assignment has run.
			categoryCount = a;
		}

		/// <summary>
		/// Replacing the selector changes which categoryCount entry later layout calls use.
		/// </summary>
		public ConfigList GeneratePlugin { get { return windowMap; } set { windowMap = value; } }

		/// <summary>
		/// Replacing the mode changes which BookmarkLoader ListPage encodes with.
		/// </summary>
		public NetworkManager CheckPath { get { return rootPath; } set { rootPath = value; } }

		/// <summary>
		/// Returns the extent along the first axis: module count plus both margins, scaled by
		/// lastCategory.
		/// </summary>
		protected override double FormatControl()
		{
			// Fallback returned when no table entry fits the encoded data.
			double a = QueueHelper.ToggleAssistant(1298893);
			byte[] b = ListPage();
			ActionInvoker e = DetachPciture(b);
			if (e != null)
			{
				// Equal to (LoadOutline + SortBitmap + DisconnectPciture) * lastCategory; for
				// example 20 modules, margins 2 and 2, and scale 0.5 give 12.
				a = e.LoadOutline * lastCategory + (SortBitmap + DisconnectPciture) * lastCategory;
			}

			return a;
		}

		/// <summary>
		/// Same pattern as FormatControl for the second axis, using DeployEditor with CheckAction
		/// and ExitPackage as margins.
		/// </summary>
		protected override double CloseAssistant()
		{
			double a = QueueHelper.ToggleAssistant(1298901);
			byte[] b = ListPage();
			ActionInvoker e = DetachPciture(b);
			if (e != null)
			{
				// For example DeployEditor 16, margins 1 and 1 and lastCategory 2 give (16 + 1 +
				// 1) * 2 = 36.
				a = e.DeployEditor * lastCategory + (CheckAction + ExitPackage) * lastCategory;
			}

			return a;
		}

		/// <summary>
		/// Produces the filler byte for padding position windowAvailable; UnregisterSymbol passes
		/// the array index, so the result depends on where the byte lands.
		/// </summary>
		public byte ReplaceGroup(int keywordsID, int windowAvailable)
		{
			// The offset comes from the position through a multiply, a modulo and an add, so it
			// stays inside a fixed range whatever the position.
			int a = QueueHelper.SearchFile(1298909) * (windowAvailable + QueueHelper.SearchFile(1298913)) % QueueHelper.SearchFile(1298917) + QueueHelper.SearchFile(1298921);
			int b = keywordsID + a;
			// Depending on a threshold test on the sum, it is either returned as is or reduced by
			// a looked-up amount first, and the byte cast keeps only the low eight bits.
			if ((b > QueueHelper.SearchFile(1298925) ? 1 : 0) == QueueHelper.SearchFile(1298929))
			{
				return (byte)b;
			}
			else
			{
				return (byte)(b - QueueHelper.SearchFile(1298933));
			}
		}

		/// <summary>
		/// Resolves the encoder mode, using rootPath as given when its unsigned value is above the
		/// threshold and otherwise scanning the raw data.
		/// </summary>
		private NetworkManager RemoveToolbar()
		{
			NetworkManager a = (NetworkManager)QueueHelper.SearchFile(1298937);
			// The uint casts make any negative enum value compare as very large, so such values
			// also take the direct branch.
			if ((uint)rootPath > (uint)QueueHelper.SearchFile(1298941))
			{
				a = rootPath;
			}
			else
			{
				// The flags e and m and the counter x start from looked-up values and are updated
				// as the scan runs.
				bool e = QueueHelper.SearchFile(1298945) != 0;
				bool m = QueueHelper.SearchFile(1298949) != 0;
				int x = QueueHelper.SearchFile(1298953);
				byte[] y = AttachDirectory();
				for (int @as = QueueHelper.SearchFile(1298957); @as < y.Length; @as += QueueHelper.SearchFile(1298993))
				{
					// Bytes below a lower bound or above an upper bound set e; the scan does not
					// stop there, and later bytes can still raise the counter.
					if ((y[@as] < QueueHelper.SearchFile(1298961) ? QueueHelper.SearchFile(1298969) : (y[@as] > QueueHelper.SearchFile(1298965) ? 1 : 0)) != 0)
					{
						e = QueueHelper.SearchFile(1298973) != 0;
					}
					else
					{
						// Other bytes above a further threshold raise x, and once x passes its
						// limit m is set and the scan stops early.
						if (y[@as] > QueueHelper.SearchFile(1298977))
						{
							x += QueueHelper.SearchFile(1298981);
							if (x > QueueHelper.SearchFile(1298985))
							{
								m = QueueHelper.SearchFile(1298989) != 0;
								break;
							}
						}
					}
				}

				// e outranks m, so any out-of-range byte picks the first mode even when the
				// counter limit was also reached.
				if (e)
				{
					a = (NetworkManager)QueueHelper.SearchFile(1298997);
				}
				else
				{
					if (m)
					{
						a = (NetworkManager)QueueHelper.SearchFile(1299001);
					}
					else
					{
						a = (NetworkManager)QueueHelper.SearchFile(1299005);
					}
				}
			}

			return a;
		}

		/// <summary>
		/// Maps a mode to an encoder: two specific values give DiskSet and ComponentProvider.
		/// </summary>
		private BookmarkLoader PublishResource(NetworkManager keywordsID)
		{
			BookmarkLoader a = null;
			if ((int)keywordsID == QueueHelper.SearchFile(1299009))
			{
				a = new DiskSet();
			}
			else if ((int)keywordsID == QueueHelper.SearchFile(1299013))
			{
				a = new ComponentProvider();
			}
			else
			{
				// Every other value falls through to MenuItemService, so the result is never null.
				a = new MenuItemService();
			}

			return a;
		}

		/// <summary>
		/// Runs the full encode pipeline; RemoveToolbar and ExtractControl each call
		/// AttachDirectory, so the data source is read twice per call.
		/// </summary>
		private byte[] ListPage()
		{
			NetworkManager a = RemoveToolbar();
			BookmarkLoader b = PublishResource(a);
			byte[] e = b.ExtractControl(AttachDirectory());
			return e;
		}

		/// <summary>
		/// Picks the layout entry for the encoded data, or returns null when none is found.
		/// </summary>
		private ActionInvoker DetachPciture(byte[] keywordsID)
		{
			ActionInvoker a = null;
			// The selector is compared with a looked-up value, and the outcome decides between a
			// direct index and a table scan.
			if (((int)windowMap == QueueHelper.SearchFile(1299017) ? 1 : 0) == QueueHelper.SearchFile(1299021))
			{
				a = categoryCount[(int)windowMap];
				// In the direct case, data longer than the entry's CheckBookmark rejects it
				// instead of moving on to another entry.
				if (keywordsID.Length > a.CheckBookmark)
				{
					a = null;
				}
			}
			else
			{
				// The scan runs in table order and keeps the first entry whose length test
				// matches, so table order decides ties.
				for (int m = QueueHelper.SearchFile(1299025); m < categoryCount.Length; m += QueueHelper.SearchFile(1299033))
				{
					if ((keywordsID.Length > categoryCount[m].CheckBookmark ? 1 : 0) == QueueHelper.SearchFile(1299029))
					{
						a = categoryCount[m];
						break;
					}
				}
			}

			return a;
		}

		/// <summary>
		/// Pads data up to the entry's CheckBookmark length; data already that long or longer is
		/// returned as the same array.
		/// </summary>
		private byte[] UnregisterSymbol(byte[] keywordsID, ActionInvoker windowAvailable)
		{
			byte[] a = keywordsID;
			if (keywordsID.Length < windowAvailable.CheckBookmark)
			{
				a = new byte[windowAvailable.CheckBookmark];
				// Copies the data into the front of the new array, leaving the tail for the filler
				// loop.
				System.Array.Copy((System.Array)keywordsID, QueueHelper.SearchFile(1299037), (System.Array)a, QueueHelper.SearchFile(1299041), keywordsID.Length);
				// For data of length 3 and CheckBookmark 6 the result has length 6, indices 0–2
				// hold the data, and index 3 gets the fixed byte.
				for (int e = keywordsID.Length; e < a.Length; e += QueueHelper.SearchFile(1299053))
				{
					if (e == keywordsID.Length)
					{
						a[e] = (byte)QueueHelper.SearchFile(1299045);
					}
					else
					{
						// Later positions visited by the loop get ReplaceGroup filler keyed by
						// their own index.
						a[e] = ReplaceGroup(QueueHelper.SearchFile(1299049), e);
					}
				}
			}

			return a;
		}

		/// <summary>
		/// Returns the padded data followed by bytes that AssistantInvoker.SearchFile derives from
		/// it.
		/// </summary>
		private byte[] ReduceTemplate(byte[] keywordsID, ActionInvoker windowAvailable)
		{
			byte[] a = null;
			byte[] b = UnregisterSymbol(keywordsID, windowAvailable);
			// When OpenOutline equals a looked-up block count, the padded data is handled as one
			// piece.
			if (windowAvailable.OpenOutline == QueueHelper.SearchFile(1299057))
			{
				// ResolvePane gives the length requested from AssistantInvoker.SearchFile.
				byte[] m = AssistantInvoker.SearchFile(b, windowAvailable.ResolvePane, QueueHelper.SearchFile(1299061), QueueHelper.SearchFile(1299065));
				// The output length and the copy below both trim a looked-up count from m, so m is
				// not appended whole.
				a = new byte[b.Length + m.Length - QueueHelper.SearchFile(1299069)];
				System.Array.Copy((System.Array)b, QueueHelper.SearchFile(1299073), (System.Array)a, QueueHelper.SearchFile(1299077), b.Length);
				System.Array.Copy((System.Array)m, QueueHelper.SearchFile(1299081), (System.Array)a, b.Length, m.Length - QueueHelper.SearchFile(1299085));
			}
			else
			{
				// x is a flag built from DeployEditor and LoadOutline; below, it controls which
				// blocks get a shorter data length.
				bool x = (windowAvailable.DeployEditor != QueueHelper.SearchFile(1299089) ? QueueHelper.SearchFile(1299097) : (windowAvailable.LoadOutline == QueueHelper.SearchFile(1299093) ? 1 : 0)) != 0;
				byte[][] y = new byte[windowAvailable.OpenOutline][];
				byte[][] @as = new byte[windowAvailable.OpenOutline][];
				int bm = windowAvailable.JoinStub;
				// Integer division gives each block's share of ResolvePane; for example 56 over 2
				// blocks gives 28.
				int bn = windowAvailable.ResolvePane / windowAvailable.OpenOutline;
				for (int bp = QueueHelper.SearchFile(1299101); bp < windowAvailable.OpenOutline; bp += QueueHelper.SearchFile(1299105))
				{
					y[bp] = new byte[bm];
				}

				// Splits the data round-robin: the byte at br * OpenOutline + bs goes to block bs
				// at slot br, so with 2 blocks index 5 lands in block 1 slot 2.
				for (int br = QueueHelper.SearchFile(1299109); br < bm; br += QueueHelper.SearchFile(1299121))
				{
					for (int bs = QueueHelper.SearchFile(1299113); bs < windowAvailable.OpenOutline; bs += QueueHelper.SearchFile(1299117))
					{
						// Positions past the end of the padded data are skipped, leaving zeros at
						// the end of those blocks.
						int bt = br * windowAvailable.OpenOutline + bs;
						if (bt < b.Length)
						{
							y[bs][br] = b[bt];
						}
					}
				}

				// Each block is processed on its own, which fills @as with one result per block.
				for (int bx = QueueHelper.SearchFile(1299125); bx < windowAvailable.OpenOutline; bx += QueueHelper.SearchFile(1299153))
				{
					int by = y[bx].Length;
					// When the flag test for this block holds, the data length passed on is
					// reduced, so those blocks count fewer real bytes than their array length.
					if ((!x ? QueueHelper.SearchFile(1299137) : ((bx < windowAvailable.OpenOutline - QueueHelper.SearchFile(1299129) ? 1 : 0) == QueueHelper.SearchFile(1299133) ? 1 : 0)) != 0)
					{
						by -= QueueHelper.SearchFile(1299141);
					}

					// Each block requests bn bytes, its share of ResolvePane.
					@as[bx] = AssistantInvoker.SearchFile(y[bx], by, bn, QueueHelper.SearchFile(1299145), QueueHelper.SearchFile(1299149));
				}

				// Indices written below stay under bn * OpenOutline, which never exceeds
				// ResolvePane, so any remainder slots stay zero.
				byte[] bo = new byte[windowAvailable.ResolvePane];
				for (int cb = QueueHelper.SearchFile(1299157); cb < bn; cb += QueueHelper.SearchFile(1299169))
				{
					for (int cc = QueueHelper.SearchFile(1299161); cc < windowAvailable.OpenOutline; cc += QueueHelper.SearchFile(1299165))
					{
						// Re-interleaves round-robin: slot cb of block cc goes to index cb *
						// OpenOutline + cc.
						bo[cb * windowAvailable.OpenOutline + cc] = @as[cc][cb];
					}
				}

				// The data stays first and the interleaved bytes follow it.
				a = new byte[b.Length + bo.Length];
				System.Array.Copy((System.Array)b, QueueHelper.SearchFile(1299173), (System.Array)a, QueueHelper.SearchFile(1299177), b.Length);
				System.Array.Copy((System.Array)bo, QueueHelper.SearchFile(1299181), (System.Array)a, b.Length, bo.Length);
			}

			return a;
		}

		/// <summary>
		/// Draws the symbol; the encoded data must fit some table entry, or an exception is thrown
		/// before any drawing.
		/// </summary>
		protected internal override void SplitBookmark()
		{
			byte[] a = ListPage();
			ActionInvoker b = DetachPciture(a);
			// The message text comes from LineManager.ExtractControl.
			if (b == null)
			{
				throw new SolutionInvoker(LineManager.ExtractControl(368659));
			}

			// e holds the bits read later through the placement grid.
			byte[] e = ReduceTemplate(a, b);
			ProcessLayout m = new ProcessLayout();
			// Returns a flat AttachView × ExitProject grid read row-major as x[row * ExitProject +
			// column]; each value either marks a cell as skipped or always drawn, or points to a
			// byte and bit in e.
			int[] x = m.LoadOutline(b.AttachView, b.ExitProject);
			m = null;
			// One module is lastCategory wide and high, and (pathDisposed, propStoreCache) is the
			// top-left origin.
			double y = lastCategory;
			double @as = lastCategory;
			double bm = pathDisposed;
			double bn = propStoreCache;
			// With userDataCount set, a background rectangle is drawn first at the origin, sized
			// by HideStub and UnregisterEditor.
			if (userDataCount != null)
			{
				currentValues.RebuildToolbar(bm, bn, HideStub, UnregisterEditor, userDataCount);
			}

			// The margins are added only after the background, so the background covers them.
			bm += SortBitmap * lastCategory;
			bn += CheckAction * lastCategory;
			// bo and bp are the width and height of one region: IncreaseXmlFile or ToggleBitmap
			// modules plus a looked-up number of edge modules.
			double bo = (b.IncreaseXmlFile + QueueHelper.SearchFile(1299185)) * y;
			double bp = (b.ToggleBitmap + QueueHelper.SearchFile(1299189)) * @as;
			// Walks regions row by row (ListActivity rows, OpenNetwork columns) and draws each
			// region's edges.
			for (int bs = QueueHelper.SearchFile(1299193); bs < b.ListActivity; bs += QueueHelper.SearchFile(1299237))
			{
				for (int bt = QueueHelper.SearchFile(1299197); bt < b.OpenNetwork; bt += QueueHelper.SearchFile(1299233))
				{
					// A solid strip one module wide runs down the region's left side.
					currentValues.RebuildToolbar(bm + bt * bo, bn + bs * bp, y, bp, lockAvailable);
					// A solid strip one module high runs along the region's bottom row.
					currentValues.RebuildToolbar(bm + bt * bo, bn + bs * bp + bp - @as, bo, @as, lockAvailable);
					// Along the top row only positions that pass the modulus test are drawn, which
					// gives an alternating pattern.
					for (int bu = QueueHelper.SearchFile(1299201); bu < b.IncreaseXmlFile; bu += QueueHelper.SearchFile(1299213))
					{
						if (bu % QueueHelper.SearchFile(1299205) == QueueHelper.SearchFile(1299209))
						{
							currentValues.RebuildToolbar(bm + bt * bo + y + bu * y, bn + bs * bp, y, @as, lockAvailable);
						}
					}

					// The right column gets the same alternating treatment, placed one module in
					// from the region's right boundary.
					for (int bx = QueueHelper.SearchFile(1299217); bx < b.ToggleBitmap; bx += QueueHelper.SearchFile(1299229))
					{
						if (bx % QueueHelper.SearchFile(1299221) == QueueHelper.SearchFile(1299225))
						{
							currentValues.RebuildToolbar(bm + bt * bo + bo - y, bn + bs * bp + bx * @as, y, @as, lockAvailable);
						}
					}
				}
			}

			// Recomputed from the origin and then moved one module in, so data cells start inside
			// the left and top edges.
			bm = pathDisposed + SortBitmap * lastCategory + y;
			bn = propStoreCache + CheckAction * lastCategory + @as;
			// Places the data modules cell by cell over the placement grid.
			for (int cc = QueueHelper.SearchFile(1299241); cc < b.AttachView; cc += QueueHelper.SearchFile(1299297))
			{
				for (int cd = QueueHelper.SearchFile(1299245); cd < b.ExitProject; cd += QueueHelper.SearchFile(1299293))
				{
					int ce = x[cc * b.ExitProject + cd];
					// Cells holding the skip marker draw nothing.
					if (ce == QueueHelper.SearchFile(1299249))
					{
						continue;
					}

					double cg = bm + cd * y;
					double ch = bn + cc * @as;
					// Integer division counts how many region boundaries lie before this cell;
					// with IncreaseXmlFile 10, column 23 has passed 2, so it shifts by 2 times the
					// looked-up edge width.
					cg += cd / b.IncreaseXmlFile * QueueHelper.SearchFile(1299253) * y;
					ch += cc / b.ToggleBitmap * QueueHelper.SearchFile(1299257) * @as;
					// One marker value means a module that is always drawn, whatever the data.
					if (ce == QueueHelper.SearchFile(1299261))
					{
						currentValues.RebuildToolbar(cg, ch, y, @as, lockAvailable);
					}
					else
					{
						// Any other value packs a byte index (from division, less an offset) and a
						// bit position (from the remainder) into e.
						int cj = ce / QueueHelper.SearchFile(1299265) - QueueHelper.SearchFile(1299269);
						int ck = ce % QueueHelper.SearchFile(1299273);
						byte cl = e[cj];
						// The shift moves the chosen bit down to the lowest position, with the
						// shift count masked by a looked-up value.
						cl = (byte)(cl >> (QueueHelper.SearchFile(1299277) - ck & QueueHelper.SearchFile(1299281)));
						// A module is drawn only when the masked bit matches the looked-up value.
						if ((cl & QueueHelper.SearchFile(1299285)) == QueueHelper.SearchFile(1299289))
						{
							currentValues.RebuildToolbar(cg, ch, y, @as, lockAvailable);
						}
					}
				}
			}
		}
	}
}
