/*
 * Base type for a family of handlers chosen by a kind value. SplitActivator reads the kind from an
 * ActionConverter and returns a new derived instance, with a default type for kinds it does not
 * list. The virtual hooks either do nothing or return fixed results until a derived type overrides
 * them. The protected flags and the ImageTable field can be set by derived types and are read
 * through get-only properties, while QuoteRegistry and TestNetwork can also be written from
 * outside. ClearFile walks a GlyphBuffer in a kind-specific loop and calls CheckServer on each
 * position whose entries match, with AttachToolbox before the loop and DisposeDockingPane after
 * it; most compared values, start positions and default results come from QueueHelper.SearchFile.
 */
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Xml.XPath;

namespace GARSALIX.Applications.PDFXplorer
{
		internal class PathScope
		{
				/// <summary>
				/// Compile-time constant. Method parameters named keywordsID hide it, so inside
				/// those methods the name means the parameter, not this value.
				/// </summary>
				internal const int keywordsID = 32;

				/// <summary>
				/// Protected, so derived types can assign it. This class only reads it, through
				/// SaveConfig, and it stays null until something sets it.
				/// </summary>
				protected ImageTable windowAvailable;

				/// <summary>
				/// The first of the protected flags. Each flag is exposed only through a get-only
				/// property, so outside code can read it but only this class or a derived one can
				/// change it. All start false.
				/// </summary>
				protected bool firstCategory;

				/// <summary>
				/// Unlike most fields here, this one and previousLock can also be written from
				/// outside, through QuoteRegistry and TestNetwork, with no checks on the value.
				/// </summary>
				protected DialogLayout lastHandler;

				/// <summary>
				/// Plain storage behind TestNetwork. It starts at 0 and accepts any uint.
				/// </summary>
				private uint previousLock;

				protected bool uriSet;

				protected bool urlCollection;

				protected bool urlLength;

				protected bool firstPropStore;

				protected bool linePosition;

				protected bool managerCache;

				protected bool activeWrapper;

				protected bool nextUrl;

				protected bool activePropStore;

				/// <summary>
				/// Sets nothing, so every field keeps its default (null, false or 0) until a
				/// derived constructor or a property setter changes it.
				/// </summary>
				public PathScope()
				{
				}

				/// <summary>
				/// Picks the handler subclass for an item from its kind value. Each kind is tested
				/// in turn and the first match wins. Two kinds share PartitionEditor and a long
				/// list shares PageSerializer, so adding a kind means adding it to one branch only.
				/// Any unlisted kind falls through to FallbackShaper, so this never returns null.
				/// </summary>
				internal static PathScope SplitActivator(ActionConverter keywordsID)
				{
						// This local has the same name as the field windowAvailable and hides it,
						// so the assignments below fill only the return value and leave the field
						// untouched.
						PathScope windowAvailable;
						// The kind is read once and cast to int, so every comparison below sees
						// the same value even though each comparison calls SearchFile again.
						int kind = (int) keywordsID.LoadOutline.ToggleAssistant;
						if (kind == QueueHelper.SearchFile(1507130))
						{
								windowAvailable = new ActivatorProvider();
						}
						else if (kind == QueueHelper.SearchFile(1507170))
						{
								windowAvailable = new DiskResolver();
						}
						else if (kind == QueueHelper.SearchFile(1507174))
						{
								windowAvailable = new RegistrySite();
						}
						else if (kind == QueueHelper.SearchFile(1507194) || kind == QueueHelper.SearchFile(1507234))
						{
								windowAvailable = new PartitionEditor();
						}
						else if (kind == QueueHelper.SearchFile(1507206))
						{
								windowAvailable = new ToolbarAttribute();
						}
						else if (kind == QueueHelper.SearchFile(1507134) || kind == QueueHelper.SearchFile(1507138)
								|| kind == QueueHelper.SearchFile(1507142) || kind == QueueHelper.SearchFile(1507146)
								|| kind == QueueHelper.SearchFile(1507150) || kind == QueueHelper.SearchFile(1507158)
								|| kind == QueueHelper.SearchFile(1507162) || kind == QueueHelper.SearchFile(1507166)
								|| kind == QueueHelper.SearchFile(1507178) || kind == QueueHelper.SearchFile(1507190)
								|| kind == QueueHelper.SearchFile(1507198) || kind == QueueHelper.SearchFile(1507202)
								|| kind == QueueHelper.SearchFile(1507210) || kind == QueueHelper.SearchFile(1507218)
								|| kind == QueueHelper.SearchFile(1507222) || kind == QueueHelper.SearchFile(1507226)
								|| kind == QueueHelper.SearchFile(1507230) || kind == QueueHelper.SearchFile(1507238))
						{
								windowAvailable = new PageSerializer();
						}
						else
						{
								windowAvailable = new FallbackShaper();
						}

						return windowAvailable;
				}

