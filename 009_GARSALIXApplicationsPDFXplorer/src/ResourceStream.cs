/*
 * Wraps a PDF dictionary as the simplest StreamCollection subtype: a VectorDictionary resolver
 * plus two double arrays kept in the colorSet and lineList entries. The public constructor only
 * writes the type number that SortEmulator maps to this class. The internal constructor rebuilds
 * the resolver from the nodeMap entry. Unlike DockingPaneSet and ViewLoader, it keeps no
 * serializers and does not override ToggleAssistant, so the base no-op applies.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    public class ResourceStream : StreamCollection
    {

        /// <summary>
        /// Null for a new object until BuildFile is set, and null for a loaded dictionary that has
        /// no nodeMap entry.
        /// </summary>
        private VectorDictionary keywordsID;

        public ResourceStream() {JoinStub[AspectSettings.parentSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(1435602));}

        internal ResourceStream(PdfDictionary keywordsID) : base(keywordsID)
        {
            PdfDictionary aSession = keywordsID[AspectSettings.nodeMap] as PdfDictionary;
            if (aSession != null) { this.keywordsID = VectorDictionary.ExitProject(aSession); }
        }

        public VectorDictionary BuildFile
        {
            get{return keywordsID;}
            set
            {
                // Rejects null and keeps the nodeMap entry in step with the field.
                if(value == null) {throw new System.ArgumentNullException(LineManager.ExtractControl(415632),LineManager.ExtractControl(415649));}
                keywordsID = value;
                JoinStub[AspectSettings.nodeMap] = keywordsID.IncreaseXmlFile;
            }
     }

        public double[] LoadOutline
        {
            get
            {
                double[] data = null;
                PdfArray aData = JoinStub[AspectSettings.colorSet] as PdfArray;
                if (aData != null) { data = aData.IncreaseDomain(); }
                return data;
            }
            set
            {
                // Null clears colorSet. Otherwise a length test may throw
                // ArgumentOutOfRangeException, and eight bound checks in lower/upper pairs then
                // clamp slots in the caller's own array before it is stored.
                if (value != null)
                {
                    if ((value.Length == QueueHelper.SearchFile(1435394) ? 1 : 0) == QueueHelper.SearchFile(1435398)) { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(26093), LineManager.ExtractControl(416376)); }
                    if (value[QueueHelper.SearchFile(1435402)] < QueueHelper.ToggleAssistant(1435406)) { value[QueueHelper.SearchFile(1435414)] = QueueHelper.ToggleAssistant(1435418); }
                    if (value[QueueHelper.SearchFile(1435426)] > QueueHelper.ToggleAssistant(1435430)) { value[QueueHelper.SearchFile(1435438)] = QueueHelper.ToggleAssistant(1435442); }
                    if (value[QueueHelper.SearchFile(1435450)] < QueueHelper.ToggleAssistant(1435454)) { value[QueueHelper.SearchFile(1435462)] = QueueHelper.ToggleAssistant(1435466); }
                    if (value[QueueHelper.SearchFile(1435474)] > QueueHelper.ToggleAssistant(1435478)) { value[QueueHelper.SearchFile(1435486)] = QueueHelper.ToggleAssistant(1435490); }
                    if (value[QueueHelper.SearchFile(1435498)] < QueueHelper.ToggleAssistant(1435502)) { value[QueueHelper.SearchFile(1435510)] = QueueHelper.ToggleAssistant(1435514); }
                    if (value[QueueHelper.SearchFile(1435522)] > QueueHelper.ToggleAssistant(1435526)) { value[QueueHelper.SearchFile(1435534)] = QueueHelper.ToggleAssistant(1435538); }
                    if (value[QueueHelper.SearchFile(1435546)] < QueueHelper.ToggleAssistant(1435550)) { value[QueueHelper.SearchFile(1435558)] = QueueHelper.ToggleAssistant(1435562); }
                    if (value[QueueHelper.SearchFile(1435570)] > QueueHelper.ToggleAssistant(1435574)) { value[QueueHelper.SearchFile(1435582)] = QueueHelper.ToggleAssistant(1435586); }
                    JoinStub[AspectSettings.colorSet] = new PdfArray(value);
                }
                else
                {
                    JoinStub[AspectSettings.colorSet] = null;
                }
            }
        }

        public double[] AttachView
        {
            get
            {
                double[] data = null;
                PdfArray aData = JoinStub[AspectSettings.lineList] as PdfArray;
                if (aData != null) { data = aData.IncreaseDomain(); }
                return data;
            }
            set
            {
                // Only a length test applies here: values are stored without clamping, and null
                // clears the lineList entry.
                if (value != null)
                {
                    if ((value.Length == QueueHelper.SearchFile(1435594) ? 1 : 0) == QueueHelper.SearchFile(1435598)) { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(371462), LineManager.ExtractControl(416445)); }
                    JoinStub[AspectSettings.lineList] = new PdfArray(value);
                }
                else
                {
                    JoinStub[AspectSettings.lineList] = null;
                }
            }
        }
    }
} //end of root namespace
