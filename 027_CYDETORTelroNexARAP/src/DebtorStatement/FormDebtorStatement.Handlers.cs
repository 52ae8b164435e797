/*
 * Event handlers and helpers for the debtor statement form. The helpers format and caption the
 * aging columns, gate print and preview, and keep the knock-off and statement-type combos
 * consistent. They also resize the criteria panels for the multi-currency module and open the
 * source document of a grid row. myCriteria.AdvancedOptions picks which of two sets of criteria
 * controls the handlers read. myReport and myReportOption are shared by print, preview, design and
 * the options dialog. Print and preview first run the inquiry when the grid has no data, then call
 * SaveReportCriteria before handing off to myReport, so the report always receives the criteria
 * that are currently on screen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement {
    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm {		
	#region Format Zero Currency Field
	/// <summary>
	/// Applies one display format string, read from the decimal settings, to every aging column of
	/// the master grid. These are the 24 single-period columns colAging0 to colAging23, the 23
	/// AndOver columns (1 to 23) and the 12 month columns. Each column's format type is set to
	/// Numeric first, so the grid treats the string as a numeric format for these values. The
	/// colDetailAging columns are not touched here.
	/// </summary>
	private void FormatZeroCurrencyfield() {
      // Read once per call, so a later change to the setting shows only after this method runs
      // again.
      string ZeroCurrencyAsEmptyFormatString = Settings.DecimalSetting.GetOrCreate(myDBSetting).ZeroCurrencyAsEmptyFormatString;
        
      colAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging23.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			// The AndOver series starts at 1; there is no colAging0AndOver, in this block or the
			// next.
			colAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			colAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      // The twelve month columns get the same numeric type as the period columns.
      colAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        
        
			// Second pass: every column formatted as Numeric above now gets the same format
			// string, in the same order.
			colAging0.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging1.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging2.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging3.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging4.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging5.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging6.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging7.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging8.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging9.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging10.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging11.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging12.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging13.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging14.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging15.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging16.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging17.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging18.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging19.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging20.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging21.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging22.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging23.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging1AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging2AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging3AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging4AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging5AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging6AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging7AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging8AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging9AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging10AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging11AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging12AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging13AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging14AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging15AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging16AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging17AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging18AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging19AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging20AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging21AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging22AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
			colAging23AndOver.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingJan.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingFeb.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingMar.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingApr.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingMay.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingJun.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingJul.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingAug.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingSep.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingOct.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingNov.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
      colAgingDec.DisplayFormat.FormatString = ZeroCurrencyAsEmptyFormatString;
	}
	#endregion

	/// <summary>
	/// Sets the header captions of the aging columns in both the master and the detail grid. The
	/// captions come from an AgingWord built with 24 periods and the current end date, so this must
	/// run again whenever dateEditTo changes. For each index n, colAging n takes GetWord(n) and
	/// colAging n AndOver takes GetAboveWord(n). The month columns get no caption here.
	/// </summary>
	private void SetAgingMonths() {
      AgingWord agingWord = new AgingWord(myDBSetting, 24, dateEditTo.DateTime);
      // Index 0 only has a single-period caption, which matches the missing colAging0AndOver.
      colAging0.Caption = agingWord.GetWord(0);
      colAging1.Caption = agingWord.GetWord(1);
      colAging1AndOver.Caption = agingWord.GetAboveWord(1);
      colAging2.Caption = agingWord.GetWord(2);
      colAging2AndOver.Caption = agingWord.GetAboveWord(2);
      colAging3.Caption = agingWord.GetWord(3);
      colAging3AndOver.Caption = agingWord.GetAboveWord(3);
      colAging4.Caption = agingWord.GetWord(4);
      colAging4AndOver.Caption = agingWord.GetAboveWord(4);
      colAging5.Caption = agingWord.GetWord(5);
      colAging5AndOver.Caption = agingWord.GetAboveWord(5);
      colAging6.Caption = agingWord.GetWord(6);
      colAging6AndOver.Caption = agingWord.GetAboveWord(6);
      colAging7.Caption = agingWord.GetWord(7);
      colAging7AndOver.Caption = agingWord.GetAboveWord(7);
      colAging8.Caption = agingWord.GetWord(8);
      colAging8AndOver.Caption = agingWord.GetAboveWord(8);
      colAging9.Caption = agingWord.GetWord(9);
      colAging9AndOver.Caption = agingWord.GetAboveWord(9);
      colAging10.Caption = agingWord.GetWord(10);
      colAging10AndOver.Caption = agingWord.GetAboveWord(10);
      colAging11.Caption = agingWord.GetWord(11);
      colAging11AndOver.Caption = agingWord.GetAboveWord(11);
      colAging12.Caption = agingWord.GetWord(12);
      colAging12AndOver.Caption = agingWord.GetAboveWord(12);
      colAging13.Caption = agingWord.GetWord(13);
      colAging13AndOver.Caption = agingWord.GetAboveWord(13);
      colAging14.Caption = agingWord.GetWord(14);
      colAging14AndOver.Caption = agingWord.GetAboveWord(14);
      colAging15.Caption = agingWord.GetWord(15);
      colAging15AndOver.Caption = agingWord.GetAboveWord(15);
      colAging16.Caption = agingWord.GetWord(16);
      colAging16AndOver.Caption = agingWord.GetAboveWord(16);
      colAging17.Caption = agingWord.GetWord(17);
      colAging17AndOver.Caption = agingWord.GetAboveWord(17);
      colAging18.Caption = agingWord.GetWord(18);
      colAging18AndOver.Caption = agingWord.GetAboveWord(18);
      colAging19.Caption = agingWord.GetWord(19);
      colAging19AndOver.Caption = agingWord.GetAboveWord(19);
      colAging20.Caption = agingWord.GetWord(20);
      colAging20AndOver.Caption = agingWord.GetAboveWord(20);
      colAging21.Caption = agingWord.GetWord(21);
      colAging21AndOver.Caption = agingWord.GetAboveWord(21);
      colAging22.Caption = agingWord.GetWord(22);
      colAging22AndOver.Caption = agingWord.GetAboveWord(22);
      colAging23.Caption = agingWord.GetWord(23);
      colAging23AndOver.Caption = agingWord.GetAboveWord(23);
      
      // The detail columns get the same word for each index as the master columns, so headers line
      // up when both grids show aging for the same end date.
      colDetailAging0.Caption = agingWord.GetWord(0);
      colDetailAging1.Caption = agingWord.GetWord(1);
      colDetailAging1AndOver.Caption = agingWord.GetAboveWord(1);
      colDetailAging2.Caption = agingWord.GetWord(2);
      colDetailAging2AndOver.Caption = agingWord.GetAboveWord(2);
      colDetailAging3.Caption = agingWord.GetWord(3);
      colDetailAging3AndOver.Caption = agingWord.GetAboveWord(3);
      colDetailAging4.Caption = agingWord.GetWord(4);
      colDetailAging4AndOver.Caption = agingWord.GetAboveWord(4);
      colDetailAging5.Caption = agingWord.GetWord(5);
      colDetailAging5AndOver.Caption = agingWord.GetAboveWord(5);
      colDetailAging6.Caption = agingWord.GetWord(6);
      colDetailAging6AndOver.Caption = agingWord.GetAboveWord(6);
      colDetailAging7.Caption = agingWord.GetWord(7);
      colDetailAging7AndOver.Caption = agingWord.GetAboveWord(7);
      colDetailAging8.Caption = agingWord.GetWord(8);
      colDetailAging8AndOver.Caption = agingWord.GetAboveWord(8);
      colDetailAging9.Caption = agingWord.GetWord(9);
      colDetailAging9AndOver.Caption = agingWord.GetAboveWord(9);
      colDetailAging10.Caption = agingWord.GetWord(10);
      colDetailAging10AndOver.Caption = agingWord.GetAboveWord(10);
      colDetailAging11.Caption = agingWord.GetWord(11);
      colDetailAging11AndOver.Caption = agingWord.GetAboveWord(11);
      colDetailAging12.Caption = agingWord.GetWord(12);
      colDetailAging12AndOver.Caption = agingWord.GetAboveWord(12);
      colDetailAging13.Caption = agingWord.GetWord(13);
      colDetailAging13AndOver.Caption = agingWord.GetAboveWord(13);
      colDetailAging14.Caption = agingWord.GetWord(14);
      colDetailAging14AndOver.Caption = agingWord.GetAboveWord(14);
      colDetailAging15.Caption = agingWord.GetWord(15);
      colDetailAging15AndOver.Caption = agingWord.GetAboveWord(15);
      colDetailAging16.Caption = agingWord.GetWord(16);
      colDetailAging16AndOver.Caption = agingWord.GetAboveWord(16);
      colDetailAging17.Caption = agingWord.GetWord(17);
      colDetailAging17AndOver.Caption = agingWord.GetAboveWord(17);
      colDetailAging18.Caption = agingWord.GetWord(18);
      colDetailAging18AndOver.Caption = agingWord.GetAboveWord(18);
      colDetailAging19.Caption = agingWord.GetWord(19);
      colDetailAging19AndOver.Caption = agingWord.GetAboveWord(19);
      colDetailAging20.Caption = agingWord.GetWord(20);
      colDetailAging20AndOver.Caption = agingWord.GetAboveWord(20);
      colDetailAging21.Caption = agingWord.GetWord(21);
      colDetailAging21AndOver.Caption = agingWord.GetAboveWord(21);
      colDetailAging22.Caption = agingWord.GetWord(22);
      colDetailAging22AndOver.Caption = agingWord.GetAboveWord(22);
      colDetailAging23.Caption = agingWord.GetWord(23);
      colDetailAging23AndOver.Caption = agingWord.GetAboveWord(23);      
    }

    private void sbtnClose_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// If the grid has no data, the inquiry is run first by clicking its button. The second null
    /// check stops printing when the inquiry still left DataSource null. The print access right is
    /// checked only after that, so the inquiry runs regardless of the right.
    /// </summary>
    private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
      if (gctrReport.DataSource == null) sbtnInquiry.PerformClick();
      if (gctrReport.DataSource == null) return; 
      if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_STATEMENT_PRINT", this)) return;

      // The cursor in use before the call is saved and restored in finally, so it comes back even
      // if saving criteria or printing throws.
      Cursor cur = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try {
        // Criteria are saved before PrintReport so the report is built from what is on screen now.
        SaveReportCriteria();
        myReport.PrintReport(e, myReportOption);
      } finally {
        Cursor.Current = cur;
      }
    }
    
    /// <summary>
    /// Opens the report designer after saving the current criteria. Unlike print and preview, it
    /// neither runs an inquiry nor checks an access right first.
    /// </summary>
    private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      Cursor cur = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try {
        SaveReportCriteria();
        myReport.DesignReport();
      } finally {
        Cursor.Current = cur;
      }
    }    
    
    /// <summary>
    /// Keeps the knock-off choice and the statement type consistent for whichever control set is
    /// active. The advanced set (cbNormalKnockOff, cbStatementType) is used when AdvancedOptions is
    /// on, otherwise the "2" pair. Knock-off index 1 forces statement type index 1. For example,
    /// picking knock-off 1 while the statement type is 0 sets it to 1, and
    /// cbStatementType_SelectedIndexChanged then finds nothing to fix.
    /// </summary>
    private void cbNormalKnockOff_SelectedIndexChanged(object sender, System.EventArgs e) {
      DevExpress.XtraEditors.ComboBoxEdit cbKnockOff;
      DevExpress.XtraEditors.ComboBoxEdit cbStatementType;
      
      if (myCriteria.AdvancedOptions) {
        cbKnockOff = this.cbNormalKnockOff;
        cbStatementType = this.cbStatementType;
      } else {
        cbKnockOff = this.cbNormalKnockOff2;
        cbStatementType = this.cbStatementType2;
      }

      if (cbKnockOff.SelectedIndex == 1 && cbStatementType.SelectedIndex != 1)
        cbStatementType.SelectedIndex = 1;
     
      // Only index 0 forces the show-paid box on. The box stays editable only at index 1; any
      // other index disables it but keeps its value. The checkbox is one control shared by both
      // sets.
      if (cbKnockOff.SelectedIndex == 0)
        chkedtShowPaidTransaction.Checked = true;
      chkedtShowPaidTransaction.Enabled = cbKnockOff.SelectedIndex == 1;      
    }

    /// <summary>
    /// Enforces the reverse rule. When the knock-off combo is at index 1 and the user moves the
    /// statement type off index 1, an information message is shown and the type is put back to 1.
    /// Resetting it fires this handler again, but the condition is then false, so it does not loop.
    /// </summary>
    private void cbStatementType_SelectedIndexChanged(object sender, System.EventArgs e) {
      DevExpress.XtraEditors.ComboBoxEdit cbKnockOff;
      DevExpress.XtraEditors.ComboBoxEdit cbStatementType;

      if (myCriteria.AdvancedOptions) {
        cbKnockOff = this.cbNormalKnockOff;
        cbStatementType = this.cbStatementType;
      } else {
        cbKnockOff = this.cbNormalKnockOff2;
        cbStatementType = this.cbStatementType2;
      }

      if (cbStatementType.SelectedIndex != 1 && cbKnockOff.SelectedIndex == 1) {
        AppMessage.ShowInformationMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_KnockOffHaveOpenItemTypeOnly));
        cbStatementType.SelectedIndex = 1;
      }
    }

    /// <summary>
    /// Shows the basic report option dialog on myReportOption and then writes the options to disk.
    /// The shown code saves without checking how the dialog was closed.
    /// </summary>
    private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
      SaveReportOptionToDisk();
    }

    /// <summary>
    /// Same flow as printing, under the preview access right: inquiry if there is no data, stop if
    /// there is still none, check the right, save criteria, preview with the wait cursor restored
    /// in finally.
    /// </summary>
    private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
      if (gctrReport.DataSource == null) sbtnInquiry.PerformClick();
      if (gctrReport.DataSource == null) return; 
      if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_STATEMENT_PREVIEW", this)) return;

      Cursor cur = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try {
        SaveReportCriteria();
        myReport.PreviewReport(e, myReportOption);
      } finally {
        Cursor.Current = cur;
      }
    }

    /// <summary>
    /// Function-key shortcuts: F9 inquiry, F8 preview, F7 print, F6 toggle options. Each fires only
    /// when its button is enabled, so a key cannot trigger an action the form has disabled.
    /// </summary>
    private void FormDebtorStatement_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.F9) {
        if (sbtnInquiry.Enabled) {
          sbtnInquiry.PerformClick();
        }
      } else if (e.KeyCode == Keys.F8) {
        if (sbtnPreview.Enabled) {
          sbtnPreview.PerformClick();
        }
      } else if (e.KeyCode == Keys.F7) {
        if (sbtnPrint.Enabled) {
          sbtnPrint.PerformClick();
        }
      } else if (e.KeyCode == Keys.F6) {
        if (sbtnToggleOptions.Enabled) {
          sbtnToggleOptions.PerformClick();
        }
      }
    }

    /// <summary>
    /// Listener callback for module changes. It ignores the controller argument and queues
    /// SetModuleFeature with BeginInvoke. The layout change therefore runs later on the form's own
    /// thread, not inside the caller of the listener.
    /// </summary>
    private void InvokeModuleFeature(ModuleController controller) {
      this.BeginInvoke(new MethodInvoker(SetModuleFeature));
    }

    /// <summary>
    /// Lays out the filter and option group boxes according to whether multi-currency is enabled.
    /// Heights are computed from the bottom edge of the last visible control plus a gap passed
    /// through CalcNewY. With multi-currency off, gbFilter ends below ucDebtorTypeSelector1 and
    /// gbOther below cbNormalKnockOff. With it on, gbFilter ends below the currency selector, and
    /// gbOther also makes room for pnOtherBottom, which is placed just under the knock-off combo.
    /// </summary>
    private void SetModuleFeature() {
      if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
        lblCurrencyCode.Visible = false;
        ucCurrencySelector1.Visible = false;
        pnOtherBottom.Visible = false;
        // Hidden currency controls must not keep filtering: the currency filter is reset to All
        // and the local-currency option is cleared.
        myCriteria.CurrencyFilter.Type = FilterType.All;
        chkedtShowLocalCurrency.Checked = false;

        gbFilter.Height = ucDebtorTypeSelector1.Top + ucDebtorTypeSelector1.Height + CalcNewY(6);
        gbOther.Height = cbNormalKnockOff.Top + cbNormalKnockOff.Height + CalcNewY(4);
      } else {
        lblCurrencyCode.Visible = true;
        ucCurrencySelector1.Visible = true;
        pnOtherBottom.Visible = true;

        gbFilter.Height = ucCurrencySelector1.Top + ucCurrencySelector1.Height + CalcNewY(6);
        gbOther.Height = cbNormalKnockOff.Top + cbNormalKnockOff.Height + pnOtherBottom.Height + CalcNewY(4);
        pnOtherBottom.Location = new System.Drawing.Point(pnOtherBottom.Location.X, cbNormalKnockOff.Top + cbNormalKnockOff.Height + CalcNewY(4));
      }
      // gbReport is moved after gbFilter's height is set, because its new Y depends on that
      // height.
      gbReport.Location = new System.Drawing.Point(gbReport.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
      // The advanced panel takes the lower of the two bottom edges. For example, if gbReport ends
      // at 300 and gbOther at 280, the height becomes 300.
      pnAdvancedCriteria.Height = gbReport.Top + gbReport.Height > gbOther.Top + gbOther.Height ? gbReport.Top + gbReport.Height : gbOther.Top + gbOther.Height;
    }

    /// <summary>
    /// Applies the module layout once when the grid loads, then registers for later module changes.
    /// The same delegate instance is kept in myModuleDelegate.
    /// </summary>
    private void gctrReport_Load(object sender, System.EventArgs e) {
      SetModuleFeature();
      myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
      ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
    }
    
    private void cbSortBy_SelectedIndexChanged(object sender, System.EventArgs e) {
      SortMaster();
    }

    /// <summary>
    /// Each time the form is activated, refreshes the lookup editors of the control set currently
    /// in use. It skips this while myInSearch is set. Currency lookups are refreshed only when
    /// multi-currency is enabled, matching their visibility from SetModuleFeature.
    /// </summary>
    private void FormDebtorStatement_Activated(object sender, System.EventArgs e) {
      if (myInSearch) return;      

      if (myCriteria.AdvancedOptions) {
        ucDebtorSelector1.RefreshLookupEditBuilder();
        ucAreaSelector1.RefreshLookupEditBuilder();
        ucDebtorTypeSelector1.RefreshLookupEditBuilder();
        ucSalesAgentSelector1.RefreshLookupEditBuilder();
        if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) {
          ucCurrencySelector1.RefreshLookupEditBuilder();
          ucLocalCurrency1.RefreshUC();
        }
      } else {
        ucDebtorSelector2.RefreshLookupEditBuilder();
      }
    }

    /// <summary>
    /// Opens the source document of the focused row in whichever grid view has focus. It does
    /// nothing if no row is focused. Rows whose table has a DocTypeString column take the type from
    /// it and the key from SourceDocKey; other rows use DocType and DocKey.
    /// </summary>
    private void GoToDocument() {
      DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReport.FocusedView;
      DataRow row = view.GetDataRow(view.FocusedRowHandle);

      if (row != null) {
        string docType = string.Empty;
        long docKey = 0;

        if (row.Table.Columns.Contains("DocTypeString")) {
          docType = row["DocTypeString"].ToString();
          docKey = CYDETOR.Data.Convert.ToInt64(row["SourceDocKey"]);
        } else {
          docType = row["DocType"].ToString();
          docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        }
        
        // Maps the statement's document codes to the codes passed to DocumentDispatcher. For
        // example, a row with DocType "OR" and DocKey 1052 opens ("RP", 1052), and "RFRQ" opens as
        // "RF".
        if (docType == "IN")
          docType = "RI";
        else if (docType == "OR" || docType == "RCHQ")
          docType = "RP";
        else if (docType == "CN")
          docType = "RC";
        else if (docType == "DN")
          docType = "RD";
        else if (docType == "CON")
          docType = "CT";
        else if (docType == "RF" || docType == "RFRQ")
          docType = "RF";
        else {
          // Any type not in the map shows the drill-down-not-available error and stops before
          // dispatching.
          AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
          return;
        }        
        // A key of 0 opens nothing and shows no message.
        if (docKey != 0) DocumentDispatcher.Open(myDBSetting, docType, docKey);
      }
    }

    /// <summary>
    /// Drill-down on double-click requires the left button, as tracked by myMouseDownHelper. The
    /// hit must be inside a row and the user must hold SYS_BHV_DRILLDOWN. The knock-off, PDC
    /// payment and aging detail grids use the same test.
    /// </summary>
    private void gvStatement_DoubleClick(object sender, System.EventArgs e) {
      if (!myMouseDownHelper.IsLeftMouseDown) return;
      if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
        GoToDocument();
    }
    /// <summary>
    /// The view-source menu item is enabled only while this view has rows. It is null-checked
    /// before use.
    /// </summary>
    private void gvStatement_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      Boolean EnableBtn = ((DevExpress.XtraGrid.Views.Grid.GridView )sender).RowCount > 0;
      if (barbtnViewSourceDoc != null) barbtnViewSourceDoc.Enabled = EnableBtn;
    }

    private void gvKnockOff_DoubleClick(object sender, System.EventArgs e) {
      if (!myMouseDownHelper.IsLeftMouseDown) return;
      if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
        GoToDocument();
    }

    private void gvKnockOff_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      Boolean EnableBtn = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
      if (barbtnViewSourceDoc != null) barbtnViewSourceDoc.Enabled = EnableBtn;
    }

    private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      GoToDocument();
    }

    /// <summary>
    /// Decides whether the report grid's context menu shows, and with which items. Without the
    /// drill-down right it is cancelled. HitGridView starts as a new GridView and is passed by ref
    /// to get the hit info for gctrReport. A null hit cancels the menu.
    /// </summary>
    private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
      if (e.Menu != popupMenuReport) return;
      if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
        e.Cancel = true;
        return;
      }
      DevExpress.XtraGrid.Views.Grid.GridView HitGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = GridViewUtils.GetGridHitInfo(gctrReport, ref HitGridView);
      if (info == null) {
        e.Cancel = true;
        return;
      }
      // Rows in any view other than gvDebtor and gvAgingMaster show View Source; gvDebtor is
      // compared by reference and gvAgingMaster by Name. Other areas, except the column and group
      // panels, show the menu with the item hidden. Hits on the column or group panel cancel the
      // menu.
      if (info.InRow && HitGridView != this.gvDebtor && HitGridView.Name != gvAgingMaster.Name) {
        barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
        return;
      } else if (!info.InColumnPanel && !info.InGroupPanel) {
        barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        return;
      } else {
        e.Cancel = true;
        return;
      }
    }

    private void gvPDCPayment_DoubleClick(object sender, EventArgs e) {
      if (!myMouseDownHelper.IsLeftMouseDown) return;
      if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
        GoToDocument();
    }

    private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      Boolean EnableBtn = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
      if (barbtnViewSourceDoc != null) barbtnViewSourceDoc.Enabled = EnableBtn;
    }

    private void gvAgingDetail_DoubleClick(object sender, EventArgs e) {
      if (!myMouseDownHelper.IsLeftMouseDown) return;
      if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
        GoToDocument();
    }

    private void gvAgingDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      Boolean EnableBtn = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
      if (barbtnViewSourceDoc != null) barbtnViewSourceDoc.Enabled = EnableBtn;
    }
  }
}
