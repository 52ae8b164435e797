// Stand-in for DevExpress ExceptionMode: what an editor or grid does with a value that failed validation.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        ThrowException,
        NoAction,
        Ignore
    }
}
