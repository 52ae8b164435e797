/*
 * Collects upgrade options in a dialog in which each public property reads or writes one editor
 * directly, with no separate stored state, so a caller sets properties before showing the form and
 * reads them after it closes. The two buttons carry DialogResult OK and Cancel, which closes the
 * dialog with that result. The ARAP radio group and the three past-year check edits are translated
 * to and from enum and integer values, while every other property is a plain pass-through to a
 * check edit's Checked state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Help;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.DataUpgrade
{


	public class FormUpgradeOption : XtraForm
	{

		private IContainer components;
		private CheckEdit ckEdtAllPastYear;
		private CheckEdit ckEdtAlwaysUseOldSubTotal;
		private CheckEdit ckEdtCopyReferenceCostToMinSalePrice;
		private CheckEdit ckEdtImportAsNormalItemWhenFullTransferFails;
		private CheckEdit ckEdtImportPurchaseFooter;
		private CheckEdit ckEdtImportSalesFooter;
		private CheckEdit ckEdtImportWriteOffAsStockAdjustment;
		private CheckEdit ckEdtLogDocumentNo;
		private CheckEdit ckEdtNoPastYear;
		private CheckEdit ckEdtShowStackTrace;
		private CheckEdit ckEdtSomePastYear;
		private CheckEdit ckEdtStopWhenDocumentError;
		private PanelControl panelControl1;
		private RadioGroup rdGrpARAPOption;
		private SimpleButton simpleButton1;
		private SimpleButton simpleButton2;
		private SpinEdit spEdtYearsOfPastYear;
		private Label label1;
		private Label label2;

		public FormUpgradeOption()
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);


			// A new HelpProvider is created here and handed to the help helper together with this
			// form and the topic file name.
			System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, "Upgrade_from_TelroNex_XP___Pr.htm");
		}

		private void FormUpgradeOption_Load(object sender, System.EventArgs e)
		{
			this.Icon = Application.Icon;
		}

		/// <summary>
		/// Write-only: it only shows or hides one check edit. A hidden box keeps its Checked state,
		/// so ImportAsNormalItemWhenFullTransferFails still returns it.
		/// </summary>
		public bool IsUpgradeXP
		{
			set
			{
				this.ckEdtImportAsNormalItemWhenFullTransferFails.Visible = value;
			}
		}

		public bool StopWhenDocumentError
		{
			get
			{
				return this.ckEdtStopWhenDocumentError.Checked;
			}
			set
			{
				this.ckEdtStopWhenDocumentError.Checked = value;
			}
		}

		public ImportARAPOption ARAPOption
		{
			// Maps the radio index to the enum: 0 and 1 give the first two options, and any other
			// index, including -1 for no selection, gives AlwaysImportARAP.
			get
			{
				if (this.rdGrpARAPOption.SelectedIndex == 0)
				{
					return ImportARAPOption.ImportPastARAPOnly;
				}
				else if (this.rdGrpARAPOption.SelectedIndex == 1)
				{
					return ImportARAPOption.SmartImportARAP;
				}
				else
				{
					return ImportARAPOption.AlwaysImportARAP;
				}
			}
			set
			{
				// Any value other than the first two selects index 2.
				if (value == ImportARAPOption.ImportPastARAPOnly)
				{
					this.rdGrpARAPOption.SelectedIndex = 0;
				}
				else if (value == ImportARAPOption.SmartImportARAP)
				{
					this.rdGrpARAPOption.SelectedIndex = 1;
				}
				else
				{
					this.rdGrpARAPOption.SelectedIndex = 2;
				}
			}
		}

		public bool ImportWriteOffAsStockAdjustment
		{
			get
			{
				return this.ckEdtImportWriteOffAsStockAdjustment.Checked;
			}
			set
			{
				this.ckEdtImportWriteOffAsStockAdjustment.Checked = value;
			}
		}

		public bool ImportAsNormalItemWhenFullTransferFails
		{
			get
			{
				return this.ckEdtImportAsNormalItemWhenFullTransferFails.Checked;
			}
			set
			{
				this.ckEdtImportAsNormalItemWhenFullTransferFails.Checked = value;
			}
		}

		public bool AlwaysUseOldSubTotal
		{
			get
			{
				return this.ckEdtAlwaysUseOldSubTotal.Checked;
			}
			set
			{
				this.ckEdtAlwaysUseOldSubTotal.Checked = value;
			}
		}

		public bool CopyReferenceCostToMinimumSalePrice
		{
			get
			{
				return this.ckEdtCopyReferenceCostToMinSalePrice.Checked;
			}
			set
			{
				this.ckEdtCopyReferenceCostToMinSalePrice.Checked = value;
			}
		}

		public bool ImportSalesFooter
		{
			get
			{
				return this.ckEdtImportSalesFooter.Checked;
			}
			set
			{
				this.ckEdtImportSalesFooter.Checked = value;
			}
		}

		public bool ImportPurchaseFooter
		{
			get
			{
				return this.ckEdtImportPurchaseFooter.Checked;
			}
			set
			{
				this.ckEdtImportPurchaseFooter.Checked = value;
			}
		}

		public bool LogDocumentNo
		{
			get
			{
				return this.ckEdtLogDocumentNo.Checked;
			}
			set
			{
				this.ckEdtLogDocumentNo.Checked = value;
			}
		}

		public bool ShowStackTrace
		{
			get
			{
				return this.ckEdtShowStackTrace.Checked;
			}
			set
			{
				this.ckEdtShowStackTrace.Checked = value;
			}
		}

		/// <summary>
		/// Encodes the choice as -1 for all past years, 0 for none, or the spin value. The getter
		/// tests All before None, so if neither is checked it returns the spin value, for example
		/// 3.
		/// </summary>
		public int YearsOfPastYearPriceHistory
		{
			get
			{
				if (this.ckEdtAllPastYear.Checked)
				{
					return -1;
				}
				else if (this.ckEdtNoPastYear.Checked)
				{
					return 0;
				}
				else
				{
					return (int)this.spEdtYearsOfPastYear.Value;
				}
			}
			set
			{
				// Negative values check All and zero checks None; positive values only set the
				// spin edit, clamped to 5, so 8 becomes 5, matching the editor's MaxValue.
				if (value < 0)
				{
					this.ckEdtAllPastYear.Checked = true;
				}
				else if (value == 0)
				{
					this.ckEdtNoPastYear.Checked = true;
				}
				else
				{
					if (value > 5)
					{
						this.spEdtYearsOfPastYear.Value = 5;
					}
					else
					{
						this.spEdtYearsOfPastYear.Value = value;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-generated layout: the three past-year check edits share RadioGroupIndex 0, so
		/// checking one unchecks the others, and the spin edit is limited to whole numbers from 1
		/// to 5.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpgradeOption));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtShowStackTrace = new DevExpress.XtraEditors.CheckEdit();
            this.spEdtYearsOfPastYear = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ckEdtSomePastYear = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtNoPastYear = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAllPastYear = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtLogDocumentNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtImportPurchaseFooter = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtImportSalesFooter = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCopyReferenceCostToMinSalePrice = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.rdGrpARAPOption = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtAlwaysUseOldSubTotal = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtImportWriteOffAsStockAdjustment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtImportAsNormalItemWhenFullTransferFails = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtStopWhenDocumentError = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowStackTrace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtYearsOfPastYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSomePastYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNoPastYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllPastYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLogDocumentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportPurchaseFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportSalesFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyReferenceCostToMinSalePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpARAPOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysUseOldSubTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportWriteOffAsStockAdjustment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStopWhenDocumentError.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ckEdtShowStackTrace);
            this.panelControl1.Controls.Add(this.spEdtYearsOfPastYear);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.ckEdtSomePastYear);
            this.panelControl1.Controls.Add(this.ckEdtNoPastYear);
            this.panelControl1.Controls.Add(this.ckEdtAllPastYear);
            this.panelControl1.Controls.Add(this.ckEdtLogDocumentNo);
            this.panelControl1.Controls.Add(this.ckEdtImportPurchaseFooter);
            this.panelControl1.Controls.Add(this.ckEdtImportSalesFooter);
            this.panelControl1.Controls.Add(this.ckEdtCopyReferenceCostToMinSalePrice);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.rdGrpARAPOption);
            this.panelControl1.Controls.Add(this.simpleButton2);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.ckEdtAlwaysUseOldSubTotal);
            this.panelControl1.Controls.Add(this.ckEdtImportWriteOffAsStockAdjustment);
            this.panelControl1.Controls.Add(this.ckEdtImportAsNormalItemWhenFullTransferFails);
            this.panelControl1.Controls.Add(this.ckEdtStopWhenDocumentError);
            this.panelControl1.Name = "panelControl1";
            // 
            // ckEdtShowStackTrace
            // 
            resources.ApplyResources(this.ckEdtShowStackTrace, "ckEdtShowStackTrace");
            this.ckEdtShowStackTrace.Name = "ckEdtShowStackTrace";
            this.ckEdtShowStackTrace.Properties.AccessibleDescription = resources.GetString("ckEdtShowStackTrace.Properties.AccessibleDescription");
            this.ckEdtShowStackTrace.Properties.AccessibleName = resources.GetString("ckEdtShowStackTrace.Properties.AccessibleName");
            this.ckEdtShowStackTrace.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtShowStackTrace.Properties.AutoHeight")));
            this.ckEdtShowStackTrace.Properties.Caption = resources.GetString("ckEdtShowStackTrace.Properties.Caption");
            this.ckEdtShowStackTrace.Properties.DisplayValueChecked = resources.GetString("ckEdtShowStackTrace.Properties.DisplayValueChecked");
            this.ckEdtShowStackTrace.Properties.DisplayValueGrayed = resources.GetString("ckEdtShowStackTrace.Properties.DisplayValueGrayed");
            this.ckEdtShowStackTrace.Properties.DisplayValueUnchecked = resources.GetString("ckEdtShowStackTrace.Properties.DisplayValueUnchecked");
            // 
            // spEdtYearsOfPastYear
            // 
            resources.ApplyResources(this.spEdtYearsOfPastYear, "spEdtYearsOfPastYear");
            this.spEdtYearsOfPastYear.Name = "spEdtYearsOfPastYear";
            this.spEdtYearsOfPastYear.Properties.AccessibleDescription = resources.GetString("spEdtYearsOfPastYear.Properties.AccessibleDescription");
            this.spEdtYearsOfPastYear.Properties.AccessibleName = resources.GetString("spEdtYearsOfPastYear.Properties.AccessibleName");
            this.spEdtYearsOfPastYear.Properties.AutoHeight = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.AutoHeight")));
            this.spEdtYearsOfPastYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtYearsOfPastYear.Properties.IsFloatValue = false;
            this.spEdtYearsOfPastYear.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.AutoComplete")));
            this.spEdtYearsOfPastYear.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.BeepOnError")));
            this.spEdtYearsOfPastYear.Properties.Mask.EditMask = resources.GetString("spEdtYearsOfPastYear.Properties.Mask.EditMask");
            this.spEdtYearsOfPastYear.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.IgnoreMaskBlank")));
            this.spEdtYearsOfPastYear.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.MaskType")));
            this.spEdtYearsOfPastYear.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.PlaceHolder")));
            this.spEdtYearsOfPastYear.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.SaveLiteral")));
            this.spEdtYearsOfPastYear.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.ShowPlaceHolders")));
            this.spEdtYearsOfPastYear.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spEdtYearsOfPastYear.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spEdtYearsOfPastYear.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spEdtYearsOfPastYear.Properties.NullValuePrompt = resources.GetString("spEdtYearsOfPastYear.Properties.NullValuePrompt");
            this.spEdtYearsOfPastYear.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spEdtYearsOfPastYear.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ckEdtSomePastYear
            // 
            resources.ApplyResources(this.ckEdtSomePastYear, "ckEdtSomePastYear");
            this.ckEdtSomePastYear.Name = "ckEdtSomePastYear";
            this.ckEdtSomePastYear.Properties.AccessibleDescription = resources.GetString("ckEdtSomePastYear.Properties.AccessibleDescription");
            this.ckEdtSomePastYear.Properties.AccessibleName = resources.GetString("ckEdtSomePastYear.Properties.AccessibleName");
            this.ckEdtSomePastYear.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtSomePastYear.Properties.AutoHeight")));
            this.ckEdtSomePastYear.Properties.Caption = resources.GetString("ckEdtSomePastYear.Properties.Caption");
            this.ckEdtSomePastYear.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.ckEdtSomePastYear.Properties.DisplayValueChecked = resources.GetString("ckEdtSomePastYear.Properties.DisplayValueChecked");
            this.ckEdtSomePastYear.Properties.DisplayValueGrayed = resources.GetString("ckEdtSomePastYear.Properties.DisplayValueGrayed");
            this.ckEdtSomePastYear.Properties.DisplayValueUnchecked = resources.GetString("ckEdtSomePastYear.Properties.DisplayValueUnchecked");
            this.ckEdtSomePastYear.Properties.RadioGroupIndex = 0;
            this.ckEdtSomePastYear.TabStop = false;
            // 
            // ckEdtNoPastYear
            // 
            resources.ApplyResources(this.ckEdtNoPastYear, "ckEdtNoPastYear");
            this.ckEdtNoPastYear.Name = "ckEdtNoPastYear";
            this.ckEdtNoPastYear.Properties.AccessibleDescription = resources.GetString("ckEdtNoPastYear.Properties.AccessibleDescription");
            this.ckEdtNoPastYear.Properties.AccessibleName = resources.GetString("ckEdtNoPastYear.Properties.AccessibleName");
            this.ckEdtNoPastYear.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtNoPastYear.Properties.AutoHeight")));
            this.ckEdtNoPastYear.Properties.Caption = resources.GetString("ckEdtNoPastYear.Properties.Caption");
            this.ckEdtNoPastYear.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.ckEdtNoPastYear.Properties.DisplayValueChecked = resources.GetString("ckEdtNoPastYear.Properties.DisplayValueChecked");
            this.ckEdtNoPastYear.Properties.DisplayValueGrayed = resources.GetString("ckEdtNoPastYear.Properties.DisplayValueGrayed");
            this.ckEdtNoPastYear.Properties.DisplayValueUnchecked = resources.GetString("ckEdtNoPastYear.Properties.DisplayValueUnchecked");
            this.ckEdtNoPastYear.Properties.RadioGroupIndex = 0;
            this.ckEdtNoPastYear.TabStop = false;
            // 
            // ckEdtAllPastYear
            // 
            resources.ApplyResources(this.ckEdtAllPastYear, "ckEdtAllPastYear");
            this.ckEdtAllPastYear.Name = "ckEdtAllPastYear";
            this.ckEdtAllPastYear.Properties.AccessibleDescription = resources.GetString("ckEdtAllPastYear.Properties.AccessibleDescription");
            this.ckEdtAllPastYear.Properties.AccessibleName = resources.GetString("ckEdtAllPastYear.Properties.AccessibleName");
            this.ckEdtAllPastYear.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtAllPastYear.Properties.AutoHeight")));
            this.ckEdtAllPastYear.Properties.Caption = resources.GetString("ckEdtAllPastYear.Properties.Caption");
            this.ckEdtAllPastYear.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.ckEdtAllPastYear.Properties.DisplayValueChecked = resources.GetString("ckEdtAllPastYear.Properties.DisplayValueChecked");
            this.ckEdtAllPastYear.Properties.DisplayValueGrayed = resources.GetString("ckEdtAllPastYear.Properties.DisplayValueGrayed");
            this.ckEdtAllPastYear.Properties.DisplayValueUnchecked = resources.GetString("ckEdtAllPastYear.Properties.DisplayValueUnchecked");
            this.ckEdtAllPastYear.Properties.RadioGroupIndex = 0;
            this.ckEdtAllPastYear.TabStop = false;
            // 
            // ckEdtLogDocumentNo
            // 
            resources.ApplyResources(this.ckEdtLogDocumentNo, "ckEdtLogDocumentNo");
            this.ckEdtLogDocumentNo.Name = "ckEdtLogDocumentNo";
            this.ckEdtLogDocumentNo.Properties.AccessibleDescription = resources.GetString("ckEdtLogDocumentNo.Properties.AccessibleDescription");
            this.ckEdtLogDocumentNo.Properties.AccessibleName = resources.GetString("ckEdtLogDocumentNo.Properties.AccessibleName");
            this.ckEdtLogDocumentNo.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtLogDocumentNo.Properties.AutoHeight")));
            this.ckEdtLogDocumentNo.Properties.Caption = resources.GetString("ckEdtLogDocumentNo.Properties.Caption");
            this.ckEdtLogDocumentNo.Properties.DisplayValueChecked = resources.GetString("ckEdtLogDocumentNo.Properties.DisplayValueChecked");
            this.ckEdtLogDocumentNo.Properties.DisplayValueGrayed = resources.GetString("ckEdtLogDocumentNo.Properties.DisplayValueGrayed");
            this.ckEdtLogDocumentNo.Properties.DisplayValueUnchecked = resources.GetString("ckEdtLogDocumentNo.Properties.DisplayValueUnchecked");
            // 
            // ckEdtImportPurchaseFooter
            // 
            resources.ApplyResources(this.ckEdtImportPurchaseFooter, "ckEdtImportPurchaseFooter");
            this.ckEdtImportPurchaseFooter.Name = "ckEdtImportPurchaseFooter";
            this.ckEdtImportPurchaseFooter.Properties.AccessibleDescription = resources.GetString("ckEdtImportPurchaseFooter.Properties.AccessibleDescription");
            this.ckEdtImportPurchaseFooter.Properties.AccessibleName = resources.GetString("ckEdtImportPurchaseFooter.Properties.AccessibleName");
            this.ckEdtImportPurchaseFooter.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtImportPurchaseFooter.Properties.AutoHeight")));
            this.ckEdtImportPurchaseFooter.Properties.Caption = resources.GetString("ckEdtImportPurchaseFooter.Properties.Caption");
            this.ckEdtImportPurchaseFooter.Properties.DisplayValueChecked = resources.GetString("ckEdtImportPurchaseFooter.Properties.DisplayValueChecked");
            this.ckEdtImportPurchaseFooter.Properties.DisplayValueGrayed = resources.GetString("ckEdtImportPurchaseFooter.Properties.DisplayValueGrayed");
            this.ckEdtImportPurchaseFooter.Properties.DisplayValueUnchecked = resources.GetString("ckEdtImportPurchaseFooter.Properties.DisplayValueUnchecked");
            // 
            // ckEdtImportSalesFooter
            // 
            resources.ApplyResources(this.ckEdtImportSalesFooter, "ckEdtImportSalesFooter");
            this.ckEdtImportSalesFooter.Name = "ckEdtImportSalesFooter";
            this.ckEdtImportSalesFooter.Properties.AccessibleDescription = resources.GetString("ckEdtImportSalesFooter.Properties.AccessibleDescription");
            this.ckEdtImportSalesFooter.Properties.AccessibleName = resources.GetString("ckEdtImportSalesFooter.Properties.AccessibleName");
            this.ckEdtImportSalesFooter.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtImportSalesFooter.Properties.AutoHeight")));
            this.ckEdtImportSalesFooter.Properties.Caption = resources.GetString("ckEdtImportSalesFooter.Properties.Caption");
            this.ckEdtImportSalesFooter.Properties.DisplayValueChecked = resources.GetString("ckEdtImportSalesFooter.Properties.DisplayValueChecked");
            this.ckEdtImportSalesFooter.Properties.DisplayValueGrayed = resources.GetString("ckEdtImportSalesFooter.Properties.DisplayValueGrayed");
            this.ckEdtImportSalesFooter.Properties.DisplayValueUnchecked = resources.GetString("ckEdtImportSalesFooter.Properties.DisplayValueUnchecked");
            // 
            // ckEdtCopyReferenceCostToMinSalePrice
            // 
            resources.ApplyResources(this.ckEdtCopyReferenceCostToMinSalePrice, "ckEdtCopyReferenceCostToMinSalePrice");
            this.ckEdtCopyReferenceCostToMinSalePrice.Name = "ckEdtCopyReferenceCostToMinSalePrice";
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.AccessibleDescription = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.AccessibleDescription");
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.AccessibleName = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.AccessibleName");
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtCopyReferenceCostToMinSalePrice.Properties.AutoHeight")));
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.Caption = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.Caption");
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueChecked = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueChecked");
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueGrayed = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueGrayed");
            this.ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueUnchecked = resources.GetString("ckEdtCopyReferenceCostToMinSalePrice.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rdGrpARAPOption
            // 
            resources.ApplyResources(this.rdGrpARAPOption, "rdGrpARAPOption");
            this.rdGrpARAPOption.Name = "rdGrpARAPOption";
            this.rdGrpARAPOption.Properties.AccessibleDescription = resources.GetString("rdGrpARAPOption.Properties.AccessibleDescription");
            this.rdGrpARAPOption.Properties.AccessibleName = resources.GetString("rdGrpARAPOption.Properties.AccessibleName");
            this.rdGrpARAPOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpARAPOption.Properties.Items"), resources.GetString("rdGrpARAPOption.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpARAPOption.Properties.Items2"), resources.GetString("rdGrpARAPOption.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpARAPOption.Properties.Items4"), resources.GetString("rdGrpARAPOption.Properties.Items5"))});
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton2.Name = "simpleButton2";
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Name = "simpleButton1";
            // 
            // ckEdtAlwaysUseOldSubTotal
            // 
            resources.ApplyResources(this.ckEdtAlwaysUseOldSubTotal, "ckEdtAlwaysUseOldSubTotal");
            this.ckEdtAlwaysUseOldSubTotal.Name = "ckEdtAlwaysUseOldSubTotal";
            this.ckEdtAlwaysUseOldSubTotal.Properties.AccessibleDescription = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.AccessibleDescription");
            this.ckEdtAlwaysUseOldSubTotal.Properties.AccessibleName = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.AccessibleName");
            this.ckEdtAlwaysUseOldSubTotal.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtAlwaysUseOldSubTotal.Properties.AutoHeight")));
            this.ckEdtAlwaysUseOldSubTotal.Properties.Caption = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.Caption");
            this.ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueChecked = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueChecked");
            this.ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueGrayed = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueGrayed");
            this.ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueUnchecked = resources.GetString("ckEdtAlwaysUseOldSubTotal.Properties.DisplayValueUnchecked");
            // 
            // ckEdtImportWriteOffAsStockAdjustment
            // 
            resources.ApplyResources(this.ckEdtImportWriteOffAsStockAdjustment, "ckEdtImportWriteOffAsStockAdjustment");
            this.ckEdtImportWriteOffAsStockAdjustment.Name = "ckEdtImportWriteOffAsStockAdjustment";
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.AccessibleDescription = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.AccessibleDescription");
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.AccessibleName = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.AccessibleName");
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtImportWriteOffAsStockAdjustment.Properties.AutoHeight")));
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.Caption = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.Caption");
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueChecked = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueChecked");
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueGrayed = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueGrayed");
            this.ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueUnchecked = resources.GetString("ckEdtImportWriteOffAsStockAdjustment.Properties.DisplayValueUnchecked");
            // 
            // ckEdtImportAsNormalItemWhenFullTransferFails
            // 
            resources.ApplyResources(this.ckEdtImportAsNormalItemWhenFullTransferFails, "ckEdtImportAsNormalItemWhenFullTransferFails");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Name = "ckEdtImportAsNormalItemWhenFullTransferFails";
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AccessibleDescription = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AccessibleDescription");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AccessibleName = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AccessibleName");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.AutoHeight")));
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.Caption = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.Caption");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueChecked = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueChecked");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueGrayed = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueGrayed");
            this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueUnchecked = resources.GetString("ckEdtImportAsNormalItemWhenFullTransferFails.Properties.DisplayValueUnchecked");
            // 
            // ckEdtStopWhenDocumentError
            // 
            resources.ApplyResources(this.ckEdtStopWhenDocumentError, "ckEdtStopWhenDocumentError");
            this.ckEdtStopWhenDocumentError.Name = "ckEdtStopWhenDocumentError";
            this.ckEdtStopWhenDocumentError.Properties.AccessibleDescription = resources.GetString("ckEdtStopWhenDocumentError.Properties.AccessibleDescription");
            this.ckEdtStopWhenDocumentError.Properties.AccessibleName = resources.GetString("ckEdtStopWhenDocumentError.Properties.AccessibleName");
            this.ckEdtStopWhenDocumentError.Properties.AutoHeight = ((bool)(resources.GetObject("ckEdtStopWhenDocumentError.Properties.AutoHeight")));
            this.ckEdtStopWhenDocumentError.Properties.Caption = resources.GetString("ckEdtStopWhenDocumentError.Properties.Caption");
            this.ckEdtStopWhenDocumentError.Properties.DisplayValueChecked = resources.GetString("ckEdtStopWhenDocumentError.Properties.DisplayValueChecked");
            this.ckEdtStopWhenDocumentError.Properties.DisplayValueGrayed = resources.GetString("ckEdtStopWhenDocumentError.Properties.DisplayValueGrayed");
            this.ckEdtStopWhenDocumentError.Properties.DisplayValueUnchecked = resources.GetString("ckEdtStopWhenDocumentError.Properties.DisplayValueUnchecked");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Name = "FormUpgradeOption";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormUpgradeOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowStackTrace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtYearsOfPastYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSomePastYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNoPastYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllPastYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLogDocumentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportPurchaseFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportSalesFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCopyReferenceCostToMinSalePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdGrpARAPOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysUseOldSubTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportWriteOffAsStockAdjustment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtImportAsNormalItemWhenFullTransferFails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStopWhenDocumentError.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
