/*
 * Wraps a PDFCosDictionary as a LineSet and adds two independent boolean flags, exposed as
 * OpenDirectory and ChangeForm, which the shown code only stores and returns.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FileTree : LineSet
    {
        internal FileTree(PDFCosDictionary systemTypeName) : base(systemTypeName)
        {

        }

        /// <summary>
        /// Both flags start false, and nothing in this class reads them.
        /// </summary>
        private bool queryAvailable;
        private bool filterMap;

        internal bool OpenDirectory
        {
            get
            {
                return queryAvailable;
            }
            set
            {
                queryAvailable = value;
            }
        }

        internal bool ChangeForm
        {
            get
            {
                return filterMap;
            }
            set
            {
                filterMap = value;
            }
        }
    }
}
