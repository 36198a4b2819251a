/*
 * Wraps another invoker and runs every value through a VectorDictionary transform before handing
 * it on, with the whole configuration kept in a PdfArray. The internal constructor reads the
 * invoker, the store and the settings back from an existing array by fixed positions. The public
 * constructor builds a fresh array by appending entries in the same order. The property setters
 * write replacements back into the same positions. SortEmulator transforms the input, lets the
 * wrapped invoker write bytes, and caches three of those bytes per input value in one of several
 * per-slot dictionaries, so a repeated value skips both steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// IconSettings class.
    /// </summary>
    public class IconSettings : BitmapInvoker
    {
        #region Declarations

        /// <summary>
        /// Transform applied to input values before they reach managerCache; DisableAddin swaps it
        /// and keeps the array entry in step.
        /// </summary>
        private VectorDictionary firstPropStore;
        /// <summary>
        /// Invoker that receives the transformed values and does the real writing; ToggleMenu swaps
        /// it and keeps the array entry in step.
        /// </summary>
        private BitmapInvoker managerCache;
        /// <summary>
        /// One cache dictionary per slot, chosen by the previousLock argument of SortEmulator,
        /// mapping an input value to the three bytes written for it.
        /// </summary>
        private Dictionary<double, byte[]>[] nodeInitialized;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IconSettings"/> class.
        /// </summary>
        /// <param name="keywordsID">The data.</param>
        /// <param name="windowAvailable">The number of instances.</param>
        internal IconSettings(PdfArray keywordsID, int windowAvailable) : base(keywordsID)
        {
            // The wrapped invoker's entry is resolved through QuoteAssembly and turned into an
            // invoker object by BitmapInvoker.DeleteEditor.
            PdfObject separatorMenuItemEditBitmap = CheckDeployment.QuoteAssembly(QueueHelper.SearchFile(1382270));
            managerCache = BitmapInvoker.DeleteEditor(separatorMenuItemEditBitmap);

            // The store entry is optional: if it is missing or not a PdfDictionary, the cast
            // yields null and firstPropStore stays null.
            PdfDictionary mementoSymbol = CheckDeployment[QueueHelper.SearchFile(1382274)] as PdfDictionary;
            if (mementoSymbol != null)
            {
                firstPropStore = VectorDictionary.ExitProject(mementoSymbol);
            }

            // Both constructors give urlLength a fixed value of their own, taken from the
            // QueueHelper table.
            urlLength = (StoreStream)QueueHelper.SearchFile(1382278);

            // Both constructors use the same two ExtractControl ids here, so the loaded and the
            // freshly built object carry the same values for these fields.
            lastHandler = LineManager.ExtractControl(372348);
            previousLock = LineManager.ExtractControl(372355);

            // The caller's count sets how many cache slots exist; the loop below creates the
            // dictionaries for them.
            nodeInitialized = new Dictionary<double, byte[]>[windowAvailable];
            for (int i = QueueHelper.SearchFile(1382282); i < windowAvailable; i += QueueHelper.SearchFile(1382286))
            {
                nodeInitialized[i] = new Dictionary<double, byte[]>();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconSettings"/> class.
        /// </summary>
        public IconSettings() : base(new PdfArray())
        {
            // Entries are appended in a fixed order because the other members reach them by fixed
            // index, and the internal constructor reads them back the same way.
            CheckDeployment.CheckDeployment(AspectSettings.variableCollection);
            CheckDeployment.CheckDeployment(AspectSettings.currentWindow);

            // A BookmarkFactory serves as the default wrapped invoker; its DisconnectBitmap goes
            // into the array slot that the ToggleMenu setter later overwrites.
            managerCache = new BookmarkFactory();
            CheckDeployment.CheckDeployment(managerCache.DisconnectBitmap);

            // A PackageOptions store with its ListActivity and AttachView arrays is the default
            // transform; AttachView is filled from the QueueHelper.BuildFile table.
            firstPropStore = new PackageOptions();
            double[] listActivity = new double[QueueHelper.SearchFile(1382290)];
            listActivity[QueueHelper.SearchFile(1382294)] = QueueHelper.ToggleAssistant(1382298);
            firstPropStore.ListActivity = listActivity;
            double[] attachView = new double[QueueHelper.SearchFile(1382306)];
            QueueHelper.BuildFile(attachView, 1382310);
            firstPropStore.AttachView = attachView;

            ((PackageOptions)firstPropStore).CheckBookmark = StreamInfo.SortEmulator.ResolvePane(LineManager.ExtractControl(405654));
            // This is the slot that the DisableAddin setter overwrites when the store is replaced.
            CheckDeployment.CheckDeployment(firstPropStore.IncreaseXmlFile);

            urlLength = (StoreStream)QueueHelper.SearchFile(1382375);

            lastHandler = LineManager.ExtractControl(372348);
            previousLock = LineManager.ExtractControl(372355);

            // Only a single cache slot is created here, so SortEmulator calls on this object must
            // pass that slot's index as previousLock.
            nodeInitialized = new Dictionary<double, byte[]>[QueueHelper.SearchFile(1382379)];
            nodeInitialized[QueueHelper.SearchFile(1382383)] = new Dictionary<double, byte[]>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the object properties.
        /// </summary>
        internal PdfArray CheckDeployment
        {
            // Returns null if the underlying object is not a PdfArray; every setter below writes
            // through this view.
            get { return DisconnectBitmap as PdfArray; }
        }

        /// <summary>
        /// Gets or sets the object property store.
        /// </summary>
        public VectorDictionary DisableAddin
        {
            get { return firstPropStore; }
            set
            {
                if (value == null)
                {
                    // A null store is rejected before the field changes, so the field and the
                    // array entry never hold different stores.
                    throw new ArgumentNullException(LineManager.ExtractControl(372073), LineManager.ExtractControl(372100));
                }

                firstPropStore = value;
                // The new store's object replaces its slot in the array, so the stored form
                // follows the property.
                CheckDeployment[QueueHelper.SearchFile(1382170)] = firstPropStore.IncreaseXmlFile;
            }
        }

        /// <summary>
        /// Gets or sets the object name property.
        /// </summary>
        public string ChangeResource
        {
            get
            {
                // The stored entry is read with SaveConfig and its leading characters are dropped
                // with Substring; the setter below stores a prefixed form, which is why the two
                // differ.
                string returnValue = CheckDeployment.SaveConfig(QueueHelper.SearchFile(1382174)).Substring(QueueHelper.SearchFile(1382178));

                return returnValue;
            }
            set
            {
                if (value == null || value.Length == QueueHelper.SearchFile(1382182))
                {
                    // Null is rejected, and so is a value whose length equals the fixed count in
                    // the QueueHelper table.
                    throw new ArgumentNullException(LineManager.ExtractControl(405570), LineManager.ExtractControl(405587));
                }

                // The value is stored as a GroupEditor with the ExtractControl(2002) text placed
                // in front of it.
                CheckDeployment[QueueHelper.SearchFile(1382190)] = new GroupEditor(LineManager.ExtractControl(2002) + value);
            }
        }

        /// <summary>
        /// Gets or sets the underlying invoker.
        /// </summary>
        public BitmapInvoker ToggleMenu
        {
            get { return managerCache; }
            set
            {
                if (value == null)
                {
                    // As with the store, null is rejected first so the field and the array entry
                    // stay in step.
                    throw new ArgumentNullException(LineManager.ExtractControl(372157), LineManager.ExtractControl(372196));
                }

                managerCache = value;
                // The new invoker's object replaces its slot in the array.
                CheckDeployment[QueueHelper.SearchFile(1382194)] = managerCache.DisconnectBitmap;
            }
        }

        public override int FormatTextFile
        {
            get
            {
                return QueueHelper.SearchFile(1382198);
            }
        }

        internal override StoreStream DisableOutline
        {
            // Delegates to the wrapped invoker rather than using urlLength.
            get { return managerCache.DisableOutline; }
        }

        /// <summary>
        /// Converts the specified values into bytes, caching the result per value.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <param name="windowAvailable">The values offset.</param>
        /// <param name="firstCategory">The buffer.</param>
        /// <param name="lastHandler">The buffer offset.</param>
        /// <param name="previousLock">The cache index.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SortEmulator(double[] keywordsID, int windowAvailable, byte[] firstCategory, int lastHandler, int previousLock)
        {
            // The cache key is the value at a fixed index of keywordsID, not at windowAvailable;
            // the dictionary used is the one in slot previousLock.
            if (nodeInitialized[previousLock].ContainsKey(keywordsID[QueueHelper.SearchFile(1382202)]))
            {
                byte[] dashLookup = nodeInitialized[previousLock][keywordsID[QueueHelper.SearchFile(1382206)]];

                // On a hit, the three cached bytes are copied to lastHandler and the next two
                // fixed offsets, with no transform and no call to the wrapped invoker.
                firstCategory[lastHandler] = dashLookup[QueueHelper.SearchFile(1382210)];
                firstCategory[lastHandler + QueueHelper.SearchFile(1382214)] = dashLookup[QueueHelper.SearchFile(1382218)];
                firstCategory[lastHandler + QueueHelper.SearchFile(1382222)] = dashLookup[QueueHelper.SearchFile(1382226)];
            }
            else
            {
                byte[] dashLookup = new byte[QueueHelper.SearchFile(1382230)];

                // On a miss, the input goes through the store first, and then the wrapped invoker
                // writes its bytes into firstCategory at lastHandler.
                double[] localCache = firstPropStore.BuildFile(keywordsID);

                managerCache.SortEmulator(localCache, QueueHelper.SearchFile(1382234), firstCategory, lastHandler);
                // Only these three bytes are copied into the cache, so a later hit replays these
                // three and no others.
                dashLookup[QueueHelper.SearchFile(1382238)] = firstCategory[lastHandler];
                dashLookup[QueueHelper.SearchFile(1382242)] = firstCategory[lastHandler + QueueHelper.SearchFile(1382246)];
                dashLookup[QueueHelper.SearchFile(1382250)] = firstCategory[lastHandler + QueueHelper.SearchFile(1382254)];

                // Later calls with the same key value in this slot take the fast path above.
                nodeInitialized[previousLock][keywordsID[QueueHelper.SearchFile(1382258)]] = dashLookup;
            }
        }

        /// <summary>
        /// Converts the specified values into the buffer.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <param name="windowAvailable">The values offset.</param>
        /// <param name="firstCategory">The buffer.</param>
        /// <param name="lastHandler">The buffer offset.</param>
        internal override void PublishReference(double[] keywordsID, int windowAvailable, double[] firstCategory, int lastHandler)
        {
            // Same transform-then-delegate path as the uncached branch of SortEmulator, but
            // writing doubles and with nothing cached.
            double[] localCache = firstPropStore.BuildFile(keywordsID);

            managerCache.PublishReference(localCache, QueueHelper.SearchFile(1382262), firstCategory, lastHandler);
        }

        /// <summary>
        /// Translates the specified values.
        /// </summary>
        /// <param name="keywordsID">The values.</param>
        /// <returns>
        /// The resulting value.
        /// </returns>
        internal override MethodSerializer BatchBuildToolbar(double[] keywordsID)
        {
            // The value passes through MenuItemFactory.DisconnectQueue, whose setter clamps it
            // between two fixed bounds before storing it.
            MenuItemFactory returnValue = new MenuItemFactory(this);
            returnValue.DisconnectQueue = keywordsID[QueueHelper.SearchFile(1382266)];
            return returnValue;
        }

        #endregion
    }
}
