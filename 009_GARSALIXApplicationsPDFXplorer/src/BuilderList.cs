using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BuilderList : ConfigTable
    {
        /// <summary>
        /// No null check anywhere, whether through the constructors or the setters.
        /// </summary>
        private double[] _ColorHeader;
        private GroupEditor _IDlength;
        public BuilderList()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654265))
        {
        }

        public BuilderList(double[] keywordsID, GroupEditor windowAvailable)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654269))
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
            // The numbers always precede the editor name in the output.
            if (_ColorHeader != null)
            {
                PaneSerializer.RebuildToolbar(keywordsID, _ColorHeader);
            }

            if (_IDlength != null)
            {
                PaneSerializer.SearchFile(keywordsID, _IDlength.EditPage);
                // Emitted only when the editor is present, directly after its EditPage.
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654261));
            }

            // Runs whether or not either optional part was written.
            base.PublishSolution(keywordsID);
        }
    }
}
