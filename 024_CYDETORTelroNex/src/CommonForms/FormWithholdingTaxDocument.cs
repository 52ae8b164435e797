/*
 * Edits the withholding-tax detail rows that belong to one parent row of a master table, shown in
 * a grid through the detail table's view filtered to that parent's DtlKey. The constructor binds
 * two text edits to the master table and moves the binding to the given row.
 * CalcWithholdingTaxAmtInfo fills three summary text edits; it runs at construction, after add and
 * delete, and after relevant cell edits. New rows come only from the AddWithholdingTaxCodeEvent
 * handler, which returns the new row's key so the form can focus it. Closing is cancelled unless
 * every filtered detail row has a tax code and the detail amounts do not exceed the parent's
 * payment plus withholding tax.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.CommonForms
{
    public class FormWithholdingTaxDocument : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private DecimalSetting myDecimalSetting;
        private DBRegistry myDBReg;
        /// <summary>
        /// Chooses whether SetupLookupEdit and RefreshLookupEdit use the receipt or the payment
        /// lookup builder.
        /// </summary>
        private WithholdingTaxReceiptPayment myReceiptPayment;
        /// <summary>
        /// Used as the detail RowFilter value, as the Rows.Find key on the master table (so that
        /// table needs a matching primary key), and as the argument passed to
        /// AddWithholdingTaxCodeEvent.
        /// </summary>
        private long myParentDtlKey;

        /// <summary>
        /// Same object as myMasterTable; it serves as the BindingContext key that reaches the
        /// currency manager behind the two bound text edits.
        /// </summary>
        private object myDataSource;
        private DataTable myMasterTable;
        private DataTable myDetailTable;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraGrid.GridControl gridControlWithholdingTaxDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewWithholdingTaxDoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colWithholdingTax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditWithholdingTaxCode;
        private DevExpress.XtraEditors.TextEdit txtNonWithholdingAmt;
        private DevExpress.XtraEditors.TextEdit txtWithholdingAmt;
        private DevExpress.XtraEditors.TextEdit txtWithholdingTax;
        private DevExpress.XtraEditors.TextEdit txtActualPaymentAmt;
        private DevExpress.XtraEditors.TextEdit txtPaymentAmt;

        /// <summary>
        /// The handler receives the parent DtlKey and returns the TaxDocDtlKey of the row it added.
        /// With no subscriber, the Add button does nothing.
        /// </summary>
        public event AddWithholdingTaxCodeEventHandler AddWithholdingTaxCodeEvent;

        public FormWithholdingTaxDocument(DBSetting dbSetting, WithholdingTaxReceiptPayment receiptPayment, long parentDtlKey, DataTable masterTable, DataTable detailTable, int rowIndex, bool canEdit)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myDBReg = DBRegistry.Create(myDBSetting);

            myReceiptPayment = receiptPayment;
            myParentDtlKey = parentDtlKey;

            myDataSource = masterTable;
            myMasterTable = masterTable;
            myDetailTable = detailTable;

            // The filter is set on the detail table's shared DefaultView, so the grid and both
            // total loops see only this parent's rows. Any other user of that view sees the same
            // filter.
            myDetailTable.DefaultView.RowFilter = string.Format("DtlKey = {0}", parentDtlKey);
            // Runs before the bindings exist, so the totals come from the row found by
            // myParentDtlKey and not from the bound position.
            CalcWithholdingTaxAmtInfo();

            txtActualPaymentAmt.DataBindings.Add(new Binding("EditValue", masterTable, "PaymentAmt"));
            txtWithholdingTax.DataBindings.Add(new Binding("EditValue", masterTable, "WithholdingTax"));

            // Pending edits are committed before Position moves to rowIndex, so the two bound
            // edits show the row at that index.
            txtActualPaymentAmt.BindingContext[myDataSource].EndCurrentEdit();
            txtActualPaymentAmt.BindingContext[myDataSource].Position = rowIndex;

            gridControlWithholdingTaxDoc.DataSource = myDetailTable;

            bool isReadOnly = !canEdit;
            sbtnAddDTL.Enabled = canEdit;
            sbtnDeleteDTL.Enabled = canEdit;

            // Applies to every control on the form; the two grid buttons were already disabled
            // separately above.
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isReadOnly);
            sbtnAddDTL.Focus();

            InitForm();

            SetupLookupEdit();
        }

        private void InitForm()
        {
            // Registers three field names with a format kind, and InitControls then applies the
            // formats to the form's controls.
            XtraUtils.FormControlUtil xFrmCtrlUtil = new XtraUtils.FormControlUtil(myDBSetting);
            xFrmCtrlUtil.AddField("PaymentAmt", "Currency");
            xFrmCtrlUtil.AddField("WithholdingTax", "Currency");
            xFrmCtrlUtil.AddField("WithholdingTaxRate", "Percent");
            xFrmCtrlUtil.InitControls(this);
        }        

        private void FormWithholdingTaxDocument_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits the bound text edits first, so parentRow reads the current PaymentAmt and
            // WithholdingTax.
            txtActualPaymentAmt.BindingContext[myDataSource].EndCurrentEdit();

            DataRow parentRow = myMasterTable.Rows.Find(myParentDtlKey);
            decimal totalAmt = 0;
            decimal paymentAmt = 0;
            if (parentRow != null)
            {
                decimal actualPaymentAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["PaymentAmt"]);
                decimal withholdingTax = CYDETOR.Data.Convert.ToDecimal(parentRow["WithholdingTax"]);
                // Example: PaymentAmt 950 plus WithholdingTax 50 gives totalAmt 1000.
                totalAmt = actualPaymentAmt + withholdingTax;
            }

            // The first row with an empty code cancels the close and returns before the amount
            // check runs.
            foreach (DataRowView row in myDetailTable.DefaultView)
            {
                string whTaxCode = row["WithholdingTaxCode"].ToString();
                decimal whPaymentAmt = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                if (whTaxCode.Length == 0)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FormWithholdingTaxDocumentStringId.WithholdingTaxCodeMustBeSelected));
                    gridControlWithholdingTaxDoc.Focus();
                    e.Cancel = true;
                    return;
                }
                paymentAmt += whPaymentAmt;
            }
            // A zero sum skips the check, so a form with no rows or only zero amounts always
            // closes. Example: details 600 + 500 = 1100 > 1000 cancels the close; 400 + 600 = 1000
            // passes.
            if (paymentAmt != 0)
            {
                if (paymentAmt > totalAmt)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(FormWithholdingTaxDocumentStringId.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(paymentAmt), myDecimalSetting.FormatCurrency(totalAmt)));
                    gridControlWithholdingTaxDoc.Focus();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes the edited value into the master row as soon as focus leaves the editor, so later
        /// totals read it.
        /// </summary>
        private void txtActualPaymentAmt_Validated(object sender, EventArgs e)
        {
            txtActualPaymentAmt.BindingContext[myDataSource].EndCurrentEdit();
        }

        private void sbtnAddDTL_Click(object sender, EventArgs e)
        {
            if (AddWithholdingTaxCodeEvent != null)
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewWithholdingTaxDoc);
                // The returned key is located by SelectRecord, and the totals are recalculated
                // because the new row may already carry an amount.
                long k = AddWithholdingTaxCodeEvent(myParentDtlKey);
                SelectRecord(k);
                CalcWithholdingTaxAmtInfo();
            }
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            System.Int32[] rows = gridViewWithholdingTaxDoc.GetSelectedRows();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewWithholdingTaxDoc);
            // Reselects the row that takes focus after the deletion, so one row stays highlighted.
            gridViewWithholdingTaxDoc.SelectRow(gridViewWithholdingTaxDoc.FocusedRowHandle);
            gridControlWithholdingTaxDoc.Focus();
            CalcWithholdingTaxAmtInfo();
        }

        private void SelectRecord(long taxDocDtlKey)
        {
            // Moves focus to the leftmost visible column so editing starts there.
            if (gridViewWithholdingTaxDoc.VisibleColumns.Count > 0)
            {
                gridViewWithholdingTaxDoc.FocusedColumn = gridViewWithholdingTaxDoc.GetVisibleColumn(0);
            }
            // A linear scan over the view's rows. If no TaxDocDtlKey matches, focus stays where it
            // was and that row is the one selected.
            for (int i = 0; i < gridViewWithholdingTaxDoc.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToInt64(gridViewWithholdingTaxDoc.GetDataRow(i)["TaxDocDtlKey"]) == taxDocDtlKey)
                {
                    gridViewWithholdingTaxDoc.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewWithholdingTaxDoc.ClearSelection();
            gridViewWithholdingTaxDoc.SelectRow(gridViewWithholdingTaxDoc.FocusedRowHandle);
            gridControlWithholdingTaxDoc.Focus();
        }

        /// <summary>
        /// Builds the repository lookup used by the tax-code column. An AppException is only shown
        /// as a message, and the form still opens.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                if (myReceiptPayment == WithholdingTaxReceiptPayment.Receipt)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditWithholdingTaxCode, myDBSetting);
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditWithholdingTaxCode, myDBSetting);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }
        }

        /// <summary>
        /// Reloads the existing lookup's data. It is called on every activation, so codes added
        /// while the user was elsewhere appear on return.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                if (myReceiptPayment == WithholdingTaxReceiptPayment.Receipt)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.Refresh(repositoryItemLookUpEditWithholdingTaxCode);
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.Refresh(repositoryItemLookUpEditWithholdingTaxCode);
                }
            }
            catch (AppException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }
            
        }

        private void FormWithholdingTaxDocument_Activated(object sender, EventArgs e)
        {
            RefreshLookupEdit();            
        }

        private void gridViewWithholdingTaxDoc_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only PaymentAmt enters the sum, but the recalculation also runs when any of the
            // other three fields changes.
            if (e.Column.FieldName == "PaymentAmt" || e.Column.FieldName == "WithholdingTaxCode" || e.Column.FieldName == "WithholdingTaxRate" || e.Column.FieldName == "WithholdingTax")
            {
                CalcWithholdingTaxAmtInfo();
            }
        }

        /// <summary>
        /// Uses the same total as FormClosing, minus the detail amounts. Example: total 1000 with
        /// details 300 and 200 shows 1000, 500 and 500. If the parent row is not found, the total
        /// is 0 and the remainder is the negated sum.
        /// </summary>
        private void CalcWithholdingTaxAmtInfo()
        {
            DataRow parentRow = myMasterTable.Rows.Find(myParentDtlKey);
            decimal totalAmt = 0;

            decimal paymentAmt = 0;
            decimal nonPaymentAmt = 0;
            if (parentRow != null)
            {
                decimal actualPaymentAmt = CYDETOR.Data.Convert.ToDecimal(parentRow["PaymentAmt"]);
                decimal withholdingTax = CYDETOR.Data.Convert.ToDecimal(parentRow["WithholdingTax"]);
                totalAmt = actualPaymentAmt + withholdingTax;
            }

            foreach (DataRowView row in myDetailTable.DefaultView)
            {
                decimal whPaymentAmt = CYDETOR.Data.Convert.ToDecimal(row["PaymentAmt"]);
                paymentAmt += whPaymentAmt;
            }

            nonPaymentAmt = totalAmt - paymentAmt;

            // Writes formatted strings straight into the edits rather than binding them, so they
            // change only when this method runs.
            txtPaymentAmt.EditValue = myDecimalSetting.FormatCurrency(totalAmt);
            txtWithholdingAmt.EditValue = myDecimalSetting.FormatCurrency(paymentAmt);
            txtNonWithholdingAmt.EditValue = myDecimalSetting.FormatCurrency(nonPaymentAmt);
        }

        /// <summary>
        /// Disposing components also releases imageList1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from resources. The Validated, Click, CellValueChanged, Activated and
        /// FormClosing handlers are wired here. The grid allows multi-select with inverted
        /// selection and the rate column is not editable. sbtnClose is the CancelButton, so Esc
        /// closes the form through the FormClosing checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWithholdingTaxDocument));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtNonWithholdingAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtWithholdingAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtWithholdingTax = new DevExpress.XtraEditors.TextEdit();
            this.txtActualPaymentAmt = new DevExpress.XtraEditors.TextEdit();
            this.txtPaymentAmt = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gridControlWithholdingTaxDoc = new DevExpress.XtraGrid.GridControl();
            this.gridViewWithholdingTaxDoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWithholdingTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditWithholdingTaxCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colWithholdingTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWithholdingTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNonWithholdingAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWithholdingAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWithholdingTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActualPaymentAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWithholdingTaxDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWithholdingTaxDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditWithholdingTaxCode)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.txtNonWithholdingAmt);
            this.panelControl1.Controls.Add(this.txtWithholdingAmt);
            this.panelControl1.Controls.Add(this.txtWithholdingTax);
            this.panelControl1.Controls.Add(this.txtActualPaymentAmt);
            this.panelControl1.Controls.Add(this.txtPaymentAmt);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.gridControlWithholdingTaxDoc);
            this.panelControl1.Controls.Add(this.sbtnAddDTL);
            this.panelControl1.Controls.Add(this.sbtnDeleteDTL);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // txtNonWithholdingAmt
            // 
            resources.ApplyResources(this.txtNonWithholdingAmt, "txtNonWithholdingAmt");
            this.txtNonWithholdingAmt.Name = "txtNonWithholdingAmt";
            this.txtNonWithholdingAmt.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtNonWithholdingAmt.Properties.Appearance.ForeColor")));
            this.txtNonWithholdingAmt.Properties.Appearance.Options.UseForeColor = true;
            this.txtNonWithholdingAmt.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNonWithholdingAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNonWithholdingAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNonWithholdingAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // txtWithholdingAmt
            // 
            resources.ApplyResources(this.txtWithholdingAmt, "txtWithholdingAmt");
            this.txtWithholdingAmt.Name = "txtWithholdingAmt";
            this.txtWithholdingAmt.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtWithholdingAmt.Properties.Appearance.ForeColor")));
            this.txtWithholdingAmt.Properties.Appearance.Options.UseForeColor = true;
            this.txtWithholdingAmt.Properties.Appearance.Options.UseTextOptions = true;
            this.txtWithholdingAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtWithholdingAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtWithholdingAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // txtWithholdingTax
            // 
            resources.ApplyResources(this.txtWithholdingTax, "txtWithholdingTax");
            this.txtWithholdingTax.Name = "txtWithholdingTax";
            this.txtWithholdingTax.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtWithholdingTax.Properties.Appearance.ForeColor")));
            this.txtWithholdingTax.Properties.Appearance.Options.UseForeColor = true;
            // 
            // txtActualPaymentAmt
            // 
            resources.ApplyResources(this.txtActualPaymentAmt, "txtActualPaymentAmt");
            this.txtActualPaymentAmt.Name = "txtActualPaymentAmt";
            this.txtActualPaymentAmt.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtActualPaymentAmt.Properties.Appearance.ForeColor")));
            this.txtActualPaymentAmt.Properties.Appearance.Options.UseForeColor = true;
            this.txtActualPaymentAmt.Validated += new System.EventHandler(this.txtActualPaymentAmt_Validated);
            // 
            // txtPaymentAmt
            // 
            resources.ApplyResources(this.txtPaymentAmt, "txtPaymentAmt");
            this.txtPaymentAmt.Name = "txtPaymentAmt";
            this.txtPaymentAmt.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txtPaymentAmt.Properties.Appearance.Font")));
            this.txtPaymentAmt.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtPaymentAmt.Properties.Appearance.ForeColor")));
            this.txtPaymentAmt.Properties.Appearance.Options.UseFont = true;
            this.txtPaymentAmt.Properties.Appearance.Options.UseForeColor = true;
            this.txtPaymentAmt.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPaymentAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPaymentAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtPaymentAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // gridControlWithholdingTaxDoc
            // 
            resources.ApplyResources(this.gridControlWithholdingTaxDoc, "gridControlWithholdingTaxDoc");
            this.gridControlWithholdingTaxDoc.MainView = this.gridViewWithholdingTaxDoc;
            this.gridControlWithholdingTaxDoc.Name = "gridControlWithholdingTaxDoc";
            this.gridControlWithholdingTaxDoc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditWithholdingTaxCode});
            this.gridControlWithholdingTaxDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewWithholdingTaxDoc});
            // 
            // gridViewWithholdingTaxDoc
            // 
            this.gridViewWithholdingTaxDoc.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentAmt,
            this.colWithholdingTaxCode,
            this.colWithholdingTaxRate,
            this.colWithholdingTax});
            this.gridViewWithholdingTaxDoc.GridControl = this.gridControlWithholdingTaxDoc;
            this.gridViewWithholdingTaxDoc.Name = "gridViewWithholdingTaxDoc";
            this.gridViewWithholdingTaxDoc.OptionsCustomization.AllowFilter = false;
            this.gridViewWithholdingTaxDoc.OptionsCustomization.AllowGroup = false;
            this.gridViewWithholdingTaxDoc.OptionsCustomization.AllowSort = false;
            this.gridViewWithholdingTaxDoc.OptionsSelection.InvertSelection = true;
            this.gridViewWithholdingTaxDoc.OptionsSelection.MultiSelect = true;
            this.gridViewWithholdingTaxDoc.OptionsView.ShowGroupPanel = false;
            this.gridViewWithholdingTaxDoc.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewWithholdingTaxDoc_CellValueChanged);
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colWithholdingTaxCode
            // 
            resources.ApplyResources(this.colWithholdingTaxCode, "colWithholdingTaxCode");
            this.colWithholdingTaxCode.ColumnEdit = this.repositoryItemLookUpEditWithholdingTaxCode;
            this.colWithholdingTaxCode.FieldName = "WithholdingTaxCode";
            this.colWithholdingTaxCode.Name = "colWithholdingTaxCode";
            // 
            // repositoryItemLookUpEditWithholdingTaxCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditWithholdingTaxCode, "repositoryItemLookUpEditWithholdingTaxCode");
            this.repositoryItemLookUpEditWithholdingTaxCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditWithholdingTaxCode.Buttons"))))});
            this.repositoryItemLookUpEditWithholdingTaxCode.Name = "repositoryItemLookUpEditWithholdingTaxCode";
            // 
            // colWithholdingTaxRate
            // 
            resources.ApplyResources(this.colWithholdingTaxRate, "colWithholdingTaxRate");
            this.colWithholdingTaxRate.FieldName = "WithholdingTaxRate";
            this.colWithholdingTaxRate.Name = "colWithholdingTaxRate";
            this.colWithholdingTaxRate.OptionsColumn.AllowEdit = false;
            // 
            // colWithholdingTax
            // 
            resources.ApplyResources(this.colWithholdingTax, "colWithholdingTax");
            this.colWithholdingTax.FieldName = "WithholdingTax";
            this.colWithholdingTax.Name = "colWithholdingTax";
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // FormWithholdingTaxDocument
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormWithholdingTaxDocument";
            this.Activated += new System.EventHandler(this.FormWithholdingTaxDocument_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWithholdingTaxDocument_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNonWithholdingAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWithholdingAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWithholdingTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActualPaymentAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaymentAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlWithholdingTaxDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewWithholdingTaxDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditWithholdingTaxCode)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
