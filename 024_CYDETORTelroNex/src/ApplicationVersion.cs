/*
 * Exposes version strings for several components as public constants, which C# copies into any
 * code that references them.
 */
namespace CYDETOR.TelroNex
{
    public class ApplicationVersion
    {
        public const string BSPVersion = "1.97";
        public const string DataViewVersion = "1.130";
        public const string DBVersion = "1.0.9.78";
        public const string InternalDBVersion = "1.10";
    }
}
