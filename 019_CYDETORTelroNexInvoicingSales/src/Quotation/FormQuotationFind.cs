/*
 * Runs a search window over quotation documents: the keyword box and field checkboxes build a
 * QuotationCriteria for a basic search, while a dialog edits a longer-lived criteria object for an
 * advanced search. Both searches refill one DataTable, bound to the grid, that carries a boolean
 * Tick column used for row selection. The View, Edit, Approve, Delete and master-data buttons
 * first call CheckSelection, which stores the ticked keys and document numbers in shared fields,
 * then act on each key and close the form when the action reports success. Script hooks
 * OnFormInitialize and OnFormLoadData receive event args exposing the panels, grid, table and
 * DBSetting. Checkbox states are loaded from a settings file at construction and on Clear, and
 * saved on Closing and Dispose.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.Application;
	using CYDETOR.TelroNex.ARAP;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;

	/// <summary>
	/// Summary description for FormQuotationFind.
	/// </summary>
	public class FormQuotationFind : DevExpress.XtraEditors.XtraForm
	{
		#region Events Argsuments

		/// <summary>
		/// Provides data for the form event. It provides the form event argument
		/// that current use, so that the event writer have full control of the form.
		/// </summary>
		public class FormEventArgs
		{
			/// <summary>
			/// Owning form; the properties below read its private controls directly, which a nested
			/// class is allowed to do.
			/// </summary>
			private FormQuotationFind myForm;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="form">Form that the event argument come from</param>
			public FormEventArgs(FormQuotationFind form)
			{
				// Stored as given; each property dereferences it on every access.
				myForm = form;
			}

			/// <summary>
			/// Access the entry form panel filter.
			/// </summary>
			public PanelControl PanelFilter 
			{
				// panel1 holds the keyword box, search and clear buttons, and the checkbox group.
				get {return myForm.panel1;}
			}

			/// <summary>
			/// Access the entry form grid panel.
			/// </summary>
			public PanelControl PanelGrid
			{
				// panelControl1 holds the quotation grid and the search result control.
				get {return myForm.panelControl1;}
			}

			/// <summary>
			/// Access the entry form button panel.
			/// </summary>
			public PanelControl PanelButton
			{
				// Holds the Edit Master Data, Close, Approve, View, Edit and Delete buttons.
				get {return myForm.pnlCtrlBottom;}
			}

			/// <summary>
			/// Access the entry form grid control.
			/// </summary>
			public DevExpress.XtraGrid.GridControl GridControl
			{
				// Returns the inner GridControl of quotationGrid1, not the wrapper control itself.
				get {return myForm.quotationGrid1.GridControl;}
			}

			/// <summary>
			/// Access the entry form instance. Be aware that although you can access
			/// the form using this form, but we <b>strongly disallow</b> you to 
			/// do so. This form is provide only for the information sources.
			/// </summary>
			public FormQuotationFind Form
			{
				get {return myForm;}
			}

			/// <summary>
			/// Access the current using Database Setting
			/// </summary>
			public DBSetting DBSetting 
			{
				// Same DBSetting the constructor took from the QuotationCommand.
				get {return myForm.myDBSetting;}
			}
		}

		/// <summary>
		/// Provides data for the form Initialize event. It provides the form event argument
		/// that current use, so that the event writer have full control of the form.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs 
		{
			/// <summary>
			/// Adds no members; its runtime type is what FormInitialize passes to RunMethod as the
			/// parameter type list.
			/// </summary>
			public FormInitializeEventArgs(FormQuotationFind form) :
				base(form)
			{
			}
		}

		/// <summary>
		/// Provides data for the form LoadData event. It provides the form event argument
		/// that current use, so that the event writer have full control of the form.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs 
		{
			#region Private Fields
			/// <summary>
			/// The form's own myDataTable is passed in, so script changes to it show once the grid
			/// is rebound in the search's finally block.
			/// </summary>
			private DataTable myGridDataTable;
			#endregion

			public FormLoadDataEventArgs(FormQuotationFind form, DataTable gridDataTable) :
				base(form)
			{
				myGridDataTable = gridDataTable;
			}

			/// <summary>
			/// Access the grid DataTable
			/// </summary>
			public DataTable GridDataTable 
			{
				get {return myGridDataTable;}
			}
		}

		#endregion

		/// <summary>
		/// Designer component container, disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private QuotationGrid quotationGrid1;
		private DevExpress.XtraEditors.CheckEdit checkEditAddress;
		private DevExpress.XtraEditors.CheckEdit checkEditAgent;
		private DevExpress.XtraEditors.CheckEdit checkEditAttention;
		private DevExpress.XtraEditors.CheckEdit checkEditCC;
		private DevExpress.XtraEditors.CheckEdit checkEditDebtorCode;
		private DevExpress.XtraEditors.CheckEdit checkEditDebtorName;
		private DevExpress.XtraEditors.CheckEdit checkEditDeliveryTerm;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
		private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
		private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
		private DevExpress.XtraEditors.CheckEdit checkEditNote;
		private DevExpress.XtraEditors.CheckEdit checkEditOutstanding;
		private DevExpress.XtraEditors.CheckEdit checkEditPaymentTerm;
		private DevExpress.XtraEditors.CheckEdit checkEditPhone_Fax;
		private DevExpress.XtraEditors.CheckEdit checkEditRemark;
		private DevExpress.XtraEditors.CheckEdit checkEditUDF;
		private DevExpress.XtraEditors.CheckEdit checkEditValidity;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl pnlCtrlBottom;
		private DevExpress.XtraEditors.SimpleButton sbtnApprove;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnEditMasterData;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
		private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
		private DevExpress.XtraEditors.TextEdit textEditKeyWord;
		private System.Windows.Forms.Label labelKeyWord;
		#region Private Fields
		private DBSetting myDBSetting;
		private DataTable myDataTable;
		private QuotationCommand myQuotationCommand;
		private QuotationAdvanceCriteria myCriteria;
		/// <summary>
		/// Filled by CheckSelection and read by the button handlers right after it; otherwise holds
		/// the previous selection.
		/// </summary>
		private long[] mySelectedDocKeys;
		/// <summary>
		/// Ticked document numbers, each quoted and joined by ", ", e.g. 'A', 'B'; used in
		/// confirmation messages.
		/// </summary>
		private string mySelectedDocNos;
		/// <summary>
		/// Re-entry guard set during basic and advanced searches and cleared in their finally
		/// blocks.
		/// </summary>
		private bool myInSearch = false;
		/// <summary>
		/// Latches to true on the first ReloadAllColumns and is never reset, so later Search clicks
		/// also request all columns.
		/// </summary>
		private bool myLoadAllColumns = false;
		
		/// <summary>
		/// Settings file name shared by SaveCriteria, the constructor and the Clear button.
		/// </summary>
		private const string CriteriaFilename = "QuotationFind.setting";
		#endregion

		/// <summary>
		/// Script object named "QuotationFind"; both form hooks are run through it.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs before the disposing check, so the checkbox states are saved on every Dispose
			// call; the Closing handler has already saved once.
			SaveCriteria();
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationFind));
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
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
			this.checkEditValidity = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPaymentTerm = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDeliveryTerm = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditCC = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditOutstanding = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.quotationGrid1 = new QuotationGrid();
			this.sbtnApprove = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.pnlCtrlBottom = new DevExpress.XtraEditors.PanelControl();
			this.sbtnEditMasterData = new DevExpress.XtraEditors.SimpleButton();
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
			((System.ComponentModel.ISupportInitialize)(this.checkEditValidity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPaymentTerm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDeliveryTerm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCC.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).BeginInit();
			this.pnlCtrlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// sbtnClose
			// 
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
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
			this.groupBox1.Controls.Add(this.checkEditValidity);
			this.groupBox1.Controls.Add(this.checkEditPaymentTerm);
			this.groupBox1.Controls.Add(this.checkEditDeliveryTerm);
			this.groupBox1.Controls.Add(this.checkEditCC);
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
			this.groupBox1.Controls.Add(this.checkEditOutstanding);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditValidity
			// 
			resources.ApplyResources(this.checkEditValidity, "checkEditValidity");
			this.checkEditValidity.Name = "checkEditValidity";
			this.checkEditValidity.Properties.AccessibleDescription = resources.GetString("checkEditValidity.Properties.AccessibleDescription");
			this.checkEditValidity.Properties.AccessibleName = resources.GetString("checkEditValidity.Properties.AccessibleName");
			this.checkEditValidity.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditValidity.Properties.AutoHeight")));
			this.checkEditValidity.Properties.Caption = resources.GetString("checkEditValidity.Properties.Caption");
			this.checkEditValidity.Properties.DisplayValueChecked = resources.GetString("checkEditValidity.Properties.DisplayValueChecked");
			this.checkEditValidity.Properties.DisplayValueGrayed = resources.GetString("checkEditValidity.Properties.DisplayValueGrayed");
			this.checkEditValidity.Properties.DisplayValueUnchecked = resources.GetString("checkEditValidity.Properties.DisplayValueUnchecked");
			// 
			// checkEditPaymentTerm
			// 
			resources.ApplyResources(this.checkEditPaymentTerm, "checkEditPaymentTerm");
			this.checkEditPaymentTerm.Name = "checkEditPaymentTerm";
			this.checkEditPaymentTerm.Properties.AccessibleDescription = resources.GetString("checkEditPaymentTerm.Properties.AccessibleDescription");
			this.checkEditPaymentTerm.Properties.AccessibleName = resources.GetString("checkEditPaymentTerm.Properties.AccessibleName");
			this.checkEditPaymentTerm.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPaymentTerm.Properties.AutoHeight")));
			this.checkEditPaymentTerm.Properties.Caption = resources.GetString("checkEditPaymentTerm.Properties.Caption");
			this.checkEditPaymentTerm.Properties.DisplayValueChecked = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueChecked");
			this.checkEditPaymentTerm.Properties.DisplayValueGrayed = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueGrayed");
			this.checkEditPaymentTerm.Properties.DisplayValueUnchecked = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueUnchecked");
			// 
			// checkEditDeliveryTerm
			// 
			resources.ApplyResources(this.checkEditDeliveryTerm, "checkEditDeliveryTerm");
			this.checkEditDeliveryTerm.Name = "checkEditDeliveryTerm";
			this.checkEditDeliveryTerm.Properties.AccessibleDescription = resources.GetString("checkEditDeliveryTerm.Properties.AccessibleDescription");
			this.checkEditDeliveryTerm.Properties.AccessibleName = resources.GetString("checkEditDeliveryTerm.Properties.AccessibleName");
			this.checkEditDeliveryTerm.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDeliveryTerm.Properties.AutoHeight")));
			this.checkEditDeliveryTerm.Properties.Caption = resources.GetString("checkEditDeliveryTerm.Properties.Caption");
			this.checkEditDeliveryTerm.Properties.DisplayValueChecked = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueChecked");
			this.checkEditDeliveryTerm.Properties.DisplayValueGrayed = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueGrayed");
			this.checkEditDeliveryTerm.Properties.DisplayValueUnchecked = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueUnchecked");
			// 
			// checkEditCC
			// 
			resources.ApplyResources(this.checkEditCC, "checkEditCC");
			this.checkEditCC.Name = "checkEditCC";
			this.checkEditCC.Properties.AccessibleDescription = resources.GetString("checkEditCC.Properties.AccessibleDescription");
			this.checkEditCC.Properties.AccessibleName = resources.GetString("checkEditCC.Properties.AccessibleName");
			this.checkEditCC.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCC.Properties.AutoHeight")));
			this.checkEditCC.Properties.Caption = resources.GetString("checkEditCC.Properties.Caption");
			this.checkEditCC.Properties.DisplayValueChecked = resources.GetString("checkEditCC.Properties.DisplayValueChecked");
			this.checkEditCC.Properties.DisplayValueGrayed = resources.GetString("checkEditCC.Properties.DisplayValueGrayed");
			this.checkEditCC.Properties.DisplayValueUnchecked = resources.GetString("checkEditCC.Properties.DisplayValueUnchecked");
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
			// checkEditOutstanding
			// 
			resources.ApplyResources(this.checkEditOutstanding, "checkEditOutstanding");
			this.checkEditOutstanding.Name = "checkEditOutstanding";
			this.checkEditOutstanding.Properties.AccessibleDescription = resources.GetString("checkEditOutstanding.Properties.AccessibleDescription");
			this.checkEditOutstanding.Properties.AccessibleName = resources.GetString("checkEditOutstanding.Properties.AccessibleName");
			this.checkEditOutstanding.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditOutstanding.Properties.AutoHeight")));
			this.checkEditOutstanding.Properties.Caption = resources.GetString("checkEditOutstanding.Properties.Caption");
			this.checkEditOutstanding.Properties.DisplayValueChecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueChecked");
			this.checkEditOutstanding.Properties.DisplayValueGrayed = resources.GetString("checkEditOutstanding.Properties.DisplayValueGrayed");
			this.checkEditOutstanding.Properties.DisplayValueUnchecked = resources.GetString("checkEditOutstanding.Properties.DisplayValueUnchecked");
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.quotationGrid1);
			this.panelControl1.Controls.Add(this.ucSearchResult1);
			this.panelControl1.Name = "panelControl1";
			// 
			// quotationGrid1
			// 
			resources.ApplyResources(this.quotationGrid1, "quotationGrid1");
			this.quotationGrid1.Name = "quotationGrid1";
			this.quotationGrid1.ShowTickColumn = true;
			this.quotationGrid1.TickColumnFieldName = "";
			this.quotationGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.quotationGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.quotationGrid1_DrawGroupPanelEvent);
			// 
			// sbtnApprove
			// 
			resources.ApplyResources(this.sbtnApprove, "sbtnApprove");
			this.sbtnApprove.Name = "sbtnApprove";
			this.sbtnApprove.Click += new System.EventHandler(this.sbtnApprove_Click);
			// 
			// sbtnView
			// 
			resources.ApplyResources(this.sbtnView, "sbtnView");
			this.sbtnView.Name = "sbtnView";
			this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
			this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
			// 
			// pnlCtrlBottom
			// 
			resources.ApplyResources(this.pnlCtrlBottom, "pnlCtrlBottom");
			this.pnlCtrlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlCtrlBottom.Controls.Add(this.sbtnEditMasterData);
			this.pnlCtrlBottom.Controls.Add(this.sbtnClose);
			this.pnlCtrlBottom.Controls.Add(this.sbtnApprove);
			this.pnlCtrlBottom.Controls.Add(this.sbtnView);
			this.pnlCtrlBottom.Controls.Add(this.sbtnEdit);
			this.pnlCtrlBottom.Controls.Add(this.sbtnDelete);
			this.pnlCtrlBottom.Name = "pnlCtrlBottom";
			// 
			// sbtnEditMasterData
			// 
			resources.ApplyResources(this.sbtnEditMasterData, "sbtnEditMasterData");
			this.sbtnEditMasterData.Name = "sbtnEditMasterData";
			this.sbtnEditMasterData.Click += new System.EventHandler(this.sbtnEditInvoiceData_Click);
			// 
			// FormQuotationFind
			// 
			this.AcceptButton = this.simpleButtonSearch;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pnlCtrlBottom);
			this.KeyPreview = true;
			this.Name = "FormQuotationFind";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormQTList_Closing);
			this.Load += new System.EventHandler(this.FormQTList_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormQTFind_KeyUp);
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
			((System.ComponentModel.ISupportInitialize)(this.checkEditValidity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPaymentTerm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDeliveryTerm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditCC.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOutstanding.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).EndInit();
			this.pnlCtrlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Order matters: controls are built, the grid is initialized before its tick field is set,
		/// an empty table is bound, saved checkbox states are restored, the Tick column is added,
		/// and the script hook runs last on the finished form.
		/// </summary>
		public FormQuotationFind(QuotationCommand cmd)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.Icon = CYDETOR.TelroNex.Application.Icon;
			// Set up Grid
			quotationGrid1.Initialize(cmd.DBSetting);
			// The designer set this to an empty string; "Tick" matches the column AddNewColumn
			// creates and the name passed to ucSearchResult1 and the search commands.
			quotationGrid1.TickColumnFieldName = "Tick";
			myQuotationCommand = cmd;
			myDBSetting = cmd.DBSetting;
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(cmd.DBSetting);
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(this.myDBSetting, "QuotationFind");

			// One table is reused for the whole life of the form; every search refills it in
			// place.
			myDataTable = new System.Data.DataTable();
			this.quotationGrid1.DataSource = myDataTable;

			// Initialize ucSearchResult1
			this.ucSearchResult1.Initialize(quotationGrid1.GridView, "Tick");
			this.ucSearchResult1.ShowButtons = true;
			// Restores the Checked states written by SaveCriteria.
			CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);

			this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

			//Add a new column
			AddNewColumn();
			// Raised last so script handlers see the grid bound and the Tick column present.
			FormInitialize();
		}

		#region FormInitialize
		/// <summary>
		/// Form Initialize event, this event will raise before user see the form.
		/// You can change the filter panel (panel1), button panel (pnlCtrlBottom)
		/// or grid (quotationGrid1) through the event argument.
		/// </summary>
		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			// The script method is looked up by name together with the argument's runtime type.
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}
		#endregion
		#region SaveCriteria
		/// <summary>
		/// Saves Checked for all 18 checkboxes in the group; the keyword text is not saved.
		/// </summary>
		private void SaveCriteria()
		{
			CYDETOR.TelroNex.FormUtils.FormSettings setting = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			setting.Add(this.checkEditAddress, "Checked");
			setting.Add(this.checkEditAgent, "Checked");
			setting.Add(this.checkEditAttention, "Checked");
			setting.Add(this.checkEditDebtorCode, "Checked");
			setting.Add(this.checkEditDebtorName, "Checked");
			setting.Add(this.checkEditDescription, "Checked");
			setting.Add(this.checkEditDocDate, "Checked");
			setting.Add(this.checkEditDocNo, "Checked");
			setting.Add(this.checkEditNote, "Checked");
			setting.Add(this.checkEditPhone_Fax, "Checked");
			setting.Add(this.checkEditRemark, "Checked");
			setting.Add(this.checkEditCC, "Checked");
			setting.Add(this.checkEditDeliveryTerm, "Checked");
            setting.Add(this.checkEditPaymentTerm, "Checked");
            setting.Add(this.checkEditValidity, "Checked");
			setting.Add(this.checkEditUDF, "Checked");
			setting.Add(this.checkEditDetailUDF, "Checked");
			setting.Add(this.checkEditOutstanding, "Checked");
			setting.Save(CriteriaFilename);
		}
		#endregion
		/// <summary>
		/// Nullable boolean defaulting to false, so new rows start unticked; CheckSelection filters
		/// on Tick = True, so null and false rows are both left out.
		/// </summary>
		private void AddNewColumn() 
		{
			DataColumn column = new DataColumn();
			column.DataType = typeof(System.Boolean);
			column.AllowDBNull = true;
			column.Caption = "Tick";
			column.ColumnName = "Tick";
			column.DefaultValue = false;
			// DataColumnCollection.Add throws on a duplicate name, which is why the search paths
			// check IndexOf("Tick") before calling this.
			myDataTable.Columns.Add(column);
		}

		#region ReloadAllColumns
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			// Latches the flag and also searches now with every column requested.
			myLoadAllColumns = true;
			BasicSearch(true);
		}
		#endregion
		#region BasicSearch
		private void BasicSearch(bool isSearchAll)
		{
			// Any nested call made while a search runs returns without doing anything.
			if (myInSearch)
			{
				return;
			}

			myInSearch = true;

			// Called before the table is refilled, together with UpdateCurrentRow below, so
			// pending grid edits are committed first.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.quotationGrid1.GridView);
			try
			{
				QuotationCriteria criteria = new QuotationCriteria();
				quotationGrid1.GridControl.MainView.UpdateCurrentRow();
				// Taken from the result control so the command receives the user's keep-results
				// choice.
				criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
				#region Build SQL
				// The same keyword text is copied into every field whose checkbox is ticked;
				// unticked fields keep their defaults. E.g. with DocNo and DebtorName ticked and
				// keyword ABC, only those two criteria get ABC.
				if (checkEditAgent.Checked)
				{
					criteria.Agent = this.textEditKeyWord.Text;
				}
				if (checkEditAttention.Checked)
				{
					criteria.Attention = this.textEditKeyWord.Text;
				}
				if (checkEditDebtorCode.Checked)
				{
					criteria.DebtorCode = this.textEditKeyWord.Text;
				}
				if (checkEditDebtorName.Checked)
				{
					criteria.DebtorName = this.textEditKeyWord.Text;
				}
				// One checkbox fans out to eight address fields: four delivery lines and four
				// invoice lines.
				if (checkEditAddress.Checked)
				{
					criteria.DeliverAddr1 = this.textEditKeyWord.Text;
					criteria.DeliverAddr2 = this.textEditKeyWord.Text;
					criteria.DeliverAddr3 = this.textEditKeyWord.Text;
					criteria.DeliverAddr4 = this.textEditKeyWord.Text;
					criteria.InvAddr1 = this.textEditKeyWord.Text;
					criteria.InvAddr2 = this.textEditKeyWord.Text;
					criteria.InvAddr3 = this.textEditKeyWord.Text;
					criteria.InvAddr4 = this.textEditKeyWord.Text;
				}
				// One checkbox covers four fields: both fax and both phone entries.
				if (checkEditPhone_Fax.Checked)
				{
					criteria.Fax1 = this.textEditKeyWord.Text;
					criteria.DeliverFax1 = this.textEditKeyWord.Text;
					criteria.DeliverPhone1 = this.textEditKeyWord.Text;
					criteria.Phone1 = this.textEditKeyWord.Text;
				}
				if (checkEditDescription.Checked)
				{
					criteria.Description = this.textEditKeyWord.Text;
				}
				if (checkEditDocDate.Checked)
				{
					// Date searching passes the keyword as text, unparsed, and applies it to the
					// exemption expiry date as well.
					criteria.DocDate = this.textEditKeyWord.Text;
					criteria.SalesExemptionExpiryDate = this.textEditKeyWord.Text;
				}
				if (checkEditDocNo.Checked)
				{
					criteria.DocNo = this.textEditKeyWord.Text;
				}
				if (checkEditNote.Checked)
				{
					criteria.Note = this.textEditKeyWord.Text;
				}
				if (checkEditRemark.Checked)
				{
					criteria.Remark1 = this.textEditKeyWord.Text;
					criteria.Remark2 = this.textEditKeyWord.Text;
					criteria.Remark3 = this.textEditKeyWord.Text;
					criteria.Remark4 = this.textEditKeyWord.Text;
				}
				if (checkEditCC.Checked)
				{
					criteria.CC = this.textEditKeyWord.Text;
				}
				if (checkEditDeliveryTerm.Checked)
				{
					criteria.DeliveryTerm = this.textEditKeyWord.Text;
				}
				if (checkEditPaymentTerm.Checked)
				{
					criteria.PaymentTerm = this.textEditKeyWord.Text;
				}
                if (checkEditValidity.Checked)
                {
                    criteria.Validity = this.textEditKeyWord.Text;
                }
				if (checkEditUDF.Checked)
				{
					criteria.UDF = this.textEditKeyWord.Text;
				}
				if (checkEditDetailUDF.Checked)
				{
					criteria.DetailUDF = this.textEditKeyWord.Text;
				}

				// Assigned on every search, independent of the keyword.
				criteria.ShowOnlyOutstanding = checkEditOutstanding.Checked;
				#endregion
				// The grid is unbound while the command fills the table; the finally block rebinds
				// it even when an exception is thrown.
				quotationGrid1.DataSource = null;
				// isSearchAll is true on a reload request or after the latch is set, widening the
				// column list.
				string sql = quotationGrid1.BuildSQLColumnList(isSearchAll);
				// Fills myDataTable in place.
				myQuotationCommand.BasicSearch(criteria, sql, myDataTable, "Tick", false);

				// Re-adds Tick if the fill left the table without it, so ticking and
				// CheckSelection keep working.
				if (myDataTable.Columns.IndexOf("Tick") < 0)
				{
					AddNewColumn();
				}
				//add Month & Year
				CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

				//Calling form LoadData event
				FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, this.myDataTable);
				// Runs while the grid is still unbound, with the table already filled.
				myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
			}
			finally
			{
				// There is no catch here, so an exception from the command or the script reaches
				// the caller after this cleanup.
				this.quotationGrid1.DataSource = myDataTable;
				myInSearch = false;
			}
		}

		#region FormQTList_Load
		private void FormQTList_Load(object sender, System.EventArgs e)
		{
			// Puts the cursor in the keyword box as soon as the form loads.
			this.textEditKeyWord.Focus();
		}
		#endregion
		#endregion

		#region simpleButtonSearch_Click
		private void simpleButtonSearch_Click(object sender, System.EventArgs e)
		{
			// Passes the latched flag, so once a reload has happened every later search loads all
			// columns.
			BasicSearch(myLoadAllColumns);
		}
		#endregion
		#region simpleButtonAdvanceSearch_Click

		private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
		{
			// Created once and kept, so advanced settings carry over between dialog openings while
			// the form lives.
			if (myCriteria == null)
			{
				myCriteria = new QuotationAdvanceCriteria(myDBSetting);
			}
			// Keep-results choice flows into the dialog here and back out to the result control
			// after OK.
			myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch frmSearch = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
			{
				if (frmSearch.ShowDialog(this) == DialogResult.OK)
				{
					// Unlike BasicSearch, the Tick column is checked before the fill, not after
					// it.
					if (myDataTable.Columns.IndexOf("Tick") < 0)
					{
						AddNewColumn();
					}

					ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

					Cursor saveCursor = System.Windows.Forms.Cursor.Current;
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// Set without testing it first, unlike BasicSearch.
					myInSearch = true;
					try 
					{
						quotationGrid1.DataSource = null;
						// Always false here, so the advanced search never requests all columns,
						// even after a reload.
						string sql = quotationGrid1.BuildSQLColumnList(false);
						myQuotationCommand.AdvanceSearch(myCriteria, sql, myDataTable, "Tick", false);

						//add Month & Year
						CommonFunction.GenerateMonthYear(myDataTable, "DocDate");

						//Calling form LoadData event
						FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, this.myDataTable);
						myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
					}
					catch(AppException ex)
					{
						// Only AppException is shown; any other exception propagates after the
						// finally block runs.
						AppMessage.ShowErrorMessage(ex.Message);
					}
					finally
					{
						this.quotationGrid1.DataSource = myDataTable;
						myInSearch = false;
						// The cursor is restored last, after the grid is rebound.
						System.Windows.Forms.Cursor.Current = saveCursor;
					}
				}
			}
		}
		#endregion

		#region FormQTList_Closing
		private void FormQTList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves here and again in Dispose.
			SaveCriteria();
		}
		#endregion
		#region simpleButtonClear_Click
		private void simpleButtonClear_Click(object sender, System.EventArgs e)
		{
			// Reloading the file brings back the last saved checkbox states, not defaults,
			// discarding ticks changed since the last save.
			this.textEditKeyWord.Text = string.Empty;
			CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
		}
		#endregion

		#region textEditKeyWord_KeyDown
		private void textEditKeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return runs the search through the button; simpleButtonSearch is also the form's
			// AcceptButton.
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				this.simpleButtonSearch.Focus();
				this.simpleButtonSearch.PerformClick();
			}
		}
		#endregion

		#region repositoryItemTextEdit_ApprovalUserID_FormatEditValue
		/// <summary>
		/// A null value returns unhandled; DBNull is left as it is but marked handled; any other
		/// value is shown through the localized ApprovedBy text.
		/// </summary>
		private void repositoryItemTextEdit_ApprovalUserID_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
			{
				return;
			}
			if (e.Value != DBNull.Value)
			{
				e.Value = Localizer.GetString(QuotationStringId.Code_ApprovedBy, e.Value.ToString());
			}
			
			e.Handled = true;
		}
		#endregion

		#region sbtnEdit_Click
		private void sbtnEdit_Click(object sender, System.EventArgs e)
		{
			// Access right first, then selection, then the printed-document check, then
			// confirmation only for multiple documents.
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT", this))
			{
				return;
			}

			if (!CheckSelection())
			{
				return;
			}

			// When the option is on, each selected document with a print count above zero asks for
			// the printed-edit right, so three printed documents can prompt three times; one
			// refusal cancels all of them.
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (long docKey in mySelectedDocKeys)
				{
					if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0)
					{
						if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PromptForPasword)))
						{
							return;
						}
					}
				}
			}

			// A single selection is edited without confirmation.
			if (mySelectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(QuotationStringId.ConfirmMessage_EditfollowingQuotation, mySelectedDocNos)))
				{
					return;
				}
			}
			// The form closes only if Edit loaded every selected document.
			if (Edit(mySelectedDocKeys))
			{
				this.Close();
			}
		}
		#endregion
		#region FormQTFind_KeyUp
		private void FormQTFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is true, so these keys reach the form before the focused control: F2
			// edits, F12 views, Delete deletes, F3 jumps to the keyword box.
			if (e.KeyCode == Keys.F2)
			{
				if (this.sbtnEdit.Enabled) this.sbtnEdit.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F12)
			{
				if (this.sbtnView.Enabled) this.sbtnView.PerformClick();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				// Walks up the parents of the active control; if it reaches the keyword box,
				// Delete is left to text editing, and only when focus is elsewhere does it trigger
				// the Delete button.
				Control ctl = this.ActiveControl;
				while ((ctl != null) && (ctl != this.textEditKeyWord))
				{
					ctl = ctl.Parent;
				}
				if (ctl == null)
				{
					if (this.sbtnDelete.Enabled) this.sbtnDelete.PerformClick();
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.F3)
			{
				// Selects the existing keyword text so typing replaces it.
				this.textEditKeyWord.SelectAll();
				this.textEditKeyWord.Focus();
				e.Handled = true;
			}
		}
		#endregion

		#region views
		#region sbtnView_Click
		private void sbtnView_Click(object sender, System.EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_VIEW", this))
			{
				return;
			}

			if (!CheckSelection())
			{
				return;
			}
			if (mySelectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(QuotationStringId.ConfirmMessage_ViewfollowingQuotation, mySelectedDocNos)))
				{
					return;
				}
			}
			// Closes only when every selected document was opened.
			if (View(mySelectedDocKeys))
			{
				this.Close();
			}
		}
		#endregion
		#region sbtnApprove_Click
		private void sbtnApprove_Click(object sender, System.EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_APPROVE", this))
			{
				return;
			}

			if (!CheckSelection())
			{
				return;
			}
			if (mySelectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(QuotationStringId.ConfirmMessage_ApprovefollowingQuotation, mySelectedDocNos)))
				{
					return;
				}
			}
			// Closes only when every selected document was loaded and the approval raised no
			// error.
			if (Approve(mySelectedDocKeys))
			{
				this.Close();
			}
		}
		#endregion
		#endregion

		#region sbtnDelete_Click
		private void sbtnDelete_Click(object sender, System.EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DELETE", this))
			{
				return;
			}

			if (!CheckSelection())
			{
				return;
			}
	
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				foreach (long docKey in mySelectedDocKeys)
				{
					if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "QT", docKey) > 0)
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.PromptForPasword)))
						{
							return;
						}
					}
				}
			}

			// Unlike view and edit, deletion always asks for confirmation, even for a single
			// document.
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString(QuotationStringId.ConfirmMessage_DeletefollowingQuotation, mySelectedDocNos)))
			{
				return;
			}
			if (Delete(mySelectedDocKeys))
			{
				this.Close();
			}
		}
		#endregion
		#region sbtnClose_Click
		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region sbtnEditInvoiceData_Click
		private void sbtnEditInvoiceData_Click(object sender, EventArgs e)
		{
			// Needs its own access right, separate from the edit right.
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT_MASTER_DATA", this))
			{
				return;
			}

			if (!CheckSelection())
				return;
			try
			{
				DataTable masterFieldTable;

				// One info table covers all selected keys; it is passed with the command to a
				// FormEditQuotationData built by ThreadForm from the given constructor types, and
				// this form stays open.
				masterFieldTable = myQuotationCommand.GetDocumentInfoTable(mySelectedDocKeys);

				CYDETOR.Application.ThreadForm frmEdit = new CYDETOR.Application.ThreadForm(typeof(FormEditQuotationData).AssemblyQualifiedName,
					new Type[] { myQuotationCommand.GetType(), masterFieldTable.GetType()}
					, new object[] {myQuotationCommand, masterFieldTable});

				frmEdit.Show();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		#endregion

		#region ItemGrid Event
		private void quotationGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			GridViewHelper.DrawGroupPanelString(sender, e, true, myDBSetting);
		}
		#endregion

		#region private Method
		/// <summary>
		/// Returns false after a message when nothing is ticked; DialogResult is set to None so the
		/// form does not close from that click. E.g. ticked rows with DocKey 5 and 9 and DocNo A
		/// and B give keys [5, 9] and 'A', 'B'.
		/// </summary>
		private bool CheckSelection()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.quotationGrid1.GridView);
			// Rows come back in table order, so keys and numbers line up in the same order.
			DataRow[] rows = myDataTable.Select("Tick = True");
			if (rows.Length == 0)
			{
				AppMessage.ShowMessage(
					this, 
					Localizer.GetString(QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
				this.DialogResult = DialogResult.None;
				return false;
			}
			int index = 0;
			mySelectedDocKeys = new long[rows.Length];
			mySelectedDocNos = "";
			foreach (DataRow row in rows)
			{
				mySelectedDocKeys[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				if (mySelectedDocNos.Length != 0)
				{
					mySelectedDocNos += ", ";
				}
				mySelectedDocNos += "'" + row["DocNo"].ToString() + "'";
			}
			return true;
		}

		/// <summary>
		/// Deletes one document at a time, removing the local row found by the table's primary key;
		/// when no row matches, only the database delete happens.
		/// </summary>
		private bool Delete(long[] docKeyList)
		{
			bool result = false;
			try
			{
				foreach (long docKey in docKeyList)
				{
					myQuotationCommand.Delete(docKey);
					DataRow dr = myDataTable.Rows.Find(docKey);
					if (dr != null)
					{
						dr.Delete();
					}
				}
				// Reached only if every delete succeeded; an exception midway leaves earlier
				// documents deleted, returns false and keeps the form open.
				result = true;
				AppMessage.ShowMessage(
					this, 
					Localizer.GetString(QuotationStringId.ShowMessage_TotalRecordHasDeleted, docKeyList.Length.ToString()));
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(
					this, 
					Localizer.GetString(QuotationStringId.ErrorMessage_OperationAborted));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns false only for documents that failed to load; a document blocked by the
		/// transferred-document check still counts as success, so the form closes.
		/// </summary>
		private bool Edit(long[] docKeyList)
		{
			bool result = true;
			
			foreach (long docKey in docKeyList)
			{
				Quotation quotation = null;
				try
				{
					quotation = myQuotationCommand.Edit(docKey);
					if (quotation == null)
					{
						AppMessage.ShowMessage(
							this, 
							Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
					}
				}
				catch(AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
				if (quotation != null)
				{
					bool beginEdit = true;
					if (quotation.ToDocType.ToString().Length > 0)
					{
						// With the option in use, CanEditTransferredDocuments decides without a
						// prompt; otherwise the INV_SALES_QT_EDIT_TRANSFERRED_ITEMS access right
						// decides.
						if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).QuotationSystemOptionPolicy.UseCanEditTransferredDocumentsInOption == true)
						{
							if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(this.myDBSetting).QuotationSystemOptionPolicy.CanEditTransferredDocuments == false)
							{
								AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.CantEditTransferredDocuments));
								beginEdit = false;
							}
						}
						else
						{
							if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.CantEditTransferredDocuments)))
							{
								beginEdit = false;
							} 
						}
					}
					// Opens the entry form for each document that passed; the loop goes on to the
					// next key either way.
					if (beginEdit)
						FormQuotationCmd.StartEntryForm(quotation);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Loads each document through Edit and approves only those with no ApprovalUserID;
		/// documents already approved are skipped and still count as success.
		/// </summary>
		private bool Approve(long[] docKeyList)
		{
			bool result = true;

			foreach (long docKey in docKeyList)
			{
				Quotation quotation = null;
				try
				{
					quotation = myQuotationCommand.Edit(docKey);
					if (quotation == null)
					{
						AppMessage.ShowMessage(
							this, 
							Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
						result = false;
					}
					else if ( ! quotation.ApprovalUserID.HasValue)
					{
						quotation.Approve(myUserAuthentication.LoginUserID);
					}
				}
				catch (DBConcurrencyException)
				{
					// Reloads the document to tell whether it was deleted or modified by someone
					// else; a failed reload of any kind is reported as deleted.
					if (quotation != null)
					{
						try 
						{
							Quotation m = myQuotationCommand.Edit(quotation.DocKey);
							if (m == null)
							{
								AppMessage.ShowErrorMessage(
									this, 
									Localizer.GetString(QuotationStringId.ErrorMessage_CannotApproveCauseDeleted, quotation.DocNo));
							}
							else 
							{
								AppMessage.ShowErrorMessage(
									this, 
									Localizer.GetString(QuotationStringId.ErrorMessage_CannotApproveCauseModified, quotation.DocNo, m.LastModifiedUserID, m.LastModified));
							}
						}
						catch
						{
							AppMessage.ShowErrorMessage(
								this, 
								Localizer.GetString(QuotationStringId.ErrorMessage_CannotApproveCauseDeleted, quotation.DocNo));
						}
					}
					// Any concurrency failure makes the whole result false, even for the other
					// documents that were approved.
					result = false;
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
					result = false;
				}
			}	
			return result;
		}

		/// <summary>
		/// Opens each document read-only through View; result is false if any key failed to load,
		/// and the rest are still opened.
		/// </summary>
		private bool View(long[] docKeyList)
		{
			bool result = true;
			
			foreach (long docKey in docKeyList)
			{
				Quotation quotation = null;
				try
				{
					quotation = myQuotationCommand.View(docKey);
					if (quotation == null)
					{
						AppMessage.ShowMessage(
							this, 
							Localizer.GetString(QuotationStringId.ErrorMessage_RecordDoesNotExist));
					}
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
				if (quotation != null)
				{
					FormQuotationCmd.StartEntryForm(quotation);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}
		#endregion
	}
}
