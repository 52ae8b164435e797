/*
 * A modal dialog that copies a chosen stored address into a caller's master row. On load it builds
 * the address lookup, then clones that lookup's table schema into an empty table and binds the
 * text edits to it. Each lookup change refills that table with at most one matching row, which the
 * edits display. On OK, that row's address lines are written into either the invoice columns or
 * the delivery columns of the master row. The contact, phone and fax values are written only when
 * their check boxes are ticked.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing
{
  public class FormApplyAddress : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// The text edits are bound to this instance in DataBinding, so replacing it after Load would
    /// leave them showing a stale table; it holds zero or one row.
    /// </summary>
    public DataTable myAddressTable = new DataTable();
    /// <summary>
    /// Created in SetupLookupEdit during Load; null until then, so DataBinding and the change
    /// handler depend on Load having run first.
    /// </summary>
    private AddressLookupEditBuilder myAddressLookupEdit = null;
    private DBSetting myDBSetting = null;
    /// <summary>
    /// The caller's row, edited in place; the changes written to it are the dialog's only output.
    /// </summary>
    private DataRow myMasterRow = null;
    /// <summary>
    /// When false, the target radio group is hidden and btnOK always writes the invoice columns.
    /// </summary>
    private bool myAllowToChooseDeliveryAddress = false;

    #region Components
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.GroupControl groupBox1;
    private DevExpress.XtraEditors.LookUpEdit lookUpEdit_AddressName;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.RadioGroup radioGroup1;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.TextEdit textEdit_Address1;
    private DevExpress.XtraEditors.TextEdit textEdit_Address2;
    private DevExpress.XtraEditors.TextEdit textEdit_Address3;
    private DevExpress.XtraEditors.TextEdit textEdit_Address4;
    private DevExpress.XtraEditors.TextEdit textEdit_Contact;
    private DevExpress.XtraEditors.TextEdit textEdit_Fax1;
    private DevExpress.XtraEditors.TextEdit textEdit_Fax2;
    private DevExpress.XtraEditors.TextEdit textEdit_Phone1;
    private DevExpress.XtraEditors.TextEdit textEdit_Phone2;
    private System.Windows.Forms.Label labelApplyAddressTo;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private DevExpress.XtraEditors.CheckEdit checkEditContact;
    private DevExpress.XtraEditors.CheckEdit checkEditFax;
    private DevExpress.XtraEditors.CheckEdit checkEditPhone;
    #endregion

    /// <summary>
    /// The result of the dialog is not returned; callers see its effect only through the changes
    /// made to masterRow. The using block disposes the form once ShowDialog returns.
    /// </summary>
    public static void ShowFormToApplyAddress(System.Windows.Forms.IWin32Window owner, DBSetting dbSetting,
      DataRow masterRow, bool allowToChooseDeliveryAddress)
    {
      using (FormApplyAddress carForm = new FormApplyAddress(dbSetting, masterRow, allowToChooseDeliveryAddress))
      {
        carForm.ShowDialog(owner);
      }

    }

    /// <summary>
    /// The constructor only stores its arguments; the lookup and the bindings are set up later, in
    /// the Load handler.
    /// </summary>
    public FormApplyAddress(DBSetting dbSetting, DataRow masterRow, bool allowToChooseDeliveryAddress)
    {
      // Required for Windows Form Designer support
      this.InitializeComponent();

      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      myDBSetting = dbSetting;
      this.myMasterRow = masterRow;
      myAllowToChooseDeliveryAddress = allowToChooseDeliveryAddress;
    }

    /// <summary>
    /// Index 0 means billing; any other index, including -1 when nothing is selected, counts as
    /// delivery.
    /// </summary>
    private bool IsBillingAddress
    {
      get
      {
        if (radioGroup1.SelectedIndex == 0)
        {
          return true;
        }
        return false;
      }
    }

    private void FormAddress_Load(object sender, System.EventArgs e)
    {
      // SetupLookupEdit must come first because DataBinding clones the table that the builder
      // provides.
      this.SetupLookupEdit();
      this.DataBinding();

      // Each load starts with billing selected as the target.
      radioGroup1.SelectedIndex = 0;
      if (!myAllowToChooseDeliveryAddress)
      {
        this.radioGroup1.Visible = false;
        this.labelApplyAddressTo.Visible = false;
      }
    }

    #region SetupLookupEdit

    private void SetupLookupEdit()
    {
      this.myAddressLookupEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AddressLookupEditBuilder();
      this.myAddressLookupEdit.BuildLookupEdit(lookUpEdit_AddressName.Properties, this.myDBSetting);
    }

    #endregion

    #region DataBinding

    private void DataBinding()
    {
      // Clone copies columns but not rows, so the table starts empty and btnOK rejects OK until an
      // address is picked.
      this.myAddressTable = this.myAddressLookupEdit.GetDataTable().Clone();

      textEdit_Address1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Address1"));
      textEdit_Address2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Address2"));
      textEdit_Address3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Address3"));
      textEdit_Address4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Address4"));

      textEdit_Fax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Fax1"));
      textEdit_Fax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Fax2"));
      textEdit_Phone1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Phone1"));
      textEdit_Phone2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        this.myAddressTable, "Phone2"));
      textEdit_Contact.DataBindings.Add(new System.Windows.Forms.Binding("EditValue",
        myAddressTable, "Contact"));
    }
    #endregion

    private void lookUpEdit_AddressName_EditValueChanged(object sender, System.EventArgs e)
    {
      // Clearing first means that a cleared lookup, or a name that no longer matches, leaves no
      // stale address in the edits or for btnOK.
      this.myAddressTable.Clear();
      if (lookUpEdit_AddressName.EditValue == null)
      {
        return;
      }
      // Single quotes are doubled for the filter syntax, so an EditValue of A'B becomes the filter
      // Name = 'A''B'.
      DataRow[] rows = this.myAddressLookupEdit.GetDataTable().Select(" Name = '" +
        lookUpEdit_AddressName.EditValue.ToString().Replace("'", "''") + "'");
      // With no match, the table stays empty and btnOK refuses; with duplicate names, only the
      // first match is used.
      if (rows.Length > 0)
      {
        // ImportRow copies the row's values into the cloned table, which the bound edits then
        // display.
        this.myAddressTable.ImportRow(rows[0]);

      }

    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      //check details
      if (myAddressTable.Rows.Count == 0)
      {
        CYDETOR.Application.AppMessage
          .ShowErrorMessage(Localizer.GetString(FormAddressStringId.SelectAnAddress));
        // btnOK's DialogResult is OK, so resetting it to None here keeps the dialog open after the
        // error.
        this.DialogResult = DialogResult.None;
        return;
      }

      DataRow readAddressRow = myAddressTable.Rows[0];
      DataRow targetMasterRow = this.myMasterRow;

      // BeginEdit holds the row's change events and validation until EndEdit, so the assignments
      // below land as one edit.
      targetMasterRow.BeginEdit();

      // The invoice columns are written without checking that they exist, whereas every delivery
      // column is first checked with Contains.
      if (!myAllowToChooseDeliveryAddress || this.IsBillingAddress)
      {
        targetMasterRow["InvAddr1"] = readAddressRow["Address1"];
        targetMasterRow["InvAddr2"] = readAddressRow["Address2"];
        targetMasterRow["InvAddr3"] = readAddressRow["Address3"];
        targetMasterRow["InvAddr4"] = readAddressRow["Address4"];
        // Only Phone1 and Fax1 are copied; the Phone2 and Fax2 values are shown but never written
        // to the master row.
        if (checkEditContact.Checked)
        {
          targetMasterRow["Attention"] = readAddressRow["Contact"];
        }
        if (checkEditPhone.Checked)
        {
          targetMasterRow["Phone1"] = readAddressRow["Phone1"];
        }
        if (checkEditFax.Checked)
        {
          targetMasterRow["Fax1"] = readAddressRow["Fax1"];
        }
      }
      else
      {
        // Each delivery column is checked separately, so a table that lacks some of them still
        // receives the rest, and the missing ones are skipped without notice.
        if (targetMasterRow.Table.Columns.Contains("DeliverAddr1"))
        {
          targetMasterRow["DeliverAddr1"] = readAddressRow["Address1"];
        }
        if (targetMasterRow.Table.Columns.Contains("DeliverAddr2"))
        {
          targetMasterRow["DeliverAddr2"] = readAddressRow["Address2"];
        }
        if (targetMasterRow.Table.Columns.Contains("DeliverAddr3"))
        {
          targetMasterRow["DeliverAddr3"] = readAddressRow["Address3"];
        }
        if (targetMasterRow.Table.Columns.Contains("DeliverAddr4"))
        {
          targetMasterRow["DeliverAddr4"] = readAddressRow["Address4"];
        }
        // The check boxes gate the delivery columns in the same way they gate the invoice columns.
        if (checkEditContact.Checked)
        {
          if (targetMasterRow.Table.Columns.Contains("DeliverContact"))
          {
            targetMasterRow["DeliverContact"] = readAddressRow["Contact"];
          }
        }
        if (checkEditPhone.Checked)
        {
          if (targetMasterRow.Table.Columns.Contains("DeliverPhone1"))
          {
            targetMasterRow["DeliverPhone1"] = readAddressRow["Phone1"];
          }
        }
        if (checkEditFax.Checked)
        {
          if (targetMasterRow.Table.Columns.Contains("DeliverFax1"))
          {
            targetMasterRow["DeliverFax1"] = readAddressRow["Fax1"];
          }
        }
      }

      targetMasterRow.EndEdit();
    }

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      // components is the designer's container; the check guards against it never having been
      // created.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Reads each CheckEdit property from keys prefixed with the control name, for example
    /// checkEditFax.Properties.Caption. The (bool) cast throws if the AutoHeight key is absent,
    /// because GetObject then returns null.
    /// </summary>
    private void ApplyCheckEditResources(System.ComponentModel.ComponentResourceManager resources, CheckEdit checkEdit, string name)
    {
      resources.ApplyResources(checkEdit, name);
      checkEdit.Name = name;
      checkEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
      checkEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
      checkEdit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
      checkEdit.Properties.Caption = resources.GetString(name + ".Properties.Caption");
      checkEdit.Properties.DisplayValueChecked = resources.GetString(name + ".Properties.DisplayValueChecked");
      checkEdit.Properties.DisplayValueGrayed = resources.GetString(name + ".Properties.DisplayValueGrayed");
      checkEdit.Properties.DisplayValueUnchecked = resources.GetString(name + ".Properties.DisplayValueUnchecked");
    }

    /// <summary>
    /// The same pattern as ApplyCheckEditResources, extended with the mask settings. Every cast
    /// value key (AutoHeight, the mask flags, MaskType, AutoComplete and PlaceHolder) must exist in
    /// the resources, or unboxing the null result throws.
    /// </summary>
    private void ApplyTextEditResources(System.ComponentModel.ComponentResourceManager resources, TextEdit textEdit, string name)
    {
      resources.ApplyResources(textEdit, name);
      textEdit.Name = name;
      textEdit.Properties.AccessibleDescription = resources.GetString(name + ".Properties.AccessibleDescription");
      textEdit.Properties.AccessibleName = resources.GetString(name + ".Properties.AccessibleName");
      textEdit.Properties.AutoHeight = (bool)resources.GetObject(name + ".Properties.AutoHeight");
      textEdit.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType)resources.GetObject(name + ".Properties.Mask.AutoComplete");
      textEdit.Properties.Mask.BeepOnError = (bool)resources.GetObject(name + ".Properties.Mask.BeepOnError");
      textEdit.Properties.Mask.EditMask = resources.GetString(name + ".Properties.Mask.EditMask");
      textEdit.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject(name + ".Properties.Mask.IgnoreMaskBlank");
      textEdit.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject(name + ".Properties.Mask.MaskType");
      textEdit.Properties.Mask.PlaceHolder = (char)resources.GetObject(name + ".Properties.Mask.PlaceHolder");
      textEdit.Properties.Mask.SaveLiteral = (bool)resources.GetObject(name + ".Properties.Mask.SaveLiteral");
      textEdit.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject(name + ".Properties.Mask.ShowPlaceHolders");
      textEdit.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject(name + ".Properties.Mask.UseMaskAsDisplayFormat");
      textEdit.Properties.NullValuePrompt = resources.GetString(name + ".Properties.NullValuePrompt");
      textEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject(name + ".Properties.NullValuePromptShowForEmptyValue");
    }

    /// <summary>
    /// Builds and localizes the controls between BeginInit/SuspendLayout and EndInit/ResumeLayout.
    /// It wires the lookup's EditValueChanged, btnOK's Click and the form's Load handlers. btnOK is
    /// the AcceptButton, so pressing Enter goes through the same empty-table check.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApplyAddress));
      this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
      this.checkEditFax = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditPhone = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditContact = new DevExpress.XtraEditors.CheckEdit();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.textEdit_Fax1 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Fax2 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Phone2 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Phone1 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Contact = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Address4 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Address3 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Address2 = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Address1 = new DevExpress.XtraEditors.TextEdit();
      this.lookUpEdit_AddressName = new DevExpress.XtraEditors.LookUpEdit();
      this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
      this.labelApplyAddressTo = new System.Windows.Forms.Label();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      ((ISupportInitialize)(this.groupBox1)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((ISupportInitialize)(this.checkEditFax.Properties)).BeginInit();
      ((ISupportInitialize)(this.checkEditPhone.Properties)).BeginInit();
      ((ISupportInitialize)(this.checkEditContact.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Fax1.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Fax2.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Phone2.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Phone1.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Contact.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Address4.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Address3.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Address2.Properties)).BeginInit();
      ((ISupportInitialize)(this.textEdit_Address1.Properties)).BeginInit();
      ((ISupportInitialize)(this.lookUpEdit_AddressName.Properties)).BeginInit();
      ((ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
      ((ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.checkEditFax);
      this.groupBox1.Controls.Add(this.checkEditPhone);
      this.groupBox1.Controls.Add(this.checkEditContact);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.textEdit_Fax1);
      this.groupBox1.Controls.Add(this.textEdit_Fax2);
      this.groupBox1.Controls.Add(this.textEdit_Phone2);
      this.groupBox1.Controls.Add(this.textEdit_Phone1);
      this.groupBox1.Controls.Add(this.textEdit_Contact);
      this.groupBox1.Controls.Add(this.textEdit_Address4);
      this.groupBox1.Controls.Add(this.textEdit_Address3);
      this.groupBox1.Controls.Add(this.textEdit_Address2);
      this.groupBox1.Controls.Add(this.textEdit_Address1);
      this.groupBox1.Controls.Add(this.lookUpEdit_AddressName);
      this.groupBox1.Controls.Add(this.radioGroup1);
      this.groupBox1.Controls.Add(this.labelApplyAddressTo);
      this.groupBox1.Name = "groupBox1";
      // 
      // checkEditFax, checkEditPhone, checkEditContact
      // 
      this.ApplyCheckEditResources(resources, this.checkEditFax, "checkEditFax");
      this.ApplyCheckEditResources(resources, this.checkEditPhone, "checkEditPhone");
      this.ApplyCheckEditResources(resources, this.checkEditContact, "checkEditContact");
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // text edits
      // 
      this.ApplyTextEditResources(resources, this.textEdit_Fax1, "textEdit_Fax1");
      this.ApplyTextEditResources(resources, this.textEdit_Fax2, "textEdit_Fax2");
      this.ApplyTextEditResources(resources, this.textEdit_Phone2, "textEdit_Phone2");
      this.ApplyTextEditResources(resources, this.textEdit_Phone1, "textEdit_Phone1");
      this.ApplyTextEditResources(resources, this.textEdit_Contact, "textEdit_Contact");
      this.ApplyTextEditResources(resources, this.textEdit_Address4, "textEdit_Address4");
      this.ApplyTextEditResources(resources, this.textEdit_Address3, "textEdit_Address3");
      this.ApplyTextEditResources(resources, this.textEdit_Address2, "textEdit_Address2");
      this.ApplyTextEditResources(resources, this.textEdit_Address1, "textEdit_Address1");
      // 
      // lookUpEdit_AddressName
      // 
      resources.ApplyResources(this.lookUpEdit_AddressName, "lookUpEdit_AddressName");
      this.lookUpEdit_AddressName.Name = "lookUpEdit_AddressName";
      this.lookUpEdit_AddressName.Properties.AccessibleDescription = resources.GetString("lookUpEdit_AddressName.Properties.AccessibleDescription");
      this.lookUpEdit_AddressName.Properties.AccessibleName = resources.GetString("lookUpEdit_AddressName.Properties.AccessibleName");
      this.lookUpEdit_AddressName.Properties.AutoHeight = (bool)resources.GetObject("lookUpEdit_AddressName.Properties.AutoHeight");
      this.lookUpEdit_AddressName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lookUpEdit_AddressName.Properties.Buttons"))});
      this.lookUpEdit_AddressName.Properties.NullValuePrompt = resources.GetString("lookUpEdit_AddressName.Properties.NullValuePrompt");
      this.lookUpEdit_AddressName.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("lookUpEdit_AddressName.Properties.NullValuePromptShowForEmptyValue");
      this.lookUpEdit_AddressName.EditValueChanged += new System.EventHandler(this.lookUpEdit_AddressName_EditValueChanged);
      // 
      // radioGroup1
      // 
      resources.ApplyResources(this.radioGroup1, "radioGroup1");
      this.radioGroup1.Name = "radioGroup1";
      this.radioGroup1.Properties.AccessibleDescription = resources.GetString("radioGroup1.Properties.AccessibleDescription");
      this.radioGroup1.Properties.AccessibleName = resources.GetString("radioGroup1.Properties.AccessibleName");
      this.radioGroup1.Properties.Columns = 2;
      this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
        new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items"), resources.GetString("radioGroup1.Properties.Items1")),
        new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items2"), resources.GetString("radioGroup1.Properties.Items3"))});
      // 
      // labelApplyAddressTo
      // 
      resources.ApplyResources(this.labelApplyAddressTo, "labelApplyAddressTo");
      this.labelApplyAddressTo.Name = "labelApplyAddressTo";
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // panelControl1
      // 
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.groupBox1);
      this.panelControl1.Controls.Add(this.btnOK);
      this.panelControl1.Controls.Add(this.btnCancel);
      this.panelControl1.Name = "panelControl1";
      // 
      // FormApplyAddress
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.panelControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormApplyAddress";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Load += new System.EventHandler(this.FormAddress_Load);
      ((ISupportInitialize)(this.groupBox1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((ISupportInitialize)(this.checkEditFax.Properties)).EndInit();
      ((ISupportInitialize)(this.checkEditPhone.Properties)).EndInit();
      ((ISupportInitialize)(this.checkEditContact.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Fax1.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Fax2.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Phone2.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Phone1.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Contact.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Address4.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Address3.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Address2.Properties)).EndInit();
      ((ISupportInitialize)(this.textEdit_Address1.Properties)).EndInit();
      ((ISupportInitialize)(this.lookUpEdit_AddressName.Properties)).EndInit();
      ((ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
      ((ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
