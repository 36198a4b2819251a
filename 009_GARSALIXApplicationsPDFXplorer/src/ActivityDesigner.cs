using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ActivityDesigner : ConfigTable
    {
        /// <summary>
        /// Neither field is validated: both constructors and both setters accept null.
        /// </summary>
        private double[] _ColorHeader;
        private GroupEditor _IDlength;
        public ActivityDesigner()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654821))
        {
        }

        public ActivityDesigner(double[] keywordsID, GroupEditor windowAvailable)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654825))
        {
            _ColorHeader = keywordsID;
            _IDlength = windowAvailable;
        }

        public double[] GenerateDatabase
        {
            get
            {
                return _ColorHeader;
            }
            set
            {
                _ColorHeader = value;
            }
        }

        public GroupEditor HideWindow
        {
            get
            {
                return _IDlength;
            }
            set
            {
                _IDlength = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            // Numbers always go out before the editor, whatever order the properties were set in.
            if (_ColorHeader != null)
            {
                PaneSerializer.RebuildToolbar(keywordsID, _ColorHeader);
            }

            if (_IDlength != null)
            {
                PaneSerializer.SearchFile(keywordsID, _IDlength.EditPage);
                // This byte is written only together with the editor's EditPage, never on its own.
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654817));
            }

            // Runs unconditionally, after both optional parts.
            base.PublishSolution(keywordsID);
        }
    }
}
