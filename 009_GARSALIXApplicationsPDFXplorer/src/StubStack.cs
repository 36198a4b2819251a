/*
 * Displays a rendered page bitmap in a scrollable panel and draws diagnostic overlays on top of
 * it: box outlines with info panels, a rotation marker beside the page, a focus rectangle and an
 * optional ProjectManager overlay. Setting LoadGroup stores the page and resets cached state; the
 * render button then produces a bitmap on a background task and assigns it through
 * IncreaseControl, which resizes the scroll bars and repaints. Every paint recomputes imageOrigin,
 * and the mouse handlers reuse that stored origin to map between panel pixels and page units
 * through resolution. The page content tree is built lazily, on the first show-content request,
 * and cached in pageContent until the page changes.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace GARSALIX.Applications.PDFXplorer
{

    public partial class StubStack : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Pixels per 72 page units: page coordinates are multiplied by resolution / 72 when drawn
        /// and divided back when a click is mapped. It is read from app settings and falls back to
        /// 1.
        /// </summary>
        private double resolution;
        /// <summary>
        /// Held in image-relative pixels, not panel pixels; an empty rectangle means nothing is
        /// highlighted. Paint shifts it by the current origin only while drawing.
        /// </summary>
        private Rectangle highlightRectangle;
        /// <summary>
        /// When non-null it paints on top of the page and supplies mouse-move hints; it is cleared
        /// on page reset and whenever a highlight is set.
        /// </summary>
        private ProjectManager overlay;
        /// <summary>
        /// Page rotation reduced to 0–3 by LoadRotationMarker; it selects the marker image, its
        /// corner, and whether the image shifts right to make room for it.
        /// </summary>
        private int rotationIndex;
        /// <summary>
        /// This and scrollBarWidth are pixels subtracted from the panel client size in
        /// AvailableSize and added to the scroll ranges in UpdateScrollBars.
        /// </summary>
        private int scrollBarHeight;
        private int scrollBarWidth;
        private Bitmap rotationMarker;
        private int markerWidth;
        private Font textFont;
        private Font titleFont;
        /// <summary>
        /// Page shown by the control; ResetPage and the overlay drawing read it, so it must be set
        /// before they run.
        /// </summary>
        private FileLayout currentPage;
        /// <summary>
        /// Cache of the extracted content tree; null means it has not been built for the current
        /// page yet.
        /// </summary>
        private BuilderLayout pageContent;
        /// <summary>
        /// Pixel size of pageImage, or 8×8 when there is none, so layout math always has a non-zero
        /// size.
        /// </summary>
        private Size imageSize;
        /// <summary>
        /// Top-left corner of the image in panel pixels as of the last paint; the mouse handlers
        /// depend on it.
        /// </summary>
        private Point imageOrigin;
        private PartitionCollection clickPoint;
        /// <summary>
        /// Owned by this control from the moment it is assigned: Dispose releases whatever bitmap
        /// is current.
        /// </summary>
        private Bitmap pageImage;
        private Size availableSize;
        private Size displaySize;

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        public StubStack()
        {
            components = null;

            InitializeComponent();

            // Both metrics are read once here, so later changes to system metrics are not picked
            // up until a new control is created.
            scrollBarHeight = GetSystemMetrics(2);
            scrollBarWidth = GetSystemMetrics(4);
            imageSize = new Size(8, 8);
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateStyles();

            hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);
            vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);

            availableSize = new Size();
            displaySize = new Size();
            rotationMarker = null;
            rotationIndex = 0;
            markerWidth = 0;
            textFont = new Font(DeploymentProvider.FindCondition(598825), 10f, FontStyle.Regular);
            titleFont = new Font(DeploymentProvider.FindCondition(598825), 20f, FontStyle.Regular);
            pageContent = null;
            highlightRectangle = new Rectangle();
            // Hands this control to contentView before any page is loaded.
            contentView.SortEmulator(this);
            resolution = 1;

            // TryParse writes 0 into resolution when it fails, so the explicit reset back to 1 is
            // needed; parsing uses the invariant culture, so "1.5" works in every locale. A
            // missing setting also ends here with 1.
            if (double.TryParse(ConfigurationManager.AppSettings[DeploymentProvider.FindCondition(586021)], NumberStyles.Float, CultureInfo.InvariantCulture, out resolution) == false) resolution = 1;
        }

        /// <summary>
        /// Assigning a page clears everything derived from the previous one, but keeps the old
        /// bitmap until a new render is assigned through IncreaseControl.
        /// </summary>
        internal FileLayout LoadGroup
        {
            get { return currentPage; }
            set
            {
                currentPage = value;
                ResetPage();
            }
        }

        /// <summary>
        /// Setting the same bitmap again does nothing; a new one (or null) recomputes imageSize,
        /// the scroll ranges and repaints the whole control.
        /// </summary>
        internal Bitmap IncreaseControl
        {
            get { return pageImage; }
            set
            {
                if (pageImage != value)
                {
                    pageImage = value;

                    if (pageImage != null) imageSize = new Size(pageImage.Width, pageImage.Height);
                    else imageSize = new Size(8, 8);

                    UpdateScrollBars();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns a copy of the reused field, since Size is a value type, so callers cannot change
        /// it through the result.
        /// </summary>
        private Size AvailableSize
        {
            get
            {
                availableSize.Width = pagePanel.ClientSize.Width - scrollBarWidth;
                availableSize.Height = pagePanel.ClientSize.Height - scrollBarHeight;

                return availableSize;
            }
        }

        /// <summary>
        /// Only the width includes the rotation marker, because the marker sits to the left or
        /// right of the page, never above or below it.
        /// </summary>
        private Size DisplaySize
        {
            get
            {
                displaySize.Width = imageSize.Width + markerWidth;
                displaySize.Height = imageSize.Height;

                return displaySize;
            }
        }

        /// <summary>
        /// Paint order matters: page first, then box outlines, info panels and marker, then the
        /// highlight, and the overlay last so it sits above everything.
        /// </summary>
        private void pagePanel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);

            if (pageImage != null)
            {
                // The origin is stored in the field, not just used locally, because click and
                // hover mapping use the value from the latest paint.
                imageOrigin = GetImageOrigin();
                e.Graphics.DrawImage(pageImage, imageOrigin);
                DrawOverlays(e.Graphics, imageOrigin);

                // The offset is undone right after drawing so the field stays image-relative;
                // leaving it shifted would move the rectangle further on each repaint.
                if (highlightRectangle.IsEmpty == false)
                {
                    highlightRectangle.Offset(imageOrigin.X, imageOrigin.Y);
                    ControlPaint.DrawFocusRectangle(e.Graphics, highlightRectangle);
                    highlightRectangle.Offset(-imageOrigin.X, -imageOrigin.Y);
                }
                if (overlay != null) overlay.SearchFile(e.Graphics, imageOrigin);
            }
        }

        private void pagePanel_Resize(object sender, EventArgs e)
        {
            UpdateScrollBars();
        }

        /// <summary>
        /// Asks the overlay for a hint at the pointer position; a null answer hides any tooltip
        /// that is showing, so hints never linger over empty areas.
        /// </summary>
        private void pagePanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (overlay != null)
            {
                string m = overlay.RebuildToolbar(e.Location, imageOrigin, currentPage);
                if (m != null) toolTipController.ShowHint(m);
                else toolTipController.HideHint();
            }
        }

        /// <summary>
        /// Only clicks inside the image bounds are handled; the rotation marker area beside the
        /// image is excluded.
        /// </summary>
        private void pagePanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Location.X >= imageOrigin.X && e.Location.Y >= imageOrigin.Y && e.Location.X < imageOrigin.X + imageSize.Width && e.Location.Y < imageOrigin.Y + imageSize.Height)
            {
                // Inverse of the drawing scale: with resolution 144, a click 100 px right of the
                // origin gives x = 100 × 72 / 144 = 50 page units.
                double x = (e.Location.X - imageOrigin.X) * 72.0 / resolution;
                double y = (e.Location.Y - imageOrigin.Y) * 72.0 / resolution;

                clickPoint = new PartitionCollection(x, y);

                // The point is stored for every in-image click, but only the left button sends it
                // to contentView.
                if (e.Button == MouseButtons.Left) contentView.PublishReference(clickPoint);

            }
        }

        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            pagePanel.Refresh();
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            pagePanel.Refresh();
        }

        private void mediaBoxButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateScrollBars();
            pagePanel.Refresh();
        }

        private void cropBoxButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateScrollBars();
            pagePanel.Refresh();
        }

        private void bleedBoxButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateScrollBars();
            pagePanel.Refresh();
        }

        private void trimBoxButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateScrollBars();
            pagePanel.Refresh();
        }

        private void artBoxButton_DownChanged(object sender, ItemClickEventArgs e)
        {
            UpdateScrollBars();
            pagePanel.Refresh();
        }
        /// <summary>
        /// The wait form appears only when content must still be extracted; with a cached tree the
        /// panel opens without it.
        /// </summary>
        private void showContentButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool waitFormShown = (false);
            if (pageContent == null)
            {
                PackageContext.ExtractControl.messageLength.ShowWaitForm();
                PackageContext.ExtractControl.messageLength.SetWaitFormDescription(DeploymentProvider.FindCondition(595628));
                waitFormShown = true;
            }

            // Captured on the UI thread so the continuation below can touch controls; the
            // extraction itself runs on the thread pool.
            TaskScheduler ui = TaskScheduler.FromCurrentSynchronizationContext();

            Task result = new Task(() =>
            {
                if (pageContent == null) ExtractContent();
            });

            // ContinueWith without options runs after the first task ends in any state, so the
            // panel still opens and the wait form still closes.
            Task result2 = result.ContinueWith((previous) =>
            {
                contentView.FormatTextFile = currentPage;
                contentView.DisableOutline = pageContent;
                contentDockPanel.Show();
                if (waitFormShown) PackageContext.ExtractControl.messageLength.CloseWaitForm();
            }, ui);

            result.Start();
        }

        /// <summary>
        /// Does nothing when no page is loaded. While rendering, the wait form is shown and
        /// ExtractControl is disabled so no second action starts.
        /// </summary>
        private void renderButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentPage != null)
            {
                Bitmap rendered = null;
                PackageContext.ExtractControl.messageLength.ShowWaitForm();
                PackageContext.ExtractControl.messageLength.SetWaitFormDescription(DeploymentProvider.FindCondition(595683));
                PackageContext.ExtractControl.Enabled = (false);

                TaskScheduler uis = TaskScheduler.FromCurrentSynchronizationContext();

                // The bitmap is written into the captured local and only read in the continuation,
                // after the render task has finished.
                Task results = new Task(() =>
                  {
                      DriveService renderer = new DriveService(currentPage);
                      rendered = renderer.ListActivity(resolution);
                  });

                // Back on the UI thread: assigning through IncreaseControl, not the field, is what
                // updates sizes, scroll bars and the display.
                Task result2s = results.ContinueWith((previous) =>
                {
                    PackageContext.ExtractControl.messageLength.CloseWaitForm();
                    PackageContext.ExtractControl.Enabled = (true);
                    IncreaseControl = rendered;
                }, uis);

                results.Start();
            }
        }

        private void popupItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        private void panelMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            contentDockPanel.Show();
        }

        private void secondMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void thirdMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing without a rendered bitmap or when the dialog is cancelled.
        /// </summary>
        private void saveButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (pageImage != null)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Lower-cased so extension matching ignores case; the comparison strings are
                    // read at run time.
                    string extFile = Path.GetExtension(saveFileDialog.FileName).ToLower();

                    if (extFile == DeploymentProvider.FindCondition(411690))
                    {
                        pageImage.Save(saveFileDialog.FileName, ImageFormat.Jpeg);
                    }
                    else if (extFile == DeploymentProvider.FindCondition(595722))
                    {
                        pageImage.Save(saveFileDialog.FileName, ImageFormat.Tiff);
                    }
                    else if (extFile == DeploymentProvider.FindCondition(595731))
                    {
                        pageImage.Save(saveFileDialog.FileName, ImageFormat.Gif);
                    }
                    else if (extFile == DeploymentProvider.FindCondition(595740))
                    {
                        pageImage.Save(saveFileDialog.FileName, ImageFormat.Bmp);
                    }
                    else
                    {
                        // Any extension not matched above, including none, is written as PNG.
                        pageImage.Save(saveFileDialog.FileName, ImageFormat.Png);
                    }

                }
            }
        }

        private void contentDockPanel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
        }

        /// <summary>
        /// Centers the image and marker together when they fit; on an axis where they do not, the
        /// scroll value sets the offset. Example: available width 500, display width 300 gives X =
        /// 100; if the display were 700, X = -hScrollBar.Value.
        /// </summary>
        private Point GetImageOrigin()
        {
            Point modif = new Point(0, 0);

            Size slides = AvailableSize;
            Size decides = DisplaySize;

            modif.X = (slides.Width - decides.Width) / 2;
            if (modif.X < 0) modif.X = -hScrollBar.Value;
            // For rotations 0 and 1 the marker is drawn to the left of the image, so the image
            // moves right by the marker width.
            if (rotationIndex == 0 || rotationIndex == 1)
            {
                modif.X = modif.X + markerWidth;
            }

            modif.Y = (slides.Height - decides.Height) / 2;
            if (modif.Y < 0) modif.Y = -vScrollBar.Value;

            return modif;
        }

        /// <summary>
        /// When the display fits, the range collapses to 0 and the view snaps back. Otherwise, e.g.
        /// display width 800, available 500, reserved 17: Maximum = 800 − 500 + 17 = 317.
        /// </summary>
        private void UpdateScrollBars()
        {
            Size s = AvailableSize;
            Size i = DisplaySize;

            if (s.Width > i.Width)
            {
                hScrollBar.Minimum = hScrollBar.Maximum = hScrollBar.Value = 0;
            }
            else hScrollBar.Maximum = i.Width - s.Width + scrollBarWidth;

            if (s.Height > i.Height)
            {
                vScrollBar.Minimum = vScrollBar.Maximum = vScrollBar.Value = 0;
            }
            else vScrollBar.Maximum = i.Height - s.Height + scrollBarHeight;
        }

        /// <summary>
        /// Called from the LoadGroup setter; dropping pageContent forces the next show-content
        /// request to extract again, and the panel is hidden so it never shows the previous page's
        /// tree.
        /// </summary>
        private void ResetPage()
        {
            LoadRotationMarker();
            pageContent = null;
            contentDockPanel.Visibility = DockVisibility.Hidden;
            overlay = null;
        }

        /// <summary>
        /// Releases the previous marker before loading the one for the current page's rotation.
        /// </summary>
        private void LoadRotationMarker()
        {
            if (rotationMarker != null)
            {
                rotationMarker.Dispose();
                rotationMarker = null;
            }
            rotationIndex = currentPage.OpenStream;

            // Brings negative values into range by adding 4, then subtracts 4 once: −1 becomes 3
            // and 5 becomes 1.
            while (rotationIndex < 0)
            {
                rotationIndex += 4;
            }

            if (rotationIndex >= 4)
            {
                rotationIndex -= 4;
            }

            string n = null;
            switch (rotationIndex)
            {
                case 0:
                    n = DeploymentProvider.FindCondition(595749);
                    break;
                case 1:
                    n = DeploymentProvider.FindCondition(595909);
                    break;
                case 2:
                    n = DeploymentProvider.FindCondition(596071);
                    break;
                case 3:
                    n = DeploymentProvider.FindCondition(596235);
                    break;
            }
            // markerWidth changes only when a marker image is loaded; it feeds both DisplaySize
            // and GetImageOrigin.
            if (n != null)
            {
                Stream bs = Assembly.GetExecutingAssembly().GetManifestResourceStream(n);
                rotationMarker = new Bitmap(bs);
                bs.Dispose();
                markerWidth = rotationMarker.Width;
            }
        }

        /// <summary>
        /// Runs on the background task started by showContentButton_ItemClick; its result is cached
        /// in pageContent.
        /// </summary>
        private void ExtractContent()
        {
            ImageLayout snap = new ImageLayout(currentPage);
            pageContent = snap.DeleteDomain(true, false);
        }

        /// <summary>
        /// A null area clears the highlight; otherwise the area is converted to pixels the same way
        /// as box rectangles. Any overlay is dropped, so a highlight and an overlay are not shown
        /// together after this call.
        /// </summary>
        internal void SearchAssistant(WindowSettings area)
        {

            if (area != null)
            {
                // Page units to pixels plus 5: with resolution 144, AllocateStub 36 gives 36 × 2 +
                // 5 = 77. GenerateLine and ReplaceFunction become width and height.
                highlightRectangle = new Rectangle((int)(area.AllocateStub * resolution / 72 + 5), (int)(area.AllocateMenu * resolution / 72 + 5), (int)(area.GenerateLine * resolution / 72 + 5), (int)(area.ReplaceFunction * resolution / 72 + 5));
                // Grows the rectangle by 4 px on every side, so the 77 above becomes 73 and width
                // and height gain 8.
                highlightRectangle.Inflate(4, 4);

            }
            else highlightRectangle = new Rectangle();
            overlay = null;
            pagePanel.Refresh();
        }

        /// <summary>
        /// Installs the overlay and repaints; unlike SearchAssistant it leaves any highlight in
        /// place.
        /// </summary>
        internal void PublishAddin(ProjectManager layout)
        {
            overlay = layout;
            pagePanel.Refresh();
        }

        /// <summary>
        /// Maps both corners of the box through the page, then orders them so the rectangle has a
        /// non-negative width and height whichever corners came back.
        /// </summary>
        private Rectangle GetBoxRectangle(DomainDesigner box)
        {
            PartitionCollection point1 = currentPage.CloseAssistant(box.ToggleDialog);
            PartitionCollection point2 = currentPage.CloseAssistant(box.DeleteDomain);

            // SearchFile and RebuildToolbar are used as the x and y of each point, matching how
            // PartitionCollection is built from a click.
            PartitionCollection pleft = new PartitionCollection(Math.Min(point1.SearchFile, point2.SearchFile), Math.Min(point1.RebuildToolbar, point2.RebuildToolbar));
            PartitionCollection pright = new PartitionCollection(Math.Max(point1.SearchFile, point2.SearchFile), Math.Max(point1.RebuildToolbar, point2.RebuildToolbar));

            // Same pixel scale and +5 offset as the highlight. At resolution 72, corners (0,0) and
            // (612,792) give the rectangle (5, 5, 617, 797).
            Rectangle r = new Rectangle((int)(pleft.SearchFile * resolution / 72 + 5), (int)(pleft.RebuildToolbar * resolution / 72 + 5), (int)((pright.SearchFile - pleft.SearchFile) * resolution / 72 + 5), (int)((pright.RebuildToolbar - pleft.RebuildToolbar) * resolution / 72 + 5));

            return r;
        }

        /// <summary>
        /// Outlines are drawn for each checked box button; a box the page lacks falls back to
        /// LoadDeployment, so the outline still has coordinates.
        /// </summary>
        private void DrawOverlays(Graphics graphics, Point origin)
        {
            if (artBoxButton.Down)
            {
                // Outlines are drawn art, trim, bleed, crop, media, so where they overlap the
                // media box ends up on top.
                Rectangle r = GetBoxRectangle(currentPage.SelectFile != null ? currentPage.SelectFile : currentPage.LoadDeployment);
                graphics.DrawRectangle(Pens.DarkCyan, origin.X + r.X, origin.Y + r.Y, r.Width, r.Height);
            }
            if (trimBoxButton.Down)
            {
                Rectangle r = GetBoxRectangle(currentPage.BuildEmulator != null ? currentPage.BuildEmulator : currentPage.LoadDeployment);
                graphics.DrawRectangle(Pens.DarkMagenta, origin.X + r.X, origin.Y + r.Y, r.Width, r.Height);
            }
            if (bleedBoxButton.Down)
            {
                Rectangle r = GetBoxRectangle(currentPage.Detach != null ? currentPage.Detach : currentPage.LoadDeployment);
                graphics.DrawRectangle(Pens.DarkBlue, origin.X + r.X, origin.Y + r.Y, r.Width, r.Height);
            }
            if (cropBoxButton.Down)
            {
                Rectangle r = GetBoxRectangle(currentPage.ToggleMemory != null ? currentPage.ToggleMemory : currentPage.LoadDeployment);
                graphics.DrawRectangle(Pens.Red, origin.X + r.X, origin.Y + r.Y, r.Width, r.Height);
            }
            if (mediaBoxButton.Down)
            {
                Rectangle r = GetBoxRectangle(currentPage.LoadDeployment);
                graphics.DrawRectangle(Pens.Green, origin.X + r.X, origin.Y + r.Y, r.Width, r.Height);
            }

            // Info panels stack down the left side from y = 4, each one 3 px below the previous;
            // the order is media, crop, bleed, trim, art.
            int heightOffset = 4;
            int margin = 5;
            int border = 3;
            string format = DeploymentProvider.FindCondition(598447);
            string text;
            SizeF textSize;
            int elemHeight;
            DomainDesigner box;

            if (mediaBoxButton.Down)
            {
                box = currentPage.LoadDeployment;
                text = string.Format(format, box.DeployEditor, box.LoadOutline, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile);
                textSize = graphics.MeasureString(text, textFont);
                elemHeight = DrawInfoBox(graphics, margin, heightOffset, DeploymentProvider.FindCondition(598719), text, textSize, Brushes.Green);
                heightOffset += elemHeight + border;
            }
            if (cropBoxButton.Down)
            {
                box = currentPage.ToggleMemory != null ? currentPage.ToggleMemory : currentPage.LoadDeployment;
                // A seventh argument carries a marker text when the page has no crop box of its
                // own and the values shown are the fallback box.
                text = string.Format(format, box.DeployEditor, box.LoadOutline, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, currentPage.ToggleMemory == null ? DeploymentProvider.FindCondition(598738) : "");
                textSize = graphics.MeasureString(text, textFont);
                elemHeight = DrawInfoBox(graphics, margin, heightOffset, DeploymentProvider.FindCondition(598757), text, textSize, Brushes.Red);
                heightOffset += elemHeight + border;
            }
            if (bleedBoxButton.Down)
            {
                box = currentPage.Detach != null ? currentPage.Detach : currentPage.LoadDeployment;
                text = string.Format(format, box.DeployEditor, box.LoadOutline, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, currentPage.Detach == null ? DeploymentProvider.FindCondition(598738) : "");
                textSize = graphics.MeasureString(text, textFont);
                elemHeight = DrawInfoBox(graphics, margin, heightOffset, DeploymentProvider.FindCondition(598774), text, textSize, Brushes.DarkBlue);
                heightOffset += elemHeight + border;
            }
            if (trimBoxButton.Down)
            {
                box = currentPage.BuildEmulator != null ? currentPage.BuildEmulator : currentPage.LoadDeployment;
                text = string.Format(format, box.DeployEditor, box.LoadOutline, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, currentPage.BuildEmulator == null ? DeploymentProvider.FindCondition(598738) : "");
                textSize = graphics.MeasureString(text, textFont);
                elemHeight = DrawInfoBox(graphics, margin, heightOffset, DeploymentProvider.FindCondition(598793), text, textSize, Brushes.DarkMagenta);
                heightOffset += elemHeight + border;
            }

            // Last panel in the stack, so its height is not added to heightOffset.
            if (artBoxButton.Down)
            {
                box = currentPage.SelectFile != null ? currentPage.SelectFile : currentPage.LoadDeployment;
                text = string.Format(format, box.DeployEditor, box.LoadOutline, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, currentPage.SelectFile == null ? DeploymentProvider.FindCondition(598738) : "");
                textSize = graphics.MeasureString(text, textFont);
                DrawInfoBox(graphics, margin, heightOffset, DeploymentProvider.FindCondition(598810), text, textSize, Brushes.DarkCyan);
            }
            // The marker sits in a corner chosen by rotation: 0 bottom-left, 1 top-left, 2
            // top-right, 3 bottom-right of the image.
            switch (rotationIndex)
            {
                case 0:
                    graphics.DrawImage(rotationMarker, origin.X - rotationMarker.Width, origin.Y + imageSize.Height - rotationMarker.Height);
                    break;
                case 1:
                    graphics.DrawImage(rotationMarker, origin.X - rotationMarker.Width, origin.Y);
                    break;
                case 2:
                    graphics.DrawImage(rotationMarker, origin.X + imageSize.Width, origin.Y);
                    break;
                case 3:
                    graphics.DrawImage(rotationMarker, origin.X + imageSize.Width, origin.Y + imageSize.Height - rotationMarker.Height);
                    break;
            }
        }

        /// <summary>
        /// Draws a title cell and a text cell stacked on a white background at (left, top) and
        /// returns their combined height so the caller can place the next panel.
        /// </summary>
        private int DrawInfoBox(Graphics graphics, int left, int top, string title, string text, SizeF textSize, Brush brush)
        {
            SizeF titleSize = graphics.MeasureString(title, titleFont);
            // Width fits the wider of the title and the text, plus 4 px; the title cell gets 20%
            // extra height plus 3 px.
            int wdth = (int)(Math.Max(titleSize.Width, textSize.Width) + 4);
            int hdth1 = (int)(titleSize.Height * 1.2 + 3);
            int hdth2 = (int)(textSize.Height + 2);
            // Example: title 30 px high gives a 39 px title cell, text 16.5 px high gives an 18 px
            // text cell, so 57 is returned.
            graphics.FillRectangle(Brushes.White, left, top, wdth, hdth1 + hdth2);
            graphics.DrawRectangle(Pens.LightGray, left, top, wdth, hdth1);
            graphics.DrawRectangle(Pens.LightGray, left, top + hdth1, wdth, hdth2);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(title, titleFont, brush, new PointF(left + wdth / 2, top + hdth1 / 2 + 2), format);
            format.Alignment = StringAlignment.Near;
            graphics.DrawString(text, textFont, brush, new PointF(left + 4, top + hdth1 + hdth2 / 2), format);
            format.Dispose();

            // The gap between panels is added by the caller, not here.
            return hdth1 + hdth2;
        }
    }
}
