/*
 * Keeps a line element between two points inside the dictionary exposed as BuildAssistant, along
 * with a fill colour, a style object and an ending kind for each end. Setters for colour, style,
 * points and endings write their entries and then call FormatRegistry, which rebuilds a form
 * object from the stored coordinates, stroke and fill settings and page rotation. Whenever a point
 * moves, the rectangle entry is recomputed as the bounding box of both points padded by a multiple
 * of the line width. startPoint and endPoint cache points that DeploymentSettings converts to and
 * from stored coordinates using a page object. ToggleMemory writes the settings as XML attributes,
 * and Detach reads the same attribute names back through the property setters.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	public class EmulatorOptions : DatabaseDesigner
	{
		/// <summary>
		/// Style object whose DeleteDomain is read as the line width when padding the rectangle,
		/// sizing endings and drawing. It gets a back-reference to this element through
		/// ToggleDialog whenever a non-null style is created or assigned.
		/// </summary>
		private QueueScope lineStyle;
		/// <summary>
		/// Cached start point in the space that DeploymentSettings converts from. It can be set
		/// while no page is attached, and BatchBuildEditor writes it into the coordinates array
		/// later.
		/// </summary>
		private PartitionCollection startPoint;
		/// <summary>
		/// Cached end point, with the same deferred handling as startPoint.
		/// </summary>
		private PartitionCollection endPoint;

		/// <summary>
		/// Fills in default entries: one array with a single set value, a rectangle array and a
		/// coordinates array, each with two values set from lookups. It then creates a linked style
		/// and builds the form.
		/// </summary>
		public EmulatorOptions()
			: base()
		{
			this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.lastUrl;
			double[] borderValues = new double[QueueHelper.SearchFile(2649358)];
			borderValues[QueueHelper.SearchFile(2649362)] = QueueHelper.ToggleAssistant(2649366);
			this.BuildAssistant[AspectSettings.namesCache] = new PdfArray(borderValues);
			double[] rectangleValues = new double[QueueHelper.SearchFile(2649374)];
			rectangleValues[QueueHelper.SearchFile(2649378)] = QueueHelper.ToggleAssistant(2649382);
			rectangleValues[QueueHelper.SearchFile(2649390)] = QueueHelper.ToggleAssistant(2649394);
			this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(rectangleValues);
			double[] coordinateValues = new double[QueueHelper.SearchFile(2649402)];
			coordinateValues[QueueHelper.SearchFile(2649406)] = QueueHelper.ToggleAssistant(2649410);
			coordinateValues[QueueHelper.SearchFile(2649418)] = QueueHelper.ToggleAssistant(2649422);
			this.BuildAssistant[AspectSettings.wrapperHeader] = new PdfArray(coordinateValues);
			this.category = (VectorToken)QueueHelper.SearchFile(2649430);
			// The style must exist before FormatRegistry runs below, because that method reads
			// lineStyle.DeleteDomain.
			this.lineStyle = new QueueScope();
			this.lineStyle.ToggleDialog = this;
			this.FormatRegistry(QueueHelper.SearchFile(2649434) != 0);
		}

		/// <summary>
		/// Loads from an existing dictionary. When a style dictionary is present, whether to build
		/// the style from it depends on a lookup. Without one, a fresh default style is created
		/// only if the namesCache entry exists. Otherwise lineStyle stays null.
		/// </summary>
		internal EmulatorOptions(PdfDictionary dictionary)
			: base(dictionary)
		{
			this.category = (VectorToken)QueueHelper.SearchFile(2649438);
			PdfDictionary styleDictionary = dictionary[AspectSettings.idCollection] as PdfDictionary;
			if ((styleDictionary != null ? QueueHelper.SearchFile(2649442) : (dictionary[AspectSettings.namesCache] != null ? 1 : 0)) != 0)
			{
				this.lineStyle = (styleDictionary != null ? new QueueScope(styleDictionary) : new QueueScope());
				this.lineStyle.ToggleDialog = this;
			}
		}

		/// <summary>
		/// Fill colour taken from the reasonCollection array, rebuilt as a new object on each read.
		/// </summary>
		public MethodSerializer ShowConnection
		{
			get
			{
				MethodSerializer color = null;
				PdfArray colorArray = this.BuildAssistant[AspectSettings.reasonCollection] as PdfArray;
				if (colorArray != null)
				{
					double[] components = colorArray.IncreaseDomain();
					// The array length, offset by a lookup, picks the colour type. The case that
					// reads one component, the case that scales three components into bytes and
					// the case that reads four components are the only ones handled. Any other
					// length returns null.
					switch (components.Length - QueueHelper.SearchFile(2648038))
					{
						case 0:
							{
								color = new ConfigAttribute(components[QueueHelper.SearchFile(2648042)]);
								break;
							}
						case 2:
							{
								color = new ConditionContext(
									(byte)(QueueHelper.ToggleAssistant(2648046) * components[QueueHelper.SearchFile(2648054)] + QueueHelper.ToggleAssistant(2648058)),
									(byte)(QueueHelper.ToggleAssistant(2648066) * components[QueueHelper.SearchFile(2648074)] + QueueHelper.ToggleAssistant(2648078)),
									(byte)(QueueHelper.ToggleAssistant(2648086) * components[QueueHelper.SearchFile(2648094)] + QueueHelper.ToggleAssistant(2648098)));
								break;
							}
						case 3:
							{
								color = new StubQueue(components[QueueHelper.SearchFile(2648106)], components[QueueHelper.SearchFile(2648110)], components[QueueHelper.SearchFile(2648114)], components[QueueHelper.SearchFile(2648118)]);
								break;
							}
					}
				}
				return color;
			}
			set
			{
				// Because the getter builds a new object on every read, ReferenceEquals can be
				// true only when both sides are null. The result is compared with a lookup to
				// decide whether the update runs.
				if ((object.ReferenceEquals(this.ShowConnection, value) ? 1 : 0) == QueueHelper.SearchFile(2648122))
				{
					if (value != null)
					{
						// The colour space is checked against three lookup values. Two of them
						// decide the result directly from a lookup, and the third is compared once
						// more, so a value that is judged unsupported throws before anything is
						// stored.
						int colorSpace = (int)value.NavigateAssembly.ExitDevice;
						bool unsupported;
						if (colorSpace != QueueHelper.SearchFile(2648126) && colorSpace != QueueHelper.SearchFile(2648130))
						{
							unsupported = (colorSpace == QueueHelper.SearchFile(2648134) ? 1 : 0) == QueueHelper.SearchFile(2648138);
						}
						else
						{
							unsupported = QueueHelper.SearchFile(2648142) != 0;
						}
						if (unsupported)
						{
							throw new ArgumentOutOfRangeException(LineManager.ExtractControl(628328), LineManager.ExtractControl(628355));
						}
						// The colour's components are stored as a new array, which the getter
						// later decodes by length.
						double[] components = value.UncheckTextFile;
						this.BuildAssistant[AspectSettings.reasonCollection] = new PdfArray(components);
					}
					else
					{
						// A null colour removes the fill array. The form is still rebuilt, so
						// FormatRegistry then takes the path without fill.
						this.BuildAssistant[AspectSettings.reasonCollection] = null;
					}
					this.FormatRegistry(QueueHelper.SearchFile(2648146) != 0);
				}
			}
		}

		/// <summary>
		/// Replaces the style object, stores its RebuildToolbar value under idCollection and links
		/// the style back to this element.
		/// </summary>
		public QueueScope FormatVector
		{
			get
			{
				return this.lineStyle;
			}
			set
			{
				this.lineStyle = value;
				if (this.lineStyle != null)
				{
					this.BuildAssistant[AspectSettings.idCollection] = this.lineStyle.RebuildToolbar;
					this.lineStyle.ToggleDialog = this;
					this.FormatRegistry(QueueHelper.SearchFile(2648150) != 0);
				}
				else
				{
					// A null style only removes the entry named by the lookup key and does not
					// rebuild the form.
					this.BuildAssistant.ExitIcon(LineManager.ExtractControl(347041));
				}
			}
		}

		/// <summary>
		/// Ending kind for the start of the line, decoded from the name held in the endings array.
		/// The lookup default is returned when the array is missing or the name matches none of the
		/// four known strings.
		/// </summary>
		public DirectoryList CloneDirectory
		{
			get
			{
				DirectoryList ending = (DirectoryList)QueueHelper.SearchFile(2648154);
				PdfArray endings = this.BuildAssistant.InsertActivity(LineManager.ExtractControl(502331), null);
				if (endings != null)
				{
					// The element at the lookup index is cast with "as" and then dereferenced, so
					// that slot must hold a GroupEditor.
					GroupEditor endingName = endings[QueueHelper.SearchFile(2648158)] as GroupEditor;
					string name = endingName.EditPage;
					if (name == LineManager.ExtractControl(3453))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648162);
					}
					else if (name == LineManager.ExtractControl(17035))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648166);
					}
					else if (name == LineManager.ExtractControl(636763))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648170);
					}
					else if (name == LineManager.ExtractControl(636788))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648174);
					}
				}
				return ending;
			}
			set
			{
				// The new value is compared for equality with the current ending, and the result
				// against a lookup, to decide whether to write.
				if ((value == this.CloneDirectory ? 1 : 0) == QueueHelper.SearchFile(2648178))
				{
					PdfArray endings = this.BuildAssistant[AspectSettings.queryEnabled] as PdfArray;
					// A missing endings array is created with two identical default names, so the
					// slot for the other end also holds a valid entry.
					if (endings == null)
					{
						endings = new PdfArray();
						endings.CheckDeployment(new GroupEditor(LineManager.ExtractControl(3453)));
						endings.CheckDeployment(new GroupEditor(LineManager.ExtractControl(3453)));
						this.BuildAssistant[AspectSettings.queryEnabled] = endings;
					}
					// The stored name is a prefix joined with the enum member name. For example,
					// setting keywordsID stores the prefix followed by "keywordsID".
					endings[QueueHelper.SearchFile(2648182)] = new GroupEditor(string.Concat(LineManager.ExtractControl(2002), value.ToString()));
					this.FormatRegistry(QueueHelper.SearchFile(2648186) != 0);
				}
			}
		}

		/// <summary>
		/// Ending kind for the end of the line. It reads and writes the same two-entry endings
		/// array as CloneDirectory, at its own lookup index, with the same decoding and defaults.
		/// </summary>
		public DirectoryList UnregisterReference
		{
			get
			{
				DirectoryList ending = (DirectoryList)QueueHelper.SearchFile(2648190);
				PdfArray endings = this.BuildAssistant.InsertActivity(LineManager.ExtractControl(502331), null);
				if (endings != null)
				{
					GroupEditor endingName = endings[QueueHelper.SearchFile(2648194)] as GroupEditor;
					string name = endingName.EditPage;
					if (name == LineManager.ExtractControl(3453))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648198);
					}
					else if (name == LineManager.ExtractControl(17035))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648202);
					}
					else if (name == LineManager.ExtractControl(636763))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648206);
					}
					else if (name == LineManager.ExtractControl(636788))
					{
						ending = (DirectoryList)QueueHelper.SearchFile(2648210);
					}
				}
				return ending;
			}
			set
			{
				if ((value == this.UnregisterReference ? 1 : 0) == QueueHelper.SearchFile(2648214))
				{
					PdfArray endings = this.BuildAssistant[AspectSettings.queryEnabled] as PdfArray;
					if (endings == null)
					{
						endings = new PdfArray();
						endings.CheckDeployment(new GroupEditor(LineManager.ExtractControl(3453)));
						endings.CheckDeployment(new GroupEditor(LineManager.ExtractControl(3453)));
						this.BuildAssistant[AspectSettings.queryEnabled] = endings;
					}
					endings[QueueHelper.SearchFile(2648218)] = new GroupEditor(string.Concat(LineManager.ExtractControl(2002), value.ToString()));
					this.FormatRegistry(QueueHelper.SearchFile(2648222) != 0);
				}
			}
		}

		/// <summary>
		/// Moving the box moves the line with it. The difference between the new and old box
		/// origins is added to the cached points and to all four stored coordinates, and then the
		/// rectangle is rebuilt.
		/// </summary>
		public override IconCollection ClearDisk
		{
			get
			{
				return base.ClearDisk;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(346875));
				}
				// Worked example: an old origin of (100,200) and a new origin of (130,190) give an
				// offset of (30,-10), so a stored point at (110,210) becomes (140,200).
				double offsetX = value.ToggleDialog - base.ClearDisk.ToggleDialog;
				double offsetY = value.ToggleAssistant - base.ClearDisk.ToggleAssistant;
				if (this.startPoint != null)
				{
					this.startPoint.SearchFile += offsetX;
					this.startPoint.RebuildToolbar += offsetY;
				}
				if (this.endPoint != null)
				{
					this.endPoint.SearchFile += offsetX;
					this.endPoint.RebuildToolbar += offsetY;
				}
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				// A new four-number array is built when coordinates are missing, or when the
				// length check (compared against lookups) calls for it. The offsets are then
				// applied to those default values.
				if ((coordinates == null ? QueueHelper.SearchFile(2648234) : ((coordinates.JoinTextFile == QueueHelper.SearchFile(2648226) ? 1 : 0) == QueueHelper.SearchFile(2648230) ? 1 : 0)) != 0)
				{
					coordinates = new PdfArray();
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648238)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648246)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648254)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648262)));
				}
				double x1 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648270)) + offsetX;
				coordinates[QueueHelper.SearchFile(2648274)] = new PdfNumber(x1);
				double y1 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648278)) + offsetY;
				coordinates[QueueHelper.SearchFile(2648282)] = new PdfNumber(y1);
				double x2 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648286)) + offsetX;
				coordinates[QueueHelper.SearchFile(2648290)] = new PdfNumber(x2);
				double y2 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648294)) + offsetY;
				coordinates[QueueHelper.SearchFile(2648298)] = new PdfNumber(y2);
				// Rectangle rule used here and in the point setters: the lower-left corner is the
				// minimum x and y minus a multiple of the line width, and the upper-right corner
				// is the maximum plus a multiple. For example, points (10,20) and (50,5) with
				// width 2 span x from 10 to 50 and y from 5 to 20 before that padding.
				double lineWidth = this.lineStyle.DeleteDomain;
				double[] rectangle = new double[QueueHelper.SearchFile(2648302)];
				rectangle[QueueHelper.SearchFile(2648306)] = Math.Min(x2, x1) - QueueHelper.ToggleAssistant(2648310) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648318)] = Math.Min(y2, y1) - QueueHelper.ToggleAssistant(2648322) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648330)] = Math.Max(x2, x1) + QueueHelper.ToggleAssistant(2648334) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648342)] = Math.Max(y2, y1) + QueueHelper.ToggleAssistant(2648346) * lineWidth;
				this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(rectangle);
			}
		}

		/// <summary>
		/// Start point read back from the stored coordinates. When the array has the expected
		/// length and a page is attached, a fresh cached point is rebuilt and converted through
		/// DeploymentSettings.ExtractControl. Otherwise a lookup decides, and the previously cached
		/// point may be returned unchanged.
		/// </summary>
		public PartitionCollection CheckEditor
		{
			get
			{
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				bool hasPoint;
				if (coordinates != null && coordinates.JoinTextFile == QueueHelper.SearchFile(2648354))
				{
					hasPoint = this.activityResource != null;
				}
				else
				{
					hasPoint = QueueHelper.SearchFile(2648358) != 0;
				}
				if (hasPoint)
				{
					this.startPoint = new PartitionCollection();
					this.startPoint.SearchFile = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648362));
					this.startPoint.RebuildToolbar = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648366));
					this.startPoint = DeploymentSettings.ExtractControl(this.startPoint, this.ViewToolbox);
				}
				return this.startPoint;
			}
			// Null is rejected before the cache is touched. Without an attached page, the point is
			// only cached, and the coordinates, rectangle and form stay as they were until
			// BatchBuildEditor runs.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(636809));
				}
				this.startPoint = value;
				if (this.activityResource != null)
				{
					PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
					if ((coordinates == null ? QueueHelper.SearchFile(2648378) : ((coordinates.JoinTextFile == QueueHelper.SearchFile(2648370) ? 1 : 0) == QueueHelper.SearchFile(2648374) ? 1 : 0)) != 0)
					{
						coordinates = new PdfArray();
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648382)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648390)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648398)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648406)));
					}
					// The cached point is converted into stored space, and the two remaining slots
					// are read as the opposite end so the rectangle covers both points.
					PartitionCollection point = DeploymentSettings.SearchFile(this.startPoint, this.ViewToolbox);
					coordinates[QueueHelper.SearchFile(2648414)] = new PdfNumber(point.SearchFile);
					coordinates[QueueHelper.SearchFile(2648418)] = new PdfNumber(point.RebuildToolbar);
					double otherX = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648422));
					double otherY = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648426));
					double lineWidth = this.lineStyle.DeleteDomain;
					double[] rectangle = new double[QueueHelper.SearchFile(2648430)];
					rectangle[QueueHelper.SearchFile(2648434)] = Math.Min(point.SearchFile, otherX) - QueueHelper.ToggleAssistant(2648438) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648446)] = Math.Min(point.RebuildToolbar, otherY) - QueueHelper.ToggleAssistant(2648450) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648458)] = Math.Max(point.SearchFile, otherX) + QueueHelper.ToggleAssistant(2648462) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648470)] = Math.Max(point.RebuildToolbar, otherY) + QueueHelper.ToggleAssistant(2648474) * lineWidth;
					this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(rectangle);
					this.FormatRegistry(QueueHelper.SearchFile(2648482) != 0);
				}
			}
		}

		/// <summary>
		/// End-point counterpart of CheckEditor. Here the rebuild depends on ViewToolbox being set,
		/// and the point is built directly from the two end slots of the coordinates array.
		/// </summary>
		public PartitionCollection FindBitmap
		{
			get
			{
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				bool hasPoint;
				if (coordinates != null && coordinates.JoinTextFile == QueueHelper.SearchFile(2648486))
				{
					hasPoint = this.ViewToolbox != null;
				}
				else
				{
					hasPoint = QueueHelper.SearchFile(2648490) != 0;
				}
				if (hasPoint)
				{
					this.endPoint = new PartitionCollection(coordinates.OrderTreeNode(QueueHelper.SearchFile(2648494)), coordinates.OrderTreeNode(QueueHelper.SearchFile(2648498)));
					this.endPoint = DeploymentSettings.ExtractControl(this.endPoint, this.ViewToolbox);
				}
				return this.endPoint;
			}
			// Null is rejected before the cache changes. The coordinates, rectangle and form
			// update only when a page is attached.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(636830));
				}
				this.endPoint = value;
				if (this.activityResource != null)
				{
					PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
					if ((coordinates == null ? QueueHelper.SearchFile(2648510) : ((coordinates.JoinTextFile == QueueHelper.SearchFile(2648502) ? 1 : 0) == QueueHelper.SearchFile(2648506) ? 1 : 0)) != 0)
					{
						coordinates = new PdfArray();
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648514)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648522)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648530)));
						coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648538)));
					}
					// The point is converted with the page held in activityResource before being stored in
					// the coordinates array.
					PartitionCollection point = DeploymentSettings.SearchFile(this.endPoint, this.activityResource);
					coordinates[QueueHelper.SearchFile(2648546)] = new PdfNumber(point.SearchFile);
					coordinates[QueueHelper.SearchFile(2648550)] = new PdfNumber(point.RebuildToolbar);
					double otherX = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648554));
					double otherY = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648558));
					double lineWidth = this.lineStyle.DeleteDomain;
					double[] rectangle = new double[QueueHelper.SearchFile(2648562)];
					rectangle[QueueHelper.SearchFile(2648566)] = Math.Min(point.SearchFile, otherX) - QueueHelper.ToggleAssistant(2648570) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648578)] = Math.Min(point.RebuildToolbar, otherY) - QueueHelper.ToggleAssistant(2648582) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648590)] = Math.Max(point.SearchFile, otherX) + QueueHelper.ToggleAssistant(2648594) * lineWidth;
					rectangle[QueueHelper.SearchFile(2648602)] = Math.Max(point.RebuildToolbar, otherY) + QueueHelper.ToggleAssistant(2648606) * lineWidth;
					this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(rectangle);
					this.FormatRegistry(QueueHelper.SearchFile(2648614) != 0);
				}
			}
		}

		/// <summary>
		/// Sets both ends together. Both arguments are checked first, so a null for either one
		/// leaves both cached points unchanged.
		/// </summary>
		public void UncheckTemplate(PartitionCollection start, PartitionCollection end)
		{
			if (start == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(636847));
			}
			if (end == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(636888));
			}
			this.startPoint = start;
			this.endPoint = end;
			// With a page attached, this calls BatchBuildEditor once for both points instead of
			// once per setter. Without one, the points wait in the cache.
			if (this.activityResource != null)
			{
				this.BatchBuildEditor(this.activityResource);
			}
		}

		/// <summary>
		/// Converts the cached points with the given page and writes them into the coordinates
		/// array. Whether this runs when startPoint is set depends on a lookup. When startPoint is
		/// null, it runs only if endPoint is set.
		/// </summary>
		protected override void BatchBuildEditor(FileLayout page)
		{
			if ((this.startPoint != null ? QueueHelper.SearchFile(2648618) : (this.endPoint != null ? 1 : 0)) != 0)
			{
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				if ((coordinates == null ? QueueHelper.SearchFile(2648630) : ((coordinates.JoinTextFile == QueueHelper.SearchFile(2648622) ? 1 : 0) == QueueHelper.SearchFile(2648626) ? 1 : 0)) != 0)
				{
					coordinates = new PdfArray();
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648634)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648642)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648650)));
					coordinates.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(2648658)));
				}
				// Each end is written only when its cached point exists. A missing end keeps
				// whatever its two slots already hold.
				if (this.startPoint != null)
				{
					PartitionCollection start = DeploymentSettings.SearchFile(this.startPoint, page);
					coordinates[QueueHelper.SearchFile(2648666)] = new PdfNumber(start.SearchFile);
					coordinates[QueueHelper.SearchFile(2648670)] = new PdfNumber(start.RebuildToolbar);
				}
				if (this.endPoint != null)
				{
					PartitionCollection end = DeploymentSettings.SearchFile(this.endPoint, page);
					coordinates[QueueHelper.SearchFile(2648674)] = new PdfNumber(end.SearchFile);
					coordinates[QueueHelper.SearchFile(2648678)] = new PdfNumber(end.RebuildToolbar);
				}
				// All four values are read back after the writes, so the rectangle covers the new
				// point and the kept point together.
				double x1 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648682));
				double y1 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648686));
				double x2 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648690));
				double y2 = coordinates.OrderTreeNode(QueueHelper.SearchFile(2648694));
				double lineWidth = this.lineStyle.DeleteDomain;
				double[] rectangle = new double[QueueHelper.SearchFile(2648698)];
				rectangle[QueueHelper.SearchFile(2648702)] = Math.Min(x2, x1) - QueueHelper.ToggleAssistant(2648706) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648714)] = Math.Min(y2, y1) - QueueHelper.ToggleAssistant(2648718) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648726)] = Math.Max(x2, x1) + QueueHelper.ToggleAssistant(2648730) * lineWidth;
				rectangle[QueueHelper.SearchFile(2648738)] = Math.Max(y2, y1) + QueueHelper.ToggleAssistant(2648742) * lineWidth;
				this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(rectangle);
				this.FormatRegistry(QueueHelper.SearchFile(2648750) != 0);
			}
		}

		/// <summary>
		/// Rebuilds the form from the current state. It lays out resources and an optional graphics
		/// state, handles rotation, sets the bounding box and matrix, then writes colour, width,
		/// the ending paths, the line segment and a paint operator into the content stream. Finally
		/// it transforms the stream and stores the form.
		/// </summary>
		internal override void FormatRegistry(bool force)
		{
			// Nothing is redrawn while isLoading is set; the force argument is not read in the
			// shown body.
			if (!this.isLoading)
			{
				ViewEditor form = new ViewEditor();
				form[AspectSettings.dataCount] = AspectSettings.lineInstance;
				form[AspectSettings.logDisposed] = AspectSettings.rootNames;
				form[AspectSettings.addressAvailable] = new PdfNumber(QueueHelper.ToggleAssistant(2648754));
				PdfArray procedureSet = new PdfArray();
				procedureSet.CheckDeployment(AspectSettings.nextGenerator);
				PdfDictionary resources = new PdfDictionary();
				resources[AspectSettings.versionList] = procedureSet;
				string prefix = "";
				// A graphics state is added only when ResolvePackage falls in the range bounded by
				// two lookup values. ResolvePackage is written to two entries of that state, and
				// the prefix string is set so that it is written at the start of the content
				// stream.
				if ((!(this.ResolvePackage < QueueHelper.ToggleAssistant(2648762)) ? QueueHelper.SearchFile(2648782) : ((!(this.ResolvePackage >= QueueHelper.ToggleAssistant(2648770)) ? 1 : 0) == QueueHelper.SearchFile(2648778) ? 1 : 0)) != 0)
				{
					ReferenceManager graphicsState = new ReferenceManager();
					graphicsState[AspectSettings.dataCount] = AspectSettings.addressSet;
					graphicsState[AspectSettings.lineEnabled] = new PdfNumber(this.ResolvePackage);
					graphicsState[AspectSettings.optionsInitialized] = new PdfNumber(this.ResolvePackage);
					PdfDictionary graphicsStates = new PdfDictionary();
					graphicsStates[LineManager.ExtractControl(626006)] = graphicsState;
					resources[AspectSettings.addressSet] = graphicsStates;
					prefix = LineManager.ExtractControl(626023);
				}
				form[AspectSettings.captionHeader] = resources;
				form.UnregisterActivator = new BitmapEventArgs();
				PaneSerializer.SearchFile(form.UnregisterActivator, prefix);
				DomainDesigner box = this.SelectFile;
				double width = box.DeployEditor;
				double height = box.LoadOutline;
				int rotation = this.ClearFile;
				// For the rotations selected by the lookups, width and height are swapped and a
				// scale is written. For example, a 200 by 100 box gives width 100 and height 200,
				// so widthRatio = 200/100 = 2 and heightRatio = 100/200 = 0.5.
				if ((!(rotation != QueueHelper.SearchFile(2648786) && rotation != QueueHelper.SearchFile(2648790) && rotation != QueueHelper.SearchFile(2648794)) ? QueueHelper.SearchFile(2648802) : (rotation == QueueHelper.SearchFile(2648798) ? 1 : 0)) != 0)
				{
					width = box.LoadOutline;
					height = box.DeployEditor;
					double widthRatio = box.DeployEditor / width;
					double heightRatio = box.LoadOutline / height;
					double[] scale = new double[QueueHelper.SearchFile(2648806)];
					scale[QueueHelper.SearchFile(2648810)] = heightRatio;
					scale[QueueHelper.SearchFile(2648814)] = widthRatio;
					PaneSerializer.RebuildToolbar((Stream)form.UnregisterActivator, scale);
					PaneSerializer.SearchFile(form.UnregisterActivator, LineManager.ExtractControl(626050));
				}
				double[] boundingBox = new double[QueueHelper.SearchFile(2648818)];
				boundingBox[QueueHelper.SearchFile(2648822)] = width;
				boundingBox[QueueHelper.SearchFile(2648826)] = height;
				form[AspectSettings.sessionHandle] = new PdfArray(boundingBox);
				// The matrix comes from the final bounding box and the page rotation, so it
				// matches the swapped dimensions above.
				double[] matrix = ClientHelper.RebuildToolbar(boundingBox, rotation);
				form[AspectSettings.lineList] = new PdfArray(matrix);
				double lineWidth = this.lineStyle.DeleteDomain;
				// Four paint-operator strings, with an empty one in the first slot. operatorIndex
				// starts at a lookup value. A drawn stroke sets it to another lookup, and a fill
				// adds a lookup amount, so the stroke and fill combination selects the entry.
				string[] paintOperators = new string[QueueHelper.SearchFile(2648830)];
				paintOperators[QueueHelper.SearchFile(2648834)] = "";
				paintOperators[QueueHelper.SearchFile(2648838)] = LineManager.ExtractControl(31272);
				paintOperators[QueueHelper.SearchFile(2648842)] = LineManager.ExtractControl(351513);
				paintOperators[QueueHelper.SearchFile(2648846)] = LineManager.ExtractControl(13899);
				int operatorIndex = QueueHelper.SearchFile(2648850);
				// With no stroke colour, a lookup decides. With a stroke colour, the colour is
				// written only when the line width exceeds the threshold.
				if ((this.lineStyle.DeployEditor == null ? QueueHelper.SearchFile(2648862) : (lineWidth > QueueHelper.ToggleAssistant(2648854) ? 1 : 0)) != 0)
				{
					int strokeIndex = this.lineStyle.DeployEditor.OpenOutline(this.inputIndices, QueueHelper.SearchFile(2648866));
					PaneSerializer.ExtractControl(form.UnregisterActivator, this.inputIndices, QueueHelper.SearchFile(2648870), strokeIndex, QueueHelper.SearchFile(2648874) != 0);
					operatorIndex = QueueHelper.SearchFile(2648878);
				}
				if (this.ShowConnection != null)
				{
					// ShowConnection is read twice here, and each read decodes a new colour object
					// from the array.
					int fillIndex = this.ShowConnection.OpenOutline(this.inputIndices, QueueHelper.SearchFile(2648882));
					PaneSerializer.ExtractControl(form.UnregisterActivator, this.inputIndices, QueueHelper.SearchFile(2648886), fillIndex, QueueHelper.SearchFile(2648890) != 0);
					operatorIndex += QueueHelper.SearchFile(2648894);
				}
				if (lineWidth > QueueHelper.ToggleAssistant(2648898))
				{
					double[] widthOperands = new double[QueueHelper.SearchFile(2648906)];
					widthOperands[QueueHelper.SearchFile(2648910)] = lineWidth;
					PaneSerializer.RebuildToolbar((Stream)form.UnregisterActivator, widthOperands);
					PaneSerializer.SearchFile(form.UnregisterActivator, LineManager.ExtractControl(347601));
				}
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				// The path is drawn only when the coordinates array exists and has the expected
				// length. Otherwise the form holds only colour and width settings.
				if ((coordinates == null ? QueueHelper.SearchFile(2648918) : (coordinates.JoinTextFile == QueueHelper.SearchFile(2648914) ? 1 : 0)) != 0)
				{
					// Both ends are made relative to the origin of the SelectFile box, because the
					// form's bounding box starts at zero.
					PartitionCollection lineStart = new PartitionCollection(coordinates.OrderTreeNode(QueueHelper.SearchFile(2648922)) - box.SearchFile, coordinates.OrderTreeNode(QueueHelper.SearchFile(2648926)) - box.RebuildToolbar);
					PartitionCollection lineEnd = new PartitionCollection(coordinates.OrderTreeNode(QueueHelper.SearchFile(2648930)) - box.SearchFile, coordinates.OrderTreeNode(QueueHelper.SearchFile(2648934)) - box.RebuildToolbar);
					// The ending helpers write their own shapes into the stream before the
					// segment. They return where the segment should start and end, which may be
					// pulled back from the stored points.
					PartitionCollection drawnStart = this.PrintAssembly(form.UnregisterActivator, lineStart, lineEnd);
					PartitionCollection drawnEnd = this.QuoteXmlFile(form.UnregisterActivator, lineStart, lineEnd);
					double[] moveOperands = new double[QueueHelper.SearchFile(2648938)];
					moveOperands[QueueHelper.SearchFile(2648942)] = drawnStart.SearchFile;
					moveOperands[QueueHelper.SearchFile(2648946)] = drawnStart.RebuildToolbar;
					PaneSerializer.RebuildToolbar((Stream)form.UnregisterActivator, moveOperands);
					PaneSerializer.SearchFile(form.UnregisterActivator, LineManager.ExtractControl(347762));
					double[] lineOperands = new double[QueueHelper.SearchFile(2648950)];
					lineOperands[QueueHelper.SearchFile(2648954)] = drawnEnd.SearchFile;
					lineOperands[QueueHelper.SearchFile(2648958)] = drawnEnd.RebuildToolbar;
					PaneSerializer.RebuildToolbar((Stream)form.UnregisterActivator, lineOperands);
					// The paint operator is written once, after the endings and the segment,
					// joined between two fixed strings.
					PaneSerializer.SearchFile(form.UnregisterActivator, string.Concat(LineManager.ExtractControl(366792), paintOperators[operatorIndex], LineManager.ExtractControl(28747)));
				}
				form.UnregisterActivator = TemplateResolver.ToggleBitmap((Stream)form.UnregisterActivator);
				form[AspectSettings.outputInitialized] = AspectSettings.fontMap;
				PdfDictionary appearance = new PdfDictionary();
				appearance[AspectSettings.containerDisposed] = form;
				this.BuildAssistant[AspectSettings.previousNames] = appearance;
				this.parentMapping = new LineEditor(form);
			}
		}

		/// <summary>
		/// Draws the start ending and returns the start of the segment. lastHandler returns the
		/// point unchanged, keywordsID draws a circle, and firstCategory and windowAvailable draw
		/// triangles, with the closed flag taken from a lookup. Any other value returns null.
		/// </summary>
		private PartitionCollection PrintAssembly(Stream content, PartitionCollection start, PartitionCollection end)
		{
			DirectoryList ending = this.CloneDirectory;
			PartitionCollection point = null;
			switch (ending)
			{
				case DirectoryList.lastHandler:
					{
						point = start;
						break;
					}
				case DirectoryList.keywordsID:
					{
						point = this.RebuildAspect(content, start, end);
						break;
					}
				case DirectoryList.firstCategory:
					{
						point = this.ResolveAddin(content, start, end, QueueHelper.SearchFile(2648962) != 0);
						break;
					}
				case DirectoryList.windowAvailable:
					{
						point = this.ResolveAddin(content, start, end, QueueHelper.SearchFile(2648966) != 0);
						break;
					}
			}
			return point;
		}

		/// <summary>
		/// Mirror of PrintAssembly for the end ending. The arguments are swapped so that the ending
		/// sits on the end point and is oriented toward the start point.
		/// </summary>
		private PartitionCollection QuoteXmlFile(Stream content, PartitionCollection start, PartitionCollection end)
		{
			DirectoryList ending = this.UnregisterReference;
			PartitionCollection point = null;
			switch (ending)
			{
				case DirectoryList.lastHandler:
					{
						point = end;
						break;
					}
				case DirectoryList.keywordsID:
					{
						point = this.RebuildAspect(content, end, start);
						break;
					}
				case DirectoryList.firstCategory:
					{
						point = this.ResolveAddin(content, end, start, QueueHelper.SearchFile(2648970) != 0);
						break;
					}
				case DirectoryList.windowAvailable:
					{
						point = this.ResolveAddin(content, end, start, QueueHelper.SearchFile(2648974) != 0);
						break;
					}
			}
			return point;
		}

		/// <summary>
		/// Draws a triangular head with its tip at the tip point. The head size is the smaller of a
		/// fraction of the line length and a multiple of the line width, so short lines get
		/// proportionally smaller heads.
		/// </summary>
		private PartitionCollection ResolveAddin(Stream content, PartitionCollection tip, PartitionCollection other, bool closed)
		{
			double lineWidth = this.lineStyle.DeleteDomain;
			double length = Math.Sqrt((tip.SearchFile - other.SearchFile) * (tip.SearchFile - other.SearchFile) + (tip.RebuildToolbar - other.RebuildToolbar) * (tip.RebuildToolbar - other.RebuildToolbar));
			double size = Math.Min(length / QueueHelper.ToggleAssistant(2648978), lineWidth * QueueHelper.ToggleAssistant(2648986));
			// The y difference is taken as tip minus other, and baseY subtracts the sine term, so
			// the base always lies from the tip toward the other point. For example, with tip
			// (0,0) and other (0,10), the angle is -π/2 and the base is (0,size).
			double angle = Math.Atan2(tip.RebuildToolbar - other.RebuildToolbar, other.SearchFile - tip.SearchFile);
			double baseX = tip.SearchFile + size * Math.Cos(angle);
			double baseY = tip.RebuildToolbar - size * Math.Sin(angle);
			// The wing points are offset from the base perpendicular to the line by size divided
			// by a lookup. At angle 0 the left wing is (baseX, baseY - size/k) and the right wing
			// is (baseX, baseY + size/k).
			double leftX = baseX - size / QueueHelper.ToggleAssistant(2648994) * Math.Sin(angle);
			double leftY = baseY - size / QueueHelper.ToggleAssistant(2649002) * Math.Cos(angle);
			double rightX = baseX + size / QueueHelper.ToggleAssistant(2649010) * Math.Sin(angle);
			double rightY = baseY + size / QueueHelper.ToggleAssistant(2649018) * Math.Cos(angle);
			double[] leftOperands = new double[QueueHelper.SearchFile(2649026)];
			leftOperands[QueueHelper.SearchFile(2649030)] = leftX;
			leftOperands[QueueHelper.SearchFile(2649034)] = leftY;
			PaneSerializer.RebuildToolbar(content, leftOperands);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(366797));
			double[] tipOperands = new double[QueueHelper.SearchFile(2649038)];
			tipOperands[QueueHelper.SearchFile(2649042)] = tip.SearchFile;
			tipOperands[QueueHelper.SearchFile(2649046)] = tip.RebuildToolbar;
			PaneSerializer.RebuildToolbar(content, tipOperands);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(366792));
			double[] rightOperands = new double[QueueHelper.SearchFile(2649050)];
			rightOperands[QueueHelper.SearchFile(2649054)] = rightX;
			rightOperands[QueueHelper.SearchFile(2649058)] = rightY;
			PaneSerializer.RebuildToolbar(content, rightOperands);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(366792));
			// The extra operator is written only when the closed flag matches the lookup value.
			if ((closed ? 1 : 0) == QueueHelper.SearchFile(2649062))
			{
				PaneSerializer.SearchFile(content, LineManager.ExtractControl(366755));
			}
			// A closed head returns the base so the line stops at the triangle and does not poke
			// through the point; an open head returns the tip so the line runs all the way to
			// where the wings meet.
			PartitionCollection point = (closed ? new PartitionCollection(baseX, baseY) : tip);
			return point;
		}

		/// <summary>
		/// Draws a circle around the center point and returns the point where its edge meets the
		/// line toward the other point, so the segment starts at the rim. The radius is the smaller
		/// of a fraction of the line length and a multiple of the width.
		/// </summary>
		private PartitionCollection RebuildAspect(Stream content, PartitionCollection center, PartitionCollection other)
		{
			double lineWidth = this.lineStyle.DeleteDomain;
			double length = Math.Sqrt((center.SearchFile - other.SearchFile) * (center.SearchFile - other.SearchFile) + (center.RebuildToolbar - other.RebuildToolbar) * (center.RebuildToolbar - other.RebuildToolbar));
			double radius = Math.Min(length / QueueHelper.ToggleAssistant(2649066), lineWidth * QueueHelper.ToggleAssistant(2649074));
			double angle = Math.Atan2(center.RebuildToolbar - other.RebuildToolbar, other.SearchFile - center.SearchFile);
			// Uses the same angle convention as ResolveAddin, so the edge point lies on the side
			// facing the other point.
			double edgeX = center.SearchFile + radius * Math.Cos(angle);
			double edgeY = center.RebuildToolbar - radius * Math.Sin(angle);
			double factor = QueueHelper.ToggleAssistant(2649082);
			// The circle starts at (cx+r, cy) and goes around through four six-operand segments
			// ending at (cx, cy+r), (cx-r, cy), (cx, cy-r) and back to (cx+r, cy). The lookup
			// factor places the inner control values between the center and the rim.
			double[] moveOperands = new double[QueueHelper.SearchFile(2649090)];
			moveOperands[QueueHelper.SearchFile(2649094)] = center.SearchFile + radius;
			moveOperands[QueueHelper.SearchFile(2649098)] = center.RebuildToolbar;
			PaneSerializer.RebuildToolbar(content, moveOperands);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(347762));
			double[] firstQuarter = new double[QueueHelper.SearchFile(2649102)];
			firstQuarter[QueueHelper.SearchFile(2649106)] = center.SearchFile + radius;
			firstQuarter[QueueHelper.SearchFile(2649110)] = center.RebuildToolbar + radius * factor;
			firstQuarter[QueueHelper.SearchFile(2649114)] = center.SearchFile + radius * factor;
			firstQuarter[QueueHelper.SearchFile(2649118)] = center.RebuildToolbar + radius;
			firstQuarter[QueueHelper.SearchFile(2649122)] = center.SearchFile;
			firstQuarter[QueueHelper.SearchFile(2649126)] = center.RebuildToolbar + radius;
			PaneSerializer.RebuildToolbar(content, firstQuarter);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(347772));
			double[] secondQuarter = new double[QueueHelper.SearchFile(2649130)];
			secondQuarter[QueueHelper.SearchFile(2649134)] = center.SearchFile - radius * factor;
			secondQuarter[QueueHelper.SearchFile(2649138)] = center.RebuildToolbar + radius;
			secondQuarter[QueueHelper.SearchFile(2649142)] = center.SearchFile - radius;
			secondQuarter[QueueHelper.SearchFile(2649146)] = center.RebuildToolbar + radius * factor;
			secondQuarter[QueueHelper.SearchFile(2649150)] = center.SearchFile - radius;
			secondQuarter[QueueHelper.SearchFile(2649154)] = center.RebuildToolbar;
			PaneSerializer.RebuildToolbar(content, secondQuarter);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(347772));
			double[] thirdQuarter = new double[QueueHelper.SearchFile(2649158)];
			thirdQuarter[QueueHelper.SearchFile(2649162)] = center.SearchFile - radius;
			thirdQuarter[QueueHelper.SearchFile(2649166)] = center.RebuildToolbar - radius * factor;
			thirdQuarter[QueueHelper.SearchFile(2649170)] = center.SearchFile - radius * factor;
			thirdQuarter[QueueHelper.SearchFile(2649174)] = center.RebuildToolbar - radius;
			thirdQuarter[QueueHelper.SearchFile(2649178)] = center.SearchFile;
			thirdQuarter[QueueHelper.SearchFile(2649182)] = center.RebuildToolbar - radius;
			PaneSerializer.RebuildToolbar(content, thirdQuarter);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(347772));
			double[] fourthQuarter = new double[QueueHelper.SearchFile(2649186)];
			fourthQuarter[QueueHelper.SearchFile(2649190)] = center.SearchFile + radius * factor;
			fourthQuarter[QueueHelper.SearchFile(2649194)] = center.RebuildToolbar - radius;
			fourthQuarter[QueueHelper.SearchFile(2649198)] = center.SearchFile + radius;
			fourthQuarter[QueueHelper.SearchFile(2649202)] = center.RebuildToolbar - radius * factor;
			fourthQuarter[QueueHelper.SearchFile(2649206)] = center.SearchFile + radius;
			fourthQuarter[QueueHelper.SearchFile(2649210)] = center.RebuildToolbar;
			PaneSerializer.RebuildToolbar(content, fourthQuarter);
			PaneSerializer.SearchFile(content, LineManager.ExtractControl(347772));
			return new PartitionCollection(edgeX, edgeY);
		}

		/// <summary>
		/// Opens this element's XML element and returns a lookup flag to the caller.
		/// </summary>
		protected override bool UnregisterTemplate(XmlWriter writer)
		{
			writer.WriteStartElement(LineManager.ExtractControl(419139));
			return QueueHelper.SearchFile(2649214) != 0;
		}

		/// <summary>
		/// Writes the base attributes first, then this element's own. The stroke and fill
		/// attributes are written only when a colour exists, and the width is always written. The
		/// attribute names must stay paired with the ones Detach reads.
		/// </summary>
		protected override void ToggleMemory(XmlWriter writer)
		{
			base.ToggleMemory(writer);
			MethodSerializer strokeColor = this.lineStyle.DeployEditor;
			if (strokeColor != null)
			{
				writer.WriteAttributeString(LineManager.ExtractControl(628487), strokeColor.JoinStub().AddControl());
			}
			MethodSerializer fillColor = this.ShowConnection;
			if (fillColor != null)
			{
				writer.WriteAttributeString(LineManager.ExtractControl(628458), fillColor.JoinStub().AddControl());
			}
			object[] widthArguments = new object[QueueHelper.SearchFile(2649218)];
			widthArguments[QueueHelper.SearchFile(2649222)] = this.lineStyle.DeleteDomain;
			// The width and coordinates are formatted with the invariant culture, so the decimal
			// separator does not depend on the machine locale.
			writer.WriteAttributeString(LineManager.ExtractControl(413164), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(628498), widthArguments));
			PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
			// The start and end attributes are written only when the coordinates array exists and
			// has the expected length. Otherwise Detach leaves the stored coordinates alone.
			if ((coordinates == null ? QueueHelper.SearchFile(2649230) : (coordinates.JoinTextFile == QueueHelper.SearchFile(2649226) ? 1 : 0)) != 0)
			{
				object[] startArguments = new object[QueueHelper.SearchFile(2649234)];
				startArguments[QueueHelper.SearchFile(2649238)] = coordinates.OrderTreeNode(QueueHelper.SearchFile(2649242));
				startArguments[QueueHelper.SearchFile(2649246)] = coordinates.OrderTreeNode(QueueHelper.SearchFile(2649250));
				writer.WriteAttributeString(LineManager.ExtractControl(419484), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(636925), startArguments));
				object[] endArguments = new object[QueueHelper.SearchFile(2649254)];
				endArguments[QueueHelper.SearchFile(2649258)] = coordinates.OrderTreeNode(QueueHelper.SearchFile(2649262));
				endArguments[QueueHelper.SearchFile(2649266)] = coordinates.OrderTreeNode(QueueHelper.SearchFile(2649270));
				writer.WriteAttributeString(LineManager.ExtractControl(419508), string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(636925), endArguments));
			}
			// The endings are written as enum member names, which the Enum.TryParse calls in
			// Detach read back.
			writer.WriteAttributeString(LineManager.ExtractControl(636968), this.CloneDirectory.ToString());
			writer.WriteAttributeString(LineManager.ExtractControl(636977), this.UnregisterReference.ToString());
		}

		/// <summary>
		/// Restores the attributes written by ToggleMemory. Each one is applied only when it is
		/// present. The fill and endings go through their property setters, which can rebuild the
		/// form.
		/// </summary>
		internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode node, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache names)
		{
			base.Detach(node, names);
			string strokeText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(628487)), out strokeText))
			{
				this.lineStyle.DeployEditor = ConditionContext.AttachTreeNode(strokeText);
			}
			string fillText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(628458)), out fillText))
			{
				this.ShowConnection = ConditionContext.AttachTreeNode(fillText);
			}
			string widthText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(413164)), out widthText))
			{
				double width;
				// The TryParse result is ignored, and a failed parse sets width to 0, so a
				// malformed width attribute gives a zero-width line.
				double.TryParse(widthText, (NumberStyles)QueueHelper.SearchFile(2649274), CultureInfo.InvariantCulture, out width);
				this.lineStyle.DeleteDomain = width;
			}
			string startText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(419484)), out startText))
			{
				char[] separators = new char[QueueHelper.SearchFile(2649278)];
				separators[QueueHelper.SearchFile(2649282)] = (char)QueueHelper.SearchFile(2649286);
				// The text is split on a single separator character from a lookup. The two parts
				// at lookup indexes become x and y, and an unparsable part becomes 0.
				string[] parts = startText.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(2649290));
				double x;
				double.TryParse(parts[QueueHelper.SearchFile(2649294)], (NumberStyles)QueueHelper.SearchFile(2649298), CultureInfo.InvariantCulture, out x);
				double y;
				double.TryParse(parts[QueueHelper.SearchFile(2649302)], (NumberStyles)QueueHelper.SearchFile(2649306), CultureInfo.InvariantCulture, out y);
				// The points are written straight into the existing coordinates array at lookup
				// indexes. The rectangle is not recomputed here.
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				coordinates[QueueHelper.SearchFile(2649310)] = new PdfNumber(x);
				coordinates[QueueHelper.SearchFile(2649314)] = new PdfNumber(y);
			}
			string endText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(419508)), out endText))
			{
				char[] separators = new char[QueueHelper.SearchFile(2649318)];
				separators[QueueHelper.SearchFile(2649322)] = (char)QueueHelper.SearchFile(2649326);
				string[] parts = endText.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(2649330));
				double x;
				double.TryParse(parts[QueueHelper.SearchFile(2649334)], (NumberStyles)QueueHelper.SearchFile(2649338), CultureInfo.InvariantCulture, out x);
				double y;
				double.TryParse(parts[QueueHelper.SearchFile(2649342)], (NumberStyles)QueueHelper.SearchFile(2649346), CultureInfo.InvariantCulture, out y);
				PdfArray coordinates = this.BuildAssistant[AspectSettings.wrapperHeader] as PdfArray;
				coordinates[QueueHelper.SearchFile(2649350)] = new PdfNumber(x);
				coordinates[QueueHelper.SearchFile(2649354)] = new PdfNumber(y);
			}
			string startEndingText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(636968)), out startEndingText))
			{
				DirectoryList startEnding;
				// Names that Enum.TryParse cannot map leave the current ending unchanged.
				// Enum.TryParse also accepts numeric text.
				if (Enum.TryParse<DirectoryList>(startEndingText, out startEnding))
				{
					this.CloneDirectory = startEnding;
				}
			}
			string endEndingText;
			if (node.Attributes.TryGetValue(names.GetName(LineManager.ExtractControl(636977)), out endEndingText))
			{
				DirectoryList endEnding;
				if (Enum.TryParse<DirectoryList>(endEndingText, out endEnding))
				{
					this.UnregisterReference = endEnding;
				}
			}
		}
	}
}
