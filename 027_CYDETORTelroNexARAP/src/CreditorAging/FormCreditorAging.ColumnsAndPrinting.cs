/*
 * Sets which creditor aging grid columns are shown, runs print, preview, design and option
 * commands for the report, and opens a detail row's source document. Both column layouts read the
 * same aging-months combo and the two currency checkboxes. Print and preview load data through the
 * inquiry button when no data source is bound yet. They then check an access right, save the
 * criteria and sort the detail data before calling myReport. Drill-down maps the focused row's
 * DocType to another code and opens it through DocumentDispatcher. The popup-menu, double-click
 * and focused-row handlers gate that path and toggle the view-source button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.CreditorAging {
	public partial class FormCreditorAging : DevExpress.XtraEditors.XtraForm {
		#region SetAgingMonthsColumn
		/// <summary>
		/// Hides every master column first, so columns from the previous layout do not stay
		/// visible. Assigning a VisibleIndex then shows each wanted column. The six fixed columns
		/// always take positions 0-5. Selected index 0 adds three aging buckets plus a "3AndOver"
		/// column. Index 1 adds six buckets ending in "5AndOver". Any other index leaves only the
		/// fixed columns.
		/// </summary>
		private void SetAgingMonthsColumn() {
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				foreach(GridColumn column in gvMaster.Columns) {
					if (column.Visible) {
						column.Visible = false;
					}
				}
				colAccNo.VisibleIndex = 0;
				colCompanyName.VisibleIndex = 1;
				colCreditorAgent.VisibleIndex = 2;
				colCreditorType.VisibleIndex = 3;
				colPhone1.VisibleIndex = 4;
				colCurrencyCode.VisibleIndex = 5;
				// Example: index 0 with both boxes checked shows creditor-currency columns at 6-9,
				// 12 and 13, and local ones at 14-17, 20 and 21. Positions 10-11 and 18-19 are
				// used only by the six-bucket layout.
				if (cbedtAgingMonths.SelectedIndex == 0) {
					if (chkedtShowCreditorCurrency.Checked) {
						colAging0.VisibleIndex = 6;
						colAging1.VisibleIndex = 7;
						colAging2.VisibleIndex = 8;
						colAging3AndOver.VisibleIndex = 9;
						colTotalOverDue.VisibleIndex = 12;
						colBalance.VisibleIndex = 13;
					}
					if (chkedtShowLocalCurrency.Checked) {
						colLocalAging0.VisibleIndex = 14;
						colLocalAging1.VisibleIndex = 15;
						colLocalAging2.VisibleIndex = 16;
						colLocalAging3AndOver.VisibleIndex = 17;
						colLocalTotalOverDue.VisibleIndex = 20;
						colLocalBalance.VisibleIndex = 21;
					}
				} else if (cbedtAgingMonths.SelectedIndex == 1) {
					if (chkedtShowCreditorCurrency.Checked) {
						colAging0.VisibleIndex = 6;
						colAging1.VisibleIndex = 7;
						colAging2.VisibleIndex = 8;
						colAging3.VisibleIndex = 9;
						colAging4.VisibleIndex = 10;
						colAging5AndOver.VisibleIndex = 11;
						colTotalOverDue.VisibleIndex = 12;
						colBalance.VisibleIndex = 13;
					}
					if (chkedtShowLocalCurrency.Checked) {
						colLocalAging0.VisibleIndex = 14;
						colLocalAging1.VisibleIndex = 15;
						colLocalAging2.VisibleIndex = 16;
						colLocalAging3.VisibleIndex = 17;
						colLocalAging4.VisibleIndex = 18;
						colLocalAging5AndOver.VisibleIndex = 19;
						colLocalTotalOverDue.VisibleIndex = 20;
						colLocalBalance.VisibleIndex = 21;
					}
				}
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}
		#endregion

		#region SetDetailAgingMonthColumn
		/// <summary>
		/// Mirrors SetAgingMonthsColumn for gvDetail, using the detail aging columns. Unlike the
		/// master layout, it has no total-overdue column.
		/// </summary>
		private void SetDetailAgingMonthColumn() {
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				foreach(GridColumn column in gvDetail.Columns) {
					if (column.Visible) {
						column.Visible = false;
					}
				}

				colCreditorCode.VisibleIndex = 0;
				colDocNo.VisibleIndex = 1;
				colSupplierDocNo.VisibleIndex = 2;
				colDueDate.VisibleIndex = 3;
				colDocDate.VisibleIndex = 4;
				colDocType.VisibleIndex = 5;
				// colIsOverDue is shown whatever the aging choice or checkboxes. Its index of 22
				// places it after every aging and balance column.
				colIsOverDue.VisibleIndex = 22;

				if (cbedtAgingMonths.SelectedIndex == 0) {
					if (chkedtShowCreditorCurrency.Checked) {
						colDetailAging0.VisibleIndex = 6;
						colDetailAging1.VisibleIndex = 7;
						colDetailAging2.VisibleIndex = 8;
						colDetailAging3AndOver.VisibleIndex = 9;
						colDetailBalance.VisibleIndex = 13;
					}
					if (chkedtShowLocalCurrency.Checked) {
						colLocalDetailAging0.VisibleIndex = 14;
						colLocalDetailAging1.VisibleIndex = 15;
						colLocalDetailAging2.VisibleIndex = 16;
						colLocalDetailAging3AndOver.VisibleIndex = 17;
						colLocalDetailBalance.VisibleIndex = 21;
					}
				} else if (cbedtAgingMonths.SelectedIndex == 1) {
					if (chkedtShowCreditorCurrency.Checked) {
						colDetailAging0.VisibleIndex = 6;
						colDetailAging1.VisibleIndex = 7;
						colDetailAging2.VisibleIndex = 8;
						colDetailAging3.VisibleIndex = 9;
						colDetailAging4.VisibleIndex = 10;
						colDetailAging5AndOver.VisibleIndex = 11;
						colDetailBalance.VisibleIndex = 13;
					}
					if (chkedtShowLocalCurrency.Checked) {
						colLocalDetailAging0.VisibleIndex = 14;
						colLocalDetailAging1.VisibleIndex = 15;
						colLocalDetailAging2.VisibleIndex = 16;
						colLocalDetailAging3.VisibleIndex = 17;
						colLocalDetailAging4.VisibleIndex = 18;
						colLocalDetailAging5AndOver.VisibleIndex = 19;
						colLocalDetailBalance.VisibleIndex = 21;
					}
				}
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}
		#endregion

		#region sbtnPrint_Print, barButtonItem1_ItemClick, barButtonItem2_ItemClick, sbtnPreview_Preview
		/// <summary>
		/// Print handler, which myReport.PrintReport receives through the PrintEventArgs.
		/// </summary>
		private void sbtnPrint_Print(object sender, PrintEventArgs e) {
			// The first null check runs the inquiry to load data. The second check stops when the
			// inquiry still left no data source bound.
			if (gctrReport.DataSource == null) {
				sbtnInquiry.PerformClick();
			}
			if (gctrReport.DataSource == null) {
				return;
			}
			// The access check comes after the inquiry, so the inquiry runs even for a user
			// without the print right.
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_PRINT", this)) {
				return;
			}

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				// Criteria are saved and the detail data sorted before printing, so the report
				// gets the current criteria and row order.
				SaveReportCriteria();
				SortDetailDataSource();
				myReport.PrintReport(e, myReportOption);
			}
			catch (CYDETOR.Data.DataAccessException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Opens the report designer after saving criteria. Unlike print and preview, it makes no
		/// data-source or access-right check.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				SaveReportCriteria();
				myReport.DesignReport();
			}
			catch (CYDETOR.Data.DataAccessException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}

		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Lets the user edit myReportOption in a dialog, then writes the options to disk.
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);
			this.SaveReportOptionToDisk();
		}

		/// <summary>
		/// Same sequence as sbtnPrint_Print, but it checks the preview right and calls
		/// PreviewReport.
		/// </summary>
		private void sbtnPreview_Preview(object sender, PrintEventArgs e) {
			if (gctrReport.DataSource == null) {
				sbtnInquiry.PerformClick();
			}
			if (gctrReport.DataSource == null) {
				return;
			}
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_PREVIEW", this)) {
				return;
			}

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				SaveReportCriteria();
				SortDetailDataSource();
				myReport.PreviewReport(e, myReportOption);
			}
			catch (CYDETOR.Data.DataAccessException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally {
				Cursor.Current = oldCursor;
			}
		}
		#endregion

		#region GoToDocument
		/// <summary>
		/// Uses gctrReport.FocusedView, so it serves whichever detail view the shared double-click
		/// and menu handlers came from.
		/// </summary>
		private void GoToDocument() {
			ColumnView view = (ColumnView)gctrReport.FocusedView;
			DataRow row = view.GetDataRow(view.FocusedRowHandle);
			// A null row, such as no focused data row, does nothing.
			if (row != null) {
				string docType = row["DocType"].ToString();
				// Example: "PV" or "RCHQ" maps to "PP", and "RF" or "RFRQ" maps to "PF". Any
				// unlisted type shows a drill-down-not-available message and opens nothing.
				if (docType == "IN")
					docType = "PB";
				else if (docType == "PV" || docType == "RCHQ")
					docType = "PP";
				else if (docType == "CN")
					docType = "PC";
				else if (docType == "DN")
					docType = "PD";
				else if (docType == "CON")
					docType = "CT";
				else  if (docType == "RF" || docType == "RFRQ")
					docType = "PF";
				else {
					AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
					return;
				}

				// Converts the row's DocKey with CYDETOR.Data.Convert and passes it with the
				// mapped type and myDBSetting to DocumentDispatcher.
				long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		private void gvDetail_DoubleClick(object sender, EventArgs e) {
			// Ignores double-clicks unless myMouseDownHelper recorded a left-button press.
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			GridHitInfo downHitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
			// Drills down only when the hit is on a data row and the user holds the drill-down
			// right.
			if (downHitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				GoToDocument();
			}
		}

		private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			GoToDocument();
		}

		private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			// Enables the view-source button only while the view has at least one row.
			bool rowsVisible = ((GridView)sender).RowCount > 0;
			if (barbtnViewSourceDoc != null) {
				barbtnViewSourceDoc.Enabled = rowsVisible;
			}
		}

		/// <summary>
		/// Other popup menus pass through untouched. For popupMenuReport, the menu is cancelled
		/// when the user lacks the drill-down right or no hit info is found. A row in any view
		/// except gvMaster shows the button. Column and group panels cancel the menu. Any other
		/// spot shows the menu with the button hidden.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
			if (e.Menu != popupMenuReport)
				return;

			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				e.Cancel = true;
				return;
			}

			// The new GridView is passed by ref and replaced with the view under the cursor. That
			// lets the next check tell gvMaster from the detail views.
			GridView view = new GridView();
			GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gctrReport, ref view);
			if (hitInfo == null) {
				e.Cancel = true;
				return;
			}
			if (hitInfo.InRow && (view != gvMaster)) {
				barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				return;
			}
			if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel) {
				barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				return;
			}
			e.Cancel = true;
		}
		#endregion

		/// <summary>
		/// Same drill-down gate as gvDetail_DoubleClick, for the PDC payment view.
		/// </summary>
		private void gvPDCPayment_DoubleClick(object sender, EventArgs e) {
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			GridHitInfo downHitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
			if (downHitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				GoToDocument();
			}
		}

		/// <summary>
		/// Same button enabling as gvDetail_FocusedRowChanged.
		/// </summary>
		private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			bool rowsVisible = ((GridView)sender).RowCount > 0;
			if (barbtnViewSourceDoc != null) {
				barbtnViewSourceDoc.Enabled = rowsVisible;
			}
		}

		/// <summary>
		/// Same drill-down gate as gvDetail_DoubleClick, for the gain/loss view.
		/// </summary>
		private void gvGainLoss_DoubleClick(object sender, EventArgs e) {
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			GridHitInfo downHitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
			if (downHitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				GoToDocument();
			}
		}

		/// <summary>
		/// Same button enabling as gvDetail_FocusedRowChanged.
		/// </summary>
		private void gvGainLoss_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			bool rowsVisible = ((GridView)sender).RowCount > 0;
			if (barbtnViewSourceDoc != null) {
				barbtnViewSourceDoc.Enabled = rowsVisible;
			}
		}
	}
}
