/*
 * Declares the callback signatures module code passes around to create, open, edit and view
 * documents, launch forms by class name, run commands and code lookups, and notify listeners of a
 * ModuleController. ModuleOptions is a 64-bit flag set naming licensable modules and editions,
 * each with a default display text; values are combined with bitwise OR and tested with AND. The
 * GL namespace adds department and project filter modes, each with three real values under many
 * alias names.
 */
using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// Receives only the database settings; ViewDocumentDelegate also takes the key of the document
    /// to show.
    /// </summary>
    public delegate void NewDocumentDelegate(DBSetting dbSetting);
    public delegate void ShowAllRecordsDelegate(bool show);
    public delegate void ViewDocumentDelegate(DBSetting dbSetting, long docKey);
    /// <summary>
    /// These three handlers return bool. When several methods are attached, invoking the delegate
    /// yields only the last one's result, so a caller that needs every answer must walk
    /// GetInvocationList.
    /// </summary>
    public delegate bool OpenDocumentEventHandler(DBSetting dbSetting, string docType, long docKey, bool drillDownToSourceDocument);
    public delegate bool NewDocumentEventHandler(DBSetting dbSetting, string docType);
    public delegate bool EditDocumentEventHandler(DBSetting dbSetting, string docType, long docKey);
    public delegate void LaunchAppFormDelegate(string className);
    public delegate void ExecuteCommandDelegate();
    /// <summary>
    /// Both add-code callbacks return a string; the second also receives a starting value.
    /// </summary>
    public delegate string ExecuteAddCodeDelegate();
    public delegate string ExecuteAddCodeWithInitialValueDelegate(string initialValue);
    public delegate void ExecuteInquiryDelegate(string code);
    public delegate void ModuleControllerListenerDelegate(ModuleController controller);

    /// <summary>
    /// With Flags, ToString lists combined names; for example, GL | AR | AP (1 + 2 + 4 = 7) prints
    /// as "GL, AR, AP".
    /// </summary>
    [LocalizableString]
    [Flags]
    public enum ModuleOptions : ulong
    {
        /// <summary>
        /// None is zero, so (options &amp; None) == None is always true; to test for no modules,
        /// compare the whole value with None.
        /// </summary>
        [DefaultString("None")]
        None = 0,

        /// <summary>
        /// From GL (bit 0) through AccountantEdition (bit 55), each member is its own power of two
        /// and no bit is shared, so any mix fits one ulong; bits 56 to 63 are unassigned.
        /// </summary>
        [DefaultString("G/L")]
        GL = 1,

        [DefaultString("A/R")]
        AR = 2,

        [DefaultString("A/P")]
        AP = 4,

        [DefaultString("Project")]
        Project = 8,

        [DefaultString("Department")]
        Department = 16,

        [DefaultString("Multi-Currency")]
        MultiCurrency = 32,

        [DefaultString("Advanced Multi-Currency")]
        AdvancedCurrency = 64,

        [DefaultString("Multi-Location Stock")]
        MultiLocationStock = 128,

        [DefaultString("Advanced Multi-UOM")]
        AdvancedMultiUOM = 256,

        [DefaultString("Item Batch No.")]
        BatchNo = 512,

        [DefaultString("Bonus Point")]
        BonusPoint = 1024,

        [DefaultString("F.O.C. Quantity")]
        FOC = 2048,

        [DefaultString("Bill of Material")]
        BOM = 4096,

        [DefaultString("Consignment")]
        Consignment = 8192,

        [DefaultString("Sales")]
        Sales = 16384,

        [DefaultString("Purchase")]
        Purchase = 32768,

        [DefaultString("Stock")]
        Stock = 65536,

        [DefaultString("Advanced Financial Report")]
        AdvancedFinancialReport = 131072,

        [DefaultString("Filter by Salesman")]
        FilterByAgent = 262144,

        [DefaultString("Serial No.")]
        SerialNo = 524288,

        [DefaultString("Remote Credit Control")]
        RemoteCreditControl = 1048576,

        [DefaultString("Landing Cost")]
        LandingCost = 2097152,

        [DefaultString("Multi-Dimensional Analysis")]
        MultiDimensionalAnalysis = 4194304,

        [DefaultString("UDF")]
        UDF = 8388608,

        [DefaultString("Scripting")]
        Scripting = 16777216,

        [DefaultString("Item Package")]
        ItemPackage = 33554432,

        [DefaultString("Multi-Dimensional Price Book")]
        MultiDimensionalPriceBook = 67108864,

        [DefaultString("Sales Order Processing")]
        SalesOrderProcessing = 134217728,

        [DefaultString("Assembly Order Processing")]
        AssemblyOrderProcessing = 268435456,

        [DefaultString("POS")]
        POS = 536870912,

        [DefaultString("POS Account")]
        POSAccount = 1073741824,

        /// <summary>
        /// This value no longer fits a signed 32-bit int, and from ExpressEdition on the values
        /// pass 32 bits altogether, so a 64-bit base type such as this ulong is required.
        /// </summary>
        [DefaultString("Pocket TelroNex Inquiry")]
        PAInquiry = 2147483648,//0x80000000

        /// <summary>
        /// Edition names sit in the same bit set as the modules, so one value can carry an edition
        /// together with its modules.
        /// </summary>
        [DefaultString("Express Edition")]
        ExpressEdition = 4294967296,//0x100000000

        [DefaultString("Budget")]
        Budget = 8589934592,//0x200000000

        [DefaultString("Multi-Level Assembly")]
        MultiLevelAssembly = 17179869184,//0x400000000

        [DefaultString("Basic Multi-UOM")]
        BasicMultiUOM = 34359738368,//0x800000000

        [DefaultString("Account Edition")]
        AccountEdition = 68719476736,//0x1000000000

        [DefaultString("Basic Edition")]
        BasicEdition = 137438953472,//0x2000000000

        [DefaultString("Pro Edition")]
        ProEdition = 274877906944,//0x4000000000

        [DefaultString("Premium Edition")]
        PremiumEdition = 549755813888,//0x8000000000

        [DefaultString("Ultimate Edition")]
        UltimateEdition = 1099511627776,//0x10000000000

        [DefaultString("Import Third Party Xml")]
        ImportThirdPartyXml = 2199023255552,//0x20000000000

        [DefaultString("Export Account")]
        ExportGLARAP = 4398046511104,//0x40000000000

        [DefaultString("Export Stock")]
        ExportSalesPurchaseStock = 8796093022208,//0x80000000000

        [DefaultString("Unuse1")]
        Unuse1 = 17592186044416,//0x100000000000

        [DefaultString("Pocket TelroNex Data Entry")]
        PADataEntry = 35184372088832,//0x200000000000

        [DefaultString("Pocket TelroNex Export By Email")]
        PAExportByEmail = 70368744177664,//0x400000000000

        [DefaultString("Activity Stream")]
        ActivityStream = 140737488355328,//0x800000000000

        [DefaultString("Application Programming Interface")]
        API = 281474976710656,//0x1000000000000

        [DefaultString("Consolidated Financial Report")]
        ConsolidatedFinancialReport = 562949953421312,//0x2000000000000

        [DefaultString("Unrealized Gain/Loss")]
        UnrealizedGainLoss = 1125899906842624,//0x4000000000000

        [DefaultString("POS Stock")]
        POSStock = 2251799813685248,//0x8000000000000

        [DefaultString("Filter by Account")]
        FilterByAccount = 4503599627370496,//0x10000000000000

        [DefaultString("GST Partial Exemption")]
        GSTPartialExemption = 9007199254740992,//0x20000000000000

        [DefaultString("GST Capital Goods Adjustment")]
        GSTCapitalGoodsAdjustment = 18014398509481984,//0x40000000000000

        [DefaultString("Accountant Edition")]
        AccountantEdition = 36028797018963968//0x80000000000000
    }
}

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// Three stored values: AllDept 0, NullDept 1, UserDept 2. Every alias below equals one of
    /// them, so comparisons see only these three, and a switch with case labels for two aliases of
    /// the same value will not compile.
    /// </summary>
    public enum DeptFilterOption
    {
        AllDept,
        NullDept,
        UserDept,
        // The opening balance (021) names the same three modes its own way: all, none (the
        // default, not in a group) and the one chosen with its sub-items. Not stored by name.
        All = AllDept,
        /// <summary>
        /// Because aliases share values, Enum.ToString on NullDept, for example, may print any of
        /// its names; .NET does not fix which one.
        /// </summary>
        AnyDept = AllDept,
        Default = NullDept,
        DefaultNull = NullDept,
        WithoutDept = NullDept,
        DeptNotInGroup = NullDept,
        Selected = UserDept,
        PerDept = UserDept,
        GroupDept = UserDept,
        // The detail opening balance's sample: the first item's own branch, or the top level
        // (nothing in a group, the filter's default).
        SubDept = UserDept,
        /// <summary>
        /// TopDept is the null-department mode (1), and SubDept the user-chosen mode (2).
        /// </summary>
        TopDept = NullDept
    }

    /// <summary>
    /// Same layout as DeptFilterOption (AllProject 0, NullProject 1, UserProject 2), but a separate
    /// type, so converting between the two needs an explicit cast.
    /// </summary>
    public enum ProjectFilterOption
    {
        AllProject,
        NullProject,
        UserProject,
        // The opening balance (021) names the same three modes its own way: all, none (the
        // default, not in a group) and the one chosen with its sub-items. Not stored by name.
        All = AllProject,
        AnyProject = AllProject,
        Default = NullProject,
        DefaultNull = NullProject,
        WithoutProject = NullProject,
        ProjectNotInGroup = NullProject,
        Selected = UserProject,
        PerProject = UserProject,
        GroupProject = UserProject,
        // The detail opening balance's sample: the first item's own branch, or the top level
        // (nothing in a group, the filter's default).
        SubProject = UserProject,
        TopProject = NullProject
    }
}
