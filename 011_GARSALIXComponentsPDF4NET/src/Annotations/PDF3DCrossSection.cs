/*
 * Wraps the dictionary for one cross section of a 3D view and translates its entries to and from
 * .NET types. A new instance starts with PO set to 0.5 and IV set to false. An instance built from
 * a file adopts its dictionary as it is, and SortEmulator exposes it so
 * PDF3DCrossSectionCollection can place it in its array. Each property reads or writes its entry
 * on every access, and assigning null to an array or colour property writes null under its key.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Geometry;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DCrossSection
    {
        private PDFCosDictionary dictionary;

        public PDF3DCrossSection()
        {
            dictionary = new PDFCosDictionaryContainer();
            dictionary[PDFNames.PO] = new PDFCosNumber(0.5);
            dictionary[PDFNames.IV] = new PDFCosBoolean(false);
        }

        internal PDF3DCrossSection(PDFCosDictionary dictionary)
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
        /// The setter requires exactly three numbers, e.g. {0, 0, 10}; a two-element array throws
        /// ArgumentOutOfRangeException before anything is written. The getter converts whatever
        /// array is stored through Search without checking its length.
        /// </summary>
        public double[] CenterOfRotation
        {
            get
            {
                double[] result = null;

                PDFCosArray id = dictionary[PDFNames.C] as PDFCosArray;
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
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("value", "The value for the Center of rotation should have a length of 3");
                    }

                    PDFCosArray id = new PDFCosArray(value);
                    dictionary[PDFNames.C] = id;
                }
                else
                {
                    dictionary[PDFNames.C] = null;
                }
            }
        }

        /// <summary>
        /// Elements may be null, and each null maps to a PDFCosNull entry and back, so {null, 90.0,
        /// null} round-trips unchanged.
        /// </summary>
        public object[] Orientation
        {
            get
            {
                object[] result = null;

                PDFCosArray id = dictionary[PDFNames.O] as PDFCosArray;
                if (id != null)
                {
                    result = new object[id.Length];

                    for (int i = 0; i < result.Length; i++)
                    {
                        // A PDFCosNull element becomes null and any other element is read as a
                        // number. The result therefore has the stored array's length, which the
                        // getter does not check.
                        if (id.HideNetwork(i) is PDFCosNull)
                        {
                            result[i] = null;
                        }
                        else
                        {
                            result[i] = id.GetElementAsNumber(i);
                        }
                    }
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    // check preconditions
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("value", "The specified array shall have a length of 3");
                    }

                    PDFCosArray id = new PDFCosArray();
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] == null)
                        {
                            id.Add(new PDFCosNull());
                        }
                        else
                        {
                            // The cast unboxes, so each non-null element must be a boxed double: a
                            // boxed int such as 90 throws InvalidCastException, while 90.0 is
                            // accepted.
                            id.Add(new PDFCosNumber((double)value[i]));
                        }
                    }

                    dictionary[PDFNames.O] = id;
                }
                else
                {
                    dictionary[PDFNames.O] = null;
                }
            }
        }

        /// <summary>
        /// The setter clamps into 0..1 instead of throwing, so 1.7 is stored as 1.0 and -0.2 as
        /// 0.0. The getter passes the key "PO" and 0.5 to DeleteDomain.
        /// </summary>
        public double Opacity
        {
            get
            {
                return dictionary.DeleteDomain("PO", 0.5);
            }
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
                dictionary[PDFNames.PO] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Stored as four elements: the name DeviceRGB followed by three components in 0..1. The
        /// getter requires length 4, skips element 0 and rounds each component as value*255 + 0.5,
        /// so 0.2 becomes 51. An array of any other length reads as null.
        /// </summary>
        public PDFRgbColor Color
        {
            get
            {
                PDFRgbColor result = null;

                PDFCosArray id = dictionary[PDFNames.PC] as PDFCosArray;
                if (id != null)
                {
                    if (id.Length == 4)
                    {
                        byte r = (byte)((id.GetElementAsNumber(1) * 255) + 0.5);
                        byte g = (byte)((id.GetElementAsNumber(2) * 255) + 0.5);
                        byte b = (byte)((id.GetElementAsNumber(3) * 255) + 0.5);

                        result = new PDFRgbColor(r, g, b);
                    }
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    PDFCosArray g = new PDFCosArray();
                    g.Add(new PDFCosName("DeviceRGB"));
                    g.Add(new PDFCosNumber(value.R / 255.0));
                    g.Add(new PDFCosNumber(value.G / 255.0));
                    g.Add(new PDFCosNumber(value.B / 255.0));

                    dictionary[PDFNames.PC] = g;
                }
                else
                {
                    dictionary[PDFNames.PC] = null;
                }
            }
        }

        /// <summary>
        /// The getter passes the key "IV" and false to RebuildPartition, and the public constructor
        /// writes false to the same entry.
        /// </summary>
        public bool VisibleIntersection
        {
            get
            {
                return dictionary.RebuildPartition("IV", false);
            }
            set
            {
                dictionary[PDFNames.IV] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Uses the same four-element layout and conversion as Color, but under IC, so the two
        /// colours are set independently.
        /// </summary>
        public PDFRgbColor IntersectionColor
        {
            get
            {
                PDFRgbColor result = null;

                PDFCosArray id = dictionary[PDFNames.IC] as PDFCosArray;
                if (id != null)
                {
                    if (id.Length == 4)
                    {
                        byte r = (byte)((id.GetElementAsNumber(1) * 255) + 0.5);
                        byte g = (byte)((id.GetElementAsNumber(2) * 255) + 0.5);
                        byte b = (byte)((id.GetElementAsNumber(3) * 255) + 0.5);

                        result = new PDFRgbColor(r, g, b);
                    }
                }

                return result;
            }
            set
            {
                if (value != null)
                {
                    PDFCosArray g = new PDFCosArray();
                    g.Add(new PDFCosName("DeviceRGB"));
                    g.Add(new PDFCosNumber(value.R / 255.0));
                    g.Add(new PDFCosNumber(value.G / 255.0));
                    g.Add(new PDFCosNumber(value.B / 255.0));

                    dictionary[PDFNames.IC] = g;
                }
                else
                {
                    dictionary[PDFNames.IC] = null;
                }
            }
        }
    }
}
