/*
 * Builds DocNo pickers for eleven document tables. Ten of them list DocNo, DocDate, DebtorCode and
 * DebtorName, and the journal entry picker lists DocNo, DocDate and Description. Every class
 * follows one pattern. A replaceable static Type feeds Create, which calls the parameterless
 * constructor by reflection. The constructor turns caching on and sets a cache file name and a
 * SELECT sorted by DocNo. SetupLookupEdit replaces the base's columns with its own, and
 * GetChangeCount returns that table's own counter from myChangeCount.
 */
using System;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
  /// <summary>
  /// Lookup list of quotations from the QT table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class QuotationLookupEditBuilder : LookupEditBuilderEx {
    /// <summary>
    /// Setting this to a derived type makes Create build that type instead. The type needs a
    /// parameterless constructor, public or not. Otherwise GetConstructor returns null and the
    /// Invoke call throws NullReferenceException.
    /// </summary>
    public static Type QuotationLookupEditBuilderType { get { return myQuotationLookupEditBuilderType; } set { myQuotationLookupEditBuilderType = value; } }
    /// <summary>
    /// Starts as the class itself, so Create builds a plain QuotationLookupEditBuilder until the
    /// property is set. Being static, the setting applies to every later Create call.
    /// </summary>
    static Type myQuotationLookupEditBuilderType = typeof(QuotationLookupEditBuilder);
    public static QuotationLookupEditBuilder Create() {
      // NonPublic in the binding flags is what lets reflection reach the protected constructor. If
      // the configured type does not derive from this class, the as-cast returns null instead of
      // throwing.
      return myQuotationLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as QuotationLookupEditBuilder;
    }

    /// <summary>
    /// Protected, so outside callers must go through Create. Every class in this file gives its
    /// list a distinct cache file name.
    /// </summary>
    protected QuotationLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "Quotation.Data";
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM QT ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      // The base setup runs first, and Columns.Clear then drops any columns it added, so only the
      // four columns below are shown.
      base.SetupLookupEdit(lookupEdit);
      // DocNo is both the display and the value member, so the edit's value is the document number
      // itself.
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      // The date column reads the book's short date format through myDBSetting each time this
      // setup runs.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      // 480 is the sum of the column widths: 100 + 80 + 100 + 200.
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Reports the quotation counter. Each builder in this file asks myChangeCount for its own
      // table's counter, never a shared one.
      return myChangeCount.GetQTChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of sales orders from the SO table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class SalesOrderLookupEditBuilder : LookupEditBuilderEx {
    public static Type SalesOrderLookupEditBuilderType { get { return mySalesOrderLookupEditBuilderType; } set { mySalesOrderLookupEditBuilderType = value; } }
    /// <summary>
    /// Defaults to SalesOrderLookupEditBuilder. Assigning another type changes what every later
    /// Create call returns.
    /// </summary>
    static Type mySalesOrderLookupEditBuilderType = typeof(SalesOrderLookupEditBuilder);
    public static SalesOrderLookupEditBuilder Create() {
      // Uses the same reflection path as QuotationLookupEditBuilder.Create, so the same rules on
      // the configured type apply.
      return mySalesOrderLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as SalesOrderLookupEditBuilder;
    }

    protected SalesOrderLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "SalesOrder.Data";
      // Reads every row of the SO table. The selected columns match the four LookUpColumnInfo
      // entries set up below.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM SO ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      // Clearing after the base call keeps only this class's columns.
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the SO counter.
      return myChangeCount.GetSOChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of delivery orders from the DO table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class DeliveryOrderLookupEditBuilder : LookupEditBuilderEx {
    public static Type DeliveryOrderLookupEditBuilderType { get { return myDeliveryOrderLookupEditBuilderType; } set { myDeliveryOrderLookupEditBuilderType = value; } }
    static Type myDeliveryOrderLookupEditBuilderType = typeof(DeliveryOrderLookupEditBuilder);
    public static DeliveryOrderLookupEditBuilder Create() {
      // Callers use Create rather than new, because the constructor is protected.
      return myDeliveryOrderLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as DeliveryOrderLookupEditBuilder;
    }

    protected DeliveryOrderLookupEditBuilder() {
      myUseCaching = true;
      // DeliveryOrder.Data keeps this list's cache apart from the other document pickers.
      myCacheFileName = "DeliveryOrder.Data";
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM DO ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      // The bound value and the shown text are the same DocNo.
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      // 100 + 80 + 100 + 200 = 480, matching the four columns.
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the DO counter.
      return myChangeCount.GetDOChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of invoices from the IV table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class InvoiceLookupEditBuilder : LookupEditBuilderEx {
    public static Type InvoiceLookupEditBuilderType { get { return myInvoiceLookupEditBuilderType; } set { myInvoiceLookupEditBuilderType = value; } }
    /// <summary>
    /// Holds the type that Create instantiates, starting with this class.
    /// </summary>
    static Type myInvoiceLookupEditBuilderType = typeof(InvoiceLookupEditBuilder);
    public static InvoiceLookupEditBuilder Create() {
      return myInvoiceLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as InvoiceLookupEditBuilder;
    }

    protected InvoiceLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "Invoice.Data";
      // Every invoice row is listed, sorted by DocNo; the query has no filter.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM IV ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      // The date column uses FormatType.DateTime with the book's short date format.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the IV counter.
      return myChangeCount.GetIVChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of cash sales from the CS table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class CashSaleLookupEditBuilder : LookupEditBuilderEx {
    public static Type CashSaleLookupEditBuilderType { get { return myCashSaleLookupEditBuilderType; } set { myCashSaleLookupEditBuilderType = value; } }
    /// <summary>
    /// Replacing this type affects every later Create call, because the field is static.
    /// </summary>
    static Type myCashSaleLookupEditBuilderType = typeof(CashSaleLookupEditBuilder);
    public static CashSaleLookupEditBuilder Create() {
      return myCashSaleLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as CashSaleLookupEditBuilder;
    }

    protected CashSaleLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "CashSale.Data";
      // Reads the CS table with the same four columns as the other sales documents.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM CS ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      // Columns 0 to 3 are DocNo, DocDate, DebtorCode and DebtorName, in the order of the SELECT.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the CS counter.
      return myChangeCount.GetCSChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of debit notes from the DN table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class DebitNoteLookupEditBuilder : LookupEditBuilderEx {
    public static Type DebitNoteLookupEditBuilderType { get { return myDebitNoteLookupEditBuilderType; } set { myDebitNoteLookupEditBuilderType = value; } }
    static Type myDebitNoteLookupEditBuilderType = typeof(DebitNoteLookupEditBuilder);
    public static DebitNoteLookupEditBuilder Create() {
      // A configured type without a parameterless constructor makes this call fail, and one not
      // derived from DebitNoteLookupEditBuilder returns null.
      return myDebitNoteLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as DebitNoteLookupEditBuilder;
    }

    protected DebitNoteLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "DebitNote.Data";
      // Reads the DN table, sorted by DocNo.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM DN ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      // Any column the base setup created is removed here before the four below are added.
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the DN counter.
      return myChangeCount.GetDNChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of credit notes from the CN table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class CreditNoteLookupEditBuilder : LookupEditBuilderEx {
    public static Type CreditNoteLookupEditBuilderType { get { return myCreditNoteLookupEditBuilderType; } set { myCreditNoteLookupEditBuilderType = value; } }
    static Type myCreditNoteLookupEditBuilderType = typeof(CreditNoteLookupEditBuilder);
    public static CreditNoteLookupEditBuilder Create() {
      // Builds the configured type through its parameterless constructor, public or not.
      return myCreditNoteLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as CreditNoteLookupEditBuilder;
    }

    protected CreditNoteLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "CreditNote.Data";
      // Reads the CN table with the shared four-column layout.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM CN ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the CN counter.
      return myChangeCount.GetCNChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of sales order cancellations from the XS table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class CancelSOLookupEditBuilder : LookupEditBuilderEx {
    public static Type CancelSOLookupEditBuilderType { get { return myCancelSOLookupEditBuilderType; } set { myCancelSOLookupEditBuilderType = value; } }
    /// <summary>
    /// Defaults to CancelSOLookupEditBuilder until another type is assigned.
    /// </summary>
    static Type myCancelSOLookupEditBuilderType = typeof(CancelSOLookupEditBuilder);
    public static CancelSOLookupEditBuilder Create() {
      return myCancelSOLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as CancelSOLookupEditBuilder;
    }

    protected CancelSOLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "CancelSO.Data";
      // Cancellations come from XS and carry the same debtor columns as the other sales documents.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM XS ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      // The date format is read from GeneralSetting when this setup runs, not when the builder is
      // constructed.
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the XS counter.
      return myChangeCount.GetXSChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of delivery returns from the DR table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class DeliveryReturnLookupEditBuilder : LookupEditBuilderEx {
    public static Type DeliveryReturnLookupEditBuilderType { get { return myDeliveryReturnLookupEditBuilderType; } set { myDeliveryReturnLookupEditBuilderType = value; } }
    static Type myDeliveryReturnLookupEditBuilderType = typeof(DeliveryReturnLookupEditBuilder);
    public static DeliveryReturnLookupEditBuilder Create() {
      // Invoked through reflection, so the configured type is only checked at run time.
      return myDeliveryReturnLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as DeliveryReturnLookupEditBuilder;
    }

    protected DeliveryReturnLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "DeliveryReturn.Data";
      // Reads the DR table, sorted by DocNo.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM DR ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      // The popup is as wide as the four columns put together.
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the DR counter.
      return myChangeCount.GetDRChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of consignments from the CSGN table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class ConsignmentLookupEditBuilder : LookupEditBuilderEx {
    public static Type ConsignmentLookupEditBuilderType { get { return myConsignmentLookupEditBuilderType; } set { myConsignmentLookupEditBuilderType = value; } }
    static Type myConsignmentLookupEditBuilderType = typeof(ConsignmentLookupEditBuilder);
    public static ConsignmentLookupEditBuilder Create() {
      // Creates the configured type through its parameterless constructor.
      return myConsignmentLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as ConsignmentLookupEditBuilder;
    }

    protected ConsignmentLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "Consignment.Data";
      // Reads the CSGN table with the same four columns as the other sales documents.
      myCmdString = "SELECT DocNo, DocDate, DebtorCode, DebtorName FROM CSGN ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorCode", Localizer.GetString(GridColumnStringId.DebtorCode), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DebtorName", Localizer.GetString(GridColumnStringId.DebtorName), 200));
      lookupEdit.PopupWidth = 480;
    }

    protected override int GetChangeCount() {
      // Uses the CSGN counter.
      return myChangeCount.GetCSGNChangeCount();
    }
  }

  /// <summary>
  /// Lookup list of journal entries from the JE table, keyed and displayed by DocNo; built like
  /// CancelPOLookupEditBuilder.
  /// </summary>
  public class JournalEntryLookupEditBuilder : LookupEditBuilderEx {
    public static Type JournalEntryLookupEditBuilderType { get { return myJournalEntryLookupEditBuilderType; } set { myJournalEntryLookupEditBuilderType = value; } }
    /// <summary>
    /// Defaults to JournalEntryLookupEditBuilder until another type is assigned.
    /// </summary>
    static Type myJournalEntryLookupEditBuilderType = typeof(JournalEntryLookupEditBuilder);
    public static JournalEntryLookupEditBuilder Create() {
      return myJournalEntryLookupEditBuilderType.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new Type[] { }, null).Invoke(new object[] { }) as JournalEntryLookupEditBuilder;
    }

    protected JournalEntryLookupEditBuilder() {
      myUseCaching = true;
      myCacheFileName = "JournalEntry.Data";
      // Journal entries carry no debtor, so this query returns Description instead of DebtorCode
      // and DebtorName.
      myCmdString = "SELECT DocNo, DocDate, Description FROM JE ORDER BY DocNo";
    }

    protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
      base.SetupLookupEdit(lookupEdit);
      lookupEdit.DisplayMember = "DocNo";
      lookupEdit.ValueMember = "DocNo";
      // Only three columns follow: DocNo, DocDate and a 200-wide Description.
      lookupEdit.Columns.Clear();
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocNo", Localizer.GetString(GridColumnStringId.DocNo), 100));
      lookupEdit.Columns.Add(new LookUpColumnInfo("DocDate", Localizer.GetString(GridColumnStringId.DocDate), 80, FormatType.DateTime, GeneralSetting.GetOrCreate(myDBSetting).ShortDateFormat, true, HorzAlignment.Default));
      lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
      // 380 = 100 + 80 + 200, one column fewer than the sales document pickers.
      lookupEdit.PopupWidth = 380;
    }

    protected override int GetChangeCount() {
      // Uses the JE counter.
      return myChangeCount.GetJEChangeCount();
    }
  }

}
