/*
 * A settings page with nine drop-downs, one per sales or purchase document type, each offering the
 * localized names of Document5CentsRoundingOption. The position of the chosen item is stored as an
 * integer in a DBRegistry built from the supplied DBSetting. LoadData reads every entry once and
 * clears the change flag. Any later edit in a drop-down raises EditValueChanged, which marks the
 * page as modified. SaveData then writes all nine positions back. The controls sit on one panel,
 * which OptionPanel exposes.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Data;
using System.IO;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;

#endregion

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Each drop-down is tied to one registry ID type. The value stored for it is simply the
    /// drop-down's item index.
    /// </summary>
    public class FormOption5CentsRounding : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept from the constructor and used to create a fresh DBRegistry on every load and every
        /// save.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by the shared Modified handler and cleared at the end of the first load. The
        /// registry values assigned during that load are therefore not counted as user edits.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Stops LoadData from reading the registry more than once. Without it, a repeated call
        /// would overwrite selections the user has not yet saved.
        /// </summary>
        private bool myLoaded = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPurchaseReturn5CentsRoundingOption;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCashPurchase5CentsRoundingOption;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPurchaseInvoice5CentsRoundingOption;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCreditNote5CentsRoundingOption;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtCashSale5CentsRoundingOption;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtInvoice5CentsRoundingOption;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtSalesOrder5CentsRoundingOption;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtPurchaseOrder5CentsRoundingOption;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtQuotation5CentsRoundingOption;
        private System.Windows.Forms.Label label9;
        
        /// <summary>
        /// Controls must exist before the items are filled in, and the items must exist before
        /// LoadData sets SelectedIndex. That is why this order is used.
        /// </summary>
        public FormOption5CentsRounding(DBSetting dbSetting)
        {
            InitializeComponent();
            
            this.AfterInitializeComponent();
            
            myDBSetting = dbSetting;
            
            // Each list is cleared before the enum names are added, so it holds exactly those
            // names. The position of each name is the number that gets loaded and saved.
            this.cbEdtQuotation5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtQuotation5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtSalesOrder5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtSalesOrder5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtInvoice5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtInvoice5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));

            this.cbEdtCashSale5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtCashSale5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtCreditNote5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtCreditNote5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtPurchaseOrder5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtPurchaseOrder5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtPurchaseInvoice5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtPurchaseInvoice5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
            
            this.cbEdtCashPurchase5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtCashPurchase5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));

            this.cbEdtPurchaseReturn5CentsRoundingOption.Properties.Items.Clear();
            this.cbEdtPurchaseReturn5CentsRoundingOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Document5CentsRoundingOption)));
        }

        /// <summary>
        /// Performs no checks, so every combination of selections is accepted.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        public bool IsModified
        {
            get { return myModified; }
        }

        /// <summary>
        /// A second call does nothing, so the user's pending choices survive.
        /// </summary>
        public void LoadData()
        {
            if (!myLoaded)
            {
                this.Load5CentsRounding();
                
                myLoaded = true;
                // Reset after the values are assigned, because those assignments may already have
                // run the Modified handler.
                myModified = false;
            }
        }
        
        /// <summary>
        /// Writes nothing unless some drop-down changed after loading. The flag is not cleared
        /// afterwards, so calling this again writes all nine values again.
        /// </summary>
        public void SaveData()
        {
            if (myModified)
            {
                this.Save5CentsRounding();
            }
        }

        /// <summary>
        /// Gives access to the panel that holds every label and drop-down.
        /// </summary>
        public Panel OptionPanel
        {
            get { return this.pnlMisc; }
        }

        #region Private Methods

        /// <summary>
        /// Each registry integer is used directly as the item index. For example, a stored 2
        /// selects the third localized name in that drop-down.
        /// </summary>
        private void Load5CentsRounding()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            
            // One BaseRegistryID variable is reused. Each concrete ID class names the registry
            // entry for one document type.
            BaseRegistryID id = new Quotation5CentsRoundingOption();
            this.cbEdtQuotation5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);
            
            id = new SalesOrder5CentsRoundingOption();
            this.cbEdtSalesOrder5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);
            
            id = new Invoice5CentsRoundingOption();
            this.cbEdtInvoice5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);
            
            id = new CashSale5CentsRoundingOption();
            this.cbEdtCashSale5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);
            
            id = new CreditNote5CentsRoundingOption();
            this.cbEdtCreditNote5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);

            id = new PurchaseOrder5CentsRoundingOption();
            this.cbEdtPurchaseOrder5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);

            id = new PurchaseInvoice5CentsRoundingOption();
            this.cbEdtPurchaseInvoice5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);

            id = new CashPurchase5CentsRoundingOption();
            this.cbEdtCashPurchase5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);

            id = new PurchaseReturn5CentsRoundingOption();
            this.cbEdtPurchaseReturn5CentsRoundingOption.SelectedIndex = registry.GetInt32(id);

        }
        
        /// <summary>
        /// Writes all nine entries, even those the user did not touch, each taken from the
        /// drop-down's current SelectedIndex.
        /// </summary>
        private void Save5CentsRounding()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            
            BaseRegistryID id = new Quotation5CentsRoundingOption();
            // The value travels inside the ID object, so NewValue has to be set before SetValue is
            // called.
            id.NewValue = this.cbEdtQuotation5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new SalesOrder5CentsRoundingOption();
            id.NewValue = this.cbEdtSalesOrder5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new Invoice5CentsRoundingOption();
            id.NewValue = this.cbEdtInvoice5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new CashSale5CentsRoundingOption();
            id.NewValue = this.cbEdtCashSale5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new CreditNote5CentsRoundingOption();
            id.NewValue = this.cbEdtCreditNote5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new PurchaseOrder5CentsRoundingOption();
            id.NewValue = this.cbEdtPurchaseOrder5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new PurchaseInvoice5CentsRoundingOption();
            id.NewValue = this.cbEdtPurchaseInvoice5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new CashPurchase5CentsRoundingOption();
            id.NewValue = this.cbEdtCashPurchase5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);

            id = new PurchaseReturn5CentsRoundingOption();
            id.NewValue = this.cbEdtPurchaseReturn5CentsRoundingOption.SelectedIndex;
            registry.SetValue(id);
        }
        
        #endregion Private Methods

        #region Control Event Handlers

        /// <summary>
        /// The one handler shared by all nine drop-downs. SetupComboBox attaches it to their
        /// EditValueChanged events.
        /// </summary>
        void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
        
        #endregion Control Event Handlers

        #region Designer

        /// <summary>
        /// Frees the designer container's components, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name must match the resource keys. It is used both for ApplyResources and for the
        /// "&lt;name&gt;.Properties.Buttons" entry that decides the button kind. HideTextEditor
        /// means a value can only be picked from the list, never typed. Attaching Modified here is
        /// what lets edits set the change flag.
        /// </summary>
        private void SetupComboBox(System.ComponentModel.ComponentResourceManager resources, DevExpress.XtraEditors.ComboBoxEdit comboBox, string name)
        {
            resources.ApplyResources(comboBox, name);
            comboBox.Name = name;
            comboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject(name + ".Properties.Buttons"))});
            comboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            comboBox.EditValueChanged += new System.EventHandler(this.Modified);
        }

        /// <summary>
        /// Applies the label's text and layout from the resources stored under the given name, and
        /// sets the control name to match.
        /// </summary>
        private void SetupLabel(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.Label label, string name)
        {
            resources.ApplyResources(label, name);
            label.Name = name;
        }

        /// <summary>
        /// Creates every control, then suspends layout and calls BeginInit on each drop-down's
        /// Properties so all settings are applied together. Next it places the controls on the
        /// panel and configures each one through the helpers. Finally it calls EndInit and resumes
        /// layout in the reverse order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOption5CentsRounding));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.cbEdtPurchaseOrder5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.cbEdtQuotation5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbEdtPurchaseReturn5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.cbEdtCashPurchase5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.cbEdtPurchaseInvoice5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.cbEdtCreditNote5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.cbEdtCashSale5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.cbEdtInvoice5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEdtSalesOrder5CentsRoundingOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMisc.SuspendLayout();
            this.cbEdtPurchaseOrder5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtQuotation5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtPurchaseReturn5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtCashPurchase5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtPurchaseInvoice5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtCreditNote5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtCashSale5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtInvoice5CentsRoundingOption.Properties.BeginInit();
            this.cbEdtSalesOrder5CentsRoundingOption.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.cbEdtPurchaseOrder5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label7);
            this.pnlMisc.Controls.Add(this.cbEdtQuotation5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label9);
            this.pnlMisc.Controls.Add(this.cbEdtPurchaseReturn5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label8);
            this.pnlMisc.Controls.Add(this.cbEdtCashPurchase5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label5);
            this.pnlMisc.Controls.Add(this.cbEdtPurchaseInvoice5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label6);
            this.pnlMisc.Controls.Add(this.cbEdtCreditNote5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label3);
            this.pnlMisc.Controls.Add(this.cbEdtCashSale5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label4);
            this.pnlMisc.Controls.Add(this.cbEdtInvoice5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label2);
            this.pnlMisc.Controls.Add(this.cbEdtSalesOrder5CentsRoundingOption);
            this.pnlMisc.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // combo boxes and labels
            // 
            this.SetupComboBox(resources, this.cbEdtPurchaseOrder5CentsRoundingOption, "cbEdtPurchaseOrder5CentsRoundingOption");
            this.SetupLabel(resources, this.label7, "label7");
            this.SetupComboBox(resources, this.cbEdtQuotation5CentsRoundingOption, "cbEdtQuotation5CentsRoundingOption");
            this.SetupLabel(resources, this.label9, "label9");
            this.SetupComboBox(resources, this.cbEdtPurchaseReturn5CentsRoundingOption, "cbEdtPurchaseReturn5CentsRoundingOption");
            this.SetupLabel(resources, this.label8, "label8");
            this.SetupComboBox(resources, this.cbEdtCashPurchase5CentsRoundingOption, "cbEdtCashPurchase5CentsRoundingOption");
            this.SetupLabel(resources, this.label5, "label5");
            this.SetupComboBox(resources, this.cbEdtPurchaseInvoice5CentsRoundingOption, "cbEdtPurchaseInvoice5CentsRoundingOption");
            this.SetupLabel(resources, this.label6, "label6");
            this.SetupComboBox(resources, this.cbEdtCreditNote5CentsRoundingOption, "cbEdtCreditNote5CentsRoundingOption");
            this.SetupLabel(resources, this.label3, "label3");
            this.SetupComboBox(resources, this.cbEdtCashSale5CentsRoundingOption, "cbEdtCashSale5CentsRoundingOption");
            this.SetupLabel(resources, this.label4, "label4");
            this.SetupComboBox(resources, this.cbEdtInvoice5CentsRoundingOption, "cbEdtInvoice5CentsRoundingOption");
            this.SetupLabel(resources, this.label2, "label2");
            this.SetupComboBox(resources, this.cbEdtSalesOrder5CentsRoundingOption, "cbEdtSalesOrder5CentsRoundingOption");
            this.SetupLabel(resources, this.label1, "label1");
            // 
            // FormOption5CentsRounding
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOption5CentsRounding";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            this.cbEdtPurchaseOrder5CentsRoundingOption.Properties.EndInit();
            this.cbEdtQuotation5CentsRoundingOption.Properties.EndInit();
            this.cbEdtPurchaseReturn5CentsRoundingOption.Properties.EndInit();
            this.cbEdtCashPurchase5CentsRoundingOption.Properties.EndInit();
            this.cbEdtPurchaseInvoice5CentsRoundingOption.Properties.EndInit();
            this.cbEdtCreditNote5CentsRoundingOption.Properties.EndInit();
            this.cbEdtCashSale5CentsRoundingOption.Properties.EndInit();
            this.cbEdtInvoice5CentsRoundingOption.Properties.EndInit();
            this.cbEdtSalesOrder5CentsRoundingOption.Properties.EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
