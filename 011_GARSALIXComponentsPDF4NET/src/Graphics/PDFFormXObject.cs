/*
 * Wraps a PDF form XObject stream and exposes a PDFCanvas whose ToggleFunction is that same
 * stream. There are three ways to build one. It can be built from a width and height, which writes
 * Type, Subtype, an origin-based BBox and a ProcSet resource. It can adopt an existing cos stream
 * and keep its data. It can be built from an image, which draws the image once according to its
 * orientation. Width and Height are computed from the BBox entry. The Measure, PointData,
 * TransparencyGroup and Matrix setters keep a field and the matching dictionary key in step,
 * assigning null to the key when given null.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    public class PDFFormXObject : PDFContentStreamContainer
    {
        private PDFCanvas _graphics;
        private Spatial.PDFMeasure _measure;
        private Spatial.PDFPointData _ptData;

        /// <summary>
        /// Gets the cos dictionary.
        /// </summary>
        /// <value>The cos dictionary.</value>
        public PDFCosDictionary CosDictionary
        {
            // Exposes the same dictionary object held by the base class, so edits made through it
            // change this form directly.
            get { return contentStreamContainer; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFFormXObject"/> class.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public PDFFormXObject(double width, double height)
            : base(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream())
        {
            // Type XObject plus Subtype Form is what marks this stream as a form XObject in PDF.
            contentStreamContainer[PDFNames.Type] = PDFNames.XObject;
            contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
            
            // The box starts at the origin. For example, width 200 and height 100 give [0 0 200
            // 100], and Width later returns 200 - 0 = 200.
            PDFCosArray bbox = new PDFCosArray(new double[] { 0, 0, width, height });
            contentStreamContainer[PDFNames.BBox] = bbox;

            // The ProcSet lists PDF, Text, ImageB and ImageC and is stored under Resources.
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(new PDFCosName("PDF"));
            procSet.Add(new PDFCosName("Text"));
            procSet.Add(new PDFCosName("ImageB"));
            procSet.Add(new PDFCosName("ImageC"));

            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSet;
            contentStreamContainer[PDFNames.Resources] = resources;

            _graphics = new PDFCanvas(this);
            _graphics.ToggleFunction = contentStreamContainer as PDFCosStream;
            _graphics.ToggleFunction.InternalStream = new PDFBlockStream();

            PageHelper.DetachQueue(_graphics.ToggleFunction.InternalStream, 0, 0, width, height, 0);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="cosFormXObject">The cos form XObject.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PDFFormXObject(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream cosFormXObject)
            : base(cosFormXObject)
        {
            // Adopting an existing stream only forces Subtype. Type, BBox and the stream data are
            // kept as read, and no new PDFBlockStream is assigned.
            contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
            this._graphics = new PDFCanvas(this);
            this._graphics.ToggleFunction = this.contentStreamContainer as PDFCosStream;
            // If the stream already carries a Group dictionary, TransparencyGroup is filled from
            // it through PDFGroupXObject.FindProject. Otherwise it stays null.
            PDFCosDictionary group = contentStreamContainer[PDFNames.Group] as PDFCosDictionary;
            if (group != null)
            {
                this._group = PDFGroupXObject.FindProject(group);
            }
        }

        internal PDFFormXObject(PDFImage image)
            : base(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream())
        {
            contentStreamContainer[PDFNames.Type] = PDFNames.XObject;
            contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;

            // The form's box takes the image's logical size, so Width and Height of the result
            // equal LogicalWidth and LogicalHeight.
            double width = image.LogicalWidth;
            double height = image.LogicalHeight;
            PDFCosArray bbox = new PDFCosArray(new double[] { 0, 0, width, height });
            contentStreamContainer[PDFNames.BBox] = bbox;

            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(new PDFCosName("PDF"));
            procSet.Add(new PDFCosName("Text"));
            procSet.Add(new PDFCosName("ImageB"));
            procSet.Add(new PDFCosName("ImageC"));

            PDFCosDictionary resources = new PDFCosDictionary();
            resources[PDFNames.ProcSet] = procSet;
            contentStreamContainer[PDFNames.Resources] = resources;

            _graphics = new PDFCanvas(this);
            _graphics.ToggleFunction = contentStreamContainer as PDFCosStream;
            _graphics.ToggleFunction.InternalStream = new PDFBlockStream();

            PageHelper.DetachQueue(_graphics.ToggleFunction.InternalStream, 0, 0, width, height, 0);

            PDFImageOrientation orientation = image.Orientation;
            image.Orientation = PDFImageOrientation.TopLeft;

            // Every case draws into the same width-by-height box. For example, BottomRight places
            // the image at (width, height) turned 180 degrees. RightTop and LeftBottom pass height
            // and width swapped as the drawn size because of their quarter turn.
            switch (orientation)
            {
                case PDFImageOrientation.TopLeft:
                    PDFSize _size = _graphics.DrawImage(image, 0, 0, width, height);
                    break;
                case PDFImageOrientation.TopRight:
                    PDFSize _size1 = _graphics.DrawImage(image, 0, 0, width, height, 0, PDFFlipDirection.HorizontalFlip);
                    break;
                case PDFImageOrientation.BottomRight:
                    PDFSize _size2 = _graphics.DrawImage(image, width, height, width, height, 180);
                    break;
                case PDFImageOrientation.BottomLeft:
                    PDFSize _size3 = _graphics.DrawImage(image, width, height, width, height, 180, PDFFlipDirection.HorizontalFlip);
                    break;
                case PDFImageOrientation.LeftTop:
                    PDFSize _size4 = _graphics.DrawImage(image, width, 0, width, height, -90, PDFFlipDirection.HorizontalFlip);
                    break;
                case PDFImageOrientation.RightTop:
                    PDFSize _size5 = _graphics.DrawImage(image, width, 0, height, width, -90);
                    break;
                case PDFImageOrientation.RightBottom:
                    PDFSize _size6 = _graphics.DrawImage(image, 0, height, width, height, 90, PDFFlipDirection.HorizontalFlip);
                    break;
                case PDFImageOrientation.LeftBottom:
                    PDFSize _size7 = _graphics.DrawImage(image, 0, height, height, width, 90);
                    break;
                // Any orientation not listed is drawn the same way as TopLeft.
                default:
                    PDFSize _size8 = _graphics.DrawImage(image, 0, 0, width, height);
                    break;
            }

            image.Orientation = orientation;
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        /// <value>The width.</value>
        public virtual double Width
        {
            get
            {
                // This expects BBox to be a four-number array. For example, [10 20 210 120] gives
                // 210 - 10 = 200.
                PDFCosArray bbox = contentStreamContainer[PDFNames.BBox] as PDFCosArray;
                double llx = bbox.GetElementAsNumber(0);
                double urx = bbox.GetElementAsNumber(2);
                return urx - llx;
            }
        }

        /// <summary>
        /// Gets the height.
        /// </summary>
        /// <value>The height.</value>
        public virtual double Height
        {
            get
            {
                // Same pattern with the y values. For [10 20 210 120] this gives 120 - 20 = 100.
                PDFCosArray bbox = contentStreamContainer[PDFNames.BBox] as PDFCosArray;
                double lly = bbox.GetElementAsNumber(1);
                double ury = bbox.GetElementAsNumber(3);
                return ury - lly;
            }
        }

        /// <summary>
        /// Gets the canvas.
        /// </summary>
        /// <value>The canvas.</value>
        public PDFCanvas Canvas
        {
            get { return _graphics; }
        }

        internal override void BatchBuildMenu()
        {
            // Two six-number sets go to PageHelper.SplitWindow on the canvas stream. The first
            // carries Height, which is read from the current BBox on each call.
            PageHelper.SplitWindow(_graphics.ToggleFunction.InternalStream, 1, 0, 0, 1, 0, this.Height);
            PageHelper.SplitWindow(_graphics.ToggleFunction.InternalStream, 1, 0, 0, -1, 0, 0);
        }

        internal override void RemoveWindow()
        {
            // Unlike the size constructor, which passes an origin-based box, this passes all four
            // current BBox values to DetachQueue.
            PDFCosArray bbox = contentStreamContainer[PDFNames.BBox] as PDFCosArray;
            double llx = bbox.GetElementAsNumber(0);
            double lly = bbox.GetElementAsNumber(1);
            double urx = bbox.GetElementAsNumber(2);
            double ury = bbox.GetElementAsNumber(3);
            PageHelper.DetachQueue(_graphics.ToggleFunction.InternalStream, llx, lly, urx, ury, 0);
        }

        /// <summary>
        /// Returns null unless Resources, then Properties, then the entry whose key equals
        /// lastHandler are all present. That entry must also be a dictionary container whose Type
        /// is OCG.
        /// </summary>
        internal override Graphics.OptionalContent.PDFOptionalContentGroup SaveDirectory(string lastHandler)
        {
            Graphics.OptionalContent.PDFOptionalContentGroup group = null;

            PDFCosDictionary dict = this.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (dict != null)
            {
                PDFCosDictionary properties = dict[PDFNames.Properties] as PDFCosDictionary;
                if (properties != null)
                {
                    foreach (string curKey in properties.Keys)
                    {
                        if (curKey == lastHandler)
                        {
                            PDFCosDictionaryContainer ocgDict = properties[curKey] as PDFCosDictionaryContainer;
                            if (ocgDict != null)
                            {
                                // The "" default means an entry with no Type fails this test and
                                // is skipped.
                                if (ocgDict.GetKeyValueAsString(PDFNames.Type, "") == "OCG")
                                {
                                    // A matching entry is wrapped as an optional content group
                                    // with DefaultState On.
                                    group = new GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroup(ocgDict);
                                    group.DefaultState = GARSALIX.Components.PDF4NET.Graphics.OptionalContent.PDFOptionalContentGroupDefaultState.On;
                                }
                            }
                        }
                    }
                }
            }

            return group;
        }

        /// <summary>
        /// Gets or sets the Measure.
        /// </summary>
        /// <value>The Measure.</value>
        public Spatial.PDFMeasure Measure
        {
            get { return _measure; }
            set
            {
                // The field keeps the wrapper, while the dictionary gets its EditPath object under
                // Measure.
                _measure = value;

                if (_measure != null)
                    contentStreamContainer[PDFNames.Measure] = (PDFCosObject)_measure.EditPath;
                else
                    contentStreamContainer[PDFNames.Measure] = null;
            }
        }

        /// <summary>
        /// Gets or sets the PtData.
        /// </summary>
        /// <value>The PtData.</value>
        public Spatial.PDFPointData PointData
        {
            get { return _ptData; }
            set
            {
                // The same pairing as Measure: the wrapper stays in the field, and its
                // SortEmulator object is stored under PtData.
                _ptData = value;

                if (_ptData != null)
                    contentStreamContainer[PDFNames.PtData] = (PDFCosObject)_ptData.SortEmulator;
                else
                    contentStreamContainer[PDFNames.PtData] = null;
            }
        }

        /// <summary>
        /// Gets or sets a group attributes dictionary to be used when this form is used
        /// as a transparency group
        /// </summary>
        /// <value>The group.</value>
        public PDFGroupXObject TransparencyGroup
        {
            // May be non-null without ever being set, when the cos-stream constructor found an
            // existing Group entry.
            get { return _group; }
            set
            {
                _group = value;

                if (_group != null)
                    contentStreamContainer[PDFNames.Group] = (PDFCosObject)_group.SortEmulator;
                else
                    contentStreamContainer[PDFNames.Group] = null;
            }
        }

        /// <summary>
        /// Gets or sets an array of six numbers specifying an affine transformation
        /// to be concatenated with the current transformation matrix (CTM) to map the form
        /// space into user space
        /// </summary>
        /// <value>The matrix.</value>
        public PDFMatrix Matrix
        {
            get
            {
                // Yields null when Matrix is missing, is not an array, or does not hold exactly
                // six numbers. A new PDFMatrix is built on each read.
                PDFMatrix matrix = null;
                PDFCosArray arrayMatrix = contentStreamContainer[PDFNames.Matrix] as PDFCosArray;
                if (arrayMatrix != null)
                {
                    if (arrayMatrix.Length == 6)
                    {
                        matrix = new PDFMatrix(arrayMatrix.Search());
                    }
                }
                return matrix;
            }
            set
            {
                if (value != null)
                {
                    // The order M11, M12, M21, M22, TX, TY follows PDF's [a b c d e f] matrix
                    // layout.
                    contentStreamContainer[PDFNames.Matrix] = new PDFCosArray(new double[] { value.M11, value.M12, value.M21,
                                                                                     value.M22, value.TX, value.TY });
                }
                else
                {
                    contentStreamContainer[PDFNames.Matrix] = null;
                }
            }
        }

        /// <summary>
        /// Backing field for TransparencyGroup, also written by the cos-stream constructor.
        /// </summary>
        private PDFGroupXObject _group;


        /// <summary>
        /// Held only in this object. Unlike the properties above, its setter writes nothing into
        /// the dictionary.
        /// </summary>
        private LogicalStructure.PDFStructureElement _sElement;

        /// <summary>
        /// Gets or sets the structure element.
        /// </summary>
        /// <value>The structure element.</value>
        public LogicalStructure.PDFStructureElement StructureElement
        {
            get { return _sElement; }
            set { _sElement = value; }
        }
    }
}
