/*
 * Loads the outstanding AR bad-debt recovery documents for a GST processing period into a
 * master/detail DataSet and shows them in a two-level grid. The constructor builds an
 * ARBadDebtCommand whose criteria use the period end date, then loads and binds the data.
 * GenerateBadDebtRecovery posts one recovery per detail row. GetDataTableResult copies the same
 * rows into a caller's DataSet, adding the journal entry number and the action each row would
 * take. Each of these methods builds its own command with the same criteria, and double-clicking a
 * row opens its source document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    public class FormManageARBadDebtRecoveryWizard : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        ARBadDebtCommand myCommand;
        /// <summary>
        /// Overwritten for each detail row in both GenerateBadDebtRecovery and GetDataTableResult,
        /// so after either call it holds only the last row's entity.
        /// </summary>
        ARBadDebtRecoveryEntity myEntity;
        DateTime myGSTProcessorStartDate;
        DateTime myGSTProcessorEndDate;
        DataSet myDataSet;
        /// <summary>
        /// Read again from the command at the start of each batch method, so each run uses the
        /// setting current at that moment.
        /// </summary>
        bool myUseCancelDoc;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private System.ComponentModel.IContainer components = null;
        private string myBadDebtRecoveryDocNoFormat = string.Empty;

        /// <summary>
        /// The detail table of this DataSet drives both GenerateBadDebtRecovery and
        /// GetDataTableResult, so changes made through the grids reach them.
        /// </summary>
        public DataSet DataSet
        {
            get { return myDataSet; }
        }
        
        /// <summary>
        /// The start and end dates bound the load. The end date alone becomes the search and
        /// bad-debt date used in every command criteria.
        /// </summary>
        public FormManageARBadDebtRecoveryWizard(DBSetting dbSetting, DateTime GSTProcessorStartDate, DateTime GSTProcessorEndDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myGSTProcessorStartDate = GSTProcessorStartDate;
            myGSTProcessorEndDate = GSTProcessorEndDate;

            myCommand = ARBadDebtCommand.Create(myDBSetting);
            myCommand.Criteria.SearchARDocDate = myGSTProcessorEndDate;
            myCommand.Criteria.BadDebtDate = myGSTProcessorEndDate;
            myCommand.Criteria.DebtorFilter.Type = FilterType.All;
            myDataSet = myCommand.LoadOutstandingARBadDebtRecovery(myGSTProcessorStartDate, myGSTProcessorEndDate);

            // Only the master table is bound. Detail rows appear through the grid level named
            // "ARBadDebtRecovery", so the loaded DataSet needs a relation with that name.
            gctrRecovery.DataSource = myDataSet.Tables["ARBadDebtRecoveryMaster"];
            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            InitializeFormControl();
            // Records which mouse button went down, so the double-click handlers can ignore
            // anything but a left click.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvMaster);
            myMouseDownHelper.Init(gvDetail);
        }

        /// <summary>
        /// Registers display formats by column field name, then applies them to the matching
        /// controls on this form.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

            util.AddField("DocDate", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("GainLossDate", "Date");
            util.AddField("Amount", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");

            util.InitControls(this);
        }

        /// <summary>
        /// dbSetting is used only for this command. The grid lookups in the constructor used
        /// myDBSetting.
        /// </summary>
        public void GenerateBadDebtRecovery(DBSetting dbSetting)
        {
            // Pushes any pending grid edits into the tables before they are read.
            GridViewUtils.UpdateData(gvMaster);
            GridViewUtils.UpdateData(gvDetail);
            // Declared outside the try so the catch can name the row that failed. docKey holds the
            // knock-off document type string.
            string docNo = string.Empty;
            string badDebtRecoveryDocNo = string.Empty;
            string docType = string.Empty;
            string docKey = string.Empty;
            
            try
            {
                DataTable tblMaster = myDataSet.Tables["ARBadDebtRecoveryMaster"];
                DataTable tblDetail = myDataSet.Tables["ARBadDebtRecoveryDetail"];
                ARBadDebtCommand cmd = ARBadDebtCommand.Create(dbSetting);
                cmd.Criteria.SearchARDocDate = myGSTProcessorEndDate;
                cmd.Criteria.BadDebtDate = myGSTProcessorEndDate;
                cmd.Criteria.DebtorFilter.Type = FilterType.All;
                myBadDebtRecoveryDocNoFormat = cmd.BadDebtRecoveryDocNoFormat;
                myUseCancelDoc = cmd.UseCancelledDocForBadDebt;

                foreach (DataRow rowDetail in tblDetail.Rows)
                {
                    // Find needs a primary key on the master table of (DocType, DocKey) in that
                    // order. For example, a detail row ("IV", 15) matches the master row keyed
                    // ("IV", 15).
                    DataRow rowMaster = tblMaster.Rows.Find(new object[] { rowDetail["DocType"].ToString(), Convert.ToInt64(rowDetail["DocKey"]) });
                    if (rowMaster != null)
                    {
                        badDebtRecoveryDocNo = rowMaster["DocNo"].ToString();
                        docType = rowDetail["DocType"].ToString();
                    }
                    else
                    {
                        // Cleared so a row without a master does not inherit the previous row's
                        // document number.
                        badDebtRecoveryDocNo = string.Empty;
                        docType = string.Empty;
                    }

                    docNo = rowDetail["KnockOffDocNo"].ToString();
                    docKey = rowDetail["KnockOffDocType"].ToString();

                    // When cancelled documents are not reused, the existing recovery is loaded and
                    // reset first. The entity is then reloaded below, so posting works from the
                    // state after the reset.
                    if (!myUseCancelDoc)
                    {
                        myEntity = cmd.LoadARBadDebtRecovery((Convert.ToInt64(rowDetail["KnockOffDocKey"])), rowDetail["KnockOffDocType"].ToString(),
                        Convert.ToInt64(rowDetail["DocKey"]), rowDetail["DocType"].ToString());
                        myEntity.ResetBadDebtRecovery();
                    }

                    myEntity = cmd.LoadARBadDebtRecovery((Convert.ToInt64(rowDetail["KnockOffDocKey"])), rowDetail["KnockOffDocType"].ToString(),
                        Convert.ToInt64(rowDetail["DocKey"]), rowDetail["DocType"].ToString());

                    // The placeholder "<<New>>" and the configured format are set before posting.
                    // The master DocNo, the period end date and the row Amount are passed to
                    // PostBadDebtRecovery.
                    myEntity.DocNo = "<<New>>";
                    myEntity.DocNoFormat = myBadDebtRecoveryDocNoFormat;
                    myEntity.PostBadDebtRecovery(badDebtRecoveryDocNo, myGSTProcessorEndDate, Convert.ToDecimal(rowDetail["Amount"]));
                }
            }
            catch (Exception ex)
            {
                // docNo is filled only once a row reaches the knock-off lookup. Earlier failures
                // keep only the original message.
                if (docNo.Length > 0)
                {
                    throw new Exception(Localizer.GetString(ManageARBadDebtRecoveryStringId.ErrorOnARBadDebtRecovery, docType, badDebtRecoveryDocNo,
                        docKey, docNo, ex.Message));
                }
                else
                {
                    throw new Exception(ex.Message);
                }

            }
        }

        /// <summary>
        /// The copied table keeps the name "ARBadDebtRecoveryDetail", which the relation below
        /// looks up by name. ds must not already hold tables with either name, or
        /// DataTableCollection.Add throws.
        /// </summary>
        public void GetDataTableResult(DataSet ds)
        {
            DataTable tblResult = myDataSet.Tables["ARBadDebtRecoveryDetail"].Copy();
            if (!tblResult.Columns.Contains("JEDocNo"))
            {
                tblResult.Columns.Add("JEDocNo", typeof(string));
            }
            if (!tblResult.Columns.Contains("JEDocDate"))
            {
                tblResult.Columns.Add("JEDocDate", typeof(System.DateTime));
            }
            if (!tblResult.Columns.Contains("Action"))
            {
                tblResult.Columns.Add("Action", typeof(string));
            }

            ARBadDebtCommand cmd = ARBadDebtCommand.Create(myDBSetting);
            cmd.Criteria.SearchARDocDate = myGSTProcessorEndDate;
            cmd.Criteria.BadDebtDate = myGSTProcessorEndDate;
            cmd.Criteria.DebtorFilter.Type = FilterType.All;
            myUseCancelDoc = cmd.UseCancelledDocForBadDebt;

            foreach (DataRow rowDetail in tblResult.Rows)
            {
                myEntity = cmd.LoadARBadDebtRecovery((Convert.ToInt64(rowDetail["KnockOffDocKey"])), rowDetail["KnockOffDocType"].ToString(),
                        Convert.ToInt64(rowDetail["DocKey"]), rowDetail["DocType"].ToString());

                string docNo = "<<New>>";
                // With cancelled documents reused, the existing journal entry number is looked up
                // by the entity's JEDocKey. If a row is found, docNo becomes that value and Action
                // is "Update". If none is found, ExecuteScalar returns null, docNo stays "<<New>>"
                // and Action is "New".
                if (myUseCancelDoc)
                {
                    object ret = myDBSetting.ExecuteScalar("Select DocNo From JE Where DocKey = ?", myEntity.JEDocKey);
                    if (ret != null)
                    {
                        docNo = ret.ToString();
                    }
                }
                rowDetail["JEDocNo"] = docNo;
                rowDetail["JEDocDate"] = myGSTProcessorEndDate;
                rowDetail["Action"] = docNo == "<<New>>" ? "New" : "Update";
            }

            // Marks every filled row as Unchanged, so the result carries no pending edits.
            tblResult.AcceptChanges();

            ds.Tables.Add(myDataSet.Tables["ARBadDebtRecoveryMaster"].Copy());
            ds.Tables.Add(tblResult);
            // Links master and detail by DocType plus DocKey. The last argument false creates no
            // unique or foreign-key constraints, so detail rows without a master are accepted.
            DataRelation relation = new DataRelation("ARBadDebtRecovery",
                new DataColumn[] {ds.Tables["ARBadDebtRecoveryMaster"].Columns["DocType"], ds.Tables["ARBadDebtRecoveryMaster"].Columns["DocKey"]},
                new DataColumn[] {ds.Tables["ARBadDebtRecoveryDetail"].Columns["DocType"], ds.Tables["ARBadDebtRecoveryDetail"].Columns["DocKey"]}, false);
            ds.Relations.Add(relation);
        }

        /// <summary>
        /// Opens the master's own document on a left double-click inside a row, but only for users
        /// with the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridView view = (GridView)sender;

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(view);
            if (hitInfo.InRow && myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                // Reads the focused row rather than the hit row, relying on the click having
                // already focused it.
                DataRow rowMatch = view.GetDataRow(view.FocusedRowHandle);
                if (rowMatch != null)
                {
                    GoToDocument(rowMatch["DocType"].ToString(), Convert.ToInt64(rowMatch["DocKey"]));
                }
            }
        }

        /// <summary>
        /// Same checks as the master handler, but opens the knock-off document that the detail row
        /// points to.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridView view = (GridView)sender;

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(view);
            if (hitInfo.InRow && myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                DataRow rowMatch = view.GetDataRow(view.FocusedRowHandle);
                if (rowMatch != null)
                {
                    GoToDocument(rowMatch["KnockOffDocType"].ToString(), Convert.ToInt64(rowMatch["KnockOffDocKey"]));
                }
            }
        }

        private void GoToDocument(string sourceType, long sourceKey)
        {
            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// gvDetail is the level template for relation "ARBadDebtRecovery" beneath gvMaster, and
        /// both views are read-only. In the detail view, the document type and number columns show
        /// the KnockOff fields.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageARBadDebtRecoveryWizard));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrRecovery = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrRecovery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType2,
            this.colDocNo2,
            this.colDocDate2,
            this.colDueDate,
            this.colDescription2,
            this.colKnockOffDocDate,
            this.colAmount,
            this.colNetTotal,
            this.colCurrencyCode,
            this.colToTaxCurrencyRate});
            this.gvDetail.GridControl = this.gctrRecovery;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "KnockOffDocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "KnockOffDocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colKnockOffDocDate
            // 
            resources.ApplyResources(this.colKnockOffDocDate, "colKnockOffDocDate");
            this.colKnockOffDocDate.FieldName = "GainLossDate";
            this.colKnockOffDocDate.Name = "colKnockOffDocDate";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colToTaxCurrencyRate
            // 
            resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
            this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
            // 
            // gctrRecovery
            // 
            resources.ApplyResources(this.gctrRecovery, "gctrRecovery");
            this.gctrRecovery.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrRecovery.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrRecovery.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrRecovery.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrRecovery.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "ARBadDebtRecovery";
            this.gctrRecovery.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrRecovery.MainView = this.gvMaster;
            this.gctrRecovery.Name = "gctrRecovery";
            this.gctrRecovery.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemCheckEdit2});
            this.gctrRecovery.UseEmbeddedNavigator = true;
            this.gctrRecovery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDocDate,
            this.colDescription,
            this.colRegisterNo});
            this.gvMaster.GridControl = this.gctrRecovery;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormManageARBadDebtRecoveryWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrRecovery);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormManageARBadDebtRecoveryWizard";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrRecovery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls. FieldName values in InitializeComponent bind these columns to
        /// DataSet columns, so renaming a column there breaks the display.
        /// </summary>
        private GridControl gctrRecovery;
        private GridView gvDetail;
        private GridColumn colDocType2;
        private GridColumn colDocNo2;
        private GridColumn colDocDate2;
        private GridColumn colDueDate;
        private GridColumn colDescription2;
        private GridColumn colKnockOffDocDate;
        private GridColumn colAmount;
        private GridColumn colNetTotal;
        private GridColumn colCurrencyCode;
        private GridColumn colToTaxCurrencyRate;
        private GridView gvMaster;
        private GridColumn colDocType;
        private GridColumn colDocNo;
        private GridColumn colDebtorCode;
        private GridColumn colCompanyName;
        private GridColumn colDocDate;
        private GridColumn colDescription;
        private GridColumn colRegisterNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    }
}
