using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ToolboxHelper : ConfigTable
    {
        private GroupEditor _PascalPath;
        public ToolboxHelper()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654553))
        {
        }

        public ToolboxHelper(GroupEditor keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654557))
        {
            // The constructor bypasses the setter's null check, so null here makes publishing a
            // no-op.
            _PascalPath = keywordsID;
        }

        public GroupEditor PublishMethod
        {
            get
            {
                return _PascalPath;
            }
            set
            {
                // Null is rejected with an ArgumentNullException named from a string lookup.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(423874));
                }

                _PascalPath = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            if (_PascalPath != null)
            {
                PaneSerializer.SearchFile(keywordsID, _PascalPath.EditPage);
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654549));
                // Inside the null check, so the base output is skipped together with the editor.
                base.PublishSolution(keywordsID);
            }
        }
    }
}
