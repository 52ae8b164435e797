/*
 * Holds fixed version strings for the database, data views, BSP and internal database.
 */
namespace CYDETOR.TelroNex
{
    public class ApplicationVersion
    {
        public const string DBVersion = "1.0.9.71";
        public const string DataViewVersion = "1.125";
        public const string BSPVersion = "1.90";
        public const string InternalDBVersion = "1.10";
    }
}
