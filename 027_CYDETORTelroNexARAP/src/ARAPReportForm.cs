using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP
{
	/// <summary>
	/// The plain window the A/R and A/P analyses and print listings that had none are written on
	/// (model: 006's FormGSTCapitalGoodsPrintListing): an Inquiry button over the analysis' or
	/// listing's existing command/helper, a grid with the result, and Preview/Design through
	/// ReportTool with the report type that command already names. Each window says what to inquire
	/// and which report data to hand over; F5 inquires; settings are saved on close.
	/// </summary>
	public abstract class ARAPReportForm : DevExpress.XtraEditors.XtraForm
	{
		protected readonly DBSetting myDBSetting;
		private readonly string myTitle;
		private readonly string myReportType;
		private readonly string myPrintRight;
		private readonly string myExportRight;

		protected DevExpress.XtraEditors.PanelControl panelCriteria;
		protected DateTimePicker dateFrom;
		protected DateTimePicker dateTo;
		protected DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		protected DevExpress.XtraEditors.SimpleButton sbtnPreview;
		protected DevExpress.XtraEditors.SimpleButton sbtnDesign;
		protected DevExpress.XtraEditors.SimpleButton sbtnClose;
		protected DevExpress.XtraGrid.GridControl gridControl1;
		protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		/// <param name="dateRange">Show From/To dates (analyses); false shows only an as-at date.</param>
		protected ARAPReportForm(DBSetting dbSetting, string title, string reportType, string printRight, string exportRight, bool dateRange)
		{
			myDBSetting = dbSetting;
			myTitle = title;
			myReportType = reportType;
			myPrintRight = printRight;
			myExportRight = exportRight;
			BuildLayout(dateRange);
		}

		/// <summary>The report type previewed and designed (some analyses switch it by criteria).</summary>
		public virtual string ReportType { get { return myReportType; } }

		/// <summary>Runs the inquiry for the dates and returns the rows to show.</summary>
		protected abstract DataTable Inquire(DateTime fromDate, DateTime toDate);

		/// <summary>The report data of the last inquiry.</summary>
		protected abstract object GetReportDataSource();

		protected abstract BasicReportOption ReportOption { get; }

		/// <summary>The design data source; by default the same as the report's.</summary>
		protected virtual object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}

		/// <summary>Saves the window's criteria and report option (on close).</summary>
		protected virtual void SaveSettings()
		{
		}

		private void BuildLayout(bool dateRange)
		{
			panelCriteria = new DevExpress.XtraEditors.PanelControl();
			dateFrom = new DateTimePicker();
			dateTo = new DateTimePicker();
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

			DateTime today = DateTime.Today;
			dateFrom.Format = DateTimePickerFormat.Short;
			dateTo.Format = DateTimePickerFormat.Short;
			dateFrom.Value = new DateTime(today.Year, today.Month, 1);
			dateTo.Value = today;
			dateFrom.SetBounds(8, 8, 110, 24);
			dateTo.SetBounds(126, 8, 110, 24);
			dateFrom.Visible = dateRange;

			int left = 250;
			sbtnInquiry = NewButton("&Inquiry", left, new EventHandler(sbtnInquiry_Click));
			sbtnPreview = NewButton("Pre&view", left + 88, new EventHandler(sbtnPreview_Click));
			sbtnDesign = NewButton("&Design", left + 176, new EventHandler(sbtnDesign_Click));
			sbtnClose = NewButton("&Close", left + 264, new EventHandler(sbtnClose_Click));

			panelCriteria.Dock = DockStyle.Top;
			panelCriteria.Height = 40;
			panelCriteria.Controls.AddRange(new Control[] { dateFrom, dateTo, sbtnInquiry, sbtnPreview, sbtnDesign, sbtnClose });
			gridView1.GridControl = gridControl1;
			gridView1.OptionsBehavior.Editable = false;
			gridControl1.MainView = gridView1;
			gridControl1.Dock = DockStyle.Fill;

			Controls.Add(gridControl1);
			Controls.Add(panelCriteria);
			CancelButton = sbtnClose;
			KeyPreview = true;
			Text = myTitle;
			ClientSize = new System.Drawing.Size(800, 480);
			KeyDown += new KeyEventHandler(Form_KeyDown);
			FormClosed += new FormClosedEventHandler(Form_FormClosed);
		}

		private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
		{
			DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
			button.Text = text;
			button.SetBounds(left, 8, 80, 24);
			button.Click += click;
			return button;
		}

		/// <summary>The inquiry's result, or null before the first inquiry.</summary>
		protected DataTable Result
		{
			get { return gridControl1.DataSource as DataTable; }
		}

		public void RunInquiry()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				gridControl1.DataSource = Inquire(dateFrom.Value.Date, dateTo.Value.Date);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			RunInquiry();
		}

		private void sbtnPreview_Click(object sender, EventArgs e)
		{
			// The report is built from the last inquiry's result.
			if (Result == null)
				RunInquiry();
			if (Result == null)
				return;
			ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, true, false, ReportOption,
				new ReportInfo(myTitle, myPrintRight, myExportRight));
		}

		private void sbtnDesign_Click(object sender, EventArgs e)
		{
			// The helpers build the design data from the last inquiry.
			if (Result == null)
				RunInquiry();
			ReportTool.DesignReport(ReportType, GetReportDesignerDataSource(), myDBSetting);
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5 && sbtnInquiry.Enabled)
				RunInquiry();
		}

		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A failure to save settings never blocks closing.
			try
			{
				SaveSettings();
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// A print listing window over a document's listing command: Inquiry fills the grid through the
	/// command's DocumentListingBasicSearch (with the ToBeUpdate tick column), and the report covers
	/// the ticked rows (all rows when none is ticked), through GetDocumentListingReportDataSource.
	/// </summary>
	public abstract class ARAPPrintListingForm : ARAPReportForm
	{
		public const string CheckColumn = "ToBeUpdate";

		protected ARAPPrintListingForm(DBSetting dbSetting, string title, string reportType, string printRight, string exportRight)
			: base(dbSetting, title, reportType, printRight, exportRight, true)
		{
			gridView1.OptionsBehavior.Editable = true;
			// The listing's own criteria (saved by the document's listing windows) decide the rows.
			dateFrom.Visible = false;
			dateTo.Visible = false;
		}

		/// <summary>The key column of the listed rows (DocKey; AccNo for master files).</summary>
		protected virtual string KeyColumn { get { return "DocKey"; } }

		/// <summary>Fills result through the command's DocumentListingBasicSearch.</summary>
		protected abstract void Search(DateTime fromDate, DateTime toDate, DataTable result);

		/// <summary>The listing report's data for the keys (as the command takes them).</summary>
		protected abstract object GetListingReportDataSource(string keys);

		protected override DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			DataTable result = new DataTable();
			Search(fromDate, toDate, result);
			if (!result.Columns.Contains(CheckColumn))
			{
				DataColumn col = result.Columns.Add(CheckColumn, typeof(bool));
				col.DefaultValue = false;
				foreach (DataRow r in result.Rows)
					r[CheckColumn] = false;
			}
			return result;
		}

		protected override object GetReportDataSource()
		{
			return GetListingReportDataSource(SelectedKeys(Result, KeyColumn));
		}

		/// <summary>
		/// The keys of the ticked rows (all rows when none is ticked), joined with ", " as the
		/// commands' LIST() parameter takes them.
		/// </summary>
		public static string SelectedKeys(DataTable table, string keyColumn)
		{
			if (table == null)
				return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool anyTicked = false;
			foreach (DataRow r in table.Rows)
				if (r.RowState != DataRowState.Deleted && table.Columns.Contains(CheckColumn) && r[CheckColumn] is bool && (bool)r[CheckColumn])
					anyTicked = true;
			foreach (DataRow r in table.Rows)
			{
				if (r.RowState == DataRowState.Deleted)
					continue;
				if (anyTicked && !((r[CheckColumn] is bool) && (bool)r[CheckColumn]))
					continue;
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(r[keyColumn].ToString());
			}
			return sb.ToString();
		}
	}
}
