/*
 * DiskType is an operator object that carries an optional GroupEditor name. When a name is set,
 * PublishSolution writes its EditPage value and a separator byte. It then always writes the base
 * class's mapped string.
 */
using System;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    public class DiskType : ConfigTable
    {
        private GroupEditor urlCollection;
        public DiskType() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653729))
        {
        }
        /// <summary>
        /// Takes the name as given; a null here is allowed, though the property setter rejects
        /// null.
        /// </summary>
        public DiskType(GroupEditor keywordsID) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653733))
        {
            urlCollection = keywordsID;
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
        /// Unlike ContextHelper, the base string is written even when no name is set.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            if (urlCollection != null)
            {
                PaneSerializer.SearchFile(keywordsID, urlCollection.EditPage);
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653725));
            }
            base.PublishSolution(keywordsID);
        }
    }
}
