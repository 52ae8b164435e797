/*
 * Configures DevExpress lookup editors that let users pick a record, mostly by document number,
 * from one database table per builder. Each class derives from LookupEditBuilderEx and follows the
 * same pattern: the constructor sets the inherited query text, cache file name and caching flag,
 * and SetupLookupEdit runs the base setup first and then replaces the display and value members,
 * the popup columns and the popup width. Column field names in SetupLookupEdit must match the
 * column names in that class's SELECT text, because the columns bind to the result set by name.
 * Most builders also override GetChangeCount to hand the base class a per-table count read from
 * the inherited myChangeCount object.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    /// <summary>
    /// Builder for documents from the ARCN table, keyed and shown by DocNo with date, debtor code
    /// and description in the popup.
    /// </summary>
    public class ARCNLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// The constructor only fills inherited fields; the query, cache file name and caching flag
        /// are read by the base class later, so they must be set here before any setup runs.
        /// </summary>
        public ARCNLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "ARCN.Data";
            // Sorting by DocNo gives the popup rows in document-number order. The selected columns
            // are the only fields the popup columns below can bind to.
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARCN ORDER BY DocNo";
        }

        /// <summary>
        /// The base setup runs first, so every assignment after it overrides whatever the base
        /// configured on the same repository item.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            // Display and value members are both DocNo, so the editor's stored value is the
            // document number itself and the text box shows that same number.
            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            // Clearing first keeps columns from doubling if the item already has some, for example
            // from the base setup or from an earlier call on the same item.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            // The date column uses the ShortDateFormat from the GeneralSetting obtained for
            // myDBSetting, so dates follow the database's configured format rather than the
            // machine locale. The true argument keeps the column visible.
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            // The width equals the sum of the column widths: 100 + 80 + 100 + 200 = 480, so all
            // four columns fit without a horizontal scroll.
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Supplies the base class with the ARCN change count from myChangeCount; each builder asks
        /// for its own table's count.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetARCNChangeCount();
        }
    }

    /// <summary>
    /// Same layout as the ARCN builder, reading ARPayment instead and caching to its own file.
    /// </summary>
    public class ARPaymentLookupEditBuilder : LookupEditBuilderEx
    {
        public ARPaymentLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "ARPayment.Data";
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARPayment ORDER BY DocNo";
        }

        /// <summary>
        /// Columns are DocNo, DocDate, DebtorCode and Description, bound by name to the fields in
        /// the query above.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Returns the ARPayment count; pairing the wrong counter with a table would tie this list
        /// to another table's counter.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetARPaymentChangeCount();
        }
    }

    /// <summary>
    /// Refund documents from ARRefund, with the same debtor-side columns and 480 popup width as the
    /// other AR builders.
    /// </summary>
    public class ARRefundLookupEditBuilder : LookupEditBuilderEx
    {
        public ARRefundLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "ARRefund.Data";
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARRefund ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the ARRefund-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetARRefundChangeCount();
        }
    }

    /// <summary>
    /// Deposit documents from ARDeposit, configured identically to the other debtor-side builders.
    /// </summary>
    public class ARDepositLookupEditBuilder : LookupEditBuilderEx
    {
        public ARDepositLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "ARDeposit.Data";
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, Description FROM ARDeposit ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the ARDeposit-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetARDepositChangeCount();
        }
    }

    /// <summary>
    /// Contra documents carry both a debtor and a creditor code, so this builder selects and shows
    /// one more column than the other AR and AP builders.
    /// </summary>
    public class ARAPContraLookupEditBuilder : LookupEditBuilderEx
    {
        public ARAPContraLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "ARAPContra.Data";
            // CreditorCode is selected here because the extra popup column below binds to it;
            // dropping it from the query would leave that column empty.
            myCmdString = "SELECT DocNo, DocDate, DebtorCode, CreditorCode, Description FROM ARAPContra ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            // The wider popup accounts for the extra column: 100 + 80 + 100 + 100 + 200 = 580.
            lookupEdit.PopupWidth = 580;
        }

        /// <summary>
        /// Reads the ARAPContra-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
           return myChangeCount.GetARAPContraChangeCount();
        }
    }

    /// <summary>
    /// Creditor-side builders, from here through APDeposit, swap DebtorCode for CreditorCode in
    /// both the query and the popup, keeping the 480 width (100 + 80 + 100 + 200).
    /// </summary>
    public class APInvoiceLookupEditBuilder : LookupEditBuilderEx
    {
        public APInvoiceLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APInvoice.Data";
            // Rows come from APInvoice in DocNo order and are cached under APInvoice.Data.
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APInvoice ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APInvoice-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPInvoiceChangeCount();
        }
    }

    /// <summary>
    /// Debit note documents from APDN with the creditor-side column set.
    /// </summary>
    public class APDNLookupEditBuilder : LookupEditBuilderEx
    {
        public APDNLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APDN.Data";
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APDN ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APDN-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPDNChangeCount();
        }
    }

    /// <summary>
    /// Credit note documents from APCN with the creditor-side column set.
    /// </summary>
    public class APCNLookupEditBuilder : LookupEditBuilderEx
    {
        public APCNLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APCN.Data";
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APCN ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APCN-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPCNChangeCount();
        }
    }

    /// <summary>
    /// Payment documents from APPayment with the creditor-side column set.
    /// </summary>
    public class APPaymentLookupEditBuilder : LookupEditBuilderEx
    {
        public APPaymentLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APPayment.Data";
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APPayment ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APPayment-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPPaymentChangeCount();
        }
    }

    /// <summary>
    /// Refund documents from APRefund with the creditor-side column set.
    /// </summary>
    public class APRefundLookupEditBuilder : LookupEditBuilderEx
    {
        public APRefundLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APRefund.Data";
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APRefund ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APRefund-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPRefundChangeCount();
        }
    }

    /// <summary>
    /// Deposit documents from APDeposit with the creditor-side column set.
    /// </summary>
    public class APDepositLookupEditBuilder : LookupEditBuilderEx
    {
        public APDepositLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "APDeposit.Data";
            myCmdString = "SELECT DocNo, DocDate, CreditorCode, Description FROM APDeposit ORDER BY DocNo";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "DocNo";
            lookupEdit.ValueMember = "DocNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorCode", Localizer.GetString(GridColumnStringId.CreditorCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 480;
        }

        /// <summary>
        /// Reads the APDeposit-specific counter from myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetAPDepositChangeCount();
        }
    }

    /// <summary>
    /// Fiscal year picker keyed by FiscalYearName. It has no GetChangeCount override, so whatever
    /// the base class provides for that member applies here.
    /// </summary>
    public class FiscalYearLookupEdit : LookupEditBuilderEx
    {
        public FiscalYearLookupEdit()
        {
            myUseCaching = true;
            myCacheFileName = "FiscalYear.Data";
            // Rows are ordered by FromDate, so years appear in the popup in chronological order
            // rather than by name. IsActive is selected but no popup column shows it.
            myCmdString = "SELECT FiscalYearName, FromDate, ToDate, IsActive from FiscalYear ORDER BY FromDate";
        }

        /// <summary>
        /// The parameter is named myLookupEdit here but plays the same role as lookupEdit in the
        /// other builders.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit myLookupEdit)
        {
            base.SetupLookupEdit(myLookupEdit);

            myLookupEdit.DisplayMember = "FiscalYearName";
            myLookupEdit.ValueMember = "FiscalYearName";
            myLookupEdit.Columns.Clear();
            // The name column is wider than elsewhere at 160, and with two 80-wide date columns
            // the total is 160 + 80 + 80 = 320, matching the popup width below.
            myLookupEdit.Columns.Add(new LookUpColumnInfo("FiscalYearName", Localizer.GetString(GridColumnStringId.FiscalYearName), 160));
            // Both date columns use the database's short date format, the same as DocDate in the
            // document builders.
            myLookupEdit.Columns.Add(new LookUpColumnInfo("FromDate", Localizer.GetString(GridColumnStringId.FromDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            myLookupEdit.Columns.Add(new LookUpColumnInfo("ToDate", Localizer.GetString(GridColumnStringId.ToDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
            myLookupEdit.PopupWidth = 320;

            // Hiding the text editor means a value can only be picked from the popup, not typed,
            // so the stored name is always one of the listed fiscal years.
            myLookupEdit.TextEditStyle = TextEditStyles.HideTextEditor;
        }
    }

    /// <summary>
    /// Picker for posting account groups, keyed and shown by AccountGroup with its description.
    /// </summary>
    public class PostingAccountGroupLookupEditBuilder : LookupEditBuilderEx
    {
        public PostingAccountGroupLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PostingAccountGroup.Data";
            // Ordered by AccountGroup so codes appear in code order in the popup.
            myCmdString = "SELECT AccountGroup, Description FROM PostingAccountGroup ORDER BY AccountGroup";
        }

        /// <summary>
        /// The popup shows code and description, 100 + 200 = 300 wide.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "AccountGroup";
            lookupEdit.ValueMember = "AccountGroup";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("AccountGroup", Localizer.GetString(GridColumnStringId.AccountGroup), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
            // Allowing null input lets the user clear the editor to an empty value, so code
            // reading it must handle a null account group as well as a listed one.
            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }
        /// <summary>
        /// Unlike the document builders, which call a dedicated method per table, this passes the
        /// table name as a string to a general GetChangeCount on myChangeCount.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("PostingAccountGroup");
        }
    }

    /// <summary>
    /// Picker for GST capital goods codes, keyed and shown by CapitalCode.
    /// </summary>
    public class GSTCapitalGoodsLookupEditBuilder : LookupEditBuilderEx
    {

        public GSTCapitalGoodsLookupEditBuilder()
        {
            // Caching is switched off for this builder even though a cache file name is still
            // assigned below.
            myUseCaching = false;
            myCacheFileName = "GSTCapitalGoods.Data";
            // There is no ORDER BY, so the row order in the popup is whatever the database
            // returns.
            myCmdString = "SELECT CapitalCode, Description From GSTCapitalGoods";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "CapitalCode";
            lookupEdit.ValueMember = "CapitalCode";
            lookupEdit.Columns.Clear();
            // Column captions come from LookupEditBuilderStringId rather than GridColumnStringId,
            // so localizing these headings means editing that other string set.
            lookupEdit.Columns.Add(new LookUpColumnInfo("CapitalCode", Localizer.GetString(LookupEditBuilderStringId.CapitalCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(LookupEditBuilderStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
            // With the text editor hidden, a code can only be chosen from the popup list.
            lookupEdit.TextEditStyle = TextEditStyles.HideTextEditor;
        }

        /// <summary>
        /// Passes the table name as a string to the general GetChangeCount, as the account group
        /// builder does.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetChangeCount("GSTCapitalGoods");
        }
    }
}
