/*
 * Edits one fixed-asset disposal held in the entity's dtblFADisposal table by binding each editor
 * to a column of that table. The constructor binds the editors, applies field formatting, builds
 * the account lookup, and hides the local-currency panel when multi-currency is off. Load fills in
 * currency details and registers a license listener, which Dispose removes again. Choosing an
 * account loads its currency code and today's bank buy rate. The local value is recomputed as
 * disposal value times rate whenever either field is validated. OK commits and saves through the
 * entity, and Closing may ask to save or may cancel the close.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.GL.FADisposal
{
    [SingleInstanceThreadForm]
    public class FormFADisposalEntry : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Source of the bound DataTable, the currency lookup and the Save call; the form never
        /// writes to the database itself.
        /// </summary>
        private FADisposalEntity myFADisposalEntity;
        /// <summary>
        /// Kept in a field so Dispose can pass the same delegate instance to RemoveListener that
        /// Load passed to AddListener.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Read by LoadCurrencyInfo to decide whether the rate field is editable.
        /// </summary>
        protected GeneralSetting myGeneralSetting;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.PanelControl panButton;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luEdtFixedAssetAccNo;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private DevExpress.XtraEditors.TextEdit txtDisposalValue;
        private DevExpress.XtraEditors.DateEdit dateEditTransDate;
        private DevExpress.XtraEditors.PanelControl panLocalCurr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit txtCurrencyRate;
        private DevExpress.XtraEditors.TextEdit txtLocalDisposalValue;
        private DevExpress.XtraEditors.TextEdit txtCurrencyCode;
        private System.Windows.Forms.Label label7;

        #region Constructor

        /// <summary>
        /// BindingData runs here, before Load, so LoadCurrencyInfo(true) in Load already sees the
        /// account value bound from the row.
        /// </summary>
        public FormFADisposalEntry(DBSetting dbSetting, FADisposalEntity FADisposalEntity)
        {
            InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            this.myFADisposalEntity = FADisposalEntity;

            this.BindingData();            
            this.InitializeFormControl();

            new FixedAssetAccountLookupEditBuilder().BuildLookupEdit(luEdtFixedAssetAccNo.Properties, FADisposalEntity.FADisposal.DBSetting);

            SetModuleFeatures();

            Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Fixed_Asset_Disposal_Entry.htm");
        }

        #endregion

        /// <summary>
        /// Catch license setting changed event, and refresh the screen
        /// </summary>
        /// <param name="controller"></param>
        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeatures on the thread that owns the form's controls, so
            // the layout change does not run inside the controller's notification call.
            this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
        }

        /// <summary>
        /// Hide the local currency panel when multi-currency is not enabled
        /// </summary>
        private void SetModuleFeatures()
        {
            // Shrinks both panTop and the form by the panel's height; for example, a 300 px form
            // with a 60 px panel becomes 240 px high.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.panLocalCurr.Visible = false;
                this.panTop.Size = new System.Drawing.Size(this.panTop.Width, this.panTop.Height - this.panLocalCurr.Height);
                this.Size = new System.Drawing.Size(this.Width, this.Height - this.panLocalCurr.Height);
            }
        }

        private void InitializeFormControl()
        {
            // Each AddField pairs a bound column name with a category string, and InitControls
            // then applies them to the controls on this form.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("DisposalValue", "Currency");
            formControlUtil.AddField("LocalDisposalValue", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Binding the control to DataTable for purpose of Load and Save data from and to Database 
        /// </summary>
        private void BindingData()
        {
            DataTable myDataTable = myFADisposalEntity.dtblFADisposal;                    // Get DataTable from FA object

            // Clearing first matters because WinForms throws when the same property is bound
            // twice, so BindingData can be called again on the same controls.
            luEdtFixedAssetAccNo.DataBindings.Clear();
            luEdtFixedAssetAccNo.DataBindings.Add(new Binding("EditValue", myDataTable, "FixedAssetAccNo"));

            txtDesc.DataBindings.Clear();
            txtDesc.DataBindings.Add(new Binding("EditValue", myDataTable, "Description"));

            dateEditTransDate.DataBindings.Clear();
            dateEditTransDate.DataBindings.Add(new Binding("EditValue", myDataTable, "TransDate"));            

            txtDisposalValue.DataBindings.Clear();
            txtDisposalValue.DataBindings.Add(new Binding("EditValue", myDataTable, "DisposalValue"));

            txtCurrencyRate.DataBindings.Clear();
            txtCurrencyRate.DataBindings.Add(new Binding("EditValue", myDataTable, "CurrencyRate"));

            txtCurrencyCode.DataBindings.Clear();
            txtCurrencyCode.DataBindings.Add(new Binding("EditValue", myDataTable, "CurrencyCode"));

            txtLocalDisposalValue.DataBindings.Clear();
            txtLocalDisposalValue.DataBindings.Add(new Binding("EditValue", myDataTable, "LocalDisposalValue"));
        }

        #region FormEvents

        private void FormFADisposalEntry_Load(object sender, System.EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // Passing true fills the currency code and the rate's read-only state but keeps the
            // rate already stored in the row.
            LoadCurrencyInfo(true);

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);

            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);                
        }

        private void sBtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Performs other method to ensure all bind data get saved successful
        /// </summary>
        /// <returns>return true if successful, false otherwise</returns>
        private bool Save()
        {
            try
            {
                // Only AppException is caught and shown; any other exception propagates out of
                // Save to the caller.
                myFADisposalEntity.Save();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Validate data entered by user, and accept current edit to DataTable
        /// </summary>
        /// <returns>true if no mandatory field left empty, false otherwise</returns>
        private bool EndCurrentEdit()
        {
            // The transaction date is the only field checked; when it is empty, the pending edit
            // is not committed.
            if (dateEditTransDate.EditValue == DBNull.Value)
                return false;

            // All editors bind to the same DataTable through the form's BindingContext, so ending
            // the edit through this one manager pushes every pending field value into the row.
            this.luEdtFixedAssetAccNo.BindingManager.EndCurrentEdit();                     // EndCurrentEdit to ensure fixed asset account data safely update to DataTable

            return true;
        }

        private void sBtnOK_Click(object sender, System.EventArgs e)
        {
            // The save is attempted only after a valid date; Close then runs the Closing handler
            // again.
            if (this.EndCurrentEdit() == true)
            {
                if (this.Save() == true)
                {
                    this.Close();                                                         // Close window if save successful
                }
            }
            else
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FADisposalStringId.ErrorMessage_InvalidTransactionDate));
                this.dateEditTransDate.Focus();
            }
        }

        private void sBtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FormFADisposalEntry_Closing(object sender, CancelEventArgs e)
        {
            if (this.EndCurrentEdit() == false)
            {
                // A row whose DisposalKey is "-1" closes without any prompt even though the date
                // is empty.
                if (myFADisposalEntity.dtblFADisposal.Rows[0]["DisposalKey"].ToString() == "-1")
                    return;
                // No lets the close go ahead. Yes shows the date error and keeps the form open.
                // Any other answer, such as Cancel, also keeps the form open.
                DialogResult dateSelect = AppMessage.ShowConfirmSaveChangesMessage();
                if (dateSelect == DialogResult.No)
                    return;
                if (dateSelect == DialogResult.Yes)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FADisposalStringId.ErrorMessage_InvalidTransactionDate));
                    this.dateEditTransDate.Focus();
                }
                e.Cancel = true;
                return;
            }

            // Prompts only for modified rows whose key is not "-1". Cancel keeps the form open,
            // Yes keeps it open only if the save fails, and No closes without saving.
            if (myFADisposalEntity.IsModified == true && myFADisposalEntity.dtblFADisposal.Rows[0]["DisposalKey"].ToString() != "-1")
            {
                DialogResult userSelect = AppMessage.ShowConfirmSaveChangesMessage(); //show warning message if user never save changes
                if (userSelect == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (userSelect == DialogResult.Yes && this.Save() == false)
                    e.Cancel = true;
            }            
        }        
        #endregion

        #region Lookup Edit Events

        private void luEdtFixedAssetAccNo_EditValueChanged(object sender, EventArgs e)
        {
            // Passing false fetches a fresh rate, replacing whatever rate the user had typed.
            LoadCurrencyInfo(false);
        }

        private void LoadCurrencyInfo(bool forView)
        {
            // With no account selected, the currency code, rate and read-only state are all left
            // unchanged.
            if (luEdtFixedAssetAccNo.EditValue != null && luEdtFixedAssetAccNo.EditValue != DBNull.Value)
            {
                txtCurrencyCode.EditValue = myFADisposalEntity.GetCurrencyCode(luEdtFixedAssetAccNo.EditValue.ToString());

                Currency currency = Currency.Create(myFADisposalEntity.FADisposal.DBSetting);
                if (!forView)
                {
                    // The rate is looked up for DateTime.Today, not for the transaction date in
                    // dateEditTransDate.
                    txtCurrencyRate.EditValue = currency.GetBankBuyRate(txtCurrencyCode.EditValue.ToString(), DateTime.Today);
                    // Called directly with nulls so that the local value is recomputed from the
                    // new rate; the handler uses neither argument.
                    txtCurrencyRate_Validated(null, null);
                }                

                // A rate for the local currency is locked against editing; other currencies allow
                // it to be typed.
                if (txtCurrencyCode.EditValue.ToString() == myGeneralSetting.LocalCurrencyCode.ToString())
                    txtCurrencyRate.Properties.ReadOnly = true;                
                else
                    txtCurrencyRate.Properties.ReadOnly = false;
            }
        }        

        #endregion

        private void txtDisposalValue_Validated(object sender, EventArgs e)
        {
            // When multi-currency is off, the panel is made visible only for the assignment below
            // and hidden again straight after, so it ends hidden.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.panLocalCurr.Visible = true;
            }

            // For example, a disposal value of 1000 at rate 4.2 gives a local value of 4200.
            txtLocalDisposalValue.EditValue = CYDETOR.Data.Convert.ToDecimal(txtDisposalValue.EditValue) * CYDETOR.Data.Convert.ToDecimal(txtCurrencyRate.EditValue);

            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.panLocalCurr.Visible = false;
            }
        }

        private void txtCurrencyRate_Validated(object sender, EventArgs e)
        {
            // A negative rate shows an error and returns before recomputing, so the local value
            // keeps its previous figure. A rate of 0 passes and gives a local value of 0.
            if (CYDETOR.Data.Convert.ToDecimal(txtCurrencyRate.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(FADisposalStringId.ErrorMessage_CurrencyRateCannotLessThan0));
                txtCurrencyRate.Focus();
                return;
            }
           
            txtLocalDisposalValue.EditValue = CYDETOR.Data.Convert.ToDecimal(txtDisposalValue.EditValue) * CYDETOR.Data.Convert.ToDecimal(txtCurrencyRate.EditValue);
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed before the components are disposed, so that later license
            // changes no longer call back into this form.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Most texts, sizes and positions come from the form's resources. This method also wires
        /// the EditValueChanged, Validated, Click, Load and Closing handlers above, and sets
        /// sBtnCancel as the form's CancelButton, which triggers a click on it when Esc is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFADisposalEntry));
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.luEdtFixedAssetAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.txtDisposalValue = new DevExpress.XtraEditors.TextEdit();
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.panLocalCurr = new DevExpress.XtraEditors.PanelControl();
            this.txtCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLocalDisposalValue = new DevExpress.XtraEditors.TextEdit();
            this.txtCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dateEditTransDate = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panButton = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtFixedAssetAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisposalValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLocalCurr)).BeginInit();
            this.panLocalCurr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalDisposalValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTransDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTransDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).BeginInit();
            this.panButton.SuspendLayout();
            this.SuspendLayout();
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // luEdtFixedAssetAccNo
            // 
            resources.ApplyResources(this.luEdtFixedAssetAccNo, "luEdtFixedAssetAccNo");
            this.luEdtFixedAssetAccNo.Name = "luEdtFixedAssetAccNo";
            this.luEdtFixedAssetAccNo.Properties.AccessibleDescription = resources.GetString("luEdtFixedAssetAccNo.Properties.AccessibleDescription");
            this.luEdtFixedAssetAccNo.Properties.AccessibleName = resources.GetString("luEdtFixedAssetAccNo.Properties.AccessibleName");
            this.luEdtFixedAssetAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("luEdtFixedAssetAccNo.Properties.AutoHeight")));
            this.luEdtFixedAssetAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtFixedAssetAccNo.Properties.Buttons"))))});
            this.luEdtFixedAssetAccNo.Properties.NullValuePrompt = resources.GetString("luEdtFixedAssetAccNo.Properties.NullValuePrompt");
            this.luEdtFixedAssetAccNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luEdtFixedAssetAccNo.Properties.NullValuePromptShowForEmptyValue")));
            this.luEdtFixedAssetAccNo.EditValueChanged += new System.EventHandler(this.luEdtFixedAssetAccNo_EditValueChanged);
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.AccessibleDescription = resources.GetString("txtDesc.Properties.AccessibleDescription");
            this.txtDesc.Properties.AccessibleName = resources.GetString("txtDesc.Properties.AccessibleName");
            this.txtDesc.Properties.AutoHeight = ((bool)(resources.GetObject("txtDesc.Properties.AutoHeight")));
            this.txtDesc.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDesc.Properties.Mask.AutoComplete")));
            this.txtDesc.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDesc.Properties.Mask.BeepOnError")));
            this.txtDesc.Properties.Mask.EditMask = resources.GetString("txtDesc.Properties.Mask.EditMask");
            this.txtDesc.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDesc.Properties.Mask.IgnoreMaskBlank")));
            this.txtDesc.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDesc.Properties.Mask.MaskType")));
            this.txtDesc.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDesc.Properties.Mask.PlaceHolder")));
            this.txtDesc.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDesc.Properties.Mask.SaveLiteral")));
            this.txtDesc.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDesc.Properties.Mask.ShowPlaceHolders")));
            this.txtDesc.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDesc.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDesc.Properties.NullValuePrompt = resources.GetString("txtDesc.Properties.NullValuePrompt");
            this.txtDesc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDesc.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // txtDisposalValue
            // 
            resources.ApplyResources(this.txtDisposalValue, "txtDisposalValue");
            this.txtDisposalValue.Name = "txtDisposalValue";
            this.txtDisposalValue.Properties.AccessibleDescription = resources.GetString("txtDisposalValue.Properties.AccessibleDescription");
            this.txtDisposalValue.Properties.AccessibleName = resources.GetString("txtDisposalValue.Properties.AccessibleName");
            this.txtDisposalValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtDisposalValue.Properties.AutoHeight")));
            this.txtDisposalValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDisposalValue.Properties.Mask.AutoComplete")));
            this.txtDisposalValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtDisposalValue.Properties.Mask.BeepOnError")));
            this.txtDisposalValue.Properties.Mask.EditMask = resources.GetString("txtDisposalValue.Properties.Mask.EditMask");
            this.txtDisposalValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDisposalValue.Properties.Mask.IgnoreMaskBlank")));
            this.txtDisposalValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDisposalValue.Properties.Mask.MaskType")));
            this.txtDisposalValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtDisposalValue.Properties.Mask.PlaceHolder")));
            this.txtDisposalValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDisposalValue.Properties.Mask.SaveLiteral")));
            this.txtDisposalValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDisposalValue.Properties.Mask.ShowPlaceHolders")));
            this.txtDisposalValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDisposalValue.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtDisposalValue.Properties.NullValuePrompt = resources.GetString("txtDisposalValue.Properties.NullValuePrompt");
            this.txtDisposalValue.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtDisposalValue.Properties.NullValuePromptShowForEmptyValue")));
            this.txtDisposalValue.Validated += new System.EventHandler(this.txtDisposalValue_Validated);
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.panLocalCurr);
            this.panTop.Controls.Add(this.dateEditTransDate);
            this.panTop.Controls.Add(this.label1);
            this.panTop.Controls.Add(this.txtDisposalValue);
            this.panTop.Controls.Add(this.label2);
            this.panTop.Controls.Add(this.label4);
            this.panTop.Controls.Add(this.txtDesc);
            this.panTop.Controls.Add(this.luEdtFixedAssetAccNo);
            this.panTop.Controls.Add(this.label3);
            this.panTop.Name = "panTop";
            // 
            // panLocalCurr
            // 
            resources.ApplyResources(this.panLocalCurr, "panLocalCurr");
            this.panLocalCurr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLocalCurr.Controls.Add(this.txtCurrencyCode);
            this.panLocalCurr.Controls.Add(this.label7);
            this.panLocalCurr.Controls.Add(this.txtLocalDisposalValue);
            this.panLocalCurr.Controls.Add(this.txtCurrencyRate);
            this.panLocalCurr.Controls.Add(this.label5);
            this.panLocalCurr.Controls.Add(this.label6);
            this.panLocalCurr.Name = "panLocalCurr";
            // 
            // txtCurrencyCode
            // 
            resources.ApplyResources(this.txtCurrencyCode, "txtCurrencyCode");
            this.txtCurrencyCode.Name = "txtCurrencyCode";
            this.txtCurrencyCode.Properties.AccessibleDescription = resources.GetString("txtCurrencyCode.Properties.AccessibleDescription");
            this.txtCurrencyCode.Properties.AccessibleName = resources.GetString("txtCurrencyCode.Properties.AccessibleName");
            this.txtCurrencyCode.Properties.AllowFocused = false;
            this.txtCurrencyCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtCurrencyCode.Properties.AutoHeight")));
            this.txtCurrencyCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtCurrencyCode.Properties.Mask.AutoComplete")));
            this.txtCurrencyCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtCurrencyCode.Properties.Mask.BeepOnError")));
            this.txtCurrencyCode.Properties.Mask.EditMask = resources.GetString("txtCurrencyCode.Properties.Mask.EditMask");
            this.txtCurrencyCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtCurrencyCode.Properties.Mask.IgnoreMaskBlank")));
            this.txtCurrencyCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtCurrencyCode.Properties.Mask.MaskType")));
            this.txtCurrencyCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtCurrencyCode.Properties.Mask.PlaceHolder")));
            this.txtCurrencyCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtCurrencyCode.Properties.Mask.SaveLiteral")));
            this.txtCurrencyCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtCurrencyCode.Properties.Mask.ShowPlaceHolders")));
            this.txtCurrencyCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtCurrencyCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtCurrencyCode.Properties.NullValuePrompt = resources.GetString("txtCurrencyCode.Properties.NullValuePrompt");
            this.txtCurrencyCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtCurrencyCode.Properties.NullValuePromptShowForEmptyValue")));
            this.txtCurrencyCode.Properties.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // txtLocalDisposalValue
            // 
            resources.ApplyResources(this.txtLocalDisposalValue, "txtLocalDisposalValue");
            this.txtLocalDisposalValue.Name = "txtLocalDisposalValue";
            this.txtLocalDisposalValue.Properties.AccessibleDescription = resources.GetString("txtLocalDisposalValue.Properties.AccessibleDescription");
            this.txtLocalDisposalValue.Properties.AccessibleName = resources.GetString("txtLocalDisposalValue.Properties.AccessibleName");
            this.txtLocalDisposalValue.Properties.AllowFocused = false;
            this.txtLocalDisposalValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.AutoHeight")));
            this.txtLocalDisposalValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.AutoComplete")));
            this.txtLocalDisposalValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.BeepOnError")));
            this.txtLocalDisposalValue.Properties.Mask.EditMask = resources.GetString("txtLocalDisposalValue.Properties.Mask.EditMask");
            this.txtLocalDisposalValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.IgnoreMaskBlank")));
            this.txtLocalDisposalValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.MaskType")));
            this.txtLocalDisposalValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.PlaceHolder")));
            this.txtLocalDisposalValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.SaveLiteral")));
            this.txtLocalDisposalValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.ShowPlaceHolders")));
            this.txtLocalDisposalValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtLocalDisposalValue.Properties.NullValuePrompt = resources.GetString("txtLocalDisposalValue.Properties.NullValuePrompt");
            this.txtLocalDisposalValue.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtLocalDisposalValue.Properties.NullValuePromptShowForEmptyValue")));
            this.txtLocalDisposalValue.Properties.ReadOnly = true;
            // 
            // txtCurrencyRate
            // 
            resources.ApplyResources(this.txtCurrencyRate, "txtCurrencyRate");
            this.txtCurrencyRate.Name = "txtCurrencyRate";
            this.txtCurrencyRate.Properties.AccessibleDescription = resources.GetString("txtCurrencyRate.Properties.AccessibleDescription");
            this.txtCurrencyRate.Properties.AccessibleName = resources.GetString("txtCurrencyRate.Properties.AccessibleName");
            this.txtCurrencyRate.Properties.AutoHeight = ((bool)(resources.GetObject("txtCurrencyRate.Properties.AutoHeight")));
            this.txtCurrencyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtCurrencyRate.Properties.Mask.AutoComplete")));
            this.txtCurrencyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtCurrencyRate.Properties.Mask.BeepOnError")));
            this.txtCurrencyRate.Properties.Mask.EditMask = resources.GetString("txtCurrencyRate.Properties.Mask.EditMask");
            this.txtCurrencyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtCurrencyRate.Properties.Mask.IgnoreMaskBlank")));
            this.txtCurrencyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtCurrencyRate.Properties.Mask.MaskType")));
            this.txtCurrencyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtCurrencyRate.Properties.Mask.PlaceHolder")));
            this.txtCurrencyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtCurrencyRate.Properties.Mask.SaveLiteral")));
            this.txtCurrencyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtCurrencyRate.Properties.Mask.ShowPlaceHolders")));
            this.txtCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtCurrencyRate.Properties.NullValuePrompt = resources.GetString("txtCurrencyRate.Properties.NullValuePrompt");
            this.txtCurrencyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtCurrencyRate.Properties.NullValuePromptShowForEmptyValue")));
            this.txtCurrencyRate.Validated += new System.EventHandler(this.txtCurrencyRate_Validated);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // dateEditTransDate
            // 
            resources.ApplyResources(this.dateEditTransDate, "dateEditTransDate");
            this.dateEditTransDate.Name = "dateEditTransDate";
            this.dateEditTransDate.Properties.AccessibleDescription = resources.GetString("dateEditTransDate.Properties.AccessibleDescription");
            this.dateEditTransDate.Properties.AccessibleName = resources.GetString("dateEditTransDate.Properties.AccessibleName");
            this.dateEditTransDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTransDate.Properties.AutoHeight")));
            this.dateEditTransDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTransDate.Properties.Buttons"))))});
            this.dateEditTransDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTransDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTransDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTransDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTransDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTransDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTransDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTransDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTransDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTransDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTransDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTransDate.Properties.Mask.AutoComplete")));
            this.dateEditTransDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTransDate.Properties.Mask.BeepOnError")));
            this.dateEditTransDate.Properties.Mask.EditMask = resources.GetString("dateEditTransDate.Properties.Mask.EditMask");
            this.dateEditTransDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTransDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTransDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTransDate.Properties.Mask.MaskType")));
            this.dateEditTransDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTransDate.Properties.Mask.PlaceHolder")));
            this.dateEditTransDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTransDate.Properties.Mask.SaveLiteral")));
            this.dateEditTransDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTransDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTransDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTransDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTransDate.Properties.NullValuePrompt = resources.GetString("dateEditTransDate.Properties.NullValuePrompt");
            this.dateEditTransDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTransDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panButton
            // 
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.sBtnCancel);
            this.panButton.Controls.Add(this.sBtnOK);
            this.panButton.Name = "panButton";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // FormFADisposalEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFADisposalEntry";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFADisposalEntry_Closing);
            this.Load += new System.EventHandler(this.FormFADisposalEntry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.luEdtFixedAssetAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisposalValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panLocalCurr)).EndInit();
            this.panLocalCurr.ResumeLayout(false);
            this.panLocalCurr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalDisposalValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTransDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTransDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButton)).EndInit();
            this.panButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
