using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO {
	public partial class FormCancelSOFind {
		private IContainer components = null;
		private CheckEdit checkEditDocNo;
		private CheckEdit checkEditPhone_Fax;
		private CheckEdit checkEditRemark;
		private CheckEdit checkEditAgent;
		private CheckEdit checkEditAddress;
		private CheckEdit checkEditDescription;
		private CheckEdit checkEditAttention;
		private CheckEdit checkEditDebtorCode;
		private CheckEdit checkEditDocDate;
		private Label labelKeyWord;
		private TextEdit textEditKeyWord;
		private SimpleButton simpleButtonSearch;
		private SimpleButton simpleButtonClear;
		private CheckEdit checkEditDebtorName;
		private SimpleButton simpleButtonAdvanceSearch;
		private PanelControl panelControl1;
		private SimpleButton sbtnClose;
		private SimpleButton sbtnDelete;
		private SimpleButton sbtnView;
		private PanelControl panelControl2;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private SimpleButton sbtnEdit;
		private PanelControl panel1;
		private GroupControl groupBox1;
		private CheckEdit checkEditUDF;
		private CheckEdit checkEditDetailUDF;
		private CheckEdit checkEditNote;
		private SimpleButton sbtnEditCancelSOData;
		private CancelSOGrid cancelSOGrid1;

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCancelSOFind));
			this.checkEditDocNo = new CheckEdit();
			this.checkEditPhone_Fax = new CheckEdit();
			this.checkEditRemark = new CheckEdit();
			this.checkEditAgent = new CheckEdit();
			this.checkEditAddress = new CheckEdit();
			this.checkEditDescription = new CheckEdit();
			this.checkEditAttention = new CheckEdit();
			this.checkEditDebtorCode = new CheckEdit();
			this.checkEditDocDate = new CheckEdit();
			this.labelKeyWord = new Label();
			this.textEditKeyWord = new TextEdit();
			this.simpleButtonSearch = new SimpleButton();
			this.simpleButtonClear = new SimpleButton();
			this.checkEditDebtorName = new CheckEdit();
			this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
			this.panel1 = new PanelControl();
			this.simpleButtonAdvanceSearch = new SimpleButton();
			this.groupBox1 = new GroupControl();
			this.checkEditNote = new CheckEdit();
			this.checkEditUDF = new CheckEdit();
			this.checkEditDetailUDF = new CheckEdit();
			this.panelControl1 = new PanelControl();
			this.sbtnEditCancelSOData = new SimpleButton();
			this.sbtnView = new SimpleButton();
			this.sbtnEdit = new SimpleButton();
			this.sbtnDelete = new SimpleButton();
			this.sbtnClose = new SimpleButton();
			this.panelControl2 = new PanelControl();
			this.cancelSOGrid1 = new CancelSOGrid();
			
			((ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditDebtorCode.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
			((ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
			((ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
			((ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
			((ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkEditDocNo
			// 
			resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
			this.checkEditDocNo.Name = "checkEditDocNo";
			this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
			this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
			this.checkEditDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocNo.Properties.AutoHeight")));
			this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
			this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
			this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
			this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
			// 
			// checkEditPhone_Fax
			// 
			resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
			this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
			this.checkEditPhone_Fax.Properties.AccessibleDescription = resources.GetString("checkEditPhone_Fax.Properties.AccessibleDescription");
			this.checkEditPhone_Fax.Properties.AccessibleName = resources.GetString("checkEditPhone_Fax.Properties.AccessibleName");
			this.checkEditPhone_Fax.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPhone_Fax.Properties.AutoHeight")));
			this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
			this.checkEditPhone_Fax.Properties.DisplayValueChecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueChecked");
			this.checkEditPhone_Fax.Properties.DisplayValueGrayed = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueGrayed");
			this.checkEditPhone_Fax.Properties.DisplayValueUnchecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueUnchecked");
			// 
			// checkEditRemark
			// 
			resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
			this.checkEditRemark.Name = "checkEditRemark";
			this.checkEditRemark.Properties.AccessibleDescription = resources.GetString("checkEditRemark.Properties.AccessibleDescription");
			this.checkEditRemark.Properties.AccessibleName = resources.GetString("checkEditRemark.Properties.AccessibleName");
			this.checkEditRemark.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRemark.Properties.AutoHeight")));
			this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
			this.checkEditRemark.Properties.DisplayValueChecked = resources.GetString("checkEditRemark.Properties.DisplayValueChecked");
			this.checkEditRemark.Properties.DisplayValueGrayed = resources.GetString("checkEditRemark.Properties.DisplayValueGrayed");
			this.checkEditRemark.Properties.DisplayValueUnchecked = resources.GetString("checkEditRemark.Properties.DisplayValueUnchecked");
			// 
			// checkEditAgent
			// 
			resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
			this.checkEditAgent.Name = "checkEditAgent";
			this.checkEditAgent.Properties.AccessibleDescription = resources.GetString("checkEditAgent.Properties.AccessibleDescription");
			this.checkEditAgent.Properties.AccessibleName = resources.GetString("checkEditAgent.Properties.AccessibleName");
			this.checkEditAgent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgent.Properties.AutoHeight")));
			this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
			this.checkEditAgent.Properties.DisplayValueChecked = resources.GetString("checkEditAgent.Properties.DisplayValueChecked");
			this.checkEditAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditAgent.Properties.DisplayValueGrayed");
			this.checkEditAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgent.Properties.DisplayValueUnchecked");
			// 
			// checkEditAddress
			// 
			resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
			this.checkEditAddress.Name = "checkEditAddress";
			this.checkEditAddress.Properties.AccessibleDescription = resources.GetString("checkEditAddress.Properties.AccessibleDescription");
			this.checkEditAddress.Properties.AccessibleName = resources.GetString("checkEditAddress.Properties.AccessibleName");
			this.checkEditAddress.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAddress.Properties.AutoHeight")));
			this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
			this.checkEditAddress.Properties.DisplayValueChecked = resources.GetString("checkEditAddress.Properties.DisplayValueChecked");
			this.checkEditAddress.Properties.DisplayValueGrayed = resources.GetString("checkEditAddress.Properties.DisplayValueGrayed");
			this.checkEditAddress.Properties.DisplayValueUnchecked = resources.GetString("checkEditAddress.Properties.DisplayValueUnchecked");
			// 
			// checkEditDescription
			// 
			resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
			this.checkEditDescription.Name = "checkEditDescription";
			this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
			this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
			this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
			this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
			this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
			this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
			this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
			// 
			// checkEditAttention
			// 
			resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
			this.checkEditAttention.Name = "checkEditAttention";
			this.checkEditAttention.Properties.AccessibleDescription = resources.GetString("checkEditAttention.Properties.AccessibleDescription");
			this.checkEditAttention.Properties.AccessibleName = resources.GetString("checkEditAttention.Properties.AccessibleName");
			this.checkEditAttention.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAttention.Properties.AutoHeight")));
			this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
			this.checkEditAttention.Properties.DisplayValueChecked = resources.GetString("checkEditAttention.Properties.DisplayValueChecked");
			this.checkEditAttention.Properties.DisplayValueGrayed = resources.GetString("checkEditAttention.Properties.DisplayValueGrayed");
			this.checkEditAttention.Properties.DisplayValueUnchecked = resources.GetString("checkEditAttention.Properties.DisplayValueUnchecked");
			// 
			// checkEditDebtorCode
			// 
			resources.ApplyResources(this.checkEditDebtorCode, "checkEditDebtorCode");
			this.checkEditDebtorCode.Name = "checkEditDebtorCode";
			this.checkEditDebtorCode.Properties.AccessibleDescription = resources.GetString("checkEditDebtorCode.Properties.AccessibleDescription");
			this.checkEditDebtorCode.Properties.AccessibleName = resources.GetString("checkEditDebtorCode.Properties.AccessibleName");
			this.checkEditDebtorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorCode.Properties.AutoHeight")));
			this.checkEditDebtorCode.Properties.Caption = resources.GetString("checkEditDebtorCode.Properties.Caption");
			this.checkEditDebtorCode.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueChecked");
			this.checkEditDebtorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorCode.Properties.DisplayValueGrayed");
			this.checkEditDebtorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueUnchecked");
			// 
			// checkEditDocDate
			// 
			resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
			this.checkEditDocDate.Name = "checkEditDocDate";
			this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
			this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
			this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
			this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
			this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
			this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
			this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
			// 
			// labelKeyWord
			// 
			resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
			this.labelKeyWord.BackColor = Color.Transparent;
			this.labelKeyWord.Name = "labelKeyWord";

			// 
			// textEditKeyWord
			// 
			resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
			this.textEditKeyWord.Name = "textEditKeyWord";
			this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
			this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
			this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
			this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
			this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
			this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
			this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
			this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
			this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
			this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
			this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
			this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
			this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
			this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
			this.textEditKeyWord.KeyDown += new KeyEventHandler(this.textEditKeyWord_KeyDown);
			// 
			// simpleButtonSearch
			// 
			resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
			this.simpleButtonSearch.Name = "simpleButtonSearch";
			this.simpleButtonSearch.Click += new EventHandler(this.simpleButtonSearch_Click);
			// 
			// simpleButtonClear
			// 
			resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
			this.simpleButtonClear.Name = "simpleButtonClear";
			this.simpleButtonClear.Click += new EventHandler(this.simpleButtonClear_Click);
			// 
			// checkEditDebtorName
			// 
			resources.ApplyResources(this.checkEditDebtorName, "checkEditDebtorName");
			this.checkEditDebtorName.Name = "checkEditDebtorName";
			this.checkEditDebtorName.Properties.AccessibleDescription = resources.GetString("checkEditDebtorName.Properties.AccessibleDescription");
			this.checkEditDebtorName.Properties.AccessibleName = resources.GetString("checkEditDebtorName.Properties.AccessibleName");
			this.checkEditDebtorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorName.Properties.AutoHeight")));
			this.checkEditDebtorName.Properties.Caption = resources.GetString("checkEditDebtorName.Properties.Caption");
			this.checkEditDebtorName.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueChecked");
			this.checkEditDebtorName.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorName.Properties.DisplayValueGrayed");
			this.checkEditDebtorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueUnchecked");
			// 
			// ucSearchResult1
			// 
			resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
			this.ucSearchResult1.Appearance.BackColor = ((Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
			this.ucSearchResult1.Appearance.BackColor2 = ((Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
			this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
			this.ucSearchResult1.Appearance.Image = ((Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
			this.ucSearchResult1.Appearance.Options.UseBackColor = true;
			this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.ucSearchResult1.Name = "ucSearchResult1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
			this.panel1.Controls.Add(this.textEditKeyWord);
			this.panel1.Controls.Add(this.simpleButtonSearch);
			this.panel1.Controls.Add(this.simpleButtonClear);
			this.panel1.Controls.Add(this.labelKeyWord);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Name = "panel1";
			// 
			// simpleButtonAdvanceSearch
			// 
			resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
			this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
			this.simpleButtonAdvanceSearch.Click += new EventHandler(this.simpleButtonAdvanceSearch_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditNote);
			this.groupBox1.Controls.Add(this.checkEditDocDate);
			this.groupBox1.Controls.Add(this.checkEditDescription);
			this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
			this.groupBox1.Controls.Add(this.checkEditRemark);
			this.groupBox1.Controls.Add(this.checkEditDebtorName);
			this.groupBox1.Controls.Add(this.checkEditAddress);
			this.groupBox1.Controls.Add(this.checkEditDocNo);
			this.groupBox1.Controls.Add(this.checkEditAttention);
			this.groupBox1.Controls.Add(this.checkEditDebtorCode);
			this.groupBox1.Controls.Add(this.checkEditAgent);
			this.groupBox1.Controls.Add(this.checkEditUDF);
			this.groupBox1.Controls.Add(this.checkEditDetailUDF);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditNote
			// 
			resources.ApplyResources(this.checkEditNote, "checkEditNote");
			this.checkEditNote.Name = "checkEditNote";
			this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
			this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
			this.checkEditNote.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditNote.Properties.AutoHeight")));
			this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
			this.checkEditNote.Properties.DisplayValueChecked = resources.GetString("checkEditNote.Properties.DisplayValueChecked");
			this.checkEditNote.Properties.DisplayValueGrayed = resources.GetString("checkEditNote.Properties.DisplayValueGrayed");
			this.checkEditNote.Properties.DisplayValueUnchecked = resources.GetString("checkEditNote.Properties.DisplayValueUnchecked");
			// 
			// checkEditUDF
			// 
			resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
			this.checkEditUDF.Name = "checkEditUDF";
			this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
			this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
			this.checkEditUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUDF.Properties.AutoHeight")));
			this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
			this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
			this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
			this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
			// 
			// checkEditDetailUDF
			// 
			resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
			this.checkEditDetailUDF.Name = "checkEditDetailUDF";
			this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
			this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
			this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
			this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
			this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
			this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
			this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnEditCancelSOData);
			this.panelControl1.Controls.Add(this.sbtnView);
			this.panelControl1.Controls.Add(this.sbtnEdit);
			this.panelControl1.Controls.Add(this.sbtnDelete);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnEditCancelSOData
			// 
			resources.ApplyResources(this.sbtnEditCancelSOData, "sbtnEditCancelSOData");
			this.sbtnEditCancelSOData.Name = "sbtnEditCancelSOData";
			this.sbtnEditCancelSOData.Click += new EventHandler(this.sbtnEditCancelSOData_Click);
			// 
			// sbtnView
			// 
			resources.ApplyResources(this.sbtnView, "sbtnView");
			this.sbtnView.Name = "sbtnView";
			this.sbtnView.Click += new EventHandler(this.sbtnView_Click);
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new EventHandler(this.sbtnEdit_Click);
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
			this.sbtnDelete.Appearance.Image = ((Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new EventHandler(this.sbtnDelete_Click);
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click);
			// 
			// panelControl2
			// 
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.cancelSOGrid1);
			this.panelControl2.Controls.Add(this.ucSearchResult1);
			this.panelControl2.Name = "panelControl2";
			// 
			// cancelSOGrid1
			// 
			resources.ApplyResources(this.cancelSOGrid1, "cancelSOGrid1");
			this.cancelSOGrid1.Name = "cancelSOGrid1";
			this.cancelSOGrid1.ShowTickColumn = true;
			this.cancelSOGrid1.TickColumnFieldName = "ToBeUpdate";
			this.cancelSOGrid1.ReloadAllColumnsEvent += new EventHandler(this.ReloadAllColumns);
			this.cancelSOGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.cancelSOGrid1_DrawGroupPanelEvent);
			// 

			this.AcceptButton = this.simpleButtonSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.Name = "FormCancelSOFind";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
			this.Load += new EventHandler(this.FormSOList_Load);

			((ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditDebtorCode.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
			((ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
			((ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
			((ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
			((ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
