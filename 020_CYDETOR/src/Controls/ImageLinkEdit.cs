using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Link to an image file, shown as a preview with Browse and Clear buttons. The value
    /// (ImageFile, also EditValue) is the file path, which is what an ImageLink UDF column holds;
    /// data is bound to "ImageFile".
    /// </summary>
    public class ImageLinkEdit : BaseCustomEdit
    {
        private PictureBox myPictureBox;
        private Panel myButtonPanel;
        private SimpleButton myBtnBrowse;
        private SimpleButton myBtnClear;
        private string myImageFile = "";

        public event EventHandler ImageFileChanged;

        public event EventHandler EditValueChanged;

        public ImageLinkEdit()
        {
            myPictureBox = new PictureBox();
            myPictureBox.Dock = DockStyle.Fill;
            myPictureBox.BorderStyle = BorderStyle.Fixed3D;
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            myPictureBox.DoubleClick += new EventHandler(pictureBox_DoubleClick);

            myBtnBrowse = new SimpleButton();
            myBtnBrowse.Text = "&Browse...";
            myBtnBrowse.SetBounds(6, 0, 80, 23);
            myBtnBrowse.Click += new EventHandler(btnBrowse_Click);
            myBtnClear = new SimpleButton();
            myBtnClear.Text = "C&lear";
            myBtnClear.SetBounds(6, 29, 80, 23);
            myBtnClear.Click += new EventHandler(btnClear_Click);

            myButtonPanel = new Panel();
            myButtonPanel.Dock = DockStyle.Right;
            myButtonPanel.Width = 88;
            myButtonPanel.Controls.Add(myBtnBrowse);
            myButtonPanel.Controls.Add(myBtnClear);

            Controls.Add(myPictureBox);
            Controls.Add(myButtonPanel);
            Size = new Size(250, 120);
            UpdateButtons();
        }

        /// <summary>
        /// Path of the linked image; "" when none. Setting null or DBNull clears it. A file that
        /// is missing or not an image keeps the path but shows no preview.
        /// </summary>
        [Bindable(true)]
        public string ImageFile
        {
            get { return myImageFile; }
            set
            {
                if (value == null)
                    value = "";
                if (value == myImageFile)
                    return;
                myImageFile = value;
                LoadPreview();
                UpdateButtons();
                OnValueChanged();
            }
        }

        /// <summary>Same value as ImageFile.</summary>
        [Bindable(true)]
        public object EditValue
        {
            get { return ImageFile; }
            set { ImageFile = (value == null || value is DBNull) ? "" : value.ToString(); }
        }

        protected override void OnReadOnlyChanged()
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            myBtnBrowse.Enabled = !ReadOnly;
            myBtnClear.Enabled = !ReadOnly && myImageFile.Length > 0;
        }

        private void LoadPreview()
        {
            Image old = myPictureBox.Image;
            myPictureBox.Image = null;
            if (old != null)
                old.Dispose();

            if (myImageFile.Length == 0 || !File.Exists(myImageFile))
                return;
            try
            {
                // Read through a copy so the file is not kept locked while shown.
                using (Image img = Image.FromFile(myImageFile))
                    myPictureBox.Image = new Bitmap(img);
            }
            catch (Exception)
            {
                // Not an image the system can read: no preview.
            }
        }

        private void OnValueChanged()
        {
            if (ImageFileChanged != null)
                ImageFileChanged(this, EventArgs.Empty);
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>A change made with the buttons is written to the bound row at once.</summary>
        private void OnUserChangedImageFile(string value)
        {
            ImageFile = value;
            WriteBindings("ImageFile");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Image files (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files (*.*)|*.*";
                if (myImageFile.Length > 0)
                    dialog.FileName = myImageFile;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OnUserChangedImageFile(dialog.FileName);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (!ReadOnly)
                OnUserChangedImageFile("");
        }

        /// <summary>Opens the image with the program the system associates with it.</summary>
        private void pictureBox_DoubleClick(object sender, EventArgs e)
        {
            if (myImageFile.Length == 0)
                return;
            try
            {
                System.Diagnostics.Process.Start(myImageFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myPictureBox.Image != null)
            {
                myPictureBox.Image.Dispose();
                myPictureBox.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
