/*
 * Wraps a key/value store as a profile that has a '>'-separated path, typed properties over the
 * store's entries and a collection of child items. Disk caches four outline scopes that mirror a
 * groups sub-store, and it packs three boolean options into one integer flags entry. Replacing the
 * store rebuilds the path by walking parent links. MethodTable holds the children and rejects
 * items whose type does not match the owner's kind. It also keeps the store's generatorPosition
 * list and each child's parent link in step with inserts and removals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;


using System.Security;
using System.Security.Cryptography.X509Certificates;


namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Most properties read or write named entries of the store in wrapperSet rather than fields of
    /// their own, so they reflect whatever that store currently holds.
    /// </summary>
    public class Disk
    {

        /// <summary>
        /// Backing store for every entry-based property. The constructor parameter with the same
        /// name is the path string, not this field.
        /// </summary>
        private MethodStack wrapperSet;
        /// <summary>
        /// Derived from the store by BitmapManager.GenerateLine. It is recomputed only when the
        /// path or InsertGroup is assigned.
        /// </summary>
        private MethodStack colorInitialized;
        protected bool childCaption;
        private PcitureDesigner idInstance;
        private MethodTable currentCategory;
        /// <summary>
        /// Kind of the profile. GeneratePlugin and MethodTable both map it to one ConditionSite
        /// subtype.
        /// </summary>
        private ConfigSet containerHandle;
        /// <summary>
        /// Current path, with segments separated by '&gt;'.
        /// </summary>
        protected string outputInitialized;
        protected object rootName;
        protected object managerID;

        /// <summary>
        /// Cached wrappers of groups sub-store entries. InsertFile fills them from the store, and
        /// the property setters write them back.
        /// </summary>
        private OutlineScope propStoreCount;
        private OutlineScope syncObjectEnabled;
        private OutlineScope activeCancel;
        private OutlineScope outputHandle;


        /// <summary>
        /// Stores the path without validation and starts with kind ConfigSet.wrapperSet and a new
        /// StoreInfo. The ReplaceWindow setter is not used here, so no scopes are loaded.
        /// </summary>
        internal Disk( string wrapperSet )
        {
            outputInitialized = wrapperSet;
            currentCategory = new MethodTable( this );
            containerHandle = ConfigSet.wrapperSet;

            this.wrapperSet = new StoreInfo();
        }


        internal MethodStack ReplaceWindow
        {
            get { return wrapperSet; }
            set
            {

                wrapperSet = value;

                string activeLanguage = "";

                MethodStack uriPosition = wrapperSet;
                bool isFirstLevel = true;

                // Builds the path by prepending names up the pathEnabled chain. For example, names
                // C, B, A, where A has a null parent, give "A>B>C". A parent equal to the current
                // store ends the walk. An empty name ends it above the first level, and an empty
                // first-level name is simply left out.
                do
                {
                    string countEnabled = uriPosition.ClearProject( ActivitySite.namesList, "" );

                    if ( countEnabled == "" && ! isFirstLevel )
                        break;

                    if ( activeLanguage != "" )
                        activeLanguage = countEnabled + '>' + activeLanguage;
                    else
                        activeLanguage = countEnabled;

                    MethodStack id = uriPosition[ ActivitySite.pathEnabled ] as MethodStack;
                    isFirstLevel = false;
                    if ( id == null || id == uriPosition )
                        break;

                    uriPosition = id;
                }
                while ( true );

                // InsertFile then reloads the outline scopes from the new store.
                outputInitialized = activeLanguage;
                InsertFile();


            }
        }

        /// <summary>
        /// Plain accessor. Setting it does not recompute anything from the store.
        /// </summary>
        internal MethodStack InsertGroup
        {
            get { return colorInitialized; }
            set
            {

                colorInitialized = value;

            }
        }



        /// <summary>
        /// Lists stores from the outermost ancestor down to this store. The walk stops at a null
        /// parent, or before an ancestor holding an AspectFactory under reasonCollection. For
        /// example, S with parent P, whose parent G holds one, gives [P, S].
        /// </summary>
        internal List<MethodStack> IncreaseStub
        {
            get
            {
                List<MethodStack> result = new List<MethodStack>();

                result.Add( wrapperSet );
                MethodStack uriPosition = wrapperSet;

                while ( true )
                {

                    MethodStack id = uriPosition[ ActivitySite.pathEnabled ] as MethodStack;
                    if ( id == null )
                        break;

                    uriPosition = id;
                    AspectFactory versionAvailable = uriPosition[ ActivitySite.reasonCollection ] as AspectFactory;
                    if ( versionAvailable != null )
                        break;

                    result.Insert( 0, uriPosition );
                }

                return result;
            }

        }


        /// <summary>
        /// Option flags packed into one integer. They are read from reasonEnabled with default 0
        /// and written as a SelectionService under captionDisposed. The bool properties below do
        /// read-modify-write on this value.
        /// </summary>
        internal int RegisterSymbol
        {
            get { return ( int )wrapperSet.PublishAddin( ActivitySite.reasonEnabled, 0 ); }
            set
            {

                wrapperSet[ ActivitySite.captionDisposed ] = new SelectionService( value );

            }
        }

        internal bool DisconnectBitmap
        {
            get { return childCaption; }
            set { childCaption = value; }
        }


        public MethodStack RebuildMethod { get { return wrapperSet; } }

        /// <summary>
        /// Owning designer, which PrintNode notifies on assignment.
        /// </summary>
        public PcitureDesigner ToggleCommand
        {
            get
            {
                return idInstance;
            }
            internal set { idInstance = value; }
        }


        public MethodTable UnregisterForm { get { return currentCategory; } }

        /// <summary>
        /// MethodTable checks this kind on every insert, so it must be set before children are
        /// created.
        /// </summary>
        public ConfigSet DisableDisk
        {
            get
            {
                return containerHandle;
            }
            internal set { containerHandle = value; }
        }

        public string PrintNode
        {
            get
            {
                return outputInitialized;
            }

            // Validates first, so an invalid path throws before anything changes. The owner is
            // notified through BuildLine and ResolveToolbar while PrintNode still returns the old
            // path, because outputInitialized is assigned last.
            set
            {

                EditProcess( value );
                if ( ToggleCommand != null )
                {
                    // The GenerateLine calls run only when DetachEmulator has an entry for the new
                    // path.
                    if ( ToggleCommand.DetachEmulator[ value ] != null )
                    {
                        ToggleCommand.DetachEmulator.GenerateLine( this );
                        for ( int i = 0; i < ToggleCommand.FindStore.ResolveGroup.Count; i += 1 )
                        {
                            ToggleCommand.FindStore.ResolveGroup[ i ].ChangeProcess.GenerateLine( this );
                        }
                    }
                    ToggleCommand.BuildLine( this );
                }

                // The name entry and InsertGroup are refreshed before ResolveToolbar is called.
                ReplaceWindow[ ActivitySite.idEnabled ] = new QueueDictionary( value );

                colorInitialized = BitmapManager.GenerateLine( wrapperSet );

                if ( ToggleCommand != null )
                    ToggleCommand.ResolveToolbar( this, value );

                outputInitialized = value;

            }
        }

        /// <summary>
        /// Routed through the virtual FormatConfig and GenerateDialog, so derived types can change
        /// how the value is stored.
        /// </summary>
        public object OpenPartition
        {
            get { return FormatConfig(); }
            set { GenerateDialog( value ); }
        }
        public object SortOutline
        {
            get { return ClearPage(); }
            set { SaveClient( value ); }
        }
        public virtual string EditDockingPane
        {
            get { return wrapperSet.ClearProject( ActivitySite.linecatModified, null ); }
            set
            {

                // Writes nothing when the value equals the current one, since string != compares
                // content. A null value stores a null entry instead of a QueueDictionary.
                if ( value != EditDockingPane )
                    if ( value != null )
                        wrapperSet[ ActivitySite.line ] = new QueueDictionary( value );
                    else
                        wrapperSet[ ActivitySite.line ] = null;


            }
        }
        public string BatchBuild
        {
            get { return wrapperSet.ClearProject( ActivitySite.indexPosition, null ); }
            set
            {

                // Uses the same write-only-on-change pattern as EditDockingPane.
                if ( value != BatchBuild )
                    if ( value != null )
                        wrapperSet[ ActivitySite.lastNames ] = new QueueDictionary( value );
                    else
                        wrapperSet[ ActivitySite.lastNames ] = null;

            }
        }
        public bool DisposeOptions
        {
            get
            {
                // Bit 0x01 of RegisterSymbol.
                int val = RegisterSymbol;
                return ( val & 0x01 ) == 0x01;
            }
            set { int val = RegisterSymbol; if ( value ) val |= 0x01; else val &= ~0x01; RegisterSymbol = val; }
        }
        public bool RemoveReference
        {
            get { int val = RegisterSymbol; return ( val & 0x02 ) == 0x02; }
            set { int val = RegisterSymbol; if ( value ) val |= 0x02; else val &= ~0x02; RegisterSymbol = val; }
        }
        public bool UnregisterLine
        {
            // Inverted: true while bit 0x04 is clear, so setting it to true clears the bit. For
            // example, flags 0x05 read as false.
            get { int val = RegisterSymbol; return ( val & 0x04 ) != 0x04; }
            set { int val = RegisterSymbol; if ( value ) val &= ~0x04; else val |= 0x04; RegisterSymbol = val; }
        }

        public OutlineScope ReplaceGroup
        {
            get
            {
                return propStoreCount;
            }
            set
            {


                // Each scope setter caches the value and mirrors it into the groups sub-store with
                // DisableQueue. A null value removes that entry.
                propStoreCount = value;
                DisableQueue( ActivitySite.datesDictionary, propStoreCount );

            }
        }
        public OutlineScope ReducePath
        {
            get
            {
                return syncObjectEnabled;
            }
            set
            {

                syncObjectEnabled = value;
                DisableQueue( ActivitySite.idsList, syncObjectEnabled );

            }
        }
        public OutlineScope UpdateTextFile
        {
            get
            {
                return activeCancel;
            }
            set
            {

                activeCancel = value;
                DisableQueue( ActivitySite.outputCatalog, activeCancel );

            }
        }
        public OutlineScope ResolveGroup
        {
            get
            {
                return outputHandle;
            }
            set
            {

                outputHandle = value;
                DisableQueue( ActivitySite.parentPosition, outputHandle );

            }
        }



        protected virtual object FormatConfig()
        {

            // Value of outputCatalog, or "" when absent.
            return wrapperSet.ClearProject( ActivitySite.outputCatalog, "" );
        }

        protected virtual void GenerateDialog( object newValue )
        {
            // Both operands are typed object, so != compares references and an equal but distinct
            // string is still written. Null is stored as an empty string.
            if ( newValue != OpenPartition )
            {
                string str = newValue != null ? newValue.ToString() : "";
                wrapperSet[ ActivitySite.parentUrl ] = new QueueDictionary( str );
            }
        }


        protected virtual object ClearPage()
        {
            return wrapperSet.ClearProject( ActivitySite.parentPosition, "" );
        }


        protected virtual void SaveClient( object newValue )
        {

            if ( newValue != OpenPartition )
            {

                // Null is stored as an empty string under keywordsLength.
                string str = newValue != null ? newValue.ToString() : "";
                wrapperSet[ ActivitySite.keywordsLength ] = new QueueDictionary( str );
            }
        }


        /// <summary>
        /// Empty hook that derived types may override.
        /// </summary>
        protected internal virtual void SortToolbar()
        {
        }



        /// <summary>
        /// Acts only when versionPosition equals namesDictionary. It rebuilds the first child's
        /// store with DisconnectBookmark. When that child sits at a non-zero position in its
        /// drive's RegisterReference list, the new store also replaces that position of the drive's
        /// versionInitialized list. At least one child is required.
        /// </summary>
        internal void RemoveTreeNode()
        {
            string control = wrapperSet.ClearProject( ActivitySite.versionPosition, "" );
            if ( control == ActivitySite.namesDictionary )
            {
                // Stays 0 when the first child has no drive or the drive has no list.
                int index = 0;
                if ( currentCategory[ 0 ].UnregisterDrive != null && currentCategory[ 0 ].UnregisterDrive.RegisterReference != null )
                    index = currentCategory[ 0 ].UnregisterDrive.RegisterReference.IndexOf( currentCategory[ 0 ] );
                MethodStack cancelHandle = BitmapManager.DisconnectBookmark( wrapperSet );
                if ( cancelHandle != null )
                {
                    currentCategory[ 0 ].CloseAddin = cancelHandle;
                    if ( index != 0 )
                    {
                        AspectFactory index2id = currentCategory[ 0 ].UnregisterDrive.SortOutline[ ActivitySite.versionInitialized ] as AspectFactory;
                        index2id[ index ] = cancelHandle;
                    }
                }
            }


        }


        /// <summary>
        /// Only validates and stores nothing. Null or empty input throws ArgumentNullException, and
        /// any blank segment throws ArgumentException. For example, "A&gt;B" passes, while
        /// "A&gt;&gt;B", "A&gt; &gt;B" and "A&gt;" throw.
        /// </summary>
        internal void EditProcess( string value)
        {
            if ( String.IsNullOrEmpty( value ) )
                 throw new ArgumentNullException( ActivitySite.indexersModified, ActivitySite.searchCatalog );
            string[] sa = value.Split( new char[]{ '>' }, StringSplitOptions.None );
            for ( int i = 0; i < sa.Length; i += 1 )
            {

                if ( sa[ i ].Trim() == "" )
                    throw new ArgumentException( ActivitySite.defaultLength + value + ActivitySite.selectedCount, ActivitySite.indexersModified );
            }



        }


        /// <summary>
        /// Creates children from the store. When versionPosition equals namesDictionary, it makes
        /// one child for the store itself. Otherwise it makes one child per MethodStack entry of
        /// the generatorPosition list and skips other entries. Each child goes through the insert
        /// checks in MethodTable.
        /// </summary>
        internal void CloneQueue()
        {
            string control = wrapperSet.ClearProject( ActivitySite.versionPosition, "" );
            if ( control == ActivitySite.namesDictionary )
            {

                ConditionSite namesInitialized_Sets = GeneratePlugin( wrapperSet );
                currentCategory.Add( namesInitialized_Sets );
            }
            else
            {
                AspectFactory versionEnabled_namesEnabled_comments = wrapperSet[ ActivitySite.generatorPosition ] as AspectFactory;

                if ( versionEnabled_namesEnabled_comments != null )
                {
                    for ( int i = 0; i < versionEnabled_namesEnabled_comments.GeneratePlugin; i += 1 )
                    {
                        MethodStack controlHandle_selectionControl = versionEnabled_namesEnabled_comments[ i ] as MethodStack;
                        if ( controlHandle_selectionControl != null )
                        {
                            ConditionSite namesInitialized_Sets = GeneratePlugin( controlHandle_selectionControl );
                            currentCategory.Add( namesInitialized_Sets );

                        }
                    }
                }
            }

        }

        /// <summary>
        /// Maps the kind to the matching ConditionSite subtype, the same pairing that MethodTable
        /// enforces, and returns null for a kind with no case. The parameter hides the field with
        /// the same name.
        /// </summary>
        private ConditionSite GeneratePlugin( MethodStack wrapperSet )
        {
            ConditionSite cat = null;
            switch ( containerHandle )
            {

                case ConfigSet.wrapperSet:
                    cat = new ConfigList( wrapperSet );
                    break;
                case ConfigSet.colorInitialized:
                    cat = new SymbolEventArgs( wrapperSet );
                    break;
                case ConfigSet.childCaption:
                    cat = new IconOptions( wrapperSet );
                    break;
                case ConfigSet.idInstance:
                    cat = new DomainType( wrapperSet );
                    break;
                case ConfigSet.currentCategory:
                    cat = new ConfigInfo( wrapperSet );
                    break;
                case ConfigSet.containerHandle:
                    cat = new TemplateType( wrapperSet );
                    break;
                case ConfigSet.outputInitialized:
                    cat = new TextFileHelper( wrapperSet );
                    break;
                case ConfigSet.rootName:
                    cat = new ConditionSite( wrapperSet );
                    break;
                default:
                    break;
            }

            return cat;
        }


        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so nothing is
        /// written back. Scopes whose entry is absent keep their previous value.
        /// </summary>
        private void InsertFile()
        {
            MethodStack groups = ReplaceWindow[ ActivitySite.uriPosition ] as MethodStack;
            if ( groups != null )
            {
                MethodStack namespaces = groups[ ActivitySite.cancelHandle ] as MethodStack;
                if ( namespaces != null )
                    outputHandle = new OutlineScope( namespaces );
                MethodStack groupsEnabled = groups[ ActivitySite.outputInstance ] as MethodStack;
                if ( groupsEnabled != null )
                    syncObjectEnabled = new OutlineScope( groupsEnabled );
                MethodStack groupsDisposed = groups[ ActivitySite.parentUrl ] as MethodStack;
                if ( groupsDisposed != null )
                    activeCancel = new OutlineScope( groupsDisposed );
                MethodStack stylesEnabled = groups[ ActivitySite.parentId ] as MethodStack;
                if ( stylesEnabled != null )
                    propStoreCount = new OutlineScope( stylesEnabled );
            }
        }



        /// <summary>
        /// For a non-null scope, creates the groups sub-store on demand and stores the scope's
        /// ResolveControl under the key. For null, clears the key and drops the sub-store once
        /// SelectToolbar reads 0.
        /// </summary>
        private void DisableQueue( string value, DirectoryEventArgs areas )
        {


            if ( areas != null )
            {
                MethodStack groups = ReplaceWindow[ ActivitySite.uriPosition ] as MethodStack;
                if ( groups == null )
                {
                    groups = new MethodStack();
                    ReplaceWindow[ ActivitySite.uriPosition ] = groups;
                }
                groups[ value ] = areas.ResolveControl;
            }

            else
            {
                MethodStack groups = ReplaceWindow[ ActivitySite.uriPosition ] as MethodStack;
                if ( groups != null )
                {
                    groups[ value ] = null;
                    if ( groups.SelectToolbar == 0 )
                        ReplaceWindow[ ActivitySite.uriPosition ] = null;
                }

            }

        }


        /// <summary>
        /// AttachControl wins when non-zero. Otherwise DisposeControl is applied, and
        /// ResolveToolbar then overrides it with inverted bits. For example, AttachControl 0x05
        /// gives DisposeOptions true, RemoveReference false and UnregisterLine true.
        /// </summary>
        internal virtual void EnableCommand( ToolboxContext context )
        {
            if ( context.AttachControl != 0 )
            {
                DisposeOptions = ( context.AttachControl & 0x01 ) == 0x01;
                RemoveReference = ( context.AttachControl & 0x02 ) == 0x02;
                UnregisterLine = ( context.AttachControl & 0x04 ) == 0x04;
            }
            else
            {
                if ( context.DisposeControl != 0 )
                {
                    DisposeOptions = ( context.DisposeControl & 0x10 ) == 0x10;
                    RemoveReference = ( context.DisposeControl & 0x20 ) == 0x20;
                    UnregisterLine = ( context.DisposeControl & 0x40 ) == 0x40;
                }

                if ( context.ResolveToolbar != 0 )
                {
                    DisposeOptions = ( context.ResolveToolbar & 0x100 ) != 0x100;
                    RemoveReference = ( context.ResolveToolbar & 0x200 ) != 0x200;
                    UnregisterLine = ( context.ResolveToolbar & 0x400 ) != 0x400;
                }
            }

        }

        internal virtual void NavigateOptions( ConnectionList context )
        {
            // Goes through GenerateDialog, so the virtual storage rules apply.
            OpenPartition = context.AllocateMenu;
        }

        internal virtual void CheckMenuItem( string[] SortOutline )
        {
            // Uses only the first element; an empty array throws IndexOutOfRangeException.
            OpenPartition = SortOutline[ 0 ];
        }


    }



    /// <summary>
    /// Children of one Disk. The overrides keep ownership in ResolveBookmark, and keep the owner's
    /// generatorPosition list and the pathEnabled links consistent.
    /// </summary>
    public class MethodTable : Collection<ConditionSite>
    {
        private Disk wrapperSet;

        internal MethodTable( Disk parent )
        {
            this.wrapperSet = parent;
        }
        /// <summary>
        /// An item already owned by any Disk throws, with a different message when the owner is
        /// this one. Each subtype must match the owner's kind, and a DomainType also gets its store
        /// added to the generatorPosition list when JoinDialog returns -1.
        /// </summary>
        protected override void InsertItem( int index, ConditionSite newItem )
        {

            if ( newItem.ResolveBookmark != null )
            {

                if ( newItem.ResolveBookmark == wrapperSet )
                    throw new ArgumentException( ActivitySite.menuContainer );
                else
                    throw new ArgumentException( ActivitySite.usingModified );
            }

            if ( wrapperSet.DisableDisk != ConfigSet.outputInitialized && newItem is TextFileHelper )
                throw new ArgumentException( ActivitySite.buildTips );
            if ( wrapperSet.DisableDisk != ConfigSet.wrapperSet && newItem is ConfigList )
                throw new ArgumentException( ActivitySite.packageEnabled );
            if ( wrapperSet.DisableDisk != ConfigSet.colorInitialized && newItem is SymbolEventArgs )
                throw new ArgumentException( ActivitySite.masterProperty );
            if ( wrapperSet.DisableDisk != ConfigSet.currentCategory && newItem is ConfigInfo )
                throw new ArgumentException( ActivitySite.versionCategory );
            if ( wrapperSet.DisableDisk != ConfigSet.childCaption && newItem is IconOptions )
                throw new ArgumentException( ActivitySite.featureLength );
            if ( newItem is DomainType )
            {
                if ( wrapperSet.DisableDisk != ConfigSet.idInstance )
                    throw new ArgumentException( ActivitySite.linecatEnabled );

                AspectFactory generatorPosition_categories = wrapperSet.ReplaceWindow[ ActivitySite.generatorPosition ] as AspectFactory;
                if ( generatorPosition_categories != null && generatorPosition_categories.JoinDialog( newItem.CloseAddin ) == -1 )
                { generatorPosition_categories.DisableQueue( newItem.CloseAddin ); newItem.CloseAddin[ ActivitySite.pathEnabled ] = wrapperSet.ReplaceWindow; }
            }

            if ( IndexOf( newItem ) == -1 )
            {
                // A child store that differs from the owner's triggers RemoveTreeNode and the same
                // list update. This requires the owner's store to hold an AspectFactory under
                // generatorPosition.
                if ( newItem.CloseAddin != wrapperSet.ReplaceWindow )
                {
                    wrapperSet.RemoveTreeNode();
                    AspectFactory generatorPosition_categories = wrapperSet.ReplaceWindow[ ActivitySite.generatorPosition ] as AspectFactory;
                    if ( generatorPosition_categories.JoinDialog( newItem.CloseAddin ) == -1 )
                    { generatorPosition_categories.DisableQueue( newItem.CloseAddin ); newItem.CloseAddin[ ActivitySite.pathEnabled ] = wrapperSet.ReplaceWindow; }
                }

                base.InsertItem( index, newItem );

                // The owner is set only after insertion, so a second insert of the same item
                // throws at the first check.
                newItem.ResolveBookmark = wrapperSet;
            }


        }



        /// <summary>
        /// Unlike InsertItem, this runs no type or ownership check and leaves the generatorPosition
        /// list unchanged. Only ResolveBookmark moves from the old item to the new one.
        /// </summary>
        protected override void SetItem( int index, ConditionSite newItem )
        {

            ConditionSite replaceWindow = this[ index ];
            replaceWindow.ResolveBookmark = null;
            base.SetItem( index, newItem );
            newItem.ResolveBookmark = wrapperSet;

        }

        protected override void RemoveItem( int index )
        {
            // Undoes InsertItem. RemoveTreeNode runs while the item is still in the collection.
            // The item's store then leaves the generatorPosition list, its parent link is cleared,
            // and it leaves its drive's RegisterReference list.
            ConditionSite replaceWindow = this[ index ];
            replaceWindow.ResolveBookmark.RemoveTreeNode();
            replaceWindow.ResolveBookmark = null;
            AspectFactory generatorPosition_categories =
                wrapperSet.ReplaceWindow[ ActivitySite.generatorPosition ] as AspectFactory;
            generatorPosition_categories.SaveToolbox( replaceWindow.CloseAddin );

            replaceWindow.CloseAddin[ ActivitySite.pathEnabled ] = null;

            if ( replaceWindow.UnregisterDrive != null )
            {
                bool remove_done = replaceWindow.UnregisterDrive.RegisterReference.Remove( replaceWindow );
            }



            base.RemoveItem( index );
        }

        /// <summary>
        /// Collection&lt;T&gt;.Clear calls this and not RemoveItem, so cleared items keep their
        /// owner and their store links.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
        }
    }



}
