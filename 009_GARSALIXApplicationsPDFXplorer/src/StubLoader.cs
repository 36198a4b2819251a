using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class StubLoader : ConfigTable
    {
        private double[] _ColorHeader;
        public StubLoader()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654829))
        {
        }

        public StubLoader(double[] keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654833))
        {
            _ColorHeader = keywordsID;
        }

        public double[] GenerateDatabase
        {
            get
            {
                return _ColorHeader;
            }
            set
            {
                // The parameter name for the exception comes from a string lookup.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(371772));
                }

                _ColorHeader = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            // Passed without a null check, so a field left null by the parameterless constructor
            // is handed on as is.
            PaneSerializer.RebuildToolbar(keywordsID, _ColorHeader);
            // Runs after the numbers.
            base.PublishSolution(keywordsID);
        }
    }
}
