/*
 * A modal dialog edits one footer's settings and exposes each editor's value as a public property;
 * the caller sets these before showing it and reads them back after OK. The constructor fills the
 * account and tax-type lookups from the given database setting, and Activated refreshes them. One
 * EditValueChanged handler, shared by most editors, marks the form as modified. Load clears that
 * mark, so values the caller sets before showing do not count as edits. OK runs validation only
 * when Enable is checked, and Cancel asks before dropping changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.GeneralMaint.Footer {
	public class DialogFooterMaintenance : DevExpress.XtraEditors.XtraForm {
		private NormalAccountLookupEditBuilder myPostToGLLookupEdit;
		private TaxTypeLookupEditBuilder myTaxTypeLookupEdit;
		/// <summary>
		/// Set by the shared EditValueChanged handler and cleared in Load. The tax-type lookup and
		/// the analysis-net-total, extra-discount and bonus-point check boxes are not wired to that
		/// handler, so changing them leaves this flag as it is.
		/// </summary>
		private bool myIsModified = false;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.CheckEdit chkEdtAddToAnalysisNetTotal;
		private DevExpress.XtraEditors.CheckEdit chkEdtAddToNetTotal;
		private DevExpress.XtraEditors.CheckEdit chkEdtCalculateExtraDiscount;
		private DevExpress.XtraEditors.CheckEdit chkedtEnable;
		private DevExpress.XtraEditors.CheckEdit chkEdtIsCalcBonusPoint;
		private DevExpress.XtraEditors.CheckEdit chkedtParamFromPercent;
		private DevExpress.XtraEditors.CheckEdit chkedtPostToGL;
		private DevExpress.XtraEditors.CheckEdit chkedtVisible;
		private DevExpress.XtraEditors.GroupControl grpboxParameter;
		private DevExpress.XtraEditors.LookUpEdit luedtAcc;
		private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.SpinEdit spinedtDecimal;
		private DevExpress.XtraEditors.TextEdit txtedtCaption;
		private DevExpress.XtraEditors.TextEdit txtedtDefaultValue;
		private DevExpress.XtraEditors.TextEdit txtedtFooterName;
		private DevExpress.XtraEditors.TextEdit txtedtFormula;
		private DevExpress.XtraEditors.TextEdit txtedtParamCaption;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Label lblDecimal;
		private System.Windows.Forms.Label lblDefaultValue;
		private System.Windows.Forms.Label lblFooterName;
		private System.Windows.Forms.Label lblFormula;
		private System.Windows.Forms.Label lblParamCaption;

		/// <summary>
		/// Both lookup builders work on the editors' Properties, so they must run after
		/// InitializeComponent has created the controls.
		/// </summary>
		public DialogFooterMaintenance(DBSetting dbSetting, TaxSupplyPurchase supplyPurchase) {
			InitializeComponent();
			this.AfterInitializeComponent();
			this.Icon = Application.Icon;			
			myPostToGLLookupEdit = new NormalAccountLookupEditBuilder();
			myPostToGLLookupEdit.BuildLookupEdit(luedtAcc.Properties,dbSetting);			
			myTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(supplyPurchase);
			myTaxTypeLookupEdit.BuildLookupEdit(luedtTaxType.Properties, dbSetting);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Footer_Maintenance.htm#gm035");
		}

		public String FooterName {
			get {
				// TrimEnd with an empty char array trims trailing white space; for example, "FOOT1
				// " comes back as "FOOT1".
				return txtedtFooterName.EditValue.ToString().TrimEnd(new char[]{});
			}
			set {
				txtedtFooterName.EditValue = value;
			}
		}

		public String Caption {
			get {
				return txtedtCaption.EditValue.ToString();
			}
			set {
				txtedtCaption.EditValue = value;
			}
		}

		public String Formula {
			get {
				return txtedtFormula.EditValue.ToString();
			}
			set {
				txtedtFormula.EditValue = value;
			}
		}

		/// <summary>
		/// An empty selection is returned as DBNull.Value rather than null, so the result can be
		/// stored straight into a data column.
		/// </summary>
		public Object TaxType {
			get {
				if (luedtTaxType.EditValue == null) {
					return DBNull.Value;
				}
				else {
					return luedtTaxType.EditValue;
				}
			}
			set {
				luedtTaxType.EditValue = value;
			}
		}
		
		public bool IsEnable {
			get {
				return chkedtEnable.Checked;
			}
			set {
				chkedtEnable.Checked = value;
				// The handler is called directly because setting Checked to its current value
				// raises no CheckedChanged, and the dependent controls still have to match.
				chkedtEnable_CheckedChanged(chkedtEnable, new EventArgs());
			}
		}

		public bool AddToNetTotal {
			get {
				return chkEdtAddToNetTotal.Checked;
			}
			set {
				chkEdtAddToNetTotal.Checked = value;
			}
		}

		public bool AddToAnalysisNetTotal {
			get {
				return chkEdtAddToAnalysisNetTotal.Checked;
			}
			set {
				chkEdtAddToAnalysisNetTotal.Checked = value;
			}
		}

		public bool AddToCalculateExtraDiscountAmount {
			get {
				return chkEdtCalculateExtraDiscount.Checked;
			}
			set {
				chkEdtCalculateExtraDiscount.Checked = value;
			}
		}

		public bool IsCalcBonusPoint {
			get {
				return chkEdtIsCalcBonusPoint.Checked;
			}
			set {
				chkEdtIsCalcBonusPoint.Checked = value;
			}
		}

		public bool IsPostToGL {
			get {
				return chkedtPostToGL.Checked;
			}
			set {
				chkedtPostToGL.Checked = value;
			}
		}
		
		public bool IsVisible {
			get {
				return chkedtVisible.Checked;
			}
			set {
				chkedtVisible.Checked = value;
			}
		}

		public String Account {
			get {
				// Convert.ToString turns a null selection into an empty string, which is the value
				// the OK check compares against.
				return System.Convert.ToString(luedtAcc.EditValue);
			}
			set {
				luedtAcc.EditValue = value;
			}
		}

		public String ParamCaption {
			get {
				return txtedtParamCaption.EditValue.ToString();
			}
			set {
				txtedtParamCaption.EditValue = value;
			}
		}

		/// <summary>
		/// The spin editor's upper limit of 6 is set in InitializeComponent, and the setter passes
		/// the string straight into the editor.
		/// </summary>
		public String ParamDecimal {
			get {
				return spinedtDecimal.EditValue.ToString();
			}
			set {
				spinedtDecimal.EditValue = value;
			}
		}

		/// <summary>
		/// Blank text gives DBNull.Value; otherwise the text is parsed with the current culture,
		/// which the OK handler has already checked.
		/// </summary>
		public Object ParamDefaultValue {
			get {
				if (txtedtDefaultValue.Text != "") {
					return decimal.Parse(txtedtDefaultValue.Text);					
				}
				else {
					return DBNull.Value;
				}
			}
			set {
				txtedtDefaultValue.EditValue = value;
			}
		}

		public bool ParamFromPercent {
			get {
				return chkedtParamFromPercent.Checked;
			}
			set {
				chkedtParamFromPercent.Checked = value;
			}
		}

		/// <summary>
		/// Runs on every activation, so accounts or tax types added in another window appear
		/// without reopening the dialog.
		/// </summary>
		private void DialogFooterMaintenance_Activated(object sender, System.EventArgs e) {
			myPostToGLLookupEdit.Refresh(luedtAcc.Properties);
			myTaxTypeLookupEdit.Refresh(luedtTaxType.Properties);
		}

		/// <summary>
		/// Every editor except the read-only name and the Enable box itself follows Enable;
		/// disabling the group box also disables all the parameter editors inside it.
		/// </summary>
		private void chkedtEnable_CheckedChanged(object sender, System.EventArgs e) {
			txtedtCaption.Enabled = chkedtEnable.Checked;
			chkEdtAddToNetTotal.Enabled = chkedtEnable.Checked;
			chkEdtAddToAnalysisNetTotal.Enabled = chkedtEnable.Checked;
			chkEdtCalculateExtraDiscount.Enabled = chkedtEnable.Checked;			
			chkEdtIsCalcBonusPoint.Enabled = chkedtEnable.Checked;
			txtedtFormula.Enabled = chkedtEnable.Checked;
			luedtTaxType.Enabled = chkedtEnable.Checked;
			chkedtPostToGL.Enabled = chkedtEnable.Checked;
			luedtAcc.Enabled = chkedtEnable.Checked;
			grpboxParameter.Enabled = chkedtEnable.Checked;
			txtedtCaption.Enabled = chkedtEnable.Checked;
			txtedtCaption.Enabled = chkedtEnable.Checked;
		}

		/// <summary>
		/// The OK button's DialogResult is OK, so each failed check resets DialogResult to None to
		/// keep the dialog open and moves focus to the bad field. The checks run in order: caption,
		/// formula (only if not blank), posting account (only when Post to GL is checked), then
		/// default value. A disabled footer skips all of them.
		/// </summary>
		private void myOKButton_Click(object sender, System.EventArgs e) {
			if (chkedtEnable.Checked) {
				if (Caption.Length == 0) {
					String err = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyFooterCaption);
					AppMessage.ShowMessage(this, err);
					DialogResult = DialogResult.None;
					this.txtedtCaption.Focus();
					return;
				}
				if (txtedtFormula.Text != "") {
					// The formula is checked by FooterEvaluator.IsValidFormula; the text is not
					// evaluated here.
					if (!(new CYDETOR.TelroNex.Document.FooterEvaluator().IsValidFormula(txtedtFormula.Text))) {
						String errInvalidFormula = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.FooterMaint_InvalidFormula);
						AppMessage.ShowMessage(this, errInvalidFormula);
						DialogResult = DialogResult.None;
						this.txtedtFormula.Focus();
						return;
					}
				}
				if (chkedtPostToGL.Checked && Account == "") {
					String err = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ErrorEmptyFooterPost);
					AppMessage.ShowMessage(this, err);
					DialogResult = DialogResult.None;
					this.luedtAcc.Focus();
					return;
				}
				// This is the last check, so a failure here only needs to set DialogResult to
				// None; no return is needed.
				if (txtedtDefaultValue.Text != "") {
					try {
						decimal.Parse(txtedtDefaultValue.Text);
					}
					catch {		
						AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.FooterMaint_InvalidParamDefValue));
						this.txtedtDefaultValue.SelectAll();
						this.txtedtDefaultValue.Focus();
						DialogResult = DialogResult.None;
					} 
				}
			}
		}

		/// <summary>
		/// Values the caller assigns before showing the dialog raise EditValueChanged, so the flag
		/// is reset here to start tracking from the first user edit.
		/// </summary>
		private void DialogFooterMaintenance_Load(object sender, System.EventArgs e) {
			this.Icon = Application.Icon;			
			myIsModified = false;
		}

		private void txtedtFooterName_EditValueChanged(object sender, System.EventArgs e) {
			myIsModified = true;
		}

		private void myCancelButton_Click(object sender, EventArgs e) {
			// The confirmation appears only after a tracked change, and a declined confirmation
			// sets DialogResult to None so the dialog stays open.
			if (myIsModified && !CYDETOR.Application.AppMessage.ShowConfirmCancelChangesMessage()) {
				DialogResult = DialogResult.None;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Most layout and text values are read from the form's resources. OK and Cancel are also
		/// the AcceptButton and CancelButton, so Enter and Escape go through the same click
		/// handlers and checks.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogFooterMaintenance));
			this.lblFooterName = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.lblFormula = new System.Windows.Forms.Label();
			this.lblParamCaption = new System.Windows.Forms.Label();
			this.lblDecimal = new System.Windows.Forms.Label();
			this.chkEdtAddToNetTotal = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtPostToGL = new DevExpress.XtraEditors.CheckEdit();
			this.grpboxParameter = new DevExpress.XtraEditors.GroupControl();
			this.chkedtParamFromPercent = new DevExpress.XtraEditors.CheckEdit();
			this.spinedtDecimal = new DevExpress.XtraEditors.SpinEdit();
			this.txtedtDefaultValue = new DevExpress.XtraEditors.TextEdit();
			this.txtedtParamCaption = new DevExpress.XtraEditors.TextEdit();
			this.chkedtVisible = new DevExpress.XtraEditors.CheckEdit();
			this.lblDefaultValue = new System.Windows.Forms.Label();
			this.chkedtEnable = new DevExpress.XtraEditors.CheckEdit();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
			this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.txtedtFooterName = new DevExpress.XtraEditors.TextEdit();
			this.txtedtCaption = new DevExpress.XtraEditors.TextEdit();
			this.txtedtFormula = new DevExpress.XtraEditors.TextEdit();
			this.luedtAcc = new DevExpress.XtraEditors.LookUpEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.luedtTaxType = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtAddToAnalysisNetTotal = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.chkEdtCalculateExtraDiscount = new DevExpress.XtraEditors.CheckEdit();
			this.chkEdtIsCalcBonusPoint = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAddToNetTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPostToGL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpboxParameter)).BeginInit();
			this.grpboxParameter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtParamFromPercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinedtDecimal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDefaultValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtParamCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtVisible.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtEnable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFooterName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFormula.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtAcc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAddToAnalysisNetTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtCalculateExtraDiscount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIsCalcBonusPoint.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblFooterName
			// 
			resources.ApplyResources(this.lblFooterName, "lblFooterName");
			this.lblFooterName.Name = "lblFooterName";
			// 
			// lblCaption
			// 
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.Name = "lblCaption";
			// 
			// lblFormula
			// 
			resources.ApplyResources(this.lblFormula, "lblFormula");
			this.lblFormula.Name = "lblFormula";
			// 
			// lblParamCaption
			// 
			resources.ApplyResources(this.lblParamCaption, "lblParamCaption");
			this.lblParamCaption.Name = "lblParamCaption";
			// 
			// lblDecimal
			// 
			resources.ApplyResources(this.lblDecimal, "lblDecimal");
			this.lblDecimal.Name = "lblDecimal";
			// 
			// chkEdtAddToNetTotal
			// 
			resources.ApplyResources(this.chkEdtAddToNetTotal, "chkEdtAddToNetTotal");
			this.chkEdtAddToNetTotal.Name = "chkEdtAddToNetTotal";
			this.chkEdtAddToNetTotal.Properties.AccessibleDescription = resources.GetString("chkEdtAddToNetTotal.Properties.AccessibleDescription");
			this.chkEdtAddToNetTotal.Properties.AccessibleName = resources.GetString("chkEdtAddToNetTotal.Properties.AccessibleName");
			this.chkEdtAddToNetTotal.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtAddToNetTotal.Properties.AutoHeight")));
			this.chkEdtAddToNetTotal.Properties.Caption = resources.GetString("chkEdtAddToNetTotal.Properties.Caption");
			this.chkEdtAddToNetTotal.Properties.DisplayValueChecked = resources.GetString("chkEdtAddToNetTotal.Properties.DisplayValueChecked");
			this.chkEdtAddToNetTotal.Properties.DisplayValueGrayed = resources.GetString("chkEdtAddToNetTotal.Properties.DisplayValueGrayed");
			this.chkEdtAddToNetTotal.Properties.DisplayValueUnchecked = resources.GetString("chkEdtAddToNetTotal.Properties.DisplayValueUnchecked");
			this.chkEdtAddToNetTotal.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// chkedtPostToGL
			// 
			resources.ApplyResources(this.chkedtPostToGL, "chkedtPostToGL");
			this.chkedtPostToGL.Name = "chkedtPostToGL";
			this.chkedtPostToGL.Properties.AccessibleDescription = resources.GetString("chkedtPostToGL.Properties.AccessibleDescription");
			this.chkedtPostToGL.Properties.AccessibleName = resources.GetString("chkedtPostToGL.Properties.AccessibleName");
			this.chkedtPostToGL.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPostToGL.Properties.AutoHeight")));
			this.chkedtPostToGL.Properties.Caption = resources.GetString("chkedtPostToGL.Properties.Caption");
			this.chkedtPostToGL.Properties.DisplayValueChecked = resources.GetString("chkedtPostToGL.Properties.DisplayValueChecked");
			this.chkedtPostToGL.Properties.DisplayValueGrayed = resources.GetString("chkedtPostToGL.Properties.DisplayValueGrayed");
			this.chkedtPostToGL.Properties.DisplayValueUnchecked = resources.GetString("chkedtPostToGL.Properties.DisplayValueUnchecked");
			this.chkedtPostToGL.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// grpboxParameter
			// 
			resources.ApplyResources(this.grpboxParameter, "grpboxParameter");
			this.grpboxParameter.Controls.Add(this.chkedtParamFromPercent);
			this.grpboxParameter.Controls.Add(this.spinedtDecimal);
			this.grpboxParameter.Controls.Add(this.txtedtDefaultValue);
			this.grpboxParameter.Controls.Add(this.txtedtParamCaption);
			this.grpboxParameter.Controls.Add(this.chkedtVisible);
			this.grpboxParameter.Controls.Add(this.lblDefaultValue);
			this.grpboxParameter.Controls.Add(this.lblParamCaption);
			this.grpboxParameter.Controls.Add(this.lblDecimal);
			this.grpboxParameter.Name = "grpboxParameter";
			// 
			// chkedtParamFromPercent
			// 
			resources.ApplyResources(this.chkedtParamFromPercent, "chkedtParamFromPercent");
			this.chkedtParamFromPercent.Name = "chkedtParamFromPercent";
			this.chkedtParamFromPercent.Properties.AccessibleDescription = resources.GetString("chkedtParamFromPercent.Properties.AccessibleDescription");
			this.chkedtParamFromPercent.Properties.AccessibleName = resources.GetString("chkedtParamFromPercent.Properties.AccessibleName");
			this.chkedtParamFromPercent.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtParamFromPercent.Properties.AutoHeight")));
			this.chkedtParamFromPercent.Properties.Caption = resources.GetString("chkedtParamFromPercent.Properties.Caption");
			this.chkedtParamFromPercent.Properties.DisplayValueChecked = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueChecked");
			this.chkedtParamFromPercent.Properties.DisplayValueGrayed = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueGrayed");
			this.chkedtParamFromPercent.Properties.DisplayValueUnchecked = resources.GetString("chkedtParamFromPercent.Properties.DisplayValueUnchecked");
			this.chkedtParamFromPercent.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// spinedtDecimal
			// 
			resources.ApplyResources(this.spinedtDecimal, "spinedtDecimal");
			this.spinedtDecimal.Name = "spinedtDecimal";
			this.spinedtDecimal.Properties.AccessibleDescription = resources.GetString("spinedtDecimal.Properties.AccessibleDescription");
			this.spinedtDecimal.Properties.AccessibleName = resources.GetString("spinedtDecimal.Properties.AccessibleName");
			this.spinedtDecimal.Properties.AutoHeight = ((bool)(resources.GetObject("spinedtDecimal.Properties.AutoHeight")));
			this.spinedtDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinedtDecimal.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinedtDecimal.Properties.Mask.AutoComplete")));
			this.spinedtDecimal.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinedtDecimal.Properties.Mask.BeepOnError")));
			this.spinedtDecimal.Properties.Mask.EditMask = resources.GetString("spinedtDecimal.Properties.Mask.EditMask");
			this.spinedtDecimal.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinedtDecimal.Properties.Mask.IgnoreMaskBlank")));
			this.spinedtDecimal.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinedtDecimal.Properties.Mask.MaskType")));
			this.spinedtDecimal.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinedtDecimal.Properties.Mask.PlaceHolder")));
			this.spinedtDecimal.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinedtDecimal.Properties.Mask.SaveLiteral")));
			this.spinedtDecimal.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinedtDecimal.Properties.Mask.ShowPlaceHolders")));
			this.spinedtDecimal.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinedtDecimal.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinedtDecimal.Properties.MaxValue = new decimal(new int[] {
				6,
				0,
				0,
				0});
			this.spinedtDecimal.Properties.NullValuePrompt = resources.GetString("spinedtDecimal.Properties.NullValuePrompt");
			this.spinedtDecimal.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinedtDecimal.Properties.NullValuePromptShowForEmptyValue")));
			this.spinedtDecimal.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// txtedtDefaultValue
			// 
			resources.ApplyResources(this.txtedtDefaultValue, "txtedtDefaultValue");
			this.txtedtDefaultValue.Name = "txtedtDefaultValue";
			this.txtedtDefaultValue.Properties.AccessibleDescription = resources.GetString("txtedtDefaultValue.Properties.AccessibleDescription");
			this.txtedtDefaultValue.Properties.AccessibleName = resources.GetString("txtedtDefaultValue.Properties.AccessibleName");
			this.txtedtDefaultValue.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.AutoHeight")));
			this.txtedtDefaultValue.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtDefaultValue.Properties.Mask.AutoComplete")));
			this.txtedtDefaultValue.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.Mask.BeepOnError")));
			this.txtedtDefaultValue.Properties.Mask.EditMask = resources.GetString("txtedtDefaultValue.Properties.Mask.EditMask");
			this.txtedtDefaultValue.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtDefaultValue.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtDefaultValue.Properties.Mask.MaskType")));
			this.txtedtDefaultValue.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtDefaultValue.Properties.Mask.PlaceHolder")));
			this.txtedtDefaultValue.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.Mask.SaveLiteral")));
			this.txtedtDefaultValue.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.Mask.ShowPlaceHolders")));
			this.txtedtDefaultValue.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtDefaultValue.Properties.NullValuePrompt = resources.GetString("txtedtDefaultValue.Properties.NullValuePrompt");
			this.txtedtDefaultValue.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtDefaultValue.Properties.NullValuePromptShowForEmptyValue")));
			this.txtedtDefaultValue.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// txtedtParamCaption
			// 
			resources.ApplyResources(this.txtedtParamCaption, "txtedtParamCaption");
			this.txtedtParamCaption.Name = "txtedtParamCaption";
			this.txtedtParamCaption.Properties.AccessibleDescription = resources.GetString("txtedtParamCaption.Properties.AccessibleDescription");
			this.txtedtParamCaption.Properties.AccessibleName = resources.GetString("txtedtParamCaption.Properties.AccessibleName");
			this.txtedtParamCaption.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtParamCaption.Properties.AutoHeight")));
			this.txtedtParamCaption.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtParamCaption.Properties.Mask.AutoComplete")));
			this.txtedtParamCaption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtParamCaption.Properties.Mask.BeepOnError")));
			this.txtedtParamCaption.Properties.Mask.EditMask = resources.GetString("txtedtParamCaption.Properties.Mask.EditMask");
			this.txtedtParamCaption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtParamCaption.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtParamCaption.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtParamCaption.Properties.Mask.MaskType")));
			this.txtedtParamCaption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtParamCaption.Properties.Mask.PlaceHolder")));
			this.txtedtParamCaption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtParamCaption.Properties.Mask.SaveLiteral")));
			this.txtedtParamCaption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtParamCaption.Properties.Mask.ShowPlaceHolders")));
			this.txtedtParamCaption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtParamCaption.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtParamCaption.Properties.NullValuePrompt = resources.GetString("txtedtParamCaption.Properties.NullValuePrompt");
			this.txtedtParamCaption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtParamCaption.Properties.NullValuePromptShowForEmptyValue")));
			this.txtedtParamCaption.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// chkedtVisible
			// 
			resources.ApplyResources(this.chkedtVisible, "chkedtVisible");
			this.chkedtVisible.Name = "chkedtVisible";
			this.chkedtVisible.Properties.AccessibleDescription = resources.GetString("chkedtVisible.Properties.AccessibleDescription");
			this.chkedtVisible.Properties.AccessibleName = resources.GetString("chkedtVisible.Properties.AccessibleName");
			this.chkedtVisible.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtVisible.Properties.AutoHeight")));
			this.chkedtVisible.Properties.Caption = resources.GetString("chkedtVisible.Properties.Caption");
			this.chkedtVisible.Properties.DisplayValueChecked = resources.GetString("chkedtVisible.Properties.DisplayValueChecked");
			this.chkedtVisible.Properties.DisplayValueGrayed = resources.GetString("chkedtVisible.Properties.DisplayValueGrayed");
			this.chkedtVisible.Properties.DisplayValueUnchecked = resources.GetString("chkedtVisible.Properties.DisplayValueUnchecked");
			this.chkedtVisible.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// lblDefaultValue
			// 
			resources.ApplyResources(this.lblDefaultValue, "lblDefaultValue");
			this.lblDefaultValue.Name = "lblDefaultValue";
			// 
			// chkedtEnable
			// 
			resources.ApplyResources(this.chkedtEnable, "chkedtEnable");
			this.chkedtEnable.Name = "chkedtEnable";
			this.chkedtEnable.Properties.AccessibleDescription = resources.GetString("chkedtEnable.Properties.AccessibleDescription");
			this.chkedtEnable.Properties.AccessibleName = resources.GetString("chkedtEnable.Properties.AccessibleName");
			this.chkedtEnable.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtEnable.Properties.AutoHeight")));
			this.chkedtEnable.Properties.Caption = resources.GetString("chkedtEnable.Properties.Caption");
			this.chkedtEnable.Properties.DisplayValueChecked = resources.GetString("chkedtEnable.Properties.DisplayValueChecked");
			this.chkedtEnable.Properties.DisplayValueGrayed = resources.GetString("chkedtEnable.Properties.DisplayValueGrayed");
			this.chkedtEnable.Properties.DisplayValueUnchecked = resources.GetString("chkedtEnable.Properties.DisplayValueUnchecked");
			this.chkedtEnable.CheckedChanged += new System.EventHandler(this.chkedtEnable_CheckedChanged);
			this.chkedtEnable.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.myOKButton);
			this.panel2.Controls.Add(this.myCancelButton);
			this.panel2.Name = "panel2";
			// 
			// myOKButton
			// 
			resources.ApplyResources(this.myOKButton, "myOKButton");
			this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.myOKButton.Name = "myOKButton";
			this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
			// 
			// myCancelButton
			// 
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// txtedtFooterName
			// 
			resources.ApplyResources(this.txtedtFooterName, "txtedtFooterName");
			this.txtedtFooterName.Name = "txtedtFooterName";
			this.txtedtFooterName.Properties.AccessibleDescription = resources.GetString("txtedtFooterName.Properties.AccessibleDescription");
			this.txtedtFooterName.Properties.AccessibleName = resources.GetString("txtedtFooterName.Properties.AccessibleName");
			this.txtedtFooterName.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtFooterName.Properties.AutoHeight")));
			this.txtedtFooterName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtFooterName.Properties.Mask.AutoComplete")));
			this.txtedtFooterName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtFooterName.Properties.Mask.BeepOnError")));
			this.txtedtFooterName.Properties.Mask.EditMask = resources.GetString("txtedtFooterName.Properties.Mask.EditMask");
			this.txtedtFooterName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtFooterName.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtFooterName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtFooterName.Properties.Mask.MaskType")));
			this.txtedtFooterName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtFooterName.Properties.Mask.PlaceHolder")));
			this.txtedtFooterName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtFooterName.Properties.Mask.SaveLiteral")));
			this.txtedtFooterName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtFooterName.Properties.Mask.ShowPlaceHolders")));
			this.txtedtFooterName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtFooterName.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtFooterName.Properties.NullValuePrompt = resources.GetString("txtedtFooterName.Properties.NullValuePrompt");
			this.txtedtFooterName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtFooterName.Properties.NullValuePromptShowForEmptyValue")));
			this.txtedtFooterName.Properties.ReadOnly = true;
			this.txtedtFooterName.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// txtedtCaption
			// 
			resources.ApplyResources(this.txtedtCaption, "txtedtCaption");
			this.txtedtCaption.Name = "txtedtCaption";
			this.txtedtCaption.Properties.AccessibleDescription = resources.GetString("txtedtCaption.Properties.AccessibleDescription");
			this.txtedtCaption.Properties.AccessibleName = resources.GetString("txtedtCaption.Properties.AccessibleName");
			this.txtedtCaption.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtCaption.Properties.AutoHeight")));
			this.txtedtCaption.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtCaption.Properties.Mask.AutoComplete")));
			this.txtedtCaption.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtCaption.Properties.Mask.BeepOnError")));
			this.txtedtCaption.Properties.Mask.EditMask = resources.GetString("txtedtCaption.Properties.Mask.EditMask");
			this.txtedtCaption.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtCaption.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtCaption.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtCaption.Properties.Mask.MaskType")));
			this.txtedtCaption.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtCaption.Properties.Mask.PlaceHolder")));
			this.txtedtCaption.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtCaption.Properties.Mask.SaveLiteral")));
			this.txtedtCaption.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtCaption.Properties.Mask.ShowPlaceHolders")));
			this.txtedtCaption.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtCaption.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtCaption.Properties.NullValuePrompt = resources.GetString("txtedtCaption.Properties.NullValuePrompt");
			this.txtedtCaption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtCaption.Properties.NullValuePromptShowForEmptyValue")));
			this.txtedtCaption.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// txtedtFormula
			// 
			resources.ApplyResources(this.txtedtFormula, "txtedtFormula");
			this.txtedtFormula.Name = "txtedtFormula";
			this.txtedtFormula.Properties.AccessibleDescription = resources.GetString("txtedtFormula.Properties.AccessibleDescription");
			this.txtedtFormula.Properties.AccessibleName = resources.GetString("txtedtFormula.Properties.AccessibleName");
			this.txtedtFormula.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtFormula.Properties.AutoHeight")));
			this.txtedtFormula.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtFormula.Properties.Mask.AutoComplete")));
			this.txtedtFormula.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtFormula.Properties.Mask.BeepOnError")));
			this.txtedtFormula.Properties.Mask.EditMask = resources.GetString("txtedtFormula.Properties.Mask.EditMask");
			this.txtedtFormula.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtFormula.Properties.Mask.IgnoreMaskBlank")));
			this.txtedtFormula.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtFormula.Properties.Mask.MaskType")));
			this.txtedtFormula.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtFormula.Properties.Mask.PlaceHolder")));
			this.txtedtFormula.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtFormula.Properties.Mask.SaveLiteral")));
			this.txtedtFormula.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtFormula.Properties.Mask.ShowPlaceHolders")));
			this.txtedtFormula.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtFormula.Properties.Mask.UseMaskAsDisplayFormat")));
			this.txtedtFormula.Properties.NullValuePrompt = resources.GetString("txtedtFormula.Properties.NullValuePrompt");
			this.txtedtFormula.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtFormula.Properties.NullValuePromptShowForEmptyValue")));
			this.txtedtFormula.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// luedtAcc
			// 
			resources.ApplyResources(this.luedtAcc, "luedtAcc");
			this.luedtAcc.Name = "luedtAcc";
			this.luedtAcc.Properties.AccessibleDescription = resources.GetString("luedtAcc.Properties.AccessibleDescription");
			this.luedtAcc.Properties.AccessibleName = resources.GetString("luedtAcc.Properties.AccessibleName");
			this.luedtAcc.Properties.AutoHeight = ((bool)(resources.GetObject("luedtAcc.Properties.AutoHeight")));
			this.luedtAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtAcc.Properties.Buttons"))))});
			this.luedtAcc.Properties.NullValuePrompt = resources.GetString("luedtAcc.Properties.NullValuePrompt");
			this.luedtAcc.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtAcc.Properties.NullValuePromptShowForEmptyValue")));
			this.luedtAcc.EditValueChanged += new System.EventHandler(this.txtedtFooterName_EditValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// luedtTaxType
			// 
			resources.ApplyResources(this.luedtTaxType, "luedtTaxType");
			this.luedtTaxType.Name = "luedtTaxType";
			this.luedtTaxType.Properties.AccessibleDescription = resources.GetString("luedtTaxType.Properties.AccessibleDescription");
			this.luedtTaxType.Properties.AccessibleName = resources.GetString("luedtTaxType.Properties.AccessibleName");
			this.luedtTaxType.Properties.AutoHeight = ((bool)(resources.GetObject("luedtTaxType.Properties.AutoHeight")));
			this.luedtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtTaxType.Properties.Buttons"))))});
			this.luedtTaxType.Properties.NullValuePrompt = resources.GetString("luedtTaxType.Properties.NullValuePrompt");
			this.luedtTaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luedtTaxType.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// chkEdtAddToAnalysisNetTotal
			// 
			resources.ApplyResources(this.chkEdtAddToAnalysisNetTotal, "chkEdtAddToAnalysisNetTotal");
			this.chkEdtAddToAnalysisNetTotal.Name = "chkEdtAddToAnalysisNetTotal";
			this.chkEdtAddToAnalysisNetTotal.Properties.AccessibleDescription = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.AccessibleDescription");
			this.chkEdtAddToAnalysisNetTotal.Properties.AccessibleName = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.AccessibleName");
			this.chkEdtAddToAnalysisNetTotal.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtAddToAnalysisNetTotal.Properties.AutoHeight")));
			this.chkEdtAddToAnalysisNetTotal.Properties.Caption = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.Caption");
			this.chkEdtAddToAnalysisNetTotal.Properties.DisplayValueChecked = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.DisplayValueChecked");
			this.chkEdtAddToAnalysisNetTotal.Properties.DisplayValueGrayed = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.DisplayValueGrayed");
			this.chkEdtAddToAnalysisNetTotal.Properties.DisplayValueUnchecked = resources.GetString("chkEdtAddToAnalysisNetTotal.Properties.DisplayValueUnchecked");
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.chkEdtCalculateExtraDiscount);
			this.panelControl1.Controls.Add(this.chkEdtIsCalcBonusPoint);
			this.panelControl1.Controls.Add(this.chkEdtAddToNetTotal);
			this.panelControl1.Controls.Add(this.chkedtPostToGL);
			this.panelControl1.Controls.Add(this.chkedtEnable);
			this.panelControl1.Controls.Add(this.lblCaption);
			this.panelControl1.Controls.Add(this.grpboxParameter);
			this.panelControl1.Controls.Add(this.lblFormula);
			this.panelControl1.Controls.Add(this.lblFooterName);
			this.panelControl1.Controls.Add(this.luedtAcc);
			this.panelControl1.Controls.Add(this.txtedtFooterName);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.luedtTaxType);
			this.panelControl1.Controls.Add(this.chkEdtAddToAnalysisNetTotal);
			this.panelControl1.Controls.Add(this.txtedtCaption);
			this.panelControl1.Controls.Add(this.txtedtFormula);
			this.panelControl1.Name = "panelControl1";
			// 
			// chkEdtCalculateExtraDiscount
			// 
			resources.ApplyResources(this.chkEdtCalculateExtraDiscount, "chkEdtCalculateExtraDiscount");
			this.chkEdtCalculateExtraDiscount.Name = "chkEdtCalculateExtraDiscount";
			this.chkEdtCalculateExtraDiscount.Properties.AccessibleDescription = resources.GetString("chkEdtCalculateExtraDiscount.Properties.AccessibleDescription");
			this.chkEdtCalculateExtraDiscount.Properties.AccessibleName = resources.GetString("chkEdtCalculateExtraDiscount.Properties.AccessibleName");
			this.chkEdtCalculateExtraDiscount.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtCalculateExtraDiscount.Properties.AutoHeight")));
			this.chkEdtCalculateExtraDiscount.Properties.Caption = resources.GetString("chkEdtCalculateExtraDiscount.Properties.Caption");
			this.chkEdtCalculateExtraDiscount.Properties.DisplayValueChecked = resources.GetString("chkEdtCalculateExtraDiscount.Properties.DisplayValueChecked");
			this.chkEdtCalculateExtraDiscount.Properties.DisplayValueGrayed = resources.GetString("chkEdtCalculateExtraDiscount.Properties.DisplayValueGrayed");
			this.chkEdtCalculateExtraDiscount.Properties.DisplayValueUnchecked = resources.GetString("chkEdtCalculateExtraDiscount.Properties.DisplayValueUnchecked");
			// 
			// chkEdtIsCalcBonusPoint
			// 
			resources.ApplyResources(this.chkEdtIsCalcBonusPoint, "chkEdtIsCalcBonusPoint");
			this.chkEdtIsCalcBonusPoint.Name = "chkEdtIsCalcBonusPoint";
			this.chkEdtIsCalcBonusPoint.Properties.AccessibleDescription = resources.GetString("chkEdtIsCalcBonusPoint.Properties.AccessibleDescription");
			this.chkEdtIsCalcBonusPoint.Properties.AccessibleName = resources.GetString("chkEdtIsCalcBonusPoint.Properties.AccessibleName");
			this.chkEdtIsCalcBonusPoint.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtIsCalcBonusPoint.Properties.AutoHeight")));
			this.chkEdtIsCalcBonusPoint.Properties.Caption = resources.GetString("chkEdtIsCalcBonusPoint.Properties.Caption");
			this.chkEdtIsCalcBonusPoint.Properties.DisplayValueChecked = resources.GetString("chkEdtIsCalcBonusPoint.Properties.DisplayValueChecked");
			this.chkEdtIsCalcBonusPoint.Properties.DisplayValueGrayed = resources.GetString("chkEdtIsCalcBonusPoint.Properties.DisplayValueGrayed");
			this.chkEdtIsCalcBonusPoint.Properties.DisplayValueUnchecked = resources.GetString("chkEdtIsCalcBonusPoint.Properties.DisplayValueUnchecked");
			// 
			// DialogFooterMaintenance
			// 
			this.AcceptButton = this.myOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.myCancelButton;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogFooterMaintenance";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.DialogFooterMaintenance_Activated);
			this.Load += new System.EventHandler(this.DialogFooterMaintenance_Load);
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAddToNetTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPostToGL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpboxParameter)).EndInit();
			this.grpboxParameter.ResumeLayout(false);
			this.grpboxParameter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtParamFromPercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinedtDecimal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtDefaultValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtParamCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtVisible.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtEnable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtedtFooterName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFormula.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtAcc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAddToAnalysisNetTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtCalculateExtraDiscount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIsCalcBonusPoint.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
