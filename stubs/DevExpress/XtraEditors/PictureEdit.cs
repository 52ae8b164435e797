// Stand-in for DevExpress PictureEdit: shows an image (EditValue is an Image or the image's bytes) fitted per Properties.SizeMode.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox myBox;

        public PictureEdit()
        {
            myBox = new PictureBox();
            myBox.Dock = DockStyle.Fill;
            myBox.Click += delegate { OnClick(EventArgs.Empty); };
            myBox.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            myBox.MouseDown += delegate (object s, MouseEventArgs e) { OnMouseDown(e); };
            myBox.MouseUp += delegate (object s, MouseEventArgs e) { OnMouseUp(e); };
            Controls.Add(myBox);
            Size = new Size(100, 96);
            ApplySizeMode();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        /// <summary>The shown image: EditValue itself, or an image read from EditValue's bytes; null when empty or unreadable.</summary>
        public Image Image
        {
            get
            {
                object v = EditValue;
                Image img = v as Image;
                if (img != null) return img;
                byte[] bytes = v as byte[];
                if (bytes == null || bytes.Length == 0) return null;
                try
                {
                    using (MemoryStream ms = new MemoryStream(bytes))
                    using (Image loaded = Image.FromStream(ms))
                    {
                        return new Bitmap(loaded);
                    }
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            if (myBox != null) myBox.Image = Image;
            base.OnEditValueChanged();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ApplySizeMode();
        }

        private void ApplySizeMode()
        {
            if (myBox == null) return;
            switch (Properties.SizeMode)
            {
                // StretchHorizontal and StretchVertical stretch the image both ways here; in
                // DevExpress each stretches it along one axis only.
                case PictureSizeMode.Stretch:
                case PictureSizeMode.StretchHorizontal:
                case PictureSizeMode.StretchVertical:
                    myBox.SizeMode = PictureBoxSizeMode.StretchImage;
                    break;
                case PictureSizeMode.Zoom:
                // Squeeze also enlarges small images here, while DevExpress shows an image that
                // fits at its own size.
                case PictureSizeMode.Squeeze:
                    myBox.SizeMode = PictureBoxSizeMode.Zoom;
                    break;
                case PictureSizeMode.Normal:
                    myBox.SizeMode = PictureBoxSizeMode.Normal;
                    break;
                default:
                    // Clip centres the image only for MiddleCenter and otherwise puts it at the
                    // top left, where DevExpress honours every PictureAlignment.
                    myBox.SizeMode = Properties.PictureAlignment == ContentAlignment.MiddleCenter ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal;
                    break;
            }
        }
    }
}
