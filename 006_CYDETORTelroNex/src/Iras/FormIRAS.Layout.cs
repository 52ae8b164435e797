/*
 * Builds the window in code: a criteria panel and a button row docked at the top, and a tab
 * control filling the rest with five listing grids and two report previews. The constructor keeps
 * the book and a helper created from it, lays out the controls, then sets the default return
 * period. It fills the company boxes from the first row of the helper's company profile. Generate,
 * the options toggle and the GST pages start disabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Iras
{
    /// <summary>
    /// The IRAS audit file window's missing designer half, written from its other pieces: the
    /// controls they use, the constructor the main window's LaunchAppForm calls (the book), and a
    /// plain layout (criteria panel, company box, buttons, one tab a listing and the GST F5/F7
    /// previews). The company's name and registration numbers come from the book's profile.
    /// </summary>
    public partial class FormIRAS
    {
        private System.ComponentModel.IContainer components;
        private DBSetting myDBSetting;
        /// <summary>
        /// Created from the book in the constructor; it loads the company profile that fills the
        /// name and registration boxes.
        /// </summary>
        private IRASFormHelper myFormHelper;
        private string myReportName;

        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.TimeEdit dateEditFrom;
        private DevExpress.XtraEditors.TimeEdit dateEditTo;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowZeroBalance;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDebtorCreditorControlOnly;
        private DevExpress.XtraEditors.CheckEdit chkXML;
        private DevExpress.XtraEditors.CheckEdit chkText;
        private DevExpress.XtraEditors.TextEdit txtedtCompanyName;
        private DevExpress.XtraEditors.TextEdit txtedtRegisterNo;
        private DevExpress.XtraEditors.TextEdit txtedtTaxRegisterNo;
        private DevExpress.XtraEditors.TextEdit txtedtProductVersion;
        private DevExpress.XtraEditors.TextEdit txtedtIAFVersion;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnGenerate;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnMaintainIras;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraGrid.GridControl gctrPurchaseInfo;
        private DevExpress.XtraGrid.GridControl gctrSupplierInfo;
        private DevExpress.XtraGrid.GridControl gctrGLInfo;
        private DevExpress.XtraGrid.GridControl gctrGainLoss;
        private DevExpress.XtraGrid.GridControl gridControlGSTBoxListing;
        private GridView gridView1;
        private GridView gridView2;
        private GridView gridView3;
        private GridView gridView4;
        private GridView gvGSTBoxListing;
        private DevExpress.XtraPrinting.Control.PrintControl printControl;
        private DevExpress.XtraPrinting.Control.PrintControl printControl1;

        public FormIRAS(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myFormHelper = IRASFormHelper.Create(dbSetting);
            // The controls must exist before the dates and company boxes below are set.
            InitializeComponent();

            // The return period defaults to the last month; the editors keep whole months.
            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // A run on any day of a month gives the whole previous month: from its first day to
            // the day before the current month's first. When the previous month is February, that
            // end is the 28th or 29th.
            dateEditFrom.Time = firstOfMonth.AddMonths(-1);
            dateEditTo.Time = firstOfMonth.AddDays(-1);

            myFormHelper.LoadCompanyProfile();
            // Only the first profile row is used; with no row the company boxes stay empty.
            if (myFormHelper.dtCompanyInfo.Rows.Count > 0)
            {
                DataRow company = myFormHelper.dtCompanyInfo.Rows[0];
                txtedtCompanyName.Text = company["CompanyName"].ToString();
                txtedtRegisterNo.Text = company["CompanyUEN"].ToString();
                txtedtTaxRegisterNo.Text = company["GSTNo"].ToString();
            }
            txtedtProductVersion.Text = System.Windows.Forms.Application.ProductVersion;
            txtedtIAFVersion.Text = "IAFv1.0.0";
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelCriteria = new DevExpress.XtraEditors.PanelControl();
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            dateEditFrom = new DevExpress.XtraEditors.TimeEdit();
            dateEditTo = new DevExpress.XtraEditors.TimeEdit();
            ckEdtShowZeroBalance = NewCheck("Show zero balance", 8, 36, false);
            ckEdtShowDebtorCreditorControlOnly = NewCheck("Show debtor/creditor control account only", 200, 36, false);
            chkXML = NewCheck("XML", 8, 62, true);
            chkText = NewCheck("Text", 100, 62, false);
            txtedtCompanyName = NewText(400, 8);
            txtedtRegisterNo = NewText(400, 34);
            txtedtTaxRegisterNo = NewText(400, 60);
            txtedtProductVersion = NewText(620, 8);
            txtedtIAFVersion = NewText(620, 34);
            sbtnInquiry = NewButton("&Inquiry", 8, new EventHandler(sbtnInquiry_Click));
            sbtnGenerate = NewButton("&Generate", 96, new EventHandler(sbtnGenerate_Click));
            sbtnToggleOptions = NewButton(Localizer.GetString(IrasString.HideOptions), 184, new EventHandler(sbtnToggleOptions_Click));
            sbtnMaintainIras = NewButton("IRAS Tax Code", 272, new EventHandler(sbtnMaintainIras_Click));
            sbtnClose = NewButton("&Close", 360, new EventHandler(sbtnClose_Click));
            sbtnGenerate.Enabled = false;
            sbtnToggleOptions.Enabled = false;

            dateEditFrom.SetBounds(8, 8, 112, 20);
            dateEditTo.SetBounds(128, 8, 112, 20);
            dateEditFrom.EditValueChanged += new EventHandler(timeEdit1_EditValueChanged);
            dateEditTo.EditValueChanged += new EventHandler(timeEdit2_EditValueChanged);
            panelCriteria.Dock = DockStyle.Top;
            panelCriteria.Height = 92;
            panelCriteria.Controls.AddRange(new Control[] { dateEditFrom, dateEditTo, ckEdtShowZeroBalance, ckEdtShowDebtorCreditorControlOnly,
                chkXML, chkText, txtedtCompanyName, txtedtRegisterNo, txtedtTaxRegisterNo, txtedtProductVersion, txtedtIAFVersion });
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnInquiry, sbtnGenerate, sbtnToggleOptions, sbtnMaintainIras, sbtnClose });

            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabControl1.Dock = DockStyle.Fill;
            xtraTabPage1 = NewGridPage("xtraTabPage1", "Purchase", out gctrPurchaseInfo, out gridView2, "PurchaseValueSGD", "GSTValueSGD");
            xtraTabPage2 = NewGridPage("xtraTabPage2", "Supply", out gctrSupplierInfo, out gridView3, "SupplyValueSGD", "GSTValueSGD");
            xtraTabPage3 = NewGridPage("xtraTabPage3", "General Ledger", out gctrGLInfo, out gridView4, "HomeDR", "HomeCR");
            xtraTabPage6 = NewGridPage("xtraTabPage6", "Gain / Loss", out gctrGainLoss, out gridView1, "GainLoss");
            xtraTabPage7 = NewGridPage("xtraTabPage7", "GST Box Listing", out gridControlGSTBoxListing, out gvGSTBoxListing);
            printControl = new DevExpress.XtraPrinting.Control.PrintControl();
            printControl1 = new DevExpress.XtraPrinting.Control.PrintControl();
            xtraTabPage4 = NewPage("xtraTabPage4", "GST F5", printControl);
            xtraTabPage5 = NewPage("xtraTabPage5", "GST F7", printControl1);
            // The return pages open once an inquiry has run for a company with a name.
            xtraTabPage4.PageEnabled = false;
            xtraTabPage5.PageEnabled = false;
            xtraTabPage7.PageEnabled = false;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage6, xtraTabPage7, xtraTabPage4, xtraTabPage5 });
            xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(xtraTabControl1_SelectedPageChanged);

            Controls.Add(xtraTabControl1);
            Controls.Add(panelButtons);
            Controls.Add(panelCriteria);
            KeyPreview = true;
            KeyDown += new KeyEventHandler(FormDailySalesReport_KeyDown);
            Name = "FormIRAS";
            Text = "IRAS Audit File Generator";
            ClientSize = new System.Drawing.Size(900, 600);
        }

        /// <summary>
        /// Check box at the given position, 180 wide and 20 high, with the given initial state.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit NewCheck(string text, int left, int top, bool check)
        {
            DevExpress.XtraEditors.CheckEdit edit = new DevExpress.XtraEditors.CheckEdit();
            edit.Text = text;
            edit.SetBounds(left, top, 180, 20);
            edit.Checked = check;
            return edit;
        }

        /// <summary>
        /// Text box 200 wide and 20 high at the given position. The company boxes use the column at
        /// 400 and the version boxes the column at 620.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit NewText(int left, int top)
        {
            DevExpress.XtraEditors.TextEdit edit = new DevExpress.XtraEditors.TextEdit();
            edit.SetBounds(left, top, 200, 20);
            return edit;
        }

        /// <summary>
        /// Every button sits at top 8 in the button panel and is 84 wide. The callers' left edges
        /// step by 88, leaving a 4-unit gap.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 84, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Docks the content to fill the page, so each grid or preview takes the whole tab.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage NewPage(string name, string text, Control content)
        {
            DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
            page.Name = name;
            page.Text = text;
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            return page;
        }

        /// <summary>A page of one listing grid; the named columns are summed in the footer (the totals the audit file reads).</summary>
        private DevExpress.XtraTab.XtraTabPage NewGridPage(string name, string text, out DevExpress.XtraGrid.GridControl grid, out GridView view, params string[] sumFields)
        {
            grid = new DevExpress.XtraGrid.GridControl();
            view = new GridView();
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            grid.MainView = view;
            // An anonymous method cannot use an out parameter, so the view is copied to a local
            // that the handler captures.
            GridView summed = view;
            // Summaries are set when a data source arrives because the grid's columns come from
            // it. A named field missing from the source is skipped, and a field already summed is
            // simply set again.
            view.DataSourceChanged += delegate
            {
                foreach (string field in sumFields)
                    if (summed.Columns[field] != null)
                        summed.Columns[field].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            };
            return NewPage(name, text, grid);
        }
    }
}
