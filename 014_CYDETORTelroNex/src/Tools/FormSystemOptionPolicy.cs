/*
 * Shows a fixed-size dialog that loads system-wide policy values from a database-backed registry
 * into three check boxes and eight combo boxes, lets the user edit them or reset them to defaults,
 * and writes them all back when OK is clicked. The constructor fills every combo with the
 * localized names of UseSettingOptions and then selects the stored integer as the index, so the
 * stored values are list positions. sbtnOK_Click saves each combo's SelectedIndex and each check
 * box's state through the same registry object, then closes the dialog. Cancel closes it without
 * saving. The location access-right check box controls whether the data-entry location filter box
 * can be used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.GL;

using Newtonsoft.Json;




namespace CYDETOR.TelroNex.Tools
{
    public class FormSystemOptionPolicy : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Registry handle built from the DBSetting passed to the constructor; the constructor
		/// reads through it and sbtnOK_Click writes through it.
		/// </summary>
		private CYDETOR.Data.DBRegistry myReg;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpCtrlInvoicing;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostToGL;
        private DevExpress.XtraEditors.GroupControl grpCtrlGeneral;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPostToStock;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnablePrintedDocumentAccessRights;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnableFilterByCurrentUserLocationAccessRights;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCanEditUnitPrice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtShowSummaryFooter;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtShowInstantInfo;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCanEditTransferredDocuments;
        private DevExpress.XtraEditors.SimpleButton sbtnOpenUserAccessRights;
        private DevExpress.XtraEditors.SimpleButton sbtnOpenOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnUseDefaultSettings;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnableFilterByCurrentUserLocationInDataEntry;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCanEditPostToGL;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCanEditPostToStock;

        public FormSystemOptionPolicy(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            this.Icon = CYDETOR.TelroNex.Application.Icon;

			myReg = DBRegistry.Create(dbSetting);

            // The data-entry box is loaded before the access-right box so that the handler call
            // below can override it when the access-right box ends up unchecked.
            ckEdtEnablePrintedDocumentAccessRights.Checked = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnablePrintedDocumentAccessRight());
            ckEdtEnableFilterByCurrentUserLocationInDataEntry.Checked = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry());
            ckEdtEnableFilterByCurrentUserLocationAccessRights.Checked = myReg.GetBoolean(new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight());
            // Called directly because CheckedChanged only fires when the value changes; if the
            // stored value is false, the box stays at its initial unchecked state, no event fires,
            // and the data-entry box would otherwise stay enabled. For example, with stored values
            // data-entry=true and access-right=false, this call disables the data-entry box and
            // unchecks it.
            ckEdtEnableFilterByCurrentUserLocationAccessRights_CheckedChanged(ckEdtEnableFilterByCurrentUserLocationAccessRights, EventArgs.Empty);
            // Each list is cleared to drop the two items InitializeComponent loaded from resources
            // and is refilled with GetEnumStrings, so a selected index lines up with that returned
            // list.
            cbEdtPostToGL.Properties.Items.Clear();
            cbEdtPostToGL.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtPostToStock.Properties.Items.Clear();
            cbEdtPostToStock.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtCanEditUnitPrice.Properties.Items.Clear();
            cbEdtCanEditUnitPrice.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtCanEditTransferredDocuments.Properties.Items.Clear();
            cbEdtCanEditTransferredDocuments.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtShowInstantInfo.Properties.Items.Clear();
            cbEdtShowInstantInfo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtShowSummaryFooter.Properties.Items.Clear();
            cbEdtShowSummaryFooter.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtCanEditPostToGL.Properties.Items.Clear();
            cbEdtCanEditPostToGL.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));
            cbEdtCanEditPostToStock.Properties.Items.Clear();
            cbEdtCanEditPostToStock.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UseSettingOptions)));

            // The registry holds the list index itself, the same integer sbtnOK_Click writes back,
            // so reading and writing round-trip without conversion.
            cbEdtPostToGL.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.PostToGL());
            cbEdtPostToStock.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.PostToStock());
            cbEdtCanEditUnitPrice.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditUnitPrice());
            cbEdtCanEditTransferredDocuments.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditTransferredDocuments());
            cbEdtShowInstantInfo.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.ShowInstantInfo());
            cbEdtShowSummaryFooter.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.ShowSummaryFooter());
            cbEdtCanEditPostToGL.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditPostToGL());
            cbEdtCanEditPostToStock.SelectedIndex = myReg.GetInt32(new RegistryID.SystemOptionPolicy.CanEditPostToStock());
			// Attaches the help page to the header panel through the application's help provider.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "System_Option_Policy.htm");

            // Records that the window was opened, with the localized message formatted with the
            // current login user ID; the other arguments are passed as empty strings and zeros.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedSystemOptionPolicyWindow
                , CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID), "");
        }

        /// <summary>
        /// Writes eleven values, each through a new registry ID object whose NewValue is set before
        /// SetValue. If a SetValue call throws, the values after it are not written and
        /// DialogResult is not set, so the dialog stays open.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // One variable is reused, but each step assigns a new ID object, so no NewValue
            // carries over from the previous setting.
            BaseRegistryID reg;
            
            reg = new RegistryID.SystemOptionPolicy.EnablePrintedDocumentAccessRight();
            reg.NewValue = ckEdtEnablePrintedDocumentAccessRights.Checked;
            myReg.SetValue(reg);
            
            reg = new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight();
            reg.NewValue = ckEdtEnableFilterByCurrentUserLocationAccessRights.Checked;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry();
            reg.NewValue = ckEdtEnableFilterByCurrentUserLocationInDataEntry.Checked;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.PostToGL();
            reg.NewValue = cbEdtPostToGL.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.PostToStock();
            reg.NewValue = cbEdtPostToStock.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.CanEditUnitPrice();
            reg.NewValue = cbEdtCanEditUnitPrice.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.CanEditTransferredDocuments();
            reg.NewValue = cbEdtCanEditTransferredDocuments.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.ShowInstantInfo();
            reg.NewValue = cbEdtShowInstantInfo.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.ShowSummaryFooter();
            reg.NewValue = cbEdtShowSummaryFooter.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.CanEditPostToGL();
            reg.NewValue = cbEdtCanEditPostToGL.SelectedIndex;
            myReg.SetValue(reg);

            reg = new RegistryID.SystemOptionPolicy.CanEditPostToStock();
            reg.NewValue = cbEdtCanEditPostToStock.SelectedIndex;
            myReg.SetValue(reg);

            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
            
        }

        /// <summary>
        /// Opens user maintenance through CommandCenter and does not read or change any value on
        /// this form.
        /// </summary>
        private void sbtnOpenUserAccessRights_Click(object sender, EventArgs e)
        {
            CommandCenter.UsersMaintenance();
        }

        /// <summary>
        /// InitializeComponent wires this handler to sbtnOpenOptions. It shows a hint message and
        /// then opens the options window once the message is dismissed.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            AppMessage.ShowInformationMessage(Localizer.GetString(ToolsStringId.ShowMessage_OptionsDialogHint));

            CommandCenter.Options();
        }

        /// <summary>
        /// Defaults are applied only after the user confirms. Even then they only change the
        /// controls, and nothing is stored until OK is clicked.
        /// </summary>
        private void sbtnUseDefaultSettings_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_UseDefaultSettings)))
            {
                UseDefaultSettings();
            }
        }

        /// <summary>
        /// Turning the access-right box off fires CheckedChanged when it was on, which disables and
        /// clears the data-entry box. If it was already off, the handler has already left that box
        /// disabled and unchecked. Index 0 selects the first entry of each GetEnumStrings list.
        /// </summary>
        private void UseDefaultSettings()
        {
            ckEdtEnablePrintedDocumentAccessRights.Checked = true;
            ckEdtEnableFilterByCurrentUserLocationAccessRights.Checked = false;
            cbEdtPostToGL.SelectedIndex = 0;
            cbEdtPostToStock.SelectedIndex = 0;
            cbEdtCanEditUnitPrice.SelectedIndex = 0;
            cbEdtCanEditTransferredDocuments.SelectedIndex = 0;
            cbEdtShowInstantInfo.SelectedIndex = 0;
            cbEdtShowSummaryFooter.SelectedIndex = 0;
            cbEdtCanEditPostToGL.SelectedIndex = 0;
            cbEdtCanEditPostToStock.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps the rule that the data-entry filter can be checked only while the access-right
        /// filter is checked. Unchecking the access-right box disables and clears the data-entry
        /// box. Checking it again only re-enables the box and leaves it unchecked.
        /// </summary>
        private void ckEdtEnableFilterByCurrentUserLocationAccessRights_CheckedChanged(object sender, EventArgs e)
        {
            ckEdtEnableFilterByCurrentUserLocationInDataEntry.Enabled = ckEdtEnableFilterByCurrentUserLocationAccessRights.Checked;
            if (!ckEdtEnableFilterByCurrentUserLocationInDataEntry.Enabled)
            {
                ckEdtEnableFilterByCurrentUserLocationInDataEntry.Checked = false;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose. The finalizer path passes false
			// and skips other managed objects.
			if( disposing )
			{
				// InitializeComponent never assigns components, so it can still be null here. This
				// check avoids a NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystemOptionPolicy));
			this.grpCtrlInvoicing = new DevExpress.XtraEditors.GroupControl();
			this.label8 = new System.Windows.Forms.Label();
			this.cbEdtCanEditPostToStock = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.cbEdtCanEditPostToGL = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.cbEdtShowSummaryFooter = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cbEdtShowInstantInfo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.cbEdtCanEditTransferredDocuments = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.cbEdtCanEditUnitPrice = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.cbEdtPostToStock = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbEdtPostToGL = new DevExpress.XtraEditors.ComboBoxEdit();
			this.grpCtrlGeneral = new DevExpress.XtraEditors.GroupControl();
			this.ckEdtEnableFilterByCurrentUserLocationInDataEntry = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtEnableFilterByCurrentUserLocationAccessRights = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtEnablePrintedDocumentAccessRights = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnOpenUserAccessRights = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOpenOptions = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnUseDefaultSettings = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.grpCtrlInvoicing)).BeginInit();
			this.grpCtrlInvoicing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditPostToStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditPostToGL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtShowSummaryFooter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtShowInstantInfo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditTransferredDocuments.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditUnitPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtPostToStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtPostToGL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpCtrlGeneral)).BeginInit();
			this.grpCtrlGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableFilterByCurrentUserLocationInDataEntry.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableFilterByCurrentUserLocationAccessRights.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnablePrintedDocumentAccessRights.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCtrlInvoicing
			// 
			this.grpCtrlInvoicing.Controls.Add(this.label8);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtCanEditPostToStock);
			this.grpCtrlInvoicing.Controls.Add(this.label7);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtCanEditPostToGL);
			this.grpCtrlInvoicing.Controls.Add(this.label6);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtShowSummaryFooter);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtShowInstantInfo);
			this.grpCtrlInvoicing.Controls.Add(this.label5);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtCanEditTransferredDocuments);
			this.grpCtrlInvoicing.Controls.Add(this.label4);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtCanEditUnitPrice);
			this.grpCtrlInvoicing.Controls.Add(this.label3);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtPostToStock);
			this.grpCtrlInvoicing.Controls.Add(this.label2);
			this.grpCtrlInvoicing.Controls.Add(this.label1);
			this.grpCtrlInvoicing.Controls.Add(this.cbEdtPostToGL);
			resources.ApplyResources(this.grpCtrlInvoicing, "grpCtrlInvoicing");
			this.grpCtrlInvoicing.Name = "grpCtrlInvoicing";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// cbEdtCanEditPostToStock
			// 
			resources.ApplyResources(this.cbEdtCanEditPostToStock, "cbEdtCanEditPostToStock");
			this.cbEdtCanEditPostToStock.Name = "cbEdtCanEditPostToStock";
			this.cbEdtCanEditPostToStock.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtCanEditPostToStock.Properties.Buttons"))))});
			this.cbEdtCanEditPostToStock.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtCanEditPostToStock.Properties.Items"),
            resources.GetString("cbEdtCanEditPostToStock.Properties.Items1")});
			this.cbEdtCanEditPostToStock.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// cbEdtCanEditPostToGL
			// 
			resources.ApplyResources(this.cbEdtCanEditPostToGL, "cbEdtCanEditPostToGL");
			this.cbEdtCanEditPostToGL.Name = "cbEdtCanEditPostToGL";
			this.cbEdtCanEditPostToGL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtCanEditPostToGL.Properties.Buttons"))))});
			this.cbEdtCanEditPostToGL.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtCanEditPostToGL.Properties.Items"),
            resources.GetString("cbEdtCanEditPostToGL.Properties.Items1")});
			this.cbEdtCanEditPostToGL.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cbEdtShowSummaryFooter
			// 
			resources.ApplyResources(this.cbEdtShowSummaryFooter, "cbEdtShowSummaryFooter");
			this.cbEdtShowSummaryFooter.Name = "cbEdtShowSummaryFooter";
			this.cbEdtShowSummaryFooter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtShowSummaryFooter.Properties.Buttons"))))});
			this.cbEdtShowSummaryFooter.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtShowSummaryFooter.Properties.Items"),
            resources.GetString("cbEdtShowSummaryFooter.Properties.Items1")});
			this.cbEdtShowSummaryFooter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// cbEdtShowInstantInfo
			// 
			resources.ApplyResources(this.cbEdtShowInstantInfo, "cbEdtShowInstantInfo");
			this.cbEdtShowInstantInfo.Name = "cbEdtShowInstantInfo";
			this.cbEdtShowInstantInfo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtShowInstantInfo.Properties.Buttons"))))});
			this.cbEdtShowInstantInfo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtShowInstantInfo.Properties.Items"),
            resources.GetString("cbEdtShowInstantInfo.Properties.Items1")});
			this.cbEdtShowInstantInfo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cbEdtCanEditTransferredDocuments
			// 
			resources.ApplyResources(this.cbEdtCanEditTransferredDocuments, "cbEdtCanEditTransferredDocuments");
			this.cbEdtCanEditTransferredDocuments.Name = "cbEdtCanEditTransferredDocuments";
			this.cbEdtCanEditTransferredDocuments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtCanEditTransferredDocuments.Properties.Buttons"))))});
			this.cbEdtCanEditTransferredDocuments.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtCanEditTransferredDocuments.Properties.Items"),
            resources.GetString("cbEdtCanEditTransferredDocuments.Properties.Items1")});
			this.cbEdtCanEditTransferredDocuments.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// cbEdtCanEditUnitPrice
			// 
			resources.ApplyResources(this.cbEdtCanEditUnitPrice, "cbEdtCanEditUnitPrice");
			this.cbEdtCanEditUnitPrice.Name = "cbEdtCanEditUnitPrice";
			this.cbEdtCanEditUnitPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtCanEditUnitPrice.Properties.Buttons"))))});
			this.cbEdtCanEditUnitPrice.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtCanEditUnitPrice.Properties.Items"),
            resources.GetString("cbEdtCanEditUnitPrice.Properties.Items1")});
			this.cbEdtCanEditUnitPrice.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cbEdtPostToStock
			// 
			resources.ApplyResources(this.cbEdtPostToStock, "cbEdtPostToStock");
			this.cbEdtPostToStock.Name = "cbEdtPostToStock";
			this.cbEdtPostToStock.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostToStock.Properties.Buttons"))))});
			this.cbEdtPostToStock.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtPostToStock.Properties.Items"),
            resources.GetString("cbEdtPostToStock.Properties.Items1")});
			this.cbEdtPostToStock.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
			// cbEdtPostToGL
			// 
			resources.ApplyResources(this.cbEdtPostToGL, "cbEdtPostToGL");
			this.cbEdtPostToGL.Name = "cbEdtPostToGL";
			this.cbEdtPostToGL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtPostToGL.Properties.Buttons"))))});
			this.cbEdtPostToGL.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtPostToGL.Properties.Items"),
            resources.GetString("cbEdtPostToGL.Properties.Items1")});
			this.cbEdtPostToGL.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// grpCtrlGeneral
			// 
			this.grpCtrlGeneral.Controls.Add(this.ckEdtEnableFilterByCurrentUserLocationInDataEntry);
			this.grpCtrlGeneral.Controls.Add(this.ckEdtEnableFilterByCurrentUserLocationAccessRights);
			this.grpCtrlGeneral.Controls.Add(this.ckEdtEnablePrintedDocumentAccessRights);
			resources.ApplyResources(this.grpCtrlGeneral, "grpCtrlGeneral");
			this.grpCtrlGeneral.Name = "grpCtrlGeneral";
			// 
			// ckEdtEnableFilterByCurrentUserLocationInDataEntry
			// 
			resources.ApplyResources(this.ckEdtEnableFilterByCurrentUserLocationInDataEntry, "ckEdtEnableFilterByCurrentUserLocationInDataEntry");
			this.ckEdtEnableFilterByCurrentUserLocationInDataEntry.Name = "ckEdtEnableFilterByCurrentUserLocationInDataEntry";
			this.ckEdtEnableFilterByCurrentUserLocationInDataEntry.Properties.Caption = resources.GetString("ckEdtEnableFilterByCurrentUserLocationInDataEntry.Properties.Caption");
			this.ckEdtEnableFilterByCurrentUserLocationInDataEntry.TabStop = false;
			// 
			// ckEdtEnableFilterByCurrentUserLocationAccessRights
			// 
			resources.ApplyResources(this.ckEdtEnableFilterByCurrentUserLocationAccessRights, "ckEdtEnableFilterByCurrentUserLocationAccessRights");
			this.ckEdtEnableFilterByCurrentUserLocationAccessRights.Name = "ckEdtEnableFilterByCurrentUserLocationAccessRights";
			this.ckEdtEnableFilterByCurrentUserLocationAccessRights.Properties.Caption = resources.GetString("ckEdtEnableFilterByCurrentUserLocationAccessRights.Properties.Caption");
			this.ckEdtEnableFilterByCurrentUserLocationAccessRights.TabStop = false;
			this.ckEdtEnableFilterByCurrentUserLocationAccessRights.CheckedChanged += new System.EventHandler(this.ckEdtEnableFilterByCurrentUserLocationAccessRights_CheckedChanged);
			// 
			// ckEdtEnablePrintedDocumentAccessRights
			// 
			resources.ApplyResources(this.ckEdtEnablePrintedDocumentAccessRights, "ckEdtEnablePrintedDocumentAccessRights");
			this.ckEdtEnablePrintedDocumentAccessRights.Name = "ckEdtEnablePrintedDocumentAccessRights";
			this.ckEdtEnablePrintedDocumentAccessRights.Properties.Caption = resources.GetString("ckEdtEnablePrintedDocumentAccessRights.Properties.Caption");
			this.ckEdtEnablePrintedDocumentAccessRights.TabStop = false;
			// 
			// sbtnOpenUserAccessRights
			// 
			resources.ApplyResources(this.sbtnOpenUserAccessRights, "sbtnOpenUserAccessRights");
			this.sbtnOpenUserAccessRights.Name = "sbtnOpenUserAccessRights";
			this.sbtnOpenUserAccessRights.TabStop = false;
			this.sbtnOpenUserAccessRights.Click += new System.EventHandler(this.sbtnOpenUserAccessRights_Click);
			// 
			// sbtnOpenOptions
			// 
			resources.ApplyResources(this.sbtnOpenOptions, "sbtnOpenOptions");
			this.sbtnOpenOptions.Name = "sbtnOpenOptions";
			this.sbtnOpenOptions.TabStop = false;
			this.sbtnOpenOptions.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// sbtnOK
			// 
			resources.ApplyResources(this.sbtnOK, "sbtnOK");
			this.sbtnOK.Name = "sbtnOK";
			this.sbtnOK.TabStop = false;
			this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
			// 
			// sbtnCancel
			// 
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.TabStop = false;
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "System_Option_Policy.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnUseDefaultSettings);
			this.panelControl1.Controls.Add(this.sbtnCancel);
			this.panelControl1.Controls.Add(this.grpCtrlGeneral);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.grpCtrlInvoicing);
			this.panelControl1.Controls.Add(this.sbtnOpenOptions);
			this.panelControl1.Controls.Add(this.sbtnOpenUserAccessRights);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnUseDefaultSettings
			// 
			resources.ApplyResources(this.sbtnUseDefaultSettings, "sbtnUseDefaultSettings");
			this.sbtnUseDefaultSettings.Name = "sbtnUseDefaultSettings";
			this.sbtnUseDefaultSettings.TabStop = false;
			this.sbtnUseDefaultSettings.Click += new System.EventHandler(this.sbtnUseDefaultSettings_Click);
			// 
			// FormSystemOptionPolicy
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnCancel;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSystemOptionPolicy";
			((System.ComponentModel.ISupportInitialize)(this.grpCtrlInvoicing)).EndInit();
			this.grpCtrlInvoicing.ResumeLayout(false);
			this.grpCtrlInvoicing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditPostToStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditPostToGL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtShowSummaryFooter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtShowInstantInfo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditTransferredDocuments.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtCanEditUnitPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtPostToStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEdtPostToGL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpCtrlGeneral)).EndInit();
			this.grpCtrlGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableFilterByCurrentUserLocationInDataEntry.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableFilterByCurrentUserLocationAccessRights.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnablePrintedDocumentAccessRights.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
