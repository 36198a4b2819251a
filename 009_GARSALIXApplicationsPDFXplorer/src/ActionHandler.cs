/*
 * Holds two plain settings classes and a growable buffer of doubles that is written at one end and
 * read from either end. GroupManager creates its list once and exposes it internally, and
 * PathDictionary only keeps what its setters receive. MenuStream keeps two indices, top and
 * bottom: ToggleAssistant advances top and writes there, BuildFile reads at top, DeleteDomain
 * reads and moves top back, and DeployEditor reads at bottom and moves bottom forward. Both
 * removal methods call LoadOutline to reset the indices when the size reaches a looked-up value,
 * and IncreaseXmlFile rotates a block of entries ending near top.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class GroupManager
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so changes callers make through
        /// ExtractControl change this manager's contents.
        /// </summary>
        private List<ToolbarStream> items;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GroupManager()
        {
            this.items = new List<ToolbarStream>();
        }

        internal List<ToolbarStream> ExtractControl
        {
            get { return this.items; }
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PathDictionary
    {
        private GroupManager groupManager;

        private ActivatorFactory activatorFactory;

        private double firstValue;

        private double secondValue;

        private int intValue;

        /// <summary>
        /// Leaves every field at its default (null references, zero numbers) until a setter assigns
        /// it.
        /// </summary>
        public PathDictionary()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GroupManager ToggleAssistant
        {
            get { return this.groupManager; }

            set { this.groupManager = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ActivatorFactory BuildFile
        {
            get { return this.activatorFactory; }

            set { this.activatorFactory = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double DeleteDomain
        {
            get { return this.firstValue; }

            set { this.firstValue = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double DeployEditor
        {
            get { return this.secondValue; }

            set { this.secondValue = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int LoadOutline
        {
            get { return this.intValue; }

            set { this.intValue = value; }
        }
    }

    internal class MenuStream
    {
        private bool flag;

        /// <summary>
        /// Live entries sit between bottom and top; the array only grows, when a push would run
        /// past its end.
        /// </summary>
        private double[] values;

        private int top;

        private int bottom;

        /// <summary>
        /// Chains to the other constructors, with the capacity and the flag both taken from
        /// QueueHelper lookups.
        /// </summary>
        internal MenuStream()
            : this(QueueHelper.SearchFile(110150))
        {
        }

        internal MenuStream(int capacity)
            : this(capacity, QueueHelper.SearchFile(110154) != 0)
        {
        }

        internal MenuStream(int capacity, bool flag)
        {
            this.values = new double[capacity];

            this.top = QueueHelper.SearchFile(110158);

            this.bottom = QueueHelper.SearchFile(110162);

            this.flag = flag;
        }

        internal int ToggleDialog
        {
            // The size is the gap between top and bottom plus a looked-up offset; the read and
            // removal methods compare it with looked-up values to detect the empty case.
            get { return top - bottom + QueueHelper.SearchFile(109978); }
        }

        internal void ToggleAssistant(double value)
        {
            // Grows before writing when the next top position would be past the end of the array. Array.Copy keeps
            // existing entries at the same positions, so bottom and top stay valid after the swap.
            if ((top + QueueHelper.SearchFile(109998) < values.Length ? 1 : 0) == QueueHelper.SearchFile(109982))
            {
                var grown = new double[values.Length + QueueHelper.SearchFile(109986)];

                Array.Copy(values, QueueHelper.SearchFile(109990), grown, QueueHelper.SearchFile(109994), values.Length);

                values = grown;
            }

            // Top moves before the write, so it always indexes the most recent entry, which is
            // what BuildFile and DeleteDomain read.
            top += QueueHelper.SearchFile(109998);

            values[top] = value;
        }

        internal double BuildFile()
        {
            // In the empty case this returns a fallback from QueueHelper.ToggleAssistant instead
            // of reading the array.
            if (ToggleDialog == QueueHelper.SearchFile(110002))
            {
                return QueueHelper.ToggleAssistant(110006);
            }

            return values[top];
        }

        internal double DeleteDomain()
        {
            if (ToggleDialog == QueueHelper.SearchFile(110014))
            {
                return QueueHelper.ToggleAssistant(110018);
            }

            // The entry is read before top moves, so the caller gets the removed value.
            var result = values[top];

            top -= QueueHelper.SearchFile(110026);

            // Once removals bring the size to the looked-up value, both indices are reset, so the
            // next pushes start again from the reset positions.
            if (ToggleDialog == QueueHelper.SearchFile(110030))
            {
                LoadOutline();
            }

            return result;
        }

        internal double DeployEditor()
        {
            double result = QueueHelper.ToggleAssistant(110034);

            if (ToggleDialog == QueueHelper.SearchFile(110042))
            {
                return QueueHelper.ToggleAssistant(110046);
            }

            // Reading at bottom gives first-in-first-out order here, while DeleteDomain gives
            // last-in-first-out order on the same data.
            result = values[bottom];

            bottom += QueueHelper.SearchFile(110054);

            if (ToggleDialog == QueueHelper.SearchFile(110058))
            {
                LoadOutline();
            }

            return result;
        }

        internal void LoadOutline()
        {
            top = QueueHelper.SearchFile(110062);

            bottom = QueueHelper.SearchFile(110066);
        }

        [System.Runtime.CompilerServices.IndexerName("ToggleBitmap")]
        internal double this[int index]
        {
            // The index is relative to bottom, so index zero stays the oldest live entry however
            // many DeployEditor has removed.
            get { return values[index + bottom]; }
        }

        internal void IncreaseXmlFile(int count, int shift)
        {
            // With a zero count or shift, a looked-up value decides whether to skip; otherwise it
            // skips when shift modulo count equals a looked-up value.
            bool skip = !(count != 0 && shift != 0)
                ? QueueHelper.SearchFile(110074) != 0
                : shift % count == QueueHelper.SearchFile(110070);

            if (skip)
            {
                return;
            }

            // C# remainder keeps the sign of shift, so a negative shift stays negative and selects
            // the backward loop below.
            shift %= count;

            var rotated = new double[count];

            // A positive shift walks the block forward from target, and a negative one walks it
            // backward from the end.
            if (shift > QueueHelper.SearchFile(110078))
            {
                var target = shift;

                for (var i = QueueHelper.SearchFile(110082);
                     i < count;
                     i += QueueHelper.SearchFile(110102))
                {
                    rotated[target] = this.values[top - count + QueueHelper.SearchFile(110086) + i];

                    target += QueueHelper.SearchFile(110090);

                    // When target passes the end of the scratch array, it wraps to a looked-up
                    // start position.
                    if ((target < rotated.Length ? 1 : 0) == QueueHelper.SearchFile(110094))
                    {
                        target = QueueHelper.SearchFile(110098);
                    }
                }
            }
            else
            {
                var target = rotated.Length + shift - QueueHelper.SearchFile(110106);

                for (var i = count - QueueHelper.SearchFile(110110);
                     (i < QueueHelper.SearchFile(110134) ? 1 : 0) == QueueHelper.SearchFile(110138);
                     i -= QueueHelper.SearchFile(110130))
                {
                    rotated[target] = this.values[top - (count - QueueHelper.SearchFile(110114) - i)];

                    target -= QueueHelper.SearchFile(110118);

                    // The backward walk wraps from the start of the scratch array to a position
                    // measured from its end.
                    if (target < QueueHelper.SearchFile(110122))
                    {
                        target = rotated.Length - QueueHelper.SearchFile(110126);
                    }
                }
            }

            // Writes the rotated block back over the same span ending near top; entries outside
            // that span are untouched.
            Array.Copy(rotated, QueueHelper.SearchFile(110142), this.values, top - rotated.Length + QueueHelper.SearchFile(110146), rotated.Length);
        }
    }
}
