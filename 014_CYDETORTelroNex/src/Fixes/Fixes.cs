/*
 * Two forms repair stored values in document detail tables. The first rebuilds StockDTL.InputCost:
 * it reads every stock row and derives a unit cost from the source document line, choosing the
 * formula by DocType. It then writes back the rows it assigned a value to. Fiscal-year transaction
 * date checking is switched off for the whole run. The second runs inside one transaction and
 * spreads each parent line's SubTotalExTax over its child lines (ParentDtlKey) across 17 detail
 * tables. Both forms report progress through a label and a progress bar, calling DoEvents so the
 * UI repaints while the work runs on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress;
using DevExpress.XtraEditors;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Tools;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Fixes
{
  #region FormFixStockInputCostProblem
  /// <summary>
  /// Form that recomputes InputCost for every StockDTL row from the purchase, opening, receive,
  /// adjustment, assembly or credit note line it came from.
  /// </summary>
  public class FormFixStockInputCostProblem : DevExpress.XtraEditors.XtraForm
  {
    private System.ComponentModel.IContainer components;
    private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton sbtnStartFix;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblAction;
    private System.Windows.Forms.Label lblRecordCount;
    private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;

    /// <summary>
    /// Database used by every query in this form; set once in the constructor.
    /// </summary>
    private DBSetting myDBSetting = null;
    /// <summary>
    /// Supplies the quantity, currency and cost rounding applied to every derived value.
    /// </summary>
    private DecimalSetting myDecimalSetting = null;


    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form  Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixStockInputCostProblem));
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.lblAction = new System.Windows.Forms.Label();
      this.lblRecordCount = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
      this.sbtnStartFix = new DevExpress.XtraEditors.SimpleButton();
      this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.lblAction);
      this.panelControl1.Controls.Add(this.lblRecordCount);
      this.panelControl1.Controls.Add(this.label1);
      this.panelControl1.Controls.Add(this.progressBarControl1);
      this.panelControl1.Controls.Add(this.sbtnStartFix);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // lblAction
      // 
      resources.ApplyResources(this.lblAction, "lblAction");
      this.lblAction.Name = "lblAction";
      // 
      // lblRecordCount
      // 
      resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
      this.lblRecordCount.Name = "lblRecordCount";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // progressBarControl1
      // 
      resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
      this.progressBarControl1.Name = "progressBarControl1";
      // 
      // sbtnStartFix
      // 
      resources.ApplyResources(this.sbtnStartFix, "sbtnStartFix");
      this.sbtnStartFix.Name = "sbtnStartFix";
      this.sbtnStartFix.Click += new System.EventHandler(this.simpleButton1_Click);
      // 
      // panelHeader1
      // 
      resources.ApplyResources(this.panelHeader1, "panelHeader1");
      this.panelHeader1.Name = "panelHeader1";
      // 
      // FormFixStockInputCostProblem
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.panelHeader1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormFixStockInputCostProblem";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    public FormFixStockInputCostProblem(DBSetting dbSetting)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      myDBSetting = dbSetting;
      // Rounding rules are taken from the same database the fix reads and writes.
      myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
      this.Icon = CYDETOR.TelroNex.Application.Icon;
    }


    /// <summary>
    /// Same work as the button, but with no ADMIN check, and it writes an activity log entry. The
    /// entry is written in the finally block, so it is logged even when the fix throws.
    /// </summary>
    public void RunFix()
    {
      FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
      // Date checking is restored in finally, so a failure part-way does not leave it disabled.
      fy.DisableTransactionDateChecking();
      this.sbtnStartFix.Enabled = false;
      try
      {
        FixStockInputCost();
      }
      finally
      {
        this.sbtnStartFix.Enabled = true;
        fy.EnableTransactionDateChecking();
        ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.RunningFixStockInputCostProblem, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
      }
    }

    private void simpleButton1_Click(object sender, EventArgs e)
    {
      // Case-insensitive match on the login ID; any other user gets an error and nothing is
      // changed.
      if (string.Compare(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, "ADMIN", true) != 0)
      {
        AppMessage.ShowErrorMessage(Localizer.GetString(FixesStringId.ErrorMessage_MustBeAdminUser));
        return;
      }

      FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
      fy.DisableTransactionDateChecking();
      this.sbtnStartFix.Enabled = false;
      try
      {
        FixStockInputCost();
      }
      finally
      {
        this.sbtnStartFix.Enabled = true;
        fy.EnableTransactionDateChecking();
      }
    }


    private void FixStockInputCost()
    {
      // Every stock row is loaded at once; new values are set on this in-memory table and saved
      // afterwards.
      DataTable dt = myDBSetting.GetDataTable("SELECT StockDTLKey, DocType, DtlKey, ReferTo, InputCost FROM StockDTL", false);
      SetRecordCount(dt.Rows.Count);
      // Starts at 1 so the last row moves the bar to its Maximum, which is the row count.
      int pos = 1;
      foreach (DataRow dr in dt.Rows)
      {
        UpdateProgress(Localizer.GetString(FixesStringId.Status_FixStockInputCost, dr["StockDTLKey"].ToString()), pos++);
        string docType = dr["DocType"].ToString();
        long dtlKey = Convert.ToInt64(dr["DtlKey"]);


        // These three types share one formula. The parent table name equals the DocType and fills
        // both the header table and the {0}DTL detail table in the query.
        if (docType == "PI" || docType == "GR" || docType == "CP")
        {
          string parentTableName;
          if(docType == "PI")
            parentTableName = "PI";
          else if (docType == "GR")
            parentTableName = "GR";
          else            
            parentTableName = "CP";

          // Matches the line either by its own DtlKey or by FOCDtlKey, so a stock row for free
          // quantity finds the purchase line it belongs to; only the first matching row is used.
          DataRow drItem = myDBSetting.GetFirstDataRow(String.Format("SELECT B.DtlKey, B.FOCDtlKey, A.CurrencyRate, B.Rate, B.SmallestQty, B.FOCQty, B.SubTotal, B.ForeignCharges, B.LocalCharges, B.Duty FROM {0} A, {0}DTL B WHERE A.DocKey=B.DocKey AND (B.DtlKey=? OR B.FOCDtlKey=?)", parentTableName), dtlKey, dtlKey);
          if (drItem != null)
          {
            decimal currencyRate = Convert.ToDecimal(drItem["CurrencyRate"]);
            decimal qty = myDecimalSetting.RoundQuantity(drItem["SmallestQty"]);
            decimal focQty = myDecimalSetting.RoundQuantity(drItem["FOCQty"]);
            decimal totalQty = qty + focQty;

            decimal rate = Convert.ToDecimal(drItem["Rate"]);
            // Amounts are converted with the header CurrencyRate: SubTotal and ForeignCharges are
            // multiplied by it, while LocalCharges and Duty are added unconverted.
            decimal subTotal = myDecimalSetting.RoundCurrency(drItem["SubTotal"]) * currencyRate;
            decimal foreignCharges = myDecimalSetting.RoundCurrency(drItem["ForeignCharges"]);
            decimal localCharges = myDecimalSetting.RoundCurrency(drItem["LocalCharges"]);
            decimal duty = myDecimalSetting.RoundCurrency(drItem["Duty"]);
            subTotal += foreignCharges * currencyRate + localCharges + duty;

            decimal inputCost;
            // Example: SubTotal 100 at rate 2 gives 200, ForeignCharges 10 gives 20, plus 5 local
            // and 5 duty gives 230. With SmallestQty 9 and FOCQty 1 this is 230/10 = 23 per
            // smallest unit. A zero total quantity yields 0 instead of dividing.
            if (totalQty == 0) inputCost = 0; else inputCost = subTotal / totalQty;

            // A normal line's cost is the per-unit cost scaled by the line's Rate (23 × 12 = 276
            // in the example above); the FOC row keeps the unscaled 23.
            if (Convert.ToInt64(drItem["DtlKey"]) == dtlKey)
            {
              // it is a normal item
              decimal itemInputCost = myDecimalSetting.RoundCost(inputCost * rate);
              dr["InputCost"] = itemInputCost;
            }
            else
            {
              // it is a FOC item
              dr["InputCost"] = myDecimalSetting.RoundCost(inputCost);
            }
          }
        }
        else if (docType == "OB")
        {
          // When the lookup returns null, InputCost is left as it was; the same holds for the SR
          // and SA branches below.
          object noteTotalFromParent = myDBSetting.ExecuteScalar("SELECT B.Cost FROM ItemOpening B WHERE B.ItemOpeningKey=?", dtlKey);
          if (noteTotalFromParent != null)
          {
            dr["InputCost"] = myDecimalSetting.RoundCost(noteTotalFromParent);
          }
        }
        else if (docType == "SR")
        {
          object noteTotalFromParent = myDBSetting.ExecuteScalar("SELECT B.UnitCost FROM RCVDTL B WHERE B.DtlKey=?", dtlKey);
          if (noteTotalFromParent != null)
          {
            dr["InputCost"] = myDecimalSetting.RoundCost(noteTotalFromParent);
          }
        }
        else if (docType == "SA")
        {
          object noteTotalFromParent = myDBSetting.ExecuteScalar("SELECT B.UnitCost FROM ADJDTL B WHERE B.DtlKey=?", dtlKey);
          if (noteTotalFromParent != null)
          {
            dr["InputCost"] = myDecimalSetting.RoundCost(noteTotalFromParent);
          }
        }
        else if (docType == "AS")
        {
          // compute from parent
            DataRow drItem = myDBSetting.GetFirstDataRow("SELECT B.NetTotal, B.Qty FROM ASM B WHERE B.DocKey=?", dtlKey);
            if (drItem != null)
            {
              // NetTotal divided by Qty, e.g. 500 / 4 = 125. A missing row or a zero Qty leaves
              // InputCost unchanged.
              decimal netTotal = Convert.ToDecimal(drItem["NetTotal"]);
              decimal qty = Convert.ToDecimal(drItem["Qty"]);
              if (qty != 0)
              {
                dr["InputCost"] = myDecimalSetting.RoundCost(netTotal / qty);
              }
            }
        }
        else if (docType == "CN")
        {
          // compute from parent
          DataRow drItem = myDBSetting.GetFirstDataRow("SELECT B.DtlKey, B.FOCDtlKey, A.CurrencyRate, B.Rate, B.SmallestQty, B.FOCQty, B.UnitCost FROM CN A, CNDTL B WHERE A.DocKey=B.DocKey AND (B.DtlKey=? OR B.FOCDtlKey=?)", dtlKey, dtlKey); 
          // As in the purchase branch, the line is found by either DtlKey or FOCDtlKey.
          if (drItem != null)
          {
            decimal unitCost = myDecimalSetting.RoundCost(drItem["UnitCost"]);
            
            // A normal line takes UnitCost directly. A FOC row takes UnitCost divided by Rate,
            // e.g. 24 / 12 = 2, or 0 when Rate is zero.
            if (Convert.ToInt64(drItem["DtlKey"]) == dtlKey)
            {
              // it is a normal item
              dr["InputCost"] = unitCost;
            }
            else
            {
              // it is a FOC item
              decimal rate = Convert.ToDecimal(drItem["Rate"]);
              decimal inputCost = 0;
              if (rate != 0)
              {
                inputCost = myDecimalSetting.RoundCost(unitCost / rate);
              }
              dr["InputCost"] = inputCost;
            }
          }
        }
      }

      // GetChanges returns null when no row was assigned, so the null check skips the save loop.
      // Each changed row is then written with its own UPDATE keyed on StockDTLKey.
      DataTable dtChanged = dt.GetChanges(DataRowState.Modified);
      if (dtChanged != null)
      {
        foreach (DataRow dr in dtChanged.Rows)
        {
          decimal inputCost = Convert.ToDecimal(dr["InputCost"]);
          myDBSetting.ExecuteNonQuery("UPDATE StockDTL SET [InputCost]=? WHERE StockDTLKey=?", inputCost, Convert.ToInt64(dr["StockDTLKey"]));
        }
      }
      // Shown after the loop even when no row needed updating.
      AppMessage.ShowMessage(Localizer.GetString(FixesStringId.ShowMessage_StockInputCostUpdated));
    }


    /// <summary>
    /// Must be called before UpdateProgress so the bar's Maximum matches the number of rows.
    /// </summary>
    private void SetRecordCount(int count)
    {
      progressBarControl1.Properties.Maximum = count;
      progressBarControl1.Position = 0;
      this.lblRecordCount.Text = count.ToString();
      // DoEvents lets the label and bar repaint, because the fix runs on the UI thread.
      System.Windows.Forms.Application.DoEvents();
    }


    private void UpdateProgress(string action, int pos)
    {
      this.lblAction.Text = action;
      progressBarControl1.Position = pos;
      System.Windows.Forms.Application.DoEvents();
    }
  }
  #endregion


  #region FormFixItemPackageDetailSubTotalExTax
  /// <summary>
  /// Form that redistributes SubTotalExTax from parent detail lines to their child lines across the
  /// sales and purchase detail tables.
  /// </summary>
  public class FormFixItemPackageDetailSubTotalExTax : DevExpress.XtraEditors.XtraForm
  {
    private System.ComponentModel.IContainer components;
    private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
    private DevExpress.XtraEditors.SimpleButton simpleButton_FixLocal;
    private System.Windows.Forms.Label lblAction;
    private System.Windows.Forms.Label lblRecordCount;

    /// <summary>
    /// Database the transaction is started from; set once in the constructor.
    /// </summary>
    private DBSetting myDBSetting;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFixItemPackageDetailSubTotalExTax));
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.lblAction = new System.Windows.Forms.Label();
      this.simpleButton_FixLocal = new DevExpress.XtraEditors.SimpleButton();
      this.lblRecordCount = new System.Windows.Forms.Label();
      this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
      this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.lblAction);
      this.panelControl1.Controls.Add(this.simpleButton_FixLocal);
      this.panelControl1.Controls.Add(this.lblRecordCount);
      this.panelControl1.Controls.Add(this.progressBarControl1);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // lblAction
      // 
      resources.ApplyResources(this.lblAction, "lblAction");
      this.lblAction.Name = "lblAction";
      // 
      // simpleButton_FixLocal
      // 
      resources.ApplyResources(this.simpleButton_FixLocal, "simpleButton_FixLocal");
      this.simpleButton_FixLocal.Name = "simpleButton_FixLocal";
      this.simpleButton_FixLocal.Click += new System.EventHandler(this.simpleButton_FixLocal_Click);
      // 
      // lblRecordCount
      // 
      resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
      this.lblRecordCount.Name = "lblRecordCount";
      // 
      // progressBarControl1
      // 
      resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
      this.progressBarControl1.Name = "progressBarControl1";
      this.progressBarControl1.Properties.Maximum = 17;
      // 
      // panelHeader1
      // 
      resources.ApplyResources(this.panelHeader1, "panelHeader1");
      this.panelHeader1.Name = "panelHeader1";
      // 
      // FormFixItemPackageDetailSubTotalExTax
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.panelHeader1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormFixItemPackageDetailSubTotalExTax";
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    public FormFixItemPackageDetailSubTotalExTax(DBSetting dbSetting)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      myDBSetting = dbSetting;
      this.Icon = CYDETOR.TelroNex.Application.Icon;
    }


    /// <summary>
    /// All 17 tables are changed through one transaction and committed only after the last one. An
    /// AppException is shown as an error message; other exceptions leave the method, and the button
    /// is re-enabled either way.
    /// </summary>
    public void RunFix()
    {
      this.simpleButton_FixLocal.Enabled = false;
      try
      {
        using (DBSetting tDBSetting=myDBSetting.StartTransaction())
        {
          // The start message takes position 0 and the tables take 1 to 17. The XP call passes pos
          // without incrementing, so Done also shows 17, which matches the designer's Maximum of
          // 17.
          int pos = 0;
          UpdateProgress(Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.StartFix), pos++);

          FixItemPackageDetailSubTotalExTax(tDBSetting, "QT", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.Quotation), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "SO", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.SalesOrder), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "DO", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.DeliveryOrder), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "IV", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.Invoice), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "CS", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.CashSales), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "CN", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.CreditNote), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "DN", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.DebitNote), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "DR", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.DeliveryReturn), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "XS", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.CancelSO), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "RQ", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.RequestQuotation), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "PO", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.PurchaseOrder), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "GR", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.GoodsReceivedNote), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "PI", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.PurchaseInvoice), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "CP", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.CashPurchase), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "PR", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.PurchaseReturn), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "GT", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.GoodsReturn), pos++);
          FixItemPackageDetailSubTotalExTax(tDBSetting, "XP", Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.CancelPO), pos);

          tDBSetting.Commit();
          UpdateProgress(Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.Done), pos);
        }
      }
      catch (CYDETOR.Application.AppException e)
      {
        CYDETOR.Application.AppMessage.ShowErrorMessage(e.Message);
      }
      finally
      {
        this.simpleButton_FixLocal.Enabled = true;
      }
    }

    /// <summary>
    /// The information message follows RunFix even when RunFix reported an AppException.
    /// </summary>
    private void simpleButton_FixLocal_Click(object sender, EventArgs e)
    {
      RunFix();
      CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.InfoMessage_ItemPackDetSubTotalExTaxFixed));
    }
    

    /// <summary>
    /// Processes every row with a PackageDocKey in one {docType}DTL table; each such row's SubTotal
    /// and SubTotalExTax are shared among the rows whose ParentDtlKey points to it.
    /// </summary>
    private void FixItemPackageDetailSubTotalExTax(DBSetting dbSetting, string docType, string docName, int pos)
    {
      DataTable dt = dbSetting.GetDataTable(String.Format("SELECT DtlKey, SubTotal, SubTotalExTax FROM {0}DTL WHERE PackageDocKey IS NOT NULL", docType), false);
      // A table with no such rows is skipped before the progress update, so neither the label nor
      // the bar moves for it.
      if (dt.Rows.Count == 0)
        return;
      
      UpdateProgress(Localizer.GetString(CYDETOR.TelroNex.Fixes.ItemPackDetSubTotalExTaxStringId.StartFixing, docName), pos);
      foreach (DataRow dr in dt.Rows)
      {
        long dtlKey = Convert.ToInt64(dr["DtlKey"]);
        decimal subTotal = Convert.ToDecimal(dr["SubTotal"]);
        decimal subTotalExTax = Convert.ToDecimal(dr["SubTotalExTax"]);
        // Holds the parent's full SubTotalExTax for the proportional shares, while subTotalExTax
        // is reduced as each child is given its amount.
        decimal remainingSubTotalExTax = subTotalExTax;

        // Ordered by Seq, so the rounding remainder always lands on the child with the highest
        // Seq.
        DataTable dtChild = dbSetting.GetDataTable(String.Format("SELECT DtlKey, SubTotal, SubTotalExTax FROM {0}DTL WHERE ParentDtlKey=? ORDER BY Seq", docType), false, dtlKey);
        for (int i = 0; i < dtChild.Rows.Count; i++)
        {
          DataRow drChild = dtChild.Rows[i];
          decimal childSubTotal = Convert.ToDecimal(drChild["SubTotal"]);
          // Share = child SubTotal / parent SubTotal × parent SubTotalExTax, rounded as currency.
          // Example at two decimals: parent 30 and 10 with three children of 10 each gives 3.33
          // and 3.33, and the last child gets 3.34. A zero parent SubTotal makes every share 0, so
          // the last child takes the whole amount.
          decimal childSubTotalExTax = (subTotal == 0) ? 0 : DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency((childSubTotal / subTotal) * remainingSubTotalExTax);

          // The last child takes whatever is left, so the children always add up exactly to the
          // parent's SubTotalExTax.
          if (i == dtChild.Rows.Count - 1)
          {
            // last row
            drChild["SubTotalExTax"] = subTotalExTax;
          }
          else
          {
            drChild["SubTotalExTax"] = childSubTotalExTax;
          }
          subTotalExTax -= childSubTotalExTax;
        }

        // Only the child rows are saved; the parent row itself is never modified.
        dbSetting.SimpleSaveDataTable(dtChild, String.Format("SELECT DtlKey, SubTotal, SubTotalExTax FROM {0}DTL", docType));
      }
    }
    
    /// <summary>
    /// Updates the label and bar, then pumps the message loop so they repaint during the long run.
    /// </summary>
    private void UpdateProgress(string action, int pos)
    {
      this.lblAction.Text = action;
      progressBarControl1.Position = pos;
      System.Windows.Forms.Application.DoEvents();
    }
  }
  #endregion

}
