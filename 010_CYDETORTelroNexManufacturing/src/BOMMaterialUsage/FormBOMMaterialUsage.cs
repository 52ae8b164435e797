/*
 * Shows a chosen item's basic details and its bill-of-material rows, and offers report design,
 * preview, print and option actions over them. Picking an item code, from the lookup or from the
 * advanced search dialog, runs the Closed handler. That handler queries only when the code
 * changed, then rebinds the detail text boxes and the grid to the inquiry's result set. The report
 * buttons start disabled and are turned on by the first bind; preview and print each check an
 * access right first. The search dialog is reused between searches and disposed when the timer
 * fires or the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
using FormClosedEventArgs = System.Windows.Forms.FormClosedEventArgs;

namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage
{
	[SingleInstanceThreadForm]
	public partial class FormBOMMaterialUsage : DevExpress.XtraEditors.XtraForm
	{
        private ItemLookupEditBuilder myItemLookupEditBuilder;
		private DBSetting myDBSetting;
		private DataSet myDataSet;
		/// <summary>
		/// Code last queried. The Closed handler compares against it so reselecting the same code
		/// does not query again; because it starts empty, closing the lookup with no code entered
		/// does nothing.
		/// </summary>
		private String mySubItemCode;
	    private ItemInquiry myItemInquiry;
        private BOMMaterialUsageFormHelper myFormHelper;
        /// <summary>
        /// Cached search dialog; null until the first advanced search, and again after the timer
        /// tick or form close disposes it.
        /// </summary>
        private FormItemSearch myFormItemSearch;
        private UserAuthentication myUserAuthentication;

        public FormBOMMaterialUsage(DBSetting dbSetting)
		{
            myDBSetting = dbSetting;


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDataSet = new DataSet();
			myItemInquiry = ItemInquiry.Create(myDBSetting);
			myFormHelper = new BOMMaterialUsageFormHelper(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

			InitializeControl();
			BindLookUpEditor();

			new CustomizeGridLayout(myDBSetting, this.Name, gvBOM);
			GridViewUtils.SetEvenOddRowAppearance(gvBOM);

			mySubItemCode = string.Empty;
            // Sets the design button's visibility once now; the listener below re-runs it whenever
            // access rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Bill_of_Material.htm");            

            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(BOMMaterialUsageString.OpenedBOMMaterialUsage, myUserAuthentication.LoginUserID), "");
        }
        private void InitializeControl()
		{
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Qty", "Quantity");

            formControlUtil.InitControls(this);
        }

        private void BindLookUpEditor()
        {
            myItemLookupEditBuilder = ItemLookupEditBuilder.Create();
            this.myItemLookupEditBuilder.BuildLookupEdit(this.luedtSubItemCode.Properties, myDBSetting);

        }

        private void BindControl()
		{
      		// WinForms throws if a second binding is added to the same property, so every existing
      		// binding on the form is removed before each new query rebinds.
      		ClearDataBinding(this.Controls);

			txtDesc.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet,	"SubItem.Description"));
			txtDesc2.DataBindings.Add( new Binding("EditValue", myItemInquiry.ResultDataSet, "SubItem.Desc2"));
			txtItemGroup.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "SubItem.ItemGroup"));
			this.txtItemType.DataBindings.Add(new Binding("EditValue", myItemInquiry.ResultDataSet, "SubItem.ItemType"));

			// The grid shows the BOMItem table of the inquiry's result set, replaced on each
			// query.
			gctrReport.DataSource = myItemInquiry.ResultDataSet.Tables["BOMItem"];

            // The report helper receives the dataset returned by QueryItem.
            myFormHelper.DsPriceHistory = myDataSet;

            // The designer leaves these disabled, so no report can run until an item has been
            // queried and bound.
            barBtnDesignReport.Enabled = true;
			barBtnPreviewReport.Enabled = true;
			barBtnPrintReport.Enabled = true;

        }	

		private void ClearDataBinding(IEnumerable controls)
		{
			// Each element is cast to Control; recursion reaches the text boxes nested inside the
			// panels and group box.
			foreach (Control c in controls)
			{
				c.DataBindings.Clear();
                if (c.Controls.Count > 0)
                {
                    ClearDataBinding(c.Controls);
                }
			}
		}

        private void sbtnAdvancedSearch_Click(object sender, EventArgs e)
        {
            // A WinForms timer still ticks during a modal dialog's message loop, so it is stopped
            // here to keep the tick from disposing the dialog while it is shown.
            timer1.Stop();

            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.SelectOneSearch);
            }

            if (myFormItemSearch.ShowDialog() == DialogResult.OK)
            {
                luedtSubItemCode.Text = myFormItemSearch.ItemCode;
                // Calls the Closed handler directly; it ignores its arguments, so the nulls are
                // harmless and a picked code follows the same query path as the lookup.
                luedtSubItemCode_Closed(null, null);
            }

            // Restarts the 300000 ms (five-minute) countdown after which the cached dialog is
            // released.
            timer1.Start();
        }

		private void luedtSubItemCode_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
		{
			//Bind Group Control
			if (mySubItemCode != luedtSubItemCode.Text)
			{
				// Recorded before querying so later closes with the same text skip the query.
				mySubItemCode = this.luedtSubItemCode.Text;

				myDataSet = myItemInquiry.QueryItem( this.luedtSubItemCode.Text);
				BindControl();

                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BOMMaterialUsageString.InquiredBOMMaterialUsage, myUserAuthentication.LoginUserID), Localizer.GetString(BOMMaterialUsageString.SubItemCode, luedtSubItemCode.Text));
			}
		}

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            myFormHelper.DesignReport();
        }

        private void barBtnPreviewReport_ItemClick(object sender, ItemClickEventArgs e)
		{
            // The report info carries the print and export right codes, which the preview receives
            // along with the helper's data source and report option.
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_BOM_USAGE_PREVIEW", this))
            {
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BOMMaterialUsageString.BOMMaterialUsageReport), "INQ_BOM_USAGE_PRINT", "INQ_BOM_USAGE_EXPORT", Localizer.GetString(BOMMaterialUsageString.SubItemCode, luedtSubItemCode.Text));
                ReportTool.PreviewReport("BOM Material Usage", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);

                Cursor.Current = oldCursor;
            }
        }

        private void barBtnPrintReport_ItemClick(object sender, ItemClickEventArgs e)
		{
            if (myUserAuthentication.AccessRight.IsAccessible("INQ_BOM_USAGE_PRINT", this))
            {
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BOMMaterialUsageString.BOMMaterialUsageReport), "INQ_BOM_USAGE_PRINT", "INQ_BOM_USAGE_EXPORT", Localizer.GetString(BOMMaterialUsageString.SubItemCode, luedtSubItemCode.Text));
                ReportTool.PrintReport("BOM Material Usage", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, myFormHelper.ReportOption, reportInfo);

                Cursor.Current = oldCursor;
            }
        }

        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {	    
			//Popup Report Editer
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			// The dialog's result is not checked, so the option is saved every time the dialog
			// returns.
			myFormHelper.SaveReportOption();
        }

        private void FormBOMMaterialUsage_Load(object sender, EventArgs e)
        {
            
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void RefreshDesignReport()
        {
            // The design button is shown only to users holding this right, and hidden otherwise.
            bool isForListing = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = isForListing ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped so the tick runs once; the next advanced search restarts it.
            timer1.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        private void FormBOMMaterialUsage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The cached search dialog is not in the components container, so it is disposed here
            // along with the timer.
            timer1.Enabled = false;

            if (timer1 != null)
            {
                timer1.Dispose();
            }

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }

        }
    }
}
