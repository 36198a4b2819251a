namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.ComponentModel;
    using System.Text;

    /// <summary>
    /// A ToolbarStream holds a list of coordinates together with the channels that describe them.
    /// </summary>
    [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ToolbarStream
    {
        internal const int firstPropStore = 8;

        /// <summary>
        /// Represents the predefined channels string.
        /// </summary>
        internal static char[] linePosition = new char[] { 'X', 'Y', 'Z', 'W', '1' };

        /// <summary>
        /// Represents the masks for multiple channels.
        /// </summary>
        internal static int[] managerCache = new int[] { 0x0, 0x1, 0x1, 0x2, 0x1, 0x2, 0x2, 0x3, 0x1, 0x2, 0x2, 0x3, 0x2, 0x3, 0x3, 0x4 };

        protected byte[] activeWrapper;
        protected int nextUrl;
        protected int activePropStore;
        protected double[] rootVariable;
        protected int versionMap;
        protected int pathCollection;

        /// <summary>
        /// Initializes a new instance of the ToolbarStream class.
        /// </summary>
        internal ToolbarStream()
        {
            rootVariable = null;
            pathCollection = 4;
            versionMap = 0;
            activeWrapper = null;
            activePropStore = 4;
            nextUrl = 0;
        }

        /// <summary>
        /// Initializes a new instance of the ToolbarStream class.
        /// </summary>
        /// <param name="keywordsID">array of doubles representing a fixed number of vertices.</param>
        /// <param name="windowAvailable">start index of the point in the array.</param>
        /// <param name="firstCategory">number of elements in an array representing a concatenated list.</param>
        /// <param name="lastHandler">array of bytes representing a fixed number of channels per vertex.</param>
        /// <param name="previousLock">start index of the channels in the array.</param>
        /// <param name="uriSet">number of bytes in the array representing a concatenated list.</param>
        internal ToolbarStream(double[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, int uriSet)
        {
            rootVariable = new double[firstCategory];
            pathCollection = firstCategory;

            // Offsets and lengths are shifted by 3 because BlockCopy counts bytes and a double is
            // 8 bytes.
            System.Buffer.BlockCopy(keywordsID, windowAvailable << 3, rootVariable, 0, firstCategory << 3);

            activeWrapper = new byte[uriSet];
            activePropStore = uriSet;

            System.Buffer.BlockCopy(lastHandler, previousLock, activeWrapper, 0, uriSet);
        }

        /// <summary>
        /// Initializes a new instance of the ToolbarStream class.
        /// </summary>
        /// <param name="keywordsID">array of doubles representing a fixed number of vertices.</param>
        /// <param name="windowAvailable">array of bytes representing the channels of a vertex in an array.</param>
        internal ToolbarStream(double[] keywordsID, byte[] windowAvailable)
        {
            rootVariable = keywordsID;
            pathCollection = keywordsID.Length;
            versionMap = 0;
            activeWrapper = windowAvailable;
            activePropStore = windowAvailable.Length;
            nextUrl = 0;
        }

        /// <summary>
        /// Initializes a new instance of the ToolbarStream class.
        /// </summary>
        /// <param name="keywordsID">point instance that will be copied.</param>
        internal ToolbarStream(ToolbarStream keywordsID)
        {
            rootVariable = new double[keywordsID.rootVariable.Length];
            pathCollection = rootVariable.Length;

            System.Buffer.BlockCopy(keywordsID.rootVariable, 0, rootVariable, 0, keywordsID.rootVariable.Length << 3);

            activeWrapper = new byte[keywordsID.activeWrapper.Length];
            activePropStore = activeWrapper.Length;

            // The copy always starts both offsets at zero, even when the source starts elsewhere.
            System.Buffer.BlockCopy(keywordsID.activeWrapper, 0, activeWrapper, 0, keywordsID.activeWrapper.Length);
        }

        /// <summary>
        /// Gets an array of bytes representing the channels of a single vertex.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public byte[] DeleteEditor { get { return activeWrapper; } }

        /// <summary>
        /// Gets the start index of the channels in the array.
        /// </summary>
        public int CopyProcess { get { return nextUrl; } }

        /// <summary>
        /// Gets the number of bytes in the array representing a concatenated list.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int DisableAddin { get { return activePropStore; } }

        /// <summary>
        /// Gets an array of doubles representing a fixed number of vertices.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] UncheckDevice { get { return rootVariable; } }

        /// <summary>
        /// Gets the start index of the point in the array.
        /// </summary>
        public int ToggleMenu { get { return versionMap; } }

        /// <summary>
        /// Gets the number of elements in an array representing a concatenated list.
        /// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int LoadConnection { get { return pathCollection; } }

        /// <summary>
        /// Gets the bounds of the coordinates held in this object.
        /// </summary>
        /// <param name="keywordsID">min for the x dimension</param>
        /// <param name="windowAvailable">min for the y dimension</param>
        /// <param name="firstCategory">maximal value for the x dimension</param>
        /// <param name="lastHandler">maximal value for the y dimension</param>
        internal void OpenStream(ref double keywordsID, ref double windowAvailable, ref double firstCategory, ref double lastHandler)
        {
            // Starting bounds of plus and minus 1e7 assume coordinates lie inside that range; an
            // empty list returns them unchanged.
            keywordsID = 1e7;
            windowAvailable = 1e7;
            firstCategory = -1e7;
            lastHandler = -1e7;

            // Coordinates are stored as x, y pairs, so the loop steps by two.
            for (int i = versionMap; i < versionMap + pathCollection; i += 2)
            {
                if (rootVariable[i] < keywordsID)
                {
                    keywordsID = rootVariable[i];
                }

                if (rootVariable[i] > firstCategory)
                {
                    firstCategory = rootVariable[i];
                }

                if (rootVariable[i + 1] < windowAvailable)
                {
                    windowAvailable = rootVariable[i + 1];
                }

                if (rootVariable[i + 1] > lastHandler)
                {
                    lastHandler = rootVariable[i + 1];
                }
            }
        }

        /// <summary>
        /// Joins a given point instance to the current one.
        /// </summary>
        /// <param name="keywordsID">point that will be joined.</param>
        internal virtual void ResolvePane(ToolbarStream keywordsID)
        {
            double[] temp = new double[rootVariable.Length + keywordsID.LoadConnection];

            System.Buffer.BlockCopy(rootVariable, 0, temp, 0, rootVariable.Length << 3);

            // Only the used range of the joined instance is appended, but the whole of this
            // instance's arrays is kept.
            System.Buffer.BlockCopy(keywordsID.rootVariable, keywordsID.versionMap << 3, temp, rootVariable.Length << 3, keywordsID.LoadConnection << 3);

            pathCollection = temp.Length - versionMap;
            rootVariable = temp;

            byte[] tmp = new byte[activeWrapper.Length + keywordsID.activeWrapper.Length];

            System.Buffer.BlockCopy(activeWrapper, 0, tmp, 0, activeWrapper.Length);

            System.Buffer.BlockCopy(keywordsID.activeWrapper, keywordsID.nextUrl, tmp, activeWrapper.Length, keywordsID.activePropStore);

            activePropStore = activeWrapper.Length + keywordsID.activePropStore - nextUrl;
            activeWrapper = tmp;
        }

        internal virtual void OpenOutline()
        {
        }

        /// <summary>
        /// Transforms the coordinates held in this object.
        /// </summary>
        /// <param name="keywordsID">transformation that will be applied.</param>
        internal void GenerateView(AffineTransform keywordsID)
        {
            GenerateView(keywordsID, 0);
        }

        /// <summary>
        /// Transforms the coordinates held in this object.
        /// </summary>
        /// <param name="keywordsID">transformation that will be applied.</param>
        /// <param name="windowAvailable">start entry for the vertex instance</param>
        internal void GenerateView(AffineTransform keywordsID, int windowAvailable)
        {
            // Transforms coordinates in place, from the chosen entry to the end of the used range.
            keywordsID.TransformPoints(rootVariable, versionMap + windowAvailable, pathCollection - windowAvailable);
        }

        /// <summary>
        /// Checks whether the coordinates describe an axis-aligned rectangle.
        /// </summary>
        /// <returns>returns an array of four doubles holding the minimum x, minimum y, maximum x and maximum y of the rectangle. Null if no rectangle is present.</returns>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] AllocateTemplate()
        {
            double keywordsID = 1e7, windowAvailable = 1e7, firstCategory = -1e7, lastHandler = -1e7;

            // A rectangle must begin with code 0, 1 or 2, which here is treated as a move.
            if (activeWrapper.Length == 0 || activeWrapper[nextUrl] > 2)
            {
                return null;
            }

            int p = versionMap;
            double pointsDown = rootVariable[p++], pointsRight = rootVariable[p++];

            if (pointsDown < keywordsID) keywordsID = pointsDown;
            if (pointsRight < windowAvailable) windowAvailable = pointsRight;
            if (pointsDown > firstCategory) firstCategory = pointsDown;
            if (pointsRight > lastHandler) lastHandler = pointsRight;

            double pointsDownFirst = pointsDown, pointsRightFirst = pointsRight;
            double pointsDownCurrent = 0.0, pointsRightCurrent = 0.0;

            int val = 1;
            int i = nextUrl + 1;

            while (i < nextUrl + activePropStore)
            {
                // A second code 0 within the shape ends the test with no rectangle.
                if (activeWrapper[i] == 0)
                    return null;

                pointsDownCurrent = rootVariable[p];
                pointsRightCurrent = rootVariable[p + 1];

                if (pointsDownCurrent < keywordsID) keywordsID = pointsDownCurrent;
                if (pointsRightCurrent < windowAvailable) windowAvailable = pointsRightCurrent;
                if (pointsDownCurrent > firstCategory) firstCategory = pointsDownCurrent;
                if (pointsRightCurrent > lastHandler) lastHandler = pointsRightCurrent;

                // Each new point must change exactly one of x or y, so every edge is horizontal or
                // vertical.
                if ((pointsDown == pointsDownCurrent && pointsRight != pointsRightCurrent) ||
                    (pointsDown != pointsDownCurrent && pointsRight == pointsRightCurrent))
                {
                    pointsDown = pointsDownCurrent;
                    pointsRight = pointsRightCurrent;
                    val++;
                }
                else
                {
                    return null;
                }

                p += 2;
                i++;

                // Four corners end the scan; the remaining codes decide whether the shape closes.
                if (val == 4)
                {
                    break;
                }
            }

            // Three corners cannot form a closed rectangle.
            if (val == 3)
            {
                return null;
            }

            if (i == nextUrl + activePropStore)
            {
                return null;
            }

            bool isQuad = false;
            // With code 1 the shape closes back to the first corner, so that final edge must be
            // axis-aligned too, and only short closing code runs may follow.
            if (activeWrapper[i] == 1)
            {
                if ((pointsDown == pointsDownFirst && pointsRight != pointsRightFirst) ||
                    (pointsDown != pointsDownFirst && pointsRight == pointsRightFirst))
                {
                    bool a1 = i + 1 == nextUrl + activePropStore;
                    bool b1 = false;
                    bool b2 = false;
                    bool c3 = false;
                    if (!a1)
                    {
                        b1 = activeWrapper[i + 1] == 2 && i + 2 == nextUrl + activePropStore;
                        b2 = activeWrapper[i + 1] == 0 && i + 2 == nextUrl + activePropStore;
                        if (i + 2 < nextUrl + activePropStore)
                        {
                            c3 = activeWrapper[i + 1] == 0 && activeWrapper[i + 2] == 4 && i + 3 == nextUrl + activePropStore;
                        }
                    }

                    isQuad = a1 || b1 || b2 || c3;
                }
            }
            else if (activeWrapper[i] == 2)
            {
                // With code 2 the next point must return exactly to the first corner.
                if (rootVariable[p] == pointsDownFirst && rootVariable[p + 1] == pointsRightFirst)
                {
                    if (i + 1 == nextUrl + activePropStore ||
                        (activeWrapper[i + 1] == 3 && i + 2 == nextUrl + activePropStore))
                    {
                        isQuad = true;
                    }
                }
            }

            if (!isQuad)
                return null;

            double[] quad = new double[4];

            quad[0] = keywordsID;
            quad[1] = windowAvailable;
            quad[2] = firstCategory;
            quad[3] = lastHandler;

            return quad;
        }

        /// <summary>
        /// Creates a point using a given rectangle.
        /// </summary>
        /// <param name="keywordsID">array of 4 doubles holding the bounds of the rectangle</param>
        /// <returns>the new instance.</returns>
        internal static ToolbarStream ReplaceFunction(double[] keywordsID)
        {
            // Corners are ordered min x min y, min x max y, max x max y, max x min y, then the
            // first corner again, where the last edge ends.
            double[] point = new double[10];

            point[0] = keywordsID[0];
            point[1] = keywordsID[1];
            point[2] = keywordsID[0];
            point[3] = keywordsID[3];

            point[4] = keywordsID[2];
            point[5] = keywordsID[3];
            point[6] = keywordsID[2];
            point[7] = keywordsID[1];
            point[8] = keywordsID[0];
            point[9] = keywordsID[1];

            // Channel codes give a move to the first corner, three edges to the remaining corners
            // and an edge that closes the shape back to the first corner.
            byte[] chan = new byte[] { 0, 1, 1, 1, 1 };

            return new ToolbarStream(point, chan);
        }

        /// <summary>
        /// Gets a string representation of this object.
        /// </summary>
        /// <returns>a string representation of this object.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            int pc = versionMap;
            for (int c = nextUrl, numChannels; c < nextUrl + activePropStore; c++)
            {
                // Writes the coordinates a code consumes before the letter that stands for the
                // code.
                numChannels = managerCache[activeWrapper[c]];
                while ((--numChannels) > -1)
                {
                    sb.AppendFormat("{0} ", rootVariable[pc++]);
                }

                sb.AppendFormat("{0}", linePosition[activeWrapper[c]]);
            }

            return sb.ToString();
        }
    }
}
