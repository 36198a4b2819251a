/*
 * Builds a text-file profile over a key/value store and maps toolbox context flags onto its
 * options. The public constructor validates the path, fills the store with default entries,
 * derives InsertGroup and creates children through CloneQueue. The internal constructor adopts an
 * existing store instead. EnableCommand maps context events, then runs the inherited flag mapping,
 * then sets two more options from higher bits.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AssemblyTable : ToolbarConverter        
    {
        /// <summary>
        /// DisableDisk has to be ConfigSet.outputInitialized before CloneQueue runs, because
        /// MethodTable rejects a TextFileHelper child for any other kind. EditProcess throws on an
        /// invalid path before anything is stored.
        /// </summary>
        public AssemblyTable( string source )
            : base( source )
        {
            //; sets the caption of the profile
            EditProcess( source );

            //; the text file to use

            DisableDisk= ConfigSet.outputInitialized;
            // These entries are written through the ReplaceWindow getter into the current store.
            // The path-rebuilding setter does not run here.
            ReplaceWindow[ ActivitySite.previousPath ] = ActivitySite.namesPosition;

            ReplaceWindow[ ActivitySite.lastNode ] = ActivitySite.userDataToken;
            ReplaceWindow[ ActivitySite.activeWindow ] = ActivitySite.wrapperCollection;

            ReplaceWindow[ ActivitySite.versionDisposed ] = new AspectFactory( new double[] { 0, 0 } );

            ReplaceWindow[ ActivitySite.outputInstance ] = new SelectionService( 0.0 );
            ReplaceWindow[ ActivitySite.idEnabled ] = new QueueDictionary( source );

            ReplaceWindow[ ActivitySite.urlInstance ] = new AspectFactory();
            MethodStack x = new MethodStack();
            x[ ActivitySite.previousOutput ] = ActivitySite.previousOutput;
            x[ ActivitySite.containerList ] = new SelectionService( 0.0 );
            ReplaceWindow[ ActivitySite.keywordsInstance ] = x;

            //; set the memory instance
            InsertGroup = BitmapManager.GenerateLine( ReplaceWindow );

            //; clone tags
            CloneQueue();



            //; create a memory-instance for the Datas
            UnregisterForm[ 0 ].DisconnectForm = new PluginTree( PackageLayout.Default, 0.0 );
            // Indexes 0 and 1 need at least two children from CloneQueue. Collection<T> throws
            // ArgumentOutOfRangeException otherwise.
            UnregisterForm[ 1 ].ViewTextFile = new VectorService( 0, 0, 0 );
        }

        /// <summary>
        /// This constructor does not validate source. Assigning ReplaceWindow rebuilds the path
        /// from the store's parent chain. wrapperSet then decides whether source replaces that path
        /// and whether InsertGroup is derived; if not, InsertGroup stays unset.
        /// </summary>
        internal AssemblyTable( string source, MethodStack helpIndex, bool wrapperSet )
            : base( source )
        {

            //; sets the caption of the profile
            DisableDisk = ConfigSet.outputInitialized;

            //; the text file to use
            AspectFactory master2 = helpIndex[ ActivitySite.urlInstance ] as AspectFactory;
            // Makes sure helpIndex holds an AspectFactory under urlInstance, creating and storing
            // one when it is absent.
            if ( master2 == null )
            {

                master2 = new AspectFactory();
                helpIndex[ ActivitySite.urlInstance ] = master2;
            }

            ReplaceWindow = helpIndex;
            if ( wrapperSet )
            {
                //; create a memory-instance for the Data
                outputInitialized = source;
                InsertGroup = BitmapManager.GenerateLine( ReplaceWindow );
            }

            //; clone tags
            CloneQueue();
            ClearOptions();

        }

        /// <summary>
        /// Reads and writes bit 0x200 of RegisterSymbol with read-modify-write. For example, flags
        /// 0x201 set to false become 0x001.
        /// </summary>
        public bool LoadGroup
        {
            get { int val = RegisterSymbol; return ( val & 0x200 ) == 0x200; }
            set { int val = RegisterSymbol; if ( value ) val |= 0x200; else val &= ~0x200; RegisterSymbol = val; }
        }
        /// <summary>
        /// Saves DisposeOptions and holds it false while events are mapped. It is restored before
        /// the inherited mapping, which may set it again.
        /// </summary>
        internal override void EnableCommand( ToolboxContext context )
        {

            bool activeCancel = DisposeOptions;
            DisposeOptions = false;

            // if the events-list is empty, we start all from scratch 
            if ( context.DetachEmulator == null )
                ListFunction = context.FindStore;
            else
            {//; otherwise we start from the last Selectedchanged

                List<int> events = new List<int>();
                int id = 0;
                // Each event goes through DetachSolution and results of -1 are dropped.
                // BuildDialog keeps its old value when no event maps.
                for ( int i = 0; i < context.DetachEmulator.Length; i++ )
                {

                    id = valuesCount.DetachSolution( context.DetachEmulator[ i ] );
                    if ( id != -1 )
                        events.Add( id );
                }
                if ( events.Count > 0 )
                    BuildDialog = events.ToArray();
            }

            DisposeOptions = activeCancel;


            base.EnableCommand( context );

            // AttachControl takes precedence. Otherwise ResolveToolbar, applied after
            // DisposeControl, wins with inverted bits; for example, 0x400000 gives SelectStore
            // false and ReplaceDevice true.
            if ( context.AttachControl != 0 )
            {


                SelectStore = ( context.AttachControl & 0x10000 ) == 0x10000;
                ReplaceDevice = ( context.AttachControl & 0x20000 ) == 0x20000;
            }
            else
            {
                if ( context.DisposeControl != 0 )
                {
                    SelectStore = ( context.DisposeControl & 0x80000 ) == 0x80000;
                    ReplaceDevice = ( context.DisposeControl & 0x100000 ) == 0x100000;
                }

                if ( context.ResolveToolbar != 0 )
                {
                    SelectStore = ( context.ResolveToolbar & 0x400000 ) != 0x400000;
                    ReplaceDevice = ( context.ResolveToolbar & 0x800000 ) != 0x800000;
                }
            }


        }

    }

}
