// Stand-in for DevExpress ScriptLanguage: the language a report's scripts are written in.
namespace DevExpress.XtraReports
{
    public enum ScriptLanguage
    {
        CSharp,
        VisualBasic,
        JScript,
    }
}
