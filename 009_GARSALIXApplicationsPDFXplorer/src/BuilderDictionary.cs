using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BuilderDictionary : ConfigTable
    {
        private GroupEditor _KeysGroup;
        public BuilderDictionary()
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654353))
        {
        }

        public BuilderDictionary(GroupEditor keywordsID)
            : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1654357))
        {
            // The constructor skips the setter's null check, so null passed here leaves the
            // instance silent on publish.
            _KeysGroup = keywordsID;
        }

        public GroupEditor SearchMemory
        {
            get
            {
                return _KeysGroup;
            }
            set
            {
                // Null is rejected with an ArgumentNullException whose parameter name comes from a
                // string lookup.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(423843));
                }

                _KeysGroup = value;
            }
        }

        internal override void PublishSolution(Stream keywordsID)
        {
            if (_KeysGroup != null)
            {
                PaneSerializer.SearchFile(keywordsID, _KeysGroup.EditPage);
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1654349));
                // The base call sits inside the null check, so the base output is skipped too when
                // there is no editor.
                base.PublishSolution(keywordsID);
            }
        }
    }
}
