using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ImageSite : ConfigTable
    {
        private GroupEditor _StartFactory;
        /// <summary>
        /// Set only by the JoinAction setter; it stays false until that setter runs.
        /// </summary>
        private bool _QueueLog;
        private BitmapInvoker _IDDisposed;
        public ImageSite()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654293))
        {
        }

        public ImageSite(GroupEditor keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654297))
        {
            _StartFactory = keywordsID;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so it passes the same operator type to the base.
        /// It sets the bitmap field directly and leaves _QueueLog false.
        /// </summary>
        internal ImageSite(GroupEditor keywordsID, BitmapInvoker windowAvailable)
            : this(keywordsID)
        {
            _IDDisposed = windowAvailable;
        }

        public GroupEditor AttachDirectory
        {
            get
            {
                return _StartFactory;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(423818));
                }

                _StartFactory = value;
            }
        }

        public BitmapInvoker JoinAction
        {
            get
            {
                return _IDDisposed;
            }
            set
            {
                // Compares by reference before the field is overwritten, so the result says
                // whether the same object was assigned again. That 0-or-1 outcome is matched
                // against a looked-up number.
                _QueueLog = ((object)value == (object)_IDDisposed ? 1 : 0) == QueueHelper.SearchFile(1654281);
                _IDDisposed = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            if (_StartFactory != null)
            {
                PaneSerializer.SearchFile(keywordsID, _StartFactory.EditPage);
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654285));
                base.PublishSolution(keywordsID);

                // With the flag set and a bitmap present, recording also requires
                // UnregisterTemplate. Otherwise the low byte of a looked-up value alone decides.
                if ((byte)(_QueueLog && _IDDisposed != null ? (UnregisterTemplate != null ? 1 : 0) : QueueHelper.SearchFile(1654289)) != 0)
                {
                    // The outer dictionary is fetched or created under captionHeader, and the
                    // inner one under childPath.
                    PdfDictionary ret = UnregisterTemplate.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
                    if (ret == null)
                    {
                        ret = new PdfDictionary();
                        UnregisterTemplate.GenerateView[AspectSettings.captionHeader] = ret;
                    }
                    PdfDictionary dir = ret[AspectSettings.childPath] as PdfDictionary;
                    if (dir == null)
                    {
                        dir = new PdfDictionary();
                        ret[AspectSettings.childPath] = dir;
                    }
                    // Assigning by key replaces any earlier entry for the same editor.
                    dir[_StartFactory] = _IDDisposed.DisconnectBitmap;
                }
            }
        }
    }
}
