/*
 * A window for looking up package transactions by a package code, a debtor/creditor account, or
 * both, and opening the document behind any result row. The constructor builds the two lookup
 * editors and applies field formats and grid styling. The Inquiry button turns the two lookup
 * values into strings and binds the grid to what the command's GetPackageTransaction returns.
 * Double-clicking a row hands its DocType and DocKey to DocumentDispatcher. The grid's group panel
 * is redrawn to show a localized notice whenever the user's sales or purchase agent filter is on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    [SingleInstanceThreadForm]
    public class FormItemPackageInquiry : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Supplies the table the grid shows. The first constructor creates it from the setting;
        /// the second takes it from the caller.
        /// </summary>
        ItemPackageMaintainanceCommand myItemPackageCmd;
        private DebtorAndCreditorLookupEditBuilder myDebtorAndCreditorLookupEditBuilder;
        /// <summary>
        /// Read only by the group panel painter, to check whether agent filtering is active.
        /// </summary>
        protected UserAuthentication myUserAuthentication; //user auth

        private System.ComponentModel.IContainer components = null;
        private PanelHeader panelHeader1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Package;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.GridControl gridControlItemPackage;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewItemPackage;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_AccNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnInquiry;
        private DevExpress.XtraEditors.GroupControl gbBasicInfo;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// SetupLookupEdit must run after InitializeComponent, because it fills the Properties of
        /// editors created there. FormControlUtil registers grid field names with format kinds
        /// (Date, Quantity, Currency), and InitControls then applies them to this form.
        /// </summary>
        public FormItemPackageInquiry(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.myItemPackageCmd = ItemPackageMaintainanceCommand.Create(dbSetting);
            this.SetupLookupEdit();
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            util.AddField("DocDate", "Date");
            util.AddField("Qty", "Quantity");
            util.AddField("UnitPrice", "Currency");
            util.AddField("DiscountAmt", "Currency");
            util.AddField("SubTotal", "Currency");
            util.InitControls(this);
            GridViewUtils.SetEvenOddRowAppearance(gridViewItemPackage);


            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Item_Package.htm");
            // Constructed only for its effect on gridViewItemPackage; no reference to it is kept.
            new CustomizeGridLayout(this.myDBSetting, Name, gridViewItemPackage);


        }

        /// <summary>
        /// Uses the caller's command and skips the field formatting, even/odd row styling, help
        /// topic and layout customization that the other constructor applies.
        /// </summary>
        public FormItemPackageInquiry(DBSetting dbSetting, ItemPackageMaintainanceCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.myItemPackageCmd = cmd;
            this.SetupLookupEdit();
        }

        /// <summary>
        /// The package lookup uses the shared builder from DefaultLookupEditBuilder for this
        /// setting. The account lookup gets a new DebtorAndCreditorLookupEditBuilder, which is kept
        /// in a field.
        /// </summary>
        private void SetupLookupEdit()
        {
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemPackageLookupEditBuilder).BuildLookupEdit(this.lookUpEdit_Package.Properties, this.myDBSetting);

            this.myDebtorAndCreditorLookupEditBuilder = new DebtorAndCreditorLookupEditBuilder();
            ((LookupEditBuilderEx)this.myDebtorAndCreditorLookupEditBuilder).BuildLookupEdit(this.lookUpEdit_AccNo.Properties, this.myDBSetting);
        }

        private void gridControlItemPackage_DoubleClick(object sender, EventArgs e)
        {
            // A negative handle means there is no data row under focus, such as a group row or an
            // empty grid, so nothing is opened.
            if (gridViewItemPackage.FocusedRowHandle < 0) return;

            DataRow dr = gridViewItemPackage.GetDataRow(gridViewItemPackage.FocusedRowHandle);
            if (dr == null) return;

            string docType = dr["DocType"].ToString();
            // DocKey has no grid column, but it must be present in the bound table for this lookup
            // to work.
            long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);

            CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
        }

        private void btnInquiry_Click(object sender, EventArgs e)
        {
            // Only null counts as empty here. A DBNull value passes this check and becomes an
            // empty string below.
            if (lookUpEdit_Package.EditValue == null && lookUpEdit_AccNo.EditValue == null)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPackageStringId.ErrorMessage_NoItemPackageCodeAndDebtorCreditorCode));
                return;
            }
            // An unset filter is passed as an empty string, not null, so picking only a package
            // sends that code with an empty account.
            string packageCode = "";
            string companyOrAccNo = "";

            if ((lookUpEdit_Package.EditValue != null) && (lookUpEdit_Package.EditValue != DBNull.Value))
            {
                packageCode = lookUpEdit_Package.EditValue.ToString();
            }
            if ((lookUpEdit_AccNo.EditValue != null) && (lookUpEdit_AccNo.EditValue != DBNull.Value))
            {
                companyOrAccNo = lookUpEdit_AccNo.EditValue.ToString();
            }

            // Every click replaces the data source with a fresh result, so earlier rows do not
            // remain.
            gridControlItemPackage.DataSource = myItemPackageCmd.GetPackageTransaction(packageCode, companyOrAccNo);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The notice text is chosen first; it stays empty when neither agent filter is enabled, so
        /// only the background gets drawn. The view's non-public Painter property is read by
        /// reflection to paint the standard group panel background. The text is then drawn
        /// right-aligned and vertically centred, and Handled is set so the default drawing does not
        /// paint over it.
        /// </summary>
        private void gridViewItemPackage_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            string text = "";
            if (this.myUserAuthentication.FilterAgent.EnableSalesFilter || this.myUserAuthentication.FilterAgent.EnablePurchaseFilter)
                text = Localizer.GetString(ItemPackageStringId.FilteredByAgent);
            if (sender == null) return;
            GridView gridView = sender as GridView;
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.DeclaredOnly |
                BindingFlags.Instance;
            DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter paint = gridView.GetType().
                GetProperty("Painter", flags).GetValue(gridView, null) as DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter;
            DevExpress.Utils.Drawing.StyleObjectInfoArgs groupPanelArgs = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache,
                e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);
            paint.ElementsPainter.GroupPanel.DrawObject(groupPanelArgs);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache),
                e.Bounds, format);
            format.Dispose();
            e.Handled = true;
        }

        private void lookUpEdit_Package_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit editor = sender as LookUpEdit;
            // Finds the lookup's source row for the chosen key. When the value is cleared or has
            // no matching row, data is null and txtDesc keeps its previous text.
            DataRowView data = editor.Properties.GetDataSourceRowByKeyValue(editor.EditValue) as DataRowView;
            if (data != null)
            {
                if (data["Description"] != null)
                    this.txtDesc.Text = data["Description"].ToString();
            }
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
        /// The FieldName of each column must match a column name in the table from
        /// GetPackageTransaction, or that column stays blank. sbtnClose is also the form's
        /// CancelButton, so Esc closes the window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemPackageInquiry));
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlItemPackage = new DevExpress.XtraGrid.GridControl();
            this.gridViewItemPackage = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.lookUpEdit_Package = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEdit_AccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.gbBasicInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlItemPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Package.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_AccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).BeginInit();
            this.gbBasicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // gridControlItemPackage
            // 
            resources.ApplyResources(this.gridControlItemPackage, "gridControlItemPackage");
            this.gridControlItemPackage.MainView = this.gridViewItemPackage;
            this.gridControlItemPackage.Name = "gridControlItemPackage";
            this.gridControlItemPackage.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1});
            this.gridControlItemPackage.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewItemPackage});
            this.gridControlItemPackage.DoubleClick += new System.EventHandler(this.gridControlItemPackage_DoubleClick);
            // 
            // gridViewItemPackage
            // 
            this.gridViewItemPackage.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDate,
            this.colAccNo,
            this.colCompanyName,
            this.colLocation,
            this.colQty,
            this.colUnitPrice,
            this.colDiscountAmt,
            this.colSubTotal});
            this.gridViewItemPackage.GridControl = this.gridControlItemPackage;
            this.gridViewItemPackage.Name = "gridViewItemPackage";
            this.gridViewItemPackage.OptionsBehavior.Editable = false;
            this.gridViewItemPackage.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewItemPackage_CustomDrawGroupPanel);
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
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            this.colDate.FieldName = "DocDate";
            this.colDate.Name = "colDate";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscountAmt
            // 
            resources.ApplyResources(this.colDiscountAmt, "colDiscountAmt");
            this.colDiscountAmt.FieldName = "DiscountAmt";
            this.colDiscountAmt.Name = "colDiscountAmt";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            // 
            // repositoryItemDateEdit1
            // 
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // lookUpEdit_Package
            // 
            resources.ApplyResources(this.lookUpEdit_Package, "lookUpEdit_Package");
            this.lookUpEdit_Package.Name = "lookUpEdit_Package";
            this.lookUpEdit_Package.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Package.Properties.Buttons"))))});
            this.lookUpEdit_Package.EditValueChanged += new System.EventHandler(this.lookUpEdit_Package_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.gbBasicInfo);
            this.panelControl1.Controls.Add(this.btnInquiry);
            this.panelControl1.Controls.Add(this.lookUpEdit_AccNo);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.lookUpEdit_Package);
            this.panelControl1.Controls.Add(this.gridControlItemPackage);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // btnInquiry
            // 
            resources.ApplyResources(this.btnInquiry, "btnInquiry");
            this.btnInquiry.Name = "btnInquiry";
            this.btnInquiry.Click += new System.EventHandler(this.btnInquiry_Click);
            // 
            // lookUpEdit_AccNo
            // 
            resources.ApplyResources(this.lookUpEdit_AccNo, "lookUpEdit_AccNo");
            this.lookUpEdit_AccNo.Name = "lookUpEdit_AccNo";
            this.lookUpEdit_AccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_AccNo.Properties.Buttons"))))});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Item_Package.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // gbBasicInfo
            // 
            resources.ApplyResources(this.gbBasicInfo, "gbBasicInfo");
            this.gbBasicInfo.Controls.Add(this.txtDesc);
            this.gbBasicInfo.Controls.Add(this.label5);
            this.gbBasicInfo.Name = "gbBasicInfo";
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.BackColor")));
            this.txtDesc.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtDesc.Properties.Appearance.ForeColor")));
            this.txtDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtDesc.Properties.Appearance.Options.UseForeColor = true;
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // FormItemPackageInquiry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Name = "FormItemPackageInquiry";
            ((System.ComponentModel.ISupportInitialize)(this.gridControlItemPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItemPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Package.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_AccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).EndInit();
            this.gbBasicInfo.ResumeLayout(false);
            this.gbBasicInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
