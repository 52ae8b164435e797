using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
	/// <summary>
	/// The read-only document list the purchase find, search, print-listing and command windows
	/// show (one subclass per document, e.g. PurchaseOrderGrid). Columns are the document table's
	/// header fields, captioned from GridColumnStringId; an optional tick column lets the user pick
	/// rows, and BuildSQLColumnList gives the fields the window's search must select.
	/// </summary>
	public class PurchaseDocumentGrid : UserControl
	{
		private readonly GridControl myGridControl = new GridControl();
		private readonly GridView myGridView = new GridView();
		private readonly GridColumn myColCheck;
		private readonly string myTableName;
		private CustomizeGridLayout myGridLayout;

		/// <summary>Occurs when the saved layout brings back columns the data may lack.</summary>
		public event EventHandler ReloadAllColumnsEvent;
		/// <summary>Occurs when the group panel is drawn, so the window can write its own text.</summary>
		public event CustomDrawEventHandler DrawGroupPanelEvent;

		/// <param name="tableName">The document table (its UDF columns are added from it).</param>
		/// <param name="fields">Header fields shown, in order; DocKey is kept hidden.</param>
		protected PurchaseDocumentGrid(string tableName, params string[] fields)
		{
			myTableName = tableName;
			myGridControl.Dock = DockStyle.Fill;
			myGridControl.MainView = myGridView;
			myGridView.GridControl = myGridControl;
			myGridView.OptionsBehavior.Editable = true;
			myGridView.OptionsView.ShowGroupPanel = true;
			myColCheck = myGridView.Columns.AddField("ToBeUpdate");
			myColCheck.Caption = " ";
			myColCheck.Visible = false;
			myColCheck.OptionsColumn.ShowInCustomizationForm = false;
			GridColumn colDocKey = myGridView.Columns.AddField("DocKey");
			colDocKey.Visible = false;
			colDocKey.OptionsColumn.ShowInCustomizationForm = false;
			foreach (string field in fields)
			{
				GridColumn col = myGridView.Columns.AddVisible(field, Caption(field));
				// Only the tick column is edited; the document fields are for reading.
				col.OptionsColumn.AllowEdit = false;
				col.OptionsColumn.ReadOnly = true;
			}
			myGridView.CustomDrawGroupPanel += delegate(object sender, CustomDrawEventArgs e)
			{
				if (DrawGroupPanelEvent != null)
					DrawGroupPanelEvent(sender, e);
			};
			Controls.Add(myGridControl);
		}

		private static string Caption(string field)
		{
			if (Enum.IsDefined(typeof(GridColumnStringId), field))
				return Localizer.GetString((GridColumnStringId)Enum.Parse(typeof(GridColumnStringId), field));
			return field;
		}

		public object DataSource
		{
			get { return myGridControl.DataSource; }
			set { myGridControl.DataSource = value; }
		}

		public GridControl GridControl { get { return myGridControl; } }

		public GridView GridView { get { return myGridView; } }

		/// <summary>Field of the tick column, used when ShowTickColumn is on.</summary>
		public string TickColumnFieldName
		{
			get { return myColCheck.FieldName; }
			set { myColCheck.FieldName = value; }
		}

		/// <summary>Shows the tick column first and lets several rows be selected.</summary>
		public bool ShowTickColumn
		{
			get { return myColCheck.Visible; }
			set
			{
				myColCheck.Visible = value;
				myGridView.OptionsSelection.MultiSelect = value;
				if (value)
					myColCheck.VisibleIndex = 0;
			}
		}

		/// <summary>Whether the transfer columns (when the document has them) can be picked.</summary>
		public bool ShowTransferColumnsInCustomizationForm
		{
			get { return TransferColumn("TransferTo") == null || TransferColumn("TransferTo").OptionsColumn.ShowInCustomizationForm; }
			set
			{
				foreach (string name in new string[] { "TransferFrom", "TransferTo" })
					if (TransferColumn(name) != null)
						TransferColumn(name).OptionsColumn.ShowInCustomizationForm = value;
			}
		}

		private GridColumn TransferColumn(string field)
		{
			return myGridView.Columns.ColumnByFieldName(field);
		}

		/// <summary>Adds the table's UDF columns and brings back the user's saved layout.</summary>
		public void Initialize(DBSetting dbSetting)
		{
			myGridControl.ForceInitialize();
			FormControlUtil formControlUtil = new FormControlUtil(dbSetting);
			foreach (string field in new string[] { "NetTotal", "LocalNetTotal", "Total", "Tax", "Footer1Amt", "Footer2Amt", "Footer3Amt" })
				formControlUtil.AddField(field, "Currency");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");
			formControlUtil.InitControls(this);
			new UDF.UDFUtil(dbSetting).SetupReadOnlyGrid(myGridView, myTableName, false);
			myColCheck.OptionsColumn.ReadOnly = false;
			myColCheck.OptionsColumn.AllowEdit = true;
			if (ParentForm != null)
				myGridLayout = new CustomizeGridLayout(dbSetting, ParentForm.Name, myGridView, delegate(object sender, EventArgs e)
				{
					if (ReloadAllColumnsEvent != null)
						ReloadAllColumnsEvent(sender, e);
				});
		}

		/// <summary>Commits the cell being edited (a tick) to the data.</summary>
		public void EndEdit()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(myGridView);
		}

		public DataRow GetFocusedDataRow()
		{
			return myGridView.GetDataRow(myGridView.FocusedRowHandle);
		}

		/// <summary>
		/// The fields to select: DocKey and CreditorCode always, then the visible columns (or every
		/// column the user could show when includeAllColumns), never the tick column.
		/// </summary>
		public string BuildSQLColumnList(bool includeAllColumns)
		{
			return ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView, "", includeAllColumns,
				new string[] { "DocKey", "CreditorCode" }, new string[] { "ToBeUpdate", "Tick", myColCheck.FieldName });
		}
	}
}
