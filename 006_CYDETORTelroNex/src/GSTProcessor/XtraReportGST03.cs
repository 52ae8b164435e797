/*
 * Fills a DevExpress GST report's labels with amounts formatted through myDecimalSetting, and
 * opens drill-down windows when certain labels are clicked in print preview. Callers push each
 * figure in through the Set methods. SetCode fills up to five code slots in order, SetOthersCode
 * collects extra codes, and SetOthersCodeTax sets a sixth tax slot. CalcCodePercentageAndTotal
 * reads the tax values stored by those calls, so it has to run after all of them. Every preview
 * click handler checks the SYS_BHV_DRILLDOWN right on myUserAuthentication, then passes
 * myDBSetting, the codes behind the clicked label and the myStartDate to myEndDate range to
 * FormTaxTransactionDrillDown.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Globalization;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class XtraReportGST03 : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Writes both tax labels, then puts the net (supply minus purchase) in either the payable
        /// or the claimable label. Example: supply 1000 and purchase 1500 give netTax -500, so the
        /// claimable label shows 500. Only one of the two result labels is written per call; the
        /// other keeps whatever text it already had.
        /// </summary>
        public void SetSupplyAndPurchaseTax(decimal supplyTax, decimal purchaseTax) {
            decimal netTax = 0;
            xrLabelSTax.Text = myDecimalSetting.FormatCurrency(supplyTax);
            xrLabelPTax.Text = myDecimalSetting.FormatCurrency(purchaseTax);

            netTax = supplyTax - purchaseTax;
            // The >= sends a zero balance to the payable label, not the claimable one.
            if (netTax >= 0) {
                xrLabelTaxPayable.Text = myDecimalSetting.FormatCurrency(netTax);
            } else {
                // Negated so the claimable label shows a positive amount.
                xrLabelTaxClaimable.Text = myDecimalSetting.FormatCurrency(-netTax);
            }
        }

        /// <summary>
        /// This setter and the ones below only format the value as currency into their label; no
        /// totals are derived from them.
        /// </summary>
        public void SetZeroRatedTaxableAmount(decimal ZeroRatedTaxableAmount) {
            xrLabelZeroRatedTaxableAmt.Text = myDecimalSetting.FormatCurrency(ZeroRatedTaxableAmount);
        }

        public void SetExportTaxableAmount(decimal ExportTaxableAmount) {
            xrLabelExportTaxableAmt.Text = myDecimalSetting.FormatCurrency(ExportTaxableAmount);
        }

        public void SetESTaxableAmount(decimal ESTaxableAmount) {
            xrLabelESTaxableAmt.Text = myDecimalSetting.FormatCurrency(ESTaxableAmount);
        }

        public void SetReliefTaxableAmount(decimal ReliefTaxableAmount) {
            xrLabelReliefTaxableAmt.Text = myDecimalSetting.FormatCurrency(ReliefTaxableAmount);
        }

        public void SetISTaxableAmount(decimal ISTaxableAmount) {
            xrLabelISTaxableAmt.Text = myDecimalSetting.FormatCurrency(ISTaxableAmount);
        }

        public void SetOtherSuppliesTaxableAmount(decimal OtherSuppliesTaxableAmount) {
            // For myGSTVersion 1 or 2 the title label is replaced with fixed text referring to
            // item 14. Other versions keep the title set in the designer. The drill-down handler
            // for this label checks the same versions.
            if (myGSTVersion == 1 || myGSTVersion == 2) {
                xrLabelOtherSuppliesTaxableAmtTitle.Text = "15) Jumlah Nilai CBP Import Digantung dibawah butiran 14 *\r\n     Total Value of GST Suspended under item 14 * ";
            }
            xrLabelOtherSuppliesTaxableAmt.Text = myDecimalSetting.FormatCurrency(OtherSuppliesTaxableAmount);
        }

        public void SetCapitalGoodsTaxableAmount(decimal CapitalGoodsTaxableAmount) {
            xrLabelCapitalGoodsTaxableAmt.Text = myDecimalSetting.FormatCurrency(CapitalGoodsTaxableAmount);
        }

        /// <summary>
        /// The AJP_ARBD and AJS_ARBD labels are drilled into with fixed codes, not with collected
        /// lists; see their click handlers.
        /// </summary>
        public void SetAJP_ARBDTaxableAmountWithTax(decimal AJP_ARBDTaxableAmountWithTax) {
            xrLabelAJP_ARBDTaxableAmtWithTax.Text = myDecimalSetting.FormatCurrency(AJP_ARBDTaxableAmountWithTax);
        }

        public void SetAJS_ARBDTaxableAmountWithTax(decimal AJS_ARBDTaxableAmountWithTax) {
            xrLabelAJS_ARBDTaxableAmtWithTax.Text = myDecimalSetting.FormatCurrency(AJS_ARBDTaxableAmountWithTax);
        }

        /// <summary>
        /// Puts the code into the first slot whose code label text is empty, so the slots must
        /// start with empty text. An empty code leaves its slot looking free, and the next call
        /// overwrites it. Duplicates are not checked, so a repeated code takes another slot. After
        /// five slots are filled, further calls change nothing.
        /// </summary>
        public void SetCode(string code, decimal codeTax) {
            if (xrLabelCode1.Text == "") {
                xrLabelCode1.Text = code;
                xrLabelCodeTax1.Text = myDecimalSetting.FormatCurrency(codeTax);
                // The raw decimal is kept because the label holds only formatted text;
                // CalcCodePercentageAndTotal sums these fields.
                myCodeTax1 = codeTax;
            } else if (xrLabelCode2.Text == "") {
                xrLabelCode2.Text = code;
                xrLabelCodeTax2.Text = myDecimalSetting.FormatCurrency(codeTax);
                myCodeTax2 = codeTax;
            } else if (xrLabelCode3.Text == "") {
                xrLabelCode3.Text = code;
                xrLabelCodeTax3.Text = myDecimalSetting.FormatCurrency(codeTax);
                myCodeTax3 = codeTax;
            } else if (xrLabelCode4.Text == "") {
                xrLabelCode4.Text = code;
                xrLabelCodeTax4.Text = myDecimalSetting.FormatCurrency(codeTax);
                myCodeTax4 = codeTax;
            } else if (xrLabelCode5.Text == "") {
                xrLabelCode5.Text = code;
                xrLabelCodeTax5.Text = myDecimalSetting.FormatCurrency(codeTax);
                myCodeTax5 = codeTax;
            }
        }

        public void SetOthersCode(string code) {
            // Contains keeps each code once, in first-seen order; slot 6's drill-down sends this
            // list.
            if (!myOtherCodesList.Contains(code)) {
                myOtherCodesList.Add(code);
            }
        }

        /// <summary>
        /// Slot 6 has no code label of its own. Its tax label's text marks it as used when
        /// percentages are worked out.
        /// </summary>
        public void SetOthersCodeTax(decimal codeTax) {
            xrLabelCodeTax6.Text = myDecimalSetting.FormatCurrency(codeTax);
            myCodeTax6 = codeTax;
        }

        /// <summary>
        /// Sums the six stored taxes, then gives each filled slot its share of the total as a
        /// percentage. Example: slot 1 at 300 and slot 2 at 100 give a total of 400, so the slots
        /// show 75% and 25%. Mixed signs can go past 100: 300 and -100 give 150% and -50%.
        /// </summary>
        public void CalcCodePercentageAndTotal() {
            decimal totalTax = 0;
            totalTax = myCodeTax1 + myCodeTax2 + myCodeTax3 + myCodeTax4 + myCodeTax5 + myCodeTax6;
            // Skipping the divisions on a zero total avoids a DivideByZeroException from decimal
            // division. In that case the percentage labels keep their previous text.
            if (totalTax != 0) {
                if (xrLabelCode1.Text != "") {
                    xrLabelCodePercent1.Text = myDecimalSetting.FormatPercent((myCodeTax1 / totalTax) * 100);
                }
                if (xrLabelCode2.Text != "") {
                    xrLabelCodePercent2.Text = myDecimalSetting.FormatPercent((myCodeTax2 / totalTax) * 100);
                }
                if (xrLabelCode3.Text != "") {
                    xrLabelCodePercent3.Text = myDecimalSetting.FormatPercent((myCodeTax3 / totalTax) * 100);
                }
                if (xrLabelCode4.Text != "") {
                    xrLabelCodePercent4.Text = myDecimalSetting.FormatPercent((myCodeTax4 / totalTax) * 100);
                }
                if (xrLabelCode5.Text != "") {
                    xrLabelCodePercent5.Text = myDecimalSetting.FormatPercent((myCodeTax5 / totalTax) * 100);
                }
                // Slot 6 is tested by its tax label because it has no code label.
                if (xrLabelCodeTax6.Text != "") {
                    xrLabelCodePercent6.Text = myDecimalSetting.FormatPercent((myCodeTax6 / totalTax) * 100);
                }
            }
            // The total is written on every call, even when it is zero.
            xrLabelCodeTotalTax.Text = myDecimalSetting.FormatCurrency(totalTax);
        }

        public void SetCarryForwardRefundForGST(bool carryForward) {
            // The two labels are set opposite to each other, so exactly one is visible.
            xrLabelYes1.Visible = carryForward;
            xrLabelNo1.Visible = !carryForward;
        }

        public void SetAmendment(bool amendment) {
            xrLabelAmendment.Visible = amendment;            
        }

        public void SetAuthorizerName(string authorizerName) {
            xrLabelAutorizedName.Text = authorizerName;
        }

        public void SetNewICNo(string newICNo) {
            xrLabelNewICNo.Text = newICNo;
        }

        public void SetOldICNo(string oldICNo) {
            xrLabelOldICNo.Text = oldICNo;
        }

        public void SetPassportNo(string passportNo) {
            xrLabelPassportNo.Text = passportNo;
        }

        public void SetNationality(string nationality) {
            xrLabelNationality.Text = nationality;
        }

        public void SetDeclarationDate(DBDateTime declarationDate) {
            // When there is no value the label is left as it was. The invariant culture and
            // literal pattern give day, month and four-digit year separated by " - ", whatever the
            // user's locale.
            if (declarationDate.HasValue) {
                xrLabelDeclarationDate.Text = Convert.ToDateTime((DateTime)declarationDate).ToString("dd - MM - yyyy", CultureInfo.InvariantCulture);
            }
        }
        
        #region Drilldown
        /// <summary>
        /// Each handler in this region runs on a click in print preview. Without the access right
        /// the click does nothing. The list is copied into an array when clicked, and the window
        /// opens modeless through Show.
        /// </summary>
        private void xrLabelSTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, mySupplyTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelSTax_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, mySupplyTaxList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelPTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myPurchaseTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelPTax_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myPurchaseTaxList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelZeroRatedTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myZeroRatedTaxableAmtList.ToArray(), myStartDate, myEndDate);
                // The flag is set before Show, so the window opens with the zero-rated field
                // shown.
                f.ShowZeroRatedGST03Field = true;
                f.Show();
            }
        }

        private void xrLabelExportTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myExportTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelESTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myESTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelReliefTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myReliefTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelISTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myISTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelOtherSuppliesTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            // Versions 1 and 2 return before the access check, which matches the replaced title in
            // SetOtherSuppliesTaxableAmount.
            if (myGSTVersion == 1 || myGSTVersion == 2) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                FormTaxTransactionDrillDown f = new FormTaxTransactionDrillDown(myDBSetting, myOtherSuppliesTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.ShowOtherSuppliesGST03Field = true;
                f.Show();
            }
        }

        private void xrLabelCapitalGoodsTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, myCapitalGoodsTaxableAmtList.ToArray(), myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelAJP_ARBDTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                // Passes a single fixed code instead of a list built up by the setters.
                Form f = new FormTaxTransactionDrillDown(myDBSetting, new String[1] { "AJP-ARBD" }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelAJS_ARBDTaxableAmt_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, new String[1] { "AJS-ARBD" }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax1_PreviewClick(object sender, PreviewMouseEventArgs e) {
            // Clicking an empty slot opens nothing. The filled slot's code text is sent, with "S",
            // to the overload taking a string and a code array.
            if (xrLabelCode1.Text.ToString() == string.Empty) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", new String[1] { xrLabelCode1.Text.ToString() }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax2_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (xrLabelCode2.Text.ToString() == string.Empty) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", new String[1] { xrLabelCode2.Text.ToString() }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax3_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (xrLabelCode3.Text.ToString() == string.Empty) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", new String[1] { xrLabelCode3.Text.ToString() }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax4_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (xrLabelCode4.Text.ToString() == string.Empty) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", new String[1] { xrLabelCode4.Text.ToString() }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax5_PreviewClick(object sender, PreviewMouseEventArgs e) {
            if (xrLabelCode5.Text.ToString() == string.Empty) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", new String[1] { xrLabelCode5.Text.ToString() }, myStartDate, myEndDate);
                f.Show();
            }
        }

        private void xrLabelCodeTax6_PreviewClick(object sender, PreviewMouseEventArgs e) {
            // Slot 6 drills into every code gathered by SetOthersCode, because it has no code
            // label. With none gathered the click does nothing.
            if (myOtherCodesList.Count == 0) {
                return;
            }

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                // Copies the list into a string array in the same order for the form's
                // constructor.
                String[] codes = new String[myOtherCodesList.Count];
                for (int i = 0; i < codes.Length; i++) {
                    codes[i] = myOtherCodesList[i].ToString();
                }
                Form f = new FormTaxTransactionDrillDown(myDBSetting, "S", codes, myStartDate, myEndDate);
                f.Show();
            }
        }


        #endregion

        /// <summary>
        /// The designer's components are released only on an explicit dispose. base.Dispose runs in
        /// either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
