/*
 * Shows a modal dialog listing the signatures fetched for a repository and id, each row with a
 * checkbox, a thumbnail and a details text. The constructor localizes captions, sets up the list
 * view for owner drawing, then fills it, checking each row whose record equals one in the caller's
 * selection. Rows, thumbnail images and the fetched data list are filled in the same order, so a
 * row index is also an index into both. Clicking OK copies the checked rows into
 * SelectedSignatures for the caller to read after the dialog returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace PelviRio
{
    public class SignatureListDialog : Form
    {
        private string m_repository;
        private int m_id;
        /// <summary>
        /// Records in the order the service returned them; row i of the list view shows element i.
        /// </summary>
        private List<SignatureInfoClass> m_signatureListData;
        /// <summary>
        /// Filled only by the OK handler, so it stays empty until OK is clicked.
        /// </summary>
        private List<SignatureInfoClass> m_SelectedSignatures;

        internal List<SignatureInfoClass> SelectedSignatures { get { return m_SelectedSignatures; } }

        internal SignatureListDialog(string repository, int id, List<SignatureInfoClass> selectedSigs)
        {
            // Any culture whose IETF tag starts with ar, such as ar-SA, mirrors the form and its
            // layout.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            InitializeComponent();

            // These captions replace the placeholder texts set in InitializeComponent, so this
            // must run after it.
            Text = PelviRio.Strings.ResourceManager.GetString("SIGNATURES");
            bttnOK.Text = PelviRio.Strings.ResourceManager.GetString("OK");
            bttnCancel.Text = PelviRio.Strings.ResourceManager.GetString("CANCEL");
            bttnHelp.Text = PelviRio.Strings.ResourceManager.GetString("HELP");

            m_repository = repository;
            m_id = id;

            m_signatureListData = new List<SignatureInfoClass>();
            m_SelectedSignatures = new List<SignatureInfoClass>();

            // These settings override the designer's: grid lines are turned off, and the view
            // switches from List to Details, which the two columns and DrawSubItem need.
            listViewSigList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewSigList.FullRowSelect = false;
            listViewSigList.GridLines = false;
            listViewSigList.HideSelection = false;
            listViewSigList.MultiSelect = false;
            listViewSigList.Columns.Add(PelviRio.Strings.ResourceManager.GetString("IMAGE"), 110, HorizontalAlignment.Left);
            listViewSigList.Columns.Add(PelviRio.Strings.ResourceManager.GetString("DETAILS"), 300, HorizontalAlignment.Left);
            listViewSigList.View = View.Details;
            // With OwnerDraw on, painting goes through the three handlers attached below.
            listViewSigList.OwnerDraw = true;

            listViewSigList.DrawColumnHeader += 
                new DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            listViewSigList.DrawItem += 
                new DrawListViewItemEventHandler(this.listView1_DrawItem);
            listViewSigList.DrawSubItem += 
                new DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);

            PopulateSigList(selectedSigs);
        }

        public void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Left empty because in Details view every cell, the first included, is painted by
        /// DrawSubItem.
        /// </summary>
        public void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        public void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Default drawing of the first column paints the checkbox and the thumbnail.
                e.DrawDefault = true;
            }
            else if (e.ColumnIndex == 1)
            {
                e.DrawBackground();
                // The multi-line details text is centred vertically in a row made tall by the
                // 75-pixel thumbnails.
                e.DrawText(TextFormatFlags.VerticalCenter);
            }
        }

        private void PopulateSigList(List<SignatureInfoClass> selectedSigs)
        {
            ImageList SmallImageList = new ImageList();
            // Every image added below is scaled to 75 by 75 pixels.
            SmallImageList.ImageSize = new Size(75, 75);
            listViewSigList.SmallImageList = SmallImageList;

            PopulateSignatureListData();

            for (int i = 0; i < m_signatureListData.Count; i++)
            {
                SignatureInfoClass sigData = m_signatureListData[i];

                ListViewItem item = listViewSigList.Items.Add(" ");

                // Contains uses SignatureInfoClass.Equals, so a previously selected record is
                // recognised by ID and SID even though it is a different object from the freshly
                // fetched one.
                bool bIsChecked = ((selectedSigs != null) && selectedSigs.Contains(sigData));

                item.Checked = bIsChecked;
                item.SubItems.Add(sigData.GetDetailsColumnString());

                Image img = null;

                if ((sigData.ImageData != null) && (sigData.ImageData.Length > 0))
                {
                    // The stream is left open, because GDI+ needs the source stream of an image
                    // read with FromStream for as long as the image is used.
                    img = Image.FromStream(new MemoryStream(sigData.ImageData));
                }
                else
                {
                    // Each row adds exactly one image, using a placeholder when there is no data,
                    // so image index i stays aligned with row i.
                    img = ImageHelper.NoImageBitmap;
                }

                SmallImageList.Images.Add(img);
                item.ImageIndex = i;
            }
        }

        /// <summary>
        /// Calls the service synchronously from the constructor, so the dialog is built only after
        /// the signatures arrive, and an exception from the call propagates out of the constructor.
        /// </summary>
        private void PopulateSignatureListData()
        {
            // create web service proxy
            SigningServiceProxy client = new SigningServiceProxy();

            // invoke web service
            m_signatureListData = new List<SignatureInfoClass>( client.GetSignaturesById(m_repository, m_id) );
        }

        private void bttnOK_Click(object sender, System.EventArgs e)
        {
            // Cleared first so that clicking OK again does not add duplicates.
            m_SelectedSignatures.Clear();

            for (int i = 0; i < listViewSigList.Items.Count; i++)
            {
                if (listViewSigList.Items[i].Checked)
                {
                    // Row i maps to m_signatureListData[i] because both were filled in the same
                    // loop order.
                    m_SelectedSignatures.Add(m_signatureListData[i]);
                }
            }

            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            DialogResult = DialogResult.OK;
        }

        private void bttnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog without changing SelectedSignatures.
            DialogResult = DialogResult.Cancel;
        }

        private void bttnHelp_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.listViewSigList = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // bttnOK
            // 
            this.bttnOK.Location = new System.Drawing.Point(216, 368);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 1;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.Location = new System.Drawing.Point(297, 368);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 2;
            this.bttnCancel.Text = "CANCEL";
            this.bttnCancel.UseVisualStyleBackColor = true;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(378, 368);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 3;
            this.bttnHelp.Text = "HELP";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // listViewSigList
            // 
            this.listViewSigList.AutoArrange = false;
            this.listViewSigList.CheckBoxes = true;
            this.listViewSigList.GridLines = true;
            this.listViewSigList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSigList.Location = new System.Drawing.Point(12, 12);
            this.listViewSigList.MultiSelect = false;
            this.listViewSigList.Name = "listViewSigList";
            this.listViewSigList.Size = new System.Drawing.Size(442, 350);
            this.listViewSigList.TabIndex = 4;
            this.listViewSigList.UseCompatibleStateImageBehavior = false;
            this.listViewSigList.View = System.Windows.Forms.View.List;
            // 
            // SignatureListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 400);
            this.Controls.Add(this.listViewSigList);
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SignatureListDialog";
            this.Text = "SIGNATURES";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.Button bttnHelp;
        private System.Windows.Forms.ListView listViewSigList;

    }
}
