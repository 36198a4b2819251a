using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class representing a bounding box.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A bounding box specifies a rectangle <c>[Xmin,Xmax] x [Ymin,Ymax]</c>.
    /// </para>
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ReferenceInfo
    {
        #region Fields (4) 

        /// <summary>
        /// X kordinate of the top left point of the reference box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int keywordsID;
        /// <summary>
        /// Y kordinate of the top left point of the reference box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int windowAvailable;
        /// <summary>
        /// X kordinate of the bottom right point of the reference box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int firstCategory;
        /// <summary>
        /// Y kordinate of the bottom right point of the reference box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int lastHandler;

        #endregion Fields 

        #region Constructors (4) 

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceInfo"/> class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceInfo"/> class
        /// from the specified kordinates.
        /// </summary>
        /// <param name="keywordsID">X top-left kordinate.</param>
        /// <param name="windowAvailable">Y top-left kordinate.</param>
        /// <param name="firstCategory">X bottom-right kordinate.</param>
        /// <param name="lastHandler">Y bottom-right kordinate.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // Values are stored as given, without reordering. Callers that need min <= max call
            // DeleteDomain afterwards, unlike the double constructor.
            this.keywordsID = keywordsID;
            this.firstCategory = firstCategory;
            this.windowAvailable = windowAvailable;
            this.lastHandler = lastHandler;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceInfo"/> class.
        /// </summary>
        /// <param name="keywordsID">Other ReferenceInfo</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo(ReferenceInfo keywordsID)
        {
            // Field-by-field copy. The new box does not share state with the source.
            this.keywordsID = keywordsID.keywordsID;
            windowAvailable = keywordsID.windowAvailable;
            firstCategory = keywordsID.firstCategory;
            lastHandler = keywordsID.lastHandler;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceInfo"/> class.
        /// </summary>
        /// <param name="keywordsID">X top-left kordinate.</param>
        /// <param name="windowAvailable">Y top-left kordinate.</param>
        /// <param name="firstCategory">X bottom-right kordinate.</param>
        /// <param name="lastHandler">Y bottom-right kordinate.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
        {
            // The double constructor always stores ordered, integer-snapped corners, through the
            // static BuildFile.
            BuildFile(
                    keywordsID,
                    windowAvailable,
                    firstCategory,
                    lastHandler,
                    out this.keywordsID,
                    out this.windowAvailable,
                    out this.firstCategory,
                    out this.lastHandler
                );
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Width of this ReferenceInfo
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ToggleDialog
        {
            get
            {
                // Width is right minus left, so it is negative for a box that has not been
                // normalised.
                return firstCategory - keywordsID;
            }
        }

        /// <summary>
        /// Height of this ReferenceInfo
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ToggleAssistant
        {
            get
            {
                return lastHandler - windowAvailable;
            }
        }

        #endregion Properties 

        #region Public Methods (7) 

        /// <summary>
        /// Orders the given kordinates and rounds them to integer kordinates.
        /// </summary>
        /// <param name="keywordsID">X value of the top-left kordinate.</param>
        /// <param name="windowAvailable">Y value of the top-left kordinate.</param>
        /// <param name="firstCategory">X value of the bottom-right kordinate.</param>
        /// <param name="lastHandler">Y value of the bottom-right kordinate.</param>
        /// <param name="previousLock">Rounded X top-left kordinate.</param>
        /// <param name="uriSet">Rounded Y top-left kordinate.</param>
        /// <param name="urlCollection">Rounded X bottom-right kordinate.</param>
        /// <param name="urlLength">Rounded Y bottom-right kordinate.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void BuildFile(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, out int previousLock, out int uriSet, out int urlCollection, out int urlLength)
        {
            // Corners are swapped first so that floor always applies to the smaller value and
            // ceiling to the larger one.
            if (keywordsID > firstCategory)
            {
                double temp = firstCategory;
                firstCategory = keywordsID;
                keywordsID = temp;
            }

            if (windowAvailable > lastHandler)
            {
                double temp = lastHandler;
                lastHandler = windowAvailable;
                windowAvailable = temp;
            }

            // Offsets are applied before rounding: the lower bounds are floored and the upper
            // bounds are ceiled, so values within that offset of an integer snap to it.
            previousLock = (int)Math.Floor(keywordsID + QueueHelper.ToggleAssistant(82717));
            uriSet = (int)Math.Floor(windowAvailable + QueueHelper.ToggleAssistant(82725));
            urlCollection = (int)Math.Ceiling(firstCategory - QueueHelper.ToggleAssistant(82733));
            urlLength = (int)Math.Ceiling(lastHandler - QueueHelper.ToggleAssistant(82741));
        }

        /// <summary>
        /// Ensure this bounding box is in the correct orientation.
        /// Given that <c>Xmin</c> and <c>Xmax</c> should be distinct values, <c>Xmax</c> is always
        /// greater than <c>Xmin</c>, and conversely, <c>Xmin</c> is always less that <c>Xmax</c>. The
        /// same applies for the other points <c>Ymin</c> and <c>Ymax</c>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeleteDomain()
        {
            // Swaps in place, so after this call the left value <= the right value and the top
            // value <= the bottom value. Equal values are left as they are.
            if (keywordsID > firstCategory)
            {
                int temp = firstCategory;
                firstCategory = keywordsID;
                keywordsID = temp;
            }

            if (windowAvailable > lastHandler)
            {
                int temp = lastHandler;
                lastHandler = windowAvailable;
                windowAvailable = temp;
            }
        }

        /// <summary>
        /// Expand the box if necessary by the provided kordinates.
        /// </summary>
        /// <param name="keywordsID">X value of the top-left kordinate.</param>
        /// <param name="windowAvailable">Y value of the top-left kordinate.</param>
        /// <param name="firstCategory">X value of the bottom-right kordinate.</param>
        /// <param name="lastHandler">Y value of the bottom-right kordinate.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeployEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // Grows the box to cover the given corners. It never shrinks, and it assumes both this
            // box and the arguments are already ordered.
            this.keywordsID = Math.Min(this.keywordsID, keywordsID);
            this.windowAvailable = Math.Min(this.windowAvailable, windowAvailable);
            this.firstCategory = Math.Max(this.firstCategory, firstCategory);
            this.lastHandler = Math.Max(this.lastHandler, lastHandler);
        }

        /// <summary>
        /// Compares the overlap of this bounding box with the provided kordinates.
        /// </summary>
        /// <param name="keywordsID">X value of the top-left kordinate.</param>
        /// <param name="windowAvailable">Y value of the top-left kordinate.</param>
        /// <param name="firstCategory">X value of the bottom-right kordinate.</param>
        /// <param name="lastHandler">Y value of the bottom-right kordinate.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool LoadOutline(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
        {
            // Overlap rectangle of the two boxes. The boxes overlap only when both its width and
            // its height are positive, so boxes that merely touch along an edge do not count.
            int left = Math.Max(this.keywordsID, keywordsID);
            int top = Math.Max(this.windowAvailable, windowAvailable);
            int right = Math.Min(this.firstCategory, firstCategory);
            int bottom = Math.Min(this.lastHandler, lastHandler);
            return ((right <= left) ? QueueHelper.SearchFile(82749) : ((bottom > top) ? 1 : 0)) != 0;
        }

        /// <summary>
        /// Splits this rectangle into new <see cref="ReferenceInfo"/> instances.
        /// </summary>
        /// <param name="keywordsID">the amount of constructed rectangles</param>
        /// <returns>
        /// <see cref="ReferenceInfo"/> array, where it's length is the amount of constructed rectangles.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceInfo[] ToggleBitmap(int keywordsID)
        {
            // Only two split counts are handled. Any other count returns null, so callers must
            // check the result.
            ReferenceInfo[] data = null;
            if (keywordsID == QueueHelper.SearchFile(82753))
            {
                data = new ReferenceInfo[keywordsID];
                IncreaseXmlFile(this, data, QueueHelper.SearchFile(82761));
            }
            else if (keywordsID == QueueHelper.SearchFile(82757))
            {
                // Four-way split: the box is halved once into slots 0 and 1, then each half is
                // halved again, overwriting its own slot and the slot after it. The order of these
                // calls matters because each one reads a slot written earlier.
                data = new ReferenceInfo[QueueHelper.SearchFile(82765)];
                IncreaseXmlFile(this, data, QueueHelper.SearchFile(82769));
                IncreaseXmlFile(data[QueueHelper.SearchFile(82773)], data, QueueHelper.SearchFile(82777));
                IncreaseXmlFile(data[QueueHelper.SearchFile(82781)], data, QueueHelper.SearchFile(82785));
            }
            return data;
        }

        private static void IncreaseXmlFile(ReferenceInfo keywordsID, ReferenceInfo[] windowAvailable, int firstCategory)
        {
            // Width and height are read before the slot is written, because the source may be the
            // same instance the array slot holds.
            int width = keywordsID.ToggleDialog;
            int height = keywordsID.ToggleAssistant;

            // Left part
            windowAvailable[firstCategory] = new ReferenceInfo(keywordsID.keywordsID, keywordsID.windowAvailable,
                (keywordsID.keywordsID + (width / QueueHelper.SearchFile(82789))),
                 keywordsID.lastHandler
                );

            // Right part
            windowAvailable[firstCategory + QueueHelper.SearchFile(82793)] = new ReferenceInfo(windowAvailable[firstCategory].firstCategory, keywordsID.windowAvailable,
                (windowAvailable[firstCategory].firstCategory + (width - windowAvailable[firstCategory].ToggleDialog)),
                 keywordsID.lastHandler
                );
        }

        /// <summary>
        /// Converts this instance to a double array.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] OpenNetwork()
        {
            // Array order is left, top, right, bottom, matching the field order.
            double[] returnArray = new double[QueueHelper.SearchFile(82797)];
            returnArray[QueueHelper.SearchFile(82801)] = keywordsID;
            returnArray[QueueHelper.SearchFile(82805)] = windowAvailable;
            returnArray[QueueHelper.SearchFile(82809)] = firstCategory;
            returnArray[QueueHelper.SearchFile(82813)] = lastHandler;
            return returnArray;
        }

        #endregion Public Methods 

        #region Static Methods (4) 

        /// <summary>
        /// Static method of the intersection function,
        /// it returns a new instance of the overlapping rectangle.
        /// </summary>
        /// <param name="keywordsID">this rectangle</param>
        /// <param name="windowAvailable">other rectangle</param>
        /// <returns>
        /// the overlapping rectangle.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ReferenceInfo ListActivity(ReferenceInfo keywordsID, ReferenceInfo windowAvailable)
        {
            // A box whose left value exceeds its right value counts as empty, and the other box
            // instance is returned as it is, without a copy.
            if (keywordsID.keywordsID > keywordsID.firstCategory) return windowAvailable;
            if (windowAvailable.keywordsID > windowAvailable.firstCategory) return keywordsID;

            ReferenceInfo union = new ReferenceInfo(QueueHelper.SearchFile(82817), QueueHelper.SearchFile(82821), QueueHelper.SearchFile(82825), QueueHelper.SearchFile(82829));
            // A zero-width box gives the preset box built above.
            if ((byte)(((keywordsID.keywordsID == keywordsID.firstCategory) ? QueueHelper.SearchFile(82833) : ((windowAvailable.keywordsID == windowAvailable.firstCategory) ? 1 : 0))) != 0) return union;

            // Overlap takes the larger left and top values and the smaller right and bottom
            // values. If the result is inverted, it is reset to a single fixed value on every
            // side.
            union.keywordsID = keywordsID.keywordsID < windowAvailable.keywordsID ? windowAvailable.keywordsID : keywordsID.keywordsID;
            union.windowAvailable = keywordsID.windowAvailable >= windowAvailable.windowAvailable ? keywordsID.windowAvailable : windowAvailable.windowAvailable;
            union.firstCategory = keywordsID.firstCategory > windowAvailable.firstCategory ? windowAvailable.firstCategory : keywordsID.firstCategory;
            union.lastHandler = keywordsID.lastHandler > windowAvailable.lastHandler ? windowAvailable.lastHandler : keywordsID.lastHandler;
            if ((byte)(((union.firstCategory < union.keywordsID) ? QueueHelper.SearchFile(82837) : ((union.lastHandler < union.windowAvailable) ? 1 : 0))) != 0)
                union.keywordsID = union.windowAvailable = union.firstCategory = union.lastHandler = QueueHelper.SearchFile(82841);

            return union;
        }

        /// <summary>
        /// Static method of the intersection function,
        /// it stores the overlapping rectangle in <c>firstCategory</c>.
        /// </summary>
        /// <param name="keywordsID">this rectangle</param>
        /// <param name="windowAvailable">other rectangle</param>
        /// <param name="firstCategory">location to hold the overlapping rectangle</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ListActivity(ReferenceInfo keywordsID, ReferenceInfo windowAvailable, ref ReferenceInfo firstCategory)
        {
            // Writes into the existing instance, except in the two empty-input cases. There the
            // ref is pointed at an input box, so later changes to the result also change that
            // input.
            if (keywordsID.keywordsID > keywordsID.firstCategory) firstCategory = windowAvailable;
            else if (windowAvailable.keywordsID > windowAvailable.firstCategory) firstCategory = keywordsID;
            else if ((byte)(((keywordsID.keywordsID == keywordsID.firstCategory) ? QueueHelper.SearchFile(82845) : ((windowAvailable.keywordsID == windowAvailable.firstCategory) ? 1 : 0))) != 0)
                firstCategory.keywordsID = firstCategory.windowAvailable = firstCategory.firstCategory = firstCategory.lastHandler = QueueHelper.SearchFile(82849);
            else
            {
                firstCategory.keywordsID = keywordsID.keywordsID < windowAvailable.keywordsID ? windowAvailable.keywordsID : keywordsID.keywordsID;
                firstCategory.windowAvailable = keywordsID.windowAvailable < windowAvailable.windowAvailable ? windowAvailable.windowAvailable : keywordsID.windowAvailable;
                firstCategory.firstCategory = keywordsID.firstCategory > windowAvailable.firstCategory ? windowAvailable.firstCategory : keywordsID.firstCategory;
                firstCategory.lastHandler = keywordsID.lastHandler > windowAvailable.lastHandler ? windowAvailable.lastHandler : keywordsID.lastHandler;
                if ((byte)(((firstCategory.firstCategory < firstCategory.keywordsID) ? QueueHelper.SearchFile(82853) : ((firstCategory.lastHandler < firstCategory.windowAvailable) ? 1 : 0))) != 0)
                    firstCategory.keywordsID = firstCategory.windowAvailable = firstCategory.firstCategory = firstCategory.lastHandler = QueueHelper.SearchFile(82857);
            }
        }

        /// <summary>
        /// Static method of the union function,
        /// it returns the smallest rectangle enclosing both rectangles.
        /// </summary>
        /// <param name="keywordsID">this rectangle</param>
        /// <param name="windowAvailable">other rectangle</param>
        /// <returns>
        /// the enclosing rectangle.
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ReferenceInfo AttachView(ReferenceInfo keywordsID, ReferenceInfo windowAvailable)
        {
            // The result box is built before the early returns, but those returns hand back one of
            // the input instances instead.
            ReferenceInfo intersection = new ReferenceInfo(QueueHelper.SearchFile(82861), QueueHelper.SearchFile(82865), QueueHelper.SearchFile(82869), QueueHelper.SearchFile(82873));

            // An inverted or zero-width box contributes nothing, so the other box is returned by
            // reference.
            if (keywordsID.keywordsID > keywordsID.firstCategory) return windowAvailable;
            if (windowAvailable.keywordsID > windowAvailable.firstCategory) return keywordsID;
            if (keywordsID.keywordsID == keywordsID.firstCategory) return windowAvailable;
            if (windowAvailable.keywordsID == windowAvailable.firstCategory) return keywordsID;

            // Enclosing box: the smaller left and top values and the larger right and bottom
            // values.
            intersection.keywordsID = keywordsID.keywordsID < windowAvailable.keywordsID ? keywordsID.keywordsID : windowAvailable.keywordsID;
            intersection.windowAvailable = keywordsID.windowAvailable < windowAvailable.windowAvailable ? keywordsID.windowAvailable : windowAvailable.windowAvailable;
            intersection.firstCategory = keywordsID.firstCategory > windowAvailable.firstCategory ? keywordsID.firstCategory : windowAvailable.firstCategory;
            intersection.lastHandler = keywordsID.lastHandler > windowAvailable.lastHandler ? keywordsID.lastHandler : windowAvailable.lastHandler;
            return intersection;
        }

        /// <summary>
        /// Static method for comparing two rectangles.
        /// </summary>
        /// <param name="keywordsID">the rectangle to test with.</param>
        /// <param name="windowAvailable">the other rectangle</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool ExitProject(ReferenceInfo keywordsID, ReferenceInfo windowAvailable)
        {
            // The three coordinates are compared first. If any differs, the fixed value is
            // returned; otherwise the result depends on the fourth coordinate.
            return
                (
                    !((keywordsID.keywordsID == windowAvailable.keywordsID)
                    && (keywordsID.windowAvailable == windowAvailable.windowAvailable)
                    && (keywordsID.firstCategory == windowAvailable.firstCategory))
                        ? QueueHelper.SearchFile(82877)
                        : ((keywordsID.lastHandler == windowAvailable.lastHandler) ? 1 : 0)
                ) != 0;
        }

        /// <summary>
        /// Returns the <see cref="T:System.String"></see> representation of the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override string ToString()
        {
            // The format string must take four placeholders, in the order left, top, right,
            // bottom.
            string formatString = LineManager.ExtractControl(350887);
            object[] parameters = new object[QueueHelper.SearchFile(82881)];
            parameters[QueueHelper.SearchFile(82885)] = keywordsID;
            parameters[QueueHelper.SearchFile(82889)] = windowAvailable;
            parameters[QueueHelper.SearchFile(82893)] = firstCategory;
            parameters[QueueHelper.SearchFile(82897)] = lastHandler;
            return string.Format(formatString, parameters);
        }

        #endregion Static Methods 
    }
}
