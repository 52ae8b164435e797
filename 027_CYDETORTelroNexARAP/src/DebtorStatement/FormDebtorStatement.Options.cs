/*
 * Backs the debtor statement form: it tears the form down, handles grid drill-down, runs a script
 * hook on load, switches between the basic and advanced criteria panels, opens the advanced
 * options dialog and sends batch mail. Both panels hold mirrored controls: names ending in "2"
 * belong to the basic panel. myCriteria carries the filters between the two panels and the options
 * dialog. SaveCriteria is called before either panel switch or dialog so that myCriteria reflects
 * the panel currently on screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
	public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm
	{
		#region Override Methods

		protected override void Dispose(bool disposing)
		{
			// The module listener is removed, and the criteria and report options are saved to
			// disk, before components are released. These steps run whatever the value of
			// disposing.
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
			SaveCriteriaToDisk();
            SaveReportOptionToDisk();

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Inquiry Section

		private void gvPDCRefund_DoubleClick(object sender, EventArgs e)
		{
            // Drill-down happens only for a left-button double-click on a row, and only when the
            // user holds the SYS_BHV_DRILLDOWN access right.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            
			DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gv).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{				
				GoToDocument();
			}
		}

		private void gvPDCRefund_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// The view-source button is enabled only while the grid has rows. The null check
			// allows the handler to fire before the button exists.
			bool rowCountCondition = (gv.RowCount > 0);
            if (barbtnViewSourceDoc != null)
			    barbtnViewSourceDoc.Enabled = rowCountCondition;
		}

		#endregion
        
        private void FormDebtorStatement_Load(object sender, EventArgs e)
        {
			ToggleGridButtons();

			// Run FormInitialize
			FormInitializeEventArgs args = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myDebtorStatement);
			// The Type array tells the script runner which OnFormInitialize signature to call. The
			// arguments give the script access to the criteria panels, bottom panel, tab control,
			// report grid, form and statement object.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

		#region Toolbar Section

		private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Dates are copied from the visible panel into the hidden one. For example, while
			// basic is shown, dateEditFrom2 and dateEditTo2 overwrite the advanced dates.
			if (!pnAdvancedCriteria.Visible)
			{
				dateEditFrom.DateTime = dateEditFrom2.DateTime;
				dateEditTo.DateTime = dateEditTo2.DateTime;
			}
			else
			{
				dateEditFrom2.DateTime = dateEditFrom.DateTime;
				dateEditTo2.DateTime = dateEditTo.DateTime;
			}

			// Saving first makes myCriteria hold the outgoing panel's values, which the selectors
			// below then read through ApplyFilter.
			SaveCriteria();

			this.SuspendLayout();

			if (myCriteria.AdvancedOptions)
			{
				// The caption always names the panel the next click will switch to.
				barbtnSwitchOptions.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);

				pnAdvancedCriteria.Visible = false;
				pnBasicCriteria.Visible = true;
				myCriteria.AdvancedOptions = false;
				
				ucDebtorSelector2.ApplyFilter(myCriteria.DebtorFilter);
				chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
				cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
				cbNormalKnockOff2.SelectedIndex = cbNormalKnockOff.SelectedIndex;
				cbStatementType2.SelectedIndex = cbStatementType.SelectedIndex;
			}
			else
			{
				barbtnSwitchOptions.Caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);

				pnAdvancedCriteria.Visible = true;
				pnBasicCriteria.Visible = false;
				myCriteria.AdvancedOptions = true;

				SetModuleFeature();
                
				ucDebtorSelector1.ApplyFilter(myCriteria.DebtorFilter);
				ucSalesAgentSelector1.ApplyFilter(myCriteria.SalesAgentFilter);
				ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
				ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
				ucDebtorTypeSelector1.ApplyFilter(myCriteria.DebtorTypeFilter);
				chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
				cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;
				cbNormalKnockOff.SelectedIndex = cbNormalKnockOff2.SelectedIndex;
				cbStatementType.SelectedIndex = cbStatementType2.SelectedIndex;
			}

			this.ResumeLayout();
		}

		private void sbtnMoreOptions_Click(object sender, EventArgs e)
		{
			SaveCriteria();

		    // FormAdvOptions receives myCriteria itself and may change these four filters. The
		    // copies let a cancelled dialog restore them; the debtor filter is not copied.
		    var criteriaAreaFilter = myCriteria.AreaFilter.Copy();
		    var criteriaCurrencyFilter = myCriteria.CurrencyFilter.Copy();
		    var criteriaDebtorTypeFilter = myCriteria.DebtorTypeFilter.Copy();
		    var criteriaSalesAgentFilter = myCriteria.SalesAgentFilter.Copy();

			using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myCriteria, ucLocalCurrency1))
			{
			    if (frm.ShowDialog() == DialogResult.OK)
			    {
			        // These controls change only on OK, taking their values from the dialog.
			        chkedtIncludeZeroAmount.Checked = frm.IsIncludeZeroAmountTransaction;
			        chkedtShowPaidTransaction.Checked = frm.ShowPaidTransaction;
			        chkedtShowGroupCompany.Checked = frm.ShowGroupCompany;
			        chkedtShowSubCompany.Checked = frm.ShowSubCompany;
			        chkedtShowLocalCurrency.Checked = frm.ShowLocalCurrency;
			        cbZeroBalance.SelectedIndex = frm.ZeroBalanceMethod;

			        ucLocalCurrency1.ResetDataSource(frm.DialogUC);
			    }
			    else 
			    {
					myCriteria.AreaFilter = criteriaAreaFilter;
					myCriteria.CurrencyFilter = criteriaCurrencyFilter;
					myCriteria.DebtorTypeFilter = criteriaDebtorTypeFilter;
					myCriteria.SalesAgentFilter = criteriaSalesAgentFilter;
			    }
			}
		}

		private void sbtnBatchMail_Click(object sender, EventArgs e)
		{
			// If no inquiry has run yet, clicking the inquiry button fills the report data before
			// it is read.
			if (gctrReport.DataSource == null)
				sbtnInquiry.PerformClick();
			
			object ds = myDebtorStatement.GetReportDataSource();
            List<TelroNex.Report.NameReportEntity> reportEntityList = TelroNex.Report.ReportTool.SelectReport("Debtor Statement", ds, myDBSetting, false, myReportOption);
			
			// Mail is sent only when exactly one report is chosen. A null result or several
			// reports send nothing.
			if (reportEntityList != null && reportEntityList.Count == 1)
				TelroNex.Report.BatchMail.BatchMail.SendBatchMail(ds, reportEntityList, myDBSetting, new TelroNex.Report.BatchMail.BatchMail.DataSetInfo(), "Debtor Statement");
        }
        #endregion 
        
        #region General Section

        private void RefreshDesignReport()
        {
            bool tRptShowCondition = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            // Design Report is visible only with the TOOLS_RPT_SHOW access right.
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(tRptShowCondition);
        }

        private int CalcNewY(int y)
        {
            // Scales a coordinate laid out at 96 DPI to the form's scale. For example, a height of
            // 120 and y of 40 gives 120*40/96 = 50, rounded to an int.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96));
        }
        #endregion
	}
}
