/*
 * Declares the identifiers and default values of the program's stored settings, one class per
 * setting. Each class derives from BaseRegistryID and only overrides Init, which assigns the
 * inherited myID number and myDefaultValue. The default's type varies by setting between string,
 * int and bool, so the literal chosen here decides what kind of value the setting starts with. The
 * hex IDs are not in declaration order and leave gaps. When adding a setting, check its number
 * against every class here and in the nested namespaces, which write their IDs in decimal.
 */
using System.Text;

namespace CYDETOR.TelroNex.RegistryID
{
    /// <summary>
    /// 0x0001 with an empty-string default; the five version classes after it follow the same
    /// empty-string pattern with IDs 0x0002 to 0x0006.
    /// </summary>
    public class DatabaseID : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0001;
            myDefaultValue = "";
        }
    }

    public class DatabaseVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0002;
            myDefaultValue = "";
        }
    }

    public class DataViewVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0003;
            myDefaultValue = "";
        }
    }

    public class InternalDatabaseVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0004;
            myDefaultValue = "";
        }
    }

    public class AccessRightVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0005;
            myDefaultValue = "";
        }
    }

    public class BSPVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0006;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// First setting with a non-empty string default; the two auto code formats below share one
    /// default with each other.
    /// </summary>
    public class AccountCodeFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0007;
            myDefaultValue = "AAA-AAAA";
        }
    }

    public class AutoDebtorCodeFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0008;
            myDefaultValue = "PPP-F000";
        }
    }

    public class AutoCreditorCodeFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0009;
            myDefaultValue = "PPP-F000";
        }
    }

    public class ItemCodeFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            // Verbatim literal with no backslash in it, so the @ changes nothing and the default
            // is exactly these characters.
            myID = 0x000A;
            myDefaultValue = @"%G<00000>";
        }
    }

    /// <summary>
    /// Takes 0x000C although it is declared before NumberOfMonthInFirstYear, which has 0x000B, so
    /// class order here says nothing about ID order.
    /// </summary>
    public class ItemCodeFormatStartNumber : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x000C;
            // A plain int literal, the same type the explicit (int) casts elsewhere produce.
            myDefaultValue = 1;
        }
    }

    public class NumberOfMonthInFirstYear : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x000B;
            myDefaultValue = 12;
        }
    }

    public class SPVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x000D;
            myDefaultValue = "";
        }
    }

    public class DateFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x000E;
            myDefaultValue = (int)1;
        }
    }

    /// <summary>
    /// Shares its int default with ActualDataStartPeriod below, so both start equal until one is
    /// changed.
    /// </summary>
    public class FiscalYearStartPeriod : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x000F;
            myDefaultValue = (int)24061;
        }
    }

    public class ActualDataStartPeriod : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0010;
            myDefaultValue = (int)24061;
        }
    }

    public class OldVersion : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0011;
            myDefaultValue = false;
        }
    }

    public class EmptyDateInGRPNewDocument : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0012;
            myDefaultValue = false;
        }
    }

    /// <summary>
    /// 0x0013; DatabaseGuidStatus jumps to 0x0016, and no class in this file takes 0x0014 or
    /// 0x0015.
    /// </summary>
    public class DatabaseGuid : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0013;
            myDefaultValue = "";
        }
    }

    public class DatabaseGuidStatus : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0016;
            myDefaultValue = (int)0;
        }
    }

    public class AgingFormat : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x001B;
            myDefaultValue = (int)0;
        }
    }

    public class AgingBy : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x001C;
            myDefaultValue = (int)1;
        }
    }

    /// <summary>
    /// Default 300; SearchCommandTimeOut below defaults to 600, twice this value.
    /// </summary>
    public class CommandTimeOut : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x001D;
            myDefaultValue = (int)300;
        }
    }

    public class SearchCommandTimeOut : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x001E;
            myDefaultValue = (int)600;
        }
    }

    public class LocalCurrencyCode : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x001F;
            myDefaultValue = "MYR";
        }
    }

    /// <summary>
    /// BankerRounding defaults to true and BNMRounding to false; the two gain and loss account
    /// settings that follow default to empty strings.
    /// </summary>
    public class BankerRounding : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0020;
            myDefaultValue = true;
        }
    }

    public class BNMRounding : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0021;
            myDefaultValue = false;
        }
    }

    public class BNMRoundingGainAccount : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0022;
            myDefaultValue = "";
        }
    }

    public class BNMRoundingLossAccount : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0023;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// A separate setting from AgingFormat at 0x001B; both default to 0.
    /// </summary>
    public class AgingFormat2 : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0024;
            myDefaultValue = (int)0;
        }
    }

    /// <summary>
    /// Jumps to 0x0033 (51) from 0x0024 (36), and to 0x0040 (64) for the next class.
    /// </summary>
    public class YearEndInProgress : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0033;
            myDefaultValue = false;
        }
    }

    public class SearchAccountMode : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0040;
            myDefaultValue = (int)0;
        }
    }

    /// <summary>
    /// The default is fetched from the localizer each time Init runs, so it follows the language in
    /// effect at that moment; ReturnChequeWord below does the same.
    /// </summary>
    public class StatementWord : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0060;
            myDefaultValue = Localization.Localizer.GetString(RegistryIDStringId.StatementWord);
        }
    }

    public class ReturnChequeWord : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0061;
            myDefaultValue = Localization.Localizer.GetString(RegistryIDStringId.ReturnedCheque);
        }
    }

    /// <summary>
    /// 0x3510 (13584) starts a block of four IDs, up to 0x3513, far above the other settings in
    /// this file.
    /// </summary>
    public class MainLocation : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x3510;
            myDefaultValue = "HQ";
        }
    }

    public class DefaultProject : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x3511;
            myDefaultValue = "";
        }
    }

    public class DefaultDepartment : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x3512;
            myDefaultValue = "";
        }
    }

    public class DefaultUOM : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x3513;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// 0x0804 (2052) falls numerically between the low block and the 0x3510 block, though it is
    /// declared last.
    /// </summary>
    public class CostingMethod : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x0804;
            myDefaultValue = (int)1;
        }
    }
}
