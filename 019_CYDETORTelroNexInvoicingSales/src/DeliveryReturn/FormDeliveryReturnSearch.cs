/*
 * Runs a search dialog over delivery return documents. The user types one keyword and ticks the
 * fields it should match. BasicSearch builds a DeliveryReturnCriteria from those ticks and has the
 * DeliveryReturnCommand refill myDataTable, which stays bound to the grid for the form's whole
 * life. The advanced button does the same through FormAdvancedSearch with a reusable criteria
 * object. A script object gets OnFormInitialize at the end of construction and OnFormLoadData
 * after each successful search. OK turns the focused or ticked rows into DocKeys, and checkbox
 * states are saved to and loaded from DeliveryReturnList.setting.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
	/// <summary>
	/// Modal pick-list form. Callers construct it, show it, and read SelectedDocKeys or
	/// SelectedDocNosInString once it returns OK.
	/// </summary>
	public class FormDeliveryReturnSearch : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
      private UCSearchResult ucSearchResult1;
      private DeliveryReturnGrid deliveryReturnGrid1;
      private DevExpress.XtraEditors.CheckEdit checkEdit_BatchNo;
      private DevExpress.XtraEditors.CheckEdit checkEditAddress;
      private DevExpress.XtraEditors.CheckEdit checkEditAgent;
      private DevExpress.XtraEditors.CheckEdit checkEditAttention;
      private DevExpress.XtraEditors.CheckEdit checkEditDebtorCode;
      private DevExpress.XtraEditors.CheckEdit checkEditDebtorName;
      private DevExpress.XtraEditors.CheckEdit checkEditDescription;
      private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
      private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
      private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
      private DevExpress.XtraEditors.CheckEdit checkEditNote;
      private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
      private DevExpress.XtraEditors.CheckEdit checkEditRemark;
      private DevExpress.XtraEditors.CheckEdit checkEditUDF;
      private DevExpress.XtraEditors.GroupControl groupBox1;
      private DevExpress.XtraEditors.PanelControl panel1;
      private DevExpress.XtraEditors.PanelControl pnlCtrlBottom;
      private DevExpress.XtraEditors.PanelControl pnlCtrlCenter;
      private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
      private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
      private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
      private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
      private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
      private DevExpress.XtraEditors.TextEdit textEditKeyWord;
      private System.Windows.Forms.Label labelKeyWord;

      /// <summary>
      /// Static, so every instance of this form shares the column list from the latest BasicSearch;
      /// the advanced search builds its own list and does not update this.
      /// </summary>
      public static string myColumnName;

      private DBSetting myDBSetting;
      /// <summary>
      /// Created once in the constructor and filled in place by both searches, so the grid binding
      /// and MasterDataTable always refer to this same instance.
      /// </summary>
      private DataTable myDataTable;
      private DataTable myDtCmd;
      private DataTable myDtPrintInstance;
      private DataTable myDtCancelInstance;
      private DataTable myDtDeleteInstance;
      private DataTable myDtEditViewInstance;
      private DeliveryReturnCommand myDeliveryReturnCommand;
      /// <summary>
      /// Created on the first advanced search and kept, so the advanced dialog reopens with the
      /// previous entries.
      /// </summary>
      private DeliveryReturnAdvanceCriteria myCriteria;
      /// <summary>
      /// Re-entrancy flag: BasicSearch returns at once while it is true, and both search paths
      /// reset it in finally blocks.
      /// </summary>
      private bool myInSearch;
      private bool myMultiSelect;
      /// <summary>
      /// Stays null until an OK click succeeds.
      /// </summary>
      private long[] mySelectedDocKeylist;
      /// <summary>
      /// Set to true by ReloadAllColumns; nothing shown resets it, so every later Search click also
      /// requests all columns.
      /// </summary>
      private bool myLoadAllColumns;
      private ScriptObject myScriptObject;

		/// <summary>
		/// SaveCriteria runs before the disposing check, so settings are written on either dispose
		/// path, on top of the write from the Closing handler.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
         SaveCriteria();
			if( disposing )
			{
				if( components != null)
					components.Dispose();

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This member is required by the Windows Form Designer.
		/// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryReturnSearch));
         this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
         this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditDebtorCode = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
         this.labelKeyWord = new System.Windows.Forms.Label();
         this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
         this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
         this.checkEditDebtorName = new DevExpress.XtraEditors.CheckEdit();
         this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
         this.panel1 = new DevExpress.XtraEditors.PanelControl();
         this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
         this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
         this.checkEdit_BatchNo = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
         this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
         this.pnlCtrlBottom = new DevExpress.XtraEditors.PanelControl();
         this.pnlCtrlCenter = new DevExpress.XtraEditors.PanelControl();
         this.deliveryReturnGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.DeliveryReturnGrid();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).BeginInit();
         this.pnlCtrlBottom.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCenter)).BeginInit();
         this.pnlCtrlCenter.SuspendLayout();
         this.SuspendLayout();
         // 
         // simpleButtonCancel
         // 
         resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
         this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.simpleButtonCancel.Name = "simpleButtonCancel";
         this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
         // 
         // simpleButtonOK
         // 
         resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
         this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.simpleButtonOK.Name = "simpleButtonOK";
         this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
         // 
         // checkEditDocNo
         // 
         resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
         this.checkEditDocNo.Name = "checkEditDocNo";
         this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
         this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
         this.checkEditDocNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDocNo.Properties.Appearance.BackColor")));
         this.checkEditDocNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDocNo.Properties.Appearance.GradientMode")));
         this.checkEditDocNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDocNo.Properties.Appearance.Image")));
         this.checkEditDocNo.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditPhone_Fax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditPhone_Fax.Properties.Appearance.BackColor")));
         this.checkEditPhone_Fax.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditPhone_Fax.Properties.Appearance.GradientMode")));
         this.checkEditPhone_Fax.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditPhone_Fax.Properties.Appearance.Image")));
         this.checkEditPhone_Fax.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditRemark.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditRemark.Properties.Appearance.BackColor")));
         this.checkEditRemark.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditRemark.Properties.Appearance.GradientMode")));
         this.checkEditRemark.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditRemark.Properties.Appearance.Image")));
         this.checkEditRemark.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditAgent.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAgent.Properties.Appearance.BackColor")));
         this.checkEditAgent.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditAgent.Properties.Appearance.GradientMode")));
         this.checkEditAgent.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditAgent.Properties.Appearance.Image")));
         this.checkEditAgent.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditAddress.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAddress.Properties.Appearance.BackColor")));
         this.checkEditAddress.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditAddress.Properties.Appearance.GradientMode")));
         this.checkEditAddress.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditAddress.Properties.Appearance.Image")));
         this.checkEditAddress.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDescription.Properties.Appearance.BackColor")));
         this.checkEditDescription.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDescription.Properties.Appearance.GradientMode")));
         this.checkEditDescription.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDescription.Properties.Appearance.Image")));
         this.checkEditDescription.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditAttention.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAttention.Properties.Appearance.BackColor")));
         this.checkEditAttention.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditAttention.Properties.Appearance.GradientMode")));
         this.checkEditAttention.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditAttention.Properties.Appearance.Image")));
         this.checkEditAttention.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditDebtorCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDebtorCode.Properties.Appearance.BackColor")));
         this.checkEditDebtorCode.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDebtorCode.Properties.Appearance.GradientMode")));
         this.checkEditDebtorCode.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDebtorCode.Properties.Appearance.Image")));
         this.checkEditDebtorCode.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditDocDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDocDate.Properties.Appearance.BackColor")));
         this.checkEditDocDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDocDate.Properties.Appearance.GradientMode")));
         this.checkEditDocDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDocDate.Properties.Appearance.Image")));
         this.checkEditDocDate.Properties.Appearance.Options.UseBackColor = true;
         this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
         this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
         this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
         this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
         this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
         // 
         // labelKeyWord
         // 
         resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
         this.labelKeyWord.BackColor = System.Drawing.Color.Transparent;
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
         this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
         // 
         // simpleButtonSearch
         // 
         resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
         this.simpleButtonSearch.Name = "simpleButtonSearch";
         this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
         // 
         // simpleButtonClear
         // 
         resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
         this.simpleButtonClear.Name = "simpleButtonClear";
         this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
         // 
         // checkEditDebtorName
         // 
         resources.ApplyResources(this.checkEditDebtorName, "checkEditDebtorName");
         this.checkEditDebtorName.Name = "checkEditDebtorName";
         this.checkEditDebtorName.Properties.AccessibleDescription = resources.GetString("checkEditDebtorName.Properties.AccessibleDescription");
         this.checkEditDebtorName.Properties.AccessibleName = resources.GetString("checkEditDebtorName.Properties.AccessibleName");
         this.checkEditDebtorName.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDebtorName.Properties.Appearance.BackColor")));
         this.checkEditDebtorName.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDebtorName.Properties.Appearance.GradientMode")));
         this.checkEditDebtorName.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDebtorName.Properties.Appearance.Image")));
         this.checkEditDebtorName.Properties.Appearance.Options.UseBackColor = true;
         this.checkEditDebtorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorName.Properties.AutoHeight")));
         this.checkEditDebtorName.Properties.Caption = resources.GetString("checkEditDebtorName.Properties.Caption");
         this.checkEditDebtorName.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueChecked");
         this.checkEditDebtorName.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorName.Properties.DisplayValueGrayed");
         this.checkEditDebtorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueUnchecked");
         // 
         // ucSearchResult1
         // 
         resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
         this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
         this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
         this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
         this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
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
         this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.checkEdit_BatchNo);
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
         // checkEdit_BatchNo
         // 
         resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
         this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
         this.checkEdit_BatchNo.Properties.AccessibleDescription = resources.GetString("checkEdit_BatchNo.Properties.AccessibleDescription");
         this.checkEdit_BatchNo.Properties.AccessibleName = resources.GetString("checkEdit_BatchNo.Properties.AccessibleName");
         this.checkEdit_BatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_BatchNo.Properties.AutoHeight")));
         this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
         this.checkEdit_BatchNo.Properties.DisplayValueChecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueChecked");
         this.checkEdit_BatchNo.Properties.DisplayValueGrayed = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueGrayed");
         this.checkEdit_BatchNo.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueUnchecked");
         // 
         // checkEditNote
         // 
         resources.ApplyResources(this.checkEditNote, "checkEditNote");
         this.checkEditNote.Name = "checkEditNote";
         this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
         this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
         this.checkEditNote.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditNote.Properties.Appearance.BackColor")));
         this.checkEditNote.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditNote.Properties.Appearance.GradientMode")));
         this.checkEditNote.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditNote.Properties.Appearance.Image")));
         this.checkEditNote.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditUDF.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditUDF.Properties.Appearance.BackColor")));
         this.checkEditUDF.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditUDF.Properties.Appearance.GradientMode")));
         this.checkEditUDF.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditUDF.Properties.Appearance.Image")));
         this.checkEditUDF.Properties.Appearance.Options.UseBackColor = true;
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
         this.checkEditDetailUDF.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditDetailUDF.Properties.Appearance.BackColor")));
         this.checkEditDetailUDF.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEditDetailUDF.Properties.Appearance.GradientMode")));
         this.checkEditDetailUDF.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEditDetailUDF.Properties.Appearance.Image")));
         this.checkEditDetailUDF.Properties.Appearance.Options.UseBackColor = true;
         this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
         this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
         this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
         this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
         this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
         // 
         // pnlCtrlBottom
         // 
         resources.ApplyResources(this.pnlCtrlBottom, "pnlCtrlBottom");
         this.pnlCtrlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlCtrlBottom.Controls.Add(this.simpleButtonOK);
         this.pnlCtrlBottom.Controls.Add(this.simpleButtonCancel);
         this.pnlCtrlBottom.Name = "pnlCtrlBottom";
         // 
         // pnlCtrlCenter
         // 
         resources.ApplyResources(this.pnlCtrlCenter, "pnlCtrlCenter");
         this.pnlCtrlCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlCtrlCenter.Controls.Add(this.deliveryReturnGrid1);
         this.pnlCtrlCenter.Controls.Add(this.ucSearchResult1);
         this.pnlCtrlCenter.Name = "pnlCtrlCenter";
         // 
         // deliveryReturnGrid1
         // 
         resources.ApplyResources(this.deliveryReturnGrid1, "deliveryReturnGrid1");
         this.deliveryReturnGrid1.Name = "deliveryReturnGrid1";
         this.deliveryReturnGrid1.ShowTickColumn = true;
         this.deliveryReturnGrid1.TickColumnFieldName = "ToBeUpdate";
         this.deliveryReturnGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
         this.deliveryReturnGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.deliveryReturnGrid1_DrawGroupPanelEvent);
         // 
         // FormDeliveryReturnSearch
         // 
         this.AcceptButton = this.simpleButtonSearch;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.pnlCtrlCenter);
         this.Controls.Add(this.pnlCtrlBottom);
         this.Controls.Add(this.panel1);
         this.Name = "FormDeliveryReturnSearch";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
         this.Load += new System.EventHandler(this.FormSOList_Load);
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
         this.groupBox1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).EndInit();
         this.pnlCtrlBottom.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCenter)).EndInit();
         this.pnlCtrlCenter.ResumeLayout(false);
         this.ResumeLayout(false);

      }
		#endregion

      #region "Search Result Properties"
      /// <summary>
      /// Returns the live table bound to the grid, including the ToBeUpdate tick column.
      /// </summary>
      public DataTable MasterDataTable
      {
         get { return myDataTable; }
      }

      public DataTable DataTableInCmd
      {
         set { myDtCmd = value; }
      }

      public DataTable DataTableInPrint
      {
         set { myDtPrintInstance = value; }
      }


      public DataTable DataTableInCancel
      {
         set { myDtCancelInstance = value; }
      }

      public DataTable DataTableInDelete
      {
         set { myDtDeleteInstance = value; }
      }

      public DataTable DataTableInEditView
      {
         set { myDtEditViewInstance = value; }
      }

      /// <summary>
      /// Null unless simpleButtonOK_Click got past its checks; single-select gives one key,
      /// multi-select gives one per ticked row.
      /// </summary>
      public long[] SelectedDocKeys
      {
         get { return mySelectedDocKeylist; }
      }

      /// <summary>
      /// Each read rebuilds the string. When nothing is ticked it shows a message, sets
      /// DialogResult to None and yields null.
      /// </summary>
      public string SelectedDocNosInString
      {
         get { return GenerateItemCodesToString(); }
      }

      /// <summary>
      /// Reads the static field, so the value can come from another instance's search.
      /// </summary>
      public string ColumnName
      {
         get { return myColumnName; }
      }
      #endregion

		/// <summary>
		/// Order matters: the grid is initialised before the table is bound, the result control is
		/// tied to the grid view and tick field, and saved checkbox states load after the controls
		/// exist. FormInitialize comes last so the script sees a fully built form. In single-select
		/// mode the designer's ShowTickColumn = true is overridden to false.
		/// </summary>
		public FormDeliveryReturnSearch(DBSetting aDBSetting, DeliveryReturnCommand cmd, bool isMultiSelect, string caption)
		{
         InitializeComponent();
         System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

         deliveryReturnGrid1.Initialize(aDBSetting);
			myDataTable = new DataTable();
         myDBSetting = aDBSetting;
         myDeliveryReturnCommand = cmd;
         myMultiSelect = isMultiSelect;
         myScriptObject = ScriptManager.CreateObject(myDBSetting, "DeliveryReturnSearch");

         ucSearchResult1.Initialize(deliveryReturnGrid1.GridView, "ToBeUpdate");

         deliveryReturnGrid1.DataSource = myDataTable;
         ucSearchResult1.ShowButtons = myMultiSelect;
         deliveryReturnGrid1.ShowTickColumn = myMultiSelect;

         this.Text = caption;
         TelroNex.FormUtils.FormSettings.Load(@"DeliveryReturnList.setting", this, false);

         Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
         FormInitialize();
		}

      /// <summary>
      /// The Type array gives the signature of the script method to invoke: one parameter of type
      /// FormInitializeEventArgs.
      /// </summary>
      private void FormInitialize()
      {
         FormInitializeEventArgs e = new FormInitializeEventArgs(this);
         myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
      }

      /// <summary>
      /// Persists the Checked state of the keyword-field checkboxes. checkEdit_BatchNo is not
      /// listed, so its state is not written here.
      /// </summary>
      private void SaveCriteria()
      {
         TelroNex.FormUtils.FormSettings settings = new TelroNex.FormUtils.FormSettings(this);
         settings.Add(checkEditAddress, "Checked");
         settings.Add(checkEditAgent, "Checked");
         settings.Add(checkEditAttention, "Checked");
         settings.Add(checkEditDebtorCode, "Checked");
         settings.Add(checkEditDebtorName, "Checked");
         settings.Add(checkEditDescription, "Checked");
         settings.Add(checkEditDocDate, "Checked");
         settings.Add(checkEditDocNo, "Checked");
         settings.Add(checkEditNote, "Checked");
         settings.Add(checkEditPhone_Fax, "Checked");
         settings.Add(checkEditRemark, "Checked");
         settings.Add(checkEditUDF, "Checked");
         settings.Add(checkEditDetailUDF, "Checked");
         settings.Save("DeliveryReturnList.setting");
      }
      
      //Add to dataTable Bool case for Tick
      private void AddNewColumn()
      {
         // The name ToBeUpdate must match the grid's TickColumnFieldName and the "ToBeUpdate =
         // True" filters used elsewhere. A default of false leaves newly loaded rows unticked.
         DataColumn dCol = new DataColumn();
         dCol.DataType = typeof(bool);
         dCol.AllowDBNull = true;
         dCol.Caption = "Check";
         dCol.ColumnName = "ToBeUpdate";
         dCol.DefaultValue = false;
         myDataTable.Columns.Add(dCol);
      }
      
      /// <summary>
      /// Handler for the grid's ReloadAllColumnsEvent; it searches again with all columns and makes
      /// later Search clicks do the same.
      /// </summary>
      private void ReloadAllColumns(object sender, EventArgs e)
      {
         myLoadAllColumns = true;
         BasicSearch(true);
      }
      
      /// <summary>
      /// isSearchAll is passed to BuildSQLColumnList to choose between the full and the default
      /// column set. Pending grid edits, such as a tick just clicked, are committed before the
      /// table is refilled.
      /// </summary>
      private void BasicSearch(bool isSearchAll)
      {
         if (myInSearch)
            return;

         myInSearch = true;
         deliveryReturnGrid1.EndEdit();

         try
         {
            DeliveryReturnCriteria criteria = new DeliveryReturnCriteria();
            deliveryReturnGrid1.GridControl.MainView.UpdateCurrentRow();
            // Passes on the result control's KeepSearchResult flag; what it does with existing
            // rows is up to the command.
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            // Every ticked box copies the same keyword into its criteria fields, and unticked ones
            // leave the criteria defaults. For example, keyword A01 with DocNo and DebtorCode
            // ticked sets both criteria.DocNo and criteria.DebtorCode to "A01".
            if (checkEditAgent.Checked)
            {
               criteria.Agent = textEditKeyWord.Text;
            }
            if (checkEditAttention.Checked)
            {
               criteria.Attention = textEditKeyWord.Text;
            }
            if (checkEditDebtorCode.Checked)
            {
               criteria.DebtorCode = textEditKeyWord.Text;
            }
            if (checkEditDebtorName.Checked)
            {
               criteria.DebtorName = textEditKeyWord.Text;
            }
            // One tick fans the keyword out to all four delivery and all four invoice address
            // lines.
            if (checkEditAddress.Checked)
            {
               criteria.DeliverAddr1 = textEditKeyWord.Text;
               criteria.DeliverAddr2 = textEditKeyWord.Text;
               criteria.DeliverAddr3 = textEditKeyWord.Text;
               criteria.DeliverAddr4 = textEditKeyWord.Text;
               criteria.InvAddr1 = textEditKeyWord.Text;
               criteria.InvAddr2 = textEditKeyWord.Text;
               criteria.InvAddr3 = textEditKeyWord.Text;
               criteria.InvAddr4 = textEditKeyWord.Text;
            }
            if (checkEditPhone_Fax.Checked)
            {
               criteria.Fax1 = textEditKeyWord.Text;
               criteria.DeliverFax1 = textEditKeyWord.Text;
               criteria.DeliverPhone1 = textEditKeyWord.Text;
               criteria.Phone1 = textEditKeyWord.Text;
            }
            if (checkEditDescription.Checked)
            {
               criteria.Description = textEditKeyWord.Text;
            }
            // The date tick also fills SalesExemptionExpiryDate, and the keyword is passed as raw
            // text.
            if (checkEditDocDate.Checked)
            {
               criteria.DocDate = textEditKeyWord.Text;
               criteria.SalesExemptionExpiryDate = textEditKeyWord.Text;
            }
            if (checkEditDocNo.Checked)
            {
               criteria.DocNo = textEditKeyWord.Text;
            }
            if (checkEditNote.Checked)
            {
               criteria.Note = textEditKeyWord.Text;
            }
            if (checkEditRemark.Checked)
            {
               criteria.Remark1 = textEditKeyWord.Text;
               criteria.Remark2 = textEditKeyWord.Text;
               criteria.Remark3 = textEditKeyWord.Text;
               criteria.Remark4 = textEditKeyWord.Text;
            }
            if (checkEditUDF.Checked)
            {
               criteria.UDF = textEditKeyWord.Text;
            }
            if (checkEditDetailUDF.Checked)
            {
               criteria.DetailUDF = textEditKeyWord.Text;
            }
            if (checkEdit_BatchNo.Checked)
            {
               criteria.BatchNo = textEditKeyWord.Text;
            }
         
            // Stored in the static field before the command runs, so ColumnName reflects this
            // search even if the command throws.
            myColumnName = deliveryReturnGrid1.BuildSQLColumnList(isSearchAll);
            myDeliveryReturnCommand.BasicSearch(criteria, myColumnName, myDataTable, "ToBeUpdate");

            // Added only when the command did not already create the column, so repeated searches
            // never add it twice.
            if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
            {
               AddNewColumn();
            }

            // Runs after the tick column exists and before the script hook, so OnFormLoadData
            // receives the final table.
            CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
         }
         catch (CYDETOR.Application.AppException ex)
         {
            CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
         }
         finally
         {
            myInSearch = false;
         }
      }

      /// <summary>
      /// Builds a quoted, comma-separated list of DocNo values from the ticked rows. For example,
      /// ticked rows with DocNo X1 and X2 give 'X1', 'X2'.
      /// </summary>
      private string GenerateItemCodesToString()
      {
         deliveryReturnGrid1.EndEdit();
         DataRow[] selectedRows = myDataTable.Select("ToBeUpdate = True");

         if (selectedRows.Length == 0)
         {
            AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_DeliveryReturnDoesNotSelected));
            // Setting None stops a pending OK from closing the dialog.
            DialogResult = DialogResult.None;
            return null;
         }

         string docNos = "";
         int index = 0;
         long[] docKeyList = new long[selectedRows.Length];
         foreach (DataRow row in selectedRows)
         {
            docKeyList[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
            if (docNos.Length != 0)
            {
               docNos += ", ";
            }
            docNos += "'" + row["DocNo"].ToString() + "'";
         }

         return docNos;
      }

      /// <summary>
      /// Sets DocKey as the primary key so Rows.Find can look up each key. Matching rows are
      /// deleted, and AcceptChanges after each key removes them from the table at once. An empty or
      /// null table is left untouched.
      /// </summary>
      public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList)
		{
         if (dataTable == null)
            return;

         try
         {
            if (dataTable.Rows.Count > 0)
            {
               dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
               
               foreach (long docKey in docKeyList)
               {
                  DataRow row = dataTable.Rows.Find(docKey);
                  if (row != null)
                  {
                     row.BeginEdit();
                     row.Delete();
                     row.EndEdit();
                  }
                  dataTable.AcceptChanges();
               }
            }
         }
         catch
         {
         }
		}
		
      /// <summary>
      /// Uses the same DocKey lookup as DeleteOtherTableRow but only sets Cancelled to "T". There
      /// is no AcceptChanges, so the edited rows stay in the Modified state.
      /// </summary>
      public void CancelOtherTableRow(DataTable dataTable , long[] docKeyList)
      {
         if (dataTable == null)
            return;

         try
         {
            if (dataTable.Rows.Count > 0)
            {
               dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
               foreach (long docKey in docKeyList)
               {
                  DataRow row = dataTable.Rows.Find(docKey);
                  if (row != null)
                  {
                     row.BeginEdit();
                     row["Cancelled"] = "T";
                     row.EndEdit();
                  }
               }
            }
         }
         catch
         {
         }
      }
      
		#region EventHandler
      private void FormSOList_Load(object sender, System.EventArgs e)
      {
         textEditKeyWord.Focus();
      }
      
		private void simpleButtonSearch_Click(object sender, System.EventArgs e)
		{
         BasicSearch(myLoadAllColumns);
		}

      /// <summary>
      /// The designer gives this button DialogResult.OK, so every failure branch resets it to None
      /// to keep the form open. Single-select takes the DocKey of the focused row. Multi-select
      /// needs both a focused row and at least one ticked row, then collects the keys of the ticked
      /// rows.
      /// </summary>
      private void simpleButtonOK_Click(object sender, System.EventArgs e)
      {
         deliveryReturnGrid1.EndEdit();
         if(!myMultiSelect)
         {
            if( (deliveryReturnGrid1.GridView.FocusedRowHandle >= 0))
            {
               DataRow selectedRow = deliveryReturnGrid1.GetFocusedDataRow();
               mySelectedDocKeylist = new long[1];
               mySelectedDocKeylist[0] = CYDETOR.Data.Convert.ToInt64(selectedRow["DocKey"]);
            }
            else
            {
               AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_DeliveryReturnDoesNotSelected));
               DialogResult = DialogResult.None;
               textEditKeyWord.Focus();
            }
         }
         else
         {
            // With an empty grid FocusedRowHandle is negative, so multi-select shows the
            // no-selection message before checking ticks.
            if( (deliveryReturnGrid1.GridView.FocusedRowHandle >= 0))
            {
               if (myDataTable.Select("ToBeUpdate = True").Length == 0)
               {
                  AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_DeliveryReturnDoesNotSelected));
                  DialogResult = DialogResult.None;
                  return;
               }
               mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
            }
            else
            {
               AppMessage.ShowMessage(this, Localizer.GetString(DeliveryReturnStringId.ErrorMessage_DeliveryReturnDoesNotSelected));
               DialogResult = DialogResult.None;
               textEditKeyWord.Focus();
            }
         }
      }
      
      /// <summary>
      /// KeepSearchResult is synced into the criteria before the dialog and back to the result
      /// control after it, so either side can change it.
      /// </summary>
      private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
      {
         if (myCriteria == null)
            myCriteria = new DeliveryReturnAdvanceCriteria(myDBSetting);
         
         myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
         using (FormAdvancedSearch frmSearch = new FormAdvancedSearch(myCriteria, myDBSetting))
         {
            if (frmSearch.ShowDialog(this) == DialogResult.OK)
            {
               // Unlike BasicSearch, the tick column is ensured before the command runs, and the
               // column list is always the default set (false).
               if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
               {
                  AddNewColumn();
               }
               ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

               Cursor oldCursor = Cursor.Current;
               Cursor.Current = Cursors.WaitCursor;
               // Sets the guard without checking it first; this stops a BasicSearch from starting
               // mid-search but does not stop a second advanced search.
               myInSearch = true;
               try
               {
                  string columns = deliveryReturnGrid1.BuildSQLColumnList(false);
                  myDeliveryReturnCommand.AdvanceSearch(myCriteria, columns, myDataTable, "ToBeUpdate");
                  CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                  FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myDataTable);
                  myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
               }
               catch (CYDETOR.Application.AppException ex)
               {
                  CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
               }
               finally
               {
                  myInSearch = false;
                  Cursor.Current = oldCursor;
               }
            }
         }
      }

      /// <summary>
      /// Saves checkbox states when the form closes; Dispose saves them again.
      /// </summary>
      private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
         SaveCriteria();
      }

      /// <summary>
      /// The designer already assigns DialogResult.Cancel; Close also covers a modeless use of the
      /// form.
      /// </summary>
      private void simpleButtonCancel_Click(object sender, System.EventArgs e)
      {
         this.Close();
      }

      /// <summary>
      /// Reloading the saved settings puts the checkboxes back to their last saved state, dropping
      /// ticks changed since then.
      /// </summary>
      private void simpleButtonClear_Click(object sender, EventArgs e)
      {
         textEditKeyWord.Text = string.Empty;
         TelroNex.FormUtils.FormSettings.Load(@"DeliveryReturnList.setting", this, false);
      }

      /// <summary>
      /// Enter in the keyword box runs the same path as clicking Search, matching the form's
      /// AcceptButton.
      /// </summary>
      private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
         {
            simpleButtonSearch.Focus();
            simpleButtonSearch.PerformClick();
         }
      }
		#endregion

      /// <summary>
      /// Delegates drawing the grid's group panel text to GridViewHelper using this form's
      /// DBSetting.
      /// </summary>
      private void deliveryReturnGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
      {
         GridViewHelper.DrawGroupPanelString(sender, e, true, myDBSetting);
      }

      /// <summary>
      /// Base argument passed to script hooks. It exposes the filter, grid and button panels, the
      /// grid control, the form and its DBSetting, so scripts can change the layout.
      /// </summary>
      public class FormEventArgs
      {
         private FormDeliveryReturnSearch myForm;

         public FormEventArgs(FormDeliveryReturnSearch form)
         {
            myForm = form;
         }

         public DevExpress.XtraEditors.PanelControl PanelFilter { get { return myForm.panel1; } }
         public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myForm.pnlCtrlCenter; } }
         public DevExpress.XtraEditors.PanelControl PanelButton { get { return myForm.pnlCtrlBottom; } }
         public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.deliveryReturnGrid1.GridControl; } }
         public FormDeliveryReturnSearch Form { get { return myForm; } }
         public DBSetting DBSetting { get { return myForm.myDBSetting; } }
      }

      /// <summary>
      /// Passed to OnFormInitialize once, at the end of the constructor.
      /// </summary>
      public class FormInitializeEventArgs : FormEventArgs
      {
         public FormInitializeEventArgs(FormDeliveryReturnSearch form) : base(form) { ; }
      }

      /// <summary>
      /// Passed to OnFormLoadData after each search. GridDataTable is the grid's bound table
      /// itself, so script changes to it show in the grid.
      /// </summary>
      public class FormLoadDataEventArgs : FormEventArgs
      {
         private DataTable myGridDataTable;

         public FormLoadDataEventArgs(FormDeliveryReturnSearch form, DataTable gridDataTable) : base(form) 
         { 
            myGridDataTable = gridDataTable;
         }

         public DataTable GridDataTable { get { return myGridDataTable; } }
      }

   }
}
