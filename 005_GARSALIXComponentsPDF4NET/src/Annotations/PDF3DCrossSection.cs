/*
 * Wraps one 3D cross-section dictionary and turns its entries into typed values. The centre,
 * orientation and colour properties convert between PDF arrays and .NET arrays or PDFRgbColor.
 * Opacity is clamped into 0–1, and array setters check lengths before writing. Setting any of
 * these properties to null assigns null to its entry. A new instance writes only /PO 0.5 and /IV
 * false.
 */
namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;

    using System;

    /// <summary>
    /// Cross-section of the 3D artwork.
    /// </summary>
    public class PDF3DCrossSection
    {
        /// <summary>
        /// This dictionary is the only state; CloneServer hands it to a collection that links it
        /// into the parent's /SA array.
        /// </summary>
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Constructor of PDF3DCrossSection class.
        /// </summary>
        public PDF3DCrossSection()
        {
            this.dictionary = new PDFCosDictionaryContainer();
            this.dictionary[PDFNames.PO] = new PDFCosNumber(0.5);
            this.dictionary[PDFNames.IV] = new PDFCosBoolean(false);
        }

        /// <summary>
        /// Adopts an existing dictionary unchanged, so entries such as /PO may be absent and are
        /// then answered by the getters' fallback values.
        /// </summary>
        internal PDF3DCrossSection(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Returns center of rotation.
        /// </summary>
        public double[] CenterOfRotation
        {
            // Returns null when /C is missing or is not an array; the array length is not checked
            // on read.
            get
            {
                double[] result = null;

                PDFCosArray ax = this.dictionary[PDFNames.C] as PDFCosArray;

                if (ax != null)
                {
                    result = ax.AllocateBuilder();
                }

                return result;
            }
            set
            {
                // Writes require exactly three numbers, so a two-element array throws
                // ArgumentOutOfRangeException and writes nothing.
                if (value != null)
                {
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("Center", "Center array must have 3 elements.");
                    }
                    PDFCosArray c = new PDFCosArray(value);
                    this.dictionary[PDFNames.C] = c;
                }
                else
                {
                    this.dictionary[PDFNames.C] = null;
                }
            }
        }
        /// <summary>
        /// Getter and setter of orientation array.
        /// </summary>
        public object[] Orientation
        {
            // PDF null elements become null entries and all others become numbers, so [null 0 90]
            // reads as { null, 0.0, 90.0 }.
            get
            {
                object[] result = null;
                PDFCosArray ax = this.dictionary[PDFNames.O] as PDFCosArray;
                if (ax != null)
                {
                    result = new object[ax.Length];
                    for (int i = 0; i < result.Length; i++)
                    {
                        if (ax.ReduceIcon(i) is PDFCosNull)
                        {
                            result[i] = null;
                        }
                        else
                        {
                            result[i] = ax.GetElementAsNumber(i);
                        }
                    }
                }
                return result;
            }
            set
            {
                // Exactly three elements are required; each non-null element must be a boxed
                // double, since the cast unboxes it and a boxed int would throw.
                if (value != null)
                {
                    if (value.Length != 3)
                    {
                        throw new ArgumentOutOfRangeException("Orientation", "Orientation array must have 3 elements.");
                    }
                    PDFCosArray o = new PDFCosArray();
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (value[i] == null)
                        {
                            o.Add(new PDFCosNull());
                        }
                        else
                        {
                            o.Add(new PDFCosNumber((double)value[i]));
                        }
                    }
                    this.dictionary[PDFNames.O] = o;
                }
                else
                {
                    this.dictionary[PDFNames.O] = null;
                }
            }
        }

        /// <summary>
        /// Getter and setter of opacity level.
        /// </summary>
        public double Opacity
        {
            get
            {
                // The second argument, 0.5, is the same value the parameterless constructor
                // writes.
                return this.dictionary.ProcessStub("/PO", 0.5);
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: 1.7 writes 1 and -0.2
                // writes 0.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 1)
                {
                    value = 1;
                }
                this.dictionary[PDFNames.PO] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Getter and setter of cross-section color.
        /// </summary>
        public PDFRgbColor Color
        {
            get
            {
                PDFRgbColor clr = null;

                PDFCosArray pc = this.dictionary[PDFNames.PC] as PDFCosArray;

                if (pc != null)
                {
                    // The array holds a colour space name followed by three components, so only
                    // four-element arrays are read and element 0 is skipped; the name itself is
                    // not checked.
                    if (pc.Length == 4)
                    {
                        // Components are scaled to 0–255 and rounded by adding 0.5 before
                        // truncation: 0.5 gives 127.5 + 0.5 = 128.
                        byte red = (byte)((pc.GetElementAsNumber(1) * 255) + 0.5);
                        byte green = (byte)((pc.GetElementAsNumber(2) * 255) + 0.5);
                        byte blue = (byte)((pc.GetElementAsNumber(3) * 255) + 0.5);
                        clr = new PDFRgbColor(red, green, blue);
                    }
                }
                return clr;
            }
            set
            {
                // Writes the layout the getter expects, /DeviceRGB and then R/255, G/255, B/255;
                // red 128 is stored as about 0.50196 and reads back as 128.
                if (value != null)
                {
                    PDFCosArray c = new PDFCosArray();
                    c.Add(new PDFCosName("/DeviceRGB"));
                    c.Add(new PDFCosNumber(value.R / 255.0));
                    c.Add(new PDFCosNumber(value.G / 255.0));
                    c.Add(new PDFCosNumber(value.B / 255.0));
                    this.dictionary[PDFNames.PC] = c;
                }
                else
                {
                    this.dictionary[PDFNames.PC] = null;
                }
            }
        }

        /// <summary>
        /// Getter and setter of intesection visibility.
        /// </summary>
        public bool VisibleIntersection
        {
            // Reads /IV as a boolean; false matches the constructor's default.
            get { return this.dictionary.DisposePartition("/IV", false); }
            set { this.dictionary[PDFNames.IV] = new PDFCosBoolean(value); }
        }
     
        /// <summary>
        /// Getter and setter of intersection color.
        /// </summary>
        public PDFRgbColor IntersectionColor
        {
            get
            {
                PDFRgbColor clr = null;

                PDFCosArray ic = this.dictionary[PDFNames.IC] as PDFCosArray;

                if (ic != null)
                {
                    // Uses the same four-element layout and rounding as Color, so it reads back
                    // the /IC array that the setter writes.
                    if (ic.Length == 4)
                    {
                        byte red = (byte)((ic.GetElementAsNumber(1) * 255) + 0.5);
                        byte green = (byte)((ic.GetElementAsNumber(2) * 255) + 0.5);
                        byte blue = (byte)((ic.GetElementAsNumber(3) * 255) + 0.5);
                        clr = new PDFRgbColor(red, green, blue);
                    }
                }
                return clr;
            }
            set
            {
                if (value != null)
                {
                    PDFCosArray c = new PDFCosArray();
                    c.Add(new PDFCosName("/DeviceRGB"));
                    c.Add(new PDFCosNumber(value.R / 255.0));
                    c.Add(new PDFCosNumber(value.G / 255.0));
                    c.Add(new PDFCosNumber(value.B / 255.0));
                    this.dictionary[PDFNames.IC] = c;
                }
                else
                {
                    this.dictionary[PDFNames.IC] = null;
                }
            }
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
