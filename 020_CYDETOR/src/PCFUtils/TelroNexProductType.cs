/*
 * Enumerates product editions, with None as the zero default value.
 */
namespace CYDETOR.PCFUtils
{
    public enum TelroNexProductType
    {
        None,
        Plus,
        Pro,
        P30,
        XP,
        P35
    }
}
