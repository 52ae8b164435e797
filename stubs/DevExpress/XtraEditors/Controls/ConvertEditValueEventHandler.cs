// Stand-in for DevExpress ConvertEditValueEventHandler: handler of FormatEditValue / ParseEditValue.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
}
