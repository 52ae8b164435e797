/*
 * Defines the event argument objects passed to handlers of payment events. Each one carries the
 * payment entity and DBSetting and builds an APPaymentRecord on demand. The before-save and
 * before-delete variants let a handler request cancellation and leave a message. The
 * column-changed and new-detail variants add the column name or the detail row, and the GL variant
 * exposes the GL transaction. BeforePreviewDocumentEventArgs stands apart and carries print,
 * preview and export switches.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.APPayment {
  [Serializable]
  public class APPaymentEventArgs
  {
    private APPaymentEntity myPayment;
    private DBSetting myDBSetting;

    internal APPaymentEventArgs(APPaymentEntity payment, DBSetting dbSetting) {
      myPayment = payment;
      myDBSetting = dbSetting;
    }

    public DBSetting DBSetting { get { return myDBSetting; } }
    /// <summary>
    /// Each read builds a new record over the first row of the master table and the detail table,
    /// so an empty master table throws. Edits made through the record land in the entity's own
    /// rows.
    /// </summary>
    public APPaymentRecord MasterRecord { get {
        return new APPaymentRecord(myDBSetting, myPayment.APPaymentTable.Rows[0], myPayment.APPaymentDTLTable);
    } }
  }

  [Serializable]
  public class APPaymentBeforeSaveEventArgs : APPaymentEventArgs
  {
    /// <summary>
    /// Starts false and is set only by AbortSave; it is internal, so handlers outside this assembly
    /// can set it but not read it.
    /// </summary>
    internal Boolean myAbort = false;
    internal APPaymentBeforeSaveEventArgs(APPaymentEntity payment, DBSetting dbSetting)
      : base(payment, dbSetting)
    {
    }

    /// <summary>
    /// Starts empty and is only stored here; nothing in this class ties it to the abort flag.
    /// </summary>
    private string myErrorMessage = "";
    public string ErrorMessage
    {
      get { return myErrorMessage; }
      set { myErrorMessage = value; }
    }

    public void AbortSave()
    {
      myAbort = true;
    }
  }

  [Serializable]
  public class APPaymentBeforeDeleteEventArgs : APPaymentEventArgs
  {
    internal Boolean myAbort = false;
    internal APPaymentBeforeDeleteEventArgs(APPaymentEntity payment, DBSetting dbSetting)
      : base(payment, dbSetting)
    {
    }

    private string myErrorMessage = "";
    public string ErrorMessage
    {
      get { return myErrorMessage; }
      set { myErrorMessage = value; }
    }

    public void AbortDelete()
    {
      myAbort = true;
    }
  }

  [Serializable]
  public class APPaymentMasterColumnChangedEventArgs : APPaymentEventArgs
  {
    private String myColumnName;

    internal APPaymentMasterColumnChangedEventArgs(String columnName, APPaymentEntity payment, DBSetting dbSetting)
      : base(payment, dbSetting)
    {
      myColumnName = columnName;
    }
    public String ChangedColumnName { get { return myColumnName; } }
  }

  [Serializable]
  public class APPaymentNewDetailEventArgs : APPaymentEventArgs
  {
    private DataRow myDetailRow;
    /// <summary>
    /// Holds the same DBSetting as the base class; it is passed to each new detail record.
    /// </summary>
    private DBSetting myDBSetting;
    internal APPaymentNewDetailEventArgs(APPaymentEntity payment, DataRow detailRow, DBSetting dbSetting)
      : base(payment, dbSetting)
    {
      myDetailRow = detailRow;
      myDBSetting = dbSetting;
    }

    /// <summary>
    /// Returns a fresh wrapper over the same detail row on every read.
    /// </summary>
    public APPaymentDetailRecord CurrentDetailRecord
    {
      get
      {
        return new APPaymentDetailRecord(myDBSetting, myDetailRow);
      }
    }
  }

  [Serializable]
  public class APPaymentDetailColumnChangedEventArgs : APPaymentEventArgs
  {
    private String myColumnName;
    private DataRow myDetailRow;
    private DBSetting myDBSetting;
    internal APPaymentDetailColumnChangedEventArgs(String columnName, APPaymentEntity payment, DataRow detailRow, DBSetting dbSetting)
      : base(payment, dbSetting)
    {
      myColumnName = columnName;
      myDetailRow = detailRow;
      myDBSetting = dbSetting;
    }
    public String ChangedColumnName { get { return myColumnName; } }

    public APPaymentDetailRecord CurrentDetailRecord
    {
      get
      {
        return new APPaymentDetailRecord(myDBSetting, myDetailRow);
      }
    }
  }

  [Serializable]
  public class APPaymentBeforePostGLEventArgs : APPaymentEventArgs
  {
    /// <summary>
    /// Handlers receive the same GL transaction instance, not a copy, so changes they make to it
    /// are visible to the caller.
    /// </summary>
    private GLTrans myGLTrans;
    internal APPaymentBeforePostGLEventArgs(APPaymentEntity payment, DBSetting dbSetting, GLTrans glTrans)
      : base(payment, dbSetting)
    {
      myGLTrans = glTrans;
    }
    public GLTrans GLTrans { get { return myGLTrans; } }
  }

  public class BeforePreviewDocumentEventArgs
  {
    private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
    private Int64 myDocKey;
    /// <summary>
    /// All three switches start true, so a handler must set one to false to turn that output off.
    /// </summary>
    private Boolean myAllowPrint = true;
    private Boolean myAllowPreview = true;
    private Boolean myAllowExport = true;

    public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo,
      Int64 docKey)
    {
      myEmailAndFaxInfo = emailAndFaxInfo;
      myDocKey = docKey;
    }

    public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
    public Int64 DocKey { get { return myDocKey; } }

    public Boolean AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }

    public Boolean AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }

    public Boolean AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }
  }
}
