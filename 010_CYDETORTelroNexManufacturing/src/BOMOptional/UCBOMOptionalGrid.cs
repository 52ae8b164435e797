using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
	/// <summary>
	/// The browse grid of FormBOMOptionalCmd: one row per BOM optional package (code, description,
	/// second description, active flag and the user-defined fields of BOMOptional), read only. The
	/// command form binds BOMOptionalCommand.DtblBOMOptional to it and edits or deletes the focused row.
	/// </summary>
	public class UCBOMOptionalGrid : DevExpress.XtraEditors.XtraUserControl
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		private GridView gridView1;

		public UCBOMOptionalGrid()
		{
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new GridView(gridControl1);
			gridControl1.MainView = gridView1;
			gridControl1.Dock = DockStyle.Fill;
			gridView1.OptionsBehavior.Editable = false;
			Controls.Add(gridControl1);
		}

		/// <summary>Fits the columns to the grid's width instead of scrolling.</summary>
		public bool ColumnAutoWidth
		{
			get { return gridView1.OptionsView.ColumnAutoWidth; }
			set { gridView1.OptionsView.ColumnAutoWidth = value; }
		}

		/// <summary>The packages shown, usually BOMOptionalCommand.DtblBOMOptional.</summary>
		public object DataSource
		{
			get { return gridControl1.DataSource; }
			set { gridControl1.DataSource = value; }
		}

		/// <summary>Lays out the fixed columns, then one column per user-defined field of BOMOptional.</summary>
		public void Initialize(DBSetting dbSetting)
		{
			gridView1.Columns.Clear();
			AddColumn("BOMOptionalCode", Localizer.GetString(BOMOptionalString.BOMOptionalCode));
			AddColumn("Description", Localizer.GetString(BOMOptionalString.Description));
			AddColumn("Desc2", "Desc2");
			AddColumn("IsActive", "Active");
			foreach (UDFColumn column in new UDFUtil(dbSetting).GetUDF("BOMOptional"))
				AddColumn(column.FieldName, column.FieldName);
		}

		private void AddColumn(string fieldName, string caption)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Caption = caption;
			column.Visible = true;
			column.VisibleIndex = gridView1.Columns.Count;
			gridView1.Columns.Add(column);
		}

		/// <summary>The focused package's row, or null when no row is focused.</summary>
		public DataRow GetDataRow()
		{
			if (gridView1.FocusedRowHandle < 0)
				return null;
			return gridView1.GetDataRow(gridView1.FocusedRowHandle);
		}
	}
}
