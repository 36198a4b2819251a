/*
 * Holds a set of flag bits and draws shapes from them. PageList keeps the flags in managerCache,
 * exposes each bit as a bool property, and reports a fixed value of 2 through BuildDevice. Its
 * virtual drawing methods do nothing. The static factory IncreaseForm returns a MemoryOptions only
 * for SolutionTree.Rectangular. MemoryOptions fills and outlines a rectangle using the brush's
 * ToggleAssistant fill and ToggleDialog pen. When any flag is set, it traces the outline through
 * RecordSeek instead, where each of eight points (corners and edge midpoints) gets either an arc
 * or straight lines depending on its bit. ExitProject draws a 5-pixel dot.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class PageList
    {
        /// <summary>
        /// These are single-bit flags for managerCache. Nesting has the same value, 0x8, as Append,
        /// so both test the same bit. Mask 0xff covers all eight bits.
        /// </summary>
        internal const int Nesting = 0x8;
        internal const int SingleThreadApartment = 0x80;
        internal const int Record = 0x40;
        internal const int AsyncDebugIn = 0x20;
        internal const int AbstractValue = 0x10;
        internal const int Append = 0x8;
        internal const int AppendLine = 0x4;
        internal const int AppendFormat = 0x2;
        internal const int AppendTokens = 0x1;

        //////////////////////////////////////////////////////////
        // Bit Mask
        //////////////////////////////////////////////////////////
        internal const int Mask = 0xff;
        protected int managerCache;
        protected int activeWrapper;
        internal PageList(int inX5)
        {
            this.managerCache = inX5;
            // activeWrapper is always set to 2 here and is only read, through BuildDevice, within
            // these classes.
            this.activeWrapper = 2;
        }
        internal int CheckBookmark
        {
            get { return managerCache; }
            set { managerCache = value; }
        }
        /// <summary>
        /// Bit 0x1 controls the top-left corner in RecordSeek.
        /// </summary>
        internal bool ResolvePane
        {
            get { return (managerCache & AppendTokens) == AppendTokens; }
        }
        /// <summary>
        /// Bit 0x80 controls the midpoint of the top edge.
        /// </summary>
        internal bool OpenOutline
        {
            get { return (managerCache & SingleThreadApartment) == 0x80; }
        }
        /// <summary>
        /// Bit 0x40 controls the top-right corner.
        /// </summary>
        internal bool JoinStub
        {
            get { return (managerCache & Record) == 0x40; }
        }
        /// <summary>
        /// Bit 0x20 controls the midpoint of the right edge.
        /// </summary>
        internal bool FormatTextFile
        {
            get { return (managerCache & AsyncDebugIn) == 0x20; }
        }
        /// <summary>
        /// Bit 0x10 controls the bottom-right corner.
        /// </summary>
        internal bool DisableOutline
        {
            get { return (managerCache & AbstractValue) == AbstractValue; }
        }
        /// <summary>
        /// Bit 0x8 controls the midpoint of the bottom edge.
        /// </summary>
        internal bool SortEmulator
        {
            get { return (managerCache & Append) == Append; }
        }
        /// <summary>
        /// Bit 0x4 controls the bottom-left corner.
        /// </summary>
        internal bool PublishReference
        {
            get { return (managerCache & AppendLine) == AppendLine; }
        }
        /// <summary>
        /// Bit 0x2 controls the midpoint of the left edge. Going clockwise from the top-left, the
        /// bits therefore run 0x1, 0x80, 0x40, 0x20, 0x10, 0x8, 0x4, 0x2.
        /// </summary>
        internal bool BatchBuildToolbar
        {
            get { return (managerCache & AppendFormat) == AppendFormat; }
        }
        internal int BuildDevice
        {
            get { return activeWrapper; }
        }
        /// <summary>
        /// The base version returns FunctionFactory.Empty, and MemoryOptions does not override it.
        /// </summary>
        internal virtual FunctionFactory ListActivity(int musicConnection, int musicList, Rectangle musicColumn)
        {
            return FunctionFactory.Empty;
        }

        internal virtual void AttachView(Graphics scaleImage, Rectangle bounds, TextFileEventArgs brush)
        {
        }

        internal virtual void ExitProject(Graphics scaleImage, int musicConnection, int musicList, TextFileEventArgs brush)
        {
        }

        /// <summary>
        /// Any value other than SolutionTree.Rectangular returns null, so callers must check the
        /// result. wing becomes the flag value and wrap becomes the arc diameter recordBlock.
        /// </summary>
        internal static PageList IncreaseForm(SolutionTree node, int wing, int wrap)
        {
            PageList layout = null;
            SolutionTree innode = node;
            switch (innode)
            {
                case SolutionTree.Rectangular:
                    layout = new MemoryOptions(wing, wrap);
                    break;
            }
            return layout;
        }
    }
    internal class MemoryOptions: PageList
    {
        /// <summary>
        /// This is the diameter of each arc or circle in RecordSeek. Half of it, with integer
        /// division, is the offset used at every point: recordBlock 10 puts each arc or gap 5
        /// pixels either side of its point.
        /// </summary>
        private int recordBlock;
        internal MemoryOptions(int inX5, int wing): base(inX5)
        {
            recordBlock = wing;
        }

        /// <summary>
        /// The fill is drawn before the outline so the outline lands on top. A null fill brush or
        /// pen simply skips that part. A separate path is built for each use.
        /// </summary>
        internal override void AttachView(Graphics scaleImage, Rectangle bounds, TextFileEventArgs brush)
        {
            // Any non-zero flag value, including bits outside Mask, selects the traced path; zero
            // draws a plain rectangle.
            if (this.CheckBookmark != 0)
            {
                if (brush.ToggleAssistant != null)
                {
                    GraphicsPath fillPath = RecordSeek(bounds, true);
                    scaleImage.FillPath(brush.ToggleAssistant, fillPath);
                }
                if (brush.ToggleDialog != null)
                {
                    GraphicsPath outlinePath = RecordSeek(bounds, true);
                    scaleImage.DrawPath(brush.ToggleDialog, outlinePath);
                }
            }
            else
            {
                if (brush.ToggleAssistant != null)
                {
                    scaleImage.FillRectangle(brush.ToggleAssistant, bounds);
                }
                if (brush.ToggleDialog != null)
                {
                    scaleImage.DrawRectangle(brush.ToggleDialog, bounds);
                }
            }
        }

        /// <summary>
        /// The 5×5 box starting at (x-2, y-2) puts the point near its centre. For example, (10, 10)
        /// gives an ellipse spanning 8 to 13 on each axis.
        /// </summary>
        internal override void ExitProject(Graphics scaleImage, int musicConnection, int musicList, TextFileEventArgs brush)
        {
            if (brush.ToggleAssistant != null)
            {
                scaleImage.FillEllipse(brush.ToggleAssistant, musicConnection - 0x2, musicList - 0x2,
                    0x5, 0x5);
            }
            if (brush.ToggleDialog != null)
            {
                scaleImage.DrawEllipse(brush.ToggleDialog, musicConnection - 0x2, musicList - 0x2,
                    0x5, 0x5);
            }
        }

        /// <summary>
        /// Traces clockwise, starting on the left edge just below the top-left corner. At each of
        /// the eight points, a set bit adds an arc of diameter recordBlock centred on that point
        /// when _bool is true, or a full circle when it is false. A clear bit adds straight lines
        /// through the point instead. Straight edge segments join neighbouring points. Example: x
        /// 0, y 0, w 100, recordBlock 10 gives top segments from 5 to 45 and from 55 to 95.
        /// </summary>
        private GraphicsPath RecordSeek(Rectangle musicList, Boolean _bool)
        {
            int x, y, w, h;
            x = musicList.X;
            y = musicList.Y;
            w = musicList.Width;
            h = musicList.Height;

            GraphicsPath path = new GraphicsPath();

            // draw the top line and arc
            if (ResolvePane)
            {
                // AddEllipse starts a separate closed figure, so with _bool false the outline is
                // broken at each set point. AttachView always passes true.
                if (_bool)
                {
                    path.AddArc(x - (recordBlock / 2), y - (recordBlock / 2), recordBlock,
                        recordBlock, 180f, 90f);
                }
                else
                {
                    path.AddEllipse(x - (recordBlock / 2), y - (recordBlock / 2), recordBlock, recordBlock);
                }
            }
            else
            {
                // With the bit clear, two lines meet at the corner itself, giving a square corner.
                path.AddLine(x, y + (recordBlock / 2), x, y); // left part
                path.AddLine(x, y, x + (recordBlock / 2), y); // top left part
            }
            path.AddLine(x + (recordBlock / 2), y, x + (w / 2) - (recordBlock / 2), y);//top line

            if (OpenOutline)
            {
                if (_bool)
                {
                    path.AddArc((x + w / 2) - (recordBlock / 2), y - (recordBlock / 2), recordBlock, recordBlock,
                        -90, 90);
                }
                else
                {
                    path.AddEllipse((x + w / 2) - (recordBlock / 2), y - (recordBlock / 2), recordBlock,
                        recordBlock);
                }
            }
            else
            {
                // With the bit clear, a straight segment bridges the gap left around the midpoint,
                // keeping the edge continuous.
                path.AddLine((x + w / 2) - (recordBlock / 2), y, (x + w / 2) + (recordBlock / 2), y);
            }
            path.AddLine((x + w / 2) + (recordBlock / 2), y, x + w - (recordBlock / 2), y);

            if (JoinStub)
            {
                if (_bool)
                {
                    path.AddArc(x + w - (recordBlock / 2), y - (recordBlock / 2), recordBlock, recordBlock,
                        90, 90);
                }
                else
                {
                    path.AddEllipse(x + w - (recordBlock / 2), y - (recordBlock / 2), recordBlock, recordBlock);
                }
            }
            else
            {
                path.AddLine(x + w - (recordBlock / 2), y, x + w, y);
                path.AddLine(x + w, y, x + w, y + (recordBlock / 2));
            }
            // Down the right edge from just below the top corner to just above the midpoint, using
            // integer halves of h and recordBlock.
            path.AddLine(x + w, y + (recordBlock / 2), x + w, y + (h / 2) - (recordBlock / 2));

            if (FormatTextFile)
            {
                if (_bool)
                {
                    path.AddArc(x + w - (recordBlock / 2), y + (h / 2) - (recordBlock / 2), recordBlock,
                        recordBlock, 0, 90);
                }
                else
                {
                    path.AddEllipse(x + w - (recordBlock / 2), y + (h / 2) - (recordBlock / 2), recordBlock,
                        recordBlock);
                }
            }
            else
            {
                path.AddLine(x + w, y + (h / 2) - (recordBlock / 2), x + w, y + (h / 2) + (recordBlock / 2));
            }
            path.AddLine(x + w, y + (h / 2) + (recordBlock / 2), x + w, y + h - (recordBlock / 2));

            if (DisableOutline)
            {
                if (_bool)
                {
                    path.AddArc(x + w - (recordBlock / 2), y + h - (recordBlock / 2), recordBlock, recordBlock,
                        270, 90);
                }
                else
                {
                    path.AddEllipse(x + w - (recordBlock / 2), y + h - (recordBlock / 2), recordBlock,
                        recordBlock);
                }
            }
            else
            {
                path.AddLine(x + w, y + h - (recordBlock / 2), x + w, y + h);
                path.AddLine(x + w, y + h, x + w - (recordBlock / 2), y + h);
            }
            path.AddLine(x + w - (recordBlock / 2), y + h, x + (w / 2) + (recordBlock / 2), y + h);

            if (SortEmulator)
            {
                if (_bool)
                {
                    path.AddArc(x + (w / 2) - (recordBlock / 2), y + h - (recordBlock / 2), recordBlock,
                        recordBlock, 270f, -90f);
                }
                else
                {
                    path.AddEllipse(x + (w / 2) - (recordBlock / 2),
                        y + h - (recordBlock / 2), recordBlock, recordBlock);
                }
            }
            else
            {
                path.AddLine(x + (w / 2) + (recordBlock / 2), y + h, x + (w / 2) - (recordBlock / 2), y + h);
            }
            // Along the bottom edge from the midpoint gap to the bottom-left corner gap.
            path.AddLine(x + (w / 2) - (recordBlock / 2), y + h, x + (recordBlock / 2), y + h);

            if (PublishReference)
            {
                if (_bool)
                {
                    path.AddArc(x - (recordBlock / 2), y + h - (recordBlock / 2), recordBlock, recordBlock,
                        90f, 90f);
                }
                else
                {
                    path.AddEllipse(x - (recordBlock / 2), y + h - (recordBlock / 2), recordBlock, recordBlock);
                }
            }
            else
            {
                path.AddLine(x + (recordBlock / 2), y + h, x, y + h);
                path.AddLine(x, y + h, x, y + h - (recordBlock / 2));
            }
            path.AddLine(x, y + h - (recordBlock / 2), x, y + (h / 2) + (recordBlock / 2));

            if (BatchBuildToolbar)
            {
                if (_bool)
                {
                    path.AddArc(x - (recordBlock / 2), y + (h / 2) - (recordBlock / 2), recordBlock,
                        recordBlock, 180, -90);
                }
                else
                {
                    path.AddEllipse(x - (recordBlock / 2), y + (h / 2) - (recordBlock / 2), recordBlock,
                        recordBlock);
                }
            }
            else
            {
                path.AddLine(x, y + (h / 2) + (recordBlock / 2), x, y + (h / 2) - (recordBlock / 2));
            }
            // This closes the loop at the left edge, ending where the top-left corner segment
            // began.
            path.AddLine(x, y + (h / 2) - (recordBlock / 2), x, y + (recordBlock / 2));

            return path;
        }
    }
}
