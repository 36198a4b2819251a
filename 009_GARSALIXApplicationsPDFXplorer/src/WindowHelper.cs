using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class WindowHelper : ConfigTable
    {
        private double[] _ColorHeader;

        public WindowHelper()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654273))
        {
        }

        public WindowHelper(double[] keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654277))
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
                // The exception's parameter name comes from a string lookup.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(371772));
                }

                _ColorHeader = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            // No null check here; a null left by the parameterless constructor is passed on
            // unchanged.
            PaneSerializer.RebuildToolbar(keywordsID, _ColorHeader);
            // Runs after the numbers.
            base.PublishSolution(keywordsID);
        }
    }
}