				/// <summary>
				/// Read-only access to windowAvailable. There is no setter, so code outside the
				/// type hierarchy cannot replace the table.
				/// </summary>
				internal ImageTable SaveConfig
				{
						get
						{
								return windowAvailable;
						}
				}

				/// <summary>
				/// Reads the firstCategory flag. The properties below follow the same
				/// one-flag-per-property pattern.
				/// </summary>
				internal bool AttachToolbox
				{
						get
						{
								return firstCategory;
						}
				}

				/// <summary>
				/// The only reference-typed property with a setter. It stores whatever it is given,
				/// null included.
				/// </summary>
				internal DialogLayout QuoteRegistry
				{
						get
						{
								return lastHandler;
						}

						set
						{
								lastHandler = value;
						}
				}

				/// <summary>
				/// Direct get/set over previousLock with no range check, so any uint round-trips
				/// unchanged.
				/// </summary>
				internal uint TestNetwork
				{
						get
						{
								return previousLock;
						}

						set
						{
								previousLock = value;
						}
				}

				/// <summary>
				/// Exposes uriSet. The get-only properties from here to DeleteIcon each return one
				/// flag field, in the order the fields are declared.
				/// </summary>
				internal bool IncreaseDomain
				{
						get
						{
								return uriSet;
						}
				}

				internal bool EditPage
				{
						get
						{
								return urlCollection;
						}
				}

				internal bool SaveConnection
				{
						get
						{
								return urlLength;
						}
				}

				internal bool ClearDomain
				{
						get
						{
								return firstPropStore;
						}
				}

				internal bool PublishSolution
				{
						get
						{
								return linePosition;
						}
				}

				internal bool QuoteCondition
				{
						get
						{
								return managerCache;
						}
				}

				internal bool PublishImage
				{
						get
						{
								return activeWrapper;
						}
				}

				internal bool HideNode
				{
						get
						{
								return nextUrl;
						}
				}

				internal bool DeleteIcon
				{
						get
						{
								return activePropStore;
						}
				}

				/// <summary>
				/// The hooks a shaper kind overrides where its flags above ask for them: adding its
				/// features and pauses to the plan, changing them after the common ones, text
				/// preparation before substitution, the per-glyph masks, and its own plan data. The
				/// base adds and changes nothing.
				/// </summary>
				internal virtual void CheckDeployment(ActionConverter keywordsID)
				{
				}

				internal virtual void ChangeResource(ActionConverter keywordsID)
				{
				}

				internal virtual void SearchNode(IconProvider keywordsID, GlyphBuffer windowAvailable, ReferenceContext firstCategory)
				{
				}

				internal virtual void OrderTreeNode(IconProvider keywordsID, GlyphBuffer windowAvailable, ReferenceContext firstCategory)
				{
				}

				/// <summary>
				/// The base returns null, so a caller that uses the result must handle null for any
				/// kind that does not override this.
				/// </summary>
				internal virtual object TestCondition(IconProvider keywordsID)
				{
						return null;
				}

				/// <summary>
				/// The base ignores the buffer and index it is given. It fills both out values and
				/// the result from fixed SearchFile values, so every non-overriding kind gives the
				/// same answer for any input.
				/// </summary>
				internal virtual bool ExitIcon(GroupEditor keywordsID, int windowAvailable, out int firstCategory, out int lastHandler)
				{
						firstCategory = QueueHelper.SearchFile(1507242);
						lastHandler = QueueHelper.SearchFile(1507246);
						return QueueHelper.SearchFile(1507250) != 0;
				}

