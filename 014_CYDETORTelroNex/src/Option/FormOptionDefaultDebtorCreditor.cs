/*
 * Lets a user edit the default settings for new debtors and new creditors, which are stored in a
 * database registry and shown as two matching groups of editors on one panel. The constructor
 * builds the layout, fills each lookup list from the database through its builder and replaces the
 * radio items with fixed codes. A caller first runs LoadData, which reads the registry into the
 * controls. Every edit then sets a shared modified flag; IsValid checks that the four limit fields
 * parse as decimals, and SaveData writes both groups back only when the flag is set. OptionPanel
 * hands out the panel so the caller can embed these controls.
 */
#region Imports

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraEditors;
using DevExpress.Utils;

#endregion

namespace CYDETOR.TelroNex.Option
{
	/// <summary>
	/// Options page for the debtor and creditor defaults; the form itself is a container, and
	/// callers use the panel from OptionPanel together with the load, validate and save members.
	/// </summary>
	public class FormOptionDefaultDebtorCreditor : DevExpress.XtraEditors.XtraForm
	{
		DevExpress.XtraEditors.GroupControl groupBox1;
		DevExpress.XtraEditors.GroupControl groupControl1;
		DevExpress.XtraEditors.LookUpEdit lkEdtCreditorAgent;
		DevExpress.XtraEditors.LookUpEdit lkEdtCreditorArea;
		DevExpress.XtraEditors.LookUpEdit lkEdtCreditorCurrencyCode;
		DevExpress.XtraEditors.LookUpEdit lkEdtCreditorTerms;
		DevExpress.XtraEditors.LookUpEdit lkEdtCreditorType;
		DevExpress.XtraEditors.LookUpEdit lkEdtDebtorAgent;
		DevExpress.XtraEditors.LookUpEdit lkEdtDebtorArea;
		DevExpress.XtraEditors.LookUpEdit lkEdtDebtorCurrencyCode;
		DevExpress.XtraEditors.LookUpEdit lkEdtDebtorTerms;
		DevExpress.XtraEditors.LookUpEdit lkEdtDebtorType;
		DevExpress.XtraEditors.RadioGroup rgCreditorAgingOn;
		DevExpress.XtraEditors.RadioGroup rgCreditorStatementType;
		DevExpress.XtraEditors.RadioGroup rgDebtorAgingOn;
		DevExpress.XtraEditors.RadioGroup rgDebtorStatementType;
		DevExpress.XtraEditors.TextEdit edtCreditorCreditLimit;
		DevExpress.XtraEditors.TextEdit edtCreditorOverdueLimit;
		DevExpress.XtraEditors.TextEdit edtDebtorCreditLimit;
		DevExpress.XtraEditors.TextEdit edtDebtorOverdueLimit;
		/// <summary>
		/// Designer component container; Dispose releases it when it was created.
		/// </summary>
		private System.ComponentModel.IContainer components;
		Label label1;
		Label label10;
		Label label11;
		Label label12;
		Label label13;
		Label label14;
		Label label15;
		Label label16;
		Label label17;
		Label label18;
		Label label2;
		Label label3;
		Label label4;
		Label label5;
		Label label6;
		Label label7;
		Label label8;
		Label label9;
		/// <summary>
		/// Holds both group controls and is returned by OptionPanel, so whoever shows that panel
		/// shows every editor of this page.
		/// </summary>
		Panel pnlDefaultDebtorCreditor;

