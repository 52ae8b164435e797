/*
 * Status strings for migrated records; MappingRequired contains a space, so compare against the
 * constant rather than retyped text.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public static class MigrateType
    {
        public const string New = "NEW";
        public const string Update = "UPDATE";
        public const string Existed = "EXISTED";
        public const string MappingRequired = "MAPPING REQUIRED";
        public const string Success = "SUCCESS";
        public const string Error = "ERROR";
    }

}
