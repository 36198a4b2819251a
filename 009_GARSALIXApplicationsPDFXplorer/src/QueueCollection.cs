/*
 * Turns drawing callbacks from StoreType into XML written through an XmlTextWriter, mapping
 * coordinates through a page transform built once from the page box and a rotation value. Filled
 * and stroked paths become elements whose path text comes from LoadConnection and whose matrix
 * comes from OpenStream, after Rsrc is combined with the current state's previousLock. ResolvePane
 * and OpenOutline bracket a group: the first pushes a counter array onto kpStack, and the second
 * pops it and closes the elements that SortEmulator left open. Each override that reaches the end
 * of its main path points versionMap back at rootVariable.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Xml;
namespace GARSALIX.Applications.PDFXplorer
{
	internal class QueueCollection : StoreType
	{
		/// <summary>
		/// Takes width and height from DeployEditor and LoadOutline in that order when analyzeType
		/// is 0 or one of two QueueHelper values, and swapped for any other value, the same value
		/// that UncheckDevice uses to pick its branch.
		/// </summary>
		internal QueueCollection(XmlTextWriter writer, AssistantResolver uiProperties, DomainDesigner options, int analyzeType) : base(null)
		{
			this.updatePropertie = uiProperties;
			this.Lwriter = writer;
			if (analyzeType == 0 || analyzeType == QueueHelper.SearchFile(70961) || analyzeType == QueueHelper.SearchFile(70965))
			{
				this.pageWidth = options.DeployEditor;
				this.pageHeight = options.LoadOutline;
			}
			else
			{
				this.pageWidth = options.LoadOutline;
				this.pageHeight = options.DeployEditor;
			}
			this.Rsrc = this.UncheckDevice(options.SearchFile, options.RebuildToolbar, options.ToggleAssistant, options.BuildFile, analyzeType);
			this.RsrcCurr = new AffineTransform(this.Rsrc);
			this.cmID = new byte[QueueHelper.SearchFile(70973)];
			this.kpStack = new Stack<int[]>();
			// Seeds kpStack with one counter array, so that Peek in SortEmulator and
			// PublishReference has a frame even before any ResolvePane call.
			this.kpStack.Push(new int[QueueHelper.SearchFile(70977)]);
			this.kpID = QueueHelper.SearchFile(70981);
			// state starts as an IconCollection sized to the page; BatchBuildToolbar reads its
			// fields as the starting bounds for images.
			this.state = new IconCollection(QueueHelper.ToggleAssistant(70985), QueueHelper.ToggleAssistant(70993), this.pageWidth, this.pageHeight);
		}

		/// <summary>
		/// Fills the lookup tables that turn enum-like values into attribute text. clearDomainNames
		/// is sized by a QueueHelper value and filled by index, while the other two tables have
		/// three and two literal entries.
		/// </summary>
		static QueueCollection()
		{
			string[] array = new string[QueueHelper.SearchFile(71001)];
			array[QueueHelper.SearchFile(71005)] = LineManager.ExtractControl(350600);
			array[QueueHelper.SearchFile(71009)] = LineManager.ExtractControl(26477);
			array[QueueHelper.SearchFile(71013)] = LineManager.ExtractControl(350611);
			QueueCollection.clearDomainNames = array;
			QueueCollection.saveConnectionNames = new string[]
			{
				LineManager.ExtractControl(350622),
				LineManager.ExtractControl(26477),
				LineManager.ExtractControl(350631)
			};
			QueueCollection.fillRuleNames = new string[]
			{
				LineManager.ExtractControl(350644),
				LineManager.ExtractControl(350659)
			};
		}

		/// <summary>
		/// Builds the page-to-output transform for the given rotation. Each branch moves the chosen
		/// corner of the box to the origin and flips or rotates the axes. The steps are not
		/// commutative, so each branch keeps its own order. A rotation value that matches no branch
		/// returns an unchanged new AffineTransform.
		/// </summary>
		internal AffineTransform UncheckDevice(double minX, double maxY, double maxX, double minY, int reverse)
		{
			// num and num2 scale the two axes, and each branch negates exactly one of them, so one
			// axis always comes out mirrored relative to the other.
			double num = QueueHelper.ToggleAssistant(69653);
			double num2 = QueueHelper.ToggleAssistant(69661);
			AffineTransform storeScope = new AffineTransform();
			if (reverse == 0)
			{
				storeScope.Translate(-minX, minY);
				storeScope.Scale(num, -num2);
			}
			else if (reverse == QueueHelper.SearchFile(69673) || reverse == QueueHelper.SearchFile(69689))
			{
				storeScope.Rotate(QueueHelper.ToggleAssistant(69701));
				storeScope.Scale(num, -num2);
				storeScope.Translate(-minX, -maxY);
			}
			else if (reverse == QueueHelper.SearchFile(69677) || reverse == QueueHelper.SearchFile(69693))
			{
				storeScope.Scale(-num, num2);
				storeScope.Translate(-maxX, -maxY);
			}
			else if (reverse == QueueHelper.SearchFile(69681) || reverse == QueueHelper.SearchFile(69697))
			{
				storeScope.Rotate(QueueHelper.ToggleAssistant(69709));
				storeScope.Scale(num, -num2);
				storeScope.Translate(-maxX, -minY);
			}
			return storeScope;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void ResolvePane(ConditionFactory box)
		{
			// Pushes a fresh counter array for this group. OpenOutline pops it again, so the two
			// calls must come in pairs or the element count drifts.
			base.ResolvePane(box);
			this.kpStack.Push(new int[QueueHelper.SearchFile(69717)]);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void OpenOutline(ConditionFactory box)
		{
			base.OpenOutline(box);
			// The pop is guarded by the stack's count. The loop then writes one WriteEndElement
			// per step while the tested entry stays above its limit, decrementing the counter each
			// time, which closes the elements SortEmulator opened inside the group.
			if (this.kpStack.Count > QueueHelper.SearchFile(69721))
			{
				int[] array = this.kpStack.Pop();
				while (array[QueueHelper.SearchFile(69733)] > QueueHelper.SearchFile(69737))
				{
					this.Lwriter.WriteEndElement();
					array[QueueHelper.SearchFile(69725)] -= QueueHelper.SearchFile(69729);
				}
			}
			// Rebuilds state at page size so that the next group starts from fresh bounds.
			this.state = new IconCollection(QueueHelper.ToggleAssistant(69741), QueueHelper.ToggleAssistant(69749), this.pageWidth, this.pageHeight);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void JoinStub(ConditionFactory box)
		{
			base.JoinStub(box);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void FormatTextFile(PathBuilder path, ConditionFactory transf, bool flag)
		{
			// The whole element is skipped when updatePropertie.UncheckDevice matches the
			// QueueHelper value; in that case not even the base state update runs.
			if ((this.updatePropertie.UncheckDevice ? 1 : 0) == QueueHelper.SearchFile(69757))
			{
				return;
			}
			base.FormatTextFile(path, transf, flag);
			// Converts the current color through uriSet into cmID. The three bytes read below
			// become one formatted attribute, and the next converting call overwrites them.
			this.versionMap.uriSet.SortEmulator(this.versionMap.urlCollection, QueueHelper.SearchFile(69761), this.cmID, QueueHelper.SearchFile(69765));
			// Multiply is applied to a new AffineTransform built from Rsrc rather than to Rsrc
			// itself, so per-element state matrices never change the page transform.
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(this.versionMap.previousLock);
			this.Lwriter.WriteStartElement(LineManager.ExtractControl(349719));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349728), QueueCollection.LoadConnection(path));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349731), LineManager.ExtractControl(349740));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349749), string.Format(LineManager.ExtractControl(349762), new object[]
			{
				this.cmID[QueueHelper.SearchFile(69769)],
				this.cmID[QueueHelper.SearchFile(69773)],
				this.cmID[QueueHelper.SearchFile(69777)]
			}));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349807), string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), new object[]
			{
				transf.QuoteCondition
			}));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349861), string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), new object[]
			{
				transf.IncreaseDomain
			}));
			// The casts of SaveConnection and ClearDomain index the static tables directly, so
			// those values must stay within the tables' lengths or an IndexOutOfRangeException is
			// thrown.
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349886), QueueCollection.saveConnectionNames[(int)transf.SaveConnection]);
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349915), QueueCollection.clearDomainNames[(int)transf.ClearDomain]);
			// When DeleteIcon has enough entries, its first value uses one format and each later
			// value at the loop's stride is appended with a second format, giving one attribute
			// string; for example {3, 1.5} yields format1(3) followed by format2(1.5). HideNode is
			// written only in this case, and a null or short array omits both attributes.
			if (transf.DeleteIcon != null && transf.DeleteIcon.Length > QueueHelper.SearchFile(69797))
			{
				string text = string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), new object[]
				{
					transf.DeleteIcon[QueueHelper.SearchFile(69813)]
				});
				for (int i = QueueHelper.SearchFile(69817); i < transf.DeleteIcon.Length; i += QueueHelper.SearchFile(69829))
				{
					text = text + string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349946), new object[]
					{
						transf.DeleteIcon[i]
					});
				}
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349973), text);
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350006), string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), new object[]
				{
					transf.HideNode
				}));
			}
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350041), QueueCollection.OpenStream(storeScope));
			this.Lwriter.WriteEndElement();
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void DisableOutline(PathBuilder path, ConditionFactory transf, TextFileInfo info, bool flag)
		{
			// Returns without output when UncheckDevice is set or flag matches the QueueHelper
			// value. It also returns when CopyProcess matches its value while flag is true; the
			// single & evaluates both sides, and == binds tighter than &.
			if (this.updatePropertie.UncheckDevice || (flag ? 1 : 0) == QueueHelper.SearchFile(69841))
			{
				return;
			}
			if ((this.updatePropertie.CopyProcess ? 1 : 0) == QueueHelper.SearchFile(69849) & flag)
			{
				return;
			}
			base.DisableOutline(path, transf, info, flag);
			this.versionMap.uriSet.SortEmulator(this.versionMap.urlCollection, QueueHelper.SearchFile(69853), this.cmID, QueueHelper.SearchFile(69857));
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(this.versionMap.previousLock);
			this.Lwriter.WriteStartElement(LineManager.ExtractControl(349719));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349728), QueueCollection.LoadConnection(path));
			// Uses the same color bytes and format string as FormatTextFile. cmID was just
			// refilled by SortEmulator on the line above, so the bytes belong to this element
			// only.
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349731), string.Format(LineManager.ExtractControl(349762), new object[]
			{
				this.cmID[QueueHelper.SearchFile(69861)],
				this.cmID[QueueHelper.SearchFile(69865)],
				this.cmID[QueueHelper.SearchFile(69869)]
			}));
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350060), string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(349836), new object[]
			{
				transf.PublishImage
			}));
			// The bits of nextUrl are masked, shifted and masked again to choose one of the two
			// fillRuleNames entries.
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350085), QueueCollection.fillRuleNames[((int)this.versionMap.nextUrl & QueueHelper.SearchFile(69881)) >> QueueHelper.SearchFile(69885) & QueueHelper.SearchFile(69889)]);
			this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350041), QueueCollection.OpenStream(storeScope));
			this.Lwriter.WriteEndElement();
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SortEmulator(PathBuilder path, ConditionFactory transf, TextFileInfo info, bool flag)
		{
			base.SortEmulator(path, transf, info, flag);
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(this.versionMap.previousLock);
			string text = QueueCollection.LoadConnection(path);
			// When flag is false, the path becomes a named definition. The top counter goes up,
			// kpID supplies a suffix and then advances, and both the outer and inner elements are
			// closed. A third element is then opened and left open, with an attribute that refers
			// to the name; OpenOutline closes it when the frame is popped.
			if (!flag)
			{
				int[] array = this.kpStack.Peek();
				array[QueueHelper.SearchFile(69893)] += QueueHelper.SearchFile(69897);
				int id = this.kpID;
				this.kpID = id + QueueHelper.SearchFile(69901);
				// The name is the same string used as the outer element's name with the id
				// appended; for example, if kpID is 7, text2 ends in "7".
				string text2 = LineManager.ExtractControl(350104) + id.ToString();
				this.Lwriter.WriteStartElement(LineManager.ExtractControl(350104));
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350121), text2);
				this.Lwriter.WriteStartElement(LineManager.ExtractControl(349719));
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(349728), text);
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350085), QueueCollection.fillRuleNames[((int)this.versionMap.nextUrl & QueueHelper.SearchFile(69905)) >> QueueHelper.SearchFile(69909) & QueueHelper.SearchFile(69913)]);
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350041), QueueCollection.OpenStream(storeScope));
				this.Lwriter.WriteEndElement();
				this.Lwriter.WriteEndElement();
				this.Lwriter.WriteStartElement(LineManager.ExtractControl(29457));
				this.Lwriter.WriteAttributeString(LineManager.ExtractControl(350126), string.Concat(new object[]
				{
					LineManager.ExtractControl(350145),
					text2,
					LineManager.ExtractControl(350156)
				}));
			}
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void PublishReference(PathBuilder path, ConditionFactory transf)
		{
			base.PublishReference(path, transf);
			// Adjusts an entry of the top kpStack array without writing any element. Peek needs at
			// least one frame, which the constructor's seed array guarantees.
			int[] array = this.kpStack.Peek();
			array[QueueHelper.SearchFile(69917)] += QueueHelper.SearchFile(69921);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void BatchBuildToolbar(ServerType image, ConditionFactory transf, bool firstFlag, bool collapseFlag)
		{
			// Nothing is drawn when the UncheckDevice flag matches or when the image has no
			// ResolvePane, and in those cases versionMap is not reset.
			if ((this.updatePropertie.UncheckDevice ? 1 : 0) == QueueHelper.SearchFile(69925))
			{
				return;
			}
			base.BatchBuildToolbar(image, transf, firstFlag, collapseFlag);
			if (image.ResolvePane == null)
			{
				return;
			}
			// Image-to-output matrix: a new AffineTransform from Rsrc multiplied by the image's
			// own JoinStub.
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(image.JoinStub);
			// Starts from state's rectangle as x, y, x plus width-like field, y plus height-like
			// field, each truncated to int by the cast.
			ReferenceInfo referenceInfo = new ReferenceInfo((int)this.state.ToggleDialog, (int)this.state.ToggleAssistant, (int)(this.state.ToggleDialog + this.state.BuildFile), (int)(this.state.ToggleAssistant + this.state.DeleteDomain));
			byte[] array = null;
			// When the image's FormatTextFile flag is set, a color is converted from
			// DisableOutline into a fresh byte array; that array is later packed into every entry
			// of the raster.
			if (image.FormatTextFile)
			{
				array = new byte[QueueHelper.SearchFile(69929)];
				image.ResolvePane.SortEmulator(image.DisableOutline, QueueHelper.SearchFile(69933), array, QueueHelper.SearchFile(69937));
			}
			// Only a box whose compared pairs are both strictly increasing is transformed and
			// intersected with the state rectangle through ListActivity. Otherwise the state
			// rectangle is used as it is. An intersection that fails the check below ends the call
			// with no output.
			if (image.CheckBookmark[QueueHelper.SearchFile(69941)] < image.CheckBookmark[QueueHelper.SearchFile(69945)] && image.CheckBookmark[QueueHelper.SearchFile(69949)] < image.CheckBookmark[QueueHelper.SearchFile(69953)])
			{
				double[] array2 = storeScope.TransformBox(image.CheckBookmark[QueueHelper.SearchFile(69961)], image.CheckBookmark[QueueHelper.SearchFile(69965)], image.CheckBookmark[QueueHelper.SearchFile(69969)], image.CheckBookmark[QueueHelper.SearchFile(69973)]);
				ReferenceInfo referenceInfo2 = new ReferenceInfo(array2[QueueHelper.SearchFile(69977)], array2[QueueHelper.SearchFile(69981)], array2[QueueHelper.SearchFile(69985)], array2[QueueHelper.SearchFile(69989)]);
				referenceInfo = ReferenceInfo.ListActivity(referenceInfo, referenceInfo2);
				if (referenceInfo.ToggleDialog == 0 || referenceInfo.ToggleAssistant == QueueHelper.SearchFile(69993))
				{
					return;
				}
			}
			// Shifts so that the box's first corner sits at the origin, and builds the
			// ConditionLoader from the shifted box. The image matrix is multiplied in only after
			// the box has been measured, so the box reflects the translation alone.
			AffineTransform storeScope2 = AffineTransform.AllocateNode(-referenceInfo.keywordsID, -referenceInfo.windowAvailable);
			double[] array3 = storeScope2.TransformBox(referenceInfo.keywordsID, referenceInfo.windowAvailable, referenceInfo.firstCategory, referenceInfo.lastHandler);
			ReferenceInfo referenceInfo3 = new ReferenceInfo(array3[QueueHelper.SearchFile(70001)], array3[QueueHelper.SearchFile(70005)], array3[QueueHelper.SearchFile(70009)], array3[QueueHelper.SearchFile(70013)]);
			ConditionLoader conditionLoader = new ConditionLoader(referenceInfo3.ToggleDialog, referenceInfo3.ToggleAssistant);
			storeScope2.Multiply(storeScope);
			if (array != null)
			{
				// Packs the converted bytes into one int by shifting two of them and adding all
				// three onto a base value, then writes that int to every entry of JoinTextFile.
				int num = QueueHelper.SearchFile(70017) + (array[QueueHelper.SearchFile(70021)] << QueueHelper.SearchFile(70025)) + (array[QueueHelper.SearchFile(70029)] << QueueHelper.SearchFile(70033)) + array[QueueHelper.SearchFile(70037)];
				for (int j = QueueHelper.SearchFile(70041); j < conditionLoader.JoinTextFile.Length; j += QueueHelper.SearchFile(70045))
				{
					conditionLoader.JoinTextFile[j] = num;
				}
			}
			// The image's LoadDeployment result, offset by a QueueHelper value, picks one of five
			// ShadingPainter routines; any other value matches no case and paints nothing. Each
			// routine gets the raster, the combined matrix, and an int derived from urlLength by a
			// scale and an offset.
			int num2 = (int)image.AttachView.LoadDeployment(AspectSettings.parentSyncObject, QueueHelper.ToggleAssistant(70049));
			int num3 = num2;
			switch (num3 - QueueHelper.SearchFile(70057))
			{
			case 0:
				ShadingPainter.RebuildToolbar(image, conditionLoader, storeScope2, (int)(this.versionMap.urlLength * QueueHelper.ToggleAssistant(70061) + QueueHelper.ToggleAssistant(70069)), QueueHelper.SearchFile(70077));
				break;
			case 1:
				ShadingPainter.ToggleDialog(image, conditionLoader, storeScope2, (int)(this.versionMap.urlLength * QueueHelper.ToggleAssistant(70081) + QueueHelper.ToggleAssistant(70089)), QueueHelper.SearchFile(70097));
				break;
			case 2:
				ShadingPainter.ToggleAssistant(image, conditionLoader, storeScope2, (int)(this.versionMap.urlLength * QueueHelper.ToggleAssistant(70101) + QueueHelper.ToggleAssistant(70109)), QueueHelper.SearchFile(70117));
				break;
			case 3:
				ShadingPainter.BuildFile(image, conditionLoader, storeScope2, (int)(this.versionMap.urlLength * QueueHelper.ToggleAssistant(70121) + QueueHelper.ToggleAssistant(70129)), QueueHelper.SearchFile(70137));
				break;
			case 4:
				ShadingPainter.DeleteDomain(image, conditionLoader, storeScope2, (int)(this.versionMap.urlLength * QueueHelper.ToggleAssistant(70141) + QueueHelper.ToggleAssistant(70149)), QueueHelper.SearchFile(70157));
				break;
			}
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void BuildDevice(XmlFileInfo xObject, ConditionFactory transf)
		{
			// Returns early when updatePropertie.DisableAddin matches the QueueHelper value,
			// skipping even the base call.
			if ((this.updatePropertie.DisableAddin ? 1 : 0) == QueueHelper.SearchFile(70161))
			{
				return;
			}
			base.BuildDevice(xObject, transf);
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(this.versionMap.previousLock);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void IncreaseForm(XmlFileInfo xObject, ConditionFactory transf)
		{
			if ((this.updatePropertie.DisableAddin ? 1 : 0) == QueueHelper.SearchFile(70165))
			{
				return;
			}
			base.IncreaseForm(xObject, transf);
			AffineTransform storeScope = new AffineTransform(this.Rsrc);
			storeScope.Multiply(this.versionMap.previousLock);
			// Refreshes cmID with the current color through uriSet, as FormatTextFile does.
			this.versionMap.uriSet.SortEmulator(this.versionMap.urlCollection, QueueHelper.SearchFile(70169), this.cmID, QueueHelper.SearchFile(70173));
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SaveComponent(GroupStack group, ConditionFactory transf)
		{
			base.SaveComponent(group, transf);
			// Target box: the group's LoadOutline box is mapped by group.CheckBookmark combined
			// with Rsrc. Then two entries are rewritten as differences of two others and two more
			// are set to QueueHelper constants, which reshapes the target before ToggleMenu fits
			// to it.
			AffineTransform storeScope = new AffineTransform(group.CheckBookmark);
			storeScope.Multiply(this.Rsrc);
			double[] selectSourceRect = group.LoadOutline;
			double[] array = storeScope.TransformBox(selectSourceRect[QueueHelper.SearchFile(70177)], selectSourceRect[QueueHelper.SearchFile(70181)], selectSourceRect[QueueHelper.SearchFile(70185)], selectSourceRect[QueueHelper.SearchFile(70189)]);
			array[QueueHelper.SearchFile(70193)] = array[QueueHelper.SearchFile(70197)] - array[QueueHelper.SearchFile(70201)];
			array[QueueHelper.SearchFile(70205)] = QueueHelper.ToggleAssistant(70209);
			array[QueueHelper.SearchFile(70217)] = array[QueueHelper.SearchFile(70221)] - array[QueueHelper.SearchFile(70225)];
			array[QueueHelper.SearchFile(70229)] = QueueHelper.ToggleAssistant(70233);
			selectSourceRect = group.LoadOutline;
			// Source box: the same LoadOutline box, mapped by CheckBookmark and then by Rsrc in
			// two separate TransformBox steps.
			selectSourceRect = group.CheckBookmark.TransformBox(selectSourceRect[QueueHelper.SearchFile(70241)], selectSourceRect[QueueHelper.SearchFile(70245)], selectSourceRect[QueueHelper.SearchFile(70249)], selectSourceRect[QueueHelper.SearchFile(70253)]);
			double[] bounds = this.Rsrc.TransformBox(selectSourceRect[QueueHelper.SearchFile(70257)], selectSourceRect[QueueHelper.SearchFile(70261)], selectSourceRect[QueueHelper.SearchFile(70265)], selectSourceRect[QueueHelper.SearchFile(70269)]);
			// The fitted matrix is multiplied with Rsrc and the product replaces Rsrc, so every
			// later callback on this writer draws through it.
			AffineTransform storeScope2 = this.ToggleMenu(bounds, array);
			storeScope2.Multiply(this.Rsrc);
			this.Rsrc = storeScope2;
			this.versionMap = this.rootVariable;
		}

		/// <summary>
		/// Fits a matrix that maps Orig onto Dest on each axis independently. A and D are span
		/// ratios, falling back to a constant when Orig's span is below a threshold, and E and F
		/// make Orig[num] land on Dest[num]. Example: Orig[num]=10, Orig[num3]=30, Dest[num]=0,
		/// Dest[num3]=40 gives A=(0-40)/(10-30)=2 and E=0-10*2=-20, so 30 maps to 40.
		/// </summary>
		private AffineTransform ToggleMenu(double[] Orig, double[] Dest)
		{
			int num = QueueHelper.SearchFile(70305);
			int num2 = QueueHelper.SearchFile(70309);
			int num3 = QueueHelper.SearchFile(70313);
			int num4 = QueueHelper.SearchFile(70317);
			AffineTransform storeScope = new AffineTransform();
			double num5 = Orig[num] - Orig[num3];
			storeScope.A = ((Math.Abs(num5) < QueueHelper.ToggleAssistant(70321)) ? QueueHelper.ToggleAssistant(70329) : ((Dest[num] - Dest[num3]) / num5));
			num5 = Orig[num2] - Orig[num4];
			storeScope.D = ((Math.Abs(num5) < QueueHelper.ToggleAssistant(70337)) ? QueueHelper.ToggleAssistant(70345) : ((Dest[num2] - Dest[num4]) / num5));
			storeScope.E = Dest[num] - Orig[num] * storeScope.A;
			storeScope.F = Dest[num2] - Orig[num2] * storeScope.D;
			storeScope.B = QueueHelper.ToggleAssistant(70353);
			storeScope.C = QueueHelper.ToggleAssistant(70361);
			return storeScope;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void NavigateAssembly(GroupStack group)
		{
			base.NavigateAssembly(group);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void AllocateNode(double[] innerRect, ConditionFactory transf)
		{
			if (transf.SaveSymbol != null)
			{
				base.AllocateNode(innerRect, transf);
				// versionMap.lastHandler must hold an object array with a Template and a double
				// box at the expected indices. If it does not, the as casts give null and the next
				// access throws.
				object[] array = this.versionMap.lastHandler as object[];
				Template template = array[QueueHelper.SearchFile(70625)] as Template;
				double[] array2 = array[QueueHelper.SearchFile(70629)] as double[];
				// Each axis is sorted into min and max first, so the four corners are correct even
				// if the box was stored with reversed coordinates.
				double num = Math.Min(array2[QueueHelper.SearchFile(70633)], array2[QueueHelper.SearchFile(70637)]);
				double num2 = Math.Max(array2[QueueHelper.SearchFile(70641)], array2[QueueHelper.SearchFile(70645)]);
				double num3 = Math.Min(array2[QueueHelper.SearchFile(70649)], array2[QueueHelper.SearchFile(70653)]);
				double num4 = Math.Max(array2[QueueHelper.SearchFile(70657)], array2[QueueHelper.SearchFile(70661)]);
				PartitionCollection partitionCollection = new PartitionCollection(num, num3);
				PartitionCollection partitionCollection2 = new PartitionCollection(num2, num3);
				PartitionCollection partitionCollection3 = new PartitionCollection(num, num4);
				PartitionCollection partitionCollection4 = new PartitionCollection(num2, num4);
				// All four corners go through previousLock and then Rsrc, and the bounds are taken
				// over all four, because a rotating transform can send any corner to the minimum
				// or the maximum.
				partitionCollection = this.versionMap.previousLock.TransformPoint(partitionCollection);
				partitionCollection2 = this.versionMap.previousLock.TransformPoint(partitionCollection2);
				partitionCollection3 = this.versionMap.previousLock.TransformPoint(partitionCollection3);
				partitionCollection4 = this.versionMap.previousLock.TransformPoint(partitionCollection4);
				partitionCollection = this.Rsrc.TransformPoint(partitionCollection);
				partitionCollection2 = this.Rsrc.TransformPoint(partitionCollection2);
				partitionCollection3 = this.Rsrc.TransformPoint(partitionCollection3);
				partitionCollection4 = this.Rsrc.TransformPoint(partitionCollection4);
				double num5 = Math.Min(Math.Min(partitionCollection.SearchFile, partitionCollection2.SearchFile), Math.Min(partitionCollection3.SearchFile, partitionCollection4.SearchFile));
				double num6 = Math.Min(Math.Min(partitionCollection.RebuildToolbar, partitionCollection2.RebuildToolbar), Math.Min(partitionCollection3.RebuildToolbar, partitionCollection4.RebuildToolbar));
				double num7 = Math.Max(Math.Max(partitionCollection.SearchFile, partitionCollection2.SearchFile), Math.Max(partitionCollection3.SearchFile, partitionCollection4.SearchFile));
				double num8 = Math.Max(Math.Max(partitionCollection.RebuildToolbar, partitionCollection2.RebuildToolbar), Math.Max(partitionCollection3.RebuildToolbar, partitionCollection4.RebuildToolbar));
				ReferenceInfo referenceInfo = new ReferenceInfo(num5, num6, num7, num8);
				// Only a result that passes both checks updates the template box and moves Rsrc's
				// translation by the box's first corner, so later output is relative to it.
				// Example: E of 120 with keywordsID 100 becomes 20. Rsrc is replaced by a new
				// object before E and F change, and RsrcCurr is rebuilt from it.
				if (!(referenceInfo.ToggleDialog <= QueueHelper.SearchFile(70665) || (referenceInfo.ToggleAssistant > QueueHelper.SearchFile(70669) ? 1 : 0) == QueueHelper.SearchFile(70673)))
				{
					template.CheckBookmark = new int[]
					{
						referenceInfo.keywordsID,
						referenceInfo.windowAvailable,
						referenceInfo.firstCategory,
						referenceInfo.lastHandler
					};
					this.Rsrc = new AffineTransform(this.Rsrc);
					this.Rsrc.E = this.Rsrc.E - (double)referenceInfo.keywordsID;
					this.Rsrc.F = this.Rsrc.F - (double)referenceInfo.windowAvailable;
					this.RsrcCurr = new AffineTransform(this.Rsrc);
				}
				if (template.IncreaseXmlFile && template.ExitProject != null)
				{
					// The color space comes from the BookmarkType behind
					// template.LoadOutline.InsertPath, with a new GrayColorSpace used when it has
					// none. The as cast gives null for any other InsertPath type, and reading
					// ToggleDialog then throws.
					BitmapInvoker bitmapInvoker = (template.LoadOutline.InsertPath as BookmarkType).ToggleDialog;
					if (bitmapInvoker == null)
					{
						bitmapInvoker = new GrayColorSpace();
					}
					byte[] array3 = new byte[QueueHelper.SearchFile(70705)];
					bitmapInvoker.SortEmulator(template.OpenNetwork, QueueHelper.SearchFile(70709), array3, QueueHelper.SearchFile(70713));
				}
				this.versionMap = this.rootVariable;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void EnableWindow(ConditionFactory box)
		{
			// Both the base call and the versionMap reset happen only when SaveSymbol is set.
			if (box.SaveSymbol != null)
			{
				base.EnableWindow(box);
				this.versionMap = this.rootVariable;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SearchLine(ConditionFactory box)
		{
			base.SearchLine(box);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SelectResource(double[] tmatrix, double[] transf, ConditionFactory ins, BookmarkType bookmark)
		{
			base.SelectResource(tmatrix, transf, ins, bookmark);
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void GenerateRegistry(ConditionFactory box, BookmarkType bmInvoker)
		{
			base.GenerateRegistry(box, bmInvoker);
			this.versionMap = this.rootVariable;
		}

		/// <summary>
		/// Builds path text from the type codes in DeleteEditor over the range from CopyProcess to
		/// CopyProcess plus DisableAddin, while num3 walks the coordinate array from ToggleMenu
		/// onward. num and num2 hold the last point written, and each number is formatted with the
		/// invariant culture.
		/// </summary>
		internal static string LoadConnection(ToolbarStream path)
		{
			double num = QueueHelper.ToggleAssistant(70717);
			double num2 = QueueHelper.ToggleAssistant(70725);
			StringBuilder stringBuilder = new StringBuilder();
			double[] array = path.UncheckDevice;
			int num3 = path.ToggleMenu;
			byte[] deleteEditor = path.DeleteEditor;
			int copyProcess = path.CopyProcess;
			int disableAddin = path.DisableAddin;
			for (int i = copyProcess; i < copyProcess + disableAddin; i += QueueHelper.SearchFile(70929))
			{
				switch (deleteEditor[i])
				{
				// Types 0 and 1 each write two coordinates with their own template, make them the
				// last point, and move num3 past them.
				case 0:
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350159), array[num3], array[num3 + QueueHelper.SearchFile(70733)]);
					num = array[num3];
					num3 += QueueHelper.SearchFile(70737);
					num2 = array[num3];
					num3 += QueueHelper.SearchFile(70741);
					break;
				case 1:
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350212), array[num3], array[num3 + QueueHelper.SearchFile(70745)]);
					num = array[num3];
					num3 += QueueHelper.SearchFile(70749);
					num2 = array[num3];
					num3 += QueueHelper.SearchFile(70753);
					break;
				// Types 2 and 4 write six coordinates from the array and take the new last point
				// from later entries. Type 3 writes only four from the array and puts the stored
				// last point first, so it depends on the segment before it.
				case 2:
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350265), new object[]
					{
						array[num3],
						array[num3 + QueueHelper.SearchFile(70769)],
						array[num3 + QueueHelper.SearchFile(70777)],
						array[num3 + QueueHelper.SearchFile(70785)],
						array[num3 + QueueHelper.SearchFile(70793)],
						array[num3 + QueueHelper.SearchFile(70801)]
					});
					num = array[num3 + QueueHelper.SearchFile(70805)];
					num2 = array[num3 + QueueHelper.SearchFile(70809)];
					num3 += QueueHelper.SearchFile(70813);
					break;
				case 3:
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350265), new object[]
					{
						num,
						num2,
						array[num3],
						array[num3 + QueueHelper.SearchFile(70837)],
						array[num3 + QueueHelper.SearchFile(70845)],
						array[num3 + QueueHelper.SearchFile(70853)]
					});
					num = array[num3 + QueueHelper.SearchFile(70857)];
					num2 = array[num3 + QueueHelper.SearchFile(70861)];
					num3 += QueueHelper.SearchFile(70865);
					break;
				case 4:
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350265), new object[]
					{
						array[num3],
						array[num3 + QueueHelper.SearchFile(70881)],
						array[num3 + QueueHelper.SearchFile(70889)],
						array[num3 + QueueHelper.SearchFile(70897)],
						array[num3 + QueueHelper.SearchFile(70905)],
						array[num3 + QueueHelper.SearchFile(70913)]
					});
					num = array[num3 + QueueHelper.SearchFile(70917)];
					num2 = array[num3 + QueueHelper.SearchFile(70921)];
					num3 += QueueHelper.SearchFile(70925);
					break;
				// Type 5 appends a fixed string and consumes no coordinates. Unknown codes append
				// nothing and leave num3 where it is.
				case 5:
					stringBuilder.Append(LineManager.ExtractControl(350423));
					break;
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Formats the six coefficients A to F into one string with the invariant culture, so
		/// decimals use '.' whatever the machine's locale.
		/// </summary>
		private static string OpenStream(AffineTransform Rsrc)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, LineManager.ExtractControl(350428), new object[]
			{
				Rsrc.A,
				Rsrc.B,
				Rsrc.C,
				Rsrc.D,
				Rsrc.E,
				Rsrc.F
			});
		}

		/// <summary>
		/// The three static tables are filled by the static constructor and indexed by enum values
		/// or masked bits when attributes are written.
		/// </summary>
		private static string[] clearDomainNames;

		private static string[] saveConnectionNames;

		private static string[] fillRuleNames;

		/// <summary>
		/// Page size after the possible swap in the constructor; used each time state is rebuilt.
		/// </summary>
		private double pageWidth;

		private double pageHeight;

		/// <summary>
		/// Scratch bytes for converted colors, shared by FormatTextFile, DisableOutline and
		/// IncreaseForm and overwritten by each call.
		/// </summary>
		private byte[] cmID;

		/// <summary>
		/// Bounds that BatchBuildToolbar starts from; set in the constructor and reset in
		/// OpenOutline.
		/// </summary>
		private IconCollection state;

		private XmlTextWriter Lwriter;

		private AssistantResolver updatePropertie;

		/// <summary>
		/// One counter array per open group; the top array tracks the elements SortEmulator left
		/// open.
		/// </summary>
		private Stack<int[]> kpStack;

		/// <summary>
		/// Next suffix for the names that SortEmulator generates; it only grows for the writer's
		/// lifetime.
		/// </summary>
		private int kpID;

		/// <summary>
		/// Current page-to-output transform that each element's matrix starts from; SaveComponent
		/// and AllocateNode replace it.
		/// </summary>
		private AffineTransform Rsrc;

		/// <summary>
		/// Set from Rsrc in the constructor and rebuilt whenever AllocateNode shifts Rsrc.
		/// </summary>
		private AffineTransform RsrcCurr;
	}
}
