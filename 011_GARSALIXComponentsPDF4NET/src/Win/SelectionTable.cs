/*
 * Holds a COS dictionary set up with S as MCD and a P sub-dictionary carrying one TF string. It
 * exposes entries of that dictionary as properties whose setters write straight into whichever
 * dictionary is current.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SelectionTable
    {
        private PDFCosDictionaryContainer dictionary;
        private ContextEditor data;

        internal SelectionTable()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.S] = PDFNames.MCD;

            PDFCosDictionary properties = new PDFCosDictionary();
            properties[PDFNames.TF] = new PDFCosString(ConditionType.CloneToolbox(23755));

            dictionary[PDFNames.P] = properties;
        }

        internal PDFCosDictionaryContainer BatchBuildPath
        {
            get
            {
                return dictionary;
            }
            set
            {
                // Replacing the dictionary drops the entries built so far. The data field keeps
                // its value but is not written into the new dictionary's D entry.
                dictionary = value;
            }
        }

        internal string DeployMenu
        {
            get
            {
                // The getter reads through AttachAspect with a CloneToolbox key and "" as the
                // second argument, while the setter writes N directly.
                return dictionary.AttachAspect(ConditionType.CloneToolbox(14652), "");
            }
            set
            {
                dictionary[PDFNames.N] = new PDFCosString(value);
            }
        }

        public string CheckPlugin
        {
            get
            {
                // Follows the same pattern as DeployMenu, with the setter writing CT.
                return dictionary.AttachAspect(ConditionType.CloneToolbox(23748), "");
            }
            set
            {
                dictionary[PDFNames.CT] = new PDFCosString(value);
            }
        }

        internal ContextEditor SortWindow
        {
            get
            {
                return data;
            }
            set
            {
                // The field and the D entry are set together: a linked object puts its
                // BatchBuildPath under D, and null sets D to null.
                data = value;

                if (data != null)
                {
                    dictionary[PDFNames.D] = data.BatchBuildPath;
                }
                else
                {
                    dictionary[PDFNames.D] = null;
                }
            }
        }
    }
}
