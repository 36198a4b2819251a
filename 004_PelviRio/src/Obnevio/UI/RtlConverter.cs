/*
 * Mirrors Windows Forms layout between left-to-right and right-to-left by flipping anchors,
 * horizontal positions, dock sides, padding, text alignment flags and gradient directions. Control
 * conversion walks the tree through Convert and ConvertChildren, which call each other. Descent
 * stops below controls that implement ICustomRtl, below ToolStrips and below controls in the
 * ignore list, although those controls are still flipped themselves. UpdateRTL separately walks a
 * menu's drop-down tree, refreshing each drop-down and, when switching to RTL, hiding plus and
 * minus shortcut text.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obnevio.UI
{
	public static class RtlConverter
	{

        /// <summary>
        /// One lazily created item is shared by every UpdateRTL call. It is added to a drop-down
        /// and removed again straight away, so it never stays in any collection.
        /// </summary>
        private static ToolStripMenuItem blankToolStripItem;
        private static ToolStripMenuItem BlankToolStripItem
        {
            get
            {
                if (blankToolStripItem == null)
                    blankToolStripItem = new ToolStripMenuItem();
                return blankToolStripItem;
            }
        }

        public static AnchorStyles Convert(AnchorStyles anchor)
        {
            bool isLeft = (anchor & AnchorStyles.Left) == AnchorStyles.Left;
            bool isRight = (anchor & AnchorStyles.Right) == AnchorStyles.Right;
            // Only an anchor with exactly one horizontal side is swapped, so Top|Left becomes
            // Top|Right. Left|Right stretches with the parent and is returned unchanged, as is an
            // anchor with neither side.
            if ((isLeft || isRight) && (!isLeft || !isRight))
            {
                if (isLeft)
                {
                    anchor &= ~AnchorStyles.Left;
                    anchor |= AnchorStyles.Right;
                }
                else if (isRight)
                {
                    anchor &= ~AnchorStyles.Right;
                    anchor |= AnchorStyles.Left;
                }
            }
            return anchor;
        }

        public static void Convert(Control control)
        {
            Convert(control, true);
        }

        public static void Convert(Control control, bool recurse)
        {
            Convert(control, recurse, null);
        }

        public static void Convert(Control control, bool recurse, ICollection<Control> controlsToIgnore)
        {

            //Convert anchor and left/top pos
            if (control.Dock == DockStyle.None)
            {
                control.Anchor = Convert(control.Anchor);
                // Mirrors the x position within the parent, so this needs a non-null Parent. With
                // parent width 300, width 100 and left 20, the new left is 180. Applying it again
                // gives 20 back if the parent width has not changed.
                control.Left = control.Parent.Width - control.Width - control.Left;
            }
            else if (control.Dock == DockStyle.Left)
                control.Dock = DockStyle.Right;
            else if (control.Dock == DockStyle.Right)
                control.Dock = DockStyle.Left;

            if (control.Controls.Count > 0 && recurse)
            {

                // The control itself has already been flipped above. The ignore list only stops
                // the walk into its children.
                bool ignoreControl = (controlsToIgnore != null && controlsToIgnore.Contains(control));

                //We will handle our own controls. Just run this once.
                if (!(control is ComponentModel.ICustomRtl)
                    && !(control is ToolStrip) && !ignoreControl)
                {
                    ConvertChildren(control, recurse, controlsToIgnore);
                }
            }
        }

        public static TextFormatFlags Convert(TextFormatFlags flags)
        {
            // Centred text keeps its alignment. Otherwise Right is removed if present and added if
            // absent, so the alignment toggles on each call.
            if ((flags & TextFormatFlags.HorizontalCenter) != TextFormatFlags.HorizontalCenter)
            {
                if ((flags & TextFormatFlags.Right) == TextFormatFlags.Right)
                {
                    flags &= ~TextFormatFlags.Right;
                    flags |= TextFormatFlags.Default;
                }
                else if ((flags & TextFormatFlags.Default) == 0)
                {
                    flags &= ~TextFormatFlags.Default;
                    flags |= TextFormatFlags.Right;
                }
            }
            // The RightToLeft flag is toggled, so converting twice restores the original flags.
            if ((flags & TextFormatFlags.RightToLeft) == TextFormatFlags.RightToLeft)
            {
                flags &= ~TextFormatFlags.RightToLeft;
            }
            else
            {
                flags |= TextFormatFlags.RightToLeft;
            }
            return flags;
        }

        public static Padding Convert(Padding padding)
        {
            // Left and right are swapped while top and bottom are kept, so (5, 1, 10, 2) becomes
            // (10, 1, 5, 2).
            int left = padding.Left;
            return new Padding(
                padding.Right,
                padding.Top,
                left,
                padding.Bottom);
        }

        /// <summary>
        /// Only the two diagonal modes face a horizontal direction and are swapped. Horizontal and
        /// Vertical come back unchanged.
        /// </summary>
        public static LinearGradientMode Convert(LinearGradientMode gradientMode)
        {
            if(gradientMode == LinearGradientMode.BackwardDiagonal)
            {
                return LinearGradientMode.ForwardDiagonal;
            }
            else if (gradientMode == LinearGradientMode.ForwardDiagonal)
            {
                return LinearGradientMode.BackwardDiagonal;
            }
            else
            {
                return gradientMode;
            }
        }

        public static void ConvertChildren(Control parent)
        {
            ConvertChildren(parent, true);
        }

        public static void ConvertChildren(Control parent, bool recurse)
        {
            ConvertChildren(parent, recurse, null);
        }

        /// <summary>
        /// Visits only direct children. Deeper levels are reached because Convert calls back here
        /// when recurse is true.
        /// </summary>
        public static void ConvertChildren(Control parent, bool recurse, ICollection<Control> controlsToIgnore)
        {
            //Convert anchor to RTL. Not sure if RTL should be converted to LTR at runtime, but let's stay consistent and do that anyway.
            foreach (Control control in parent.Controls)
                Convert(control, recurse, controlsToIgnore);
        }

        public static void UpdateRTL(ToolStrip menu, RightToLeft rtl)
        {
            menu.RightToLeft = rtl;
            // Items with drop-downs are pushed so the tree is walked depth-first without
            // recursion. Shortcut conversion runs only for RightToLeft.Yes, so switching back to
            // No leaves hidden shortcuts hidden.
            Stack<ToolStripMenuItem> Items = new Stack<ToolStripMenuItem>();
            
            foreach (ToolStripItem t in menu.Items)
            {
                if (t is ToolStripMenuItem && ((ToolStripMenuItem)t).HasDropDownItems)
                    Items.Push((ToolStripMenuItem)t);
                if (t is ToolStripMenuItem && rtl == RightToLeft.Yes)
                    ConvertShortcutKeys((ToolStripMenuItem)t);
            }

            while (Items.Count > 0)
            {
                ToolStripMenuItem i = Items.Pop();
                i.DropDownItems.Add(BlankToolStripItem);   // forces the drop-down to refresh
                i.DropDownItems.Remove(BlankToolStripItem);
                // This is checked after the blank item has been removed, so it sees only the
                // item's own entries.
                if (i.HasDropDownItems)
                {
                    foreach (ToolStripItem t2 in i.DropDownItems)
                    {
                        if (t2 is ToolStripMenuItem && ((ToolStripMenuItem)t2).HasDropDownItems)
                            Items.Push((ToolStripMenuItem)t2);
                        if (t2 is ToolStripMenuItem && rtl == RightToLeft.Yes)
                            ConvertShortcutKeys((ToolStripMenuItem)t2);
                    }
                }
            }
        }

        public static void ConvertShortcutKeys(ToolStripMenuItem item)
        {
            // The shortcut stays assigned; only its displayed text is hidden when the key bits
            // include those of Oemplus or OemMinus.
            if ((item.ShortcutKeys & Keys.Oemplus) == Keys.Oemplus || (item.ShortcutKeys & Keys.OemMinus) == Keys.OemMinus)
            {
                item.ShowShortcutKeys = false;
            }
        }
	}
}
