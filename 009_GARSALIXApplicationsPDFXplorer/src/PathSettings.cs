/*
 * Turns packed vertex records from a stream into DeploymentDictionary vertices. Init must run
 * first: it reads three sizes from the BookmarkStack in args, checks the length of the
 * AspectFactory range array, copies its bounds and per-component pairs, and opens m_outline over
 * the stream. Every other member depends on that state. For each vertex, Publish reads a value
 * that becomes its result, then an x and y pair that is scaled into the bounds and moved by the
 * transform. It then reads m_currentPage component values, which m_tokenReader turns into three
 * colour bytes, and calls m_outline.DisableVector.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class PathSettings
    {
        int m_pagesCount;
        int m_capacity;
        int m_rGB;
        int m_currentPage;
        /// <summary>
        /// m_step and m_psVerticalResolution are the divisors that SaveRange and
        /// GetCustomizationState use to scale raw reads into their bounds.
        /// </summary>
        int m_step;
        double m_x;
        double m_y;
        double m_xMaxValue;
        double m_yMaxValue;
        int m_psVerticalResolution;
        double[] m_xArray;
        double[] m_yArray;
        DatabaseEditor m_tokenReader;
        OutlineStack[] m_metadataFields;
        FormSite m_outline;

        internal PathSettings() { }

        /// <summary>
        /// This reads m_outline, which is assigned only at the end of Init, so calling it before
        /// Init has completed fails with a null reference.
        /// </summary>
        internal bool IsCancelled { get { return m_outline.ReplaceFunction; } }

        internal bool Init(ViewOptions args)
        {
            BookmarkStack path = args.DisposeControl as BookmarkStack;
            // Without a BookmarkStack there is nothing to read, so Init returns before it sets any
            // field.
            if (path == null) return FileStream.ProcessOutline(2424860) != 0;
            m_pagesCount = (int)path.SearchAssistant(ActivitySite.rootTimer, FileStream.AllocateMenu(2424864));
            m_capacity = (int)path.SearchAssistant(ActivitySite.managerInstance, FileStream.AllocateMenu(2424872));
            m_rGB = (int)path.SearchAssistant(ActivitySite.rootLog, FileStream.AllocateMenu(2424880));
            // When m_pagesCount is zero, the outcome comes from a lookup alone. Otherwise
            // m_capacity is compared with a looked-up value, and a match stops Init.
            if (m_pagesCount == 0 ? FileStream.ProcessOutline(2424892) != 0 : m_capacity == FileStream.ProcessOutline(2424888))
                return FileStream.ProcessOutline(2424896) != 0;
            m_currentPage = args.LoadDrive.FormatConfig;
            // A component count above the looked-up cap stops Init. When ClearPage has entries,
            // the count is replaced by a looked-up value, because the last of those entries
            // produces the components that SaveClient receives.
            if (m_currentPage > FileStream.ProcessOutline(2424900)) return FileStream.ProcessOutline(2424904) != 0;
            if (args.ClearPage.Length > FileStream.ProcessOutline(2424908)) m_currentPage = FileStream.ProcessOutline(2424912);
            // Both divisors have the form a << (size & mask) - b, so each depends only on the
            // masked size. When m_pagesCount is zero, m_step is a looked-up constant instead.
            m_step = m_pagesCount == FileStream.ProcessOutline(2424916) ? FileStream.ProcessOutline(2424932) :
                (FileStream.ProcessOutline(2424920) << (m_pagesCount & FileStream.ProcessOutline(2424924))) - FileStream.ProcessOutline(2424928);
            m_psVerticalResolution = (FileStream.ProcessOutline(2424936) << (m_capacity & FileStream.ProcessOutline(2424940))) - FileStream.ProcessOutline(2424944);
            AspectFactory m = path[ActivitySite.parentOutput] as AspectFactory;
            // Init stops when the range array is missing, or when the check of its GeneratePlugin
            // count against a base plus a per-component stride gives the looked-up failing result.
            if (m == null ? FileStream.ProcessOutline(2424960) != 0 :
                (m.GeneratePlugin == FileStream.ProcessOutline(2424948) + m_currentPage * FileStream.ProcessOutline(2424952) ? 1 : 0) == FileStream.ProcessOutline(2424956))
                return FileStream.ProcessOutline(2424964) != 0;

            // These four entries, at looked-up indexes, are the x and y bounds that SaveRange
            // scales between.
            m_x = m.ConnectView(FileStream.ProcessOutline(2424968));
            m_xMaxValue = m.ConnectView(FileStream.ProcessOutline(2424972));
            m_y = m.ConnectView(FileStream.ProcessOutline(2424976));
            m_yMaxValue = m.ConnectView(FileStream.ProcessOutline(2424980));
            m_xArray = new double[m_currentPage];
            m_yArray = new double[m_currentPage];

            // Component i takes the pair of entries at i times a stride plus an offset. m_xArray
            // holds the start of that component's range and m_yArray holds its end.
            for (int i = FileStream.ProcessOutline(2424984); i < m_currentPage; i += FileStream.ProcessOutline(2425004))
            {
                m_xArray[i] = m.ConnectView(i * FileStream.ProcessOutline(2424988) + FileStream.ProcessOutline(2424992));
                m_yArray[i] = m.ConnectView(i * FileStream.ProcessOutline(2424996) + FileStream.ProcessOutline(2425000));
            }
            // m_outline is assigned last, so an Init that stops early leaves it null. AddPage runs
            // once here, before any Publish.
            m_outline = new FormSite((System.IO.Stream)path.InsertLine);
            m_outline.AddPage();
            m_tokenReader = args.LoadDrive;
            m_metadataFields = args.ClearPage;
            return FileStream.ProcessOutline(2425008) != 0;
        }

        /// <summary>
        /// Makes one read from m_outline sized by m_rGB and masks it. The single-vertex Publish
        /// returns this value unchanged.
        /// </summary>
        private int GetGridSpan()
        {
            return m_outline.AllocateMenu(m_rGB) & FileStream.ProcessOutline(2425012);
        }

        /// <summary>
        /// Each coordinate is its own read, scaled linearly. For example, with m_x = 0, m_xMaxValue
        /// = 100, m_step = 255 and a read of 51, x = 0 + 51 * 100 / 255 = 20. A read equal to
        /// m_step lands exactly on the maximum.
        /// </summary>
        private void SaveRange(ref double x, ref double y)
        {
            x = m_x + m_outline.AllocateMenu(m_pagesCount) * (m_xMaxValue - m_x) / m_step;
            y = m_y + m_outline.AllocateMenu(m_pagesCount) * (m_yMaxValue - m_y) / m_step;
        }

        private void GetCustomizationState(ref double x, ref double y, ref double rGB, int mode)
        {
            // The loop below writes m_currentPage entries, so this length must cover the cap that
            // Init places on m_currentPage.
            double[] components = new double[FileStream.ProcessOutline(2425016)];
            for (int i = FileStream.ProcessOutline(2425020); i < m_currentPage; i += FileStream.ProcessOutline(2425024))
                components[i] = m_xArray[i] + m_outline.AllocateMenu(m_capacity) *
                              (m_yArray[i] - m_xArray[i]) / m_psVerticalResolution;
            byte[] color = new byte[FileStream.ProcessOutline(2425028)];
            // When ClearPage entries exist, only the last one maps the interpolated values, and
            // its result replaces the array passed to SaveClient.
            if (m_metadataFields.Length > FileStream.ProcessOutline(2425032))
                components = m_metadataFields[m_metadataFields.Length - FileStream.ProcessOutline(2425036)].GenerateLine(components);
            // SaveClient turns the components into bytes in color according to mode. Three bytes
            // at looked-up positions, each divided by a looked-up scale, become x, y and rGB.
            m_tokenReader.SaveClient(components, FileStream.ProcessOutline(2425040),
                                       color, FileStream.ProcessOutline(2425044), mode);
            x = color[FileStream.ProcessOutline(2425048)] / FileStream.AllocateMenu(2425052);
            y = color[FileStream.ProcessOutline(2425060)] / FileStream.AllocateMenu(2425064);
            rGB = color[FileStream.ProcessOutline(2425072)] / FileStream.AllocateMenu(2425076);
        }

        internal int Publish(DeploymentDictionary vertex, TextFileLayout transform, int mode)
        {
            // This value is read before the coordinates and colours, which keeps the same order of
            // m_outline calls for every vertex.
            int gridPages = GetGridSpan();
            SaveRange(ref vertex.wrapperSet, ref vertex.colorInitialized);
            transform.NavigateOptions(ref vertex.wrapperSet, ref vertex.colorInitialized);
            GetCustomizationState(ref vertex.childCaption, ref vertex.idInstance, ref vertex.currentCategory, mode);
            m_outline.DisableVector();
            return gridPages;
        }

        internal bool Publish(DeploymentDictionary[] vertices, int start, int count, TextFileLayout transform, int mode)
        {
            // Cancellation is checked before each vertex, so an early return leaves the vertices
            // from that index onward unchanged. Unlike the single-vertex overload, this one makes
            // no GetGridSpan read per vertex.
            for (int i = start; i < start + count; i += FileStream.ProcessOutline(2425088))
            {
                if (m_outline.ReplaceFunction) return FileStream.ProcessOutline(2425084) != 0;
                SaveRange(ref vertices[i].wrapperSet, ref vertices[i].colorInitialized);
                transform.NavigateOptions(ref vertices[i].wrapperSet, ref vertices[i].colorInitialized);
                GetCustomizationState(ref vertices[i].childCaption, ref vertices[i].idInstance, ref vertices[i].currentCategory, mode);
                m_outline.DisableVector();
            }
            return FileStream.ProcessOutline(2425092) != 0;
        }
    }
}
