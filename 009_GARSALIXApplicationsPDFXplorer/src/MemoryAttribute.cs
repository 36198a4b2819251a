/*
 * Keeps a line-style annotation object in step with its PDF dictionary. Properties read and write
 * entries of BuildAssistant under AspectSettings keys, and several setters end by calling
 * FormatRegistry, which rebuilds the appearance stream from those entries. Point lists arrive
 * through UpdateServer and wait in activeLine until activityResource is available. ListTemplate
 * then maps them and flattens them into a coordinate array plus a bounds array. FormatRegistry
 * turns the stored coordinates, the rectangle from SelectFile, the number array behind
 * DisconnectAddin and the style from OrderStore into drawing operators. ToggleMemory and Detach
 * write and read the same two XML attributes, so the style object and the coordinates survive an
 * XML round trip.
 */
using System;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Derives from DatabaseDesigner and overrides its SelectFile, FormatRegistry, BatchBuildEditor
    /// and XML hooks; all state lives in the BuildAssistant dictionary except the pending point
    /// list in activeLine.
    /// </summary>
    public class MemoryAttribute : DatabaseDesigner
	{
        #region Fields

        /// <summary>
        /// Last array given to UpdateServer, kept so BatchBuildEditor can apply it again through
        /// ListTemplate; it is never cleared, so each later BatchBuildEditor call re-applies the
        /// same points.
        /// </summary>
        PartitionCollection[] activeLine;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Initializes a new instance of the MemoryAttribute class.
        /// </summary>
        public MemoryAttribute()
            :
            base()
        {
            // Seeds a fresh dictionary with default entries; logDisposed is the same key that the
            // OrderStore setter later overwrites.
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.previousVariable;

            // Default bounds array under versionInitialized, filled at two slots here;
            // ListTemplate and Detach later replace it with four extremes.
            double[] boundsPoints = new double[QueueHelper.SearchFile(2655679)];
            boundsPoints[QueueHelper.SearchFile(2655683)] = QueueHelper.ToggleAssistant(2655687);
            boundsPoints[QueueHelper.SearchFile(2655695)] = QueueHelper.ToggleAssistant(2655699);
            BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(boundsPoints);

            // Default number array under namesCache, read back by the DisconnectAddin getter,
            // whose switch on the array length picks the object type it builds.
            double[] colorPoints = new double[QueueHelper.SearchFile(2655707)];
            colorPoints[QueueHelper.SearchFile(2655711)] = QueueHelper.ToggleAssistant(2655715);
            colorPoints[QueueHelper.SearchFile(2655723)] = QueueHelper.ToggleAssistant(2655727);
            BuildAssistant[AspectSettings.namesCache] = new PdfArray(colorPoints);

            category = (VectorToken)QueueHelper.SearchFile(2655735);

            // Builds the initial appearance only after all default entries exist, because
            // FormatRegistry reads them back through DisconnectAddin, OrderStore and SelectFile.
            FormatRegistry(QueueHelper.SearchFile(2655739) != 0);
        }

        #endregion

        #region Internal Constructor

        /// <summary>
        /// Wraps a dictionary that already exists, so it seeds no defaults and does not call
        /// FormatRegistry; existing entries, including any stored appearance, are left as they are.
        /// </summary>
        internal MemoryAttribute(
            PdfDictionary keywordsID)
            :
            base(keywordsID)
        {
            category = (VectorToken)QueueHelper.SearchFile(2655743);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets style of outline line
        /// </summary>
        public ConnectionProvider OrderStore
        {
            get 
            {
                // Fallback returned for any stored string that matches none of the four
                // comparisons below.
                ConnectionProvider modeExit = (ConnectionProvider)QueueHelper.SearchFile(2654487);

				// Reads the raw style string; the comparisons use C# string equality, which is
				// ordinal, so any difference in case or spacing falls through to the fallback.
				string styleText = BuildAssistant.BuildEmulator(LineManager.ExtractControl(2322), "");
                if(styleText == LineManager.ExtractControl(17050))
                {
                    modeExit = (ConnectionProvider)QueueHelper.SearchFile(2654491);
                }
                else if(styleText == LineManager.ExtractControl(17092))
                {
                    modeExit = (ConnectionProvider)QueueHelper.SearchFile(2654495);
                }
                else if(styleText == LineManager.ExtractControl(17111))
                {
                    modeExit = (ConnectionProvider)QueueHelper.SearchFile(2654499);
                }
                else if(styleText == LineManager.ExtractControl(17071))
                {
                    modeExit = (ConnectionProvider)QueueHelper.SearchFile(2654503);
                }

                return modeExit;
            }
            set 
            {
                // The result of comparing the new value with the current getter result is turned
                // into 0 or 1 and compared with a constant; only on a match is the entry rewritten
                // and the appearance rebuilt.
                if ((value == OrderStore ? 1 : 0) == QueueHelper.SearchFile(2654507))
                {
					// Stores a GroupEditor built from a prefix string plus the enum's ToString
					// text under logDisposed, the key the public constructor also seeds.
					BuildAssistant[AspectSettings.logDisposed] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
                    FormatRegistry(QueueHelper.SearchFile(2654511) != 0);
                }
            }
        }

        /// <summary>
        /// The getter defers to the base; the setter also derives a point array from the rectangle
        /// every time it is assigned.
        /// </summary>
        internal override DomainDesigner SelectFile
        {
            get
            {
                return base.SelectFile;
            }
            set
            {
                // The base rectangle is stored before the point array is built, because
                // FormatRegistry at the end reads SelectFile back.
                base.SelectFile = value;
                // ClearFile selects which ordering of the rectangle's values is written; a value
                // that matches none of the tested constants leaves the existing wrapperLength
                // entry untouched, but the rebuild still runs.
                int rotation = ClearFile;
                if (rotation <= QueueHelper.SearchFile(2654515))
                {
                    if (rotation == 0)
                    {
                        // In every branch each of the four rectangle values (SearchFile,
                        // BuildFile, ToggleAssistant, RebuildToolbar) is written exactly twice;
                        // the branches differ only in order, so the same rectangle yields a point
                        // list that starts at a different place for each ClearFile value.
                        double[] points = new double[QueueHelper.SearchFile(2654531)];
                        points[QueueHelper.SearchFile(2654535)] = value.SearchFile;
                        points[QueueHelper.SearchFile(2654539)] = value.BuildFile;
                        points[QueueHelper.SearchFile(2654543)] = value.ToggleAssistant;
                        points[QueueHelper.SearchFile(2654547)] = value.BuildFile;
                        points[QueueHelper.SearchFile(2654551)] = value.SearchFile;
                        points[QueueHelper.SearchFile(2654555)] = value.RebuildToolbar;
                        points[QueueHelper.SearchFile(2654559)] = value.ToggleAssistant;
                        points[QueueHelper.SearchFile(2654563)] = value.RebuildToolbar;
                        BuildAssistant[AspectSettings.wrapperLength] = new PdfArray(points);
                    }
                    else if (rotation == QueueHelper.SearchFile(2654519))
                    {
                        double[] points = new double[QueueHelper.SearchFile(2654567)];
                        points[QueueHelper.SearchFile(2654571)] = value.SearchFile;
                        points[QueueHelper.SearchFile(2654575)] = value.RebuildToolbar;
                        points[QueueHelper.SearchFile(2654579)] = value.SearchFile;
                        points[QueueHelper.SearchFile(2654583)] = value.BuildFile;
                        points[QueueHelper.SearchFile(2654587)] = value.ToggleAssistant;
                        points[QueueHelper.SearchFile(2654591)] = value.RebuildToolbar;
                        points[QueueHelper.SearchFile(2654595)] = value.ToggleAssistant;
                        points[QueueHelper.SearchFile(2654599)] = value.BuildFile;
                        BuildAssistant[AspectSettings.wrapperLength] = new PdfArray(points);
                    }
                }
                else if (rotation == QueueHelper.SearchFile(2654523))
                {
                    // Same pattern as the branches above, with the ordering used when ClearFile
                    // equals this constant.
                    double[] points = new double[QueueHelper.SearchFile(2654603)];
                    points[QueueHelper.SearchFile(2654607)] = value.ToggleAssistant;
                    points[QueueHelper.SearchFile(2654611)] = value.RebuildToolbar;
                    points[QueueHelper.SearchFile(2654615)] = value.SearchFile;
                    points[QueueHelper.SearchFile(2654619)] = value.RebuildToolbar;
                    points[QueueHelper.SearchFile(2654623)] = value.ToggleAssistant;
                    points[QueueHelper.SearchFile(2654627)] = value.BuildFile;
                    points[QueueHelper.SearchFile(2654631)] = value.SearchFile;
                    points[QueueHelper.SearchFile(2654635)] = value.BuildFile;
                    BuildAssistant[AspectSettings.wrapperLength] = new PdfArray(points);
                }
                else if (rotation == QueueHelper.SearchFile(2654527))
                {
                    double[] points = new double[QueueHelper.SearchFile(2654639)];
                    points[QueueHelper.SearchFile(2654643)] = value.ToggleAssistant;
                    points[QueueHelper.SearchFile(2654647)] = value.BuildFile;
                    points[QueueHelper.SearchFile(2654651)] = value.ToggleAssistant;
                    points[QueueHelper.SearchFile(2654655)] = value.RebuildToolbar;
                    points[QueueHelper.SearchFile(2654659)] = value.SearchFile;
                    points[QueueHelper.SearchFile(2654663)] = value.BuildFile;
                    points[QueueHelper.SearchFile(2654667)] = value.SearchFile;
                    points[QueueHelper.SearchFile(2654671)] = value.RebuildToolbar;
                    BuildAssistant[AspectSettings.wrapperLength] = new PdfArray(points);
                }
               	
                // Runs on every assignment, whichever branch was taken.
                FormatRegistry(QueueHelper.SearchFile(2654675) != 0);
                
            }
        }


        /// <summary>
        /// Gets or sets the coordinates of the outline line
        /// </summary>
        public PartitionCollection[] UpdateServer
        {
            get
            {
                // Stays null when no PdfArray is stored under wrapperLength; the getter then
                // returns null without consulting activityResource.
                PartitionCollection[] lines = null;

				PdfArray pointsList = BuildAssistant[AspectSettings.wrapperLength] as PdfArray;
                if (pointsList != null)
                {
                    // The flat array is cut into points. Its length is divided by a constant using
                    // integer division, so a trailing partial point is dropped, and point
                    // lineIndex takes two entries: one at a multiple of lineIndex and one at that
                    // position plus an offset.
                    lines = new PartitionCollection[pointsList.JoinTextFile / QueueHelper.SearchFile(2654679)];
                    for (int lineIndex = QueueHelper.SearchFile(2654683); lineIndex < lines.Length; lineIndex += QueueHelper.SearchFile(2654699))
                    {
                        lines[lineIndex] = new PartitionCollection(pointsList.OrderTreeNode(QueueHelper.SearchFile(2654687) * lineIndex), pointsList.OrderTreeNode(QueueHelper.SearchFile(2654691) * lineIndex + QueueHelper.SearchFile(2654695)));
                    }
                }

                // Stored values are mapped through activityResource.CloseAssistant, while
                // ListTemplate maps incoming points through FormatControl before storing them;
                // without activityResource the raw stored values are returned.
                if (activityResource != null && lines != null)
                {
                    for (int lineIndex = QueueHelper.SearchFile(2654703); lineIndex < lines.Length; lineIndex += QueueHelper.SearchFile(2654707))
                    {
                        lines[lineIndex] = activityResource.CloseAssistant(lines[lineIndex]);
                    }
                }

                return lines;
            }
            set
            {
                // A null array is rejected rather than treated as a request to clear, so this
                // setter cannot remove the stored coordinates.
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(14719));
                }

                // An array whose length, divided by one constant, leaves a remainder above another
                // constant is rejected with ArgumentException before anything is stored.
                if (value.Length % QueueHelper.SearchFile(2654711) > QueueHelper.SearchFile(2654715))
                {
                    throw new System.ArgumentException(LineManager.ExtractControl(656145));
                }

                // The caller's array reference is kept, so later changes to its elements are seen
                // when BatchBuildEditor re-applies it.
                activeLine = value;
				// Without activityResource the points cannot be mapped yet, so storing and
				// rebuilding wait until BatchBuildEditor runs.
				if (activityResource != null)
				{
					ListTemplate(activeLine);
				}
            }
        }

        /// <summary>
        /// Decodes and encodes the number array under namesCache; only the array length tells the
        /// resulting types apart.
        /// </summary>
        public MethodSerializer DisconnectAddin
        {
            get
            {
                // Stays null when the entry is absent or is not a PdfArray, and when the length
                // falls outside the three handled cases.
                MethodSerializer coord = null;

				PdfArray pointsList = BuildAssistant[AspectSettings.namesCache] as PdfArray;
                if (pointsList != null)
                {
                    double[] points = pointsList.IncreaseDomain();
                    // The case comes from the array length minus a constant. Case 0 builds a
                    // ConfigAttribute from one value, case 2 a ConditionContext from three bytes,
                    // and case 3 a StubQueue from four values; any other length gives null.
                    switch (points.Length - QueueHelper.SearchFile(2654719))
                    {
                        case 0:
                            {
                                coord = new ConfigAttribute(points[QueueHelper.SearchFile(2654723)]);
                                break;
                            }
                        case 2:
                            {
                                // Each byte is a stored value multiplied by one constant and
                                // shifted by another, then cast to byte, which drops the
                                // fractional part.
                                coord = new ConditionContext((byte)(QueueHelper.ToggleAssistant(2654727) * points[QueueHelper.SearchFile(2654735)] + QueueHelper.ToggleAssistant(2654739)),
                                    (byte)(QueueHelper.ToggleAssistant(2654747) * points[QueueHelper.SearchFile(2654755)] + QueueHelper.ToggleAssistant(2654759)),
                                    (byte)(QueueHelper.ToggleAssistant(2654767) * points[QueueHelper.SearchFile(2654775)] + QueueHelper.ToggleAssistant(2654779)));
                                break;
                            }
                        case 3:
                            {
                                coord = new StubQueue(points[QueueHelper.SearchFile(2654787)], points[QueueHelper.SearchFile(2654791)],
                                    points[QueueHelper.SearchFile(2654795)],
                                    points[QueueHelper.SearchFile(2654799)]);
                                break;
                            }
                    }
                }

                return coord;
            }
            set
            {
                if (value != null)
                {
                    // The kind of the incoming value comes from NavigateAssembly.ExitDevice and is
                    // checked before anything is stored, so a rejected value leaves the dictionary
                    // unchanged and triggers no rebuild.
                    int colorSpace = (int)value.NavigateAssembly.ExitDevice;
                    bool invalidMode;
                    // Two kinds are tested first; for any other kind, its equality with a third
                    // constant is turned into 0 or 1 and compared again, and that outcome decides
                    // whether the exception is thrown.
                    if (colorSpace != QueueHelper.SearchFile(2654803) && colorSpace != QueueHelper.SearchFile(2654807))
                    {
                        invalidMode = (colorSpace == QueueHelper.SearchFile(2654811) ? 1 : 0) == QueueHelper.SearchFile(2654815);
                    }
                    else
                    {
                        // For the two kinds tested first, the flag comes from a constant alone.
                        invalidMode = QueueHelper.SearchFile(2654819) != 0;
                    }

                    if (invalidMode)
                    {
                        throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(656258), LineManager.ExtractControl(656289));
                    }

                    // UncheckTextFile supplies the numbers, written back as a plain number array,
                    // the same form the getter decodes by length.
                    double[] points = value.UncheckTextFile;
                    BuildAssistant[AspectSettings.namesCache] = new PdfArray(points);
                }
                else
                {
                    // Storing null makes the getter return null, and FormatRegistry then skips all
                    // style-dependent drawing.
                    BuildAssistant[AspectSettings.namesCache] =  null;
                }

                FormatRegistry(QueueHelper.SearchFile(2654823) != 0);
            }
        }

		#endregion

        #region Protected Methods

        /// <summary>
        /// Re-applies the pending array through ListTemplate whenever this hook runs, which covers
        /// the case where UpdateServer was set before activityResource existed; the FileLayout
        /// argument is not read.
        /// </summary>
        protected override void BatchBuildEditor(FileLayout e)
		{
			if (activeLine != null)
			{
				ListTemplate(activeLine);
			}
		}

        /// <summary>
        /// Maps each point through activityResource.FormatControl, appends its two coordinates to a
        /// new flat array and tracks the extremes. Both callers check activityResource first,
        /// because it is dereferenced for every point. The new array replaces any earlier one, so
        /// point lists are never merged.
        /// </summary>
        private void ListTemplate(PartitionCollection[] e)
        {
            // Starting values for the running extremes; with an empty input the loop never runs,
            // these constants are stored as the bounds, and an empty point array is stored.
            double minX1 = QueueHelper.ToggleAssistant(2654827);
    		double maxX1 = QueueHelper.ToggleAssistant(2654835);
    		double minY1 = QueueHelper.ToggleAssistant(2654843);
    		double maxY1 = QueueHelper.ToggleAssistant(2654851);

			PdfArray pointsList = new PdfArray();

            for (int lineIndex = QueueHelper.SearchFile(2654859); lineIndex < e.Length; lineIndex += QueueHelper.SearchFile(2654863))
            {
                PartitionCollection line = activityResource.FormatControl(e[lineIndex]);

                // X and Y are tracked separately, giving the axis-aligned box around all mapped
                // points. For points (1,5) and (3,2) it is min X 1, min Y 2, max X 3, max Y 5,
                // provided the starting constants do not already lie outside that range.
                if (line.SearchFile < minX1)
                {
                    minX1 = line.SearchFile;
                }

                if (line.SearchFile > maxX1)
                {
                    maxX1 = line.SearchFile;
                }

                if (line.RebuildToolbar < minY1)
                {
                    minY1 = line.RebuildToolbar;
                }

                if (line.RebuildToolbar > maxY1)
                {
                    maxY1 = line.RebuildToolbar;
                }

                // Only the two mapped coordinates of each point go into the array, X then Y, the
                // flat layout that the UpdateServer getter splits again.
                pointsList.CheckDeployment(new PdfNumber(line.SearchFile)); 
                pointsList.CheckDeployment(new PdfNumber(line.RebuildToolbar));
            }

			BuildAssistant[AspectSettings.wrapperLength] = pointsList;

			// Bounds are written as min X, min Y, max X, max Y under versionInitialized, the same
			// entry the constructor seeds and Detach recomputes.
			double[] bounds = new double[QueueHelper.SearchFile(2654867)];
			bounds[QueueHelper.SearchFile(2654871)] = minX1;
			bounds[QueueHelper.SearchFile(2654875)] = minY1;
			bounds[QueueHelper.SearchFile(2654879)] = maxX1;
			bounds[QueueHelper.SearchFile(2654883)] = maxY1;
			BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(bounds);
            // Rebuilds the appearance once both the points and the bounds are stored.
            FormatRegistry(QueueHelper.SearchFile(2654887) != 0);
        }

		/// <summary>
		/// Rebuilds the appearance object: resources, a bounding box equal to the rectangle, a
		/// matrix that moves the rectangle origin to zero, and a path per style. Returns at once
		/// while isLoading is set.
		/// </summary>
		internal override void FormatRegistry(bool skipLayout)
		{
			// While isLoading is set, assigning entries causes no rebuild, and whatever appearance
			// is already stored stays in place until a later call.
			if (isLoading)
			{
				return;
			}

			// The appearance is assembled as a dictionary here, then given a content stream, and
			// finally stored under previousNames.
			ViewEditor serializationInfo = new ViewEditor();
			serializationInfo[AspectSettings.dataCount] = AspectSettings.lineInstance;
			serializationInfo[AspectSettings.logDisposed] = AspectSettings.rootNames;
			serializationInfo[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2654891));

			PdfArray points = new PdfArray();
			points.CheckDeployment(AspectSettings.nextGenerator);

			// Resource dictionary: one array under versionList and, under addressSet, a dictionary
			// holding a single named ReferenceManager entry.
			PdfDictionary points1 = new PdfDictionary();
			points1[AspectSettings.versionList] = points;

			ReferenceManager lines1 = new ReferenceManager();
			lines1[AspectSettings.dataCount] = AspectSettings.addressSet;
			// ResolvePackage is written under two keys only when it is below a constant; otherwise
			// those keys are left out and the ReferenceManager holds just its two fixed entries.
			if (ResolvePackage < QueueHelper.ToggleAssistant(2654899))
			{
				lines1[AspectSettings.lineEnabled] = new PdfNumber(ResolvePackage);
				lines1[AspectSettings.optionsInitialized] = new PdfNumber(ResolvePackage);

			}
			lines1[AspectSettings.parentLog] = AspectSettings.uriCache;

			PdfDictionary Lines2 = new PdfDictionary();
			Lines2[LineManager.ExtractControl(656374)] = lines1;

			points1[AspectSettings.addressSet] = Lines2;

			// This string opens the content stream, before any style-specific operators are
			// written.
			string pdfValue = LineManager.ExtractControl(656383);
			serializationInfo[AspectSettings.captionHeader] = points1;
			DomainDesigner rect = SelectFile;

			double[] boundingBox = new double[QueueHelper.SearchFile(2654907)];
			boundingBox[QueueHelper.SearchFile(2654911)] = rect.SearchFile;
			boundingBox[QueueHelper.SearchFile(2654915)] = rect.RebuildToolbar;
			boundingBox[QueueHelper.SearchFile(2654919)] = rect.ToggleAssistant;
			boundingBox[QueueHelper.SearchFile(2654923)] = rect.BuildFile;
			serializationInfo[AspectSettings.sessionHandle] = new PdfArray(boundingBox);

			double[] matrix = new double[QueueHelper.SearchFile(2654927)];
			matrix[QueueHelper.SearchFile(2654931)] = QueueHelper.ToggleAssistant(2654935);
			matrix[QueueHelper.SearchFile(2654943)] = QueueHelper.ToggleAssistant(2654947);
			// Only the translation slots depend on the rectangle, and the other two written slots
			// take constants; a rectangle whose SearchFile and RebuildToolbar are 100 and 200
			// gives a translation of -100 and -200.
			matrix[QueueHelper.SearchFile(2654955)] = -rect.SearchFile;
			matrix[QueueHelper.SearchFile(2654959)] = -rect.RebuildToolbar;
			serializationInfo[AspectSettings.lineList] = new PdfArray(matrix);

			// A fresh stream buffer is created for each rebuild; every PaneSerializer call below
			// appends to it, so the order of the calls is the order of the operators in the
			// output.
			serializationInfo.UnregisterActivator = new BitmapEventArgs();
			PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, pdfValue);
			
			// DisconnectAddin is decoded once; when it is null, nothing beyond the opening string
			// is drawn.
			MethodSerializer style = DisconnectAddin;
			PdfArray pointsList = BuildAssistant[AspectSettings.wrapperLength] as PdfArray;
			double[] lineCoords = null;
			// Defaults to a constant when no point array is stored; otherwise it is the flat
			// length divided by the number of entries per line, truncated.
			int numberOfLines = QueueHelper.SearchFile(2654963);
			if (pointsList != null)
			{
				lineCoords = pointsList.IncreaseDomain();
				numberOfLines = lineCoords.Length / QueueHelper.SearchFile(2654967);
			}

			if (style != null)
			{

				// OpenOutline receives inputIndices, and its result is passed as the arrow
				// argument to each ExtractControl call below.
				int arrow = style.OpenOutline(inputIndices, QueueHelper.SearchFile(2654971));

				// The style decides both the operators and how each group of stored coordinates
				// becomes points; each case falls back to shapes built from the rectangle when
				// numberOfLines does not exceed a constant.
				switch (OrderStore)
				{
					case ConnectionProvider.keywordsID:
						// Each line writes four points taken from its coordinate group. The first
						// point is followed by one operator string, the middle two by a shared
						// second string, and the last by a third.
						PaneSerializer.ExtractControl(serializationInfo.UnregisterActivator, inputIndices, QueueHelper.SearchFile(2654975), arrow, QueueHelper.SearchFile(2654979) != 0);
						if (numberOfLines > QueueHelper.SearchFile(2654983))
						{
							for (int lineIndex = QueueHelper.SearchFile(2654987); lineIndex < numberOfLines; lineIndex += QueueHelper.SearchFile(2655071))
							{
								// Offset of this line's coordinates in the flat array: the line
								// index times the number of entries per line.
								int i = lineIndex * QueueHelper.SearchFile(2654991);

								double[] firstPoint = new double[QueueHelper.SearchFile(2654995)];
								firstPoint[QueueHelper.SearchFile(2654999)] = lineCoords[i];
								firstPoint[QueueHelper.SearchFile(2655003)] = lineCoords[i + QueueHelper.SearchFile(2655007)];
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, firstPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366797));

								double[] secondPoint = new double[QueueHelper.SearchFile(2655011)];
								secondPoint[QueueHelper.SearchFile(2655015)] = lineCoords[i + QueueHelper.SearchFile(2655019)];
								secondPoint[QueueHelper.SearchFile(2655023)] = lineCoords[i + QueueHelper.SearchFile(2655027)];
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, secondPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366792));

								double[] thirdPoint = new double[QueueHelper.SearchFile(2655031)];
								thirdPoint[QueueHelper.SearchFile(2655035)] = lineCoords[i + QueueHelper.SearchFile(2655039)];
								thirdPoint[QueueHelper.SearchFile(2655043)] = lineCoords[i + QueueHelper.SearchFile(2655047)];
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, thirdPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366792));

								double[] fourthPoint = new double[QueueHelper.SearchFile(2655051)];
								fourthPoint[QueueHelper.SearchFile(2655055)] = lineCoords[i + QueueHelper.SearchFile(2655059)];
								fourthPoint[QueueHelper.SearchFile(2655063)] = lineCoords[i + QueueHelper.SearchFile(2655067)];
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, fourthPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656402));
							}
						}
						else
						{
							// With no lines, a single four-value array is written with one
							// operator: the rectangle's origin plus its DeployEditor and
							// LoadOutline values.
							double[] area = new double[QueueHelper.SearchFile(2655075)];
							area[QueueHelper.SearchFile(2655079)] = rect.SearchFile;
							area[QueueHelper.SearchFile(2655083)] = rect.RebuildToolbar;
							area[QueueHelper.SearchFile(2655087)] = rect.DeployEditor;
							area[QueueHelper.SearchFile(2655091)] = rect.LoadOutline;
							PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, area);
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656417));
						}
						break;
					case ConnectionProvider.windowAvailable:
						// This style and the two after it write the same leading string before the
						// ExtractControl call.
						PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656426));

						PaneSerializer.ExtractControl(serializationInfo.UnregisterActivator,
							inputIndices, QueueHelper.SearchFile(2655095), arrow, QueueHelper.SearchFile(2655099) != 0);

						if (numberOfLines > QueueHelper.SearchFile(2655103))
						{
							for (int lineIndex = QueueHelper.SearchFile(2655107); lineIndex < numberOfLines; lineIndex += QueueHelper.SearchFile(2655171))
							{
								int i = lineIndex * QueueHelper.SearchFile(2655111);

								double[] startPoint = new double[QueueHelper.SearchFile(2655115)];
								startPoint[QueueHelper.SearchFile(2655119)] = lineCoords[i + QueueHelper.SearchFile(2655123)];
								// Both endpoints get the same constant added to their second
								// coordinate, so each drawn segment is shifted from the stored one
								// by that amount along that axis.
								startPoint[QueueHelper.SearchFile(2655127)] = lineCoords[i + QueueHelper.SearchFile(2655131)] + QueueHelper.ToggleAssistant(2655135);
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, startPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366797));

								double[] endPoint = new double[QueueHelper.SearchFile(2655143)];
								endPoint[QueueHelper.SearchFile(2655147)] = lineCoords[i + QueueHelper.SearchFile(2655151)];
								endPoint[QueueHelper.SearchFile(2655155)] = lineCoords[i + QueueHelper.SearchFile(2655159)] + QueueHelper.ToggleAssistant(2655163);
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, endPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656435));
							}
						}
						else
						{
							// With no lines, only one number, the rectangle's DeployEditor value,
							// is written between two strings.
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656446));

							double[] width = new double[QueueHelper.SearchFile(2655175)];
							width[QueueHelper.SearchFile(2655179)] = rect.DeployEditor;
							PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, width);
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656463));
						}

						break;
					case ConnectionProvider.lastHandler:
						PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656426));

						PaneSerializer.ExtractControl(serializationInfo.UnregisterActivator,
							inputIndices, QueueHelper.SearchFile(2655183), arrow, QueueHelper.SearchFile(2655187) != 0);
						
						if (numberOfLines > QueueHelper.SearchFile(2655191))
						{
							for (int lineIndex = QueueHelper.SearchFile(2655195); lineIndex < numberOfLines; lineIndex += QueueHelper.SearchFile(2655287))
							{
								int i = lineIndex * QueueHelper.SearchFile(2655199);

								double[] startPoint = new double[QueueHelper.SearchFile(2655203)];
								// Each coordinate is the sum of two stored coordinates divided by
								// a constant, so every start or end point is derived from a pair
								// of stored values rather than copied.
								startPoint[QueueHelper.SearchFile(2655207)] = (lineCoords[i] + lineCoords[i + QueueHelper.SearchFile(2655211)]) / QueueHelper.ToggleAssistant(2655215);
								startPoint[QueueHelper.SearchFile(2655223)] = (lineCoords[i + QueueHelper.SearchFile(2655227)] + lineCoords[i + QueueHelper.SearchFile(2655231)]) / QueueHelper.ToggleAssistant(2655235);
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, startPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366797));

								double[] endPoint = new double[QueueHelper.SearchFile(2655243)];
								endPoint[QueueHelper.SearchFile(2655247)] = (lineCoords[i + QueueHelper.SearchFile(2655251)] + lineCoords[i + QueueHelper.SearchFile(2655255)]) / QueueHelper.ToggleAssistant(2655259);
								endPoint[QueueHelper.SearchFile(2655267)] = (lineCoords[i + QueueHelper.SearchFile(2655271)] + lineCoords[i + QueueHelper.SearchFile(2655275)]) / QueueHelper.ToggleAssistant(2655279);
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, endPoint);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656435));
							}
						}
						else
						{
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator,
								LineManager.ExtractControl(656478));

							double[] startPoint = new double[QueueHelper.SearchFile(2655291)];
							// Fallback: the start and end points both take LoadOutline divided by
							// a constant in their last written slot, and the end point also takes
							// DeployEditor.
							startPoint[QueueHelper.SearchFile(2655295)] = rect.LoadOutline / QueueHelper.ToggleAssistant(2655299);
							PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, startPoint);
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366797));

							double[] endPoint = new double[QueueHelper.SearchFile(2655307)];
							endPoint[QueueHelper.SearchFile(2655311)] = rect.DeployEditor;
							endPoint[QueueHelper.SearchFile(2655315)] = rect.LoadOutline / QueueHelper.ToggleAssistant(2655319);
							PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, endPoint);
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656483));
						}
						break;
					case ConnectionProvider.firstCategory:
						PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656426));

						PaneSerializer.ExtractControl(serializationInfo.UnregisterActivator,
							inputIndices, QueueHelper.SearchFile(2655327), arrow, QueueHelper.SearchFile(2655331) != 0);
						if (numberOfLines > QueueHelper.SearchFile(2655335))
						{
							for (int lineIndex = QueueHelper.SearchFile(2655339); lineIndex < numberOfLines; lineIndex += QueueHelper.SearchFile(2655523))
							{
								int i = lineIndex * QueueHelper.SearchFile(2655343);
								// Per line: a prefix string, then a matrix array from two
								// constants and two of the line's coordinates, then a matrix from
								// AffineTransform, each matrix followed by the same operator
								// string, then alternating dash segments along the line, closed by
								// two strings.
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656492));

								double[] origin = new double[QueueHelper.SearchFile(2655347)];
								origin[QueueHelper.SearchFile(2655351)] = QueueHelper.ToggleAssistant(2655355);
								origin[QueueHelper.SearchFile(2655363)] = QueueHelper.ToggleAssistant(2655367);
								origin[QueueHelper.SearchFile(2655375)] = lineCoords[i + QueueHelper.SearchFile(2655379)];
								origin[QueueHelper.SearchFile(2655383)] = lineCoords[i + QueueHelper.SearchFile(2655387)];
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, origin);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(31891));

								// The direction comes from Math.Atan2 of two coordinate
								// differences, scaled by the ratio of two constants before
								// AffineTransform.EnableWindow builds the transform whose
								// coefficients A to F are written next.
								double angle = Math.Atan2(lineCoords[i + QueueHelper.SearchFile(2655391)] - lineCoords[i + QueueHelper.SearchFile(2655395)], lineCoords[i + QueueHelper.SearchFile(2655399)] - lineCoords[i + QueueHelper.SearchFile(2655403)]) * QueueHelper.ToggleAssistant(2655407) / QueueHelper.ToggleAssistant(2655415);
								AffineTransform arrowBase = AffineTransform.EnableWindow(angle);

								double[] rotation = new double[QueueHelper.SearchFile(2655423)];
								rotation[QueueHelper.SearchFile(2655427)] = arrowBase.A;
								rotation[QueueHelper.SearchFile(2655431)] = arrowBase.B;
								rotation[QueueHelper.SearchFile(2655435)] = arrowBase.C;
								rotation[QueueHelper.SearchFile(2655439)] = arrowBase.D;
								rotation[QueueHelper.SearchFile(2655443)] = arrowBase.E;
								rotation[QueueHelper.SearchFile(2655447)] = arrowBase.F;
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, rotation);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(31891));

								// Euclidean distance between two of the line's stored points;
								// differences of 3 and 4 give a length of 5.
								double lineLength = Math.Sqrt((lineCoords[i + QueueHelper.SearchFile(2655451)] - lineCoords[i + QueueHelper.SearchFile(2655455)])
									* (lineCoords[i + QueueHelper.SearchFile(2655459)] - lineCoords[i + QueueHelper.SearchFile(2655463)]) + (lineCoords[i + QueueHelper.SearchFile(2655467)] - lineCoords[i + QueueHelper.SearchFile(2655471)]) * (lineCoords[i + QueueHelper.SearchFile(2655475)] - lineCoords[i + QueueHelper.SearchFile(2655479)]));
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, new double[QueueHelper.SearchFile(2655483)]);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(636986));
								bool b = QueueHelper.SearchFile(2655487) != 0;
								double length = QueueHelper.ToggleAssistant(2655491);
								// d runs from the step length up to, but not including,
								// lineLength; with a step of 2 and a lineLength of 5, d takes 2
								// and 4 and two segments are written, while a lineLength not above
								// the step writes none.
								for (double d = length; d < lineLength; d += length)
								{
									double[] segment = new double[QueueHelper.SearchFile(2655499)];
									segment[QueueHelper.SearchFile(2655503)] = d;
									// b chooses between the step length and another constant for
									// the second value; after each segment it is recomputed by
									// comparing its 0-or-1 form with a constant.
									segment[QueueHelper.SearchFile(2655507)] = b ? length : QueueHelper.ToggleAssistant(2655511);
									PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, segment);
									PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366792));

									b = (b ? 1 : 0) == QueueHelper.SearchFile(2655519);
								}

								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656499));
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656506));
							}
						}
						else
						{
							// With no lines, the same stepping runs along the rectangle's
							// DeployEditor value instead of a computed length, and no matrices are
							// written.
							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(656513));

							bool b = QueueHelper.SearchFile(2655527) != 0;
							double length = QueueHelper.ToggleAssistant(2655531);
							for (double d = length; d < rect.DeployEditor; d += length)
							{
								double[] segment = new double[QueueHelper.SearchFile(2655539)];
								segment[QueueHelper.SearchFile(2655543)] = d;
								segment[QueueHelper.SearchFile(2655547)] = b ? length : QueueHelper.ToggleAssistant(2655551);
								PaneSerializer.RebuildToolbar(serializationInfo.UnregisterActivator, segment);
								PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(366792));

								b = (b ? 1 : 0) == QueueHelper.SearchFile(2655559);
							}

							PaneSerializer.SearchFile(serializationInfo.UnregisterActivator, LineManager.ExtractControl(351513));
						}

					   	break;
				}
			}

			// ToggleBitmap replaces the stream buffer with its result before the final entry is
			// set and the object is stored.
			serializationInfo.UnregisterActivator = TemplateResolver.ToggleBitmap(serializationInfo.UnregisterActivator);
			serializationInfo[AspectSettings.outputInitialized] = AspectSettings.fontMap;

			PdfDictionary fontInfo = new PdfDictionary();
			fontInfo[AspectSettings.containerDisposed] = serializationInfo;

			// Replaces any earlier appearance. parentMapping is refreshed from the same object, so it
			// always matches the stored one.
			BuildAssistant[AspectSettings.previousNames] = fontInfo;
            parentMapping = new LineEditor(serializationInfo);

		}

		/// <summary>
		/// Opens an XML element named after the current style in lower case, using ToLower with the
		/// current culture; the returned flag comes from a constant.
		/// </summary>
		protected override bool UnregisterTemplate(System.Xml.XmlWriter writer)
		{
            writer.WriteStartElement(OrderStore.ToString().ToLower());
            return QueueHelper.SearchFile(2655563) != 0;
		}

        /// <summary>
        /// The base writes its attributes first; then the style object and the flat coordinates are
        /// added under the two attribute names that Detach reads back.
        /// </summary>
        protected override void ToggleMemory(System.Xml.XmlWriter writer)
        {
			base.ToggleMemory(writer);

			MethodSerializer style = DisconnectAddin;
			if (style != null)
			{
				// Written only when DisconnectAddin decodes to an object, so a null entry or an
				// array of unhandled length leaves this attribute out.
				writer.WriteAttributeString(LineManager.ExtractControl(628487), style.JoinStub().AddControl());
			}

			PdfArray pointsList = BuildAssistant[AspectSettings.wrapperLength] as PdfArray;
			if (pointsList != null)
			{
				double[] points = pointsList.IncreaseDomain();
				StringBuilder text = new StringBuilder();
				// Each coordinate is formatted with the invariant culture, so the decimal
				// separator does not depend on the machine; the format string supplies whatever
				// separates the values.
				for (int i = QueueHelper.SearchFile(2655567); i < points.Length; i += QueueHelper.SearchFile(2655579))
				{
					object[] formatArgs = new object[QueueHelper.SearchFile(2655571)];
					formatArgs[QueueHelper.SearchFile(2655575)] = points[i];
					text.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(628519), formatArgs);
				}
				writer.WriteAttributeString(LineManager.ExtractControl(656526), text.ToString());
			}
        }

		/// <summary>
		/// Restores what ToggleMemory wrote. The style object goes through the DisconnectAddin
		/// setter, which validates it and requests a rebuild; the coordinates go straight into
		/// wrapperLength and versionInitialized, bypassing ListTemplate and activityResource.
		/// </summary>
		internal override void Detach(XmlNode xn, XmlNameCache xfac)
		{
			base.Detach(xn, xfac);

			string s;
			if (xn.Attributes.TryGetValue(xfac.GetName(LineManager.ExtractControl(628487)), out s))
			{
				// The parsed value goes through the setter, so a value of an unaccepted kind
				// throws ArgumentOutOfRangeException here.
				DisconnectAddin = ConditionContext.AttachTreeNode(s);
			}

			string t;
			if (xn.Attributes.TryGetValue(xfac.GetName(LineManager.ExtractControl(656526)), out t))
			{
				char[] separators = new char[QueueHelper.SearchFile(2655583)];
				separators[QueueHelper.SearchFile(2655587)] = (char)QueueHelper.SearchFile(2655591);
				// Splits on one separator character with options from a constant; an item that
				// fails to parse is left at 0 by double.TryParse instead of raising an error.
				string[] items = t.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(2655595));
				double[] points = new double[items.Length];
				for (int i = QueueHelper.SearchFile(2655599); i < items.Length; i += QueueHelper.SearchFile(2655607))
				{
					double.TryParse(items[i], (NumberStyles)QueueHelper.SearchFile(2655603), CultureInfo.InvariantCulture, out points[i]);
				}

				double minX1 = QueueHelper.ToggleAssistant(2655611);
				double maxX1 = QueueHelper.ToggleAssistant(2655619);
				double minY1 = QueueHelper.ToggleAssistant(2655627);
				double maxY1 = QueueHelper.ToggleAssistant(2655635);

				PdfArray pointsList = new PdfArray();
				// Entries are assigned to an axis by index: where i modulo one constant equals
				// another, the X extremes are updated, otherwise the Y extremes, following the
				// X-then-Y layout that ListTemplate stores.
				for (int i = QueueHelper.SearchFile(2655643); i < points.Length; i += QueueHelper.SearchFile(2655655))
				{
					if (i % QueueHelper.SearchFile(2655647) == QueueHelper.SearchFile(2655651))
					{
						if (points[i] < minX1)
						{
							minX1 = points[i];
						}
						if (points[i] > maxX1)
						{
							maxX1 = points[i];
						}
					}
					else
					{
						if (points[i] < minY1)
						{
							minY1 = points[i];
						}
						if (points[i] > maxY1)
						{
							maxY1 = points[i];
						}
					}

					// Every value, whether parsed or left at 0, is stored, so the restored array
					// has as many entries as the attribute had items.
					pointsList.CheckDeployment(new PdfNumber(points[i]));
				}
				BuildAssistant[AspectSettings.wrapperLength] = pointsList;

				double[] bounds = new double[QueueHelper.SearchFile(2655659)];
				bounds[QueueHelper.SearchFile(2655663)] = minX1;
				bounds[QueueHelper.SearchFile(2655667)] = minY1;
				bounds[QueueHelper.SearchFile(2655671)] = maxX1;
				bounds[QueueHelper.SearchFile(2655675)] = maxY1;
				// No rebuild follows, so the appearance shows these coordinates only after a later
				// FormatRegistry call.
				BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(bounds);
			}
		}

        #endregion
    }
}
