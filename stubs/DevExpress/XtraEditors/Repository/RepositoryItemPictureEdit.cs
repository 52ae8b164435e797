// Stand-in for DevExpress RepositoryItemPictureEdit: settings of a picture editor (how the image fits and aligns).
using System.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode mySizeMode = PictureSizeMode.Clip;
        private ContentAlignment myPictureAlignment = ContentAlignment.MiddleCenter;

        public PictureSizeMode SizeMode
        {
            get { return mySizeMode; }
            set { if (mySizeMode != value) { mySizeMode = value; OnPropertiesChanged(); } }
        }

        public ContentAlignment PictureAlignment
        {
            get { return myPictureAlignment; }
            set { if (myPictureAlignment != value) { myPictureAlignment = value; OnPropertiesChanged(); } }
        }

        public bool ShowMenu { get; set; } = true;
        public string NullText { get; set; }
        /// <summary>How an image is stored in the edit value (the stand-in keeps what it is given).</summary>
        public DevExpress.XtraEditors.Controls.PictureStoreMode PictureStoreMode { get; set; }

        public override BaseEdit CreateEditor()
        {
            PictureEdit edit = new PictureEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
