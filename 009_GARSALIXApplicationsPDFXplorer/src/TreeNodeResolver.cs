/*
 * Reads a file or stream into a dataset and flattens it into three results: a list of
 * ToolboxContext actions, a list of ComponentEventArgs info items and a description string. The
 * static factories create the instance, record the file name and call the private FindStore, which
 * runs the DeviceSet parsing steps in a fixed order and then walks the root dataset. Collect
 * recurses through nested sequences, joining item names into paths and adding only leaf items to
 * the action list. When a non-empty file name is set, FindStore disposes the stream itself;
 * streams passed without one stay open for the caller.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    [SuppressMessage("FxCop", "CA1506:AvoidExcessiveClassCoupling")]
    internal class TreeNodeResolver
    {
        #region Private Fields

        private string _filename;
        private ServerFactory _list;
        private List<ComponentEventArgs> _infoList;
        private string _description;

        #endregion

        #region Constructors

        /// <summary>
        /// Specialized constructor for use by derived classes.
        /// </summary>
        protected TreeNodeResolver()
        {
            // An empty name makes FindStore leave the stream open, and the lists start empty so
            // their getters never return null; _description stays null until a root dataset is
            // found.
            _filename = "";
            _list = new ServerFactory();
            _infoList = new List<ComponentEventArgs>();
        }

        #endregion

        #region Properties

        internal string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        internal ServerFactory Actions
        {
            get
            { return _list; }
        }

        internal List<ComponentEventArgs> Report
        {
            get
            { return _infoList; }
        }

        internal string Description
        {
            get
            { return _description; }
        }

        #endregion

        #region Factories

        public static TreeNodeResolver ResolveControl(string fileName)
        {
            // System.IO.FileStream is written out because FileStream inside this namespace
            // resolves to the local type, whose ProcessOutline supplies the mode, access and share
            // values.
            var purpose = new System.IO.FileStream(fileName, (System.IO.FileMode)FileStream.ProcessOutline(17549), (System.IO.FileAccess)FileStream.ProcessOutline(17553), (System.IO.FileShare)FileStream.ProcessOutline(17557));
            return AddPage(fileName, purpose);
        }

        internal static TreeNodeResolver AddPage(Stream stream)
        {
            // Passing an empty name means the caller keeps ownership of the stream and must
            // dispose it.
            return AddPage("", stream);
        }

        internal static TreeNodeResolver AddPage(string fileName, Stream stream)
        {
            var dicom = new TreeNodeResolver();
            dicom.Filename = fileName;

            try
            {
                dicom.FindStore(stream);
            }

            catch
            { throw; }

            finally
            {
                if (fileName != null)
                {
                    dicom.DisableVector();
                }
            }

            return dicom;
        }

        internal void DisableVector()
        {
        }

        private void FindStore(Stream stream)
        {
            long pos = stream.Position;
            // The four DeviceSet calls below run in this fixed order before the root dataset is
            // taken from ReplaceGroup.
            var buffer = new DeviceSet(stream);

            // try to infer file coding style
            buffer.InsertPath(pos);

            // build element list
            buffer.CheckMenuItem();

            // order element list
            buffer.OrderAssembly();

            // Decode Pixel Data (if any)
            buffer.ChangeDevice();

            // Without a root MethodStack nothing is collected and Description stays null.
            var ds = buffer.ReplaceGroup[ActivitySite.urlToken] as MethodStack;
            if (ds != null)
            {
                // Load all elements except sequences
                var seqs1 = ds[ActivitySite.reasonCollection] as AspectFactory;
                if (seqs1 != null)
                {
                    Collect(seqs1, "", _list);
                }

                // This will fill the info list with all the info items.
                var seqs2 = ds[ActivitySite.versionInitialized] as AspectFactory;
                if (seqs2 != null)
                {
                    // Only items that are MethodStack instances become info entries; any other
                    // item is skipped without error.
                    for (int n = FileStream.ProcessOutline(17561); n < seqs2.GeneratePlugin; n += FileStream.ProcessOutline(17565))
                    {
                        var ds2 = seqs2[n] as MethodStack;
                        if (ds2 != null)
                        {
                            var ds2Info = ComponentEventArgs.DetachMenu(ds2);
                            _infoList.Add(ds2Info);
                        }
                    }
                }

                // Falls back to an empty string when the root has no matching value.
                _description = ds.ClearProject(DeploymentProvider.FindCondition(2346), "");
            }

            // Compares with the empty string rather than null, so a null Filename also disposes
            // the stream.
            if (_filename != "")
            {
                // Close opened stream
                stream.Dispose();
            }
        }

        internal void Collect(AspectFactory seq, string parentPath, ServerFactory list)
        {
            for (int n = FileStream.ProcessOutline(17569); n < seq.GeneratePlugin; n += FileStream.ProcessOutline(17637))
            {
                // Get specific sequence item
                var sqi = seq[n] as MethodStack;

                // Every item must be a MethodStack; any other type gives null here, and
                // ClearProject then throws NullReferenceException.
                String path = sqi.ClearProject(DeploymentProvider.FindCondition(24541), "");
                if (parentPath != "")
                {
                    // Paths join parent and child with a separator string, so parent A and child B
                    // give A, then the separator, then B; top-level items get an empty parent and
                    // keep their own name.
                    path = parentPath + DeploymentProvider.FindCondition(26788) + path;
                }

                // Load all elements except sequences            
                var seqsi = sqi[ActivitySite.generatorPosition] as AspectFactory;
                // An item whose nested sequence is present and longer than the constant threshold
                // is a group: only its descendants are added, never the item itself.
                var flag = seqsi != null && seqsi.GeneratePlugin > FileStream.ProcessOutline(17573);
                if (flag)
                {
                    Collect(seqsi, path, list);
                }
                else
                {
                    var func = new ToolboxContext();
                    func.DisableVector = path;
                    var multi = sqi[ActivitySite.parentUrl] as AspectFactory;
                    if (multi != null)
                    {
                        // Multi-valued entries become one string per value through ToString;
                        // otherwise the single value is read with an empty default.
                        func.DetachEmulator = new string[multi.GeneratePlugin];
                        for (int m = FileStream.ProcessOutline(17581); m < multi.GeneratePlugin; m += FileStream.ProcessOutline(17585))
                        {
                            func.DetachEmulator[m] = multi[m].ToString();
                        }
                    }
                    else
                    {
                        func.FindStore = sqi.ClearProject(ActivitySite.parentUrl, "");
                    }
                    // Six optional attributes are read, each with its own default from
                    // DetachSolution.
                    func.AttachControl = sqi.AddControl(ActivitySite.captionDisposed, FileStream.DetachSolution(17589));
                    func.DisposeControl = sqi.AddControl(ActivitySite.addressCount, FileStream.DetachSolution(17597));
                    func.ResolveToolbar = sqi.AddControl(ActivitySite.pathDisposed, FileStream.DetachSolution(17605));
                    func.BuildLine = sqi.AddControl(ActivitySite.outputInstance, FileStream.DetachSolution(17613));
                    func.LoadDrive = sqi.AddControl(ActivitySite.childUrl, FileStream.DetachSolution(17621));
                    func.OrderClient = sqi.AddControl(ActivitySite.currentLog, FileStream.DetachSolution(17629));

                    // Add to the list
                    list.Add(func);
                }
            }
        }
        #endregion
    }

}
