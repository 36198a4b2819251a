/*
 * Keeps one drawable object's settings in the shared CloseAddin dictionary and regenerates its
 * appearance whenever they change. The interior color is stored as a plain number array and
 * rebuilt into a color object on each read. Border width, dash pattern and style live in a
 * PageTree held in rootFont, which is linked back to this object. Property setters and the
 * constructors funnel into DeployFile, which builds an oval path from the box, rotation, colors
 * and border settings and stores it as the appearance. SelectToolbar writes the settings as XML
 * attributes, and ListClient reads the same attribute names back.
 */
using System;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Core.Xml;
using System.Xml;
using GARSALIX.Components.PDF4NET.Analysis;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.Colors;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics.XObject;
using GARSALIX.Applications.PDFXplorer.Views;
using GARSALIX.Applications.PDFXplorer.Trees;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Adds an interior color and border settings to PluginContext, and after each change rebuilds
	/// a content stream that draws an oval inside the bounding box.
	/// </summary>
	public class FunctionResolver : PluginContext
	{
		/// <summary>
		/// Border settings; null means none have been assigned, and DeployFile then keeps its
		/// default width, style and dash values.
		/// </summary>
		private PageTree rootFont;
		/// <summary>
		/// Fills in the entries a new object needs: one under activeWindow, a two-number array
		/// under versionDisposed and a one-number array under cancelHandle. It then sets
		/// valuesCache and builds the first appearance.
		/// </summary>
		public FunctionResolver()
		{
			CloseAddin[ActivitySite.activeWindow] = ActivitySite.childLine;
			MethodStack firstDictionary = CloseAddin;
			ConditionCollection firstKey = ActivitySite.versionDisposed;
			double[] firstValues = new double[FileStream.ProcessOutline(2414899)];
			firstValues[FileStream.ProcessOutline(2414903)] = FileStream.AllocateMenu(2414907);
			firstValues[FileStream.ProcessOutline(2414915)] = FileStream.AllocateMenu(2414919);
			firstDictionary[firstKey] = new AspectFactory(firstValues);
			MethodStack secondDictionary = CloseAddin;
			ConditionCollection secondKey = ActivitySite.cancelHandle;
			double[] secondValues = new double[FileStream.ProcessOutline(2414927)];
			secondValues[FileStream.ProcessOutline(2414931)] = FileStream.AllocateMenu(2414935);
			secondDictionary[secondKey] = new AspectFactory(secondValues);
			valuesCache = (IconConverter)FileStream.ProcessOutline(2414943);
			// Runs last so the appearance is built from the entries written above.
			DeployFile(FileStream.ProcessOutline(2414947) != 0);
		}

        /// <summary>
        /// Wraps an existing dictionary; border settings are taken from it only when its
        /// keywordsInstance entry is a MethodStack.
        /// </summary>
        internal FunctionResolver(MethodStack wrapperSet)
            : base(wrapperSet)
        {
            valuesCache = (IconConverter)FileStream.ProcessOutline(2414951);
            MethodStack borderStyle = wrapperSet[ActivitySite.keywordsInstance] as MethodStack;
            if (borderStyle != null)
            {
                // The PageTree reads from the same sub-dictionary, and AllocateStub points it back
                // at this object.
                rootFont = new PageTree(borderStyle);
                rootFont.AllocateStub = this;
            }
        }
        /// <summary>
        /// Rebuilds a color object on each read from the number array under propStoreDisposed, so
        /// two reads never return the same instance. The array length, less a constant, picks the
        /// type: case 0 uses one number, case 2 scales three numbers into bytes, and case 3 uses
        /// four. Any other length, or no stored array, gives null.
        /// </summary>
        public BookmarkSerializer SplitComponent
		{
			get
			{
				BookmarkSerializer color = null;
				AspectFactory colorArray = CloseAddin[ActivitySite.propStoreDisposed] as AspectFactory;
				if (colorArray != null)
				{
					double[] components = colorArray.CloseCondition();
					switch (components.Length - FileStream.ProcessOutline(2414327))
					{
					case 0:
						color = new PluginInvoker(components[FileStream.ProcessOutline(2414331)]);
						break;
					case 2:
						// Each of the three components goes through the same multiply-and-add
						// before the cast to byte.
						color = new VectorService((byte)(FileStream.AllocateMenu(2414335) * components[FileStream.ProcessOutline(2414343)] + FileStream.AllocateMenu(2414347)), (byte)(FileStream.AllocateMenu(2414355) * components[FileStream.ProcessOutline(2414363)] + FileStream.AllocateMenu(2414367)), (byte)(FileStream.AllocateMenu(2414375) * components[FileStream.ProcessOutline(2414383)] + FileStream.AllocateMenu(2414387)));
						break;
					case 3:
						color = new NodeToken(components[FileStream.ProcessOutline(2414395)], components[FileStream.ProcessOutline(2414399)], components[FileStream.ProcessOutline(2414403)], components[FileStream.ProcessOutline(2414407)]);
						break;
					}
				}
				return color;
			}
			// Stores only the component numbers, not the color object, then rebuilds the
			// appearance; passing null clears the entry.
			set
			{
				// Goes on only when the reference-equality test matches the constant flag. A
				// non-null value is never the same instance the getter just built.
				if ((ReferenceEquals(SplitComponent, value) ? 1 : 0) == FileStream.ProcessOutline(2414411))
				{
					if (value != null)
					{
						// Accepts only a few RebuildMethod values of the color's CheckMenuItem;
						// any other value throws before the dictionary is touched.
						if ((int)value.CheckMenuItem.RebuildMethod != FileStream.ProcessOutline(2414415) && (int)value.CheckMenuItem.RebuildMethod != FileStream.ProcessOutline(2414419) ? ((int)value.CheckMenuItem.RebuildMethod == FileStream.ProcessOutline(2414423) ? 1 : 0) == FileStream.ProcessOutline(2414427) : (byte)FileStream.ProcessOutline(2414431) != 0)
						{
							throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(550165), DeploymentProvider.FindCondition(550192));
						}
						double[] components = value.QuoteServer;
						CloseAddin[ActivitySite.propStoreDisposed] = new AspectFactory(components);
					}
					else
					{
						// The key stays in the dictionary with a null value rather than being
						// removed.
						CloseAddin[ActivitySite.propStoreDisposed] = null;
					}
					DeployFile(FileStream.ProcessOutline(2414435) != 0);
				}
			}
		}
		/// <summary>
		/// Setting a PageTree copies its DetachSolution into the dictionary, links it back to this
		/// object and regenerates the appearance. Setting null calls SaveToolbox with a looked-up
		/// name instead and does not regenerate.
		/// </summary>
		public PageTree ShowPartition
		{
			get
			{
				return rootFont;
			}
			set
			{
				rootFont = value;
				if (rootFont != null)
				{
					CloseAddin[ActivitySite.keywordsInstance] = rootFont.DetachSolution;
					rootFont.AllocateStub = this;
					DeployFile(FileStream.ProcessOutline(2414439) != 0);
				}
				else
				{
					CloseAddin.SaveToolbox(DeploymentProvider.FindCondition(341494));
				}
			}
		}
		/// <summary>
		/// Only the setter differs from the base: a new bounding box also triggers DeployFile.
		/// </summary>
		internal override DiskQueue RegisterReference
		{
			get
			{
				return base.RegisterReference;
			}
			set
			{
				base.RegisterReference = value;
				DeployFile(FileStream.ProcessOutline(2414443) != 0);
			}
		}
		/// <summary>
		/// Writes the stream dictionary, resources, bounding size, rotation matrix and path
		/// operators, then stores the result under fontEnabled and in logList. It returns at once
		/// while activeUserData is set, and then the stored appearance is left as it was.
		/// </summary>
		internal override void DeployFile(bool wrapperSet)
		{
			if (activeUserData)
			{
				return;
			}
			BookmarkStack streamDictionary = new BookmarkStack();
			streamDictionary[ActivitySite.lastNode] = ActivitySite.sessionMap;
			streamDictionary[ActivitySite.activeWindow] = ActivitySite.messageInstance;
			streamDictionary[ActivitySite.variableLength] = new SelectionService(FileStream.AllocateMenu(2414447));
			AspectFactory procedureSet = new AspectFactory();
			procedureSet.DisableQueue(ActivitySite.versionHandle);
			MethodStack resources = new MethodStack();
			resources[ActivitySite.colorDisposed] = procedureSet;
			string stateOperator = "";
			// Adds a graphics-state resource only when AddControl falls in a range, storing
			// AddControl under two keys. stateOperator then receives the text that selects this
			// state; otherwise it stays empty.
			if ((byte)(!(AddControl < FileStream.AllocateMenu(2414455)) ? FileStream.ProcessOutline(2414475) : ((!(AddControl >= FileStream.AllocateMenu(2414463)) ? 1 : 0) == FileStream.ProcessOutline(2414471) ? 1 : 0)) != 0)
			{
				StoreInfo graphicsState = new StoreInfo();
				graphicsState[ActivitySite.lastNode] = ActivitySite.previousTimer;
				graphicsState[ActivitySite.childLog] = new SelectionService(AddControl);
				graphicsState[ActivitySite.nodeDisposed] = new SelectionService(AddControl);
				MethodStack graphicsStates = new MethodStack();
				graphicsStates[DeploymentProvider.FindCondition(547843)] = graphicsState;
				resources[ActivitySite.previousTimer] = graphicsStates;
				stateOperator = DeploymentProvider.FindCondition(547860);
			}
			streamDictionary[ActivitySite.parentFont] = resources;
			DiskQueue box = RegisterReference;
			double alphaFunc = box.ResolveControl;
			double pageY = box.AddPage;
			// For some rotation values the box width and height are swapped, so the size and path
			// follow the rotated orientation.
			int rotation = CopyComponent;
			if ((byte)(!(rotation != FileStream.ProcessOutline(2414479) && rotation != FileStream.ProcessOutline(2414483) && rotation != FileStream.ProcessOutline(2414487)) ? FileStream.ProcessOutline(2414495) : (rotation == FileStream.ProcessOutline(2414491) ? 1 : 0)) != 0)
			{
				alphaFunc = box.AddPage;
				pageY = box.ResolveControl;
			}
			double[] sizeValues = new double[FileStream.ProcessOutline(2414499)];
			sizeValues[FileStream.ProcessOutline(2414503)] = alphaFunc;
			sizeValues[FileStream.ProcessOutline(2414507)] = pageY;
			double[] size = sizeValues;
			streamDictionary[ActivitySite.logAvailable] = new AspectFactory(size);
			// The matrix comes from the final size and the rotation; both the size and the matrix
			// are saved in the stream dictionary.
			double[] matrix = FunctionEventArgs.ProcessOutline(size, rotation);
			streamDictionary[ActivitySite.lastFont] = new AspectFactory(matrix);
			streamDictionary.DisposeProcess = new DiskContext();
			// The graphics-state operator goes first so it applies to everything drawn afterwards.
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, stateOperator);
			// Four paint operators; operatorIndex picks one. The fill branch sets it to a constant
			// and the stroke branch adds a constant, so the choice depends on which colors were
			// written.
			string[] operatorValues = new string[FileStream.ProcessOutline(2414511)];
			operatorValues[FileStream.ProcessOutline(2414515)] = "";
			operatorValues[FileStream.ProcessOutline(2414519)] = DeploymentProvider.FindCondition(31440);
			operatorValues[FileStream.ProcessOutline(2414523)] = DeploymentProvider.FindCondition(345975);
			operatorValues[FileStream.ProcessOutline(2414527)] = DeploymentProvider.FindCondition(13899);
			string[] operators = operatorValues;
			int operatorIndex = FileStream.ProcessOutline(2414531);
			double lineWidth = FileStream.AllocateMenu(2414535);
			XmlFileCollection lineStyle = (XmlFileCollection)FileStream.ProcessOutline(2414543);
			double[] dashPattern = null;
			// Without border settings the width, style and dash keep the constant defaults set
			// just above.
			if (rootFont != null)
			{
				lineWidth = rootFont.ReplaceFunction;
				lineStyle = rootFont.AllocateMenu;
				dashPattern = rootFont.GenerateLine;
			}
			BookmarkSerializer fillColor = NavigatePage();
			// Uses the color from NavigatePage: when that color is not null, whether it is written
			// depends on lineWidth passing a threshold; when it is null, a constant flag decides.
			if ((byte)(fillColor == null ? FileStream.ProcessOutline(2414555) : (lineWidth > FileStream.AllocateMenu(2414547) ? 1 : 0)) != 0)
			{
				int fillColorSpace = fillColor.OrderClient(activeLog, FileStream.ProcessOutline(2414559));
				BitmapHelper.DisconnectBookmark(streamDictionary.DisposeProcess, activeLog, FileStream.ProcessOutline(2414563), fillColorSpace, FileStream.ProcessOutline(2414567) != 0);
				operatorIndex = FileStream.ProcessOutline(2414571);
			}
			// The getter builds a new color here and again on the next line.
			if (SplitComponent != null)
			{
				int strokeColorSpace = SplitComponent.OrderClient(activeLog, FileStream.ProcessOutline(2414575));
				BitmapHelper.DisconnectBookmark(streamDictionary.DisposeProcess, activeLog, FileStream.ProcessOutline(2414579), strokeColorSpace, FileStream.ProcessOutline(2414583) != 0);
				operatorIndex += FileStream.ProcessOutline(2414587);
			}
			// The line-width operator is written only when the width passes the same kind of
			// threshold.
			if (lineWidth > FileStream.AllocateMenu(2414591))
			{
				DockingPaneLayout lineWidthContent = streamDictionary.DisposeProcess;
				double[] lineWidthOperands = new double[FileStream.ProcessOutline(2414599)];
				lineWidthOperands[FileStream.ProcessOutline(2414603)] = lineWidth;
				BitmapHelper.ProcessOutline(lineWidthContent, lineWidthOperands);
				BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342077));
			}
			// For one border style the dash operator is written, using a two-number default
			// pattern when the PageTree has none.
			if (lineStyle == (XmlFileCollection)FileStream.ProcessOutline(2414607))
			{
				if (dashPattern == null)
				{
					double[] defaultDash = new double[FileStream.ProcessOutline(2414611)];
					defaultDash[FileStream.ProcessOutline(2414615)] = FileStream.AllocateMenu(2414619);
					defaultDash[FileStream.ProcessOutline(2414627)] = FileStream.AllocateMenu(2414631);
					dashPattern = defaultDash;
				}
				BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342112));
				BitmapHelper.ProcessOutline(streamDictionary.DisposeProcess, dashPattern);
				BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(550273));
			}
			double curveFactor = FileStream.AllocateMenu(2414639);
			double centerX = alphaFunc / FileStream.AllocateMenu(2414647);
			double centerY = pageY / FileStream.AllocateMenu(2414655);
			// The radius is cut by the line width and a constant offset so the stroke stays inside
			// the box instead of being clipped at its edge.
			double radiusX = (alphaFunc - lineWidth) / FileStream.AllocateMenu(2414663) - FileStream.AllocateMenu(2414671);
			double radiusY = (pageY - lineWidth) / FileStream.AllocateMenu(2414679) - FileStream.AllocateMenu(2414687);
			DockingPaneLayout startContent = streamDictionary.DisposeProcess;
			double[] startPoint = new double[FileStream.ProcessOutline(2414695)];
			// The path starts at the rightmost point (centerX + radiusX, centerY), where the
			// fourth curve also ends, so the shape closes.
			startPoint[FileStream.ProcessOutline(2414699)] = centerX + radiusX;
			startPoint[FileStream.ProcessOutline(2414703)] = centerY;
			BitmapHelper.ProcessOutline(startContent, startPoint);
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342243));
			DockingPaneLayout firstCurveContent = streamDictionary.DisposeProcess;
			// Quarter one runs from (cx + rx, cy) to (cx, cy + ry). Its two control points are
			// pulled out along the tangents by radius times curveFactor. The next three curves
			// repeat this through (cx - rx, cy) and (cx, cy - ry) and back to the start.
			double[] firstCurve = new double[FileStream.ProcessOutline(2414707)];
			firstCurve[FileStream.ProcessOutline(2414711)] = centerX + radiusX;
			firstCurve[FileStream.ProcessOutline(2414715)] = centerY + radiusY * curveFactor;
			firstCurve[FileStream.ProcessOutline(2414719)] = centerX + radiusX * curveFactor;
			firstCurve[FileStream.ProcessOutline(2414723)] = centerY + radiusY;
			firstCurve[FileStream.ProcessOutline(2414727)] = centerX;
			firstCurve[FileStream.ProcessOutline(2414731)] = centerY + radiusY;
			BitmapHelper.ProcessOutline(firstCurveContent, firstCurve);
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342253));
			DockingPaneLayout secondCurveContent = streamDictionary.DisposeProcess;
			double[] secondCurve = new double[FileStream.ProcessOutline(2414735)];
			secondCurve[FileStream.ProcessOutline(2414739)] = centerX - radiusX * curveFactor;
			secondCurve[FileStream.ProcessOutline(2414743)] = centerY + radiusY;
			secondCurve[FileStream.ProcessOutline(2414747)] = centerX - radiusX;
			secondCurve[FileStream.ProcessOutline(2414751)] = centerY + radiusY * curveFactor;
			secondCurve[FileStream.ProcessOutline(2414755)] = centerX - radiusX;
			secondCurve[FileStream.ProcessOutline(2414759)] = centerY;
			BitmapHelper.ProcessOutline(secondCurveContent, secondCurve);
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342253));
			DockingPaneLayout thirdCurveContent = streamDictionary.DisposeProcess;
			double[] thirdCurve = new double[FileStream.ProcessOutline(2414763)];
			thirdCurve[FileStream.ProcessOutline(2414767)] = centerX - radiusX;
			thirdCurve[FileStream.ProcessOutline(2414771)] = centerY - radiusY * curveFactor;
			thirdCurve[FileStream.ProcessOutline(2414775)] = centerX - radiusX * curveFactor;
			thirdCurve[FileStream.ProcessOutline(2414779)] = centerY - radiusY;
			thirdCurve[FileStream.ProcessOutline(2414783)] = centerX;
			thirdCurve[FileStream.ProcessOutline(2414787)] = centerY - radiusY;
			BitmapHelper.ProcessOutline(thirdCurveContent, thirdCurve);
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342253));
			DockingPaneLayout fourthCurveContent = streamDictionary.DisposeProcess;
			double[] fourthCurve = new double[FileStream.ProcessOutline(2414791)];
			fourthCurve[FileStream.ProcessOutline(2414795)] = centerX + radiusX * curveFactor;
			fourthCurve[FileStream.ProcessOutline(2414799)] = centerY - radiusY;
			fourthCurve[FileStream.ProcessOutline(2414803)] = centerX + radiusX;
			fourthCurve[FileStream.ProcessOutline(2414807)] = centerY - radiusY * curveFactor;
			fourthCurve[FileStream.ProcessOutline(2414811)] = centerX + radiusX;
			fourthCurve[FileStream.ProcessOutline(2414815)] = centerY;
			BitmapHelper.ProcessOutline(fourthCurveContent, fourthCurve);
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, DeploymentProvider.FindCondition(342253));
			// Paints the path with the operator chosen above; it is the empty string when
			// operatorIndex was never changed.
			BitmapHelper.FindCondition(streamDictionary.DisposeProcess, operators[operatorIndex] + DeploymentProvider.FindCondition(28912));
			// PathEditor.AddPage returns new content, which replaces the one built up above.
			streamDictionary.DisposeProcess = PathEditor.AddPage(streamDictionary.DisposeProcess);
			streamDictionary[ActivitySite.lineID] = ActivitySite.activeUri;
			MethodStack appearance = new MethodStack();
			appearance[ActivitySite.currentId] = streamDictionary;
			CloseAddin[ActivitySite.fontEnabled] = appearance;
			// The appearance is published in two places: the fontEnabled entry of CloseAddin and
			// logList.
			logList = new DirectoryConverter(streamDictionary);
		}
		/// <summary>
		/// Opens the element for this object and returns a constant flag to the caller.
		/// </summary>
		protected override bool SearchAssistant(XmlWriter wrapperSet)
		{
			wrapperSet.WriteStartElement(DeploymentProvider.FindCondition(410840));
			return FileStream.ProcessOutline(2414819) != 0;
		}
		/// <summary>
		/// Writes attributes after the base ones: interior color, then, only when border settings
		/// exist, border color, width, dash pattern and style. ListClient reads the same names.
		/// </summary>
		protected override void SelectToolbar(XmlWriter wrapperSet)
		{
			base.SelectToolbar(wrapperSet);
			BookmarkSerializer color = SplitComponent;
			if (color != null)
			{
				wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550282), color.UpdateAction().IncreaseClient());
			}
			if (rootFont == null)
			{
				return;
			}
			BookmarkSerializer borderColor = rootFont.ResolveControl;
			if (borderColor != null)
			{
				wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550311), borderColor.UpdateAction().IncreaseClient());
			}
			XmlWriter writer = wrapperSet;
			string attributeName = DeploymentProvider.FindCondition(406946);
			object[] formatArgs = new object[FileStream.ProcessOutline(2414823)];
			formatArgs[FileStream.ProcessOutline(2414827)] = rootFont.ReplaceFunction;
			// InvariantCulture keeps the decimal separator fixed, so ListClient can parse the
			// value on any machine.
			writer.WriteAttributeString(attributeName, string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(550322), formatArgs));
			double[] dashPattern = rootFont.GenerateLine;
			if (dashPattern != null)
			{
				StringBuilder builder = new StringBuilder();
				// Each dash value is appended through the same format string into one attribute
				// value; ListClient splits it again on a single separator character.
				for (int i = FileStream.ProcessOutline(2414831); i < dashPattern.Length; i += FileStream.ProcessOutline(2414843))
				{
					object[] itemArgs = new object[FileStream.ProcessOutline(2414835)];
					itemArgs[FileStream.ProcessOutline(2414839)] = dashPattern[i];
					builder.AppendFormat(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(550343), itemArgs);
				}
				wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(550372), builder.ToString());
			}
			// The style is written as its lower-case enum name, and ListClient matches it against
			// fixed strings.
			wrapperSet.WriteAttributeString(DeploymentProvider.FindCondition(429161), rootFont.AllocateMenu.ToString().ToLower());
		}
		/// <summary>
		/// Restores the settings written by SelectToolbar. A new PageTree is always assigned, so
		/// earlier border settings are dropped even when the XML has no border attributes. Each
		/// assignment to SplitComponent or ShowPartition regenerates the appearance.
		/// </summary>
		internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode wrapperSet, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache colorInitialized)
		{
			base.ListClient(wrapperSet, colorInitialized);
			string colorText;
			if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550282)), out colorText))
			{
				SplitComponent = VectorService.DeployCommand(colorText);
			}
			ShowPartition = new PageTree();
			string borderColorText;
			if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550311)), out borderColorText))
			{
				ShowPartition.ResolveControl = VectorService.DeployCommand(borderColorText);
			}
			string widthText;
			if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(406946)), out widthText))
			{
				double width;
				// The return value of TryParse is ignored, so text that cannot be parsed gives a
				// width of 0.
				double.TryParse(widthText, (NumberStyles)FileStream.ProcessOutline(2414847), CultureInfo.InvariantCulture, out width);
				ShowPartition.ReplaceFunction = width;
			}
			string dashText;
			if (wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(550372)), out dashText))
			{
				char[] separators = new char[FileStream.ProcessOutline(2414851)];
				separators[FileStream.ProcessOutline(2414855)] = (char)FileStream.ProcessOutline(2414859);
				// The split options come from a constant. A dash value that fails to parse stays 0
				// in the array.
				string[] parts = dashText.Split(separators, (StringSplitOptions)FileStream.ProcessOutline(2414863));
				double[] dashPattern = new double[parts.Length];
				for (int i = FileStream.ProcessOutline(2414867); i < parts.Length; i += FileStream.ProcessOutline(2414875))
				{
					double.TryParse(parts[i], (NumberStyles)FileStream.ProcessOutline(2414871), CultureInfo.InvariantCulture, out dashPattern[i]);
				}
				ShowPartition.GenerateLine = dashPattern;
			}
			string styleText;
			// A missing attribute leaves styleText null, which matches none of the branches below.
			wrapperSet.Attributes.TryGetValue(colorInitialized.GetName(DeploymentProvider.FindCondition(429161)), out styleText);
			// A missing or unknown style leaves the default style of the new PageTree.
			if (styleText == DeploymentProvider.FindCondition(550385))
			{
				ShowPartition.AllocateMenu = (XmlFileCollection)FileStream.ProcessOutline(2414879);
			}
			else if (styleText == DeploymentProvider.FindCondition(550396))
			{
				ShowPartition.AllocateMenu = (XmlFileCollection)FileStream.ProcessOutline(2414883);
			}
			else if (styleText == DeploymentProvider.FindCondition(550409))
			{
				ShowPartition.AllocateMenu = (XmlFileCollection)FileStream.ProcessOutline(2414887);
			}
			else if (styleText == DeploymentProvider.FindCondition(550424))
			{
				ShowPartition.AllocateMenu = (XmlFileCollection)FileStream.ProcessOutline(2414891);
			}
			else if (styleText == DeploymentProvider.FindCondition(550435))
			{
				ShowPartition.AllocateMenu = (XmlFileCollection)FileStream.ProcessOutline(2414895);
			}
		}
	}
}
