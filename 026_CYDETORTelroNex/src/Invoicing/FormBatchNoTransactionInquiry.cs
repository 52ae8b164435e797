/*
 * Shows the documents that involve one item batch. The user picks an item code and a batch number
 * in two lookup editors, and a query fills a read-only grid with those documents. Changing the
 * item code filters the batch lookup to that item and reruns the query. Changing the batch reruns
 * the query only when both values are set. The search dialog writes its picks into the same
 * editors, which fires the same handlers. Double-clicking a grid row opens that document, and each
 * activation refreshes both lookup lists.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controls;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;

#endregion Using Directives

namespace CYDETOR.TelroNex.Invoicing
{
    [SingleInstanceThreadForm]
    public class FormBatchNoTransactionInquiry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Fields

        /// <summary>
        /// Connection settings passed in by the caller; the lookups, the query, the layout helper
        /// and activity logging all use them.
        /// </summary>
        private DBSetting myDBSetting;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BatchItemLookupEditBuilder myBatchItemLookupEditBuilder;
        private ItemBatchLookupEditBuilder myItemBatchLookupEditBuilder;
        protected UserAuthentication myUserAuthentication; 

        private System.ComponentModel.IContainer components;
        private PanelHeader panelHeader1;
        private LookUpEdit lookUpEdit_BatchNo;
        private LookUpEdit lookUpEdit_ItemCode;
        private PanelControl panelControl1;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnSearch;
        private GridColumn colAccName;
        private GridColumn colAccNo;
        private GridColumn colDocDate;
        private GridColumn colDocNo;
        private GridColumn colDocType;
        private GridControl gctrReport;
        private GridView gridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        #endregion Private Fields

        #region Constructors

        public FormBatchNoTransactionInquiry(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
                       
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);            

            // Makes the grid and its view finish initializing before the lookup builders and the
            // layout helper below work with gridView1.
            gctrReport.ForceInitialize();
          
            this.myBatchItemLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.BatchItemLookupEditBuilder.Create();
            this.myBatchItemLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_ItemCode.Properties, this.myDBSetting);

            this.myItemBatchLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemBatchLookupEditBuilder();
            // The item lookup is built before the batch lookup. The item handler checks that the
            // batch builder exists, so an item change raised during this setup skips the filter
            // step.
            this.myItemBatchLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_BatchNo.Properties, this.myDBSetting);

            InitializeFormControl();
            GridViewUtils.SetEvenOddRowAppearance(gridView1);
            new CustomizeGridLayout(myDBSetting, Name, gridView1);
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Item_Batch_No.htm");

            // Records that the window was opened, with the logged-in user's ID in the localized
            // message.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(BatchNoTransactionInquiryStringId.OpenedBatchNoTransactionInquiryWindow, myUserAuthentication.LoginUserID), "");
        }

        #endregion Constructors
     
        private void InitializeFormControl()
        {
            // Registers DocDate under the Date kind, then InitControls applies the helper's
            // settings to this form's controls.
            FormControlUtil control = new FormControlUtil(myDBSetting, false);
            control.AddField("DocDate", "Date");
            control.InitControls(this);
        }
        private void FormBatchNoTransactionInquiry_Load(object sender, EventArgs e)
        {
            
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lookUpEdit_ItemCode_EditValueChanged(object sender, EventArgs e)
        {   
            if(lookUpEdit_ItemCode.EditValue != null && this.myItemBatchLookupEditBuilder != null)
            {
                myItemBatchLookupEditBuilder.FilterItemCode(lookUpEdit_ItemCode.EditValue.ToString());
                // Reuses the batch handler so the grid reloads for the new item. If the batch
                // editor still holds a batch from the previous item, that pair is queried as it
                // stands.
                lookUpEdit_BatchNo_EditValueChanged(sender, e);
            }

        }

        private void lookUpEdit_BatchNo_EditValueChanged(object sender, EventArgs e)
        {   
            // If either editor is null, nothing runs and the grid keeps its previous results.
            if (lookUpEdit_BatchNo.EditValue != null && lookUpEdit_ItemCode.EditValue != null)
            {
                BatchNoTransactionInquiry obj = new BatchNoTransactionInquiry(myDBSetting);
                DataTable dt = obj.GetBatchNoTransactionInquiryList(lookUpEdit_ItemCode.EditValue.ToString(),lookUpEdit_BatchNo.EditValue.ToString());           
              
                // The returned table replaces the grid's whole data source.
                gctrReport.DataSource = dt;
            }        
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // Negative handles are not data rows, so there is no document to open.
            if (gridView1.FocusedRowHandle < 0)
			{
				return;
			}
			DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);


            if (focusedRow != null)
            {
                // The query's table must contain DocType and DocKey columns; the grid does not
                // show DocKey, but the DataRow indexer throws if either column is missing.
                string docType = focusedRow["DocType"].ToString(); ;
                long docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);

                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
           
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            using (FormBatchNoSearch frm = new FormBatchNoSearch(this.myDBSetting))
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The item code is set first. Its change handler filters the batch lookup to
                    // that item before the batch value is assigned, and assigning the batch then
                    // triggers the query.
                    lookUpEdit_ItemCode.EditValue = frm.ItemCode;
                    lookUpEdit_BatchNo.EditValue = frm.BatchNo;
                }
            }
        }

        private void FormBatchNoTransactionInquiry_Activated(object sender, EventArgs e)
        {
            // Runs each time the window is activated, so both lookup lists are refreshed whenever
            // the user returns to the form.
            this.myBatchItemLookupEditBuilder.Refresh(this.lookUpEdit_ItemCode.Properties);
            this.myItemBatchLookupEditBuilder.Refresh(this.lookUpEdit_BatchNo.Properties);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The grid view is not editable and its edit navigator buttons are
        /// hidden, and sbtnClose is the form's CancelButton, so Esc closes the window through the
        /// same handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBatchNoTransactionInquiry));
            this.panelControl1 = new PanelControl();
            this.sbtnSearch = new SimpleButton();
            this.sbtnClose = new SimpleButton();
            this.gctrReport = new GridControl();
            this.gridView1 = new GridView();
            this.colDocType = new GridColumn();
            this.colDocNo = new GridColumn();
            this.colDocDate = new GridColumn();
            this.colAccNo = new GridColumn();
            this.colAccName = new GridColumn();
            this.lookUpEdit_BatchNo = new LookUpEdit();
            this.lookUpEdit_ItemCode = new LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelHeader1 = new PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_BatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnSearch);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.gctrReport);
            this.panelControl1.Controls.Add(this.lookUpEdit_BatchNo);
            this.panelControl1.Controls.Add(this.lookUpEdit_ItemCode);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gridView1;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDocDate,
            this.colAccNo,
            this.colAccName});
            this.gridView1.GridControl = this.gctrReport;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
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
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colAccName
            // 
            resources.ApplyResources(this.colAccName, "colAccName");
            this.colAccName.FieldName = "AccName";
            this.colAccName.Name = "colAccName";
            // 
            // lookUpEdit_BatchNo
            // 
            resources.ApplyResources(this.lookUpEdit_BatchNo, "lookUpEdit_BatchNo");
            this.lookUpEdit_BatchNo.Name = "lookUpEdit_BatchNo";
            this.lookUpEdit_BatchNo.Properties.AccessibleDescription = resources.GetString("lookUpEdit_BatchNo.Properties.AccessibleDescription");
            this.lookUpEdit_BatchNo.Properties.AccessibleName = resources.GetString("lookUpEdit_BatchNo.Properties.AccessibleName");
            this.lookUpEdit_BatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_BatchNo.Properties.AutoHeight")));
            this.lookUpEdit_BatchNo.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEdit_BatchNo.Properties.Buttons"))))});
            this.lookUpEdit_BatchNo.Properties.NullText = resources.GetString("lookUpEdit_BatchNo.Properties.NullText");
            this.lookUpEdit_BatchNo.Properties.NullValuePrompt = resources.GetString("lookUpEdit_BatchNo.Properties.NullValuePrompt");
            this.lookUpEdit_BatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_BatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEdit_BatchNo.Properties.ValueMember = "(None)";
            this.lookUpEdit_BatchNo.EditValueChanged += new System.EventHandler(this.lookUpEdit_BatchNo_EditValueChanged);
            // 
            // lookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.lookUpEdit_ItemCode, "lookUpEdit_ItemCode");
            this.lookUpEdit_ItemCode.Name = "lookUpEdit_ItemCode";
            this.lookUpEdit_ItemCode.Properties.AccessibleDescription = resources.GetString("lookUpEdit_ItemCode.Properties.AccessibleDescription");
            this.lookUpEdit_ItemCode.Properties.AccessibleName = resources.GetString("lookUpEdit_ItemCode.Properties.AccessibleName");
            this.lookUpEdit_ItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_ItemCode.Properties.AutoHeight")));
            this.lookUpEdit_ItemCode.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("lookUpEdit_ItemCode.Properties.Buttons"))))});
            this.lookUpEdit_ItemCode.Properties.NullText = resources.GetString("lookUpEdit_ItemCode.Properties.NullText");
            this.lookUpEdit_ItemCode.Properties.NullValuePrompt = resources.GetString("lookUpEdit_ItemCode.Properties.NullValuePrompt");
            this.lookUpEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEdit_ItemCode.EditValueChanged += new System.EventHandler(this.lookUpEdit_ItemCode_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Item_Batch_No.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBatchNoTransactionInquiry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormBatchNoTransactionInquiry";
            this.Activated += new System.EventHandler(this.FormBatchNoTransactionInquiry_Activated);
            this.Load += new System.EventHandler(this.FormBatchNoTransactionInquiry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_BatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
