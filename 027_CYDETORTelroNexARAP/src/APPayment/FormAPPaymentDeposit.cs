/*
 * A dialog for choosing one AP deposit document and handing its DocKey back to the caller. On load
 * it fills two read-only grids. The first lists deposits for the given creditor, currency and
 * payment method, and the second lists unassigned deposits for that currency and method. If a key
 * was passed in, it then focuses the matching row, searching the first grid before the second. OK
 * reads the focused row of the grid on the visible tab into DepositDocKey. If no row is focused,
 * OK keeps the dialog open. A load failure closes it with Abort.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class FormAPPaymentDeposit : XtraForm
    {
        private IContainer components;
        private string myCreditorCode;
        private string myCurrencyCode;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// DBNull.Value means no deposit is preselected. The constructor overwrites this with the
        /// caller's key, and OK replaces it with the chosen row's DocKey.
        /// </summary>
        private object myDepositDocKey = DBNull.Value;
        private string myPaymentMethod;
        private PanelControl panelControl1;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumnDate;
        private GridColumn gridColumnDepositNo;
        private GridColumn gridColumnDescription;
        private GridColumn gridColumnOutstanding;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPage1;
        private XtraTabPage tabPage2;
        private GridControl gridControl2;
        private GridView gridView2;
        private GridColumn gridColumnDate2;
        private GridColumn gridColumnCreditorName;
        private GridColumn gridColumnDepositNo2;
        private GridColumn gridColumnDescription2;
        private GridColumn gridColumnOutstanding2;
        private Label label1;

        /// <summary>
        /// Only stores the arguments. The grids are not filled until the Load event runs InitForm.
        /// </summary>
        public FormAPPaymentDeposit(string creditorCode, string currencyCode, string paymentMethod, object depositDocKey, CYDETOR.Data.DBSetting dbSetting)
        {
            this.myCreditorCode = creditorCode;
            this.myCurrencyCode = currencyCode;
            this.myPaymentMethod = paymentMethod;
            this.myDepositDocKey = depositDocKey;
            this.myDBSetting = dbSetting;
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent((Form)this);
        }

        private void FormAPPaymentDeposit_Load(object sender, EventArgs e)
        {
            this.InitForm();
        }

        private void InitForm()
        {
            try
            {
                this.LoadDepositData();
                new CustomizeGridLayout(this.myDBSetting, base.Name, this.gridView1);
                new CustomizeGridLayout(this.myDBSetting, base.Name, this.gridView2);
                FormControlUtil util = new FormControlUtil(this.myDBSetting);
                util.AddField("DocDate", "Date");
                util.AddField("Outstanding", "Currency");
                util.InitControls(this);
                // Page 2 is selected once before page 1, so both pages have been shown before the
                // search below may switch to page 2.
                this.tabControl1.SelectedTabPage = this.tabPage2;
                this.tabControl1.SelectedTabPage = this.tabPage1;
                this.gridControl1.Focus();
                // A match in gridView1 returns at once, so gridView2 is not searched. A key
                // present in both grids therefore opens on the first tab.
                if (this.myDepositDocKey != DBNull.Value)
                {
                    for (int i = 0; i < this.gridView1.DataRowCount; i++)
                    {
                        // Equals on boxed values needs matching types too. A boxed int 5 is not
                        // equal to a boxed long 5, so the caller's key must have the same type as
                        // the DocKey column.
                        if (this.gridView1.GetDataRow(i)["DocKey"].Equals(this.myDepositDocKey))
                        {
                            this.gridView1.ClearSelection();
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow(i);
                            return;
                        }
                    }
                    for (int j = 0; j < this.gridView2.DataRowCount; j++)
                    {
                        if (this.gridView2.GetDataRow(j)["DocKey"].Equals(this.myDepositDocKey))
                        {
                            this.tabControl1.SelectedTabPage = this.tabPage2;
                            this.gridView1.ClearSelection();
                            this.gridView2.FocusedRowHandle = j;
                            this.gridView2.SelectRow(j);
                            this.gridControl2.Focus();
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, exception.Message);
                base.DialogResult = DialogResult.Abort;
                base.Close();
            }
        }

        private void LoadDepositData()
        {
            APPaymentDataAccess access = APPaymentDataAccess.Create(this.myDBSetting);
            this.gridControl1.DataSource = access.GetAPDeposit(this.myCreditorCode, this.myCurrencyCode, this.myPaymentMethod);
            // The second grid is filtered by currency and payment method only, not by creditor,
            // which is why it shows a CreditorName column.
            this.gridControl2.DataSource = access.GetUnassignedAPDeposit(this.myCurrencyCode, this.myPaymentMethod);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DataRow depositDataRow = null;
            // The tab on screen decides which grid the selection comes from.
            if (this.tabControl1.SelectedTabPage == this.tabPage1)
            {
                depositDataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            }
            else
            {
                depositDataRow = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
            }
            // GetDataRow gives null when no data row is focused, for example when the grid is
            // empty.
            if (depositDataRow == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDepositRecord, new object[0]));
                if (this.tabControl1.SelectedTabPage == this.tabPage1)
                {
                    this.gridControl1.Focus();
                }
                else
                {
                    this.gridControl2.Focus();
                }
                // okButton carries DialogResult.OK, so the dialog would close after this handler.
                // Resetting the result to None keeps it open.
                base.DialogResult = DialogResult.None;
            }
            else
            {
                this.DepositDocKey = depositDataRow["DocKey"];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After Cancel this still holds the key passed to the constructor, because only OK assigns
        /// it.
        /// </summary>
        public object DepositDocKey
        {
            get
            {
                return this.myDepositDocKey;
            }
            set
            {
                this.myDepositDocKey = value;
            }
        }

        /// <summary>
        /// Designer layout. Each column binds by FieldName to the data access results, and OK and
        /// Cancel serve as the Accept and Cancel buttons. This method also wires up the Load and OK
        /// click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormAPPaymentDeposit));
            this.tabControl1 = new XtraTabControl();
            this.tabPage1 = new XtraTabPage();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumnDate = new GridColumn();
            this.gridColumnDepositNo = new GridColumn();
            this.gridColumnDescription = new GridColumn();
            this.gridColumnOutstanding = new GridColumn();
            this.tabPage2 = new XtraTabPage();
            this.gridControl2 = new GridControl();
            this.gridView2 = new GridView();
            this.gridColumnDate2 = new GridColumn();
            this.gridColumnCreditorName = new GridColumn();
            this.gridColumnDepositNo2 = new GridColumn();
            this.gridColumnDescription2 = new GridColumn();
            this.gridColumnOutstanding2 = new GridColumn();
            this.label1 = new Label();
            this.cancelButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.panelControl1 = new PanelControl();
            ((ISupportInitialize)this.tabControl1).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize)this.gridControl1).BeginInit();
            ((ISupportInitialize)this.gridView1).BeginInit();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)this.gridControl2).BeginInit();
            ((ISupportInitialize)this.gridView2).BeginInit();
            ((ISupportInitialize)this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new XtraTabPage[] { this.tabPage1, this.tabPage2 });
            manager.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Name = "tabPage1";
            manager.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = manager.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = manager.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.Anchor = (AnchorStyles)manager.GetObject("gridControl1.EmbeddedNavigator.Anchor");
            this.gridControl1.EmbeddedNavigator.BackgroundImage = (Image)manager.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage");
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)manager.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout");
            this.gridControl1.EmbeddedNavigator.ImeMode = (ImeMode)manager.GetObject("gridControl1.EmbeddedNavigator.ImeMode");
            this.gridControl1.EmbeddedNavigator.MaximumSize = (Size)manager.GetObject("gridControl1.EmbeddedNavigator.MaximumSize");
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)manager.GetObject("gridControl1.EmbeddedNavigator.TextLocation");
            this.gridControl1.EmbeddedNavigator.ToolTip = manager.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)manager.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType");
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = manager.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            manager.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new GridColumn[] { this.gridColumnDate, this.gridColumnDepositNo, this.gridColumnDescription, this.gridColumnOutstanding });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            manager.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.FieldName = "DocDate";
            this.gridColumnDate.Name = "gridColumnDate";
            manager.ApplyResources(this.gridColumnDepositNo, "gridColumnDepositNo");
            this.gridColumnDepositNo.FieldName = "DocNo";
            this.gridColumnDepositNo.Name = "gridColumnDepositNo";
            manager.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            manager.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            manager.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.gridControl2);
            this.tabPage2.Name = "tabPage2";
            manager.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.EmbeddedNavigator.AccessibleDescription = manager.GetString("gridControl2.EmbeddedNavigator.AccessibleDescription");
            this.gridControl2.EmbeddedNavigator.AccessibleName = manager.GetString("gridControl2.EmbeddedNavigator.AccessibleName");
            this.gridControl2.EmbeddedNavigator.Anchor = (AnchorStyles)manager.GetObject("gridControl2.EmbeddedNavigator.Anchor");
            this.gridControl2.EmbeddedNavigator.BackgroundImage = (Image)manager.GetObject("gridControl2.EmbeddedNavigator.BackgroundImage");
            this.gridControl2.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)manager.GetObject("gridControl2.EmbeddedNavigator.BackgroundImageLayout");
            this.gridControl2.EmbeddedNavigator.ImeMode = (ImeMode)manager.GetObject("gridControl2.EmbeddedNavigator.ImeMode");
            this.gridControl2.EmbeddedNavigator.MaximumSize = (Size)manager.GetObject("gridControl2.EmbeddedNavigator.MaximumSize");
            this.gridControl2.EmbeddedNavigator.Name = "";
            this.gridControl2.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)manager.GetObject("gridControl2.EmbeddedNavigator.TextLocation");
            this.gridControl2.EmbeddedNavigator.ToolTip = manager.GetString("gridControl2.EmbeddedNavigator.ToolTip");
            this.gridControl2.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType)manager.GetObject("gridControl2.EmbeddedNavigator.ToolTipIconType");
            this.gridControl2.EmbeddedNavigator.ToolTipTitle = manager.GetString("gridControl2.EmbeddedNavigator.ToolTipTitle");
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ViewCollection.AddRange(new BaseView[] { this.gridView2 });
            manager.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.Columns.AddRange(new GridColumn[] { this.gridColumnDate2, this.gridColumnCreditorName, this.gridColumnDepositNo2, this.gridColumnDescription2, this.gridColumnOutstanding2 });
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            manager.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
            this.gridColumnDate2.FieldName = "DocDate";
            this.gridColumnDate2.Name = "gridColumnDate2";
            manager.ApplyResources(this.gridColumnCreditorName, "gridColumnCreditorName");
            this.gridColumnCreditorName.FieldName = "CreditorName";
            this.gridColumnCreditorName.Name = "gridColumnCreditorName";
            manager.ApplyResources(this.gridColumnDepositNo2, "gridColumnDepositNo2");
            this.gridColumnDepositNo2.FieldName = "DocNo";
            this.gridColumnDepositNo2.Name = "gridColumnDepositNo2";
            manager.ApplyResources(this.gridColumnDescription2, "gridColumnDescription2");
            this.gridColumnDescription2.FieldName = "Description";
            this.gridColumnDescription2.Name = "gridColumnDescription2";
            manager.ApplyResources(this.gridColumnOutstanding2, "gridColumnOutstanding2");
            this.gridColumnOutstanding2.FieldName = "Outstanding";
            this.gridColumnOutstanding2.Name = "gridColumnOutstanding2";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            manager.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            manager.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Name = "panelControl1";
            base.AcceptButton = this.okButton;
            manager.ApplyResources(this, "$this");
            base.CancelButton = this.cancelButton;
            base.Controls.Add(this.panelControl1);
            base.Name = "FormAPPaymentDeposit";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(this.FormAPPaymentDeposit_Load);
            ((ISupportInitialize)this.tabControl1).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((ISupportInitialize)this.gridControl1).EndInit();
            ((ISupportInitialize)this.gridView1).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize)this.gridControl2).EndInit();
            ((ISupportInitialize)this.gridView2).EndInit();
            ((ISupportInitialize)this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