				/// <summary>
				/// Like ExitIcon, the base ignores its inputs. It returns one fixed out value and a
				/// fixed bool.
				/// </summary>
				internal virtual bool ConnectAction(GroupEditor keywordsID, int windowAvailable, int firstCategory, out int lastHandler)
				{
						lastHandler = QueueHelper.SearchFile(1507254);
						return QueueHelper.SearchFile(1507258) != 0;
				}

				/// <summary>
				/// Order matters here: FindDialog is called with a fixed value first, then
				/// LoadConnection runs on whatever ExitTemplate returns after that call.
				/// </summary>
				private static void FormatRegistry(GlyphBuffer keywordsID)
				{
						keywordsID.FindDialog(QueueHelper.SearchFile(1507262));
						keywordsID.ExitTemplate().LoadConnection();
				}

				/// <summary>
				/// Runs FormatRegistry on the current position and then calls QuoteAssembly, so
				/// each match causes one more QuoteAssembly call on top of the one the loop makes.
				/// </summary>
				private static void CheckServer(GlyphBuffer keywordsID)
				{
						FormatRegistry(keywordsID);
						keywordsID.QuoteAssembly();
				}

				/// <summary>
				/// Not virtual. Every kind uses the same walk, and the branch is chosen from the
				/// buffer's own kind, not from this handler's type. A kind with no branch still
				/// gets AttachToolbox and DisposeDockingPane with nothing in between.
				/// </summary>
				internal void ClearFile(IconProvider keywordsID, GlyphBuffer windowAvailable, ReferenceContext firstCategory)
				{
						// Masks versionMap and compares as unsigned, so a masked value above the
						// threshold leaves at once. That skips AttachToolbox and
						// DisposeDockingPane as well, so the two calls are always made as a pair
						// or not at all.
						if ((uint) (windowAvailable.versionMap & QueueHelper.SearchFile(1507266)) > (uint) QueueHelper.SearchFile(1507270))
						{
								return;
						}

						// Runs before count and kind are read, so both reflect whatever state this
						// call leaves behind.
						windowAvailable.AttachToolbox();
						// Captured once. If a call inside a loop changes UncheckTextFile, the loop
						// bound will not see the change.
						int count = windowAvailable.UncheckTextFile;
						// At most one of the branches below runs for a given kind.
						int kind = (int) windowAvailable.DisconnectBitmap.ToggleDialog;
						if (kind == QueueHelper.SearchFile(1507286))
						{
								// Each branch starts its walk at its own position from SearchFile,
								// then loops with the same shape.
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507498);
								// The loop body never assigns SelectResource itself, so the loop
								// ends only because the calls on windowAvailable move it forward.
								// Adding a value to SelectResource keeps the walk short of count.
								// For example, with an added 2 and a count of 5, the body runs
								// only while SelectResource is below 3.
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507542) < count)
								{
										// Default result for a position whose code matches none of
										// the tests below.
										bool matches = QueueHelper.SearchFile(1507502) != 0;
										// The call with no argument supplies the code that picks a
										// test. The calls with an argument read a second entry for
										// the comparison.
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507506))
										{
												matches = QueueHelper.SearchFile(1507518) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507522)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507510))
										{
												matches = QueueHelper.SearchFile(1507526) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507530)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507514))
										{
												matches = QueueHelper.SearchFile(1507534) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507538)).AttachView;
										}

										// Called on every pass, match or not, and before
										// CheckServer, so CheckServer works on the state after
										// this step.
										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507290))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507990);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508034) < count)
								{
										bool matches = QueueHelper.SearchFile(1507994) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507998))
										{
												matches = QueueHelper.SearchFile(1508010) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508014)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1508002))
										{
												matches = QueueHelper.SearchFile(1508018) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508022)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1508006))
										{
												matches = QueueHelper.SearchFile(1508026) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508030)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507294))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507366);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507494) < count)
								{
										bool matches = QueueHelper.SearchFile(1507370) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										// Subtracting the base value turns codes base..base+4 into
										// cases 0..4. Any other code, including one below the
										// base, goes to default.
										switch (code - QueueHelper.SearchFile(1507374))
										{
												case 0:
														{
																int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507386)).AttachView;
																bool hit;
																if (next <= QueueHelper.SearchFile(1507390))
																{
																		// Unsigned subtract-and-compare is a single range
																		// test. With a start of 10 and a width of 3, next
																		// values 10 to 13 pass, while 9 wraps to a huge uint
																		// and fails.
																		hit = (uint) (next - QueueHelper.SearchFile(1507394)) <= (uint) QueueHelper.SearchFile(1507398) || next == QueueHelper.SearchFile(1507402);
																}
																else
																{
																		// Offsets from the base pick a fixed yes or no per
																		// case. Offsets outside 0..10 fall to default, which
																		// uses another range test.
																		switch (next - QueueHelper.SearchFile(1507406))
																		{
																				case 0:
																				case 1:
																				case 4:
																				case 5:
																				case 6:
																				case 7:
																				case 10:
																						hit = true;
																						break;

																				case 2:
																				case 3:
																				case 8:
																				case 9:
																						hit = false;
																						break;

																				default:
																						hit = (uint) (next - QueueHelper.SearchFile(1507410)) <= (uint) QueueHelper.SearchFile(1507414);
																						break;
																		}
																}

																if (hit)
																{
																		// A hit only replaces matches with a fixed value. A
																		// miss keeps the default set at the top of the pass.
																		matches = QueueHelper.SearchFile(1507418) != 0;
																}

																break;
														}

												case 1:
														{
																int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507422)).AttachView;
																if (next == QueueHelper.SearchFile(1507426) || (uint) (next - QueueHelper.SearchFile(1507430)) <= (uint) QueueHelper.SearchFile(1507434))
																{
																		matches = QueueHelper.SearchFile(1507438) != 0;
																}

																break;
														}

												// Codes at offsets 2 and 3 leave matches at its
												// default.
												case 2:
												case 3:
														break;

												case 4:
														{
																// Both sides are widened to long. The equality
																// result is the same as comparing the ints directly.
																matches = (long) QueueHelper.SearchFile(1507442) == (long) windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507446)).AttachView;
																break;
														}

												default:
														{
																// Codes outside base..base+4 are checked against two
																// more single values.
																if (code == QueueHelper.SearchFile(1507378))
																{
																		int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507450)).AttachView;
																		if ((uint) (next - QueueHelper.SearchFile(1507454)) <= (uint) QueueHelper.SearchFile(1507458))
																		{
																				matches = QueueHelper.SearchFile(1507462) != 0;
																		}
																}
																else if (code == QueueHelper.SearchFile(1507382))
																{
																		bool found;
																		// Because && short-circuits, the further position is
																		// read only when the first entry matches and
																		// SelectResource plus the added value is still below
																		// count. This keeps the second read inside the walk.
																		if (!(QueueHelper.SearchFile(1507466) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507470)).AttachView && windowAvailable.SelectResource + QueueHelper.SearchFile(1507474) < count))
																		{
																				// Only the low 8 bits of the SearchFile value decide
																				// this result.
																				found = (byte) QueueHelper.SearchFile(1507486) != 0;
																		}
																		else
																		{
																				found = QueueHelper.SearchFile(1507478) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507482)).AttachView;
																		}

																		if (found)
																		{
																				// An extra QuoteAssembly before the common one, so a
																				// match here consumes one more step than other codes
																				// do.
																				windowAvailable.QuoteAssembly();
																				matches = QueueHelper.SearchFile(1507490) != 0;
																		}
																}

																break;
														}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507298))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507630);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507670) < count)
								{
										bool matches = QueueHelper.SearchFile(1507634) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507638))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507646)).AttachView;
												// The offset from a base value is tested against a
												// fixed set. With a base of 100, next 103 gives
												// offset 3 and passes, while 101 gives offset 1 and
												// passes only if it equals the single value also
												// listed.
												int offset = next - QueueHelper.SearchFile(1507654);
												if (next == QueueHelper.SearchFile(1507650) || offset == 0 || offset == 2 || offset == 3 || offset == 4 || offset == 6 || offset == 7)
												{
														matches = QueueHelper.SearchFile(1507658) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1507642))
										{
												matches = QueueHelper.SearchFile(1507662) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507666)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507306))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507546);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507626) < count)
								{
										bool matches = QueueHelper.SearchFile(1507550) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507554))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507566)).AttachView;
												if (next == QueueHelper.SearchFile(1507570) || next == QueueHelper.SearchFile(1507574) || next == QueueHelper.SearchFile(1507578))
												{
														matches = QueueHelper.SearchFile(1507582) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1507558))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507586)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1507590)) <= (uint) QueueHelper.SearchFile(1507594) || next == QueueHelper.SearchFile(1507598))
												{
														matches = QueueHelper.SearchFile(1507602) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1507562))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507606)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1507610)) <= (uint) QueueHelper.SearchFile(1507614) || next == QueueHelper.SearchFile(1507618))
												{
														matches = QueueHelper.SearchFile(1507622) != 0;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507310))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1508038);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508118) < count)
								{
										bool matches = QueueHelper.SearchFile(1508042) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1508050))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508066)).AttachView;
												if (next == QueueHelper.SearchFile(1508070) || next == QueueHelper.SearchFile(1508074) || next == QueueHelper.SearchFile(1508078))
												{
														matches = QueueHelper.SearchFile(1508082) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1508054))
										{
												matches = QueueHelper.SearchFile(1508086) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508090)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1508058))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508094)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1508098)) <= (uint) QueueHelper.SearchFile(1508102))
												{
														matches = QueueHelper.SearchFile(1508106) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1508062))
										{
												matches = QueueHelper.SearchFile(1508110) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508114)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507314))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507802);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507838) < count)
								{
										bool matches = QueueHelper.SearchFile(1507806) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507810) || code == QueueHelper.SearchFile(1507814))
										{
												matches = QueueHelper.SearchFile(1507822) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507826)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507818))
										{
												matches = QueueHelper.SearchFile(1507830) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507834)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507318))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507842);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507902) < count)
								{
										bool matches = QueueHelper.SearchFile(1507846) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507854) || code == QueueHelper.SearchFile(1507858))
										{
												matches = QueueHelper.SearchFile(1507870) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507874)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507862))
										{
												matches = QueueHelper.SearchFile(1507878) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507882)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507866))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507886)).AttachView;
												if (next == QueueHelper.SearchFile(1507890) || next == QueueHelper.SearchFile(1507894))
												{
														matches = QueueHelper.SearchFile(1507898) != 0;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507330))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1508222);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508254) < count)
								{
										bool matches = QueueHelper.SearchFile(1508226) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										// Both the code and the entry ahead are range tests in
										// this branch, so a match needs both to fall inside their
										// ranges.
										if ((uint) (code - QueueHelper.SearchFile(1508230)) <= (uint) QueueHelper.SearchFile(1508234))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508238)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1508242)) <= (uint) QueueHelper.SearchFile(1508246))
												{
														matches = QueueHelper.SearchFile(1508250) != 0;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507334))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507674);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507710) < count)
								{
										bool matches = QueueHelper.SearchFile(1507678) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507682))
										{
												matches = QueueHelper.SearchFile(1507694) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507698)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1507686) || code == QueueHelper.SearchFile(1507690))
										{
												matches = QueueHelper.SearchFile(1507702) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507706)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507338))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1508122);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508154) < count)
								{
										bool matches = QueueHelper.SearchFile(1508126) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1508130))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508134)).AttachView;
												if (next == QueueHelper.SearchFile(1508138) || (uint) (next - QueueHelper.SearchFile(1508142)) <= (uint) QueueHelper.SearchFile(1508146))
												{
														matches = QueueHelper.SearchFile(1508150) != 0;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507342))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507906);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507986) < count)
								{
										bool matches = QueueHelper.SearchFile(1507910) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507914))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507926)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1507930)) <= (uint) QueueHelper.SearchFile(1507934))
												{
														matches = QueueHelper.SearchFile(1507938) != 0;
												}
										}
										else
										{
												// Codes other than the single value above are read
												// as offsets from a base. Cases 0 and 4 share one
												// equality test, and 2 has its own.
												switch (code - QueueHelper.SearchFile(1507918))
												{
														case 0:
														case 4:
																matches = (long) QueueHelper.SearchFile(1507942) == (long) windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507946)).AttachView;
																break;

														case 2:
																matches = (long) QueueHelper.SearchFile(1507950) == (long) windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507954)).AttachView;
																break;

														case 6:
																{
																		int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507958)).AttachView;
																		if (next == QueueHelper.SearchFile(1507962)
																				|| (uint) (next - QueueHelper.SearchFile(1507966)) <= (uint) QueueHelper.SearchFile(1507970)
																				|| (uint) (next - QueueHelper.SearchFile(1507974)) <= (uint) QueueHelper.SearchFile(1507978))
																		{
																				matches = QueueHelper.SearchFile(1507982) != 0;
																		}

																		break;
																}

														// Offsets 1, 3 and 5 leave matches at its default.
														case 1:
														case 3:
														case 5:
																break;

														default:
																// This code applies the same test as cases 0 and 4,
																// using identical SearchFile arguments.
																if (code == QueueHelper.SearchFile(1507922))
																{
																		matches = (long) QueueHelper.SearchFile(1507942) == (long) windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507946)).AttachView;
																}

																break;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507350))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1508258);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508302) < count)
								{
										bool matches = QueueHelper.SearchFile(1508262) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1508266))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508274)).AttachView;
												if (next == QueueHelper.SearchFile(1508278) || (uint) (next - QueueHelper.SearchFile(1508282)) <= (uint) QueueHelper.SearchFile(1508286))
												{
														matches = QueueHelper.SearchFile(1508290) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1508270))
										{
												matches = QueueHelper.SearchFile(1508294) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508298)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507354))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507714);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507742) < count)
								{
										bool matches = QueueHelper.SearchFile(1507718) != 0;
										bool found;
										// The current entry is compared directly without being
										// stored. Only when it equals the fixed value is the entry
										// ahead read.
										if (QueueHelper.SearchFile(1507722) != windowAvailable.RegisterConfig().AttachView)
										{
												// Only the low byte of this SearchFile value sets
												// the result when the current entry does not match.
												found = (byte) QueueHelper.SearchFile(1507734) != 0;
										}
										else
										{
												found = QueueHelper.SearchFile(1507726) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507730)).AttachView;
										}

										if (found)
										{
												matches = QueueHelper.SearchFile(1507738) != 0;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507358))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1507746);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1507798) < count)
								{
										bool matches = QueueHelper.SearchFile(1507750) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1507758))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507774)).AttachView;
												if (next == QueueHelper.SearchFile(1507778) || next == QueueHelper.SearchFile(1507782))
												{
														matches = QueueHelper.SearchFile(1507786) != 0;
												}
										}
										else if (code == QueueHelper.SearchFile(1507762) || code == QueueHelper.SearchFile(1507766) || code == QueueHelper.SearchFile(1507770))
										{
												matches = QueueHelper.SearchFile(1507790) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1507794)).AttachView;
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}
						else if (kind == QueueHelper.SearchFile(1507362))
						{
								windowAvailable.SelectResource = QueueHelper.SearchFile(1508158);
								while (windowAvailable.SelectResource + QueueHelper.SearchFile(1508218) < count)
								{
										bool matches = QueueHelper.SearchFile(1508162) != 0;
										int code = windowAvailable.RegisterConfig().AttachView;
										if (code == QueueHelper.SearchFile(1508170))
										{
												matches = QueueHelper.SearchFile(1508186) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508190)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1508174) || code == QueueHelper.SearchFile(1508178))
										{
												matches = QueueHelper.SearchFile(1508194) == windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508198)).AttachView;
										}
										else if (code == QueueHelper.SearchFile(1508182))
										{
												int next = windowAvailable.RegisterConfig(QueueHelper.SearchFile(1508202)).AttachView;
												if ((uint) (next - QueueHelper.SearchFile(1508206)) <= (uint) QueueHelper.SearchFile(1508210))
												{
														matches = QueueHelper.SearchFile(1508214) != 0;
												}
										}

										windowAvailable.QuoteAssembly();
										if (matches)
										{
												CheckServer(windowAvailable);
										}
								}
						}

						// Runs after whichever branch ran, and after no branch at all when the
						// kind is unlisted. It pairs with the AttachToolbox call above.
						windowAvailable.DisposeDockingPane();
				}

				/// <summary>
				/// Nested type derived from PaneManager. It has no state of its own.
				/// </summary>
				internal class CommandCollection : PaneManager
				{
						public CommandCollection()
						{
						}

						/// <summary>
						/// Ignores all three arguments and returns a bool fixed by one SearchFile
						/// value, so every call gives the same answer.
						/// </summary>
						public bool ExtractControl(IconProvider keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory)
						{
								return QueueHelper.SearchFile(2676859) != 0;
						}
				}
		}
}
