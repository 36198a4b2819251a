/*
 * Writes a PDF stream object whose data a callback produces at write time from a separate source
 * stream. The Length entry is an indirect reference wrapping a number, because the data length is
 * known only after the callback has run. WriteNoCheck measures the bytes written between the
 * stream markers and stores that count in the wrapped number. InsertTreeNode lets the write happen
 * once per save context, and the source stream can be disposed right after its data are written.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using System;
    using System.Globalization;
    using System.IO;

    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.NetStandard;

    internal class DatabaseQueue : Core.Cos.PDFCosStream
    {
        /// <summary>
        /// Source of the stream data, passed unchanged to the callback.
        /// </summary>
        protected Stream valuesPosition;

        /// <summary>
        /// When true, the source stream is disposed at the end of WriteNoCheck; exposed as
        /// CloneMethod.
        /// </summary>
        private bool lastCaption;

        /// <summary>
        /// Callback that writes the stream data; when it is null nothing is written between the
        /// markers and Length becomes 0.
        /// </summary>
        internal ClientFactory addressInitialized;

        internal DatabaseQueue(Stream activeManager, bool parentSyncObject ):base()
        {
            valuesPosition = activeManager;
            lastCaption = parentSyncObject;
            // The number keeps its default value until a write sets it.
            TemplateToken lenObj = new GARSALIX.Components.PDF4NET.NetStandard.TemplateToken(new Core.Cos.PDFCosNumber());

            this[PDFNames.Length] = lenObj;
        }

        internal bool CloneMethod
        {
            get
            {
                return lastCaption;
            }

            set
            {
                lastCaption = value;
            }
        }

        public override string ToString()
        {
            // The stream data are shown as ... instead of being read from the source.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} obj\r\n{2}\r\nstream\r\n...\r\nendstream\r\nendobj", DisableCondition, DisconnectConfig, base.ToString());
        }

        internal override void InsertTreeNode(QueueOptions activeManager, long parentSyncObject)
        {
            // Writes only when UpdateTemplate is set or ResolveContext is false. Even then, it
            // skips the object if it was already written under the same save context ID.
            if (UpdateTemplate || !activeManager.ResolveContext)
            {
                if (activeManager.AddProcess != saveContextID)
                {
                    WriteNoCheck(activeManager, parentSyncObject);
                }
            }
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public override void WriteNoCheck(Object saveContextObj, long objectNumber)
        {
            QueueOptions queueOptions = saveContextObj as QueueOptions;

            // Recording the context ID first makes a repeated InsertTreeNode call in the same save
            // skip this object. The object number written is this object's own DisableCondition;
            // the objectNumber argument is not used.
            saveContextID = queueOptions.AddProcess;

            Stream stream = queueOptions.ConnectQueue;
            // The offset where this object begins is stored under its object number.
            queueOptions.ConnectResource[DisableCondition] = stream.Position;

            AspectType.OpenIcon(stream, new long[] { DisableCondition });
            stream.Write(PDFCosObject.optionsHeader, 0, PDFCosObject.optionsID);

            ReplaceAction(queueOptions, DisableCondition);
            stream.Write(PDFCosObject.messageHandle, 0, PDFCosObject.variableMap);

            // Only the bytes the callback writes between pos1 and pos2 are counted into Length.
            long pos1 = stream.Position;
            if (addressInitialized != null)
            {
                addressInitialized(valuesPosition, queueOptions, DisableCondition);
            }
            long pos2 = stream.Position;

            stream.Write(PDFCosObject.pathHeader, 0, PDFCosObject.filterID);
            stream.Write(PDFCosObject.variableLength, 0, PDFCosObject.logInstance);

            ( ( this[PDFNames.Length] as TemplateToken ).PublishDatabase as PDFCosNumber ).Value = pos2 - pos1;
            if ( lastCaption ) {
                valuesPosition.Dispose();
            }
        }
    }
}
