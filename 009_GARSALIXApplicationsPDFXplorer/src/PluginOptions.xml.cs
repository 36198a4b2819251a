/*
 * Records a chain of BookmarkContext entries, one per override call. Each entry is tagged with a
 * FunctionInvoker kind and filled with values copied from the TreeNodeManager and the call's other
 * arguments. The constructor makes a head entry that both valuesCount and queryHeader point to.
 * Every method then links its new entry after queryHeader through propStoreAvailable and moves
 * queryHeader onto it, so the chain keeps call order. Some methods also map a rectangle through
 * RegisterReference, pack arguments into an object array, build flags in outputHandle, or change
 * the TreeNodeManager they are given.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.IOHelpers;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class PluginOptions : StoreStream
    {
        internal PluginOptions()
        {
            // The head entry carries its own kind and no data. valuesCount keeps pointing to it
            // while queryHeader advances, so after any number of calls the chain can be walked
            // from valuesCount.
            valuesCount = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78125));
            queryHeader = valuesCount;
        }

        /// <summary>
        /// Records the ConnectView, ReducePath, ChangeDevice and RemoveTreeNode group of values,
        /// which OrderClient, FormatConfig and EnableCommand also copy. A new TextFileLayout is
        /// built from RegisterReference for each entry.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void LoadDrive(TreeNodeManager wrapperSet)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77861));
            e.idInstance = wrapperSet.ResolveGroup;

            e.currentCategory = new TextFileLayout(wrapperSet.RegisterReference);

            e.containerHandle = wrapperSet.ConnectView;
            e.outputInitialized = wrapperSet.ReducePath;
            e.rootName = wrapperSet.ChangeDevice;
            e.managerID = wrapperSet.RemoveTreeNode;
            e.syncObjectEnabled = wrapperSet.ShowMethod;
            e.activeCancel = wrapperSet.CloneQueue;
            // Linking must come before moving the tail. Reversing these two lines would point the
            // new entry at itself and leave it out of the chain.
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        /// <summary>
        /// Copies the same values as LoadDrive. Only the kind passed to the BookmarkContext
        /// constructor differs, so the two entries are told apart by kind alone.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void OrderClient(TreeNodeManager wrapperSet)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77865));
            e.idInstance = wrapperSet.ResolveGroup;
            e.currentCategory = new TextFileLayout(wrapperSet.RegisterReference);
            e.containerHandle = wrapperSet.ConnectView;
            e.outputInitialized = wrapperSet.ReducePath;
            e.rootName = wrapperSet.ChangeDevice;
            e.managerID = wrapperSet.RemoveTreeNode;
            e.syncObjectEnabled = wrapperSet.ShowMethod;
            e.activeCancel = wrapperSet.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        /// <summary>
        /// Keeps only the layout and ShowMethod, and every other entry field stays at its
        /// constructor value.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void UpdateAction(TreeNodeManager wrapperSet)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77869));
            e.currentCategory = new TextFileLayout(wrapperSet.RegisterReference);
            e.syncObjectEnabled = wrapperSet.ShowMethod;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        /// <summary>
        /// Records a rectangle that is widened by a margin and mapped through RegisterReference,
        /// plus a ServerInfo built from colorInitialized. childCaption only controls whether
        /// outputHandle is set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void FormatConfig(DialogInvoker wrapperSet, TreeNodeManager colorInitialized, bool childCaption)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77873));
            // DisableVector writes the four coordinates straight into the entry fields. They serve
            // as working values until the min/max step below normalizes them.
            wrapperSet.DisableVector(ref e.captionToken, ref e.messageMap, ref e.valuesCount, ref e.queryHeader);

            // The margin is CloseCondition divided by FileStream.AllocateMenu(77877). The first
            // pair shrinks and the second grows, so with margin m and the first pair as the lower
            // corner, a span from 0 to 10 becomes -m to 10+m on each axis.
            double idInstance = colorInitialized.CloseCondition / FileStream.AllocateMenu(77877);
            e.captionToken -= idInstance;
            e.messageMap -= idInstance;
            e.valuesCount += idInstance;
            e.queryHeader += idInstance;

            double currentCategory, containerHandle;
            // Each corner is mapped separately. The min/max step then puts the smaller mapped
            // coordinate first, so if the mapping turns y values 0 and 20 into 100 and 80, the
            // entry stores 80 and then 100.
            colorInitialized.RegisterReference.NavigateOptions(e.captionToken, e.messageMap, out currentCategory, out containerHandle);

            double outputInitialized, rootName;
            colorInitialized.RegisterReference.NavigateOptions(e.valuesCount, e.queryHeader, out outputInitialized, out rootName);

            e.captionToken = Math.Min(currentCategory, outputInitialized);
            e.messageMap = Math.Min(containerHandle, rootName);
            e.valuesCount = Math.Max(currentCategory, outputInitialized);
            e.queryHeader = Math.Max(containerHandle, rootName);

            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);

            if (childCaption)
            {
                // When childCaption is false, outputHandle keeps whatever the BookmarkContext
                // constructor left in it.
                e.outputHandle = (uint)FileStream.ProcessOutline(77885);
            }

            e.containerHandle = colorInitialized.ConnectView;
            e.outputInitialized = colorInitialized.ReducePath;
            e.rootName = colorInitialized.ChangeDevice;
            e.managerID = colorInitialized.RemoveTreeNode;

            // The ServerInfo mixes values copied from colorInitialized with fixed values from
            // FileStream. Each boolean field is true only when its returned integer is non-zero.
            e.propStoreCount = new ServerInfo();
            e.propStoreCount.colorInitialized = colorInitialized.InsertPath;
            e.propStoreCount.childCaption = colorInitialized.HideSelection;
            e.propStoreCount.idInstance = colorInitialized.CloseCondition;
            e.propStoreCount.currentCategory = colorInitialized.CopyComponent;
            e.propStoreCount.rootName = FileStream.ProcessOutline(77889);
            e.propStoreCount.managerID = FileStream.ProcessOutline(77893);
            e.propStoreCount.propStoreCount = FileStream.ProcessOutline(77897) != 0;
            e.propStoreCount.syncObjectEnabled = colorInitialized.Reduce;
            e.propStoreCount.activeCancel = colorInitialized.ListClient;
            e.propStoreCount.outputHandle = FileStream.ProcessOutline(77901) != 0;
            e.propStoreCount.captionToken = FileStream.ProcessOutline(77905);
            e.propStoreCount.messageMap = FileStream.AllocateMenu(77909);
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void GenerateDialog(DialogInvoker wrapperSet, TreeNodeManager colorInitialized, ProjectEditor childCaption, bool idInstance)
        {
            // Maps the rectangle like FormatConfig but without widening it. It copies the
            // OrderAssembly, UpdateTextFile, SelectToolbar and EditProcess group instead of the
            // ConnectView group.
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77917));
            wrapperSet.DisableVector(ref e.captionToken, ref e.messageMap, ref e.valuesCount, ref e.queryHeader);

            double currentCategory, containerHandle;
            colorInitialized.RegisterReference.NavigateOptions(e.captionToken, e.messageMap, out currentCategory, out containerHandle);

            double outputInitialized, rootName;
            colorInitialized.RegisterReference.NavigateOptions(e.valuesCount, e.queryHeader, out outputInitialized, out rootName);

            e.captionToken = Math.Min(currentCategory, outputInitialized);
            e.messageMap = Math.Min(containerHandle, rootName);
            e.valuesCount = Math.Max(currentCategory, outputInitialized);
            e.queryHeader = Math.Max(containerHandle, rootName);

            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.containerHandle = colorInitialized.OrderAssembly;
            e.outputInitialized = colorInitialized.UpdateTextFile;
            e.rootName = colorInitialized.SelectToolbar;
            e.managerID = colorInitialized.EditProcess;
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;


            // outputHandle is built by addition from a base value. Each condition below adds its
            // own amount, so with both true the result is the base plus both increments.
            e.outputHandle = (uint)FileStream.ProcessOutline(77921);

            if (idInstance)
                e.outputHandle += (uint)FileStream.ProcessOutline(77925);

            // The ProjectEditor is compared through its integer value, so only that one exact
            // value adds the increment.
            if ((int)childCaption == FileStream.ProcessOutline(77929))
                e.outputHandle += (uint)FileStream.ProcessOutline(77933);


            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void SaveClient(DialogInvoker wrapperSet, TreeNodeManager colorInitialized, ProjectEditor childCaption, bool idInstance)
        {
            // JoinVector on the caller's TreeNodeManager is advanced before anything is recorded.
            // Every SaveClient call therefore changes that state, even though the entry does not
            // store JoinVector.
            colorInitialized.JoinVector = colorInitialized.JoinVector + FileStream.ProcessOutline(77937);

            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77941));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.containerHandle = colorInitialized.OrderAssembly;
            e.outputInitialized = colorInitialized.UpdateTextFile;
            e.rootName = colorInitialized.SelectToolbar;
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;

            e.outputHandle = (uint)FileStream.ProcessOutline(77945);

            if ((int)childCaption == FileStream.ProcessOutline(77949))
                e.outputHandle += (uint) FileStream.ProcessOutline(77953);

            if (idInstance)
            {
                e.outputHandle += (uint) FileStream.ProcessOutline(77957);
                // Only the InsertFile bits kept by the mask survive. They are shifted left by the
                // returned count and added, not OR-ed, to outputHandle, so overlap with bits
                // already set would carry into higher bits.
                uint startColor = (uint) (colorInitialized.InsertFile & FileStream.ProcessOutline(77961));
                e.outputHandle += startColor << FileStream.ProcessOutline(77965);
            }

            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void EnableCommand(DialogInvoker wrapperSet, TreeNodeManager colorInitialized)
        {
            // Also advances JoinVector first. The entry then copies the ConnectView group without
            // RemoveTreeNode and the same ServerInfo fields as FormatConfig, but no rectangle.
            colorInitialized.JoinVector = colorInitialized.JoinVector + FileStream.ProcessOutline(77969);
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(77973));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.containerHandle = colorInitialized.ConnectView;
            e.outputInitialized = colorInitialized.ReducePath;
            e.rootName = colorInitialized.ChangeDevice;

            e.propStoreCount = new ServerInfo();
            e.propStoreCount.colorInitialized = colorInitialized.InsertPath;
            e.propStoreCount.childCaption = colorInitialized.HideSelection;
            e.propStoreCount.idInstance = colorInitialized.CloseCondition;
            e.propStoreCount.currentCategory = colorInitialized.CopyComponent;
            e.propStoreCount.rootName = FileStream.ProcessOutline(77977);
            e.propStoreCount.managerID = FileStream.ProcessOutline(77981);
            e.propStoreCount.propStoreCount = FileStream.ProcessOutline(77985) != 0;
            e.propStoreCount.syncObjectEnabled = colorInitialized.Reduce;
            e.propStoreCount.activeCancel = colorInitialized.ListClient;
            e.propStoreCount.outputHandle = FileStream.ProcessOutline(77989) != 0;
            e.propStoreCount.captionToken = FileStream.ProcessOutline(77993);
            e.propStoreCount.messageMap = FileStream.AllocateMenu(77997);
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void NavigateOptions(ViewOptions wrapperSet, TreeNodeManager colorInitialized, bool childCaption, bool idInstance)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78005));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            // idInstance selects the source of rootName: false reads SelectToolbar, and true reads
            // ChangeDevice.
            e.rootName = idInstance == false ? colorInitialized.SelectToolbar : colorInitialized.ChangeDevice;
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;

            // The flag is added to the constructor's outputHandle value, not to a base set here.
            if (childCaption)
                e.outputHandle += (uint) FileStream.ProcessOutline(78009);

            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void EditDockingPane(ConfigManager wrapperSet, TreeNodeManager colorInitialized)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78013));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.rootName = colorInitialized.SelectToolbar;
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;
            // OR-ing keeps any bits the constructor already set in outputHandle while adding the
            // fixed flag.
            e.outputHandle = e.outputHandle | (uint) FileStream.ProcessOutline(78017);

            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void ClearPage(ConfigManager wrapperSet, TreeNodeManager colorInitialized)
        {
            // Copies the same value group as GenerateDialog, without any rectangle.
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78021));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.containerHandle = colorInitialized.OrderAssembly;
            e.outputInitialized = colorInitialized.UpdateTextFile;
            e.rootName = colorInitialized.SelectToolbar;
            e.managerID = colorInitialized.EditProcess;
            e.syncObjectEnabled = colorInitialized.ShowMethod;
            e.activeCancel = colorInitialized.CloneQueue;

            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void SortToolbar(RegistryQueue wrapperSet, TreeNodeManager colorInitialized)
        {
            // Stores only the argument, a layout from RegisterReference, and CloneQueue.
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78025));
            e.idInstance = wrapperSet;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            e.activeCancel = colorInitialized.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void CheckMenuItem(RegistryQueue wrapperSet)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78029));
            e.idInstance = wrapperSet;
            // No TreeNodeManager is given, so the entry gets a TextFileLayout from the
            // parameterless constructor.
            e.currentCategory = new TextFileLayout();
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void QuoteServer(DialogInvoker wrapperSet, TreeNodeManager colorInitialized, TextFileLayout childCaption, bool idInstance)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78033));
            // The arguments go into an object array whose size and slot indexes come from
            // FileStream.ProcessOutline, so a reader must use the same indexes. idInstance picks
            // EditProcess or RemoveTreeNode for the second slot.
            object[] parameters = new object[FileStream.ProcessOutline(78037)];
            parameters[FileStream.ProcessOutline(78041)] = wrapperSet;
            parameters[FileStream.ProcessOutline(78045)] = idInstance == false ? colorInitialized.EditProcess : colorInitialized.RemoveTreeNode;
            e.idInstance = parameters;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            // The same idInstance flag selects outputHandle and rootName, which keeps the choices
            // consistent within one entry.
            e.outputHandle = idInstance == false ? (uint) FileStream.ProcessOutline(78049) : (uint) FileStream.ProcessOutline(78053);
            e.propStoreCount = new ServerInfo();
            e.propStoreCount.idInstance = colorInitialized.CloseCondition;
            e.propStoreCount.currentCategory = colorInitialized.CopyComponent;
            e.rootName = idInstance == false ? colorInitialized.SelectToolbar : colorInitialized.ChangeDevice;
            e.activeCancel = colorInitialized.CloneQueue;

            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void ListDatabase(double[] wrapperSet, TreeNodeManager colorInitialized)
        {
            // Without a CloneQueue nothing is recorded and the chain is left unchanged.
            if (colorInitialized.CloneQueue == null)
                return;

            BookmarkContext e = new BookmarkContext((FunctionInvoker) FileStream.ProcessOutline(78057));
            object[] parameters = new object[FileStream.ProcessOutline(78061)];
            parameters[FileStream.ProcessOutline(78065)] = colorInitialized.CloneQueue;
            parameters[FileStream.ProcessOutline(78069)] = wrapperSet;
            e.idInstance = parameters;
            e.activeCancel = colorInitialized.CloneQueue;
            e.currentCategory = new TextFileLayout(colorInitialized.RegisterReference);
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void AttachWindow(TreeNodeManager wrapperSet)
        {
            // Same guard as ListDatabase. The entry's idInstance and activeCancel both hold the
            // CloneQueue object.
            if (wrapperSet.CloneQueue == null)
                return;

            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78073));
            e.idInstance = wrapperSet.CloneQueue;
            e.activeCancel = wrapperSet.CloneQueue;
            e.currentCategory = new TextFileLayout(wrapperSet.RegisterReference);
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void ReplaceWindow(TreeNodeManager wrapperSet)
        {
            // There is no null check here, unlike AttachWindow. An entry is recorded even when
            // CloneQueue is null, and then idInstance and activeCancel are both null.
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78077));
            e.idInstance = wrapperSet.CloneQueue;
            e.activeCancel = wrapperSet.CloneQueue;
            e.currentCategory = new TextFileLayout(wrapperSet.RegisterReference);
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }

        /// <summary>
        /// Packs the ServerEventArgs and both arrays into one object array and records the current
        /// SelectToolbar, ShowMethod and CloneQueue. It then resets those values on childCaption.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void InsertGroup(double[] wrapperSet, double[] colorInitialized, TreeNodeManager childCaption, ServerEventArgs idInstance)
        {
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78081));
            object[] parameters = new object[FileStream.ProcessOutline(78085)];
            parameters[FileStream.ProcessOutline(78089)] = idInstance;
            parameters[FileStream.ProcessOutline(78093)] = colorInitialized;
            parameters[FileStream.ProcessOutline(78097)] = wrapperSet;
            e.idInstance = parameters;
            e.currentCategory = new TextFileLayout(childCaption.RegisterReference);
            e.rootName = childCaption.SelectToolbar;
            e.syncObjectEnabled = childCaption.ShowMethod;
            e.activeCancel = childCaption.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
            // The reset must follow the recording; done first, the entry would capture the reset
            // values instead of the state at call time. Afterwards CloneQueue is null, so
            // ListDatabase and AttachWindow record nothing for this TreeNodeManager until it is
            // set again.
            childCaption.SelectToolbar = FileStream.AllocateMenu(78101);
            childCaption.ChangeDevice = FileStream.AllocateMenu(78109);
            childCaption.ShowMethod = (PDFBlendMode)FileStream.ProcessOutline(78117);
            childCaption.CloneQueue = null;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void IncreaseStub(TreeNodeManager wrapperSet, ServerEventArgs colorInitialized)
        {
            // Stores the ServerEventArgs itself and a default TextFileLayout rather than one built
            // from RegisterReference.
            BookmarkContext e = new BookmarkContext((FunctionInvoker)FileStream.ProcessOutline(78121));
            e.idInstance = colorInitialized;
            e.currentCategory = new TextFileLayout();
            e.rootName = wrapperSet.SelectToolbar;
            e.syncObjectEnabled = wrapperSet.ShowMethod;
            e.activeCancel = wrapperSet.CloneQueue;
            queryHeader.propStoreAvailable = e;
            queryHeader = e;
        }
    }

}
