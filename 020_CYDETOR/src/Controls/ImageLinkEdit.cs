/*
 * Edits a path to an image file and previews that file below the path. The path lives only in the
 * text box, and ImageFile reads and writes it there. A path set in code, picked with Browse or
 * cleared with X reloads the preview and raises ImageFileChanged. A user change also ends in
 * WriteBindings. Typing alone only raises the event, and the preview and binding write wait until
 * the text box loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Editor of an image link field (UDF of type ImageLink): the value (ImageFile) is the path of
    /// an image file, not the image itself. Shows the path, a Browse button to pick a file and a
    /// preview of the image below; a path whose file is missing or not an image shows no preview.
    /// </summary>
    public class ImageLinkEdit : BaseCustomEdit
    {
        private TextBox myTextBox;
        private SimpleButton myBtnBrowse;
        private SimpleButton myBtnClear;
        private Panel myTopPanel;
        private PictureBox myPictureBox;
        /// <summary>
        /// True while code writes the text box, so textBox_TextChanged does not raise
        /// ImageFileChanged a second time for a change the caller reports itself.
        /// </summary>
        private bool mySettingValue;

        public event EventHandler ImageFileChanged;

        public ImageLinkEdit()
        {
            myTextBox = new TextBox();
            myTextBox.Dock = DockStyle.Fill;
            // TextChanged fires on each keystroke. Leave marks the end of an edit and drives the
            // preview reload and binding write.
            myTextBox.TextChanged += new EventHandler(textBox_TextChanged);
            myTextBox.Leave += new EventHandler(textBox_Leave);

            myBtnBrowse = new SimpleButton();
            myBtnBrowse.Text = "...";
            myBtnBrowse.Dock = DockStyle.Right;
            myBtnBrowse.Width = 24;
            myBtnBrowse.Click += new EventHandler(btnBrowse_Click);

            myBtnClear = new SimpleButton();
            myBtnClear.Text = "X";
            myBtnClear.Dock = DockStyle.Right;
            myBtnClear.Width = 24;
            myBtnClear.Click += new EventHandler(btnClear_Click);

            myTopPanel = new Panel();
            myTopPanel.Dock = DockStyle.Top;
            myTopPanel.Height = 21;
            myTopPanel.Controls.Add(myTextBox);
            myTopPanel.Controls.Add(myBtnBrowse);
            // Docking is laid out from the last added control back. X, added last, sits rightmost,
            // "..." sits left of it, and the text box fills the rest.
            myTopPanel.Controls.Add(myBtnClear);

            myPictureBox = new PictureBox();
            myPictureBox.Dock = DockStyle.Fill;
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            myPictureBox.BorderStyle = BorderStyle.FixedSingle;

            Controls.Add(myPictureBox);
            // The panel is added after the picture box, so it takes the top 21 pixels first and
            // the picture fills what remains.
            Controls.Add(myTopPanel);
            Size = new Size(250, 120);
        }

        /// <summary>
        /// Path of the image file; "" when none. Setting null or DBNull clears it.
        /// </summary>
        [Bindable(true)]
        public object ImageFile
        {
            get { return myTextBox.Text; }
            set
            {
                // null and DBNull both become "", so a cleared database value reads back as an
                // empty path.
                string path = value == null || value == DBNull.Value ? "" : value.ToString();
                // Setting the current path again returns early: no preview reload and no event.
                if (path == myTextBox.Text)
                    return;
                mySettingValue = true;
                try
                {
                    myTextBox.Text = path;
                }
                finally
                {
                    mySettingValue = false;
                }
                // Runs after the flag is cleared, so ImageFileChanged is raised once per set.
                LoadPreview();
                if (ImageFileChanged != null)
                    ImageFileChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnReadOnlyChanged()
        {
            myTextBox.ReadOnly = ReadOnly;
            myBtnBrowse.Enabled = !ReadOnly;
            myBtnClear.Enabled = !ReadOnly;
        }

        private void LoadPreview()
        {
            // The old preview is detached and disposed before any new load, so a failed load
            // leaves an empty box.
            Image old = myPictureBox.Image;
            myPictureBox.Image = null;
            if (old != null)
                old.Dispose();

            string path = myTextBox.Text;
            // An empty or missing path leaves the preview empty without an error.
            if (path.Length == 0 || !File.Exists(path))
                return;
            try
            {
                // Read through a copy so the file is not kept locked while shown.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (Image image = Image.FromStream(fs))
                {
                    // The Bitmap copy stays valid after both usings close the stream and the
                    // source image, so the file is released once the preview is shown.
                    myPictureBox.Image = new Bitmap(image);
                }
            }
            catch (Exception)
            {
                // Not an image (or unreadable): no preview.
            }
        }

        /// <summary>
        /// Called after the user changed the path: tells the bindings and writes the new value to
        /// the bound row.
        /// </summary>
        private void OnUserChangedImageFile()
        {
            LoadPreview();
            if (ImageFileChanged != null)
                ImageFileChanged(this, EventArgs.Empty);
            // Listeners see the new path before it is written to the bound data.
            WriteBindings("ImageFile");
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (mySettingValue || ReadOnly)
                return;
            // Reports each keystroke, but the preview and bindings only update on Leave.
            if (ImageFileChanged != null)
                ImageFileChanged(this, EventArgs.Empty);
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            // Runs on every Leave, even when the text did not change, so the preview reloads and
            // the bindings are written again.
            if (!ReadOnly)
                OnUserChangedImageFile();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Image files (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    mySettingValue = true;
                    try
                    {
                        myTextBox.Text = dialog.FileName;
                    }
                    finally
                    {
                        mySettingValue = false;
                    }
                    OnUserChangedImageFile();
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clearing an already empty path does nothing, so no event fires.
            if (ReadOnly || myTextBox.Text.Length == 0)
                return;
            mySettingValue = true;
            try
            {
                myTextBox.Text = "";
            }
            finally
            {
                mySettingValue = false;
            }
            OnUserChangedImageFile();
        }

        protected override void Dispose(bool disposing)
        {
            // The preview bitmap belongs to this control and is disposed here, before the base
            // class disposes the child controls.
            if (disposing && myPictureBox.Image != null)
            {
                myPictureBox.Image.Dispose();
                myPictureBox.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
