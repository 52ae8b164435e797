using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
	/// <summary>
	/// BOM Optional Listing, opened by the print button of FormBOMOptionalCmd over its command: the
	/// user picks active and/or inactive packages, inquires (FormHelper.Inquire with the saved
	/// PrintCriteriaBOMOptional) and previews or prints the "BOM Optional Listing Report".
	/// </summary>
	public class FormBOMOptionalPrint : DevExpress.XtraEditors.XtraForm
	{
		public const string InquirySQL = "SELECT BOMOptionalKey, BOMOptionalCode, Description, Desc2, IsActive FROM BOMOptional";

		private readonly BOMOptionalCommand myCommand;
		private readonly FormHelper myHelper;
		private readonly UserAuthentication myUserAuthentication;
		private DevExpress.XtraEditors.CheckEdit chkActive;
		private DevExpress.XtraEditors.CheckEdit chkInactive;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnPreview;
		private DevExpress.XtraEditors.SimpleButton sbtnPrint;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private UCBOMOptionalGrid ucbomOptionalGrid1;

		public FormBOMOptionalPrint(BOMOptionalCommand command)
		{
			myCommand = command;
			myHelper = new FormHelper(command.myDBSetting);
			myHelper.BOMOptionalCmd = command;
			myUserAuthentication = UserAuthentication.GetOrCreate(command.myDBSetting);
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// The boxes start from the criteria that Inquire last saved through SaveSetting.
			chkActive.Checked = myHelper.Criteria.ActiveItem;
			chkInactive.Checked = myHelper.Criteria.InactiveItem;
			ucbomOptionalGrid1.Initialize(command.myDBSetting);
			Activity.Log(command.myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.OpenedBOMOptionalListing, myUserAuthentication.LoginUserID), "");
		}

		public FormHelper Helper
		{
			get { return myHelper; }
		}

		/// <summary>
		/// Takes the two status boxes into the criteria (one must stay ticked, as the criteria's
		/// status filter allows no empty choice) and reads the packages they select.
		/// </summary>
		public void Inquire()
		{
			// When both boxes are unticked, Active alone is ticked, so the box shows the status
			// used.
			if (!chkActive.Checked && !chkInactive.Checked)
				chkActive.Checked = true;
			myHelper.Criteria.ActiveItem = chkActive.Checked;
			myHelper.Criteria.InactiveItem = chkInactive.Checked;
			myHelper.Inquire(myCommand, InquirySQL);
			// Without a Master table the grid keeps the rows it already had.
			if (myHelper.ReportDataSet != null && myHelper.ReportDataSet.Tables.Contains("Master"))
				ucbomOptionalGrid1.DataSource = myHelper.ReportDataSet.Tables["Master"];
			// Saved after every inquiry, so the next opening of the form starts with these
			// choices.
			myHelper.SaveSetting();
			Activity.Log(myCommand.myDBSetting, "", 0, 0, Localizer.GetString(BOMOptionalString.InquiredBOMOptionalListing, myUserAuthentication.LoginUserID), "");
		}

		private void PrintOrPreview(bool preview)
		{
			// Printing before any inquiry runs one first, which also saves the criteria and logs
			// an inquiry.
			if (myHelper.ReportDataSet == null || !myHelper.ReportDataSet.Tables.Contains("Master"))
				Inquire();
			object dataSource = myHelper.GetReportDesignerDataSource(FormHelper.ReportListingType);
			if (preview)
				ReportTool.PreviewReport(FormHelper.ReportListingType, dataSource, myCommand.myDBSetting, true, false, myCommand.ReportOption, null);
			else
				ReportTool.PrintReport(FormHelper.ReportListingType, dataSource, myCommand.myDBSetting, true, myCommand.ReportOption, null);
		}

		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			// Only AppException is shown to the user; any other exception passes on.
			try { Inquire(); }
			catch (AppException ex) { AppMessage.ShowErrorMessage(this, ex.Message); }
		}

		private void sbtnPreview_Click(object sender, EventArgs e)
		{
			try { PrintOrPreview(true); }
			catch (AppException ex) { AppMessage.ShowErrorMessage(this, ex.Message); }
		}

		private void sbtnPrint_Click(object sender, EventArgs e)
		{
			try { PrintOrPreview(false); }
			catch (AppException ex) { AppMessage.ShowErrorMessage(this, ex.Message); }
		}

		private void InitializeComponent()
		{
			chkActive = new DevExpress.XtraEditors.CheckEdit();
			chkInactive = new DevExpress.XtraEditors.CheckEdit();
			sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			sbtnPreview = new DevExpress.XtraEditors.SimpleButton();
			sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
			sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			ucbomOptionalGrid1 = new UCBOMOptionalGrid();
			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 64;
			chkActive.Text = Localizer.GetString(BOMOptionalString.PrintActiveBOMOptional);
			chkActive.SetBounds(8, 8, 220, 20);
			chkInactive.Text = Localizer.GetString(BOMOptionalString.PrintInactiveBOMOptional);
			chkInactive.SetBounds(236, 8, 220, 20);
			sbtnInquiry.Text = "Inquiry";
			sbtnInquiry.SetBounds(8, 34, 80, 24);
			sbtnInquiry.Click += new EventHandler(sbtnInquiry_Click);
			sbtnPreview.Text = "Preview";
			sbtnPreview.SetBounds(96, 34, 80, 24);
			sbtnPreview.Click += new EventHandler(sbtnPreview_Click);
			sbtnPrint.Text = "Print";
			sbtnPrint.SetBounds(184, 34, 80, 24);
			sbtnPrint.Click += new EventHandler(sbtnPrint_Click);
			sbtnClose.Text = "Close";
			sbtnClose.SetBounds(272, 34, 80, 24);
			sbtnClose.Click += delegate { Close(); };
			top.Controls.AddRange(new Control[] { chkActive, chkInactive, sbtnInquiry, sbtnPreview, sbtnPrint, sbtnClose });
			ucbomOptionalGrid1.Dock = DockStyle.Fill;
			ucbomOptionalGrid1.ColumnAutoWidth = true;
			Controls.Add(ucbomOptionalGrid1);
			Controls.Add(top);
			Text = Localizer.GetString(BOMOptionalString.BOMOptionalListingReport);
			Name = "FormBOMOptionalPrint";
			WindowState = FormWindowState.Maximized;
		}
	}
}

