/*
 * Keeps a cash sale's rounding method in step with five rounding-method menu check items, and
 * shows or hides the final-total panel when rounding adjustment is toggled. When the submenu
 * opens, each item's check mark is set from the document's current method. When the user checks a
 * different item, a confirmation is shown; on acceptance the other items are cleared and the
 * document's method is switched, otherwise the item is unchecked again. Whether items are enabled
 * depends on a registry setting and on the document not being opened for viewing. Dispose detaches
 * the lookup-edit handlers once before releasing components.
 */
#region Import
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.RegistryID.Misc;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
	public partial class FormCashSaleEntry : XtraForm {

		#region Event Handler

		/// <summary>
		/// Shared by all five rounding items. It only prompts when an item becomes checked and
		/// names a method other than the document's current one.
		/// </summary>
		private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			BarCheckItem item = (BarCheckItem)e.Item;
			// The handler is detached from every item first, so that clearing the other items or
			// unchecking this one after a refusal does not re-enter this method and raise more
			// prompts. It is reattached at the end.
			this.barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			
			// Items may be enabled only if the registry allows changing the document rounding
			// method and the document is not opened for viewing. Every item this call touches gets
			// this value.
			bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod())&& myCashSale.Action!=Action.View;

			// Unchecking an item also raises this event. In that case only item's Enabled state
			// changes below.
			if (item.Checked) {
				if (item == this.barChkItmWholeDocument_Ver1) {
					// Checking the method already in effect asks nothing and changes nothing.
					if (this.myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver1) {
						// Only this branch uses ConversionLossWarning; the other four use
						// IncreasedConversionLossWarning. The localized method name is passed into
						// the message.
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.ConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver1)))) {
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = allow;
							// The document's method is changed only after the user confirms, and
							// after the other four items are cleared.
							this.myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver1;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmWholeDocument_Ver2) {
					if (this.myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver2) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver2)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled =allow;
							this.myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver2;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmWholeDocument_Ver3) {
					if (this.myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocumentRounding_Ver3) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.WholeDocumentRounding_Ver3)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = allow;
							this.myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocumentRounding_Ver3;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmLineByLine_Ver1) {
					// The line-by-line branches follow the same steps: confirm, clear and
					// re-enable the other four items, then switch the method.
					if (this.myCashSale.RoundingMethod != DocumentRoundingMethod.LineByLineRounding_Ver1) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.LineByLineRounding_Ver1)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled =allow;
							this.myCashSale.RoundingMethod = DocumentRoundingMethod.LineByLineRounding_Ver1;
						} else
							item.Checked = false;
					}
				} else if (item == this.barChkItmLineByLine_Ver2) {
					if (this.myCashSale.RoundingMethod != DocumentRoundingMethod.LineByLineRounding_Ver2) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.IncreasedConversionLossWarning, Localizer.GetString(DocumentRoundingMethod.LineByLineRounding_Ver2)))) {
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = allow;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = allow;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = allow;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled =allow;
							this.myCashSale.RoundingMethod = DocumentRoundingMethod.LineByLineRounding_Ver2;
						} else
							item.Checked = false;
					}
				}
			}
			// An item left checked is disabled, so it cannot be cleared by clicking it again. An
			// item that ends unchecked, including one whose prompt was declined, is enabled only
			// when allow is true. For example, with allow true and the prompt declined, Checked
			// becomes false and Enabled becomes true.
			item.Enabled = !item.Checked&&allow;
			// Each item's removal must stay paired with its re-addition, so that every item keeps
			// a single subscription.
			this.barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
		}

		/// <summary>
		/// The pending document edit is ended first. FooterHeightAdjustment runs after the
		/// visibility change, so it sees the panel's new state.
		/// </summary>
		private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e) {
			this.EndDocumentEdit();
			this.panelFinalTotal.Visible = this.ckEdtIsRoundAdj.Checked;
			this.FooterHeightAdjustment();
		}
		/// <summary>
		/// Runs each time the submenu opens, so the check marks reflect the document's method even
		/// if it was changed elsewhere. If the CheckedChanged handler is attached, each assignment
		/// raises it. Because each item is set to match the current method, the handler never
		/// prompts here and only refreshes the item's Enabled state.
		/// </summary>
		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
			this.barChkItmWholeDocument_Ver1.Checked = this.myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver1;
			this.barChkItmWholeDocument_Ver2.Checked = this.myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver2;
			this.barChkItmWholeDocument_Ver3.Checked = this.myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocumentRounding_Ver3;
			this.barChkItmLineByLine_Ver1.Checked = this.myCashSale.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver1;
			this.barChkItmLineByLine_Ver2.Checked = this.myCashSale.RoundingMethod == DocumentRoundingMethod.LineByLineRounding_Ver2;
		}

		#endregion

		/// <summary>
		/// The flag ensures UnlinkLookupEdit runs at most once, even if Dispose is called again. It
		/// runs whether disposing is true or false.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!this.myHasUnlinkLookupEditEventHandlers) {
				this.UnlinkLookupEdit();
				this.myHasUnlinkLookupEditEventHandlers = true;
			}

			// components is released only on an explicit dispose (disposing true), not when called
			// from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
