/*
 * Models a line annotation and draws its appearance. The geometry, colors, width and end styles
 * are stored as entries in the CloseAddin dictionary. Property setters check their input, write
 * the matching entry, recompute the stored bounds when an endpoint or the width changes, and then
 * call DeployFile. DeployFile reads the properties back, writes color, width, ending and path
 * operators into a new content stream through BitmapHelper, and stores the result under
 * fontEnabled and in logList. LoadComponent and RebuildControl choose the ending for each end and
 * call Change or PrintStub, which return where the straight segment should start or stop.
 * SelectToolbar writes the same values as XML attributes, and ListClient reads them back, passing
 * most of them through the setters.
 */
using System;
using System.Globalization;
using System.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a line annotation.
    /// </summary>
    public class GroupDesigner : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupDesigner"/> class.
        /// </summary>
        public GroupDesigner()
        {
            // Seeds the dictionary before any property is read. activeWindow gets fontPosition,
            // and the arrays stored below give SearchTreeNode, the bounds and the line their
            // starting contents.
            this.CloseAddin[ActivitySite.activeWindow] = ActivitySite.fontPosition;

            // The array length and the one assigned index come from FileStream.ProcessOutline, and
            // any element not assigned stays at 0.0. This array is stored under cancelHandle,
            // which is the entry the SearchTreeNode getter turns back into a color, so a new
            // annotation has a value there from the start.
            double[] color = new double[FileStream.ProcessOutline(2418799)];
            color[FileStream.ProcessOutline(2418803)] = FileStream.AllocateMenu(2418807);
            this.CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(color);

            // Default bounds stored under versionDisposed. Only two positions are assigned here
            // and the rest stay 0.0 until the width setter or an endpoint setter replaces the
            // whole array.
            double[] bounds = new double[FileStream.ProcessOutline(2418815)];
            bounds[FileStream.ProcessOutline(2418819)] = FileStream.AllocateMenu(2418823);
            bounds[FileStream.ProcessOutline(2418831)] = FileStream.AllocateMenu(2418835);
            this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(bounds);

            // Default line array stored under rootLine. The endpoint getters, the width setter,
            // DeployFile and SelectToolbar all read it, and its unassigned elements stay 0.0.
            double[] line = new double[FileStream.ProcessOutline(2418843)];
            line[FileStream.ProcessOutline(2418847)] = FileStream.AllocateMenu(2418851);
            line[FileStream.ProcessOutline(2418859)] = FileStream.AllocateMenu(2418863);
            this.CloseAddin[ActivitySite.rootLine] = new AspectFactory(line);

            // valuesCache comes from a ProcessOutline result cast to IconConverter; the dictionary
            // constructor uses a different result.
            this.valuesCache = (IconConverter)FileStream.ProcessOutline(2418871);

            // Called last so that DeployFile sees every entry seeded above when it builds the
            // first appearance.
            this.DeployFile(FileStream.ProcessOutline(2418875) != 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupDesigner"/> class.
        /// </summary>
        /// <param name="dictionary">Dictionary of the annotation.</param>
        internal GroupDesigner(MethodStack dictionary)
            : base(dictionary)
        {
            // Hands an existing dictionary to the base constructor and sets only valuesCache.
            // Unlike the parameterless constructor, it adds no default entries and does not call
            // DeployFile.
            this.valuesCache = (IconConverter)FileStream.ProcessOutline(2418879);
        }

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        public BookmarkSerializer SplitComponent
        {
            get
            {
                // Returns null when no AspectFactory is stored under propStoreDisposed, or when
                // the component count matches none of the three cases.
                BookmarkSerializer color = null;

                AspectFactory array = this.CloseAddin[ActivitySite.propStoreDisposed] as AspectFactory;
                if (array != null)
                {
                    double[] components = array.CloseCondition();
                    // The case is chosen by the component count minus a ProcessOutline offset. The
                    // PluginInvoker branch reads one component, the VectorService branch reads
                    // three and the NodeToken branch reads four.
                    switch (components.Length - FileStream.ProcessOutline(2417531))
                    {
                        case 0:
                            color = new PluginInvoker(components[FileStream.ProcessOutline(2417535)]);
                            break;
                        case 2:
                            // Each component is multiplied by an AllocateMenu factor, shifted by
                            // an AllocateMenu offset and cast to byte, so the VectorService
                            // receives byte channels instead of the stored doubles.
                            color = new VectorService(
                                (byte)(FileStream.AllocateMenu(2417539) * components[FileStream.ProcessOutline(2417547)] + FileStream.AllocateMenu(2417551)),
                                (byte)(FileStream.AllocateMenu(2417559) * components[FileStream.ProcessOutline(2417567)] + FileStream.AllocateMenu(2417571)),
                                (byte)(FileStream.AllocateMenu(2417579) * components[FileStream.ProcessOutline(2417587)] + FileStream.AllocateMenu(2417591)));
                            break;
                        case 3:
                            color = new NodeToken(components[FileStream.ProcessOutline(2417599)], components[FileStream.ProcessOutline(2417603)], components[FileStream.ProcessOutline(2417607)], components[FileStream.ProcessOutline(2417611)]);
                            break;
                    }
                }

                return color;
            }
            set
            {
                // Storing goes ahead only when the reference comparison matches a ProcessOutline
                // result. The comparison is against the object the getter returns, and the getter
                // constructs that object from the stored array.
                if ((object.ReferenceEquals(this.SplitComponent, value) ? 1 : 0) == FileStream.ProcessOutline(2417615))
                {
                    if (value != null)
                    {
                        // The color space is judged by the numeric value of
                        // value.CheckMenuItem.RebuildMethod. Two ProcessOutline values take the
                        // else branch; any other value is compared with a third. An unsupported
                        // result throws before anything is stored.
                        int colorSpace = (int)value.CheckMenuItem.RebuildMethod;
                        bool unsupported;
                        if ((colorSpace != FileStream.ProcessOutline(2417619)) && (colorSpace != FileStream.ProcessOutline(2417623)))
                        {
                            unsupported = ((colorSpace == FileStream.ProcessOutline(2417627)) ? 1 : 0) == FileStream.ProcessOutline(2417631);
                        }
                        else
                        {
                            unsupported = FileStream.ProcessOutline(2417635) != 0;
                        }

                        if (unsupported)
                        {
                            throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(550165), DeploymentProvider.FindCondition(550192));
                        }

                        // The components from value.QuoteServer are wrapped in a new
                        // AspectFactory, and the getter later rebuilds a color from this array
                        // according to its length.
                        double[] components = value.QuoteServer;
                        this.CloseAddin[ActivitySite.propStoreDisposed] = new AspectFactory(components);
                    }
                    else
                    {
                        // Assigning null stores null under the key, so the getter returns null and
                        // DeployFile skips its SplitComponent step.
                        this.CloseAddin[ActivitySite.propStoreDisposed] = null;
                    }

                    // The appearance is rebuilt only on the path where the entry was stored or
                    // cleared.
                    this.DeployFile(FileStream.ProcessOutline(2417639) != 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke color.
        /// </summary>
        public BookmarkSerializer SearchTreeNode
        {
            get
            {
                BookmarkSerializer color = null;

                // Same conversion as SplitComponent, but from the cancelHandle entry that the
                // parameterless constructor seeds.
                AspectFactory array = this.CloseAddin[ActivitySite.cancelHandle] as AspectFactory;
                if (array != null)
                {
                    double[] components = array.CloseCondition();
                    switch (components.Length - FileStream.ProcessOutline(2417643))
                    {
                        case 0:
                            color = new PluginInvoker(components[FileStream.ProcessOutline(2417647)]);
                            break;
                        case 2:
                            color = new VectorService(
                                (byte)(FileStream.AllocateMenu(2417651) * components[FileStream.ProcessOutline(2417659)] + FileStream.AllocateMenu(2417663)),
                                (byte)(FileStream.AllocateMenu(2417671) * components[FileStream.ProcessOutline(2417679)] + FileStream.AllocateMenu(2417683)),
                                (byte)(FileStream.AllocateMenu(2417691) * components[FileStream.ProcessOutline(2417699)] + FileStream.AllocateMenu(2417703)));
                            break;
                        case 3:
                            color = new NodeToken(components[FileStream.ProcessOutline(2417711)], components[FileStream.ProcessOutline(2417715)], components[FileStream.ProcessOutline(2417719)], components[FileStream.ProcessOutline(2417723)]);
                            break;
                    }
                }

                return color;
            }
            set
            {
                // This setter has no equality check, unlike SplitComponent, so every assignment
                // runs validation, storage and the rebuild.
                if (value != null)
                {
                    int colorSpace = (int)value.CheckMenuItem.RebuildMethod;
                    bool unsupported;
                    if ((colorSpace != FileStream.ProcessOutline(2417727)) && (colorSpace != FileStream.ProcessOutline(2417731)))
                    {
                        unsupported = ((colorSpace == FileStream.ProcessOutline(2417735)) ? 1 : 0) == FileStream.ProcessOutline(2417739);
                    }
                    else
                    {
                        unsupported = FileStream.ProcessOutline(2417743) != 0;
                    }

                    if (unsupported)
                    {
                        // A rejected color space throws ArgumentOutOfRangeException and leaves the
                        // stored entry unchanged.
                        throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(559297), DeploymentProvider.FindCondition(559316));
                    }

                    double[] components = value.QuoteServer;
                    this.CloseAddin[ActivitySite.cancelHandle] = new AspectFactory(components);
                }
                else
                {
                    this.CloseAddin[ActivitySite.cancelHandle] = null;
                }

                // Runs on both the null path and the non-null path, so clearing the value also
                // triggers a rebuild.
                this.DeployFile(FileStream.ProcessOutline(2417747) != 0);
            }
        }

        /// <summary>
        /// Gets or sets the width of the line.
        /// </summary>
        public double DeleteMethod
        {
            get
            {
                // Fallback width from AllocateMenu, returned when no MethodStack is stored under
                // keywordsInstance.
                double width = FileStream.AllocateMenu(2417751);

                MethodStack border = this.CloseAddin[ActivitySite.keywordsInstance] as MethodStack;
                if (border != null)
                {
                    // ListEditor receives a FindCondition key and a second AllocateMenu value for
                    // the read.
                    width = border.ListEditor(DeploymentProvider.FindCondition(14969), FileStream.AllocateMenu(2417759));
                }

                return width;
            }
            set
            {
                // A value below an AllocateMenu minimum throws before any entry changes.
                if (value < FileStream.AllocateMenu(2417767))
                {
                    throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(29479));
                }

                // The entries are written only when the comparison with the current width matches
                // a ProcessOutline result. When nothing is stored, the getter's fallback counts as
                // the current width.
                if (((value == this.DeleteMethod) ? 1 : 0) == FileStream.ProcessOutline(2417775))
                {
                    MethodStack border = this.CloseAddin[ActivitySite.keywordsInstance] as MethodStack;
                    if (border == null)
                    {
                        // The keywordsInstance dictionary is created on first use and registered
                        // at once, so the getter finds it under the same key.
                        border = new MethodStack();
                        this.CloseAddin[ActivitySite.keywordsInstance] = border;
                        // The new dictionary's first entry maps previousOutput to itself.
                        border[ActivitySite.previousOutput] = ActivitySite.previousOutput;
                    }

                    // The width goes into the dictionary as a SelectionService under
                    // containerList.
                    border[ActivitySite.containerList] = new SelectionService(value);

                    // Bounds are recomputed from the stored endpoints only when a line array
                    // passes the GeneratePlugin check; otherwise the old bounds entry stays in
                    // place.
                    AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                    if ((line == null ? FileStream.ProcessOutline(2417783) : ((line.GeneratePlugin == FileStream.ProcessOutline(2417779)) ? 1 : 0)) != 0)
                    {
                        // Reads both endpoints at ProcessOutline positions. The width is then read
                        // back through the getter instead of being taken from value.
                        double x1 = line.ConnectView(FileStream.ProcessOutline(2417787));
                        double y1 = line.ConnectView(FileStream.ProcessOutline(2417791));
                        double x2 = line.ConnectView(FileStream.ProcessOutline(2417795));
                        double y2 = line.ConnectView(FileStream.ProcessOutline(2417799));
                        double width = this.DeleteMethod;

                        // The box encloses both endpoints and is widened on each side by an
                        // AllocateMenu multiple k of the width. For endpoints (10, 20) and (50, 5)
                        // it becomes (10 - k·w, 5 - k·w, 50 + k·w, 20 + k·w), whichever endpoint
                        // comes first.
                        double[] bounds = new double[FileStream.ProcessOutline(2417803)];
                        bounds[FileStream.ProcessOutline(2417807)] = Math.Min(x1, x2) - FileStream.AllocateMenu(2417811) * width;
                        bounds[FileStream.ProcessOutline(2417819)] = Math.Min(y1, y2) - FileStream.AllocateMenu(2417823) * width;
                        bounds[FileStream.ProcessOutline(2417831)] = Math.Max(x1, x2) + FileStream.AllocateMenu(2417835) * width;
                        bounds[FileStream.ProcessOutline(2417843)] = Math.Max(y1, y2) + FileStream.AllocateMenu(2417847) * width;
                        this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(bounds);
                    }

                    // Rebuilds so that the new width and bounds appear in the drawing.
                    this.DeployFile(FileStream.ProcessOutline(2417855) != 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ending style at one end of the line.
        /// </summary>
        public DomainEditor UncheckSolution
        {
            get
            {
                // This style is returned when no endings array is found, or when its entry matches
                // none of the four compared names.
                DomainEditor style = (DomainEditor)FileStream.ProcessOutline(2417859);

                // Read through ClearPath with a FindCondition key and a null fallback, while the
                // setter writes the array under childVariable.
                AspectFactory endings = this.CloseAddin.ClearPath(DeploymentProvider.FindCondition(424542), null);
                if (endings != null)
                {
                    // The element at a ProcessOutline index is cast to ConditionCollection. Its
                    // CopyComponent text is compared with four FindCondition names, and each match
                    // maps to a DomainEditor value.
                    ConditionCollection name = endings[FileStream.ProcessOutline(2417863)] as ConditionCollection;
                    string text = name.CopyComponent;

                    if (text == DeploymentProvider.FindCondition(3453))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417867);
                    }
                    else if (text == DeploymentProvider.FindCondition(17104))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417871);
                    }
                    else if (text == DeploymentProvider.FindCondition(559389))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417875);
                    }
                    else if (text == DeploymentProvider.FindCondition(559414))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417879);
                    }
                }

                return style;
            }
            set
            {
                // Writes only when the comparison with the current style matches a ProcessOutline
                // result.
                if (((value == this.UncheckSolution) ? 1 : 0) == FileStream.ProcessOutline(2417883))
                {
                    AspectFactory endings = this.CloseAddin[ActivitySite.childVariable] as AspectFactory;
                    if (endings == null)
                    {
                        // A missing endings array is created with two entries of the same name,
                        // which is also the first name the getter recognises, so the other end
                        // also gets a defined value.
                        endings = new AspectFactory();
                        endings.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(3453)));
                        endings.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(3453)));
                        this.CloseAddin[ActivitySite.childVariable] = endings;
                    }

                    // Stores a FindCondition prefix followed by the enum's ToString text.
                    // SearchXmlFile stores its value the same way at its own index.
                    endings[FileStream.ProcessOutline(2417887)] = new ConditionCollection(string.Concat(DeploymentProvider.FindCondition(2002), value.ToString()));

                    // Rebuilds so that LoadComponent draws the new ending.
                    this.DeployFile(FileStream.ProcessOutline(2417891) != 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ending style at the other end of the line.
        /// </summary>
        public DomainEditor SearchXmlFile
        {
            get
            {
                // Mirror of UncheckSolution that reads another index of the same array.
                // RebuildControl uses this style for the far end.
                DomainEditor style = (DomainEditor)FileStream.ProcessOutline(2417895);

                AspectFactory endings = this.CloseAddin.ClearPath(DeploymentProvider.FindCondition(424542), null);
                if (endings != null)
                {
                    ConditionCollection name = endings[FileStream.ProcessOutline(2417899)] as ConditionCollection;
                    string text = name.CopyComponent;

                    if (text == DeploymentProvider.FindCondition(3453))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417903);
                    }
                    else if (text == DeploymentProvider.FindCondition(17104))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417907);
                    }
                    else if (text == DeploymentProvider.FindCondition(559389))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417911);
                    }
                    else if (text == DeploymentProvider.FindCondition(559414))
                    {
                        style = (DomainEditor)FileStream.ProcessOutline(2417915);
                    }
                }

                return style;
            }
            set
            {
                // Shares the endings array with UncheckSolution, so whichever of the two setters
                // runs first creates it with both entries.
                if (((value == this.SearchXmlFile) ? 1 : 0) == FileStream.ProcessOutline(2417919))
                {
                    AspectFactory endings = this.CloseAddin[ActivitySite.childVariable] as AspectFactory;
                    if (endings == null)
                    {
                        endings = new AspectFactory();
                        endings.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(3453)));
                        endings.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(3453)));
                        this.CloseAddin[ActivitySite.childVariable] = endings;
                    }

                    endings[FileStream.ProcessOutline(2417923)] = new ConditionCollection(string.Concat(DeploymentProvider.FindCondition(2002), value.ToString()));

                    // Rebuilds so that RebuildControl draws the new ending.
                    this.DeployFile(FileStream.ProcessOutline(2417927) != 0);
                }
            }
        }

        /// <summary>
        /// Gets the value of the base class; setting it is not supported.
        /// </summary>
        public override OptionsCollection ChangeProcess
        {
            get
            {
                // Reading goes straight to base.ChangeProcess, so only the base class decides the
                // value.
                return base.ChangeProcess;
            }
            set
            {
                throw new InvalidOperationException(DeploymentProvider.FindCondition(559435));
            }
        }

        /// <summary>
        /// Gets or sets an end point of the line.
        /// </summary>
        public EditorAttribute PrintEmulator
        {
            get
            {
                // Returns null when the line array fails the check below.
                EditorAttribute point = null;

                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                if ((line == null ? FileStream.ProcessOutline(2417935) : ((line.GeneratePlugin == FileStream.ProcessOutline(2417931)) ? 1 : 0)) != 0)
                {
                    point = new EditorAttribute();
                    // Two ProcessOutline positions of the line array become the point's
                    // coordinates. When UnregisterDrive is set, the point is mapped through
                    // AssemblyList.DisconnectBookmark before it is returned; otherwise the raw
                    // stored values come back.
                    point.ProcessOutline = line.ConnectView(FileStream.ProcessOutline(2417939));
                    point.DetachSolution = line.ConnectView(FileStream.ProcessOutline(2417943));
                    if (this.UnregisterDrive != null)
                    {
                        point = AssemblyList.DisconnectBookmark(point, this.UnregisterDrive);
                    }
                }

                return point;
            }
            set
            {
                // UnregisterDrive is checked before value, because the point is mapped through it
                // before storing. A missing UnregisterDrive throws ArgumentException even when
                // value is also null.
                if (this.UnregisterDrive == null)
                {
                    throw new ArgumentException(DeploymentProvider.FindCondition(559659));
                }

                if (value == null)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(559817));
                }

                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                // A new four-entry line array, each entry filled from AllocateMenu, replaces the
                // stored one when it is missing or fails the GeneratePlugin check.
                if ((line == null ? FileStream.ProcessOutline(2417955) : ((((line.GeneratePlugin == FileStream.ProcessOutline(2417947)) ? 1 : 0) == FileStream.ProcessOutline(2417951)) ? 1 : 0)) != 0)
                {
                    line = new AspectFactory();
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2417959)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2417967)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2417975)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2417983)));
                    this.CloseAddin[ActivitySite.rootLine] = line;
                }

                // The incoming point is mapped with AssemblyList.FindCondition, while the getter
                // maps stored values with DisconnectBookmark, so the array holds the mapped
                // coordinates.
                value = AssemblyList.FindCondition(value, this.UnregisterDrive);
                line[FileStream.ProcessOutline(2417991)] = new SelectionService(value.ProcessOutline);
                line[FileStream.ProcessOutline(2417995)] = new SelectionService(value.DetachSolution);

                // The opposite endpoint is read from the array so that the bounds can enclose both
                // ends.
                double otherX = line.ConnectView(FileStream.ProcessOutline(2417999));
                double otherY = line.ConnectView(FileStream.ProcessOutline(2418003));
                double width = this.DeleteMethod;

                // Same enclosure rule as the width setter: the box spans both endpoints and is
                // widened by AllocateMenu multiples of the width.
                double[] bounds = new double[FileStream.ProcessOutline(2418007)];
                bounds[FileStream.ProcessOutline(2418011)] = Math.Min(value.ProcessOutline, otherX) - FileStream.AllocateMenu(2418015) * width;
                bounds[FileStream.ProcessOutline(2418023)] = Math.Min(value.DetachSolution, otherY) - FileStream.AllocateMenu(2418027) * width;
                bounds[FileStream.ProcessOutline(2418035)] = Math.Max(value.ProcessOutline, otherX) + FileStream.AllocateMenu(2418039) * width;
                bounds[FileStream.ProcessOutline(2418047)] = Math.Max(value.DetachSolution, otherY) + FileStream.AllocateMenu(2418051) * width;
                this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(bounds);

                // Rebuilds so that the moved endpoint shows in the drawn line.
                this.DeployFile(FileStream.ProcessOutline(2418059) != 0);
            }
        }

        /// <summary>
        /// Gets or sets the other end point of the line.
        /// </summary>
        public EditorAttribute CopyContext
        {
            get
            {
                EditorAttribute point = null;

                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                // Same read as PrintEmulator, taken from the array's other ProcessOutline
                // positions.
                if ((line == null ? FileStream.ProcessOutline(2418067) : ((line.GeneratePlugin == FileStream.ProcessOutline(2418063)) ? 1 : 0)) != 0)
                {
                    point = new EditorAttribute();
                    point.ProcessOutline = line.ConnectView(FileStream.ProcessOutline(2418071));
                    point.DetachSolution = line.ConnectView(FileStream.ProcessOutline(2418075));
                    if (this.UnregisterDrive != null)
                    {
                        point = AssemblyList.DisconnectBookmark(point, this.UnregisterDrive);
                    }
                }

                return point;
            }
            set
            {
                // Same preconditions in the same order as PrintEmulator: UnregisterDrive first,
                // then the null check.
                if (this.UnregisterDrive == null)
                {
                    throw new ArgumentException(DeploymentProvider.FindCondition(559659));
                }

                if (value == null)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(559817));
                }

                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                if ((line == null ? FileStream.ProcessOutline(2418087) : ((((line.GeneratePlugin == FileStream.ProcessOutline(2418079)) ? 1 : 0) == FileStream.ProcessOutline(2418083)) ? 1 : 0)) != 0)
                {
                    line = new AspectFactory();
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2418091)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2418099)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2418107)));
                    line.DisableQueue(new SelectionService(FileStream.AllocateMenu(2418115)));
                    this.CloseAddin[ActivitySite.rootLine] = line;
                }

                // The mapped point is written at this property's own positions, and two other
                // positions are read as the opposite end for the bounds.
                value = AssemblyList.FindCondition(value, this.UnregisterDrive);
                line[FileStream.ProcessOutline(2418123)] = new SelectionService(value.ProcessOutline);
                line[FileStream.ProcessOutline(2418127)] = new SelectionService(value.DetachSolution);

                double otherX = line.ConnectView(FileStream.ProcessOutline(2418131));
                double otherY = line.ConnectView(FileStream.ProcessOutline(2418135));
                double width = this.DeleteMethod;

                double[] bounds = new double[FileStream.ProcessOutline(2418139)];
                bounds[FileStream.ProcessOutline(2418143)] = Math.Min(value.ProcessOutline, otherX) - FileStream.AllocateMenu(2418147) * width;
                bounds[FileStream.ProcessOutline(2418155)] = Math.Min(value.DetachSolution, otherY) - FileStream.AllocateMenu(2418159) * width;
                bounds[FileStream.ProcessOutline(2418167)] = Math.Max(value.ProcessOutline, otherX) + FileStream.AllocateMenu(2418171) * width;
                bounds[FileStream.ProcessOutline(2418179)] = Math.Max(value.DetachSolution, otherY) + FileStream.AllocateMenu(2418183) * width;
                this.CloseAddin[ActivitySite.versionDisposed] = new AspectFactory(bounds);

                // Rebuilds after the bounds entry has been replaced.
                this.DeployFile(FileStream.ProcessOutline(2418191) != 0);
            }
        }

        /// <summary>
        /// Builds the appearance stream.
        /// </summary>
        /// <param name="dirty">Indicates whether the appearance stream is dirty.</param>
        internal override void DeployFile(bool dirty)
        {
            // When activeUserData is set, the method returns at once and leaves the stored
            // appearance and logList unchanged.
            if (this.activeUserData)
            {
                return;
            }

            // The appearance dictionary gets three fixed entries first. The content stream,
            // resources, box and matrix are added as the drawing proceeds.
            BookmarkStack appearance = new BookmarkStack();
            appearance[ActivitySite.lastNode] = ActivitySite.sessionMap;
            appearance[ActivitySite.activeWindow] = ActivitySite.messageInstance;
            appearance[ActivitySite.variableLength] = new SelectionService(FileStream.AllocateMenu(2418195));

            // The resources dictionary holds a procSet array with one ActivitySite entry, and a
            // graphics-state dictionary is added only in the branch below.
            AspectFactory procSet = new AspectFactory();
            procSet.DisableQueue(ActivitySite.versionHandle);
            MethodStack resources = new MethodStack();
            resources[ActivitySite.colorDisposed] = procSet;

            string graphicsState = "";
            // When AddControl is not below the first AllocateMenu threshold, the outcome is a
            // ProcessOutline result. Below it, the outcome comes from comparing AddControl with
            // the second threshold.
            if ((!(this.AddControl < FileStream.AllocateMenu(2418203)) ? FileStream.ProcessOutline(2418223) : ((((!(this.AddControl >= FileStream.AllocateMenu(2418211))) ? 1 : 0) == FileStream.ProcessOutline(2418219)) ? 1 : 0)) != 0)
            {
                StoreInfo state = new StoreInfo();
                state[ActivitySite.lastNode] = ActivitySite.previousTimer;
                // AddControl is written under both childLog and nodeDisposed, so both entries hold
                // the same value.
                state[ActivitySite.childLog] = new SelectionService(this.AddControl);
                state[ActivitySite.nodeDisposed] = new SelectionService(this.AddControl);

                MethodStack states = new MethodStack();
                states[DeploymentProvider.FindCondition(547843)] = state;
                resources[ActivitySite.previousTimer] = states;

                // graphicsState receives a FindCondition operator text here, and the stream
                // receives it as its first content.
                graphicsState = DeploymentProvider.FindCondition(547860);
            }

            appearance[ActivitySite.parentFont] = resources;
            // A new DiskContext starts the content. The graphicsState text, which only the branch
            // above replaces, is written to it before any other operator.
            appearance.DisposeProcess = new DiskContext();
            BitmapHelper.FindCondition(appearance.DisposeProcess, graphicsState);

            // Dimensions come from RegisterReference. The box's ProcessOutline and DetachSolution
            // also serve later as the origin that the line points are shifted by.
            DiskQueue box = this.RegisterReference;
            double width = box.ResolveControl;
            double height = box.AddPage;
            int rotation = this.CopyComponent;

            // For the rotation values this condition selects, width and height are swapped and a
            // scale pair is written. For example, a box 200 wide and 100 high gives width 100,
            // height 200, scaleX = 200 / 100 = 2 and scaleY = 100 / 200 = 0.5; scaleY goes to the
            // first ProcessOutline index and scaleX to the second.
            if ((!((rotation != FileStream.ProcessOutline(2418227)) && (rotation != FileStream.ProcessOutline(2418231)) && (rotation != FileStream.ProcessOutline(2418235))) ? FileStream.ProcessOutline(2418243) : ((rotation == FileStream.ProcessOutline(2418239)) ? 1 : 0)) != 0)
            {
                width = box.AddPage;
                height = box.ResolveControl;
                double scaleX = box.ResolveControl / width;
                double scaleY = box.AddPage / height;

                double[] scale = new double[FileStream.ProcessOutline(2418247)];
                scale[FileStream.ProcessOutline(2418251)] = scaleY;
                scale[FileStream.ProcessOutline(2418255)] = scaleX;
                // BitmapHelper.ProcessOutline writes the numbers as operands, and the
                // FindCondition call that follows writes the operator that takes them. Every
                // operator below uses the same pairing.
                BitmapHelper.ProcessOutline((System.IO.Stream)appearance.DisposeProcess, scale);
                BitmapHelper.FindCondition(appearance.DisposeProcess, DeploymentProvider.FindCondition(547887));
            }

            // The bounds hold the width and height, swapped if the branch above ran, and are
            // stored under logAvailable; other positions stay 0.0.
            double[] bounds = new double[FileStream.ProcessOutline(2418259)];
            bounds[FileStream.ProcessOutline(2418263)] = width;
            bounds[FileStream.ProcessOutline(2418267)] = height;
            appearance[ActivitySite.logAvailable] = new AspectFactory(bounds);

            // FunctionEventArgs.ProcessOutline derives the matrix from those bounds and the
            // rotation, and the result is stored under lastFont.
            double[] matrix = FunctionEventArgs.ProcessOutline(bounds, rotation);
            appearance[ActivitySite.lastFont] = new AspectFactory(matrix);

            double lineWidth = this.DeleteMethod;

            // Four operator texts are stored here, one of them empty, and paintOperator picks one
            // of them when the final line operator is written.
            string[] paintOperators = new string[FileStream.ProcessOutline(2418271)];
            paintOperators[FileStream.ProcessOutline(2418275)] = "";
            paintOperators[FileStream.ProcessOutline(2418279)] = DeploymentProvider.FindCondition(31440);
            paintOperators[FileStream.ProcessOutline(2418283)] = DeploymentProvider.FindCondition(345975);
            paintOperators[FileStream.ProcessOutline(2418287)] = DeploymentProvider.FindCondition(13899);
            // paintOperator starts at a ProcessOutline index. The SearchTreeNode branch replaces
            // it and the SplitComponent branch adds to it, so the result depends on which colors
            // were written. An index outside the array throws IndexOutOfRangeException at the
            // concatenation.
            int paintOperator = FileStream.ProcessOutline(2418291);

            // When SearchTreeNode is present, this branch also requires lineWidth to be above an
            // AllocateMenu threshold.
            if ((this.SearchTreeNode == null ? FileStream.ProcessOutline(2418303) : ((lineWidth > FileStream.AllocateMenu(2418295)) ? 1 : 0)) != 0)
            {
                // OrderClient turns the color into an int using activeLog, and DisconnectBookmark
                // writes it to the stream together with further ProcessOutline arguments.
                int strokeColor = this.SearchTreeNode.OrderClient(this.activeLog, FileStream.ProcessOutline(2418307));
                BitmapHelper.DisconnectBookmark(appearance.DisposeProcess, this.activeLog, FileStream.ProcessOutline(2418311), strokeColor, FileStream.ProcessOutline(2418315) != 0);
                paintOperator = FileStream.ProcessOutline(2418319);
            }

            if (this.SplitComponent != null)
            {
                // Same pattern for SplitComponent with its own arguments. This branch adds to
                // paintOperator instead of replacing it, so an earlier stroke choice combines with
                // it.
                int fillColor = this.SplitComponent.OrderClient(this.activeLog, FileStream.ProcessOutline(2418323));
                BitmapHelper.DisconnectBookmark(appearance.DisposeProcess, this.activeLog, FileStream.ProcessOutline(2418327), fillColor, FileStream.ProcessOutline(2418331) != 0);
                paintOperator += FileStream.ProcessOutline(2418335);
            }

            // The width operator is written only when lineWidth exceeds an AllocateMenu threshold,
            // with a one-slot operand array.
            if (lineWidth > FileStream.AllocateMenu(2418339))
            {
                double[] widthOperand = new double[FileStream.ProcessOutline(2418347)];
                widthOperand[FileStream.ProcessOutline(2418351)] = lineWidth;
                BitmapHelper.ProcessOutline((System.IO.Stream)appearance.DisposeProcess, widthOperand);
                BitmapHelper.FindCondition(appearance.DisposeProcess, DeploymentProvider.FindCondition(342077));
            }

            // The path is drawn only when a line array passes the GeneratePlugin check; otherwise
            // the stream holds just the color and width settings.
            AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
            if ((line == null ? FileStream.ProcessOutline(2418359) : ((line.GeneratePlugin == FileStream.ProcessOutline(2418355)) ? 1 : 0)) != 0)
            {
                // Both ends are shifted by the box's ProcessOutline and DetachSolution, so the
                // stream uses box-relative coordinates. For example, a stored point (120, 80) with
                // the box at (100, 50) becomes (20, 30).
                EditorAttribute start = new EditorAttribute(line.ConnectView(FileStream.ProcessOutline(2418363)) - box.ProcessOutline, line.ConnectView(FileStream.ProcessOutline(2418367)) - box.DetachSolution);
                EditorAttribute end = new EditorAttribute(line.ConnectView(FileStream.ProcessOutline(2418371)) - box.ProcessOutline, line.ConnectView(FileStream.ProcessOutline(2418375)) - box.DetachSolution);

                // The endings are drawn before the main segment. Each call returns the point where
                // the straight segment should begin or end, which differs from the raw endpoint
                // when PrintStub is used or Change is not closed.
                EditorAttribute lineStart = this.LoadComponent(appearance.DisposeProcess, start, end);
                EditorAttribute lineEnd = this.RebuildControl(appearance.DisposeProcess, start, end);

                // Moves to the point returned by LoadComponent, then draws a line to the point
                // returned by RebuildControl.
                double[] moveTo = new double[FileStream.ProcessOutline(2418379)];
                moveTo[FileStream.ProcessOutline(2418383)] = lineStart.ProcessOutline;
                moveTo[FileStream.ProcessOutline(2418387)] = lineStart.DetachSolution;
                BitmapHelper.ProcessOutline((System.IO.Stream)appearance.DisposeProcess, moveTo);
                BitmapHelper.FindCondition(appearance.DisposeProcess, DeploymentProvider.FindCondition(342243));

                double[] lineTo = new double[FileStream.ProcessOutline(2418391)];
                lineTo[FileStream.ProcessOutline(2418395)] = lineEnd.ProcessOutline;
                lineTo[FileStream.ProcessOutline(2418399)] = lineEnd.DetachSolution;
                BitmapHelper.ProcessOutline((System.IO.Stream)appearance.DisposeProcess, lineTo);
                // The closing operator joins a FindCondition prefix, the chosen paint text and a
                // FindCondition suffix, so the paint choice made above takes effect here.
                BitmapHelper.FindCondition(appearance.DisposeProcess, string.Concat(DeploymentProvider.FindCondition(559838), paintOperators[paintOperator], DeploymentProvider.FindCondition(28912)));
            }

            // After every operator has been written, the stream is passed through
            // PathEditor.AddPage and the returned stream replaces it in the appearance.
            appearance.DisposeProcess = PathEditor.AddPage((System.IO.Stream)appearance.DisposeProcess);
            appearance[ActivitySite.lineID] = ActivitySite.activeUri;

            // The appearance is stored under currentId in a new dictionary, which replaces the
            // fontEnabled entry, so each rebuild drops the earlier appearance.
            MethodStack appearances = new MethodStack();
            appearances[ActivitySite.currentId] = appearance;
            this.CloseAddin[ActivitySite.fontEnabled] = appearances;

            // logList wraps the same appearance dictionary that was just stored.
            this.logList = new DirectoryConverter(appearance);
        }

        /// <summary>
        /// Draws the ending at the start of the line.
        /// </summary>
        /// <param name="stream">Content stream to write to.</param>
        /// <param name="start">Start point of the line.</param>
        /// <param name="end">End point of the line.</param>
        /// <returns>Point where the line itself begins.</returns>
        private EditorAttribute LoadComponent(System.IO.Stream stream, EditorAttribute start, EditorAttribute end)
        {
            // Chooses by UncheckSolution. idInstance keeps the start point unchanged, wrapperSet
            // draws with PrintStub, and the other two styles call Change with different closed
            // flags. A style that matches no case returns null.
            DomainEditor style = this.UncheckSolution;
            EditorAttribute point = null;

            switch (style)
            {
                case DomainEditor.idInstance:
                    point = start;
                    break;
                case DomainEditor.wrapperSet:
                    point = this.PrintStub(stream, start, end);
                    break;
                case DomainEditor.childCaption:
                    point = this.Change(stream, start, end, FileStream.ProcessOutline(2418403) != 0);
                    break;
                case DomainEditor.colorInitialized:
                    point = this.Change(stream, start, end, FileStream.ProcessOutline(2418407) != 0);
                    break;
            }

            return point;
        }

        /// <summary>
        /// Draws the ending at the end of the line.
        /// </summary>
        /// <param name="stream">Content stream to write to.</param>
        /// <param name="start">Start point of the line.</param>
        /// <param name="end">End point of the line.</param>
        /// <returns>Point where the line itself ends.</returns>
        private EditorAttribute RebuildControl(System.IO.Stream stream, EditorAttribute start, EditorAttribute end)
        {
            // Mirror of LoadComponent for SearchXmlFile. The arguments are swapped so that the
            // ending is drawn at end, with start as the opposite point.
            DomainEditor style = this.SearchXmlFile;
            EditorAttribute point = null;

            switch (style)
            {
                case DomainEditor.idInstance:
                    point = end;
                    break;
                case DomainEditor.wrapperSet:
                    point = this.PrintStub(stream, end, start);
                    break;
                case DomainEditor.childCaption:
                    point = this.Change(stream, end, start, FileStream.ProcessOutline(2418411) != 0);
                    break;
                case DomainEditor.colorInitialized:
                    point = this.Change(stream, end, start, FileStream.ProcessOutline(2418415) != 0);
                    break;
            }

            return point;
        }

        /// <summary>
        /// Draws an arrow head at a line end.
        /// </summary>
        /// <param name="stream">Content stream to write to.</param>
        /// <param name="point">Line end that receives the arrow.</param>
        /// <param name="other">Opposite line end.</param>
        /// <param name="closed">Indicates whether the arrow is closed.</param>
        /// <returns>Point where the line itself meets the arrow.</returns>
        private EditorAttribute Change(System.IO.Stream stream, EditorAttribute point, EditorAttribute other, bool closed)
        {
            // The head size is the smaller of the length divided by one AllocateMenu factor and
            // the width times another, so the length factor caps the size on short lines and the
            // width factor caps it on long ones.
            double lineWidth = this.DeleteMethod;
            double length = Math.Sqrt((point.ProcessOutline - other.ProcessOutline) * (point.ProcessOutline - other.ProcessOutline) + (point.DetachSolution - other.DetachSolution) * (point.DetachSolution - other.DetachSolution));
            double size = Math.Min(length / FileStream.AllocateMenu(2418419), lineWidth * FileStream.AllocateMenu(2418427));
            // Atan2 takes the y difference as point minus other but the x difference as other
            // minus point, so the base moves toward other with +cos in x and -sin in y. For point
            // (0, 0) and other (10, 0), angle is 0, the base is (size, 0), and the corners are
            // (size, -size/k) and (size, +size/k), with k the AllocateMenu divisors.
            double angle = Math.Atan2(point.DetachSolution - other.DetachSolution, other.ProcessOutline - point.ProcessOutline);

            double baseX = point.ProcessOutline + size * Math.Cos(angle);
            double baseY = point.DetachSolution - size * Math.Sin(angle);
            double leftX = baseX - size / FileStream.AllocateMenu(2418435) * Math.Sin(angle);
            double leftY = baseY - size / FileStream.AllocateMenu(2418443) * Math.Cos(angle);
            double rightX = baseX + size / FileStream.AllocateMenu(2418451) * Math.Sin(angle);
            double rightY = baseY + size / FileStream.AllocateMenu(2418459) * Math.Cos(angle);

            // The head is emitted in the order left corner, tip, right corner; the left corner
            // uses a different operator text from the other two.
            double[] left = new double[FileStream.ProcessOutline(2418467)];
            left[FileStream.ProcessOutline(2418471)] = leftX;
            left[FileStream.ProcessOutline(2418475)] = leftY;
            BitmapHelper.ProcessOutline(stream, left);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(559843));

            double[] tip = new double[FileStream.ProcessOutline(2418479)];
            tip[FileStream.ProcessOutline(2418483)] = point.ProcessOutline;
            tip[FileStream.ProcessOutline(2418487)] = point.DetachSolution;
            BitmapHelper.ProcessOutline(stream, tip);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(559838));

            double[] right = new double[FileStream.ProcessOutline(2418491)];
            right[FileStream.ProcessOutline(2418495)] = rightX;
            right[FileStream.ProcessOutline(2418499)] = rightY;
            BitmapHelper.ProcessOutline(stream, right);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(559838));

            // Whether one more operator is written depends on comparing closed with a
            // ProcessOutline result.
            if ((closed ? 1 : 0) == FileStream.ProcessOutline(2418503))
            {
                BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(559848));
            }

            // A closed head returns the tip, so the main segment runs all the way to the endpoint;
            // otherwise it returns the base point behind the head.
            return closed ? point : new EditorAttribute(baseX, baseY);
        }

        /// <summary>
        /// Draws a circle at a line end.
        /// </summary>
        /// <param name="stream">Content stream to write to.</param>
        /// <param name="point">Line end that receives the circle.</param>
        /// <param name="other">Opposite line end.</param>
        /// <returns>Point where the line itself meets the circle.</returns>
        private EditorAttribute PrintStub(System.IO.Stream stream, EditorAttribute point, EditorAttribute other)
        {
            // The radius follows the same rule as the arrow size: the smaller of a fraction of the
            // length and a multiple of the width, each with its own AllocateMenu factor.
            double lineWidth = this.DeleteMethod;
            double length = Math.Sqrt((point.ProcessOutline - other.ProcessOutline) * (point.ProcessOutline - other.ProcessOutline) + (point.DetachSolution - other.DetachSolution) * (point.DetachSolution - other.DetachSolution));
            double radius = Math.Min(length / FileStream.AllocateMenu(2418507), lineWidth * FileStream.AllocateMenu(2418515));
            double angle = Math.Atan2(point.DetachSolution - other.DetachSolution, other.ProcessOutline - point.ProcessOutline);

            // The edge point is where the circle meets the line toward other, using the same angle
            // convention as Change, and it is the method's return value.
            double edgeX = point.ProcessOutline + radius * Math.Cos(angle);
            double edgeY = point.DetachSolution - radius * Math.Sin(angle);
            // factor scales how far the control points of the four curve segments sit from their
            // end points.
            double factor = FileStream.AllocateMenu(2418523);

            // The circle starts at (x + r, y) and is drawn in four quarters through (x, y + r), (x
            // - r, y) and (x, y - r), then back to (x + r, y).
            double[] moveTo = new double[FileStream.ProcessOutline(2418531)];
            moveTo[FileStream.ProcessOutline(2418535)] = point.ProcessOutline + radius;
            moveTo[FileStream.ProcessOutline(2418539)] = point.DetachSolution;
            BitmapHelper.ProcessOutline(stream, moveTo);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(342243));

            // Each quarter uses six values: two control points offset by radius times factor, then
            // the quarter's end point, followed by the curve operator text.
            double[] firstQuarter = new double[FileStream.ProcessOutline(2418543)];
            firstQuarter[FileStream.ProcessOutline(2418547)] = point.ProcessOutline + radius;
            firstQuarter[FileStream.ProcessOutline(2418551)] = point.DetachSolution + radius * factor;
            firstQuarter[FileStream.ProcessOutline(2418555)] = point.ProcessOutline + radius * factor;
            firstQuarter[FileStream.ProcessOutline(2418559)] = point.DetachSolution + radius;
            firstQuarter[FileStream.ProcessOutline(2418563)] = point.ProcessOutline;
            firstQuarter[FileStream.ProcessOutline(2418567)] = point.DetachSolution + radius;
            BitmapHelper.ProcessOutline(stream, firstQuarter);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(342253));

            double[] secondQuarter = new double[FileStream.ProcessOutline(2418571)];
            secondQuarter[FileStream.ProcessOutline(2418575)] = point.ProcessOutline - radius * factor;
            secondQuarter[FileStream.ProcessOutline(2418579)] = point.DetachSolution + radius;
            secondQuarter[FileStream.ProcessOutline(2418583)] = point.ProcessOutline - radius;
            secondQuarter[FileStream.ProcessOutline(2418587)] = point.DetachSolution + radius * factor;
            secondQuarter[FileStream.ProcessOutline(2418591)] = point.ProcessOutline - radius;
            secondQuarter[FileStream.ProcessOutline(2418595)] = point.DetachSolution;
            BitmapHelper.ProcessOutline(stream, secondQuarter);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(342253));

            double[] thirdQuarter = new double[FileStream.ProcessOutline(2418599)];
            thirdQuarter[FileStream.ProcessOutline(2418603)] = point.ProcessOutline - radius;
            thirdQuarter[FileStream.ProcessOutline(2418607)] = point.DetachSolution - radius * factor;
            thirdQuarter[FileStream.ProcessOutline(2418611)] = point.ProcessOutline - radius * factor;
            thirdQuarter[FileStream.ProcessOutline(2418615)] = point.DetachSolution - radius;
            thirdQuarter[FileStream.ProcessOutline(2418619)] = point.ProcessOutline;
            thirdQuarter[FileStream.ProcessOutline(2418623)] = point.DetachSolution - radius;
            BitmapHelper.ProcessOutline(stream, thirdQuarter);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(342253));

            double[] fourthQuarter = new double[FileStream.ProcessOutline(2418627)];
            fourthQuarter[FileStream.ProcessOutline(2418631)] = point.ProcessOutline + radius * factor;
            fourthQuarter[FileStream.ProcessOutline(2418635)] = point.DetachSolution - radius;
            fourthQuarter[FileStream.ProcessOutline(2418639)] = point.ProcessOutline + radius;
            fourthQuarter[FileStream.ProcessOutline(2418643)] = point.DetachSolution - radius * factor;
            fourthQuarter[FileStream.ProcessOutline(2418647)] = point.ProcessOutline + radius;
            fourthQuarter[FileStream.ProcessOutline(2418651)] = point.DetachSolution;
            BitmapHelper.ProcessOutline(stream, fourthQuarter);
            BitmapHelper.FindCondition(stream, DeploymentProvider.FindCondition(342253));

            // Returning the edge point makes the main segment stop at the circle rather than run
            // through to its centre.
            return new EditorAttribute(edgeX, edgeY);
        }

        /// <summary>
        /// Writes the start element of the annotation.
        /// </summary>
        /// <param name="writer">XML writer.</param>
        /// <returns>Value indicating whether the element was written.</returns>
        protected override bool SearchAssistant(XmlWriter writer)
        {
            // The element name is a FindCondition text, and the returned bool is a ProcessOutline
            // result, not a result of the write.
            writer.WriteStartElement(DeploymentProvider.FindCondition(410868));
            return FileStream.ProcessOutline(2418655) != 0;
        }

        /// <summary>
        /// Writes the attributes of the annotation.
        /// </summary>
        /// <param name="writer">XML writer.</param>
        protected override void SelectToolbar(XmlWriter writer)
        {
            // The base class writes its attributes first, then this class writes its own in a
            // fixed order.
            base.SelectToolbar(writer);

            // Colors are written only when present, as text from UpdateAction().IncreaseClient();
            // ListClient reads them back through VectorService.DeployCommand.
            BookmarkSerializer strokeColor = this.SearchTreeNode;
            if (strokeColor != null)
            {
                writer.WriteAttributeString(DeploymentProvider.FindCondition(550311), strokeColor.UpdateAction().IncreaseClient());
            }

            BookmarkSerializer fillColor = this.SplitComponent;
            if (fillColor != null)
            {
                writer.WriteAttributeString(DeploymentProvider.FindCondition(550282), fillColor.UpdateAction().IncreaseClient());
            }

            // The width is always written, even when it is only the getter's fallback. It is
            // formatted with the invariant culture, so the decimal separator does not depend on
            // the machine's locale.
            object[] widthArguments = new object[FileStream.ProcessOutline(2418659)];
            widthArguments[FileStream.ProcessOutline(2418663)] = this.DeleteMethod;
            writer.WriteAttributeString(DeploymentProvider.FindCondition(406946), string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(550322), widthArguments));

            // Endpoints are written only when the line array passes the GeneratePlugin check. The
            // stored values are written, not the mapped ones that the endpoint getters return.
            AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
            if ((line == null ? FileStream.ProcessOutline(2418671) : ((line.GeneratePlugin == FileStream.ProcessOutline(2418667)) ? 1 : 0)) != 0)
            {
                object[] startArguments = new object[FileStream.ProcessOutline(2418675)];
                startArguments[FileStream.ProcessOutline(2418679)] = line.ConnectView(FileStream.ProcessOutline(2418683));
                startArguments[FileStream.ProcessOutline(2418687)] = line.ConnectView(FileStream.ProcessOutline(2418691));
                writer.WriteAttributeString(DeploymentProvider.FindCondition(411213), string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(559853), startArguments));

                object[] endArguments = new object[FileStream.ProcessOutline(2418695)];
                endArguments[FileStream.ProcessOutline(2418699)] = line.ConnectView(FileStream.ProcessOutline(2418703));
                endArguments[FileStream.ProcessOutline(2418707)] = line.ConnectView(FileStream.ProcessOutline(2418711));
                writer.WriteAttributeString(DeploymentProvider.FindCondition(411237), string.Format(CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(559853), endArguments));
            }

            // End styles are written by enum name, which Enum.TryParse in ListClient can read
            // back.
            writer.WriteAttributeString(DeploymentProvider.FindCondition(559896), this.UncheckSolution.ToString());
            writer.WriteAttributeString(DeploymentProvider.FindCondition(559905), this.SearchXmlFile.ToString());
        }

        /// <summary>
        /// Reads the attributes of the annotation.
        /// </summary>
        /// <param name="node">XML node to read from.</param>
        /// <param name="names">Cache of XML names.</param>
        internal override void ListClient(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode node, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache names)
        {
            // The base class reads its attributes first. An attribute that is missing here leaves
            // its property unchanged.
            base.ListClient(node, names);

            string strokeColor;
            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(550311)), out strokeColor))
            {
                // Colors go through the property setters, so each assignment checks the color
                // space and triggers DeployFile.
                this.SearchTreeNode = VectorService.DeployCommand(strokeColor);
            }

            string fillColor;
            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(550282)), out fillColor))
            {
                this.SplitComponent = VectorService.DeployCommand(fillColor);
            }

            string widthText, startText, endText, startStyle, endStyle;

            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(406946)), out widthText))
            {
                double width;
                // The TryParse result is not checked: on failure width is set to 0, and that value
                // is what the setter receives.
                double.TryParse(widthText, (NumberStyles)FileStream.ProcessOutline(2418715), CultureInfo.InvariantCulture, out width);
                this.DeleteMethod = width;
            }

            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(411213)), out startText))
            {
                // The text is split on one ProcessOutline separator character with ProcessOutline
                // split options, and two ProcessOutline indexes select x and y.
                char[] separators = new char[FileStream.ProcessOutline(2418719)];
                separators[FileStream.ProcessOutline(2418723)] = (char)FileStream.ProcessOutline(2418727);
                string[] coordinates = startText.Split(separators, (StringSplitOptions)FileStream.ProcessOutline(2418731));

                double x;
                double.TryParse(coordinates[FileStream.ProcessOutline(2418735)], (NumberStyles)FileStream.ProcessOutline(2418739), CultureInfo.InvariantCulture, out x);
                double y;
                double.TryParse(coordinates[FileStream.ProcessOutline(2418743)], (NumberStyles)FileStream.ProcessOutline(2418747), CultureInfo.InvariantCulture, out y);

                // The parsed values go straight into the stored line array instead of through
                // PrintEmulator. No UnregisterDrive mapping, bounds update or DeployFile call
                // happens here.
                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                line[FileStream.ProcessOutline(2418751)] = new SelectionService(x);
                line[FileStream.ProcessOutline(2418755)] = new SelectionService(y);
            }

            // Same parsing for the other endpoint, written at its own ProcessOutline positions in
            // the same array.
            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(411237)), out endText))
            {
                char[] separators = new char[FileStream.ProcessOutline(2418759)];
                separators[FileStream.ProcessOutline(2418763)] = (char)FileStream.ProcessOutline(2418767);
                string[] coordinates = endText.Split(separators, (StringSplitOptions)FileStream.ProcessOutline(2418771));

                double x;
                double.TryParse(coordinates[FileStream.ProcessOutline(2418775)], (NumberStyles)FileStream.ProcessOutline(2418779), CultureInfo.InvariantCulture, out x);
                double y;
                double.TryParse(coordinates[FileStream.ProcessOutline(2418783)], (NumberStyles)FileStream.ProcessOutline(2418787), CultureInfo.InvariantCulture, out y);

                AspectFactory line = this.CloseAddin[ActivitySite.rootLine] as AspectFactory;
                line[FileStream.ProcessOutline(2418791)] = new SelectionService(x);
                line[FileStream.ProcessOutline(2418795)] = new SelectionService(y);
            }

            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(559896)), out startStyle))
            {
                DomainEditor style;
                // Enum.TryParse is case-sensitive by default, and text that fails to parse leaves
                // the style unchanged. A parsed style goes through the setter, which can rebuild
                // the appearance with the endpoints read above.
                if (Enum.TryParse<DomainEditor>(startStyle, out style))
                {
                    this.UncheckSolution = style;
                }
            }

            if (node.Attributes.TryGetValue(names.GetName(DeploymentProvider.FindCondition(559905)), out endStyle))
            {
                DomainEditor style;
                if (Enum.TryParse<DomainEditor>(endStyle, out style))
                {
                    this.SearchXmlFile = style;
                }
            }
        }
    }
}
