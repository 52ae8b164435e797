/*
 * Windows form that finds serial numbers by item code and/or serial text and shows the chosen
 * serial number's transaction history in a read-only grid. The Inquiry button builds a quoted list
 * of item codes from the serial-number item lookup and asks SerialNumberHelper for matches. If
 * both inputs are blank, it first counts the serial numbers and asks the user to confirm when
 * there are very many. A single match loads at once; several matches open a picker dialog, and
 * only its OK result loads history. Double-clicking a history row opens the source document, but
 * only for users with the drill-down right.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.SerialNumber2 {
    [CYDETOR.Application.SingleInstanceThreadForm()]
    public class FormSerialNumberTransaction : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Database setting passed to the constructor; every query, lookup build, license check and
        /// activity log call in this form uses it.
        /// </summary>
        private DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ItemCode;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sBtnClearSN;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.TextEdit textEditSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsOutQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.GridControl gridControlSerialNumber;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSerialNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemarks;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;

        #region Constructor
        /// <summary>
        /// myDBSetting is assigned before the lookup builder and SetModuleFeature run, because both
        /// read it.
        /// </summary>
        public FormSerialNumberTransaction(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.gridControlSerialNumber.ForceInitialize();
               myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            // init control
            SerialNumberItemLookupEditBuilder.Create().BuildLookupEdit(this.lookUpEdit_ItemCode.Properties, myDBSetting);
            SetModuleFeature();

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.InitControls(this);

            // setup serial number transaction
            GridViewUtils.SetEvenOddRowAppearance(this.gridViewSerialNumber);
            // The instance is not kept; only the constructor call is made.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewSerialNumber);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Serial_No.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(SerialNumber2StringId.OpenedSerialNoTransactionInquiryWindow, myUserAuthentication.LoginUserID));
        }
        #endregion

        /// <summary>
        /// Hides the Location column when the multi-location stock module is off.
        /// ShowInCustomizationForm false also keeps users from adding the column back through the
        /// column chooser.
        /// </summary>
        private void SetModuleFeature() {

            LicenseControl.ModuleControl moduleCtrl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            if (!moduleCtrl.ModuleController.MultiLocationStock.Enable) {
                colLocation.VisibleIndex = -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Replaces the grid's data source with the detail transactions for one item code and
        /// serial number pair.
        /// </summary>
        private void LoadSerialNoTransaction(string itemCode, string serialNo) {
            DataTable dtSerialNoTransactions = SerialNumberTransaction.Create(myDBSetting).GetDetailTransactionList(itemCode, serialNo, false);
            gridControlSerialNumber.DataSource = dtSerialNoTransactions;
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Drill-down needs the SYS_BHV_DRILLDOWN access right. A negative focused handle means no
        /// data row is focused, for example a group row, so nothing opens.
        /// </summary>
        private void gridViewSerialNumber_DoubleClick(object sender, EventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {

                if (gridViewSerialNumber.FocusedRowHandle < 0) return;

                DataRow dr = gridViewSerialNumber.GetDataRow(gridViewSerialNumber.FocusedRowHandle);
                if (dr == null) return;

                string docType = dr["DocType"].ToString();
                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

                DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// The grid is cleared first, so old history does not stay visible when nothing matches or
        /// the picker is cancelled.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {

            gridControlSerialNumber.DataSource = null;
            DataTable dt = new DataTable();

            // A null editor value becomes "", so a blank field means no filter on that value.
            string itemCode = this.lookUpEdit_ItemCode.EditValue == null ? "" : this.lookUpEdit_ItemCode.EditValue.ToString();
            string serialNo = this.textEditSerialNo.EditValue == null ? "" : this.textEditSerialNo.EditValue.ToString();

            SerialNumberHelper serialNumberHelper = new SerialNumberHelper(myDBSetting, "");

            DataTable dtItem = SerialNumberItemLookupEditBuilder.Create().BuildDataTable(myDBSetting);
            StringBuilder sb = new StringBuilder();
            // Builds a comma-separated list of quoted item codes. For example, items A1 and B2
            // give 'A1','B2', after the trailing comma is removed below.
            foreach (DataRow dr in dtItem.Rows) {
                sb.Append("'");
                sb.Append(StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString()));
                sb.Append("',");
            }
            // If the lookup has no items, sb is empty and itemList stays "".
            if (sb.Length > 0 && sb[sb.Length - 1] == ',')
                sb.Remove(sb.Length - 1, 1);
            string itemList = sb.ToString();

            if (itemCode == "" && serialNo == "") {
                
                // With an empty itemList, the count covers all of ItemSerialNo, which avoids
                // building an empty IN () clause.
                object total = itemList.Length == 0 ? 
                    myDBSetting.ExecuteScalar("SELECT COUNT (*) FROM ItemSerialNo", false) : 
                    myDBSetting.ExecuteScalar(string.Format("SELECT COUNT (*) FROM ItemSerialNo WHERE ItemCode IN ({0})", itemList), false);
                // Above 100000 rows the user must confirm. Declining returns before the search and
                // before the activity log.
                if (CYDETOR.Data.Convert.ToInt32(total) > 100000)
                    if (!AppMessage.ShowConfirmMessage(Localizer.GetString(SerialNumber2StringId.OverSerialNumberRecords))) return;

                // Runs the same call as the else branch; the only difference in this branch is the
                // count check above.
                dt = serialNumberHelper.GetSNList(itemCode, serialNo, itemList);
                
            } else
                dt = serialNumberHelper.GetSNList(itemCode, serialNo, itemList);

            // Zero rows shows the not-exist error and loads no history.
            if (dt.Rows.Count > 0) {

                // With exactly one match, both input fields are filled from that row, so the form
                // shows which serial number was loaded.
                if (dt.Rows.Count == 1) {
                    this.lookUpEdit_ItemCode.EditValue = dt.Rows[0]["ItemCode"];
                    this.textEditSerialNo.EditValue = dt.Rows[0]["SerialNumber"];
                    LoadSerialNoTransaction(this.lookUpEdit_ItemCode.EditValue.ToString(), this.textEditSerialNo.EditValue.ToString());

                } else {

                    // With several matches, history loads only when the picker returns OK; the
                    // using block disposes the picker either way.
                    using (FormSerialNumber form = new FormSerialNumber(myDBSetting, dt)) {
                        if (form.ShowDialog() == DialogResult.OK) {
                            this.lookUpEdit_ItemCode.EditValue = form.ItemCode;
                            this.textEditSerialNo.EditValue = form.SerialNumber;
                            LoadSerialNoTransaction(this.lookUpEdit_ItemCode.EditValue.ToString(), form.SerialNumber);
                        }
                    }
                }

            } else
                AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist));

            // Logged on every path that does not return early, including no match and a cancelled
            // picker.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(SerialNumber2StringId.InquiredSerialNoTransaction, myUserAuthentication.LoginUserID));
        }

        /// <summary>
        /// Clears both inputs but leaves the grid's current history in place.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e) {
            this.lookUpEdit_ItemCode.EditValue = "";
            this.textEditSerialNo.EditValue = "";
            this.lookUpEdit_ItemCode.Focus();
        }

        /// <summary>
        /// F9 runs the inquiry only while the button is enabled. The designer sets KeyPreview, so
        /// the form sees the key before the focused control does.
        /// </summary>
        private void FormSerialNumberTransaction_KeyDown(object sender, KeyEventArgs e) {

            if (e.KeyCode == Keys.F9 && this.sbtnInquiry.Enabled == true)
                this.sbtnInquiry.PerformClick();
        }

        /// <summary>
        /// Each time the form is activated, focus goes back to the item code lookup.
        /// </summary>
        private void FormSerialNumberTransaction_Activated(object sender, EventArgs e) {
            this.lookUpEdit_ItemCode.Focus();
        }
        /// <summary>
        /// Clears only the serial number and keeps the selected item code.
        /// </summary>
        private void sBtnClearSN_Click(object sender, EventArgs e) {
            this.textEditSerialNo.EditValue = "";
            this.textEditSerialNo.Focus();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Besides layout, the designer code makes the grid view non-editable. The isOutQty check
        /// box maps "T"/"F" to checked and unchecked. sbtnClose is the CancelButton, so Escape
        /// closes the form. The Activated and KeyDown handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialNumberTransaction));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnClearSN = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.textEditSerialNo = new DevExpress.XtraEditors.TextEdit();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlSerialNumber = new DevExpress.XtraGrid.GridControl();
            this.gridViewSerialNumber = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsOutQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRemarks = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.lookUpEdit_ItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.sBtnClearSN);
            this.panelControl1.Controls.Add(this.sbtnClear);
            this.panelControl1.Controls.Add(this.textEditSerialNo);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.gridControlSerialNumber);
            this.panelControl1.Controls.Add(this.lookUpEdit_ItemCode);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
            this.panelControl1.Name = "panelControl1";
            // 
            // sBtnClearSN
            // 
            resources.ApplyResources(this.sBtnClearSN, "sBtnClearSN");
            this.sBtnClearSN.Name = "sBtnClearSN";
            this.sBtnClearSN.Click += new System.EventHandler(this.sBtnClearSN_Click);
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // textEditSerialNo
            // 
            resources.ApplyResources(this.textEditSerialNo, "textEditSerialNo");
            this.textEditSerialNo.Name = "textEditSerialNo";
            this.textEditSerialNo.Properties.AccessibleDescription = resources.GetString("textEditSerialNo.Properties.AccessibleDescription");
            this.textEditSerialNo.Properties.AccessibleName = resources.GetString("textEditSerialNo.Properties.AccessibleName");
            this.textEditSerialNo.Properties.AutoHeight = ((bool)(resources.GetObject("textEditSerialNo.Properties.AutoHeight")));
            this.textEditSerialNo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditSerialNo.Properties.Mask.AutoComplete")));
            this.textEditSerialNo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditSerialNo.Properties.Mask.BeepOnError")));
            this.textEditSerialNo.Properties.Mask.EditMask = resources.GetString("textEditSerialNo.Properties.Mask.EditMask");
            this.textEditSerialNo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditSerialNo.Properties.Mask.IgnoreMaskBlank")));
            this.textEditSerialNo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditSerialNo.Properties.Mask.MaskType")));
            this.textEditSerialNo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditSerialNo.Properties.Mask.PlaceHolder")));
            this.textEditSerialNo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditSerialNo.Properties.Mask.SaveLiteral")));
            this.textEditSerialNo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditSerialNo.Properties.Mask.ShowPlaceHolders")));
            this.textEditSerialNo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditSerialNo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditSerialNo.Properties.NullValuePrompt = resources.GetString("textEditSerialNo.Properties.NullValuePrompt");
            this.textEditSerialNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditSerialNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // gridControlSerialNumber
            // 
            resources.ApplyResources(this.gridControlSerialNumber, "gridControlSerialNumber");
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleDescription");
            this.gridControlSerialNumber.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.AccessibleName");
            this.gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlSerialNumber.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.Anchor")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImage")));
            this.gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControlSerialNumber.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlSerialNumber.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ImeMode")));
            this.gridControlSerialNumber.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.MaximumSize")));
            this.gridControlSerialNumber.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.TextLocation")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTip = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTip");
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlSerialNumber.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlSerialNumber.EmbeddedNavigator.ToolTipTitle");
            this.gridControlSerialNumber.MainView = this.gridViewSerialNumber;
            this.gridControlSerialNumber.Name = "gridControlSerialNumber";
            this.gridControlSerialNumber.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControlSerialNumber.TabStop = false;
            this.gridControlSerialNumber.UseEmbeddedNavigator = true;
            this.gridControlSerialNumber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSerialNumber});
            // 
            // gridViewSerialNumber
            // 
            resources.ApplyResources(this.gridViewSerialNumber, "gridViewSerialNumber");
            this.gridViewSerialNumber.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDate,
            this.colLocation,
            this.colAccNo,
            this.colAccDescription,
            this.colIsOutQty,
            this.colRemarks,
            this.colExpiryDate});
            this.gridViewSerialNumber.GridControl = this.gridControlSerialNumber;
            this.gridViewSerialNumber.Name = "gridViewSerialNumber";
            this.gridViewSerialNumber.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewSerialNumber.OptionsBehavior.Editable = false;
            this.gridViewSerialNumber.DoubleClick += new System.EventHandler(this.gridViewSerialNumber_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            this.colDate.FieldName = "DocDate";
            this.colDate.Name = "colDate";
            this.colDate.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colAccDescription
            // 
            resources.ApplyResources(this.colAccDescription, "colAccDescription");
            this.colAccDescription.FieldName = "AccDescription";
            this.colAccDescription.Name = "colAccDescription";
            this.colAccDescription.OptionsColumn.AllowEdit = false;
            // 
            // colIsOutQty
            // 
            resources.ApplyResources(this.colIsOutQty, "colIsOutQty");
            this.colIsOutQty.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsOutQty.FieldName = "isOutQty";
            this.colIsOutQty.Name = "colIsOutQty";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colRemarks
            // 
            resources.ApplyResources(this.colRemarks, "colRemarks");
            this.colRemarks.FieldName = "Remarks";
            this.colRemarks.Name = "colRemarks";
            this.colRemarks.OptionsColumn.AllowEdit = false;
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            this.colExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleDescription");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.AccessibleName");
            this.repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.Mask.EditMask");
            this.repositoryItemDateEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // lookUpEdit_ItemCode
            // 
            resources.ApplyResources(this.lookUpEdit_ItemCode, "lookUpEdit_ItemCode");
            this.lookUpEdit_ItemCode.Name = "lookUpEdit_ItemCode";
            this.lookUpEdit_ItemCode.Properties.AccessibleDescription = resources.GetString("lookUpEdit_ItemCode.Properties.AccessibleDescription");
            this.lookUpEdit_ItemCode.Properties.AccessibleName = resources.GetString("lookUpEdit_ItemCode.Properties.AccessibleName");
            this.lookUpEdit_ItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_ItemCode.Properties.AutoHeight")));
            this.lookUpEdit_ItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_ItemCode.Properties.Buttons"))))});
            this.lookUpEdit_ItemCode.Properties.NullValuePrompt = resources.GetString("lookUpEdit_ItemCode.Properties.NullValuePrompt");
            this.lookUpEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_ItemCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Serial_No.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormSerialNumberTransaction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormSerialNumberTransaction";
            this.Activated += new System.EventHandler(this.FormSerialNumberTransaction_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSerialNumberTransaction_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ItemCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
