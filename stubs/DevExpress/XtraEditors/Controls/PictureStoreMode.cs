// Stand-in for DevExpress PictureStoreMode: whether a picture editor's value is an Image or its bytes.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureStoreMode
    {
        Default,
        Image,
        ByteArray
    }
}
