/*
 * Binds the purchase order entry form's lookup editors to their data builders, detaches and
 * refreshes them, and runs the save, delete and add-detail flows. Most editors use builders from
 * DefaultLookupEditBuilder.GetOrCreate(myDBSetting). The branch address and currency builders are
 * created per form and kept in fields, which RefreshLookupEdit reuses. Save checks the document
 * state and ends editing, then runs the BeforeSave scripts. Only for a modified document does it
 * trim a trailing empty row, run three validators in order and persist the document, and it may
 * then preview or print. Auto-save is switched off for the whole save and restored in a finally
 * block.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;

using CYDETOR.TelroNex.Scripting;

using CYDETOR.TelroNex.Settings;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Stock;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.TelroNex.Document;

using CYDETOR.TelroNex.Report;

using CYDETOR.TelroNex.WinForms;

using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	public partial class FormPurchaseOrderEntry : DevExpress.XtraEditors.XtraForm
	{
	#region "Common Help Method"

        /// <summary>
        /// Binds every lookup editor on the form and in the detail grid. An AppException from any
        /// builder stops the remaining bindings and is shown as an error message, so editors after
        /// the failing one stay unbound.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseOrderDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);    

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_UOM, myDBSetting);

				
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(lookUpEditCreditorCode.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
				
				// The item code lookup is built only when item codes are entered through a lookup
				// and the repository item has no columns yet, so an already built editor is not
				// rebuilt.
				if(myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
				}
				// The location builder also serves the purchase location header editor further
				// down, and RefreshLookupEdit refreshes both in one call.
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_DeptNo, myDBSetting);
                // One tax type builder serves the grid column and the three footer editors;
                // RefreshLookupEdit passes all four together as an array.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_TaxType, myDBSetting);
			    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.BuildLookupEdit(lkpEdtShipVia.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, myDBSetting);

                // These two builders are kept in fields because they are constructed with an
                // argument: an empty string for the branch, and for the currency whatever the
                // currency code editor holds at this moment.
                this.myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                this.myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, myDBSetting);

                this.myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                this.myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
            }
		}     

		/// <summary>
		/// Detaches the event handlers that the shared builders attached in SetupLookupEdit.
		/// Form-level editors are null-checked first, while the UOM, location, project, department
		/// and tax type grid repository items are unlinked without a check. The branch address and
		/// currency builders are not touched here.
		/// </summary>
		private void UnlinkLookupEdit()
		{
            if (this.luEdtDocNoFormat != null)
            {  
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseOrderDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }           
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_UOM);

			if(this.lookUpEditAgent != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(lookUpEditAgent.Properties);
			}
			if(this.lookUpEditCreditorCode != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(lookUpEditCreditorCode.Properties);
			}
			if(this.lookUpEditDisplayTerm != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(lookUpEditDisplayTerm.Properties);
			}
			// The item code editor is unlinked only when it has columns, that is, only when it was
			// built. Unlike setup and refresh, this check does not consult
			// myUseLookupEditToInputItemCode.
			if(repItemLkEdt_ItemCode != null && repItemLkEdt_ItemCode.Columns.Count > 0)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
			}
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_DeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_TaxType);
			if(this.lookUpEdit_TaxTypeFooter1 != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
			}
			if(this.lookUpEdit_TaxTypeFooter2 != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
			}
			if(this.lookUpEdit_TaxTypeFooter3 != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
			}
			if(this.lkpEdtShipVia != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(lkpEdtShipVia.Properties);
			}
            if (this.lookUpEdit_PurchaseLocation != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_PurchaseLocation.Properties);
            }



		}

		/// <summary>
		/// Reloads the data behind each bound editor, with no null checks on the form editors. The
		/// branch and currency builders are refreshed only if they exist; SetupLookupEdit creates
		/// them last, so an earlier AppException there leaves them null and they are skipped here.
		/// The command object is refreshed at the end.
		/// </summary>
		private void RefreshLookupEdit()
		{
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseOrderDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
			// Mirrors the setup condition: the item code lookup is refreshed only when the lookup
			// mode is on and the editor was built.
			if(myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
			}
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[]{repItemLkEdt_Location, this.lookUpEdit_PurchaseLocation.Properties});
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_DeptNo);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[]{repItemLkEdt_TaxType, lookUpEdit_TaxTypeFooter1.Properties, lookUpEdit_TaxTypeFooter2.Properties, lookUpEdit_TaxTypeFooter3.Properties});
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.Refresh(lkpEdtShipVia.Properties);
            if (this.myBranchAddressLookupEdit != null)
            {
                this.myBranchAddressLookupEdit.Refresh(lookUpEdit_Branch.Properties);
            }

            if (this.myPurchaseCurrencyLookupEditBuilder != null)
            {
                this.myPurchaseCurrencyLookupEditBuilder.Refresh(lookUpEditCurrency.Properties);
            }
			if (myPurchaseOrderCommand != null) 
			{
				myPurchaseOrderCommand.Refresh();
			} 
		}

		/// <summary>
		/// Returns true when the document was saved or had no changes to save. Returns false when
		/// there is no document, the document is in RecallDelete, auto-save reports disabled,
		/// ending the edit fails, a validator rejects, or a concurrency or application error
		/// occurs.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			if(myPurchaseOrder == null)
			{
				return false;
			}

			if(myPurchaseOrder.Action == Action.RecallDelete)
			{
				return false;
			}
			
			if(IsAutoSaveDisabled())
			{
				return false;
			}
			
			if(!EndDocumentEdit())
			{
				return false;
			}

            // Processes pending window messages before timing and saving start.
            System.Windows.Forms.Application.DoEvents();

			myProfiler.Start();

			// Everything after this point runs inside the try, so every exit path re-enables
			// auto-save and stops the profiler, including the early returns from validation.
			DisableAutoSave();

            try
			{
				FormBeforeSaveEventArgs eventArgs = new FormBeforeSaveEventArgs(this, myPurchaseOrder);

				// The form script runs before the document script, and both receive the same event
				// args instance.
				myScriptObject.RunMethod("BeforeSave", new Type[]{eventArgs.GetType()}, eventArgs);
				myPurchaseOrder.ScriptObject.RunMethod("BeforeSave", new Type[]{eventArgs.GetType()}, eventArgs);

				// An unmodified document skips cleanup, validation and saving, but it still
				// reaches print/preview and returns true.
				if(myPurchaseOrder.IsModified())
				{
					// The trailing blank row is removed before the checks, so the checks see the
					// grid without it.
					CheckToDeleteLastEmptyItem();

					// The validators run in a fixed order: header fields, then the
					// detail/zero-total confirmations, then the price limits. The first one that
					// fails ends the save with false.
					if(!CheckFormFields())
					{
						return false;
					}

					if(!CheckNoDetailItemAndZeroNetTotal())
					{
						return false;
					}

					if(!ValidateMinMaxSalesPrice())
					{
						return false;
					}
					
					myPurchaseOrder.Save();
                    
					SaveMRUHelper();
				}

                // This runs only if no exception occurred above; None means save without printing.
                if (saveAction != SaveDocumentAction.None)
                {
                    PrintPreviewAfterSave(saveAction);
                }
			}
			catch(DBConcurrencyException)
			{
                // The helper receives the document type and key of the document that failed to
                // save; the method then reports failure.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PO", myPurchaseOrder.DocKey);
				return false;
			}
			catch(AppException appException)
			{
				AppMessage.ShowErrorMessage(appException.Message);
				return false;
			}
			finally
			{
				EnableAutoSave();
				
				myProfiler.Stop(Localizer.GetString(PurchaseOrderStringId.Code_SaveDocument));				
			}
			return true;
		}

		/// <summary>
		/// Looks only at the last grid row and deletes it when ItemCode is DBNull, Description is
		/// empty and SubTotal converts to 0. For example, such a row with description "x" is kept.
		/// At most one row is removed, even if several trailing rows are blank.
		/// </summary>
		private void CheckToDeleteLastEmptyItem()
		{
			if(gvDetail.RowCount <= 0)
			{
				return;
			}
			DataRow row = gvDetail.GetDataRow(gvDetail.RowCount - 1);

			if(row == null)
			{
				return;
			}
			// Description is checked through ToString, so a DBNull description counts as empty.
			if(row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0)
			{
				row.Delete();
				return;
			}
		}

		/// <summary>
		/// Checks the required header fields in order: creditor code, creditor name, document
		/// number and display term. The first empty one, meaning DBNull or empty text, shows a
		/// message, receives focus and makes the method return false.
		/// </summary>
		private bool CheckFormFields()
		{
            if(this.lookUpEditCreditorCode.EditValue == DBNull.Value  || this.lookUpEditCreditorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_CreditorCode));
                this.lookUpEditCreditorCode.Focus();
                return false;
            }
			
			if(this.textEditCreditorName.EditValue == DBNull.Value || this.textEditCreditorName.Text == string.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_CreditorName));
				this.textEditCreditorName.Focus();
				return false;
			}

            if (this.textEditDocNo.EditValue == DBNull.Value || this.textEditDocNo.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_PurchaseOrdereNo));
                this.textEditDocNo.Focus();
                return false;
            }

            if (this.lookUpEditDisplayTerm.EditValue == DBNull.Value || this.lookUpEditDisplayTerm.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_DisplayTerm));
                this.lookUpEditDisplayTerm.Focus();
                return false;
            }
            // A zero rate is fixed silently only for the local currency. For example, rate 0 with
            // the local currency code becomes 1 and the save continues, while rate 0 with any
            // other code stops the save.
            if (myPurchaseOrder.CurrencyRate == 0)
            {
                if (myPurchaseOrder.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myPurchaseOrder.CurrencyRate = 1;
                }
                else
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseOrderStringId.InfoMessage_CurrencyRate));
                    this.calcEditCurrencyRate.Focus();
                    return false;
                }
            }
            // Validates required user-defined fields across the master table and the valid detail
            // rows for the PO and PODTL tables. No message is shown here on failure.
            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myPurchaseOrder.DataTableMaster, myPurchaseOrder.DataTableDetail, "PO", "PODTL", tabControl1, myPurchaseOrder.GetValidDetailRows(), gvDetail))
            {
                
                return false;
            }

			return true;
		}

		/// <summary>
		/// Both checks are confirmations the user can accept. No details prompts only if
		/// EnableNoDetailItemChecking is set. A zero net total prompts only when WarnZeroNetTotal
		/// and EnableZeroNetTotalChecking are both set. A document with no details and a zero total
		/// can prompt twice. Declining either prompt returns false.
		/// </summary>
		private bool CheckNoDetailItemAndZeroNetTotal()
		{
			if(myPurchaseOrder.DetailCount < 1)
			{
				if(myPurchaseOrder.EnableNoDetailItemChecking)
				{
					if(!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseOrderStringId.Code_Confirm), Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
					{
						return false;
					}				
				}
			}
			
			if(myPurchaseOrder.NetTotal == 0)
			{
				if(myPurchaseOrder.WarnZeroNetTotal)
				{
					if(myPurchaseOrder.EnableZeroNetTotalChecking)
					{
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseOrderStringId.Code_Confirm), Localizer.GetString(PurchaseOrderStringId.ConfirmMessage_ZeroAmount)))
						{
							return false;
						}
					}                    
				}				
			}

			return true;
		}



		/// <summary>
		/// Checks the detail lines against purchase price limits, using the document's currency
		/// rate and inclusive-tax flag. A new ItemController is created on every call and stored in
		/// the field.
		/// </summary>
		private bool ValidateMinMaxSalesPrice()
		{
			myItemController = ItemController.Create(myDBSetting);
			if(!myItemController.ValidateMinMaxPurchasePrice(myPurchaseOrder.DataTableDetail, myPurchaseOrder.CurrencyRate, myPurchaseOrder.InclusiveTax))
			{
				return false;
			}

			return true; 
		}

		/// <summary>
		/// Builds report info for this document, then previews or prints only when the user has the
		/// matching access right and CheckPrintedDocument allows it. Any other action value does
		/// nothing.
		/// </summary>
		private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, myPurchaseOrder.DocNo), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "PO";
            reportInfo.DocKey = myPurchaseOrder.DocKey;
            reportInfo.UpdatePrintCountTableName = "PO";
			if(saveAction == SaveDocumentAction.Preview)
			{
				if(myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
				{
                    reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseOrder.DocKey, "PO", false, myDBSetting); 
                              
                    // The print and export checks are attached only on the preview path, where the
                    // user can print or export from the preview.
                    reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                    // The form and document scripts may clear AllowPreview to cancel the preview.
                    // The args are kept in Tag so they travel with the report info.
                    BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, eventArgs);
                    myPurchaseOrder.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, eventArgs);
                    reportInfo.Tag = eventArgs;
                    if (!eventArgs.AllowPreview)
                        return;
					ReportTool.PreviewReport("Purchase Order Document", myPurchaseOrderListingReport.GetReportDataSource(myPurchaseOrder.DocKey), myDBSetting, true, true, this.myPurchaseOrderCommand.ReportOption, reportInfo);
				}
			}
			else if(saveAction == SaveDocumentAction.Print)
			{
				if(myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
				{
                    // On the print path, before-print scripting is delegated to
                    // RunBeforePrintScript, and a false result cancels printing.
                    if (!RunBeforePrintScript(reportInfo))
                        return;                    
					ReportTool.PrintReport("Purchase Order Document", myPurchaseOrderListingReport.GetReportDataSource(myPurchaseOrder.DocKey), myDBSetting, true, this.myPurchaseOrderCommand.ReportOption, reportInfo);
				}
			}
		}

        /// <summary>
        /// The finally block runs even if deleting throws. It updates whether the creditor code is
        /// editable, then re-runs the focused-row handler of whichever view has focus, passing the
        /// current row handle as both the old and the new handle.
        /// </summary>
        private void Delete()
        {
            try
            {
                EditFormHelper.Delete(gridControlDetail, myPurchaseOrder);
            }
            finally
            {
                SetCreditorCodeEditable();

                if (gridControlDetail.FocusedView == gridControlDetail.MainView)
                    gvDetail_FocusedRowChanged(this.gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                else
                    gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(this.gvPackageDetail.FocusedRowHandle, this.gvPackageDetail.FocusedRowHandle));
            }
        }

        /// <summary>
        /// Ends grid editing, switches to the first tab and focuses the grid. If the focused row is
        /// a package row, packages are enabled and its package view has a focused row, a package
        /// detail is added under that row's DtlKey instead of a normal detail. Otherwise the
        /// BeforeAddDetail scripts may cancel, and a new detail is added and selected by its Seq.
        /// </summary>
        private void AddNewDetail()
        {
            if (!EndGridEdit())
                return;

            if (tabControl1.SelectedTabPageIndex != 0)
            {
                tabControl1.SelectedTabPageIndex = 0;
            }
            if (!gridControlDetail.IsFocused)
            {
                gridControlDetail.Focus();
            }

            DataRow masterRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

            if (masterRow != null && masterRow["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
            {
                // Detail level 0 of the focused master row; the cast yields null when there is no
                // such grid view.
                GridView view = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
                if (view != null)
                {
                    if (view.FocusedRowHandle >= 0)
                    {
                        InvoicingPackageDetailRecord packageDetailRecord = myPurchaseOrder.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(masterRow["DtlKey"]));
                        GridViewUtils.SelectRowBySeq(gvPackageDetail, packageDetailRecord.Seq);
                        return;
                    }
                }              
            }

            FormBeforeAddDetailEventArgs formBeforeEventArgs = new FormBeforeAddDetailEventArgs(this, myPurchaseOrder);

            myScriptObject.RunMethod("BeforeAddDetail", new Type[] { formBeforeEventArgs.GetType() }, formBeforeEventArgs);
            myPurchaseOrder.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { formBeforeEventArgs.GetType() }, formBeforeEventArgs);

            // Either script can set Cancel; it is checked only after both have run.
            if (formBeforeEventArgs.Cancel)
            {
                return;
            }

            PurchaseOrderDetail detail = myPurchaseOrder.AddDetail();
            // A null detail from AddDetail means nothing was added, so there is no row to select.
            if (detail == null)
            {
                return;
            }

            GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
        }

		#endregion

	}
}
