/*
 * Loads GST-on-DO data through GSTDOCommand into a GSTDOEntity and shows it on two tabs. The first
 * tab lists DO masters with a Select check column, and the second lists reverse entries; both
 * grids have detail rows. The caller runs ValidateGSTOnDO, then GenerateGSTOnDO, or reads a result
 * set through GetDataSetResult. Selections reach both of those methods only through the Select
 * column of myDataTable, which the user edits in the first grid. UndoGSTDO hands reversal to the
 * loaded entity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormGSTDO : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Besides loading, this command supplies GSTDOAccNo, which ValidateGSTOnDO refreshes
        /// through ReloadGSTSetting.
        /// </summary>
        private GSTDOCommand myCommand;
        private GSTDOEntity myEntity;
        /// <summary>
        /// GSTDOMaster table of myEntity, keyed by DocKey, with an added Select column; it is the
        /// single store of the user's selection.
        /// </summary>
        private DataTable myDataTable;
		private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Both double-click handlers consult this so that only left-button double-clicks drill
        /// down.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.GridControl gctrReverseDOMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReverseDODetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt2;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReverseDOMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.SimpleButton sbtnUnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraGrid.GridControl gctrDOMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDODetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAccNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt1;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDOMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colSelect;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName1;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colJEDocKey1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey1;

        /// <summary>
        /// When mustProcessOutstandingDOOver21Days is true, the check buttons and the Select column
        /// are hidden, so every row keeps the Select value of true set below and all loaded DOs are
        /// processed.
        /// </summary>
        public FormGSTDO(CYDETOR.Data.DBSetting dbSetting, bool mustProcessOutstandingDOOver21Days)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
			myCommand = GSTDOCommand.Create(myDBSetting);
            myEntity = myCommand.LoadGSTDO();

            myDataTable = myEntity.DataSet.Tables["GSTDOMaster"];
            // The key lets GenerateGSTOnDO look rows up with Rows.Find; setting it throws if two
            // loaded rows share a DocKey.
            myDataTable.PrimaryKey = new DataColumn[] { myDataTable.Columns["DocKey"] };

            // The column is added only when the loaded table lacks it, and every loaded row then
            // starts selected.
            if (!myDataTable.Columns.Contains(this.colSelect.FieldName))
            {
                myDataTable.Columns.Add(this.colSelect.FieldName, typeof(bool));
            }
            foreach (DataRow dr in myDataTable.Rows)
            {
                dr[this.colSelect.FieldName] = true;
            }

            if (mustProcessOutstandingDOOver21Days)
            {
                pnTop.Visible = false;
                colSelect.Visible = false;
                colSelect.OptionsColumn.ShowInCustomizationForm = false;
            }

            // The four instances are not kept; only their construction with each view is relied
            // on.
            new CustomizeGridLayout(myDBSetting, this.Name, gvDOMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDODetail);
            new CustomizeGridLayout(myDBSetting, this.Name, gvReverseDOMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvReverseDODetail);

            // Binding the table itself, not a copy, makes check-box edits land in the rows that
            // GenerateGSTOnDO and GetDataSetResult read.
            gctrDOMaster.DataSource = myDataTable;
            gctrReverseDOMaster.DataSource = myEntity.DataSet.Tables["ReverseGSTDOMaster"];

            InitializeFormControl();

			this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			this.myMouseDownHelper.Init(gvDOMaster);
			this.myMouseDownHelper.Init(gvReverseDOMaster);
        }

		public DataSet DataSet
        {
            get
            {
                return myEntity.DataSet;
            }
        }

        public DataTable DataTable
        {
            get
            {
                return myDataTable;
            }
        }

		/// <summary>
		/// Does nothing when no entity is loaded; a failure is shown to the user as a localized
		/// message and is not rethrown, so the caller cannot tell that it failed.
		/// </summary>
		public void UndoGSTDO()
		{
			if (myEntity == null)
			{
				return;
			}
			try
			{
				myEntity.UndoGSTDO();
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(GSTDOStringId.ErrorMessage_GSTOnDO, ex.Message));
			}
		}

        /// <summary>
        /// Ties the DocDate, CurrencyRate and TaxableAmt fields to the Date, CurrencyRate and
        /// Currency format categories before InitControls applies them to the form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Returns true with no checks when both grids are empty or unbound. Returns false, after a
        /// message, when no GST-on-DO account is set or that account has an abnormal balance, and
        /// also when the user declines the confirmation. Otherwise it shows a warning and returns
        /// true.
        /// </summary>
        public bool ValidateGSTOnDO()
        {
			DataTable dtDOMaster = (DataTable)gctrDOMaster.DataSource;
            DataTable dtReverseDOMaster = (DataTable)gctrReverseDOMaster.DataSource;

            // Refreshed first so the account checks below see the current setting, not the one
            // read when the form opened.
            myCommand.ReloadGSTSetting();

            if (
                (dtDOMaster == null || (dtDOMaster != null && dtDOMaster.Rows.Count == 0)) &&
                (dtReverseDOMaster == null || (dtReverseDOMaster != null && dtReverseDOMaster.Rows.Count == 0))
                )
            {
                return true;
            }

            if (this.myCommand.GSTDOAccNo.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(
                    this, 
                    Localizer.GetString(GSTDOStringId.ErrorMessage_MaintainGSTOnDOAccNo)
                    );
                return false;
            }

            //Check NormalBalance side
            DataTable dtCheckData = new DataTable();
            dtCheckData.Columns.Add("AccNo", typeof(string));
            dtCheckData.Rows.Add(this.myCommand.GSTDOAccNo);
            DataRow[] accountsHaveAbnormalBalance = GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtCheckData.Select(""), "AccNo");
			if (accountsHaveAbnormalBalance != null && accountsHaveAbnormalBalance.Length > 0)
			{
                CYDETOR.Application.AppMessage.ShowMessage(
                    this,
					Localizer.GetString(GSTDOStringId.ErrorMessage_MaintainGSTOnDOAccNo)
					);
                return false;
			}

            // With ToDate on the 10th, mustProcessDate is the 31st; up to and including the 31st
            // the user must confirm, and from the 32nd day on only the warning is shown.
            DateTime mustProcessDate = myEntity.ToDate.AddDays(21);
            if (DateTime.Compare(DateTime.Today, mustProcessDate) <= 0)
            {
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(
                        Localizer.GetString(GSTDOStringId.ConfirmMessage_GSTDOMustAfter21Days)
                    )
                )
                {
                    return false;
                }
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowWarningMessage(
                    Localizer.GetString(GSTDOStringId.WarningMessage_MakeSureGSTDOTransferedToInvoice)
                );
            }

            return true;
        }

        /// <summary>
        /// Works on a freshly loaded entity from the passed dbSetting, not on myEntity. Every fresh
        /// row is deleted unless a row with the same DocKey exists in myDataTable with Select true,
        /// so DOs that appeared after the form loaded are skipped. Any failure is rethrown as a new
        /// localized exception carrying only the original message.
        /// </summary>
        public void GenerateGSTOnDO(CYDETOR.Data.DBSetting dbSetting)
        {
            try
            {
                //Refill dw to client if have selected/deselected 
                GSTDOCommand aCmd = GSTDOCommand.Create(dbSetting);
                GSTDOEntity aEntity = aCmd.LoadGSTDO();

                foreach (DataRow aRow in aEntity.DataSet.Tables["GSTDOMaster"].Select("", "", DataViewRowState.CurrentRows))
                {
                    DataRow findRow = myDataTable.Rows.Find(CYDETOR.Data.Convert.ToInt64(aRow["DocKey"]));
                    if (findRow == null || !CYDETOR.Data.Convert.ToBoolean(findRow["Select"]))
                    {
                        aRow.Delete();
                    }
                }
                // AcceptChanges removes the rows deleted above, so GenerateGSTDO sees only the
                // kept ones.
                aEntity.DataSet.Tables["GSTDOMaster"].AcceptChanges();

                aCmd.GenerateGSTDO(aEntity);
            }
            catch (Exception ex)
            {
                throw new Exception(Localizer.GetString(GSTDOStringId.ErrorMessage_ErrorGSTOnDO, ex.Message));
            }
        }

        /// <summary>
        /// Adds four copied tables and two relations to ds; ds must not already hold tables named
        /// GSTDOMaster, GSTDODetail, ReverseGSTDOMaster or ReverseGSTDODetail, or the relations
        /// GSTDO and ReverseGSTDO, since Add throws on duplicate names. The source tables are left
        /// unchanged.
        /// </summary>
        public void GetDataSetResult(DataSet ds)
        {
            DataTable dtDOMaster = myDataTable.Copy();
            if (!dtDOMaster.Columns.Contains("Action"))
            {
                dtDOMaster.Columns.Add("Action", typeof(string));
            }
            foreach (DataRow drDOMaster in dtDOMaster.Select("", "", DataViewRowState.CurrentRows))
            {
                // Unselected masters are deleted here and removed for good by AcceptChanges below;
                // their GSTDODetail rows are still copied in full.
                if (!CYDETOR.Data.Convert.ToBoolean(drDOMaster["Select"]))
                {
                    drDOMaster.Delete();
                    continue;
                }

                // A JEDocNo of "<<New>>" marks a journal entry not yet created, so the row becomes
                // "New"; any other value, empty included, gives "Update".
                drDOMaster["Action"] = (drDOMaster["JEDocNo"].ToString() == "<<New>>") ? "New" : "Update";
            }
            // Select is dropped so the result carries only the loaded columns plus Action.
            if(dtDOMaster.Columns.Contains("Select"))
            {
                dtDOMaster.Columns.Remove("Select");
            }
            dtDOMaster.AcceptChanges();

            DataTable dtReverseDOMaster = myEntity.DataSet.Tables["ReverseGSTDOMaster"].Copy();
            if (!dtReverseDOMaster.Columns.Contains("Action"))
            {
                dtReverseDOMaster.Columns.Add("Action", typeof(string));
            }
            // Reverse rows have no selection column, so each one is kept and marked.
            foreach (DataRow drReverseDOMaster in dtReverseDOMaster.Select("", "", DataViewRowState.CurrentRows))
            {
                drReverseDOMaster["Action"] = (drReverseDOMaster["JEDocNo"].ToString() == "<<New>>") ? "New" : "Update";
            }
            dtReverseDOMaster.AcceptChanges();

            ds.Tables.Add(dtDOMaster);
            ds.Tables.Add(myEntity.DataSet.Tables["GSTDODetail"].Copy());
            ds.Tables.Add(dtReverseDOMaster);
            ds.Tables.Add(myEntity.DataSet.Tables["ReverseGSTDODetail"].Copy());

            // The last argument false creates no constraints, so detail rows whose master was
            // dropped above do not cause an error.
            DataRelation aRelation = new DataRelation("GSTDO", ds.Tables["GSTDOMaster"].Columns["DocKey"], ds.Tables["GSTDODetail"].Columns["DocKey"], false);
            ds.Relations.Add(aRelation);
            aRelation = new DataRelation("ReverseGSTDO", new DataColumn[] { ds.Tables["ReverseGSTDOMaster"].Columns["DocType"], ds.Tables["ReverseGSTDOMaster"].Columns["DocKey"] }, new DataColumn[] { ds.Tables["ReverseGSTDODetail"].Columns["ToDocType"], ds.Tables["ReverseGSTDODetail"].Columns["ToDocKey"] }, false);
            ds.Relations.Add(aRelation);
        }

		private void GoToDocument(string sourceType, long sourceKey)
		{
			DocumentDispatcher.Open(this.myDBSetting, sourceType, sourceKey);
		}

        /// <summary>
        /// Drill-down needs a left-button double-click on a data row and the SYS_BHV_DRILLDOWN
        /// right. The two JE columns open the journal entry through GSTJEDocKey; any other column
        /// opens the DO through DocKey.
        /// </summary>
        private void gvDOMaster_DoubleClick(object sender, EventArgs e)
        {
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				DataRow dr = gvDOMaster.GetDataRow(gvDOMaster.FocusedRowHandle);
				if (dr != null)
				{
					if (gvDOMaster.FocusedColumn == colJEDocNo1 || gvDOMaster.FocusedColumn == colJEDocKey1)
					{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["GSTJEDocKey"]));
						return;
					}
					GoToDocument("DO", CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
				}
			}
        }

        /// <summary>
        /// Same as the DO grid, but the journal key comes from JEDocKey and the document type from
        /// the row's own DocType instead of a fixed "DO".
        /// </summary>
        private void gvReverseDOMaster_DoubleClick(object sender, EventArgs e)
        {
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				DataRow dr = gvReverseDOMaster.GetDataRow(gvReverseDOMaster.FocusedRowHandle);
				if (dr != null)
				{
					if (gvReverseDOMaster.FocusedColumn == colJEDocNo2 || gvReverseDOMaster.FocusedColumn == colJEDocKey2)
					{
						GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(dr["JEDocKey"]));
						return;
					}
					GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
				}
			}
        }

        /// <summary>
        /// Sets every row of the table, including rows the grid currently filters out of view.
        /// </summary>
        private void sbtnUnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in myDataTable.Rows)
            {
                dr["Select"] = false;
            }
        }

        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in myDataTable.Rows)
            {
                dr["Select"] = true;
            }
        }

        /// <summary>
        /// EditValueChanged fires while the check editor is still open, on each toggle of a Select
        /// box.
        /// </summary>
        private void repositoryItemCheckEdit3_EditValueChanged(object sender, EventArgs e)
        {
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDOMaster);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the DO master view only Select can be edited, since every other column has AllowEdit
        /// off; both reverse views are read-only. The detail levels use the relation names GSTDO
        /// and ReverseGSTDO, and the InclusiveTax check boxes map "T" to checked and "F" to
        /// unchecked or grayed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTDO));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvReverseDODetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReverseDOMaster = new DevExpress.XtraGrid.GridControl();
            this.gvReverseDOMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCompanyName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvDODetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAccNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrDOMaster = new DevExpress.XtraGrid.GridControl();
            this.gvDOMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCompanyName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJEDocKey1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseDODetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseDOMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseDOMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDODetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrDOMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDOMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvReverseDODetail
            // 
            this.gvReverseDODetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode2,
            this.colDescription2,
            this.colTaxType2,
            this.colTaxAccNo2,
            this.colTaxableAmt2,
            this.colSeq2});
            this.gvReverseDODetail.GridControl = this.gctrReverseDOMaster;
            this.gvReverseDODetail.Name = "gvReverseDODetail";
            this.gvReverseDODetail.OptionsBehavior.Editable = false;
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colTaxType2
            // 
            resources.ApplyResources(this.colTaxType2, "colTaxType2");
            this.colTaxType2.FieldName = "TaxType";
            this.colTaxType2.Name = "colTaxType2";
            // 
            // colTaxAccNo2
            // 
            resources.ApplyResources(this.colTaxAccNo2, "colTaxAccNo2");
            this.colTaxAccNo2.FieldName = "TaxAccNo";
            this.colTaxAccNo2.Name = "colTaxAccNo2";
            // 
            // colTaxableAmt2
            // 
            resources.ApplyResources(this.colTaxableAmt2, "colTaxableAmt2");
            this.colTaxableAmt2.FieldName = "TaxableAmt";
            this.colTaxableAmt2.Name = "colTaxableAmt2";
            // 
            // colSeq2
            // 
            this.colSeq2.FieldName = "Seq";
            this.colSeq2.Name = "colSeq2";
            this.colSeq2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gctrReverseDOMaster
            // 
            resources.ApplyResources(this.gctrReverseDOMaster, "gctrReverseDOMaster");
            this.gctrReverseDOMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReverseDOMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReverseDOMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReverseDOMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReverseDOMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvReverseDODetail;
            gridLevelNode1.RelationName = "ReverseGSTDO";
            this.gctrReverseDOMaster.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReverseDOMaster.MainView = this.gvReverseDOMaster;
            this.gctrReverseDOMaster.Name = "gctrReverseDOMaster";
            this.gctrReverseDOMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gctrReverseDOMaster.UseEmbeddedNavigator = true;
            this.gctrReverseDOMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReverseDOMaster,
            this.gvReverseDODetail});
            // 
            // gvReverseDOMaster
            // 
            this.gvReverseDOMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType2,
            this.colDocNo2,
            this.colDocDate2,
            this.colCurrencyCode2,
            this.colCurrencyRate2,
            this.colInclusiveTax2,
            this.colCompanyName2,
            this.colRegisterNo2,
            this.colJEDocNo2,
            this.colJEDocKey2,
            this.colDocKey2});
            this.gvReverseDOMaster.GridControl = this.gctrReverseDOMaster;
            this.gvReverseDOMaster.Name = "gvReverseDOMaster";
            this.gvReverseDOMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvReverseDOMaster.OptionsBehavior.Editable = false;
            this.gvReverseDOMaster.OptionsView.ShowFooter = true;
            this.gvReverseDOMaster.DoubleClick += new System.EventHandler(this.gvReverseDOMaster_DoubleClick);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencyRate2
            // 
            resources.ApplyResources(this.colCurrencyRate2, "colCurrencyRate2");
            this.colCurrencyRate2.FieldName = "CurrencyRate";
            this.colCurrencyRate2.Name = "colCurrencyRate2";
            // 
            // colInclusiveTax2
            // 
            resources.ApplyResources(this.colInclusiveTax2, "colInclusiveTax2");
            this.colInclusiveTax2.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colInclusiveTax2.FieldName = "InclusiveTax";
            this.colInclusiveTax2.Name = "colInclusiveTax2";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueGrayed = "F";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colCompanyName2
            // 
            resources.ApplyResources(this.colCompanyName2, "colCompanyName2");
            this.colCompanyName2.FieldName = "CompanyName";
            this.colCompanyName2.Name = "colCompanyName2";
            // 
            // colRegisterNo2
            // 
            resources.ApplyResources(this.colRegisterNo2, "colRegisterNo2");
            this.colRegisterNo2.FieldName = "RegisterNo";
            this.colRegisterNo2.Name = "colRegisterNo2";
            // 
            // colJEDocNo2
            // 
            resources.ApplyResources(this.colJEDocNo2, "colJEDocNo2");
            this.colJEDocNo2.FieldName = "JEDocNo";
            this.colJEDocNo2.Name = "colJEDocNo2";
            // 
            // colJEDocKey2
            // 
            this.colJEDocKey2.FieldName = "JEDocKey";
            this.colJEDocKey2.Name = "colJEDocKey2";
            this.colJEDocKey2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocKey2
            // 
            this.colDocKey2.FieldName = "DocKey";
            this.colDocKey2.Name = "colDocKey2";
            this.colDocKey2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gvDODetail
            // 
            this.gvDODetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode1,
            this.colDescription1,
            this.colTaxType1,
            this.colTaxAccNo1,
            this.colTaxableAmt1,
            this.colSeq1});
            this.gvDODetail.GridControl = this.gctrDOMaster;
            this.gvDODetail.Name = "gvDODetail";
            this.gvDODetail.OptionsBehavior.Editable = false;
            // 
            // colItemCode1
            // 
            resources.ApplyResources(this.colItemCode1, "colItemCode1");
            this.colItemCode1.FieldName = "ItemCode";
            this.colItemCode1.Name = "colItemCode1";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colTaxType1
            // 
            resources.ApplyResources(this.colTaxType1, "colTaxType1");
            this.colTaxType1.FieldName = "TaxType";
            this.colTaxType1.Name = "colTaxType1";
            // 
            // colTaxAccNo1
            // 
            resources.ApplyResources(this.colTaxAccNo1, "colTaxAccNo1");
            this.colTaxAccNo1.FieldName = "TaxAccNo";
            this.colTaxAccNo1.Name = "colTaxAccNo1";
            // 
            // colTaxableAmt1
            // 
            resources.ApplyResources(this.colTaxableAmt1, "colTaxableAmt1");
            this.colTaxableAmt1.FieldName = "TaxableAmt";
            this.colTaxableAmt1.Name = "colTaxableAmt1";
            // 
            // colSeq1
            // 
            this.colSeq1.FieldName = "Seq";
            this.colSeq1.Name = "colSeq1";
            this.colSeq1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gctrDOMaster
            // 
            resources.ApplyResources(this.gctrDOMaster, "gctrDOMaster");
            this.gctrDOMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrDOMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrDOMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrDOMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrDOMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode2.LevelTemplate = this.gvDODetail;
            gridLevelNode2.RelationName = "GSTDO";
            this.gctrDOMaster.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            this.gctrDOMaster.MainView = this.gvDOMaster;
            this.gctrDOMaster.Name = "gctrDOMaster";
            this.gctrDOMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit3});
            this.gctrDOMaster.UseEmbeddedNavigator = true;
            this.gctrDOMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDOMaster,
            this.gvDODetail});
            // 
            // gvDOMaster
            // 
            this.gvDOMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelect,
            this.colDocNo1,
            this.colDocDate1,
            this.colCurrencyCode1,
            this.colCurrencyRate1,
            this.colInclusiveTax1,
            this.colCompanyName1,
            this.colRegisterNo1,
            this.colJEDocNo1,
            this.colJEDocKey1,
            this.colDocKey1});
            this.gvDOMaster.GridControl = this.gctrDOMaster;
            this.gvDOMaster.Name = "gvDOMaster";
            this.gvDOMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDOMaster.OptionsView.ShowFooter = true;
            this.gvDOMaster.DoubleClick += new System.EventHandler(this.gvDOMaster_DoubleClick);
            // 
            // colSelect
            // 
            resources.ApplyResources(this.colSelect, "colSelect");
            this.colSelect.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colSelect.FieldName = "Select";
            this.colSelect.Name = "colSelect";
            this.colSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSelect.OptionsColumn.AllowMove = false;
            this.colSelect.OptionsColumn.AllowSize = false;
            this.colSelect.OptionsColumn.FixedWidth = true;
            this.colSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.colSelect.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit3_EditValueChanged);
            // 
            // colDocNo1
            // 
            resources.ApplyResources(this.colDocNo1, "colDocNo1");
            this.colDocNo1.FieldName = "DocNo";
            this.colDocNo1.Name = "colDocNo1";
            this.colDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate1
            // 
            resources.ApplyResources(this.colDocDate1, "colDocDate1");
            this.colDocDate1.FieldName = "DocDate";
            this.colDocDate1.Name = "colDocDate1";
            this.colDocDate1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode1
            // 
            resources.ApplyResources(this.colCurrencyCode1, "colCurrencyCode1");
            this.colCurrencyCode1.FieldName = "CurrencyCode";
            this.colCurrencyCode1.Name = "colCurrencyCode1";
            this.colCurrencyCode1.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate1
            // 
            resources.ApplyResources(this.colCurrencyRate1, "colCurrencyRate1");
            this.colCurrencyRate1.FieldName = "CurrencyRate";
            this.colCurrencyRate1.Name = "colCurrencyRate1";
            this.colCurrencyRate1.OptionsColumn.AllowEdit = false;
            // 
            // colInclusiveTax1
            // 
            resources.ApplyResources(this.colInclusiveTax1, "colInclusiveTax1");
            this.colInclusiveTax1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colInclusiveTax1.FieldName = "InclusiveTax";
            this.colInclusiveTax1.Name = "colInclusiveTax1";
            this.colInclusiveTax1.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colCompanyName1
            // 
            resources.ApplyResources(this.colCompanyName1, "colCompanyName1");
            this.colCompanyName1.FieldName = "CompanyName";
            this.colCompanyName1.Name = "colCompanyName1";
            this.colCompanyName1.OptionsColumn.AllowEdit = false;
            // 
            // colRegisterNo1
            // 
            resources.ApplyResources(this.colRegisterNo1, "colRegisterNo1");
            this.colRegisterNo1.FieldName = "RegisterNo";
            this.colRegisterNo1.Name = "colRegisterNo1";
            this.colRegisterNo1.OptionsColumn.AllowEdit = false;
            // 
            // colJEDocNo1
            // 
            resources.ApplyResources(this.colJEDocNo1, "colJEDocNo1");
            this.colJEDocNo1.FieldName = "JEDocNo";
            this.colJEDocNo1.Name = "colJEDocNo1";
            this.colJEDocNo1.OptionsColumn.AllowEdit = false;
            // 
            // colJEDocKey1
            // 
            this.colJEDocKey1.FieldName = "GSTJEDocKey";
            this.colJEDocKey1.Name = "colJEDocKey1";
            this.colJEDocKey1.OptionsColumn.AllowEdit = false;
            this.colJEDocKey1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocKey1
            // 
            this.colDocKey1.FieldName = "DocKey";
            this.colDocKey1.Name = "colDocKey1";
            this.colDocKey1.OptionsColumn.AllowEdit = false;
            this.colDocKey1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrDOMaster);
            this.xtraTabPage1.Controls.Add(this.pnTop);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.sbtnUnCheckAll);
            this.pnTop.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // sbtnUnCheckAll
            // 
            resources.ApplyResources(this.sbtnUnCheckAll, "sbtnUnCheckAll");
            this.sbtnUnCheckAll.Name = "sbtnUnCheckAll";
            this.sbtnUnCheckAll.Click += new System.EventHandler(this.sbtnUnCheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gctrReverseDOMaster);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // FormGSTDO
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormGSTDO";
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseDODetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseDOMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseDOMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDODetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrDOMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDOMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
