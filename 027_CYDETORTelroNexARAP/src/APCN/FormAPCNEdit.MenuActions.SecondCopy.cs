/*
 * Holds the menu and bar handlers of the AP credit note edit form. They let the user pick one of
 * six rounding methods, set the tax date and second document date through modal dialogs, and
 * rebuild the knock-off grid while keeping the user's selections. The rounding handler is shared
 * by all six check items, and the rounding popup resets their checks from myCN.RoundingMethod each
 * time it opens. The knock-off refresh swaps gridControl2's data source for a freshly loaded table
 * and fills it in three passes. Unapplied-amount updates stay suspended until the new table is
 * bound.
 */
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.CommonAccounting;
using DevExpress.XtraGrid.Columns;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APCN
{
	public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared CheckedChanged handler for the six rounding-method items, which act as one radio
		/// group. Example: with LineByLine_Ver2 current, the user checks LineByLine_Ver1 and
		/// confirms. The other five items are unchecked and their Enabled set to
		/// enableCalcFormatOption, RoundingMethod becomes LineByLine_Ver1, and the checked item
		/// ends disabled.
		/// </summary>
		private void barChkItmCalcFormat_CheckedChanged(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			BarCheckItem item = (BarCheckItem)e.Item;

			// Detaches this handler from all six items so the Checked assignments below, including
			// the revert on a declined confirmation, do not run it again recursively.
			this.barChkItmOldARAPDocumentRounding.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

			// True only when the registry setting allows changing the rounding method and the form
			// is not in View mode. Every item unchecked here gets this as its Enabled state.
			Boolean enableCalcFormatOption = (DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) && myFormAction != APCNFormAction.View);

			// Unchecking an item changes neither the document nor the other items. Only the
			// Enabled update after this block applies.
			if (item.Checked)
			{
				if (item == this.barChkItmOldARAPDocumentRounding)
				{
					// Asks for confirmation only when the chosen method differs from the current
					// one. Rechecking the current method changes nothing.
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.OldARAPRounding)
					{
						// This method and WholeDocument_Ver1 have their own confirmation message
						// ids. The other four share ConfirmMsg_ChangeRoundingMethod, which is
						// filled with the localized method name.
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, Localizer.GetString(DocumentRoundingMethod.OldARAPRounding))))
						{
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enableCalcFormatOption;
							// The document's rounding method is assigned only after the user
							// confirms. A declined dialog unchecks the item and leaves myCN
							// untouched.
							this.myCN.RoundingMethod = DocumentRoundingMethod.OldARAPRounding;
						}
						else
							item.Checked = false;
					}
				}
				else if (item == this.barChkItmWholeDocument_Ver1)
				{
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver1)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver1))))
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enableCalcFormatOption;
							this.myCN.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver1;
						}
						else
							item.Checked = false;
					}

				}
				else if (item == this.barChkItmWholeDocument_Ver2)
				{
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver2)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver2))))
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enableCalcFormatOption;
							this.myCN.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver2;
						}
						else
							item.Checked = false;
					}
				}

				else if (item == this.barChkItmWholeDocument_Ver3)
				{
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver3)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver3))))
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enableCalcFormatOption;
							this.myCN.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver3;
						}
						else
							item.Checked = false;
					}
				}
				else if (item == this.barChkItmLineByLine_Ver1)
				{
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver1)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver1))))
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver2.Checked = false;
							this.barChkItmLineByLine_Ver2.Enabled = enableCalcFormatOption;
							this.myCN.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver1;
						}
						else
							item.Checked = false;
					}
				}
				else if (item == this.barChkItmLineByLine_Ver2)
				{
					if (this.myCN.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver2)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver2))))
						{
							this.barChkItmOldARAPDocumentRounding.Checked = false;
							this.barChkItmOldARAPDocumentRounding.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver1.Checked = false;
							this.barChkItmWholeDocument_Ver1.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver2.Checked = false;
							this.barChkItmWholeDocument_Ver2.Enabled = enableCalcFormatOption;
							this.barChkItmWholeDocument_Ver3.Checked = false;
							this.barChkItmWholeDocument_Ver3.Enabled = enableCalcFormatOption;
							this.barChkItmLineByLine_Ver1.Checked = false;
							this.barChkItmLineByLine_Ver1.Enabled = enableCalcFormatOption;
							this.myCN.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver2;
						}
						else
							item.Checked = false;
					}
				}
			}
			// A checked item is disabled so it cannot be unchecked back to no method. An unchecked
			// or declined item is enabled only when changing methods is allowed.
			item.Enabled = (!item.Checked && enableCalcFormatOption);

			// Reattaches the handler to all six items, matching the detach at the start.
			this.barChkItmOldARAPDocumentRounding.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
			this.barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
		}

		private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SetTaxDateForm();
		}

		/// <summary>
		/// Returns true only when the dialog closes with OK. Cancel leaves myCN and the labels
		/// unchanged. The dialog gets the document date and is seeded with the current tax date,
		/// and the using block disposes it on either path.
		/// </summary>
		private Boolean SetTaxDateForm()
		{
			using (FormSetTaxDate frm = new FormSetTaxDate(this.myDBSetting, this.myCN.DocDate))
			{
				frm.TaxDate = this.myCN.TaxDate;
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					this.myCN.TaxDate = frm.TaxDate;
					// Recomputed after each tax date change: the tax type column is editable only
					// if the document allows running tax types and the user holds the override
					// access right.
					Boolean hasAccessRightItemOveridingDefaultTaxType = this.myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.OverrideItemDefaultTaxType.ToString());
					this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myCN.IsAllowRunTaxType && hasAccessRightItemOveridingDefaultTaxType;
					String taxTypeDisplayName = this.myReg.GetString(new TaxTypeDisplayName());

					// The label is hidden when the tax date is cleared. Formatting uses the
					// invariant culture, so the date always shows with slashes, such as
					// 05/03/2024, whatever the user's locale.
					this.lblTaxDateDisplay.Visible = this.myCN.TaxDate.HasValue;
					if (this.myCN.TaxDate.HasValue)
						this.lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)this.myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Before the submenu shows, checks the item that matches the document's current rounding
		/// method and unchecks the others, so the menu reflects myCN rather than earlier clicks.
		/// </summary>
		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
		{
			this.barChkItmOldARAPDocumentRounding.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.OldARAPRounding);
			this.barChkItmWholeDocument_Ver1.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1);
			this.barChkItmWholeDocument_Ver2.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2);
			this.barChkItmWholeDocument_Ver3.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3);
			this.barChkItmLineByLine_Ver1.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver1);
			this.barChkItmLineByLine_Ver2.Checked = (this.myCN.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2);
		}

		private void iSetDocDate2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SetDocDate2Form();
		}

		/// <summary>
		/// Same pattern as SetTaxDateForm for the second document date: seeded from myCN and
		/// written back only on OK. The label shows only while a date is set and uses the same
		/// fixed dd/MM/yyyy format.
		/// </summary>
		private Boolean SetDocDate2Form()
		{
			using (FormSetDocDate2 frm = new FormSetDocDate2(this.myDBSetting, this.myCN.DocDate))
			{
				frm.DocDate2 = this.myCN.DocDate2;
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					this.myCN.DocDate2 = frm.DocDate2;
					this.lblDocDate2Display.Visible = this.myCN.DocDate2.HasValue;
					if (this.myCN.DocDate2.HasValue)
						this.lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)this.myCN.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The knock-off refresh command is disabled in View mode, matching the guard inside its
		/// click handler.
		/// </summary>
		private void barSubItem4_Popup(object sender, EventArgs e)
		{
			this.barButtonItemRefreshKnockOffDetails.Enabled = (this.myFormAction != APCNFormAction.View);
		}

		private void barButtonItemRefreshKnockOffDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Runs only when a knock-off table is already bound and the form can edit.
			if (this.gridControl2.DataSource != null && this.myFormAction != APCNFormAction.View)
			{
				// Keeps the table that holds the user's current selections, because
				// ShowKnockOffDocuments rebinds the grid to a freshly loaded table, which is read
				// back just after.
				DataTable selectedToFullPaidTarget = (DataTable)this.gridControl2.DataSource;

				String creditorCode = this.lookUpEditCreditorCode.EditValue.ToString();
				APCNCreditorData creditorData = APCNDataAccess.Create(this.myDBSetting).GetCreditorData(creditorCode, this.myCN.DocDate);

				this.ShowKnockOffDocuments(creditorData);

				DataTable toBeDisplayedKnockOffDocTable = (DataTable)this.gridControl2.DataSource;
				// The grid is unbound while the new table is filled and rebound at the end.
				this.gridControl2.DataSource = null;

				// Suspends unapplied-amount updates during the row edits below. They are resumed
				// before the grid is rebound and recalculated once at the end.
				DisableUpdateUnappliedAmt();

				Hashtable oldAPCNKnockOffTable = new Hashtable();
				// An empty filter and sort with OriginalRows return the knock-off rows as loaded,
				// deleted ones included. That is why every field is read through
				// DataRowVersion.Original. Only the first row per KnockOffDocKey is kept.
				foreach (DataRow oldApcnKnockOff in this.myCN.APCNKnockOffTable.Select("", "", DataViewRowState.OriginalRows))
				{
					Int64 knockOffDocKey = Convert.ToInt64(oldApcnKnockOff["KnockOffDocKey", DataRowVersion.Original]);
					if (!oldAPCNKnockOffTable.Contains(knockOffDocKey))
						oldAPCNKnockOffTable[knockOffDocKey] = oldApcnKnockOff;
				}

				//reset all rows to its initial state
				foreach (DataRow dr in toBeDisplayedKnockOffDocTable.Rows)
				{
					Int64 docKey = Convert.ToInt64(dr["DocKey"]);
					if (oldAPCNKnockOffTable.Contains(docKey))//is for APCN original data
					{
						//set the paid amt
						DataRow oldApcnKnockOff = (DataRow)oldAPCNKnockOffTable[docKey];
						// Marks rows the document originally knocked off as paid with their saved
						// amount. The following AcceptChanges makes this the rows' original
						// version.
						dr["PaidAmt"] = oldApcnKnockOff["Amount", DataRowVersion.Original];
						dr["Select"] = true;
						dr["GainLossDate"] = oldApcnKnockOff["GainLossDate", DataRowVersion.Original];
					}
				}
				toBeDisplayedKnockOffDocTable.AcceptChanges();

				//restore outstandingamt of all the rows (clean all user edit on outstanding amt and paid amt) to its initial value
				foreach (DataRow dr in toBeDisplayedKnockOffDocTable.Rows)
				{
					Int64 docKey = Convert.ToInt64(dr["DocKey"]);
					if (oldAPCNKnockOffTable.Contains(docKey))//is for APCN original data
					{
						//add the amt back to outstanding amt
						DataRow oldApcnKnockOff = (DataRow)oldAPCNKnockOffTable[docKey];
						// Restores the outstanding balance as if this document had not paid it.
						// Example: OrgOutstanding 300 and an original knock-off of 200 give
						// Outstanding 500, PaidAmt 0 and Select false as the current values.
						dr["Outstanding"] = Convert.ToDecimal(dr["OrgOutstanding"]) + Convert.ToDecimal(oldApcnKnockOff["Amount", DataRowVersion.Original]);
						dr["PaidAmt"] = 0;
						dr["Select"] = false;
						dr["GainLossDate"] = DBNull.Value;
					}
				}

				// Indexes the fresh rows by DocKey so each previous selection can be matched. The
				// first row per key wins.
				Hashtable toBeDisplayedHashTable = new Hashtable();
				foreach (DataRow docToBeDisplayedInKnockOff in toBeDisplayedKnockOffDocTable.Rows)
				{
					Int64 docKey = Convert.ToInt64(docToBeDisplayedInKnockOff["DocKey"]);
					if (!toBeDisplayedHashTable.Contains(docKey))
						toBeDisplayedHashTable[docKey] = docToBeDisplayedInKnockOff;
				}

				// Reapplies the user's earlier selections from the old table onto the fresh rows.
				// Documents missing from the fresh list are dropped.
				foreach (DataRow full in selectedToFullPaidTarget.Rows)
				{
					if ((Boolean)full["Select"])
					{
						Int64 docKey = Convert.ToInt64(full["DocKey"]); ;
						if (toBeDisplayedHashTable.Contains(docKey))
						{
							DataRow docToBeDisplayedInKnockOff = (DataRow)toBeDisplayedHashTable[docKey];
							// The payable ceiling is the document's outstanding amount plus
							// anything this credit note originally paid on it, as traced in the
							// reset pass above.
							decimal amtToPaid = Convert.ToDecimal(docToBeDisplayedInKnockOff["OrgOutstanding"]);
							long oldDocKey = Convert.ToInt64(docToBeDisplayedInKnockOff["DocKey"]);
							if (oldAPCNKnockOffTable.Contains(oldDocKey))
							{
								DataRow oldKnockOff = (DataRow)oldAPCNKnockOffTable[oldDocKey];
								amtToPaid += Convert.ToDecimal(oldKnockOff["Amount", DataRowVersion.Original]);
							}


							decimal selectedToBeSetAmt = Convert.ToDecimal(full["PaidAmt"]);
							//paid amt = 0 means no need update; paid amt must be > 0 and <= the amt to be paid
							if (selectedToBeSetAmt > 0 && selectedToBeSetAmt <= amtToPaid)
							{
								docToBeDisplayedInKnockOff["PaidAmt"] = selectedToBeSetAmt;
								docToBeDisplayedInKnockOff["Outstanding"] = amtToPaid - selectedToBeSetAmt;
								docToBeDisplayedInKnockOff["Select"] = true;
								docToBeDisplayedInKnockOff["GainLossDate"] = full["GainLossDate"];
							}
						}
					}
				}

				EnableUpdateUnappliedAmt();
				this.gridControl2.DataSource = toBeDisplayedKnockOffDocTable;
				// Recomputes the unapplied amount once from the fully rebuilt and rebound table.
				UpdateUnappliedAmt();
			}
		}

		/// <summary>
		/// When disposing, removes this form's module listener from the module controller if one
		/// was registered, then disposes the designer components. base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.myModuleDelegate != null)
					ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);

				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
