/*
 * Loads a parsed resource from a stream into childId, copies its metric tables into the fields
 * inherited from ControlStream, and then answers lookups against those tables. ToggleXmlFile must
 * run first. It parses the stream and, unless the resource holds an embedded ClientScope entry,
 * calls DetachPciture, which fills the fields and ends with BuildAssistant. PublishResource,
 * BatchBuildPciture, FreeBitmap and CheckPlugin read childId after that. A static constructor
 * fills a shared font-name map once, when the type is first used, from the installed fonts and a
 * set of fixed entries.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Threading;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ActivitySettings:ControlStream
    {
        /// <summary>
        /// Parsed resource set by ToggleXmlFile. It is null until then, so members that dereference
        /// it need that call first.
        /// </summary>
        private ReferenceContext childId;
        
        internal ActivitySettings()
        {
            this.logCount = (ConditionScope)QueueHelper.SearchFile(1089215);
        }

        static ActivitySettings()
        {
            // Both thread cultures are saved here and put back in the finally block, so the
            // invariant culture used while building the map never stays on the calling thread,
            // even if reading the installed fonts throws.
            System.Globalization.CultureInfo saveCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Globalization.CultureInfo saveCulture2 = System.Threading.Thread.CurrentThread.CurrentCulture;
            ActivitySettings.activeLock = new Dictionary<string,string>();
            
            try
            {
                // ToLower below follows CurrentCulture, so running it under the invariant culture
                // makes the keys the same whatever the user's locale is.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                System.Drawing.Text.InstalledFontCollection installFont = new InstalledFontCollection();
                System.Drawing.FontFamily[]  inFont = installFont.Families;

                // The start index and the step both come from looked-up values.
                for(int i=QueueHelper.SearchFile(1089219); i<inFont.Length; i+=QueueHelper.SearchFile(1089223))
                {
                    // Each key is the family name with one looked-up substring removed, then
                    // lowercased, and the value keeps the original name. Two families that
                    // normalize to the same key overwrite each other, so the later one in Families
                    // wins.
                    ActivitySettings.activeLock[inFont[i].Name.Replace(LineManager.ExtractControl(1317),"").ToLower()] = inFont[i].Name;
                }

                // The fixed aliases are added after the installed fonts, so they replace any
                // installed family with a matching key. Several aliases share one target name.
                ActivitySettings.activeLock[LineManager.ExtractControl(364867)] = LineManager.ExtractControl(347214);
                ActivitySettings.activeLock[LineManager.ExtractControl(364878)] = LineManager.ExtractControl(1341);
                ActivitySettings.activeLock[LineManager.ExtractControl(364899)] = LineManager.ExtractControl(1341);
                ActivitySettings.activeLock[LineManager.ExtractControl(364914)] = LineManager.ExtractControl(347203);
                ActivitySettings.activeLock[LineManager.ExtractControl(364933)] = LineManager.ExtractControl(364946);
                ActivitySettings.activeLock[LineManager.ExtractControl(364977)] = LineManager.ExtractControl(364946);
                ActivitySettings.activeLock[LineManager.ExtractControl(365002)] = LineManager.ExtractControl(364946);
                ActivitySettings.activeLock[LineManager.ExtractControl(364843)] = LineManager.ExtractControl(365039);
                ActivitySettings.activeLock[LineManager.ExtractControl(364856)] = LineManager.ExtractControl(365039);

                // This entry is written only when the key's presence compares equal to a looked-up
                // value, so it either fills a gap or replaces an installed family, depending on
                // that value.
                if ((ActivitySettings.activeLock.ContainsKey(LineManager.ExtractControl(365058)) ? 1 : 0) == QueueHelper.SearchFile(1089227))
                {
                    ActivitySettings.activeLock[LineManager.ExtractControl(365058)] = LineManager.ExtractControl(365077);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = saveCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = saveCulture2;
            }
        }

        internal ReferenceContext PublishResource
        {
            get { return this.childId; }
        }

        /// <summary>
        /// Null when the parsed resource has no EnableWindow part, otherwise that part's
        /// DisposeImage array.
        /// </summary>
        internal override ConnectionInfo[] BatchBuildPciture
        {
            get	{ return (this.childId.EnableWindow != null ? this.childId.EnableWindow.DisposeImage : null); }

        }

        /// <summary>
        /// Reads a fixed-size buffer's worth through EditorEventArgs.RebuildToolbar and tests the
        /// returned number. A match with any of five looked-up values gives one looked-up verdict;
        /// any other number is true only on an exact match with a sixth value.
        /// </summary>
        internal static bool ListPage(System.IO.Stream keywordsID)
        {
            long a = (EditorEventArgs.RebuildToolbar(keywordsID, new byte[QueueHelper.SearchFile(1088893)]));
            return ((a==QueueHelper.SearchFile(1088897) ||
                    a==QueueHelper.SearchFile(1088901) ||
                    a==QueueHelper.SearchFile(1088905) ||
                    a==QueueHelper.SearchFile(1088909) ||
                    a==QueueHelper.SearchFile(1088913)) ? QueueHelper.SearchFile(1088921) : (a == QueueHelper.SearchFile(1088917) ? 1 : 0)) != 0;
                           
        }

        /// <summary>
        /// Parses the stream into childId, using a freshly built int table. If the looked-up entry
        /// is a ClientScope, its raw LoadQueue bytes are returned and DetachPciture is skipped, so
        /// the inherited metric fields stay unset. Otherwise the fields are filled and null is
        /// returned.
        /// </summary>
        internal byte[] ToggleXmlFile(System.IO.Stream keywordsID, int windowAvailable)
        {
            int[] firstCategory = new int[QueueHelper.SearchFile(1088925)];
            QueueHelper.BuildFile(firstCategory, 1088929);
            TemplateInfo filterInfo = new TemplateInfo(keywordsID, windowAvailable, firstCategory);

            this.childId = filterInfo.ListActivity();
            ClientScope fontTable = this.childId.ReplaceFunction(QueueHelper.SearchFile(1088974)) as ClientScope;
            if (fontTable != null)
                return fontTable.LoadQueue;
            
            DetachPciture();
            return null;
        }

        /// <summary>
        /// Copies metrics from the parsed tables into inherited fields. BuildAssistant is called
        /// last so that it sees every value set here.
        /// </summary>
        private void DetachPciture()
        {
            this.UnregisterMenu = this.childId.UncheckTextFile.OrderImage;
            
            OptionsFactory pBox = this.childId.SearchLine;
            this.propStoreInitialized = new ReferenceInfo(
                (int)pBox.InsertVector, 
                (int)pBox.TestServer, 
                (int)pBox.IncreaseOptions, 
                (int)pBox.SearchStore);
            
            this.dataMap = pBox.CloneBookmark;
            
            ComponentType dRect = this.childId.SelectResource;
            this.activeLog = dRect.CheckProcess;
            this.handlerEnabled = dRect.ProcessDialog;
            // The sum of activeLog, the negated handlerEnabled and ReplaceXmlFile, narrowed to
            // short. For example, 800, -200 and 90 give 1090, and any result above 32767 wraps
            // negative.
            this.OrderStub = (short) (activeLog - handlerEnabled + dRect.ReplaceXmlFile);

            DeploymentSerializer isolationInfo = this.childId.GenerateRegistry;
            // When activeLog is nonzero, the outcome is a looked-up value; when it is zero, it
            // depends on handlerEnabled matching another value. Only when this passes may
            // isolationInfo replace the pair and set address.
            if ((activeLog != 0 ? QueueHelper.SearchFile(1088982) : (handlerEnabled == QueueHelper.SearchFile(1088978) ? 1 : 0)) != 0)
            {
                if (isolationInfo != null)
                {
                    // With PrintXmlFile nonzero, the branch rests on a looked-up value. With it
                    // zero, the branch rests on RemoveView, which is compared unsigned, so a
                    // negative value counts as very large.
                    if ((isolationInfo.PrintXmlFile != 0 ? QueueHelper.SearchFile(1088990) : ((uint)isolationInfo.RemoveView > (uint)QueueHelper.SearchFile(1088986) ? 1 : 0)) != 0)
                    {
                        activeLog = isolationInfo.PrintXmlFile;
                        handlerEnabled = isolationInfo.RemoveView;
                        this.address = (short) (activeLog - handlerEnabled + isolationInfo.SelectMemory);
                    }
                    else
                    {
                        activeLog = (short) isolationInfo.ListStream;
                        handlerEnabled = (short) (-isolationInfo.EditActivity);
                        // Because EditActivity was negated, address is ListStream plus
                        // EditActivity; for example, 700 and 150 give 850.
                        this.address = (short) (activeLog - handlerEnabled);
                    }
                }
            }

            this.captionCache = (short) dRect.ResolveTemplate;
            // nodeHeader copies address even when the branch above left address unchanged, so it
            // then keeps whatever value address already held.
            this.nodeHeader = this.address;
            DeploymentOptions xlColl = this.childId.DisconnectBitmap;
            if (xlColl != null)
            {
                // Integer division truncates the share of ClearEditor before it is subtracted from
                // OpenView.
                this.lineCache = (short) (xlColl.OpenView - xlColl.ClearEditor/QueueHelper.SearchFile(1088994));
                this.nextCancel = xlColl.ClearEditor;
            }
            BuildAssistant();
        }

        /// <summary>
        /// Before the call, keywordsID may be swapped for a looked-up value. When padding bits are
        /// not required and keywordsID is 0, that depends on CloseVector.SaveComponent; otherwise
        /// it depends on a looked-up value. The drawing itself happens in ToolbarService, built
        /// over this instance.
        /// </summary>
        protected override GroupManager ProcessActivity(int keywordsID, double windowAvailable, PathBuilder firstCategory)
        {
            ToolbarService a = new ToolbarService(this);
            bool padbitsRequired = (CloseVector.JoinStub & QueueHelper.SearchFile(1088998)) == QueueHelper.SearchFile(1089002);
            if ((!((!padbitsRequired) && keywordsID == 0) ? QueueHelper.SearchFile(1089010) : ((CloseVector.SaveComponent ? 1 : 0) == QueueHelper.SearchFile(1089006) ? 1 : 0)) != 0)
            {
                keywordsID = QueueHelper.SearchFile(1089014);
            }
            GroupManager r1 = a.SearchFile(keywordsID, CloseVector.SaveComponent, windowAvailable, firstCategory);

            return r1;
        }

        /// <summary>
        /// Returns a looked-up default unless the table exists and keywordsID passes the lower
        /// bound. Only then is the index checked against ClearAspect.Length before the entry is
        /// read.
        /// </summary>
        internal override int FreeBitmap(int keywordsID)
        {
            int r1 = QueueHelper.SearchFile(1089018);

            BookmarkTable gTls = this.childId.AllocateNode;
            if ((!(gTls != null && keywordsID >= QueueHelper.SearchFile(1089022)) ? QueueHelper.SearchFile(1089026) : (keywordsID < gTls.ClearAspect.Length ? 1 : 0)) != 0)
            {
                r1 = gTls.ClearAspect[keywordsID];
            }
    
            return r1;
        }

        /// <summary>
        /// Searches DisconnectBitmap.ReduceOptions for the name first. A result equal to a
        /// looked-up sentinel falls back to BitmapQueue's code for the name, mapped through
        /// TestConfig. When DisconnectBitmap is null, the default stays.
        /// </summary>
        internal override int CheckPlugin(string keywordsID)
        {
            int CheckCheckPluginFromPlugin=QueueHelper.SearchFile(1089030);
            if (this.childId.DisconnectBitmap != null)
            {
                CheckCheckPluginFromPlugin = System.Array.IndexOf(this.childId.DisconnectBitmap.ReduceOptions, keywordsID);
                if (CheckCheckPluginFromPlugin == QueueHelper.SearchFile(1089034))
                {
                    CheckCheckPluginFromPlugin = QueueHelper.SearchFile(1089038);
                    int _t = BitmapQueue.SearchFile(keywordsID);
                    // The comparison is unsigned, so a negative code passes as large.
                    if ((uint)_t > (uint)QueueHelper.SearchFile(1089042))
                    {
                        // The ushort cast keeps the low 16 bits, so a TestConfig result of 70000
                        // comes back as 4464.
                        CheckCheckPluginFromPlugin = (ushort)TestConfig(_t);
                    }
                }
            }

            return CheckCheckPluginFromPlugin;

        }
        /// <summary>
        /// Shared by all instances. It maps normalized, lowercased font names to display names and
        /// is filled by the static constructor, where a later write to the same key replaces the
        /// earlier one.
        /// </summary>
        private static Dictionary<string,string> activeLock;
	}
}
