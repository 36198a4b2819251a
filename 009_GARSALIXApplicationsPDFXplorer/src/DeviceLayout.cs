using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Basic layout object class
    /// </summary>
    internal class DeviceLayout
    {
        #region Internal fields
        /// <summary>
        /// Children of this layout
        /// </summary>
        protected DeploymentDictionary keywordsID;
        /// <summary>
        /// Flag exposed through ResolvePane
        /// </summary>
        private bool aligned;
        /// <summary>
        /// Flag exposed through OpenOutline
        /// </summary>
        private bool isLastGroup;
        /// <summary>
        /// Flag exposed through JoinStub
        /// </summary>
        private bool isLastSibling;
        /// <summary>
        /// Associated designer window
        /// </summary>
        private ConfigDesigner designer;
        /// <summary>
        /// Preferred width for the control or item
        /// </summary>
        private double preferredWidth;
        /// <summary>
        /// Preferred height for the control or item
        /// </summary>
        private double preferredHeight;
        /// <summary>
        /// Text object associated with this layout object
        /// </summary>
        protected FileToken urlLength;
        /// <summary>
        /// The amount of distance from the inner border region to the inner content region
        /// </summary>
        protected int firstPropStore;
        #endregion

        #region Construction
        internal DeviceLayout()
        {
            this.keywordsID = new DeploymentDictionary();
            // The inner padding comes from a constant table and is fixed for each layout.
            this.firstPropStore = QueueHelper.SearchFile(1655907);
            this.urlLength = null;
        }
        #endregion

        #region Layout properties
        /// <summary>
        /// Returns the children of the layout
        /// </summary>
        internal DeploymentDictionary ListActivity
        {
            get
            {
                return this.keywordsID;
            }
        }
        /// <summary>
        /// Returns the maximum height required by a child
        /// </summary>
        internal double AttachView
        {
            get
            {
                double result = QueueHelper.ToggleAssistant(1655750);
                // Returns the starting value when there are no children. Otherwise it returns the
                // largest child height.
                for (int i = QueueHelper.SearchFile(1655758); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1655762))
                {
                    result = Math.Max(result, this.keywordsID[i].AttachView);
                }
                return result;
            }
        }
        /// <summary>
        /// Returns the maximum width required by a child
        /// </summary>
        internal double ExitProject
        {
            get
            {
                double result = QueueHelper.ToggleAssistant(1655766);
                for (int i = QueueHelper.SearchFile(1655774); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1655778))
                {
                    result = Math.Max(result, this.keywordsID[i].ExitProject);
                }
                return result;
            }
        }
        /// <summary>
        /// Returns the sum of the values of all children
        /// </summary>
        internal double CheckBookmark
        {
            get
            {
                // Sums the children's values, giving the total extent used when aligning in
                // PublishReference.
                double result = QueueHelper.ToggleAssistant(1655782);
                for (int i = QueueHelper.SearchFile(1655790); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1655794))
                {
                    result += this.keywordsID[i].CheckBookmark;
                }
                return result;
            }
        }
        internal bool ResolvePane
        {
            get
            {
                return this.aligned;
            }
            set
            {
                this.aligned = value;
            }
        }
        internal bool OpenOutline
        {
            get
            {
                return this.isLastGroup;
            }
            set
            {
                this.isLastGroup = value;
            }
        }
        internal bool JoinStub
        {
            get
            {
                return this.isLastSibling;
            }
            set
            {
                this.isLastSibling = value;
            }
        }
        /// <summary>
        /// Returns the associated designer window
        /// </summary>
        internal ConfigDesigner FormatTextFile
        {
            get
            {
                return this.designer;
            }
            set
            {
                this.designer = value;
            }
        }
        /// <summary>
        /// Returns or sets the preferred width
        /// </summary>
        internal double DisableOutline
        {
            get
            {
                return this.preferredWidth;
            }
            set
            {
                this.preferredWidth = value;
            }
        }
        /// <summary>
        /// Returns or sets the preferred height
        /// </summary>
        internal double SortEmulator
        {
            get
            {
                return this.preferredHeight;
            }
            set
            {
                this.preferredHeight = value;
            }
        }
        #endregion

        #region Instance operations

        /// <summary>
        /// Returns the laid out children
        /// </summary>
        internal virtual DeploymentDictionary OpenNetwork()
        {
            return this.keywordsID;
        }
        /// <summary>
        /// Calculates the offset of this layout within the available space
        /// </summary>
        internal static double PublishReference(DeviceLayout keywordsID, double windowAvailable)
        {
            // PublishReference requires a designer. A null FormatTextFile throws before any offset
            // is computed.
            double lockedHeight;
            // The locked designer's height is reserved only when a layout is attached and
            // OpenOutline is false. Otherwise a constant is used in its place.
            if ((keywordsID.FormatTextFile.BuildDevice != null) &&
                (keywordsID.OpenOutline == false))
            {
                lockedHeight = keywordsID.FormatTextFile.BuildDevice.CheckBookmark;
            }
            else
            {
                lockedHeight = QueueHelper.ToggleAssistant(1655798);
            }
            double reserved = lockedHeight;
            // Available space is the window extent minus the inner margin, the outer margin and
            // the locked designer's height. With a window of 200, inner margin 10, outer margin 5
            // and reserved 20, available is 165 and the starting offset is 30.
            double available = windowAvailable - keywordsID.FormatTextFile.SortEmulator - keywordsID.FormatTextFile.PublishReference - reserved;
            double offset = keywordsID.FormatTextFile.SortEmulator + reserved;
            // When OpenOutline is false, the decision is a constant. When it is true, it depends
            // on how the minimum height compares with a constant.
            bool addWidth = !keywordsID.OpenOutline
                ? QueueHelper.SearchFile(1655818) != 0
                : (keywordsID.FormatTextFile.DisableOutline < QueueHelper.ToggleAssistant(1655806) ? 1 : 0) == QueueHelper.SearchFile(1655814);
            if (addWidth)
            {
                offset += keywordsID.FormatTextFile.DisableOutline;
            }
            // This is the mirror of the test above. Which flag state lets the minimum height shift
            // the offset is swapped here, so both tests must change together.
            bool removeWidth = keywordsID.OpenOutline
                ? QueueHelper.SearchFile(1655830) != 0
                : keywordsID.FormatTextFile.DisableOutline < QueueHelper.ToggleAssistant(1655822);
            if (removeWidth)
            {
                offset -= keywordsID.FormatTextFile.DisableOutline;
            }

            // Align designers
            int alignment = (int)keywordsID.FormatTextFile.CheckBookmark;
            if (alignment == QueueHelper.SearchFile(1655834))
            {
                // The free space left after the children's summed extent is divided by a constant
                // factor before it is added to the offset.
                offset += (available - keywordsID.CheckBookmark) / QueueHelper.ToggleAssistant(1655838);
            }
            else if (alignment == QueueHelper.SearchFile(1655846))
            {
                // Pushes the content to the far edge. Continuing the example, if the children sum
                // to 100, the offset becomes 30 + 165 - 100 = 95.
                offset = offset + available - keywordsID.CheckBookmark;
            }
            return offset;
        }
        /// <summary>
        /// Add a layout object to the list of children
        /// </summary>
        /// <param name="keywordsID">Layout object to add</param>
        internal virtual void LoadOutline(AspectHelper keywordsID)
        {
            // Add child at end
            this.keywordsID.Add(keywordsID);
        }
        /// <summary>
        /// Combines adjacent children where possible.
        /// This is a preprocessing step for layout
        /// </summary>
        internal void BatchBuildToolbar()
        {
            int current = QueueHelper.SearchFile(1655850);
            // Number of next object with which to combine
            int next = QueueHelper.SearchFile(1655854);
            while (true)
            {
                // No more combination possible
                if ((next < keywordsID.Count ? 1 : 0) == QueueHelper.SearchFile(1655858))
                {
                    break;
                }
                // After a successful merge, next is left unchanged because RemoveAt shifts the
                // following child into that index. The merged child then tries to absorb it as
                // well.
                if (keywordsID[current].JoinStub(keywordsID[next]) == true)
                {
                    // Merge and delete the old one
                    keywordsID[current].FormatTextFile(keywordsID[next]);
                    this.keywordsID.RemoveAt(next);
                }
                else
                {
                    // Can't combine, try next one
                    current += QueueHelper.SearchFile(1655862);
                    next = current + QueueHelper.SearchFile(1655866);
                }
            }

        }
        /// <summary>
        /// Removes all empty text objects at end
        /// </summary>
        internal virtual void IncreaseXmlFile()
        {
            // Walks backwards from the last child. Non-text children are stepped over without
            // ending the scan.
            for (int i = this.keywordsID.Count - QueueHelper.SearchFile(1655874); (i < QueueHelper.SearchFile(1655899) ? 1 : 0) == QueueHelper.SearchFile(1655903); i -= QueueHelper.SearchFile(1655895))
            {
                FileToken token = this.keywordsID[i] as FileToken;
                if (token != null)
                {
                    char[] trimChars = new char[QueueHelper.SearchFile(1655878)];
                    // The trim characters are filled from a table before each token is trimmed, so
                    // the token's text is changed even when the token is kept.
                    QueueHelper.BuildFile(trimChars, 1655882);
                    token.UncheckDevice(trimChars);
                    if (token.SelectResource == "")
                    {
                        // Remove if empty
                        if (i > QueueHelper.SearchFile(1655891))
                        {
                            this.keywordsID.RemoveAt(i);
                        }
                    }
                    else
                        return;
                }
            }
        }
        /// <summary>
        /// Allocate Layout spaces
        /// </summary>
        internal virtual DeviceLayout ToggleBitmap()
        {
            // Returns a fresh, empty layout and does not copy this one's children or flags.
            return new DeviceLayout();
        }
        #endregion
    }

    /// <summary>
    /// Item type, a collection of layout objects
    /// </summary>
    internal class ImageType : System.Collections.ObjectModel.Collection<DeviceLayout>
    {
        internal ImageType()
        {
        }

        /// <summary>
        /// Calculates the overall amount of used height
        /// </summary>
        internal double ExtractControl
        {
            get
            {
                // Adds up the tallest child of each layout. Each layout therefore counts only its
                // tallest child, not the sum of all its children.
                double result = QueueHelper.ToggleAssistant(1655911);
                for (int i = QueueHelper.SearchFile(1655919); i < this.Count; i += QueueHelper.SearchFile(1655923))
                {
                    result += this[i].AttachView;
                }
                return result;
            }
        }
    }
}
