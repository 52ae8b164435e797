using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	/// <summary>
	/// Consignment balance of one account line by line (item, UOM, location, batch, project,
	/// department), read-only. UCCSGN opens it for the whole account from its grid's double-click
	/// or Show Details menu: construct, Initialize with the account, ShowDialog. The rows come from
	/// CSGN.InquireDetail, so a +5 and a -5 line of the same item both appear.
	/// </summary>
	public class FormCSGNDetail : XtraForm
	{
		private DBSetting myDBSetting;
		private CSGN myCSGN;

		private GridControl gctrDetail;
		private GridView gvDetail;
		private PanelControl pnBottom;
		private SimpleButton sbtnClose;

		public FormCSGNDetail(DBSetting dbSetting)
		{
			InitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Queries the account's consignment lines and shows them; the caption names the account.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string accNo)
		{
			myDBSetting = dbSetting;
			myCSGN = CSGN.Create(dbSetting);
			myCSGN.InquireDetail(accNo);
			this.Text = "Consignment Details - " + accNo;
			gctrDetail.DataSource = myCSGN.GSGNDetailTable;
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private GridColumn AddColumn(string fieldName, string caption)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = caption;
			column.Name = "col" + fieldName;
			column.OptionsColumn.AllowEdit = false;
			column.OptionsColumn.ReadOnly = true;
			column.Visible = true;
			column.VisibleIndex = gvDetail.Columns.Count;
			gvDetail.Columns.Add(column);
			return column;
		}

		private void InitializeComponent()
		{
			this.gctrDetail = new GridControl();
			this.gvDetail = new GridView();
			this.pnBottom = new PanelControl();
			this.sbtnClose = new SimpleButton();
			this.SuspendLayout();
			// 
			// gvDetail
			// 
			this.gvDetail.GridControl = this.gctrDetail;
			this.gvDetail.Name = "gvDetail";
			this.gvDetail.OptionsBehavior.Editable = false;
			this.gvDetail.OptionsView.ShowGroupPanel = false;
			AddColumn("ItemCode", "Item Code");
			AddColumn("UOM", "UOM");
			AddColumn("Location", "Location");
			AddColumn("BatchNo", "Batch No.");
			AddColumn("ProjNo", "Project");
			AddColumn("DeptNo", "Department");
			AddColumn("BalQty", "Balance Qty");
			// 
			// gctrDetail
			// 
			this.gctrDetail.Dock = DockStyle.Fill;
			this.gctrDetail.MainView = this.gvDetail;
			this.gctrDetail.Name = "gctrDetail";
			this.gctrDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvDetail });
			// 
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Text = "Close";
			this.sbtnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.sbtnClose.Location = new Point(600, 6);
			this.sbtnClose.Size = new Size(75, 23);
			this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
			// 
			// pnBottom
			// 
			this.pnBottom.Controls.Add(this.sbtnClose);
			this.pnBottom.Dock = DockStyle.Bottom;
			this.pnBottom.Name = "pnBottom";
			this.pnBottom.Size = new Size(684, 36);
			// 
			// FormCSGNDetail
			// 
			this.CancelButton = this.sbtnClose;
			this.ClientSize = new Size(684, 400);
			this.Controls.Add(this.gctrDetail);
			this.Controls.Add(this.pnBottom);
			this.MinimizeBox = false;
			this.Name = "FormCSGNDetail";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
