/*
 * Offers a quick setup that rewrites the numbered footer rows of a FooterMaintenance table into
 * one of three presets: a percentage discount, a percentage tax, or a discount followed by tax on
 * the discounted total. Three check boxes choose the preset and act as an exclusive set, and
 * SetControlState enables only the editors that belong to the checked box. The radio group picks
 * the sales or the purchase rows, and it switches the discount editors between supply and
 * purchase. On OK the chosen editors validate their input and the rows are filled, unused rows are
 * disabled, Save runs after each row, and the dialog closes with OK.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.GST;
using CYDETOR.TelroNex.Tax;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    public class DialogQuickConfigFooter : XtraForm
    {
        #region Private Members

        /// <summary>
        /// Database setting passed to every Initialize call of the discount and tax editors.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Footer table owner supplied by the caller. OK edits its DataTableFooter rows in place
        /// and relies on its Save to write them. Rows.Find needs the FooterName primary key that
        /// FooterMaintenanceSQL.Load sets, so the table must be loaded before OK is clicked.
        /// </summary>
        private FooterMaintenance myFooterMaint;

        /// <summary>
        /// Re-entry guard for the three CheckedChanged handlers. While one handler clears the other
        /// boxes, their own handlers see true and return at once.
        /// </summary>
        private bool myInCheckEditChange = false;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Discount editor for the discount-only preset, enabled by chkEdtA.
        /// </summary>
        private CYDETOR.TelroNex.GeneralMaint.Footer.UCDiscountFooter ucDiscountFooter1;
        /// <summary>
        /// Discount editor for the first row of the combined preset, enabled together with
        /// ucTaxFooter2 by chkEdtC.
        /// </summary>
        private CYDETOR.TelroNex.GeneralMaint.Footer.UCDiscountFooter ucDiscountFooter2;
        /// <summary>
        /// Tax editor for the tax-only preset, enabled by chkEdtB.
        /// </summary>
        private CYDETOR.TelroNex.GeneralMaint.Footer.UCTaxFooter ucTaxFooter1;
        /// <summary>
        /// Tax editor for the second row of the combined preset; its label text is replaced on
        /// Load.
        /// </summary>
        private CYDETOR.TelroNex.GeneralMaint.Footer.UCTaxFooter ucTaxFooter2;
        /// <summary>
        /// Exclusive preset selectors. At most one is checked, and the checked one decides which
        /// branch of the OK handler runs.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtA;
        private DevExpress.XtraEditors.CheckEdit chkEdtB;
        private DevExpress.XtraEditors.CheckEdit chkEdtC;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Index 0 targets rows prefixed "Sales Footer"; any other index targets "Purchase Footer"
        /// rows.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupApplyTo;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        /// <summary>
        /// The designer leaves this button's DialogResult as None. The dialog therefore closes only
        /// when the click handler sets OK at the end of a completed preset.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton myOKButton;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls and stores the setting and footer owner. It then replaces the
        /// designer's radio items with two localized items whose values are "0" and "1". The OK
        /// handler reads SelectedIndex, so the order of these two Add calls decides which item
        /// means sales.
        /// </summary>
        public DialogQuickConfigFooter(CYDETOR.Data.DBSetting dbSetting, FooterMaintenance footerMaint)
            : base()
        {
            this.InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myDBSetting = dbSetting;
            this.myFooterMaint = footerMaint;

            this.radioGroupApplyTo.Properties.Items.Clear();
            this.radioGroupApplyTo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("0", Localizer.GetString((Enum)DialogQuickConfigFooterStringId.SalesFooter)));
            this.radioGroupApplyTo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("1", Localizer.GetString((Enum)DialogQuickConfigFooterStringId.PurchaseFooter)));

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Footer_Maintenance.htm#gm036");
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Both discount editors start in Supply mode; only a later change of the radio selection
        /// switches them. SetControlState runs last, so each editor's enabled state follows the
        /// check boxes after the editors have been initialised.
        /// </summary>
        private void DialogQuickConfigFooter_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // The second tax editor takes the localized footer-2 sales government tax text,
            // because in the combined preset it fills the second footer row.
            this.ucTaxFooter2.label1.Text = Localizer.GetString((Enum)GeneralMaintStringId.Footer2SalesGovernmentTax);

            this.ucDiscountFooter1.Initialize(this.myDBSetting, TaxSupplyPurchase.Supply);
            this.ucDiscountFooter2.Initialize(this.myDBSetting, TaxSupplyPurchase.Supply);

            this.ucTaxFooter1.Initialize(this.myDBSetting);
            this.ucTaxFooter2.Initialize(this.myDBSetting);

            this.SetControlState();
        }

        /// <summary>
        /// Checking or unchecking A clears B and C, so at most one box stays checked, and
        /// unchecking A leaves none checked. Without the guard, clearing a checked B here would
        /// raise B's handler, which would clear A again.
        /// </summary>
        private void chkEdtA_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myInCheckEditChange)
                return;

            this.myInCheckEditChange = true;

            this.chkEdtB.Checked = false;
            this.chkEdtC.Checked = false;
            
            this.SetControlState();

            this.myInCheckEditChange = false;
        }

        /// <summary>
        /// Same exclusive rule as chkEdtA_CheckedChanged, with B as the box left as the user set
        /// it.
        /// </summary>
        private void chkEdtB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myInCheckEditChange)
                return;

            this.myInCheckEditChange = true;

            this.chkEdtA.Checked = false;
            this.chkEdtC.Checked = false;

            this.SetControlState();

            this.myInCheckEditChange = false;
        }

        /// <summary>
        /// Same exclusive rule as chkEdtA_CheckedChanged, with C as the box left as the user set
        /// it.
        /// </summary>
        private void chkEdtC_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myInCheckEditChange)
                return;

            this.myInCheckEditChange = true;

            this.chkEdtA.Checked = false;
            this.chkEdtB.Checked = false;

            this.SetControlState();

            this.myInCheckEditChange = false;
        }

        /// <summary>
        /// Maps each box to its editors: A to the first discount editor, B to the first tax editor,
        /// and C to both combined-preset editors. With no box checked, all four editors are
        /// disabled.
        /// </summary>
        private void SetControlState()
        {
            this.ucDiscountFooter1.Enabled = this.chkEdtA.Checked;
            this.ucTaxFooter1.Enabled = this.chkEdtB.Checked;
            this.ucDiscountFooter2.Enabled = this.chkEdtC.Checked;
            this.ucTaxFooter2.Enabled = this.chkEdtC.Checked;
        }

        /// <summary>
        /// Only the branch of the checked box runs. With none checked, nothing is written and the
        /// dialog stays open. Each Validate call fills its ref arguments. A false result leaves the
        /// table and DialogResult untouched, so the user can correct the input. Rows are found by
        /// prefix plus "1", "2" or "3". A row that Find does not return is skipped, but Save is
        /// still called.
        /// </summary>
        private void myOKButton_Click(object sender, EventArgs e)
        {
            DataRow dr;
            string prefix;

            if (this.chkEdtA.Checked)
            {
                string accNo = "";
                object taxType = null;
                Boolean paramFromPercent = false;
                if (this.ucDiscountFooter1.Validate(ref accNo, ref taxType, ref paramFromPercent))
                {
                    // Any index other than 0, including -1 when nothing is selected, selects the
                    // purchase rows.
                    if (this.radioGroupApplyTo.SelectedIndex == 0)
                        prefix = "Sales Footer ";
                    else
                        prefix = "Purchase Footer ";

                    // Setup the first footer
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "1"); ;
                    if (dr != null)
                    {
                        dr["Caption"] = Localizer.GetString((Enum)GeneralMaintStringId.Discount);
                        dr["AddToNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["AddToAnalysisNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(true);
                        // The leading minus makes this footer subtract: with $ITEMTOTAL at 1000
                        // and a parameter of 10, the expression gives -1000*10/100 = -100.
                        dr["Formula"] = "-$ITEMTOTAL*$FOOTER1PARAM/100";
                        dr["TaxType"] = taxType;
                        dr["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["AccNo"] = accNo;
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["ParamCaption"] = "%";
                        dr["ParamVisible"] = CYDETOR.Data.Convert.BooleanToText(true);
                        // Two decimals for the percentage parameter, with ParamDefaultValue set to
                        // DBNull.
                        dr["ParamDecimal"] = 2;
                        dr["ParamDefaultValue"] = DBNull.Value;
                        dr["ParamFromPercent"] = CYDETOR.Data.Convert.BooleanToText(paramFromPercent);
                    }
                    // Save writes the pending changes and logs them before the next row is
                    // touched. Because the update accepts the changes, each later Save carries
                    // only the rows changed since.
                    this.myFooterMaint.Save();

                    // Disable other footers
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "2"); ;
                    if (dr != null)
                    {
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    this.myFooterMaint.Save();
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "3"); ;
                    if (dr != null)
                    {
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    this.myFooterMaint.Save();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else if (this.chkEdtB.Checked)
            {
                string accNo = "";
                if (this.ucTaxFooter1.Validate(ref accNo))
                {
                    if (this.radioGroupApplyTo.SelectedIndex == 0)
                        prefix = "Sales Footer ";
                    else
                        prefix = "Purchase Footer ";

                    // Setup the first footer
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "1"); ;
                    if (dr != null)
                    {
                        dr["Caption"] = Localizer.GetString((Enum)GeneralMaintStringId.SalesTax);
                        dr["AddToNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                        // Unlike the discount row, a tax row is kept out of the analysis net total
                        // and bonus points, and its TaxType is cleared to DBNull.
                        dr["AddToAnalysisNetTotal"] = CYDETOR.Data.Convert.BooleanToText(false);
                        dr["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);
                        // Without a minus the footer adds: with $ITEMTOTAL at 1000 and a parameter
                        // of 6, it gives 60.
                        dr["Formula"] = "$ITEMTOTAL*$FOOTER1PARAM/100";
                        dr["TaxType"] = DBNull.Value;
                        dr["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["AccNo"] = accNo;
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["ParamCaption"] = "%";
                        dr["ParamVisible"] = CYDETOR.Data.Convert.BooleanToText(true);
                        dr["ParamDecimal"] = 2;
                        dr["ParamDefaultValue"] = DBNull.Value;
                    }
                    this.myFooterMaint.Save();

                    // Disable other footers
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "2"); ;
                    if (dr != null)
                    {
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    this.myFooterMaint.Save();
                    dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "3"); ;
                    if (dr != null)
                    {
                        dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    this.myFooterMaint.Save();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else if (this.chkEdtC.Checked)
            {
                // Runs only when option C is checked.
                string accNo = "";
                string accNo2 = "";
                object taxType = null;
                Boolean paramFromPercent = false;
                // Both editors must validate, discount first. If the discount editor fails, the
                // tax editor is never checked.
                if (this.ucDiscountFooter2.Validate(ref accNo, ref taxType, ref paramFromPercent))
                {
                    if (this.ucTaxFooter2.Validate(ref accNo2))
                    {
                        if (this.radioGroupApplyTo.SelectedIndex == 0)
                            prefix = "Sales Footer ";
                        else
                            prefix = "Purchase Footer ";

                        // Setup the first footer
                        dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "1"); ;
                        if (dr != null)
                        {
                            dr["Caption"] = Localizer.GetString((Enum)GeneralMaintStringId.Discount);
                            dr["AddToNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["AddToAnalysisNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["Formula"] = "-$ITEMTOTAL*$FOOTER1PARAM/100";
                            dr["TaxType"] = taxType;
                            dr["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["AccNo"] = accNo;
                            dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["ParamCaption"] = "%";
                            dr["ParamVisible"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["ParamDecimal"] = 2;
                            dr["ParamDefaultValue"] = DBNull.Value;
                            dr["ParamFromPercent"] = CYDETOR.Data.Convert.BooleanToText(paramFromPercent);
                        }
                        this.myFooterMaint.Save();

                        dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "2"); ;
                        if (dr != null)
                        {
                            dr["Caption"] = Localizer.GetString((Enum)GeneralMaintStringId.SalesTax);
                            dr["AddToNetTotal"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["AddToAnalysisNetTotal"] = CYDETOR.Data.Convert.BooleanToText(false);
                            dr["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(false);
                            // Tax is taken on the total after row 1. With $ITEMTOTAL at 1000, -100
                            // in $FOOTER1VALUE and a parameter of 6, the expression gives
                            // (1000-100)*6/100 = 54. This depends on row 1 holding the discount
                            // written just above.
                            dr["Formula"] = "($ITEMTOTAL+$FOOTER1VALUE)*$FOOTER2PARAM/100";
                            dr["TaxType"] = DBNull.Value;
                            dr["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["AccNo"] = accNo2;
                            dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["ParamCaption"] = "%";
                            dr["ParamVisible"] = CYDETOR.Data.Convert.BooleanToText(true);
                            dr["ParamDecimal"] = 2;
                            dr["ParamDefaultValue"] = DBNull.Value;
                        }
                        this.myFooterMaint.Save();

                        // Disable other footers
                        dr = this.myFooterMaint.DataTableFooter.Rows.Find(prefix + "3"); ;
                        if (dr != null)
                        {
                            dr["Enable"] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                        this.myFooterMaint.Save();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Re-initialises both discount editors, with Supply for index 0 and Purchase otherwise.
        /// The tax editors are not re-initialised.
        /// </summary>
        private void radioGroupApplyTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            TaxSupplyPurchase type;
            if (this.radioGroupApplyTo.SelectedIndex == 0)
                type = TaxSupplyPurchase.Supply;
            else
                type = TaxSupplyPurchase.Purchase;

            this.ucDiscountFooter1.Initialize(this.myDBSetting, type);
            this.ucDiscountFooter2.Initialize(this.myDBSetting, type);

        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the designer components when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuickConfigFooter));
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.radioGroupApplyTo = new DevExpress.XtraEditors.RadioGroup();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.ucTaxFooter2 = new CYDETOR.TelroNex.GeneralMaint.Footer.UCTaxFooter();
            this.ucDiscountFooter2 = new CYDETOR.TelroNex.GeneralMaint.Footer.UCDiscountFooter();
            this.chkEdtC = new DevExpress.XtraEditors.CheckEdit();
            this.ucTaxFooter1 = new CYDETOR.TelroNex.GeneralMaint.Footer.UCTaxFooter();
            this.ucDiscountFooter1 = new CYDETOR.TelroNex.GeneralMaint.Footer.UCDiscountFooter();
            this.chkEdtB = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtA = new DevExpress.XtraEditors.CheckEdit();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupApplyTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioGroupApplyTo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // radioGroupApplyTo
            // 
            resources.ApplyResources(this.radioGroupApplyTo, "radioGroupApplyTo");
            this.radioGroupApplyTo.Name = "radioGroupApplyTo";
            this.radioGroupApplyTo.Properties.Columns = 2;
            this.radioGroupApplyTo.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupApplyTo.Properties.Items"), resources.GetString("radioGroupApplyTo.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupApplyTo.Properties.Items2"), resources.GetString("radioGroupApplyTo.Properties.Items3"))});
            this.radioGroupApplyTo.SelectedIndexChanged += new System.EventHandler(this.radioGroupApplyTo_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucTaxFooter2);
            this.groupBox2.Controls.Add(this.ucDiscountFooter2);
            this.groupBox2.Controls.Add(this.chkEdtC);
            this.groupBox2.Controls.Add(this.ucTaxFooter1);
            this.groupBox2.Controls.Add(this.ucDiscountFooter1);
            this.groupBox2.Controls.Add(this.chkEdtB);
            this.groupBox2.Controls.Add(this.chkEdtA);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // ucTaxFooter2
            // 
            resources.ApplyResources(this.ucTaxFooter2, "ucTaxFooter2");
            this.ucTaxFooter2.Name = "ucTaxFooter2";
            // 
            // ucDiscountFooter2
            // 
            resources.ApplyResources(this.ucDiscountFooter2, "ucDiscountFooter2");
            this.ucDiscountFooter2.Name = "ucDiscountFooter2";
            // 
            // chkEdtC
            // 
            resources.ApplyResources(this.chkEdtC, "chkEdtC");
            this.chkEdtC.Name = "chkEdtC";
            this.chkEdtC.Properties.Caption = resources.GetString("chkEdtC.Properties.Caption");
            this.chkEdtC.CheckedChanged += new System.EventHandler(this.chkEdtC_CheckedChanged);
            // 
            // ucTaxFooter1
            // 
            resources.ApplyResources(this.ucTaxFooter1, "ucTaxFooter1");
            this.ucTaxFooter1.Name = "ucTaxFooter1";
            // 
            // ucDiscountFooter1
            // 
            resources.ApplyResources(this.ucDiscountFooter1, "ucDiscountFooter1");
            this.ucDiscountFooter1.Name = "ucDiscountFooter1";
            // 
            // chkEdtB
            // 
            resources.ApplyResources(this.chkEdtB, "chkEdtB");
            this.chkEdtB.Name = "chkEdtB";
            this.chkEdtB.Properties.Caption = resources.GetString("chkEdtB.Properties.Caption");
            this.chkEdtB.CheckedChanged += new System.EventHandler(this.chkEdtB_CheckedChanged);
            // 
            // chkEdtA
            // 
            resources.ApplyResources(this.chkEdtA, "chkEdtA");
            this.chkEdtA.Name = "chkEdtA";
            this.chkEdtA.Properties.Caption = resources.GetString("chkEdtA.Properties.Caption");
            this.chkEdtA.CheckedChanged += new System.EventHandler(this.chkEdtA_CheckedChanged);
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.myCancelButton);
            this.panelControl1.Controls.Add(this.myOKButton);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // DialogQuickConfigFooter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DialogQuickConfigFooter";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DialogQuickConfigFooter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupApplyTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
