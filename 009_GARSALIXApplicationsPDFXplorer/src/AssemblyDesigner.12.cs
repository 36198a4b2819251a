/*
 * Builds AssemblyDesigner objects for the partial class through static read-only properties, each
 * of which creates a new instance on every read from an IconSettings object. Each getter looks up
 * ChangeResource in PixelConverter.m_tablesRow.m_waveletInterval with its own PDFXplorer key. It
 * then sets DisableAddin to a freshly built DockingPaneResolver whose LoadOutline comes from
 * KnotScheduler.DesignScheme.Enumeration.CreateEnumerable. The getters differ only in that key and
 * in the CreateEnumerable arguments: most pass none, some pass AutomationForce and SharedSchedule,
 * and ReplaceToolbox passes AutomationForce alone. No fields are declared here, so the getters
 * keep no state between reads and need no order of calls among themselves.
 */
using GARSALIX.Components.PDFXplorer.ResultsPresentation;
using GARSALIX.Components.PDFXplorer4;
using GARSALIX.Components.PDFRender4;
using GARSALIX.Components.DTSettings;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using TreeList = GARSALIX.Components.PDFXplorer4.TreeList;
using Toolbar = GARSALIX.Components.PDFXplorer4.Toolbar;
using GARSALIX.Components.PDFRender4.VectorAnalyzer;
using DevExpress.XtraEditors;
using GARSALIX.Components.PDFView4;
using GARSALIX.Components.PDFView4.Presentation.Interfaces.Vector;
using GARSALIX.Components.PDFRender4.ResultsPresentation;
using DevExpress.XtraTreeList.Nodes.Operations;
using GARSALIX.Components.PDFPrint4.Presentation;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class AssemblyDesigner: MenuItemFactory
	{
		/// <summary>
		/// Returns a new AssemblyDesigner on every read. Two reads therefore give two distinct
		/// objects when compared by reference, and a change made to one result does not show up in
		/// the next read.
		/// </summary>
		public static AssemblyDesigner SelectComponent
		{
			get
			{
				// Object initializers run in textual order. The indexer lookup for ChangeResource
				// runs first. The nested DockingPaneResolver is then fully built, with LoadOutline
				// set, before it is assigned to DisableAddin. Only after that does the
				// AssemblyDesigner constructor receive the finished settings. If the lookup or
				// CreateEnumerable throws, no AssemblyDesigner is created and the exception
				// reaches the caller of this property.
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PowerComponent],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

		/// <summary>
		/// This getter differs from SelectComponent only in its key, TransferIcon. Giving each
		/// property its own key is what lets each getter pick a separate ChangeResource entry from
		/// the same table.
		/// </summary>
		public static AssemblyDesigner JoinIcon
		{
			get
			{
				// The table is reached through PixelConverter.m_tablesRow each time the getter
				// runs, with no caching here. An entry replaced in that table before a read is
				// therefore what that read returns.
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.TransferIcon],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

		/// <summary>
		/// Uses the EmailLetter key with the no-argument CreateEnumerable form. Each read builds
		/// three objects: the AssemblyDesigner, its IconSettings and the DockingPaneResolver.
		/// Reading this property in a loop of 10 iterations therefore creates 30 objects and calls
		/// CreateEnumerable 10 times.
		/// </summary>
		public static AssemblyDesigner SelectStub
		{
			get
			{
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.EmailLetter],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

		/// <summary>
		/// Uses the TestServer key with the no-argument LoadOutline form. The key is this getter's
		/// only distinct input, so renaming the property does not change what it builds.
		/// </summary>
		public static AssemblyDesigner PrintAction
		{
			get
			{
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.TestServer],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

		public static AssemblyDesigner TestDeployment
		{
			get
			{
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.TodoAlert],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

		/// <summary>
		/// Uses the CheckWindow key. The getter keeps no reference to the IconSettings it creates,
		/// so after return that object is reachable only through whatever the AssemblyDesigner
		/// constructor did with it.
		/// </summary>
		public static AssemblyDesigner AddTextFile
		{
			get
			{
				return new AssemblyDesigner(new IconSettings()
				{
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.CheckWindow],
					DisableAddin = new DockingPaneResolver()
					{
						LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
					}
				});
			}
		}

        /// <summary>
        /// Uses the PowerModule key. The property is static and takes no instance, so it can be
        /// read before any AssemblyDesigner exists.
        /// </summary>
        public static AssemblyDesigner PublishComponent
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PowerModule],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the NetDomain key with the no-argument form. The getter has no branches, so its
        /// result depends only on the table entry at read time and on what CreateEnumerable
        /// returns.
        /// </summary>
        public static AssemblyDesigner FormatXmlFile
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.NetDomain],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the InfoTool key. DisableAddin receives a resolver created right here, so a caller
        /// that changes that resolver on the returned object does not affect any other property's
        /// result.
        /// </summary>
        public static AssemblyDesigner ConnectDockingPane
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.InfoTool],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ExtraSource key. No shared helper assembles these objects, so a change to how
        /// they are built must be repeated in each getter of this file.
        /// </summary>
        public static AssemblyDesigner SortServer
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ExtraSource],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the RemoteState key with the no-argument form. Two reads of this property produce
        /// two resolvers, each holding the result of its own CreateEnumerable call.
        /// </summary>
        public static AssemblyDesigner UnregisterDatabase
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.RemoteState],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the RemoveMap key. CloneMenu and CloneControl also use the no-argument form, so
        /// this key is the only input that separates this getter from them.
        /// </summary>
        public static AssemblyDesigner CloneWindow
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.RemoveMap],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ReplaceItem key. Whatever the table returns for that key is passed to
        /// ChangeResource unchanged, with no conversion or test in this getter.
        /// </summary>
        public static AssemblyDesigner TestClient
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ReplaceItem],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ClearList key. This is the last getter of the leading run that calls
        /// CreateEnumerable with no arguments.
        /// </summary>
        public static AssemblyDesigner SearchPlugin
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ClearList],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the SplitText key. From here, LoadOutline is built by passing AutomationForce and
        /// SharedSchedule to CreateEnumerable. Both values are read from
        /// KnotScheduler.WidgetProvider on every read, just like the table entry.
        /// </summary>
        public static AssemblyDesigner SelectToolbar
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.SplitText],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the SaveFile key with the two-argument form. Moving a getter between the two forms
        /// changes only its LoadOutline, while ChangeResource stays tied to the key.
        /// </summary>
        public static AssemblyDesigner ExitNode
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.SaveFile],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the GroupAction key. The call arguments are evaluated left to right, so
        /// AutomationForce is read before SharedSchedule, and both are read before CreateEnumerable
        /// runs.
        /// </summary>
        public static AssemblyDesigner SplitVector
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.GroupAction],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the SortNotes key with the two-argument form. LoadOutline is set inside the
        /// resolver's own initializer, so DisableAddin is never given a resolver whose LoadOutline
        /// has not yet been assigned.
        /// </summary>
        public static AssemblyDesigner LoadStream
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.SortNotes],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the OfflinePolicy key. This ends the first run of two-argument getters: five in a
        /// row, from SelectToolbar to this one.
        /// </summary>
        public static AssemblyDesigner RemoveDevice
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.OfflinePolicy],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ErrorReport key and goes back to the no-argument CreateEnumerable form. The
        /// order of getters follows neither the alphabet nor the LoadOutline form, so check each
        /// getter's arguments rather than relying on its position.
        /// </summary>
        public static AssemblyDesigner UncheckBookmark
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ErrorReport],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the LinearPointer key with the no-argument form. A read builds the same three
        /// objects as any other getter, and only the table entry differs.
        /// </summary>
        public static AssemblyDesigner RemoveDisk
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.LinearPointer],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the InfoLocation key with the no-argument form. The getter writes nothing, so the
        /// only shared data it touches is the table it reads from.
        /// </summary>
        public static AssemblyDesigner DisconnectProcess
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.InfoLocation],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the FormCalendar key with the no-argument form. Like its neighbours, it returns an
        /// AssemblyDesigner and never a null, because the result of the new expression is returned
        /// directly.
        /// </summary>
        public static AssemblyDesigner UncheckNetwork
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.FormCalendar],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ActionFolder key. This starts a second run of two-argument getters, three long,
        /// made up of this getter, UncheckPciture and PublishCommand.
        /// </summary>
        public static AssemblyDesigner DisableContext
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ActionFolder],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the JobAccount key with the two-argument form. The property name is spelled exactly
        /// as shown, and callers must use that spelling to reach it.
        /// </summary>
        public static AssemblyDesigner UncheckPciture
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.JobAccount],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the SortSchedules key. This is the last of the three-getter two-argument run, and
        /// the next getter returns to the no-argument form.
        /// </summary>
        public static AssemblyDesigner PublishCommand
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.SortSchedules],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the MostFiles key. It opens a run of six no-argument getters, ending at
        /// SplitFunction.
        /// </summary>
        public static AssemblyDesigner CloneControl
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.MostFiles],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the EnableContext key with the no-argument form. As in every getter here, the key
        /// is a member reached through PDFXplorer and is evaluated only when the property is read.
        /// </summary>
        public static AssemblyDesigner IncreaseMethod
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.EnableContext],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ResultsAlert key with the no-argument form. Because of the object-initializer
        /// order, the table lookup completes before any resolver is built.
        /// </summary>
        public static AssemblyDesigner BatchBuildContext
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ResultsAlert],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the PowerWindow key with the no-argument form. Each read yields a new object that
        /// the caller owns outright.
        /// </summary>
        public static AssemblyDesigner DeployPage
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PowerWindow],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the FormFolder key with the no-argument form. Changing the key here changes only
        /// ChangeResource and leaves DisableAddin as it was.
        /// </summary>
        public static AssemblyDesigner QuoteResource
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.FormFolder],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the FormPlugin key. This is the last of the six-getter no-argument run that started
        /// at CloneControl.
        /// </summary>
        public static AssemblyDesigner SplitFunction
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.FormPlugin],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ReplaceList key. This is a lone two-argument getter set between two no-argument
        /// runs.
        /// </summary>
        public static AssemblyDesigner ListNode
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ReplaceList],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the EmailWindow key. The no-argument form resumes here and runs through twelve
        /// getters, ending at ReplaceNode.
        /// </summary>
        public static AssemblyDesigner CleanTextFile
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.EmailWindow],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the MailTool key with the no-argument form. Reading it and CleanTextFile once each
        /// creates six objects in total, three per read.
        /// </summary>
        public static AssemblyDesigner CopyClient
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.MailTool],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the NetLock key with the no-argument form. No value from an earlier read is reused.
        /// </summary>
        public static AssemblyDesigner UncheckQueue
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.NetLock],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the PowerError key with the no-argument form, and is otherwise built the same way
        /// as CloneWindow and CloneControl.
        /// </summary>
        public static AssemblyDesigner CloneMenu
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PowerError],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the LocalEvent key with the no-argument form. An exception thrown by the table or
        /// by CreateEnumerable propagates unchanged, since this getter catches nothing.
        /// </summary>
        public static AssemblyDesigner AttachImage
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.LocalEvent],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the MailFolder key with the no-argument form. It has the same structure as its
        /// neighbours, so the earlier notes on initializer order apply here too.
        /// </summary>
        public static AssemblyDesigner SearchWindow
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.MailFolder],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the NetCenter key with the no-argument form. The result depends on the table's
        /// content at the moment of the read.
        /// </summary>
        public static AssemblyDesigner BuildAssembly
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.NetCenter],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the PowerDomain key with the no-argument form. A fresh resolver is made for this
        /// read alone.
        /// </summary>
        public static AssemblyDesigner UnregisterStub
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PowerDomain],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the BindingVariable key with the no-argument form. Only that key separates this
        /// getter from EditTextFile's neighbours.
        /// </summary>
        public static AssemblyDesigner EditTextFile
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.BindingVariable],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the LinearResponse key with the no-argument form. Three new objects are allocated
        /// each time it is read.
        /// </summary>
        public static AssemblyDesigner ListDeployment
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.LinearResponse],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the KillTask key with the no-argument form. The getter has no parameters, so it has
        /// no input checks of its own.
        /// </summary>
        public static AssemblyDesigner ToggleDockingPane
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.KillTask],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the AppLocal key. This is the last getter of the twelve-getter no-argument run that
        /// began at CleanTextFile.
        /// </summary>
        public static AssemblyDesigner ReplaceNode
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.AppLocal],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the CopyMessage key. It opens a pair of two-argument getters together with
        /// LoadImage.
        /// </summary>
        public static AssemblyDesigner ReplaceEditor
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.CopyMessage],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the CopyMaterial key with the two-argument form. Both WidgetProvider values are
        /// read again on this call and are not taken from any earlier read.
        /// </summary>
        public static AssemblyDesigner LoadImage
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.CopyMaterial],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the JoinServer key and returns to the no-argument form for this getter and
        /// ExtractSelection.
        /// </summary>
        public static AssemblyDesigner DetachBitmap
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.JoinServer],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the ReplaceComponent key with the no-argument form. This is the last getter before
        /// the final run of two-argument ones.
        /// </summary>
        public static AssemblyDesigner ExtractSelection
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.ReplaceComponent],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable()
                    }
                });
            }
        }

        /// <summary>
        /// Uses the FormLocal key. It opens the final run of four two-argument getters, ending at
        /// IncreaseSelection.
        /// </summary>
        public static AssemblyDesigner PrintOptions
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.FormLocal],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the TestEvent key with the two-argument form. The argument order matches the other
        /// two-argument getters: AutomationForce first, then SharedSchedule.
        /// </summary>
        public static AssemblyDesigner EnableAssistant
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.TestEvent],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the DisableAssistant key with the two-argument form. That key is a member named the
        /// same as a key elsewhere would be, but here it selects only this getter's table entry.
        /// </summary>
        public static AssemblyDesigner CopyDialog
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.DisableAssistant],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the PrintTool key. This is the last two-argument getter in the file.
        /// </summary>
        public static AssemblyDesigner IncreaseSelection
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.PrintTool],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce, KnotScheduler.WidgetProvider.SharedSchedule)
                    }
                });
            }
        }

        /// <summary>
        /// Uses the AppFolder key. This is the only getter that passes a single argument,
        /// AutomationForce without SharedSchedule, to CreateEnumerable; every other getter passes
        /// either none or both. Reading all 54 properties once performs 54 table lookups and 54
        /// CreateEnumerable calls, and creates 162 objects.
        /// </summary>
        public static AssemblyDesigner ReplaceToolbox
        {
            get
            {
                return new AssemblyDesigner(new IconSettings()
                {
					ChangeResource = PixelConverter.m_tablesRow.m_waveletInterval[PDFXplorer.AppFolder],
                    DisableAddin = new DockingPaneResolver()
                    {
                        LoadOutline = KnotScheduler.DesignScheme.Enumeration.CreateEnumerable(KnotScheduler.WidgetProvider.AutomationForce)
                    }
                });
            }
        }
    }
}
