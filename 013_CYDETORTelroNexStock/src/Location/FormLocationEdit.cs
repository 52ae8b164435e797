/*
 * Edits one location record in a modal dialog. The constructor binds every editor to the first row
 * of the entity's LocationTable and fills the lookup lists. It then runs the "OnFormInitialize"
 * script hook, first on a form-level script object and then on the entity's own script object. The
 * POS posting tab is bound, filled, shown and partly validated only when POS tables are installed.
 * Clicking OK commits the edit, validates it and saves, and the dialog stays open on failure.
 * Closing asks whether to save a modified record, and later hooks hand scripts the nested
 * event-argument objects, which expose the form's panels, tab control, entity and DBSetting.
 */
namespace CYDETOR.TelroNex.Stock.Location {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Utils;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.Application;
    using System.Drawing;
    
    public class FormLocationEdit : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// The record being edited. Its LocationTable is the binding source for every editor, and
        /// its Save and IsModified drive the OK and close paths.
        /// </summary>
        private LocationEntity myLocationEntity;
        /// <summary>
        /// Created from the entity's DBSetting under the name "LocationEditForm". Each hook runs on
        /// this object before it runs on the entity's ScriptObject.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Set once in the constructor. It gates the POS lookup building, the POS bindings, the POS
        /// tab's visibility and the three required-payment checks in ValidateData.
        /// </summary>
        private bool myIsPOSTableInstalled;
        /// <summary>
        /// True when the entity row's table has a CreditCardChargesAccNo column. When false, the
        /// credit card lookup is neither built nor bound, and its label and editor are hidden.
        /// </summary>
        private bool myHasCreditCardChargesAccNo;
        /// <summary>
        /// Cached from the entity's command. It is used for lookup building, for the memo and,
        /// through FormEventArgs.DBSetting, by scripts.
        /// </summary>
        private DBSetting myDBSetting;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAreaCode;
        private DevExpress.XtraEditors.LookUpEdit luEdtCashPaymentMethod;
        private DevExpress.XtraEditors.LookUpEdit luEdtCCAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtChequePaymentMethod;
        private DevExpress.XtraEditors.LookUpEdit luEdtDepositAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtForfeitedAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtPointPaymentAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtPointPaymentMethod;
        private DevExpress.XtraEditors.LookUpEdit luEdtRoundingAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtVoucherForfeitedAccNo;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.RadioGroup rgPointPayment;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtAddress1;
        private DevExpress.XtraEditors.TextEdit txtedtAddress2;
        private DevExpress.XtraEditors.TextEdit txtedtAddress3;
        private DevExpress.XtraEditors.TextEdit txtedtAddress4;
        private DevExpress.XtraEditors.TextEdit txtedtContactPerson;
        private DevExpress.XtraEditors.TextEdit txtedtDesc1;
        private DevExpress.XtraEditors.TextEdit txtedtDesc2;
        private DevExpress.XtraEditors.TextEdit txtedtFax1;
        private DevExpress.XtraEditors.TextEdit txtedtFax2;
        private DevExpress.XtraEditors.TextEdit txtedtLocation;
        private DevExpress.XtraEditors.TextEdit txtedtPhone1;
        private DevExpress.XtraEditors.TextEdit txtedtPhone2;
        private DevExpress.XtraEditors.TextEdit txtedtPostCode;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNote;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePOSPostingSetting;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelCreditCardChargesAccNo;
        private System.Windows.Forms.Label lblCashPaymentMethod;
        private System.Windows.Forms.Label lblChequePaymentMethod;
        private System.Windows.Forms.Label lblDepositAccNo;
        private System.Windows.Forms.Label lblForfeitedAccNo;
        private System.Windows.Forms.Label lblRoundingAccNo;
        private System.Windows.Forms.Label lblVoucherPaymentMethod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblContactPerson;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblPhone;
        private DevExpress.XtraEditors.LookUpEdit luEdtSAccNo;
        private System.Windows.Forms.Label labelServiceChargeAccNo;
        private DevExpress.XtraEditors.LookUpEdit luEdtAlipayPaymentMethod;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The order matters. Controls must exist before anything touches them, and both flags must
        /// be set before BindingData reads them. Lookups and InitFormControls run after the
        /// bindings, and the initialize hook runs last so that scripts see a fully prepared form.
        /// </summary>
        public FormLocationEdit(LocationEntity entity) {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            // Uses the entity parameter directly because myLocationEntity is only assigned two
            // lines later.
            myScriptObject = ScriptManager.CreateObject(entity.Command.DBSetting, "LocationEditForm");
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myLocationEntity = entity;
            myDBSetting = myLocationEntity.Command.DBSetting;
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(entity.Command.DBSetting);
            // Looks up the column on the entity row's table, while BindingData binds to
            // LocationTable. Only the column's presence matters here.
            myHasCreditCardChargesAccNo = myLocationEntity.Row.Table.Columns.Contains("CreditCardChargesAccNo");
            
            // Besides binding, this sets rgPointPayment's index. When that changes the index,
            // rgPointPayment_SelectedIndexChanged runs and enables or disables the two
            // point-payment editors.
            this.BindingData();
            ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder).BuildLookupEdit(lookUpEditAreaCode.Properties, myDBSetting);
            // Payment-method editors get the payment method list and account editors get the
            // normal account list. Each call fetches the builder for this DBSetting again and
            // casts it to LookupEditBuilderEx.
            if (myIsPOSTableInstalled) {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).BuildLookupEdit(luEdtCashPaymentMethod.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).BuildLookupEdit(luEdtChequePaymentMethod.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).BuildLookupEdit(luEdtAlipayPaymentMethod.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtVoucherForfeitedAccNo.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).BuildLookupEdit(luEdtPointPaymentMethod.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtPointPaymentAccNo.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtRoundingAccNo.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtDepositAccNo.Properties, myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtForfeitedAccNo.Properties, myDBSetting);
                // Mirrors the column check in BindingData, so the credit card lookup is only
                // filled when it is also bound and visible.
                if (myHasCreditCardChargesAccNo) {
                    ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtCCAccNo.Properties, myDBSetting);
                }
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtSAccNo.Properties, myDBSetting);
            }
            
            // Without POS the whole tab is hidden, and its editors stay unbound and unchecked by
            // ValidateData.
            xtraTabPagePOSPostingSetting.PageVisible = myIsPOSTableInstalled;
            
            // Runs after bindings and lookups are in place and applies FormControlUtil's control
            // setup to the whole form.
            InitFormControls();
            
            memoEdtNote.SetDBSetting(myDBSetting);
            // Attaches F1 help for this form to the given help topic page.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Multi_Location_Stock.htm");
            
            // Script
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, entity);
            // The same args instance goes to both script objects. The form-level script runs
            // first, so the entity's script sees any changes it made.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
            entity.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Trailing spaces are trimmed, so a code of "   " reads as "" and ValidateData rejects it.
        /// Leading spaces are kept.
        /// </summary>
        public string Locations {
            get { return txtedtLocation.EditValue.ToString().TrimEnd(); }
            set { txtedtLocation.EditValue = value; }
        }

        /// <summary>
        /// Like the address, post code, contact, phone and fax accessors below, this returns
        /// EditValue.ToString() untrimmed; setters write straight to the editor and so to the bound
        /// column.
        /// </summary>
        public string Description1 {
            get { return txtedtDesc1.EditValue.ToString(); }
            set { txtedtDesc1.EditValue = value; }
        }

        public string Description2 {
            get { return txtedtDesc2.EditValue.ToString(); }
            set { txtedtDesc2.EditValue = value; }
        }
        public string Address1 {
            get { return txtedtAddress1.EditValue.ToString(); }
            set { txtedtAddress1.EditValue = value; }
        }

        public string Address2 {
            get { return txtedtAddress2.EditValue.ToString(); }
            set { txtedtAddress2.EditValue = value; }
        }

        public string Address3 {
            get { return txtedtAddress3.EditValue.ToString(); }
            set { txtedtAddress3.EditValue = value; }
        }

        public string Address4 {
            get { return txtedtAddress4.EditValue.ToString(); }
            set { txtedtAddress4.EditValue = value; }
        }

        public string PostCode {
            get { return txtedtPostCode.EditValue.ToString(); }
            set { txtedtPostCode.EditValue = value; }
        }
        
        /// <summary>
        /// Returned as object rather than string, so an unselected area comes through as whatever
        /// the editor holds, such as DBNull.
        /// </summary>
        public object AreaCode {
            get { return lookUpEditAreaCode.EditValue; }
            set { lookUpEditAreaCode.EditValue = value; }
        }

        public string ContactPerson {
            get { return txtedtContactPerson.EditValue.ToString(); }
            set { txtedtContactPerson.EditValue = value; }
        }

        public string Phone1 {
            get { return txtedtPhone1.EditValue.ToString(); }
            set { txtedtPhone1.EditValue = value; }
        }

        public string Phone2 {
            get { return txtedtPhone2.EditValue.ToString(); }
            set { txtedtPhone2.EditValue = value; }
        }

        public string Fax1 {
            get { return txtedtFax1.EditValue.ToString(); }
            set { txtedtFax1.EditValue = value; }
        }

        public string Fax2 {
            get { return txtedtFax2.EditValue.ToString(); }
            set { txtedtFax2.EditValue = value; }
        }

        /// <summary>
        /// Maps the check state to the column's "T"/"F" form. The setter checks the box only for
        /// exactly "T", so "t", "F" or null all clear it.
        /// </summary>
        public string IsActive {
            get {
                if (chkEdtIsActive.Checked)
                    return "T";

                return "F";
            }
            set {
                if (value == "T")
                    chkEdtIsActive.Checked = true;
                else
                    chkEdtIsActive.Checked = false;
            }
        }
        /// <summary>
        /// Exchanges the memo's RTF text, which is the same content BindingData binds to the Note
        /// column.
        /// </summary>
        public string Note {
            get { return this.memoEdtNote.Rtf; }
            set { this.memoEdtNote.Rtf = value; } 
        }
        /// <summary>
        /// This and the following POS accessors return raw EditValue. ValidateData treats
        /// DBNull.Value as "nothing chosen".
        /// </summary>
        public object CashPaymentMethod 
        {
            get { return luEdtCashPaymentMethod.EditValue; }
            set { luEdtCashPaymentMethod.EditValue = value;}
        }

        public object ChequePaymentMethod
        {
            get { return luEdtChequePaymentMethod.EditValue; }
            set { luEdtChequePaymentMethod.EditValue = value; }
        }

        public object AlipayPaymentMethod
        {
            get { return luEdtAlipayPaymentMethod.EditValue; }
            set { luEdtAlipayPaymentMethod.EditValue = value; }
        }

        public object VoucherForfeitedAccNo
        {
            get { return luEdtVoucherForfeitedAccNo.EditValue; }
            set { luEdtVoucherForfeitedAccNo.EditValue = value; }
        }

        public object PointPaymentMethod
        {
            get { return luEdtPointPaymentMethod.EditValue; }
            set { luEdtPointPaymentMethod.EditValue = value; }
        }

        public object PointPaymentAccNo
        {
            get { return luEdtPointPaymentAccNo.EditValue; }
            set { luEdtPointPaymentAccNo.EditValue = value; }
        }

        public object RoundingAccNo
        {
            get { return luEdtRoundingAccNo.EditValue; }
            set { luEdtRoundingAccNo.EditValue = value; }
        }

        public object DepositAccNo
        {
            get { return luEdtDepositAccNo.EditValue; }
            set { luEdtDepositAccNo.EditValue = value; }
        }
        /// <summary>
        /// Reads the editor even when it has been hidden because the column is absent.
        /// </summary>
        public object CreditCardChargesAccNo
        {
            get { return luEdtCCAccNo.EditValue; }
            set { luEdtCCAccNo.EditValue = value; }
        }
        public object ForfeitedAccNo
        {
            get { return luEdtForfeitedAccNo.EditValue; }
            set { luEdtForfeitedAccNo.EditValue = value; }
        }
        public object ServiceChargeAccNo {
            get { return this.luEdtSAccNo.EditValue; }
            set { this.luEdtSAccNo.EditValue = value; }
        }

        /// <summary>
        /// Sets up two-way bindings from each editor's EditValue to a LocationTable column. Each
        /// Clear before Add matters because Windows Forms throws if a second binding targets the
        /// same control property, for example if this runs twice.
        /// </summary>
        void BindingData() {
            // A location whose code is already non-empty gets a read-only code editor, so only a
            // record with an empty code can have one typed in.
            if (myLocationEntity.Location.ToString().Length > 0) {
                txtedtLocation.Enabled = false;
            }

            DataTable locationTable = myLocationEntity.LocationTable;
            txtedtLocation.DataBindings.Clear();
            // Binding to the DataTable means all these editors share one BindingManager for that
            // table and show its current row. EndCurrentEdit relies on this.
            txtedtLocation.DataBindings.Add(new Binding("EditValue", locationTable, "Location"));
            txtedtDesc1.DataBindings.Clear();
            txtedtDesc1.DataBindings.Add(new Binding("EditValue", locationTable, "Description"));
            txtedtDesc2.DataBindings.Clear();
            txtedtDesc2.DataBindings.Add(new Binding("EditValue", locationTable, "Desc2"));
            txtedtAddress1.DataBindings.Clear();
            txtedtAddress1.DataBindings.Add(new Binding("EditValue", locationTable, "Address1"));
            txtedtAddress2.DataBindings.Clear();
            txtedtAddress2.DataBindings.Add(new Binding("EditValue", locationTable, "Address2"));
            txtedtAddress3.DataBindings.Clear();   
            txtedtAddress3.DataBindings.Add(new Binding("EditValue", locationTable, "Address3"));
            txtedtAddress4.DataBindings.Clear();
            txtedtAddress4.DataBindings.Add(new Binding("EditValue", locationTable, "Address4"));
            txtedtPostCode.DataBindings.Clear();
            txtedtPostCode.DataBindings.Add(new Binding("EditValue", locationTable, "PostCode"));
            txtedtPhone1.DataBindings.Clear();
            txtedtPhone1.DataBindings.Add(new Binding("EditValue", locationTable, "Phone1"));
            txtedtPhone2.DataBindings.Clear();
            txtedtPhone2.DataBindings.Add(new Binding("EditValue", locationTable, "Phone2"));
            txtedtFax1.DataBindings.Clear();
            txtedtFax1.DataBindings.Add(new Binding("EditValue", locationTable, "Fax1"));
            txtedtFax2.DataBindings.Clear();
            txtedtFax2.DataBindings.Add(new Binding("EditValue", locationTable, "Fax2"));
            txtedtContactPerson.DataBindings.Clear();
            txtedtContactPerson.DataBindings.Add(new Binding("EditValue", locationTable, "Contact"));
            memoEdtNote.DataBindings.Clear();
            // Binds the memo's RTF content rather than EditValue, matching the Note accessor.
            memoEdtNote.DataBindings.Add(new Binding("rtf", locationTable, "Note"));
            lookUpEditAreaCode.DataBindings.Clear();
            lookUpEditAreaCode.DataBindings.Add(new Binding("EditValue", locationTable, "AreaCode"));

            // These columns are only bound when POS is installed. Without POS the editors keep no
            // link to the row.
            if (myIsPOSTableInstalled) {
                luEdtCashPaymentMethod.DataBindings.Clear();
                luEdtCashPaymentMethod.DataBindings.Add(new Binding("EditValue", locationTable, "CashPaymentMethod"));
                luEdtChequePaymentMethod.DataBindings.Clear();
                luEdtChequePaymentMethod.DataBindings.Add(new Binding("EditValue", locationTable, "ChequePaymentMethod"));
                luEdtAlipayPaymentMethod.DataBindings.Clear();
                luEdtAlipayPaymentMethod.DataBindings.Add(new Binding("EditValue", locationTable, "AlipayPaymentMethod"));
                luEdtVoucherForfeitedAccNo.DataBindings.Clear();
                luEdtVoucherForfeitedAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "VoucherForfeitedAccNo"));
                luEdtPointPaymentAccNo.DataBindings.Clear();
                luEdtPointPaymentAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "PointPaymentAccNo"));
                luEdtPointPaymentMethod.DataBindings.Clear();
                luEdtPointPaymentMethod.DataBindings.Add(new Binding("EditValue", locationTable, "PointPaymentMethod"));
                luEdtRoundingAccNo.DataBindings.Clear();
                luEdtRoundingAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "RoundingAccNo"));
                luEdtDepositAccNo.DataBindings.Clear();
                luEdtDepositAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "DepositAccNo"));
                luEdtForfeitedAccNo.DataBindings.Clear();
                luEdtForfeitedAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "ForfeitedAccNo"));
                // When the column is missing, hiding both label and editor leaves nothing on the
                // tab for an unbindable field.
                if (myHasCreditCardChargesAccNo)
                {
                    luEdtCCAccNo.DataBindings.Clear();
                    luEdtCCAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "CreditCardChargesAccNo"));
                }
                else
                {
                    labelCreditCardChargesAccNo.Visible = false;
                    luEdtCCAccNo.Visible = false;
                }
                luEdtSAccNo.DataBindings.Clear();
                luEdtSAccNo.DataBindings.Add(new Binding("EditValue", locationTable, "ServiceChargeAccNo")); 
            }
            // The check editor's ValueChecked/ValueUnchecked, set in InitializeComponent, convert
            // between the check state and the stored "T"/"F".
            chkEdtIsActive.DataBindings.Clear();
            chkEdtIsActive.DataBindings.Add(new Binding("EditValue", locationTable, "IsActive"));

            //UDF
            UDFUtil udfUtil = new UDFUtil(myLocationEntity.Command.DBSetting);
            // Adds user-defined-field tabs for the "Location" table to the same tab control, bound
            // to LocationTable.
            udfUtil.SetupTabControl(xtraTabControl, "Location", locationTable);

            // Reads row 0 directly, so LocationTable must hold at least one row here. A null
            // PointPaymentAccNo selects index 0 (pay by method); any stored account selects index
            // 1.
            if (locationTable.Rows[0]["PointPaymentAccNo"] == DBNull.Value)
                rgPointPayment.SelectedIndex = 0;
            else
                rgPointPayment.SelectedIndex = 1;
        }
        
        /// <summary>
        /// Passes the whole form so the utility can reach every control. It needs the DBSetting of
        /// the entity's command.
        /// </summary>
        void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(myLocationEntity.Command.DBSetting);
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Because every editor shares txtedtLocation's BindingManager, this one call pushes all
        /// pending editor values into the current row. It must run before validation and before
        /// IsModified is read.
        /// </summary>
        void EndCurrentEdit() {
            txtedtLocation.BindingManager.EndCurrentEdit();
        }

        /// <summary>
        /// Returns false after showing the message when Save throws AppException. Any other
        /// exception is not caught here and propagates.
        /// </summary>
        bool Save() {
            try {
                myLocationEntity.Save();
            }
            catch (AppException appEx) {
                AppMessage.ShowErrorMessage(appEx.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// myOKButton has DialogResult.OK, so the form would close after this handler. ValidateData
        /// sets DialogResult.None on failure, and a failed save sets it here, which keeps the
        /// dialog open.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e) {
            EndCurrentEdit();

            if (!ValidateData())
                return;

            if (!Save())
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Checks run in a fixed order: the location code first, then, with POS, cash method,
        /// cheque method and rounding account. The first failure shows its message, cancels the
        /// close, focuses the offending editor and stops. All other POS fields may stay empty.
        /// </summary>
        bool ValidateData() {
            if (Locations == string.Empty) {
                AppMessage.ShowMessage(this, Localizer.GetString(LocationStringId.ShowMessage_LocationCode));
                this.DialogResult = DialogResult.None;
                txtedtLocation.Focus();
                return false;
            }
            
            if (myIsPOSTableInstalled) {
                if (this.CashPaymentMethod == DBNull.Value) {
                    AppMessage.ShowMessage(this, Localizer.GetString(LocationStringId.ShowMessage_ChooseCashPaymentMethod));
                    this.DialogResult = DialogResult.None;
                    this.luEdtCashPaymentMethod.Focus();
                    return false;
                }

                if (this.ChequePaymentMethod == DBNull.Value) {
                    AppMessage.ShowMessage(this, Localizer.GetString(LocationStringId.ShowMessage_ChooseChequePaymentMethod));
                    this.DialogResult = DialogResult.None;
                    this.luEdtChequePaymentMethod.Focus();
                    return false;
                }
                
                if (this.RoundingAccNo == DBNull.Value) {
                    AppMessage.ShowMessage(this, Localizer.GetString(LocationStringId.ShowMessage_ChooseRoundingAdjustmentAccNo));
                    this.DialogResult = DialogResult.None;
                    this.luEdtRoundingAccNo.Focus();
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Puts focus on the code editor each time the form is activated.
        /// </summary>
        void DialogLocationMaintenance_Activated(object sender, EventArgs e) {
            txtedtLocation.Focus();
        }
        
        /// <summary>
        /// Commits edits first so that IsModified reflects what is on screen. The save prompt
        /// appears only for a modified record with a non-empty code. Cancel keeps the form open,
        /// Yes saves and keeps it open if saving fails, and any other answer lets it close.
        /// </summary>
        void DialogLocationMaintenance_FormClosing(object sender, FormClosingEventArgs e) {
            EndCurrentEdit();

            if (myLocationEntity.IsModified && myLocationEntity.Location.ToString().Length > 0) {
                DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();

                if (result == DialogResult.Cancel)
                    e.Cancel = true;
                else if (result == DialogResult.Yes) {
                    if (!Save())
                        e.Cancel = true;
                }
            }

            // OnFormClosed hooks run only when nothing has cancelled the close, with the form
            // script first and then the entity script.
            if (!e.Cancel) {
                FormClosedEventArgs args = new FormClosedEventArgs(this, myLocationEntity);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
                myLocationEntity.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Keeps point payment to one target. Index 0 clears the account and allows a method; index
        /// 1 clears the method and allows an account. Clearing writes DBNull into the bound editor,
        /// which reaches the row on the next commit.
        /// </summary>
        void rgPointPayment_SelectedIndexChanged(object sender, EventArgs e) {
            if (rgPointPayment.SelectedIndex == 0) {
                luEdtPointPaymentAccNo.EditValue = DBNull.Value;
                luEdtPointPaymentAccNo.Enabled = false;
                luEdtPointPaymentMethod.Enabled = true;
            } else {
                luEdtPointPaymentMethod.EditValue = DBNull.Value;
                luEdtPointPaymentMethod.Enabled = false;
                luEdtPointPaymentAccNo.Enabled = true;
            }
        }

        /// <summary>
        /// VisibleChanged also fires when the form is hidden. The Visible guard limits OnFormShow
        /// to becoming visible, which can happen more than once if the form is shown again.
        /// </summary>
        private void FormLocationEdit_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible) {
                // Script
                FormShowEventArgs args = new FormShowEventArgs(this, myLocationEntity);
                myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myLocationEntity.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. Key wiring: OK and Cancel carry DialogResult OK/Cancel
        /// and are the Accept/Cancel buttons, OK's Click goes to btnOK_Click, and the check editor
        /// stores "T"/"F". The POS lookups use the "Name" column as both display and value and
        /// accept null input. Activated, FormClosing and VisibleChanged are hooked to this form's
        /// handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLocationEdit));
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblContactPerson = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtedtLocation = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDesc1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtAddress4 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtContactPerson = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPhone2 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtFax1 = new DevExpress.XtraEditors.TextEdit();
            this.txtedtFax2 = new DevExpress.XtraEditors.TextEdit();
            this.lblFax = new System.Windows.Forms.Label();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtedtPostCode = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPagePOSPostingSetting = new DevExpress.XtraTab.XtraTabPage();
            this.luEdtSAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.labelServiceChargeAccNo = new System.Windows.Forms.Label();
            this.luEdtCCAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCreditCardChargesAccNo = new System.Windows.Forms.Label();
            this.luEdtPointPaymentAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.rgPointPayment = new DevExpress.XtraEditors.RadioGroup();
            this.luEdtForfeitedAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblForfeitedAccNo = new System.Windows.Forms.Label();
            this.luEdtDepositAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDepositAccNo = new System.Windows.Forms.Label();
            this.luEdtRoundingAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblRoundingAccNo = new System.Windows.Forms.Label();
            this.luEdtPointPaymentMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.luEdtVoucherForfeitedAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblVoucherPaymentMethod = new System.Windows.Forms.Label();
            this.luEdtChequePaymentMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblChequePaymentMethod = new System.Windows.Forms.Label();
            this.luEdtCashPaymentMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCashPaymentMethod = new System.Windows.Forms.Label();
            this.lookUpEditAreaCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.luEdtAlipayPaymentMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtContactPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageNote.SuspendLayout();
            this.xtraTabPagePOSPostingSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCCAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPointPaymentAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPointPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtForfeitedAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDepositAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtRoundingAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPointPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtVoucherForfeitedAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtChequePaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtAlipayPaymentMethod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.BackColor = Color.Transparent;
            this.lblLocation.Name = "lblLocation";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.BackColor = Color.Transparent;
            this.lblDesc.Name = "lblDesc";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.BackColor = Color.Transparent;
            this.lblPhone.Name = "lblPhone";
            // 
            // lblContactPerson
            // 
            resources.ApplyResources(this.lblContactPerson, "lblContactPerson");
            this.lblContactPerson.BackColor = Color.Transparent;
            this.lblContactPerson.Name = "lblContactPerson";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.BackColor = Color.Transparent;
            this.lblAddress.Name = "lblAddress";
            // 
            // txtedtLocation
            // 
            resources.ApplyResources(this.txtedtLocation, "txtedtLocation");
            this.txtedtLocation.Name = "txtedtLocation";
            // 
            // txtedtDesc1
            // 
            resources.ApplyResources(this.txtedtDesc1, "txtedtDesc1");
            this.txtedtDesc1.Name = "txtedtDesc1";
            // 
            // txtedtDesc2
            // 
            resources.ApplyResources(this.txtedtDesc2, "txtedtDesc2");
            this.txtedtDesc2.Name = "txtedtDesc2";
            // 
            // txtedtAddress1
            // 
            resources.ApplyResources(this.txtedtAddress1, "txtedtAddress1");
            this.txtedtAddress1.Name = "txtedtAddress1";
            // 
            // txtedtAddress2
            // 
            resources.ApplyResources(this.txtedtAddress2, "txtedtAddress2");
            this.txtedtAddress2.Name = "txtedtAddress2";
            // 
            // txtedtAddress3
            // 
            resources.ApplyResources(this.txtedtAddress3, "txtedtAddress3");
            this.txtedtAddress3.Name = "txtedtAddress3";
            // 
            // txtedtAddress4
            // 
            resources.ApplyResources(this.txtedtAddress4, "txtedtAddress4");
            this.txtedtAddress4.Name = "txtedtAddress4";
            // 
            // txtedtContactPerson
            // 
            resources.ApplyResources(this.txtedtContactPerson, "txtedtContactPerson");
            this.txtedtContactPerson.Name = "txtedtContactPerson";
            // 
            // txtedtPhone1
            // 
            resources.ApplyResources(this.txtedtPhone1, "txtedtPhone1");
            this.txtedtPhone1.Name = "txtedtPhone1";
            // 
            // txtedtPhone2
            // 
            resources.ApplyResources(this.txtedtPhone2, "txtedtPhone2");
            this.txtedtPhone2.Name = "txtedtPhone2";
            // 
            // txtedtFax1
            // 
            resources.ApplyResources(this.txtedtFax1, "txtedtFax1");
            this.txtedtFax1.Name = "txtedtFax1";
            // 
            // txtedtFax2
            // 
            resources.ApplyResources(this.txtedtFax2, "txtedtFax2");
            this.txtedtFax2.Name = "txtedtFax2";
            // 
            // lblFax
            // 
            resources.ApplyResources(this.lblFax, "lblFax");
            this.lblFax.BackColor = Color.Transparent;
            this.lblFax.Name = "lblFax";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new EventHandler(this.btnOK_Click);
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txtedtPostCode
            // 
            resources.ApplyResources(this.txtedtPostCode, "txtedtPostCode");
            this.txtedtPostCode.Name = "txtedtPostCode";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl);
            this.panelControl1.Controls.Add(this.lookUpEditAreaCode);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.lblPhone);
            this.panelControl1.Controls.Add(this.lblContactPerson);
            this.panelControl1.Controls.Add(this.lblAddress);
            this.panelControl1.Controls.Add(this.txtedtLocation);
            this.panelControl1.Controls.Add(this.txtedtDesc1);
            this.panelControl1.Controls.Add(this.txtedtDesc2);
            this.panelControl1.Controls.Add(this.txtedtAddress1);
            this.panelControl1.Controls.Add(this.txtedtAddress2);
            this.panelControl1.Controls.Add(this.txtedtAddress3);
            this.panelControl1.Controls.Add(this.txtedtContactPerson);
            this.panelControl1.Controls.Add(this.txtedtPhone1);
            this.panelControl1.Controls.Add(this.txtedtPhone2);
            this.panelControl1.Controls.Add(this.txtedtFax1);
            this.panelControl1.Controls.Add(this.txtedtFax2);
            this.panelControl1.Controls.Add(this.lblFax);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.txtedtPostCode);
            this.panelControl1.Controls.Add(this.txtedtAddress4);
            this.panelControl1.Controls.Add(this.lblLocation);
            this.panelControl1.Controls.Add(this.lblDesc);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageNote;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.xtraTabPageNote,
                this.xtraTabPagePOSPostingSetting});
            // 
            // xtraTabPageNote
            // 
            this.xtraTabPageNote.Controls.Add(this.memoEdtNote);
            this.xtraTabPageNote.Name = "xtraTabPageNote";
            resources.ApplyResources(this.xtraTabPageNote, "xtraTabPageNote");
            // 
            // xtraTabPagePOSPostingSetting
            // 
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtAlipayPaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.label2);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtSAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.labelServiceChargeAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtCCAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.labelCreditCardChargesAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtPointPaymentAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.rgPointPayment);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtForfeitedAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblForfeitedAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtDepositAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblDepositAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtRoundingAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblRoundingAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtPointPaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtVoucherForfeitedAccNo);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblVoucherPaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtChequePaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblChequePaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.luEdtCashPaymentMethod);
            this.xtraTabPagePOSPostingSetting.Controls.Add(this.lblCashPaymentMethod);
            this.xtraTabPagePOSPostingSetting.Name = "xtraTabPagePOSPostingSetting";
            resources.ApplyResources(this.xtraTabPagePOSPostingSetting, "xtraTabPagePOSPostingSetting");
            // 
            // luEdtSAccNo
            // 
            resources.ApplyResources(this.luEdtSAccNo, "luEdtSAccNo");
            this.luEdtSAccNo.Name = "luEdtSAccNo";
            this.luEdtSAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSAccNo.Properties.Buttons"))))});
            this.luEdtSAccNo.Properties.DisplayMember = "Name";
            this.luEdtSAccNo.Properties.ValueMember = "Name";
            // 
            // labelServiceChargeAccNo
            // 
            resources.ApplyResources(this.labelServiceChargeAccNo, "labelServiceChargeAccNo");
            this.labelServiceChargeAccNo.BackColor = Color.Transparent;
            this.labelServiceChargeAccNo.Name = "labelServiceChargeAccNo";
            // 
            // luEdtCCAccNo
            // 
            resources.ApplyResources(this.luEdtCCAccNo, "luEdtCCAccNo");
            this.luEdtCCAccNo.Name = "luEdtCCAccNo";
            this.luEdtCCAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtCCAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCCAccNo.Properties.Buttons"))))});
            this.luEdtCCAccNo.Properties.DisplayMember = "Name";
            this.luEdtCCAccNo.Properties.ValueMember = "Name";
            // 
            // labelCreditCardChargesAccNo
            // 
            resources.ApplyResources(this.labelCreditCardChargesAccNo, "labelCreditCardChargesAccNo");
            this.labelCreditCardChargesAccNo.BackColor = Color.Transparent;
            this.labelCreditCardChargesAccNo.Name = "labelCreditCardChargesAccNo";
            // 
            // luEdtPointPaymentAccNo
            // 
            resources.ApplyResources(this.luEdtPointPaymentAccNo, "luEdtPointPaymentAccNo");
            this.luEdtPointPaymentAccNo.Name = "luEdtPointPaymentAccNo";
            this.luEdtPointPaymentAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtPointPaymentAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtPointPaymentAccNo.Properties.Buttons"))))});
            this.luEdtPointPaymentAccNo.Properties.DisplayMember = "Name";
            this.luEdtPointPaymentAccNo.Properties.ValueMember = "Name";
            // 
            // rgPointPayment
            // 
            resources.ApplyResources(this.rgPointPayment, "rgPointPayment");
            this.rgPointPayment.Name = "rgPointPayment";
            this.rgPointPayment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgPointPayment.Properties.Items"), resources.GetString("rgPointPayment.Properties.Items1")),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgPointPayment.Properties.Items2"), resources.GetString("rgPointPayment.Properties.Items3"))});
            this.rgPointPayment.SelectedIndexChanged += new EventHandler(this.rgPointPayment_SelectedIndexChanged);
            // 
            // luEdtForfeitedAccNo
            // 
            resources.ApplyResources(this.luEdtForfeitedAccNo, "luEdtForfeitedAccNo");
            this.luEdtForfeitedAccNo.Name = "luEdtForfeitedAccNo";
            this.luEdtForfeitedAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtForfeitedAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtForfeitedAccNo.Properties.Buttons"))))});
            this.luEdtForfeitedAccNo.Properties.DisplayMember = "Name";
            this.luEdtForfeitedAccNo.Properties.ValueMember = "Name";
            // 
            // lblForfeitedAccNo
            // 
            resources.ApplyResources(this.lblForfeitedAccNo, "lblForfeitedAccNo");
            this.lblForfeitedAccNo.BackColor = Color.Transparent;
            this.lblForfeitedAccNo.Name = "lblForfeitedAccNo";
            // 
            // luEdtDepositAccNo
            // 
            resources.ApplyResources(this.luEdtDepositAccNo, "luEdtDepositAccNo");
            this.luEdtDepositAccNo.Name = "luEdtDepositAccNo";
            this.luEdtDepositAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtDepositAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDepositAccNo.Properties.Buttons"))))});
            this.luEdtDepositAccNo.Properties.DisplayMember = "Name";
            this.luEdtDepositAccNo.Properties.ValueMember = "Name";
            // 
            // lblDepositAccNo
            // 
            resources.ApplyResources(this.lblDepositAccNo, "lblDepositAccNo");
            this.lblDepositAccNo.BackColor = Color.Transparent;
            this.lblDepositAccNo.Name = "lblDepositAccNo";
            // 
            // luEdtRoundingAccNo
            // 
            resources.ApplyResources(this.luEdtRoundingAccNo, "luEdtRoundingAccNo");
            this.luEdtRoundingAccNo.Name = "luEdtRoundingAccNo";
            this.luEdtRoundingAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtRoundingAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtRoundingAccNo.Properties.Buttons"))))});
            this.luEdtRoundingAccNo.Properties.DisplayMember = "Name";
            this.luEdtRoundingAccNo.Properties.ValueMember = "Name";
            // 
            // lblRoundingAccNo
            // 
            resources.ApplyResources(this.lblRoundingAccNo, "lblRoundingAccNo");
            this.lblRoundingAccNo.BackColor = Color.Transparent;
            this.lblRoundingAccNo.Name = "lblRoundingAccNo";
            // 
            // luEdtPointPaymentMethod
            // 
            resources.ApplyResources(this.luEdtPointPaymentMethod, "luEdtPointPaymentMethod");
            this.luEdtPointPaymentMethod.Name = "luEdtPointPaymentMethod";
            this.luEdtPointPaymentMethod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtPointPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtPointPaymentMethod.Properties.Buttons"))))});
            this.luEdtPointPaymentMethod.Properties.DisplayMember = "Name";
            this.luEdtPointPaymentMethod.Properties.ValueMember = "Name";
            // 
            // luEdtVoucherForfeitedAccNo
            // 
            resources.ApplyResources(this.luEdtVoucherForfeitedAccNo, "luEdtVoucherForfeitedAccNo");
            this.luEdtVoucherForfeitedAccNo.Name = "luEdtVoucherForfeitedAccNo";
            this.luEdtVoucherForfeitedAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtVoucherForfeitedAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtVoucherForfeitedAccNo.Properties.Buttons"))))});
            this.luEdtVoucherForfeitedAccNo.Properties.DisplayMember = "Name";
            this.luEdtVoucherForfeitedAccNo.Properties.ValueMember = "Name";
            // 
            // lblVoucherPaymentMethod
            // 
            resources.ApplyResources(this.lblVoucherPaymentMethod, "lblVoucherPaymentMethod");
            this.lblVoucherPaymentMethod.BackColor = Color.Transparent;
            this.lblVoucherPaymentMethod.Name = "lblVoucherPaymentMethod";
            // 
            // luEdtChequePaymentMethod
            // 
            resources.ApplyResources(this.luEdtChequePaymentMethod, "luEdtChequePaymentMethod");
            this.luEdtChequePaymentMethod.Name = "luEdtChequePaymentMethod";
            this.luEdtChequePaymentMethod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtChequePaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtChequePaymentMethod.Properties.Buttons"))))});
            this.luEdtChequePaymentMethod.Properties.DisplayMember = "Name";
            this.luEdtChequePaymentMethod.Properties.ValueMember = "Name";
            // 
            // lblChequePaymentMethod
            // 
            resources.ApplyResources(this.lblChequePaymentMethod, "lblChequePaymentMethod");
            this.lblChequePaymentMethod.BackColor = Color.Transparent;
            this.lblChequePaymentMethod.Name = "lblChequePaymentMethod";
            // 
            // luEdtCashPaymentMethod
            // 
            resources.ApplyResources(this.luEdtCashPaymentMethod, "luEdtCashPaymentMethod");
            this.luEdtCashPaymentMethod.Name = "luEdtCashPaymentMethod";
            this.luEdtCashPaymentMethod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtCashPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCashPaymentMethod.Properties.Buttons"))))});
            this.luEdtCashPaymentMethod.Properties.DisplayMember = "Name";
            this.luEdtCashPaymentMethod.Properties.ValueMember = "Name";
            // 
            // lblCashPaymentMethod
            // 
            resources.ApplyResources(this.lblCashPaymentMethod, "lblCashPaymentMethod");
            this.lblCashPaymentMethod.BackColor = Color.Transparent;
            this.lblCashPaymentMethod.Name = "lblCashPaymentMethod";
            // 
            // lookUpEditAreaCode
            // 
            resources.ApplyResources(this.lookUpEditAreaCode, "lookUpEditAreaCode");
            this.lookUpEditAreaCode.Name = "lookUpEditAreaCode";
            this.lookUpEditAreaCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAreaCode.Properties.Buttons"))))});
            this.lookUpEditAreaCode.Properties.NullText = resources.GetString("lookUpEditAreaCode.Properties.NullText");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // luEdtAlipayPaymentMethod
            // 
            resources.ApplyResources(this.luEdtAlipayPaymentMethod, "luEdtAlipayPaymentMethod");
            this.luEdtAlipayPaymentMethod.Name = "luEdtAlipayPaymentMethod";
            this.luEdtAlipayPaymentMethod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtAlipayPaymentMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons"))))});
            this.luEdtAlipayPaymentMethod.Properties.DisplayMember = "Name";
            this.luEdtAlipayPaymentMethod.Properties.ValueMember = "Name";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.Name = "label2";
            // 
            // FormLocationEdit
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLocationEdit";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.DialogLocationMaintenance_Activated);
            this.FormClosing += new FormClosingEventHandler(this.DialogLocationMaintenance_FormClosing);
            this.VisibleChanged += new EventHandler(this.FormLocationEdit_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtAddress4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtContactPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPhone2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFax2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageNote.ResumeLayout(false);
            this.xtraTabPagePOSPostingSetting.ResumeLayout(false);
            this.xtraTabPagePOSPostingSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCCAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPointPaymentAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPointPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtForfeitedAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDepositAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtRoundingAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtPointPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtVoucherForfeitedAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtChequePaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCashPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtAlipayPaymentMethod.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Being nested lets it return the form's private panel, tab control and DBSetting to
        /// scripts, and each hook gets one of the subclasses below.
        /// </summary>
        public class FormEventArgs {
            protected FormLocationEdit myForm;
            protected LocationEntity myLocation;

            public FormEventArgs(FormLocationEdit form, LocationEntity doc) {
                myForm = form;
                myLocation = doc;
            }

            public FormLocationEdit Form {
                get { return myForm; }
            }

            /// <summary>
            /// panelControl1 holds the header editors and the tab control, so scripts can add
            /// controls above the tabs.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl HeaderPanel {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl {
                get { return myForm.xtraTabControl; }

            }

            public LocationEntity Location {
                get { return myLocation; }
            }

            /// <summary>
            /// Reads through the entity each time rather than holding its own table reference.
            /// </summary>
            public DataTable LocationTable {
                get { return myLocation.LocationTable; }
            }

            /// <summary>
            /// Taken from the form's cached field, which the constructor copies from the entity's
            /// command.
            /// </summary>
            public DBSetting DBSetting {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Adds nothing to its base. Its type is what the constructor passes to RunMethod as the
        /// parameter type for "OnFormInitialize".
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormLocationEdit form, LocationEntity doc)
                : base(form, doc) {
            }
        }

        /// <summary>
        /// Passed by type to RunMethod for "OnFormShow" each time the form becomes visible.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs {
            public FormShowEventArgs(FormLocationEdit form, LocationEntity doc)
                : base(form, doc) {
            }
        }

        /// <summary>
        /// Passed by type to RunMethod for "OnFormClosed" once closing has not been cancelled.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(FormLocationEdit form, LocationEntity doc)
                : base(form, doc) {
            }
        }
    }
}
