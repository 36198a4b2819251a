/*
 * TreeNodeLoader is an operator object with two optional parts: a GroupEditor name and a
 * PdfObject. PublishSolution writes each part that is set, each followed by one byte. The
 * PdfObject is written through a MethodStream that wraps the output stream, and the base class's
 * mapped string comes last.
 */
using System;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    public class TreeNodeLoader : ConfigTable
    {
        private GroupEditor urlCollection;
        private PdfObject urlLength;
        public TreeNodeLoader() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653773))
        {
        }
        /// <summary>
        /// Stores both arguments directly, so neither the null check nor the Kind check in
        /// LoadReference applies to values passed here.
        /// </summary>
        public TreeNodeLoader(GroupEditor keywordsID, PdfObject windowAvailable) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653777))
        {
            urlCollection = keywordsID;
            urlLength = windowAvailable;
        }
        public GroupEditor InsertActivity
        {
            get
            {
                return urlCollection;
            }
            set
            {
                if (value == null)
                    throw (new ArgumentNullException(LineManager.ExtractControl(346223)));
                urlCollection = value;
            }
        }
        /// <summary>
        /// The setter rejects null with ArgumentNullException. It rejects certain Kind values with
        /// ArgumentOutOfRangeException; which kinds those are is decided by the looked-up constants
        /// in the condition.
        /// </summary>
        public PdfObject LoadReference
        {
            get
            {
                return urlLength;
            }
            set
            {
                if (value == null)
                    throw (new ArgumentNullException(LineManager.ExtractControl(423433)));
                if ((byte)((int)value.Kind == QueueHelper.SearchFile(1653737) ? QueueHelper.SearchFile(1653749) : (((int)value.Kind == QueueHelper.SearchFile(1653741) ? 1 : 0) == QueueHelper.SearchFile(1653745) ? 1 : 0)) != 0)
                    throw (new ArgumentOutOfRangeException(LineManager.ExtractControl(423433), LineManager.ExtractControl(423454)));
                urlLength = value;
            }
        }
        /// <summary>
        /// Output order is: name and byte, then object and byte, then the mapped string. Each of
        /// the first two is skipped when its field is null.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            if (urlCollection != null)
            {
                PaneSerializer.SearchFile(keywordsID, urlCollection.EditPage);
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653753));
            }
            if (urlLength != null)
            {
                // Wraps the caller's stream, so the object's bytes land in the same stream between
                // the name and the mapped string.
                MethodStream buttonInitialized = new MethodStream(QueueHelper.SearchFile(1653757), keywordsID, new NodeType(), QueueHelper.SearchFile(1653761) != 0);
                urlLength.WriteTo(buttonInitialized, QueueHelper.SearchFile(1653765));
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653769));
            }
            base.PublishSolution(keywordsID);
        }
    }
}
