/*
 * Wraps the dictionary for one node of a 3D scene, holding a name, an opacity, a visibility flag
 * and a twelve-number matrix. A new node sets Opacity at construction. One built from a file keeps
 * its dictionary as it is, and SortEmulator exposes it so PDF3DNodeCollection can place it in its
 * array. Every property reads or writes its entry on each access.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DNode
    {
        private PDFCosDictionary dictionary;

        public PDF3DNode()
        {
            dictionary = new PDFCosDictionaryContainer();
            // The setter clamps 100.00 to 1.0, so a new node stores an O entry of 1.0, the same
            // value the getter uses as its default.
            this.Opacity = 100.00;
        }

        internal PDF3DNode(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return dictionary;
            }
            set
            {
                dictionary = value;
            }
        }

        /// <summary>
        /// The setter throws ArgumentNullException for "" as well as for null, so a name cannot be
        /// cleared through it. The getter passes the key "N" and null to UpdateDevice.
        /// </summary>
        public string Name
        {
            get
            {
                return dictionary.UpdateDevice("N", null);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value", "name couldn't be null or empty");
                }

                dictionary[PDFNames.N] = new PDFCosString(value);
            }
        }

        public double Opacity
        {
            get
            {
                return dictionary.DeleteDomain("O", 1.0);
            }
            // Out-of-range values are clamped rather than rejected: 1.5 becomes 1.0 and -3 becomes
            // 0.0.
            set
            {
                if (value < 0.0)
                {
                    value = 0.0;
                }
                if (value > 1.0)
                {
                    value = 1.0;
                }
                dictionary[PDFNames.O] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// The getter passes the key "V" and true to RebuildPartition. The constructor writes no V
        /// entry.
        /// </summary>
        public bool Visible
        {
            get
            {
                return dictionary.RebuildPartition("V", true);
            }
            set
            {
                dictionary[PDFNames.V] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// The setter demands exactly 12 numbers and throws ArgumentOutOfRangeException for any
        /// other length, writing nothing; null writes null under M. The getter converts the stored
        /// array through Search and does not check its length.
        /// </summary>
        public double[] Matrix
        {
            get
            {
                double[] result = null;

                PDFCosArray id = dictionary[PDFNames.M] as PDFCosArray;
                if (id != null)
                {
                    result = id.Search();
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    // check preconditions
                    if (value.Length != 12)
                    {
                        throw new ArgumentOutOfRangeException("value", "The value for the TM should have a length of 12");
                    }

                    PDFCosArray id = new PDFCosArray(value);
                    dictionary[PDFNames.M] = id;
                }
                else
                {
                    dictionary[PDFNames.M] = null;
                }
            }
        }
    }
}
