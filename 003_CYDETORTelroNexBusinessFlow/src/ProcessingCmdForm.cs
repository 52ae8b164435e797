using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.BusinessFlow
{
	/// <summary>
	/// What the request processing lists (delivery, assembly and assembly order requests) share
	/// with FormPRProcessingCmd: a "Master" grid of one row per debtor or item with its
	/// PendingRequest count, its "Detail" requests below it through "MasterDetailRelation", a
	/// button that opens the document form for the focused master row, and the deletes made
	/// elsewhere applied to every open list.
	/// </summary>
	public abstract class ProcessingCmdForm : DevExpress.XtraEditors.XtraForm
	{
		protected DBSetting myDBSetting;
		protected UserAuthentication myUserAuthentication;
		private DataSet myGridDataSet;
		private readonly string myAccessRight;
		protected DevExpress.XtraGrid.GridControl gridControl;
		protected GridView gvMaster;
		protected GridView gvDetail;
		private DevExpress.XtraEditors.SimpleButton sbtnGenerate;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;

		protected ProcessingCmdForm(DBSetting dbSetting, string title, string accessRight, string generateText, string[] masterColumns, string[] detailColumns)
		{
			myDBSetting = dbSetting;
			myAccessRight = accessRight;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			InitializeComponent(title, generateText, masterColumns, detailColumns);
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			RefreshGrid();
		}

		public DataSet GridDataSet
		{
			get { return myGridDataSet; }
			set { myGridDataSet = value; }
		}

		/// <summary>The Master and Detail tables of the list, related by MasterDetailRelation.</summary>
		protected abstract DataSet LoadCmdForm();

		/// <summary>Opens the document form for the requests of one master row.</summary>
		protected abstract void Generate(DataRow master);

		public void RefreshGrid()
		{
			myGridDataSet = LoadCmdForm();
			if (myGridDataSet != null)
				gridControl.DataSource = myGridDataSet.Tables["Master"];
		}

		/// <summary>
		/// Removes deleted requests from one list: each found request lowers its master's
		/// PendingRequest by one, and the master row goes with its last request. Keys not in
		/// Detail are ignored.
		/// </summary>
		public static void ApplyDeleted(DataSet dataSet, ICollection docKeys)
		{
			lock (dataSet)
			{
				foreach (object key in docKeys)
				{
					DataRow row = dataSet.Tables["Detail"].Rows.Find(key);
					if (row == null)
						continue;
					DataRow parent = row.GetParentRow("MasterDetailRelation");
					row.Delete();
					if (parent == null)
						continue;
					if (CYDETOR.Data.Convert.ToInt32(parent["PendingRequest"]) > 1)
						parent["PendingRequest"] = CYDETOR.Data.Convert.ToInt32(parent["PendingRequest"]) - 1;
					else
						parent.Delete();
				}
				dataSet.AcceptChanges();
			}
		}

		/// <summary>Applies a delete to every open list of one kind, each on its own UI thread.</summary>
		protected static void RecordDeleted(IEnumerable<ProcessingCmdForm> forms, ArrayList docKeys)
		{
			foreach (ProcessingCmdForm f in new List<ProcessingCmdForm>(forms))
			{
				DataSet ds = f.GridDataSet;
				if (ds == null)
					continue;
				if (f.InvokeRequired)
					f.Invoke(new Action(() => ApplyDeleted(ds, docKeys)));
				else
					ApplyDeleted(ds, docKeys);
			}
		}

		private void sbtnGenerate_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible(myAccessRight, this))
				return;
			if (gvMaster.FocusedRowHandle < 0)
				return;
			try
			{
				Generate(gvMaster.GetDataRow(gvMaster.FocusedRowHandle));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private static void AddColumns(GridView view, string[] fieldNames)
		{
			foreach (string fieldName in fieldNames)
			{
				GridColumn column = new GridColumn();
				column.FieldName = fieldName;
				column.Caption = fieldName;
				column.Visible = true;
				column.VisibleIndex = view.Columns.Count;
				view.Columns.Add(column);
			}
		}

		private void InitializeComponent(string title, string generateText, string[] masterColumns, string[] detailColumns)
		{
			gridControl = new DevExpress.XtraGrid.GridControl();
			gvMaster = new GridView(gridControl);
			gvDetail = new GridView(gridControl);
			gridControl.MainView = gvMaster;
			gridControl.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
			gridControl.Dock = DockStyle.Fill;
			gvMaster.OptionsBehavior.Editable = false;
			gvDetail.OptionsBehavior.Editable = false;
			AddColumns(gvMaster, masterColumns);
			AddColumns(gvDetail, detailColumns);
			gvMaster.DoubleClick += new EventHandler(sbtnGenerate_Click);

			sbtnGenerate = new DevExpress.XtraEditors.SimpleButton();
			sbtnGenerate.Text = generateText;
			sbtnGenerate.SetBounds(8, 8, 140, 24);
			sbtnGenerate.Click += new EventHandler(sbtnGenerate_Click);
			sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
			sbtnRefresh.Text = "Refresh";
			sbtnRefresh.SetBounds(156, 8, 80, 24);
			sbtnRefresh.Click += delegate { RefreshGrid(); };
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 40;
			buttons.Controls.Add(sbtnGenerate);
			buttons.Controls.Add(sbtnRefresh);

			Controls.Add(gridControl);
			Controls.Add(buttons);
			Text = title;
			WindowState = FormWindowState.Maximized;
		}
	}
}
