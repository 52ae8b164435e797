/*
 * String keys for access rights, in OPEN and SHOW pairs for import settings, export and import;
 * each constant's value is exactly its own name.
 */
namespace CYDETOR.TelroNex.ImportExport.GLARAP.Const
{
    public class AccessRightConst
    {
        public const string EX_IMPORT_SETTING_OPEN = "EX_IMPORT_SETTING_OPEN";
        public const string EX_IMPORT_SETTING_SHOW = "EX_IMPORT_SETTING_SHOW";
        public const string EXPORT_GRP_OPEN = "EXPORT_GRP_OPEN";
        public const string EXPORT_GRP_SHOW = "EXPORT_GRP_SHOW";
        public const string IMPORT_GRP_OPEN = "IMPORT_GRP_OPEN";
        public const string IMPORT_GRP_SHOW = "IMPORT_GRP_SHOW";
    }
}
