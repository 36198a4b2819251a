/*
 * Models a square markup annotation whose state lives entirely in its annotation dictionary: each
 * property getter reads an entry, and each setter writes or removes one and then raises
 * NotifyPropertyChanged. Interior color, border width and rectangle use standard entries, while
 * hatch type, color and width are kept under private "/GARSALIX:" keys. Most setters compare
 * against the current value first, so an unchanged assignment writes nothing and fires no
 * notification. CreateAppearance turns the dictionary as it stands into a normal appearance stream
 * and installs it under /AP.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    // 1.6 4.10.5 Square Annotations
    [Serializable]
    public class PDFSCAnnotation : PDFMarkupAnnotation, System.Runtime.Serialization.ISerializable
    {
        // 构造函数
        internal PDFSCAnnotation() : base()
        {
            // New annotations get the subtype here and then pick up their defaults through the
            // BorderWidth and Color setters, so those values are written into the dictionary and
            // not only held in memory.
            this.GetAnnotationDictionary().SetNameEntry("/Subtype", "/Square");

            // 默认线宽为1
            this.BorderWidth = 1;

            // 默认边框颜色为红色
            this.Color = new PDFRgbColor(255, 0, 0);
        }
        /// <summary>
        /// Wraps an existing object and applies none of the defaults, so a loaded annotation keeps
        /// whatever border, color and subtype its dictionary already holds.
        /// </summary>
        internal PDFSCAnnotation(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
        }
        protected PDFSCAnnotation(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 获取或设置填充颜色，可以设置为null
        /// </summary>
        public PDFRgbColor InteriorColor
        {
            set
            {
                // When the new value equals the current color, nothing is written and no change is
                // reported.
                if (InteriorColor != value)
                {
                    if (value != null)
                    {
                        // 转换成RGB颜色
                        double[] rgb = new double[3] 
                            { 
                                value.R / 255f, 
                                value.G / 255f, 
                                value.B / 255f
                            };
                        // Colors are stored as an /IC array of three reals in the range 0 to 1,
                        // each byte divided by 255; for example R 255, G 128, B 0 becomes about
                        // [1, 0.502, 0].
                        this.GetAnnotationDictionary().SetNumberArray("/IC", rgb);
                    }
                    else
                    {
                        // Null deletes /IC, so the getter afterwards finds no array.
                        this.GetAnnotationDictionary().RemoveEntry("/IC");
                    }

                    this.NotifyPropertyChanged("InteriorColor", true);
                }
            }
            get
            {
                PDFArray pdfArray = this.GetAnnotationDictionary()["/IC"] as PDFArray;

                // The as cast yields null whenever the stored array does not convert to an RGB
                // color.
                return PDFDeviceColor.FromPdfArray(pdfArray) as PDFRgbColor;
            }
        }

        public PDFHatchType HatchType
        {
            get
            {
                PDFHatchType result = PDFHatchType.None;

                // The hatch type is stored as a PDF name, "/" plus the enum member name; a missing
                // entry reads as the empty default and therefore gives None.
                string value = this.GetAnnotationDictionary().GetText("/GARSALIX:HatchType", "");
                if (value.Length > 0)
                {
                    // The leading slash is dropped before parsing. Parsing ignores case, and a
                    // name that is not an enum member leaves the result at None through the empty
                    // catch.
                    value = value.Substring(1);
                    try
                    {
                        result = (PDFHatchType)Enum.Parse(typeof(PDFHatchType), value, true);
                    }
                    catch { }
                }

                return result;
            }
            set
            {
                // Because the comparison uses the decoded current value, setting None on an
                // annotation that has no entry writes nothing.
                if (value != this.HatchType)
                {
                    this.GetAnnotationDictionary().SetNameEntry("/GARSALIX:HatchType", "/" + value.ToString());

                    this.NotifyPropertyChanged("HatchType", true);
                }
            }
        }

        public PDFRgbColor HatchColor
        {
            set
            {
                if (this.HatchColor != value)
                {
                    if (value != null)
                    {
                        // 转换成RGB颜色
                        double[] rgb = new double[3] 
                            { 
                                value.R / 255f, 
                                value.G / 255f, 
                                value.B / 255f 
                            };

                        // Uses the same 0 to 1 RGB array layout as /IC, but under the private
                        // hatch key.
                        this.GetAnnotationDictionary().SetNumberArray("/GARSALIX:HatchColor", rgb);
                    }
                    else
                    {
                        this.GetAnnotationDictionary().RemoveEntry("/GARSALIX:HatchColor");
                    }

                    this.NotifyPropertyChanged("HatchColor", true);
                }
            }
            get
            {
                return PDFDeviceColor.FromPdfArray(this.GetAnnotationDictionary()["/GARSALIX:HatchColor"] as PDFArray) as PDFRgbColor;
            }
        }

        public double HatchWidth
        {
            get
            {
                // An absent entry reads as 0.
                return this.GetAnnotationDictionary().GetNumber("/GARSALIX:HatchWidth", 0);
            }
            set
            {
                // 线宽不能小于0
                if (value < 0) value = 0;

                // Unlike the color setters, this setter has no equality check, so every assignment
                // rewrites the entry and raises a notification, even when the width is unchanged.
                this.GetAnnotationDictionary().SetReal("/GARSALIX:HatchWidth", value);

                this.NotifyPropertyChanged("HatchWidth", true);
            }
        }

        /// <summary>
        /// 获取或设置边框线宽
        /// </summary>
        public double BorderWidth
        {
            set
            {
                // 线宽不能小于0
                if (value < 0) value = 0;

                // A positive width goes into /W of the /BS border style dictionary, and /BS is
                // created if absent; setting 2.5 yields /BS << /W 2.5 >>.
                if (value != 0)
                {
                    PDFDictionary dict = this.GetAnnotationDictionary().GetDictionary("/BS", null);
                    if (dict == null)
                    {
                        dict = new PDFDictionary();
                        this.GetAnnotationDictionary().SetDictionary("/BS", dict);
                    }

                    dict.SetReal("/W", value);
                }
                else
                {
                    // Zero, including a negative value clamped above, removes /W and drops /BS
                    // only once it has no other entries, so other border style entries survive.
                    PDFDictionary dict = this.GetAnnotationDictionary().GetDictionary("/BS", null);
                    if (dict != null)
                    {
                        dict.RemoveEntry("/W");
                        if (dict.Count == 0)
                        {
                            this.GetAnnotationDictionary().RemoveEntry("/BS");
                        }
                    }
                }

                this.NotifyPropertyChanged("BorderWidth", true);
            }
            get
            {
                double result = 0;

                // A missing /BS or /W reads as 0.
                PDFDictionary pdfDictionary = this.GetAnnotationDictionary().GetDictionary("/BS", null);
                if (pdfDictionary != null)
                {
                    result = pdfDictionary.GetNumber("/W", 0);
                }

                return result;
            }
        }

        public override PDFRectangle PDFRectangle
        {
            get
            {
                return base.PDFRectangle;
            }
            set
            {
                // Null is rejected before anything is stored.
                if (value == null)
                {
                    throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
                }
                else
                {
                    // The corners are normalized so that lower-left never exceeds upper-right; LLX
                    // 100 and URX 50 become 50 and 100. The swap edits the caller's rectangle
                    // object itself.
                    if (value.LLX > value.URX)
                    {
                        double temp = value.LLX;
                        value.LLX = value.URX;
                        value.URX = temp;
                    }

                    if (value.LLY > value.URY)
                    {
                        double temp = value.LLY;
                        value.LLY = value.URY;
                        value.URY = temp;
                    }
                }

                // The rectangle is stored as the raw four-number array under /Rect, replacing any
                // previous rectangle.
                this.GetAnnotationDictionary()["/Rect"] = value.RawRectArray;

                this.NotifyPropertyChanged("PDFRectangle", true);
            }
        }

        internal override void CreateAppearance()
        {
            // The appearance is built from the dictionary as it is now, so later property changes
            // are not reflected until this runs again.
            PDFCosObject appearanceObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(this.GetAnnotationDictionary(), null, null);
            this.appearance = new PDFAnnotationAppearance(appearanceObject);

            PDFDictionary dict = new PDFDictionary();
            dict["/N"] = this.appearance.GetCosObject();
            // A new /AP dictionary holding only /N replaces any existing one, so earlier /R or /D
            // appearances are dropped.
            this.GetAnnotationDictionary()["/AP"] = dict;

            this.isStandardAppearance = true;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // This class declares no fields of its own, so only the base data is written.
            base.GetObjectData(info, context);
        }
    }
}
