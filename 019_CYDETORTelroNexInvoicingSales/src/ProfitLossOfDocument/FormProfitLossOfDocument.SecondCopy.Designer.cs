namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraBars;
	using DevExpress.Data;
	using DevExpress.XtraGrid.Menu;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.XtraUtils;

	public partial class FormProfitLossOfDocument
	{
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCashSaleSelector ucCashSaleSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector ucCreditNoteSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector ucDebitNoteSelector1;
		private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCDebtorSelector ucDebtorSelector2;
		private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCInvoiceSelector ucInvoiceSelector1;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
		private CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector ucPosDocNoSelector1;

		private System.Windows.Forms.CheckBox chkedtCN;
		private System.Windows.Forms.CheckBox chkedtCS;
		private System.Windows.Forms.CheckBox chkedtDN;
		private System.Windows.Forms.CheckBox chkedtIV;
		
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDocument;
		private DevExpress.XtraBars.PopupMenu popupMenuReport;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail2;
		private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy2;
		private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
		private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy2;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private DevExpress.XtraEditors.DateEdit dateEditFrom2;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraEditors.DateEdit dateEditTo2;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvbalance;
		private DevExpress.XtraGrid.Views.Grid.GridView gvsummary;

		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument.ProfitLossOfDocumentFormHelper myFormHelper;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		private bool myFilterByLocation;
		private bool myIsPOSTableInstalled;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMarkup;

		#region Generated Procedure

		private void colEditSortBy2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)this.colEditSortBy2.SelectedIndex;
			if(this.colEditSortBy2.SelectedIndex == 0)
			{
				this.gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
				this.gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
			}
			else
			{
				this.gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
				this.gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
			}
		}

		private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if(e.Value == null)
				return;
			if(e.Value.ToString() == "T")
				e.Value = Localizer.GetString(ProfitLossOfDocumentStringId.Cancelled);
			else
				e.Value = "";
		}

		private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e) 
		{
			if(e.Menu != popupMenuReport)
				return;
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				e.Cancel = true;
				return;
			}
			GridView gridView = new GridView();
			GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref gridView);
			if(hitInfo == null)
			{
				e.Cancel = true;
				return;
			}
			if(hitInfo.InRow && (gridView != this.gvsummary))
			{
				this.barbtnViewSourceDocument.Visibility = BarItemVisibility.Always;
				return;
			}
			if(!(hitInfo.InColumnPanel || hitInfo.InGroupPanel))
			{
				this.barbtnViewSourceDocument.Visibility = BarItemVisibility.Never;
				return;
			}
			e.Cancel = true;
		}

		private void gvbalance_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
		{
			if(e.Item == colLocalMargin.SummaryItem)
                if (e.SummaryProcess == CustomSummaryProcess.Finalize && e.IsTotalSummary && colLocalSubtotal.SummaryItem.SummaryValue != null)
                {
                    decimal indi = CYDETOR.Data.Convert.ToDecimal(colLocalSubtotal.SummaryItem.SummaryValue);
                    if (indi != 0)
                    {
                        decimal profit = (colLocalProfit.SummaryItem.SummaryValue == null ? 0 : CYDETOR.Data.Convert.ToDecimal(colLocalProfit.SummaryItem.SummaryValue));
                        decimal value = (profit / indi) * 100;
                        e.TotalValue = value.ToString("n" + myDecimalSetting.PercentDecimal);
                    }
                    else
                    {
                        e.TotalValue = 0;
                    }
                }

			// localMarkup
			if(e.Item == colLocalMarkup.SummaryItem)
				if(e.SummaryProcess == CustomSummaryProcess.Finalize && e.IsTotalSummary && colLocalTotalCost.SummaryItem.SummaryValue != null)
				{
					decimal localTotalCost = CYDETOR.Data.Convert.ToDecimal(colLocalTotalCost.SummaryItem.SummaryValue);
					if(localTotalCost != 0)
					{
						decimal localProfit = (colLocalProfit.SummaryItem.SummaryValue == null ? 0 : CYDETOR.Data.Convert.ToDecimal(colLocalProfit.SummaryItem.SummaryValue));
						decimal value = (localProfit / localTotalCost) * 100;
						e.TotalValue = value.ToString("n" + myDecimalSetting.PercentDecimal);
					}
					else
						e.TotalValue = 0;
				}

		}

		private void gvReport_Layout(object sender, System.EventArgs e)
		{
			ToggleGridButtons();
		}

		private void gvbalance_DoubleClick(object sender, System.EventArgs e)
		{
			if(!myMouseDownHelper.IsLeftMouseDown)
				return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    this.GoToDocument();
                }
            }
		}

		private void gvbalance_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			bool haveRow = ((GridView)sender).RowCount > 0;			
			if (barbtnViewSourceDocument != null )
				barbtnViewSourceDocument.Enabled = haveRow;
		}

		#endregion

		private void FormProfitLossOfDocument_Load(object sender, System.EventArgs e)
		{
			this.SetModuleFeature();
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(
				new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);
			FormInitialize();
		}

		private void FormInitialize()
		{
			FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), eventArgs.GetType()}, new object[] { this, eventArgs });	
		}

		private void FormProfitLossOfDocument_Activated(object sender, System.EventArgs e)
		{
			this.ucAreaSelector1.RefreshLookupEditBuilder();
			this.ucCurrencySelector1.RefreshLookupEditBuilder();
			this.ucDebtorSelector1.RefreshLookupEditBuilder();
			this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
			this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
			this.ucDebtorSelector2.RefreshLookupEditBuilder();
			this.ucInvoiceSelector1.RefreshLookupEditBuilder();
			this.ucCashSaleSelector1.RefreshLookupEditBuilder();
			this.ucDebitNoteSelector1.RefreshLookupEditBuilder();
			this.ucCreditNoteSelector1.RefreshLookupEditBuilder();
			if(myIsPOSTableInstalled)
				this.ucPosDocNoSelector1.RefreshLookupEditBuilder();
		}

		private void GetGroupSortCriteria()
		{
			String groupByName = string.Empty;
			
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				groupByName = this.colEditGroupBy.SelectedItem.ToString();
				this.myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)this.colEditSortBy.SelectedIndex;
				this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
				this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail.Checked;
				this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
				this.myFormHelper.Criteria.EndDate = dateEditTo.DateTime.Date;
			}
			else
			{
				groupByName = this.colEditGroupBy2.SelectedItem.ToString();
				this.myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)this.colEditSortBy2.SelectedIndex;
				this.myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria2.Checked;
				this.myFormHelper.Criteria.ShowDetail = this.chkedtShowDetail2.Checked;
				this.myFormHelper.Criteria.FromDate = dateEditFrom2.DateTime.Date;
				this.myFormHelper.Criteria.EndDate = dateEditTo2.DateTime.Date;				
			}
			
			if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorCode))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DebtorCode;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorType))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DebtorType;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesAgent))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.SalesAgent;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.CurrencyCode;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.Area))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Area;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.Date))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Date;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.Month))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Month;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.Year))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Year;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.DocumentType))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DocumentType;
			}
			else if(groupByName == CYDETOR.Localization.Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation))
			{
				this.myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.SalesLocation;
			}
		}
		
		private void ToggleGridButtons()
		{
			sbtnToggleOptions.Enabled = gvbalance.OptionsView.ShowGroupPanel & gctrReport.DataSource != null;
		}

		private void GoToDocument()
		{
			ColumnView gridView = (ColumnView)gctrReport.FocusedView;
			System.Data.DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
			if (row != null)
			{
				String docType = row["DocType"].ToString();
				if(docType == "IV")
				{
					docType = "IV";
				}
				else if(docType == "DN")
				{
					docType = "DN";
				}
				else if(docType == "CS")
				{
					docType = "CS";
				}
				else if(docType == "CN")
				{
					docType = "CN";
				}
				
				long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		private void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReport.Visibility = accessible ? BarItemVisibility.Always : BarItemVisibility.Never;			

			myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy
				.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
			
			if (myFilterByLocation)
			{
				ucLocationSelector1.Filter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Range;
				ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
				ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
				ucLocationSelector1.ApplyFilter();
				ucLocationSelector1.Enabled = false;
			}
			else
				ucLocationSelector1.Enabled = true;
		}

		private void chkedtCS_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ucCashSaleSelector1.Enabled = chkedtCS.Checked;
		}

		private void chkedtDN_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
		}

		private void chkedtCN_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
		}

		private void chkedtIV_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ucInvoiceSelector1.Enabled = chkedtIV.Checked;
		}

		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
    }
}
