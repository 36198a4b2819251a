/*
 * Offers typed views over one key-value store, _wrapperSet, converting values to and from the
 * store's entry types on every access without keeping cached copies. Number arrays and colours
 * become AspectFactory lists, a number becomes a clamped SelectionService, and a flag becomes an
 * ActivityOptions. Assigning null stores null for that key, and getters return null when an entry
 * is missing or has another type. The parameterless constructor starts from a StoreInfo with two
 * entries; the internal constructor and FindCondition let another store be wrapped or swapped in.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class PageManager
    {
        /// <summary>
        /// Backing store for every property; each read and write goes straight to it.
        /// </summary>
        private MethodStack _wrapperSet;
        public PageManager()
        {
            _wrapperSet = new StoreInfo();
            _wrapperSet[ActivitySite.messageDisposed] = new SelectionService(FileStream.AllocateMenu(2412531));
            _wrapperSet[ActivitySite.lastTimer] = new ActivityOptions(FileStream.ProcessOutline(2412539) != 0);
        }
        internal PageManager(MethodStack wrapperSet)
        {
            this._wrapperSet = wrapperSet;
        }

        /// <summary>
        /// Swapping the store here changes what every property reads from then on.
        /// </summary>
        internal MethodStack FindCondition
        {
            get { return _wrapperSet; }
            set { _wrapperSet = value; }
        }

        public double[] ProcessOutline
        {
            get
            {
                double[] jpegXR = null;
                AspectFactory waiver = _wrapperSet[ActivitySite.cancelHandle] as AspectFactory;
                if (waiver != null)
                {
                    // CloseCondition turns the list back into a double array; a missing entry or
                    // one of another type gives null.
                    jpegXR = waiver.CloseCondition();
                }
                return jpegXR;
            }
            set
            {
                if (value != null)
                {
                    // An array failing this length test throws ArgumentOutOfRangeException before
                    // anything is stored, so the previous entry stays in place.
                    if ((value.Length == FileStream.ProcessOutline(2412271) ? 1 : 0) == FileStream.ProcessOutline(2412275))
                        throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(547999), DeploymentProvider.FindCondition(548012));
                    AspectFactory waiver = new AspectFactory(value);
                    _wrapperSet[ActivitySite.cancelHandle] = waiver;
                }
                else
                {
                    _wrapperSet[ActivitySite.cancelHandle] = null;
                }
            }
        }

        public object[] DetachSolution
        {
            get
            {
                object[] result = null;
                AspectFactory waiver = _wrapperSet[ActivitySite.containerCollection] as AspectFactory;
                if (waiver != null)
                {
                    result = new object[waiver.GeneratePlugin];
                    for (int i = FileStream.ProcessOutline(2412279); i < result.Length; i += FileStream.ProcessOutline(2412283))
                    {
                        // ProcessFactory entries are the placeholders the setter writes for null
                        // elements, so they turn back into null here.
                        if (waiver.BuildDialog(i) is ProcessFactory)
                            result[i] = null;
                        else
                            result[i] = waiver.ConnectView(i);
                    }
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    if ((value.Length == FileStream.ProcessOutline(2412287) ? 1 : 0) == FileStream.ProcessOutline(2412291))
                        throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(548081), DeploymentProvider.FindCondition(548104));

                    AspectFactory waiver = new AspectFactory();
                    for (int i = FileStream.ProcessOutline(2412295); i < value.Length; i += FileStream.ProcessOutline(2412299))
                    {
                        // Each element must be null or a boxed double, because the unboxing cast
                        // throws InvalidCastException for anything else, such as a boxed int, and
                        // then nothing is stored. For example, {1.5, null} is stored as a
                        // SelectionService(1.5) followed by a ProcessFactory.
                        if (value[i] == null)
                            waiver.DisableQueue(new ProcessFactory());
                        else
                            waiver.DisableQueue(new SelectionService((double)value[i]));
                    }
                    _wrapperSet[ActivitySite.containerCollection] = waiver;
                }
                else
                {
                    _wrapperSet[ActivitySite.containerCollection] = null;
                }
            }
        }

        public double AllocateStub
        {
            get
            {
                // The getter reads by a string key with a fallback, while the setter writes under
                // an ActivitySite key.
                return _wrapperSet.ListEditor(DeploymentProvider.FindCondition(425550), FileStream.AllocateMenu(2412303));
            }
            set
            {
                // Values outside the range are replaced by constant bounds before being wrapped as
                // a SelectionService.
                if (value < FileStream.AllocateMenu(2412311))
                    value = FileStream.AllocateMenu(2412319);
                if (value > FileStream.AllocateMenu(2412327))
                    value = FileStream.AllocateMenu(2412335);
                _wrapperSet[ActivitySite.messageDisposed] = new SelectionService(value);
            }
        }

        public VectorService AllocateMenu
        {
            get
            {
                VectorService pdfViewerOptions = null;
                AspectFactory waiver = _wrapperSet[ActivitySite.nodePosition] as AspectFactory;
                // The list counts as a colour only when it holds the number of entries the
                // constant requires; otherwise the getter returns null.
                if (waiver != null && waiver.GeneratePlugin == FileStream.ProcessOutline(2412343))
                {
                    // Each stored component is multiplied by one constant and shifted by another
                    // before the byte cast, which drops the fraction; this pairs with the division
                    // the setter applies.
                    byte red = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412351)) * FileStream.AllocateMenu(2412355) + FileStream.AllocateMenu(2412363));
                    byte green = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412371)) * FileStream.AllocateMenu(2412375) + FileStream.AllocateMenu(2412383));
                    byte blue = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412391)) * FileStream.AllocateMenu(2412395) + FileStream.AllocateMenu(2412403));
                    pdfViewerOptions = new VectorService(red, green, blue);
                }
                return pdfViewerOptions;
            }
            set
            {
                if (value != null)
                {
                    AspectFactory waiver = new AspectFactory();
                    // The list starts with a fixed name entry, followed by the three components in
                    // the order FindQueue, AttachWindow, RegisterSymbol, each divided by a
                    // constant.
                    waiver.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(15887)));
                    waiver.DisableQueue(new SelectionService(value.FindQueue / FileStream.AllocateMenu(2412411)));
                    waiver.DisableQueue(new SelectionService(value.AttachWindow / FileStream.AllocateMenu(2412419)));
                    waiver.DisableQueue(new SelectionService(value.RegisterSymbol / FileStream.AllocateMenu(2412427)));

                    _wrapperSet[ActivitySite.nodePosition] = waiver;
                }
                else
                {
                    _wrapperSet[ActivitySite.nodePosition] = null;
                }
            }
        }

        public bool GenerateLine
        {
            get
            {
                // Reads by a string key with a fallback flag; the setter stores an ActivityOptions
                // under lastTimer, the entry the constructor seeds.
                return _wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(420935), FileStream.ProcessOutline(2412435) != 0);
            }
            set
            {
                _wrapperSet[ActivitySite.lastTimer] = new ActivityOptions(value);
            }
        }

        public VectorService ReplaceFunction
        {
            get
            {
                VectorService pdfViewerOptions = null;
                // Uses the same layout and byte conversion as AllocateMenu, but stored under
                // propStoreDisposed.
                AspectFactory waiver = _wrapperSet[ActivitySite.propStoreDisposed] as AspectFactory;
                if (waiver != null && waiver.GeneratePlugin == FileStream.ProcessOutline(2412439))
                {
                    byte red = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412447)) * FileStream.AllocateMenu(2412451) + FileStream.AllocateMenu(2412459));
                    byte green = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412467)) * FileStream.AllocateMenu(2412471) + FileStream.AllocateMenu(2412479));
                    byte blue = (byte)(waiver.ConnectView(FileStream.ProcessOutline(2412487)) * FileStream.AllocateMenu(2412491) + FileStream.AllocateMenu(2412499));
                    pdfViewerOptions = new VectorService(red, green, blue);
                }
                return pdfViewerOptions;
            }
            set
            {
                if (value != null)
                {
                    AspectFactory waiver = new AspectFactory();
                    waiver.DisableQueue(new ConditionCollection(DeploymentProvider.FindCondition(15887)));
                    waiver.DisableQueue(new SelectionService(value.FindQueue / FileStream.AllocateMenu(2412507)));
                    waiver.DisableQueue(new SelectionService(value.AttachWindow / FileStream.AllocateMenu(2412515)));
                    waiver.DisableQueue(new SelectionService(value.RegisterSymbol / FileStream.AllocateMenu(2412523)));

                    _wrapperSet[ActivitySite.propStoreDisposed] = waiver;
                }
                else
                {
                    _wrapperSet[ActivitySite.propStoreDisposed] = null;
                }
            }
        }
    }
}
