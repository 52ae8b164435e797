using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock
{
	/// <summary>
	/// Pick list ScanBarcodeControl shows when a scanned code matches nothing exactly and partial
	/// matching is allowed: the active items' UOMs whose bar code and/or item code (as the scan mode
	/// says) contain the scanned text. OK, Enter or a double-click on a row returns that row's
	/// ItemCode and UOM through SelectedItemCode and SelectedUOM with DialogResult OK.
	/// </summary>
	public class FormPartialMatchBarCode : XtraForm
	{
		private const string SelectSQL = "SELECT A.ItemCode, A.UOM, A.BarCode, B.Description, B.Desc2, A.Price, A.BalQty " +
			"FROM ItemUOM A, Item B WHERE A.ItemCode=B.ItemCode AND B.IsActive='T' AND ";

		private DBSetting myDBSetting;
		private string mySelectedItemCode;
		private string mySelectedUOM;

		private GridControl gctrItem;
		private GridView gvItem;
		private PanelControl pnBottom;
		private SimpleButton sbtnOK;
		private SimpleButton sbtnCancel;

		public FormPartialMatchBarCode(DBSetting dbSetting, DataTable partialMatchBarCodes)
		{
			InitializeComponent();
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myDBSetting = dbSetting;
			gctrItem.DataSource = partialMatchBarCodes;
		}

		/// <summary>
		/// Rows of ItemUOM joined with its active Item whose code contains barCode: the bar code in
		/// BarCode mode, the item code in ItemCode mode, either of them in Auto mode. One row per
		/// item UOM, ordered by item code and UOM.
		/// </summary>
		public static DataTable GetPartialMatchBarCode(DBSetting dbSetting, string barCode, BarCodeScanMode scanMode)
		{
			string pattern = "%" + barCode + "%";
			if (scanMode == BarCodeScanMode.BarCode)
				return dbSetting.GetDataTable(SelectSQL + "A.BarCode LIKE ? ORDER BY A.ItemCode, A.UOM", false, pattern);
			else if (scanMode == BarCodeScanMode.ItemCode)
				return dbSetting.GetDataTable(SelectSQL + "A.ItemCode LIKE ? ORDER BY A.ItemCode, A.UOM", false, pattern);
			else
				return dbSetting.GetDataTable(SelectSQL + "(A.BarCode LIKE ? OR A.ItemCode LIKE ?) ORDER BY A.ItemCode, A.UOM", false, pattern, pattern);
		}

		/// <summary>
		/// Null unless the dialog closed through OK.
		/// </summary>
		public string SelectedItemCode
		{
			get { return mySelectedItemCode; }
		}

		/// <summary>
		/// UOM of the chosen row; null unless the dialog closed through OK.
		/// </summary>
		public string SelectedUOM
		{
			get { return mySelectedUOM; }
		}

		private void sbtnOK_Click(object sender, EventArgs e)
		{
			DataRow row = gvItem.GetDataRow(gvItem.FocusedRowHandle);
			// With no focused row the dialog stays open.
			if (row != null)
			{
				mySelectedItemCode = row["ItemCode"].ToString();
				mySelectedUOM = row["UOM"].ToString();
				this.DialogResult = DialogResult.OK;
			}
		}

		private void gctrItem_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				sbtnOK.PerformClick();
				e.Handled = true;
			}
		}

		private void gvItem_DoubleClick(object sender, EventArgs e)
		{
			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
				sbtnOK.PerformClick();
		}

		private void FormPartialMatchBarCode_Load(object sender, EventArgs e)
		{
			gvItem.FocusedRowHandle = 0;
		}

		private void AddColumn(string fieldName, string caption)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = caption;
			column.Name = "col" + fieldName;
			column.OptionsColumn.AllowEdit = false;
			column.OptionsColumn.ReadOnly = true;
			column.Visible = true;
			column.VisibleIndex = gvItem.Columns.Count;
			gvItem.Columns.Add(column);
		}

		private void InitializeComponent()
		{
			this.gctrItem = new GridControl();
			this.gvItem = new GridView();
			this.pnBottom = new PanelControl();
			this.sbtnOK = new SimpleButton();
			this.sbtnCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// gvItem
			// 
			this.gvItem.GridControl = this.gctrItem;
			this.gvItem.Name = "gvItem";
			this.gvItem.OptionsBehavior.Editable = false;
			this.gvItem.OptionsView.ShowGroupPanel = false;
			AddColumn("ItemCode", "Item Code");
			AddColumn("UOM", "UOM");
			AddColumn("BarCode", "Bar Code");
			AddColumn("Description", "Description");
			AddColumn("Desc2", "Desc2");
			AddColumn("Price", "Price");
			AddColumn("BalQty", "Balance Qty");
			this.gvItem.DoubleClick += new EventHandler(this.gvItem_DoubleClick);
			// 
			// gctrItem
			// 
			this.gctrItem.Dock = DockStyle.Fill;
			this.gctrItem.MainView = this.gvItem;
			this.gctrItem.Name = "gctrItem";
			this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvItem });
			this.gctrItem.KeyDown += new KeyEventHandler(this.gctrItem_KeyDown);
			// 
			// sbtnOK
			// 
			this.sbtnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.sbtnOK.Location = new Point(520, 6);
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.Size = new Size(75, 23);
			this.sbtnOK.Text = "OK";
			this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
			// 
			// sbtnCancel
			// 
			this.sbtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.sbtnCancel.DialogResult = DialogResult.Cancel;
			this.sbtnCancel.Location = new Point(600, 6);
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Size = new Size(75, 23);
			this.sbtnCancel.Text = "Cancel";
			// 
			// pnBottom
			// 
			this.pnBottom.Controls.Add(this.sbtnOK);
			this.pnBottom.Controls.Add(this.sbtnCancel);
			this.pnBottom.Dock = DockStyle.Bottom;
			this.pnBottom.Name = "pnBottom";
			this.pnBottom.Size = new Size(684, 36);
			// 
			// FormPartialMatchBarCode
			// 
			this.CancelButton = this.sbtnCancel;
			this.ClientSize = new Size(684, 400);
			this.Controls.Add(this.gctrItem);
			this.Controls.Add(this.pnBottom);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPartialMatchBarCode";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.FormPartialMatchBarCode_Load);
			this.ResumeLayout(false);
		}
	}
}