		// Methods
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: texts, positions and colours come from the resource file. Every
		/// editor's EditValueChanged goes to Modified, and the four limit editors' Enter goes to
		/// edtDebtorCreditLimit_Enter. The radio items added here are discarded by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDefaultDebtorCreditor));
            this.pnlDefaultDebtorCreditor = new System.Windows.Forms.Panel();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rgCreditorAgingOn = new DevExpress.XtraEditors.RadioGroup();
            this.rgCreditorStatementType = new DevExpress.XtraEditors.RadioGroup();
            this.edtCreditorOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.lkEdtCreditorTerms = new DevExpress.XtraEditors.LookUpEdit();
            this.lkEdtCreditorCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lkEdtCreditorType = new DevExpress.XtraEditors.LookUpEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lkEdtCreditorAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.edtCreditorCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.lkEdtCreditorArea = new DevExpress.XtraEditors.LookUpEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.rgDebtorAgingOn = new DevExpress.XtraEditors.RadioGroup();
            this.rgDebtorStatementType = new DevExpress.XtraEditors.RadioGroup();
            this.edtDebtorOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.lkEdtDebtorTerms = new DevExpress.XtraEditors.LookUpEdit();
            this.lkEdtDebtorCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lkEdtDebtorType = new DevExpress.XtraEditors.LookUpEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lkEdtDebtorAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtDebtorCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lkEdtDebtorArea = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlDefaultDebtorCreditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgCreditorAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCreditorStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCreditorOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCreditorCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDebtorAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDebtorStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebtorOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorTerms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebtorCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorArea.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDefaultDebtorCreditor
            // 
            this.pnlDefaultDebtorCreditor.Controls.Add(this.groupControl1);
            this.pnlDefaultDebtorCreditor.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlDefaultDebtorCreditor, "pnlDefaultDebtorCreditor");
            this.pnlDefaultDebtorCreditor.Name = "pnlDefaultDebtorCreditor";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rgCreditorAgingOn);
            this.groupControl1.Controls.Add(this.rgCreditorStatementType);
            this.groupControl1.Controls.Add(this.edtCreditorOverdueLimit);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Controls.Add(this.lkEdtCreditorTerms);
            this.groupControl1.Controls.Add(this.lkEdtCreditorCurrencyCode);
            this.groupControl1.Controls.Add(this.lkEdtCreditorType);
            this.groupControl1.Controls.Add(this.label11);
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.label13);
            this.groupControl1.Controls.Add(this.label14);
            this.groupControl1.Controls.Add(this.label15);
            this.groupControl1.Controls.Add(this.lkEdtCreditorAgent);
            this.groupControl1.Controls.Add(this.label16);
            this.groupControl1.Controls.Add(this.edtCreditorCreditLimit);
            this.groupControl1.Controls.Add(this.label17);
            this.groupControl1.Controls.Add(this.lkEdtCreditorArea);
            this.groupControl1.Controls.Add(this.label18);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // rgCreditorAgingOn
            // 
            resources.ApplyResources(this.rgCreditorAgingOn, "rgCreditorAgingOn");
            this.rgCreditorAgingOn.Name = "rgCreditorAgingOn";
            this.rgCreditorAgingOn.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rgCreditorAgingOn.Properties.Appearance.BackColor")));
            this.rgCreditorAgingOn.Properties.Appearance.Options.UseBackColor = true;
            this.rgCreditorAgingOn.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgCreditorAgingOn.Properties.Items"), resources.GetString("rgCreditorAgingOn.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgCreditorAgingOn.Properties.Items2"), resources.GetString("rgCreditorAgingOn.Properties.Items3"))});
            this.rgCreditorAgingOn.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // rgCreditorStatementType
            // 
            resources.ApplyResources(this.rgCreditorStatementType, "rgCreditorStatementType");
            this.rgCreditorStatementType.Name = "rgCreditorStatementType";
            this.rgCreditorStatementType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rgCreditorStatementType.Properties.Appearance.BackColor")));
            this.rgCreditorStatementType.Properties.Appearance.Options.UseBackColor = true;
            this.rgCreditorStatementType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgCreditorStatementType.Properties.Items"), resources.GetString("rgCreditorStatementType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgCreditorStatementType.Properties.Items2"), resources.GetString("rgCreditorStatementType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgCreditorStatementType.Properties.Items4"), resources.GetString("rgCreditorStatementType.Properties.Items5"))});
            this.rgCreditorStatementType.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // edtCreditorOverdueLimit
            // 
            resources.ApplyResources(this.edtCreditorOverdueLimit, "edtCreditorOverdueLimit");
            this.edtCreditorOverdueLimit.Name = "edtCreditorOverdueLimit";
            this.edtCreditorOverdueLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.edtCreditorOverdueLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCreditorOverdueLimit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.edtCreditorOverdueLimit.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCreditorOverdueLimit.EditValueChanged += new System.EventHandler(this.Modified);
            this.edtCreditorOverdueLimit.Enter += new System.EventHandler(this.edtDebtorCreditLimit_Enter);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // lkEdtCreditorTerms
            // 
            resources.ApplyResources(this.lkEdtCreditorTerms, "lkEdtCreditorTerms");
            this.lkEdtCreditorTerms.Name = "lkEdtCreditorTerms";
            this.lkEdtCreditorTerms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtCreditorTerms.Properties.Buttons"))))});
            this.lkEdtCreditorTerms.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtCreditorCurrencyCode
            // 
            resources.ApplyResources(this.lkEdtCreditorCurrencyCode, "lkEdtCreditorCurrencyCode");
            this.lkEdtCreditorCurrencyCode.Name = "lkEdtCreditorCurrencyCode";
            this.lkEdtCreditorCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtCreditorCurrencyCode.Properties.Buttons"))))});
            this.lkEdtCreditorCurrencyCode.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtCreditorType
            // 
            resources.ApplyResources(this.lkEdtCreditorType, "lkEdtCreditorType");
            this.lkEdtCreditorType.Name = "lkEdtCreditorType";
            this.lkEdtCreditorType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtCreditorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtCreditorType.Properties.Buttons"))))});
            this.lkEdtCreditorType.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lkEdtCreditorAgent
            // 
            resources.ApplyResources(this.lkEdtCreditorAgent, "lkEdtCreditorAgent");
            this.lkEdtCreditorAgent.Name = "lkEdtCreditorAgent";
            this.lkEdtCreditorAgent.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtCreditorAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtCreditorAgent.Properties.Buttons"))))});
            this.lkEdtCreditorAgent.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // edtCreditorCreditLimit
            // 
            resources.ApplyResources(this.edtCreditorCreditLimit, "edtCreditorCreditLimit");
            this.edtCreditorCreditLimit.Name = "edtCreditorCreditLimit";
            this.edtCreditorCreditLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.edtCreditorCreditLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCreditorCreditLimit.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.edtCreditorCreditLimit.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtCreditorCreditLimit.EditValueChanged += new System.EventHandler(this.Modified);
            this.edtCreditorCreditLimit.Enter += new System.EventHandler(this.edtDebtorCreditLimit_Enter);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // lkEdtCreditorArea
            // 
            resources.ApplyResources(this.lkEdtCreditorArea, "lkEdtCreditorArea");
            this.lkEdtCreditorArea.Name = "lkEdtCreditorArea";
            this.lkEdtCreditorArea.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtCreditorArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtCreditorArea.Properties.Buttons"))))});
            this.lkEdtCreditorArea.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rgDebtorAgingOn);
            this.groupBox1.Controls.Add(this.rgDebtorStatementType);
            this.groupBox1.Controls.Add(this.edtDebtorOverdueLimit);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.lkEdtDebtorTerms);
            this.groupBox1.Controls.Add(this.lkEdtDebtorCurrencyCode);
            this.groupBox1.Controls.Add(this.lkEdtDebtorType);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lkEdtDebtorAgent);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.edtDebtorCreditLimit);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lkEdtDebtorArea);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // rgDebtorAgingOn
            // 
            resources.ApplyResources(this.rgDebtorAgingOn, "rgDebtorAgingOn");
            this.rgDebtorAgingOn.Name = "rgDebtorAgingOn";
            this.rgDebtorAgingOn.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rgDebtorAgingOn.Properties.Appearance.BackColor")));
            this.rgDebtorAgingOn.Properties.Appearance.Options.UseBackColor = true;
            this.rgDebtorAgingOn.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgDebtorAgingOn.Properties.Items"), resources.GetString("rgDebtorAgingOn.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgDebtorAgingOn.Properties.Items2"), resources.GetString("rgDebtorAgingOn.Properties.Items3"))});
            this.rgDebtorAgingOn.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // rgDebtorStatementType
            // 
            resources.ApplyResources(this.rgDebtorStatementType, "rgDebtorStatementType");
            this.rgDebtorStatementType.Name = "rgDebtorStatementType";
            this.rgDebtorStatementType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("rgDebtorStatementType.Properties.Appearance.BackColor")));
            this.rgDebtorStatementType.Properties.Appearance.Options.UseBackColor = true;
            this.rgDebtorStatementType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgDebtorStatementType.Properties.Items"), resources.GetString("rgDebtorStatementType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgDebtorStatementType.Properties.Items2"), resources.GetString("rgDebtorStatementType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("rgDebtorStatementType.Properties.Items4"), resources.GetString("rgDebtorStatementType.Properties.Items5"))});
            this.rgDebtorStatementType.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // edtDebtorOverdueLimit
            // 
            resources.ApplyResources(this.edtDebtorOverdueLimit, "edtDebtorOverdueLimit");
            this.edtDebtorOverdueLimit.Name = "edtDebtorOverdueLimit";
            this.edtDebtorOverdueLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.edtDebtorOverdueLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtDebtorOverdueLimit.EditValueChanged += new System.EventHandler(this.Modified);
            this.edtDebtorOverdueLimit.Enter += new System.EventHandler(this.edtDebtorCreditLimit_Enter);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lkEdtDebtorTerms
            // 
            resources.ApplyResources(this.lkEdtDebtorTerms, "lkEdtDebtorTerms");
            this.lkEdtDebtorTerms.Name = "lkEdtDebtorTerms";
            this.lkEdtDebtorTerms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDebtorTerms.Properties.Buttons"))))});
            this.lkEdtDebtorTerms.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtDebtorCurrencyCode
            // 
            resources.ApplyResources(this.lkEdtDebtorCurrencyCode, "lkEdtDebtorCurrencyCode");
            this.lkEdtDebtorCurrencyCode.Name = "lkEdtDebtorCurrencyCode";
            this.lkEdtDebtorCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDebtorCurrencyCode.Properties.Buttons"))))});
            this.lkEdtDebtorCurrencyCode.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtDebtorType
            // 
            resources.ApplyResources(this.lkEdtDebtorType, "lkEdtDebtorType");
            this.lkEdtDebtorType.Name = "lkEdtDebtorType";
            this.lkEdtDebtorType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtDebtorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDebtorType.Properties.Buttons"))))});
            this.lkEdtDebtorType.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lkEdtDebtorAgent
            // 
            resources.ApplyResources(this.lkEdtDebtorAgent, "lkEdtDebtorAgent");
            this.lkEdtDebtorAgent.Name = "lkEdtDebtorAgent";
            this.lkEdtDebtorAgent.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtDebtorAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDebtorAgent.Properties.Buttons"))))});
            this.lkEdtDebtorAgent.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // edtDebtorCreditLimit
            // 
            resources.ApplyResources(this.edtDebtorCreditLimit, "edtDebtorCreditLimit");
            this.edtDebtorCreditLimit.Name = "edtDebtorCreditLimit";
            this.edtDebtorCreditLimit.Properties.Appearance.Options.UseTextOptions = true;
            this.edtDebtorCreditLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.edtDebtorCreditLimit.EditValueChanged += new System.EventHandler(this.Modified);
            this.edtDebtorCreditLimit.Enter += new System.EventHandler(this.edtDebtorCreditLimit_Enter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lkEdtDebtorArea
            // 
            resources.ApplyResources(this.lkEdtDebtorArea, "lkEdtDebtorArea");
            this.lkEdtDebtorArea.Name = "lkEdtDebtorArea";
            this.lkEdtDebtorArea.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkEdtDebtorArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDebtorArea.Properties.Buttons"))))});
            this.lkEdtDebtorArea.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormOptionDefaultDebtorCreditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlDefaultDebtorCreditor);
            this.Name = "FormOptionDefaultDebtorCreditor";
            this.pnlDefaultDebtorCreditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgCreditorAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCreditorStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCreditorOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCreditorCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtCreditorArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDebtorAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDebtorStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebtorOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorTerms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDebtorCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDebtorArea.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		
		public FormOptionDefaultDebtorCreditor(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// Kept for the later registry and settings reads in the load and save methods.
			myDBSetting = dbSetting;

            //Apply Lookup Editer buidler
            new AreaLookupEditBuilder().BuildLookupEdit(lkEdtDebtorArea.Properties, myDBSetting);
            // Debtors get the sales agent list while creditors get the purchase agent list; the
            // other lookups use the same builder type on both sides.
            new SalesAgentLookupEditBuilder().BuildLookupEdit(lkEdtDebtorAgent.Properties, myDBSetting);
            new DisplayTermLookupEditBuilder().BuildLookupEdit(lkEdtDebtorTerms.Properties, myDBSetting);
            new DebtorTypeLookupEditBuilder().BuildLookupEdit(lkEdtDebtorType.Properties, myDBSetting);
            new CurrencyLookupEditBuilder().BuildLookupEdit(lkEdtDebtorCurrencyCode.Properties, myDBSetting);
            new AreaLookupEditBuilder().BuildLookupEdit(lkEdtCreditorArea.Properties, myDBSetting);
            new PurchaseAgentLookupEditBuilder().BuildLookupEdit(lkEdtCreditorAgent.Properties, myDBSetting);
            new DisplayTermLookupEditBuilder().BuildLookupEdit(lkEdtCreditorTerms.Properties, myDBSetting);
            new CreditorTypeLookupEditBuilder().BuildLookupEdit(lkEdtCreditorType.Properties, myDBSetting);
            new CurrencyLookupEditBuilder().BuildLookupEdit(lkEdtCreditorCurrencyCode.Properties, myDBSetting);
           
            // The resource items are cleared so each radio group holds only the codes I, D, O, B
            // and N, which are the strings read from and written to the registry.
            rgDebtorAgingOn.Properties.Items.Clear();
            rgCreditorAgingOn.Properties.Items.Clear();

            rgDebtorStatementType.Properties.Items.Clear();
            rgCreditorStatementType.Properties.Items.Clear();

            // Example: a stored aging value of "D" selects the due date item; a value matching no
            // item leaves nothing selected.
            rgDebtorAgingOn.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("I", Localizer.GetString(AgingDate.InvoiceDate)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("D", Localizer.GetString(AgingDate.DueDate))
            });

            rgCreditorAgingOn.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("I", Localizer.GetString(AgingDate.InvoiceDate)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("D", Localizer.GetString(AgingDate.DueDate))
            });                       

            // O, B and N are the three statement codes, with localized captions.
            rgDebtorStatementType.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("O", Localizer.GetString(StatementType.OpenItem)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("B", Localizer.GetString(StatementType.BalanceForward)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("N", Localizer.GetString(StatementType.NoStatement))
            });

            rgCreditorStatementType.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("O", Localizer.GetString(StatementType.OpenItem)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("B", Localizer.GetString(StatementType.BalanceForward)),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("N", Localizer.GetString(StatementType.NoStatement))
            });
		}
		/// <summary>
		/// Without edits it returns true and checks nothing. Otherwise the limits are parsed in the
		/// order debtor credit, debtor overdue, creditor credit, creditor overdue. The first
		/// failure shows the exception message, focuses that editor and returns false, so later
		/// fields go unchecked. decimal.Parse uses the current culture and accepts group
		/// separators, so loaded text such as "1,234.50" passes while empty text fails.
		/// </summary>
		public bool IsValid
		{
			
			get
			{
				if (IsModified)
				{					
                    try
                    {
                        decimal.Parse(edtDebtorCreditLimit.Text);
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        edtDebtorCreditLimit.Focus();
                        return false;
                    }
                    try
                    {
                        decimal.Parse(edtDebtorOverdueLimit.Text);
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        edtDebtorOverdueLimit.Focus();
                        return false;
                    }

                    try
                    {
                        decimal.Parse(edtCreditorCreditLimit.Text);
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        edtCreditorCreditLimit.Focus();
                        return false;
                    }
                    try
                    {
                        decimal.Parse(edtCreditorOverdueLimit.Text);
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        edtCreditorOverdueLimit.Focus();
                        return false;
                    }                    
                }
				return true;
			}
		}
		
		/// <summary>
		/// Set by any editor change after LoadData.
		/// </summary>
		public bool IsModified
		{
			
			get
			{
				return myModified;
			}
		}
		
		/// <summary>
		/// The myLoaded guard makes later calls do nothing, so edits already made are not
		/// overwritten. myModified is reset after loading because assigning EditValue and Text
		/// raises EditValueChanged, which calls Modified.
		/// </summary>
		public void LoadData()
		{
			
			if (!myLoaded)
			{
                LoadDebtorDefault();
                LoadCreditorDefault();

				myLoaded = true;
				myModified = false;
			}
		}
		
		/// <summary>
		/// Does not call IsValid itself, so the caller checks validity first; without changes since
		/// LoadData nothing is written.
		/// </summary>
		public void SaveData()
		{
			
			if (myModified)
			{
               
                SaveDebtorDefault();
                SaveCreditorDefault();
               
			}
		}
		
		public Panel OptionPanel
		{
			
			get
			{
				return pnlDefaultDebtorCreditor;
			}
		}
					


		/// <summary>
		/// Opens a registry accessor on the stored database setting and copies each debtor default
		/// key into its editor.
		/// </summary>
		private void LoadDebtorDefault()
		{
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);			
			
			lkEdtDebtorArea.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.AreaCode());
			lkEdtDebtorAgent.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.Agent());
			lkEdtDebtorType.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.DebtorType());

			string currencyCode = dbReg.GetString(new RegistryID.DebtorDefault.CurrencyCode());
			// An empty stored currency falls back to the local currency code from the general
			// settings.
			if (currencyCode.Length == 0)
			{
				currencyCode = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
			}
			lkEdtDebtorCurrencyCode.EditValue = currencyCode;

			lkEdtDebtorTerms.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.CreditTerm());

			// Example: with 2 currency decimals the format is "n2", so 1234.5 shows as "1,234.50"
			// under a culture that uses comma grouping.
			edtDebtorCreditLimit.Text = dbReg.GetDecimal(new RegistryID.DebtorDefault.CreditLimit()).ToString("n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal.ToString());
			edtDebtorOverdueLimit.Text = dbReg.GetDecimal(new RegistryID.DebtorDefault.OverdueLimit()).ToString("n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal.ToString());

			rgDebtorStatementType.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.StatementType());
			rgDebtorAgingOn.EditValue = dbReg.GetString(new RegistryID.DebtorDefault.AgingOn());			
		}

		/// <summary>
		/// Lookup values are taken from the editors' Text, radio values from EditValue (the I/D or
		/// O/B/N codes).
		/// </summary>
		private void SaveDebtorDefault()
		{
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			
			dbReg.SetValue(new RegistryID.DebtorDefault.AreaCode() { NewValue = lkEdtDebtorArea.Text });
			dbReg.SetValue(new RegistryID.DebtorDefault.Agent() { NewValue = lkEdtDebtorAgent.Text });
			dbReg.SetValue(new RegistryID.DebtorDefault.DebtorType() { NewValue = lkEdtDebtorType.Text });

			dbReg.SetValue(new RegistryID.DebtorDefault.CurrencyCode() { NewValue = lkEdtDebtorCurrencyCode.Text });

			dbReg.SetValue(new RegistryID.DebtorDefault.CreditTerm() { NewValue = lkEdtDebtorTerms.Text });

			// The limit text goes to RoundCurrency of the same DecimalSetting that sets the
			// display format at load.
			dbReg.SetValue(new RegistryID.DebtorDefault.CreditLimit() { NewValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(edtDebtorCreditLimit.Text) });
			dbReg.SetValue(new RegistryID.DebtorDefault.OverdueLimit() { NewValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(edtDebtorOverdueLimit.Text) });

			dbReg.SetValue(new RegistryID.DebtorDefault.StatementType() { NewValue = rgDebtorStatementType.EditValue });
			dbReg.SetValue(new RegistryID.DebtorDefault.AgingOn() { NewValue = rgDebtorAgingOn.EditValue });			
		}
		
				
		/// <summary>
		/// Same steps as LoadDebtorDefault but on the CreditorDefault keys, including the local
		/// currency fallback.
		/// </summary>
		private void LoadCreditorDefault()
		{
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);			
			
			lkEdtCreditorArea.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.AreaCode());
			lkEdtCreditorAgent.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.Agent());
			lkEdtCreditorType.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.CreditorType());

			string currencyCode = dbReg.GetString(new RegistryID.CreditorDefault.CurrencyCode());
			if (currencyCode.Length == 0)
			{
				currencyCode = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
			}
			lkEdtCreditorCurrencyCode.EditValue = currencyCode;

			lkEdtCreditorTerms.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.CreditTerm());

			edtCreditorCreditLimit.Text = dbReg.GetDecimal(new RegistryID.CreditorDefault.CreditLimit()).ToString("n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal.ToString());
			edtCreditorOverdueLimit.Text = dbReg.GetDecimal(new RegistryID.CreditorDefault.OverdueLimit()).ToString("n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal.ToString());

			rgCreditorStatementType.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.StatementType());
			rgCreditorAgingOn.EditValue = dbReg.GetString(new RegistryID.CreditorDefault.AgingOn());			
		}

		/// <summary>
		/// Mirror of SaveDebtorDefault on the CreditorDefault keys.
		/// </summary>
		private void SaveCreditorDefault()
		{
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			
			dbReg.SetValue(new RegistryID.CreditorDefault.AreaCode() { NewValue = lkEdtCreditorArea.Text });
			dbReg.SetValue(new RegistryID.CreditorDefault.Agent() { NewValue = lkEdtCreditorAgent.Text });
			dbReg.SetValue(new RegistryID.CreditorDefault.CreditorType() { NewValue = lkEdtCreditorType.Text });
			dbReg.SetValue(new RegistryID.CreditorDefault.CurrencyCode() { NewValue = lkEdtCreditorCurrencyCode.Text });
			dbReg.SetValue(new RegistryID.CreditorDefault.CreditTerm() { NewValue = lkEdtCreditorTerms.Text });
			dbReg.SetValue(new RegistryID.CreditorDefault.CreditLimit() { NewValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(edtCreditorCreditLimit.Text) });
			dbReg.SetValue(new RegistryID.CreditorDefault.OverdueLimit() { NewValue = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(edtCreditorOverdueLimit.Text) });

			dbReg.SetValue(new RegistryID.CreditorDefault.StatementType() { NewValue = rgCreditorStatementType.EditValue });
			dbReg.SetValue(new RegistryID.CreditorDefault.AgingOn() { NewValue = rgCreditorAgingOn.EditValue });			
		}

		/// <summary>
		/// Shared change handler for every editor on the page.
		/// </summary>
		private void Modified(object sender, EventArgs e)
		{
			myModified = true;
		}

		/// <summary>
		/// Wired to all four limit editors despite its name; selecting all the text lets typing
		/// replace the formatted number. The cast assumes the sender is a TextEdit.
		/// </summary>
		private void edtDebtorCreditLimit_Enter(object sender, EventArgs e)
		{
			(sender as TextEdit).SelectAll();
		}
	
		/// <summary>
		/// Set once by LoadData and never cleared here.
		/// </summary>
		bool myLoaded;	
		/// <summary>
		/// Read by IsModified, IsValid and SaveData.
		/// </summary>
		bool myModified;
		/// <summary>
		/// The database setting passed to the constructor.
		/// </summary>
		DBSetting myDBSetting;
	}
}
