/*
 * Connects the purchase order entry form to its purchase order object and to its master data
 * table. It sets up recent-entry history for the description, reference and four remark editors,
 * hooks form handlers onto the purchase order object's events, and labels the remark fields. It
 * also shows yes/no dialogs when the business object asks for confirmation, and binds each header
 * editor to a column of DataTableMaster. InitRemark must run before InitMRUHelper and SetupRemark,
 * because both read myRemarkNameEntity, and InitMRUHelper must run before SaveMRUHelper. Dialog
 * results go back to the purchase order object as the boolean return values of the event handlers.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public partial class FormPurchaseOrderEntry : DevExpress.XtraEditors.XtraForm
    {
		#region --- MRU Helper ---

		/// <summary>
		/// Creates one MRU helper per free-text editor, each with its own numeric key, and attaches
		/// it to that editor's Properties. A remark that does not support MRU still gets a helper,
		/// but its editor's item list is emptied straight away, so no history is offered in the
		/// drop-down. For example, if only remark 3 supports MRU, Remark1, Remark2 and Remark4 end
		/// up with empty lists.
		/// </summary>
		void InitMRUHelper()
		{
			myMRUHelperDescription = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 310, mruEditDescription.Properties );
			myMRUHelperRef = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 311, mruEdit_Ref.Properties );
			myMRUHelperRemark1 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 312, mruEdit_Remark1.Properties );
			// Needs myRemarkNameEntity, so InitRemark has to have run first or this throws.
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 1 ) )
			{
				this.mruEdit_Remark1.Properties.Items.Clear();
			}
			myMRUHelperRemark2 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 313, mruEdit_Remark2.Properties );
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 2 ) )
			{
				this.mruEdit_Remark2.Properties.Items.Clear();
			}
			myMRUHelperRemark3 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 314, mruEdit_Remark3.Properties );
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 3 ) )
			{
				this.mruEdit_Remark3.Properties.Items.Clear();
			}
			myMRUHelperRemark4 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create( myDBSetting, 315, mruEdit_Remark4.Properties );
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 4 ) )
			{
				this.mruEdit_Remark4.Properties.Items.Clear();
			}
		}

		/// <summary>
		/// Saves the editors' history through their helpers. The remark checks mirror
		/// InitMRUHelper, so history is saved only for remarks that support MRU.
		/// </summary>
		void SaveMRUHelper()
		{
			// Description and Ref are saved without a null check, so this throws if InitMRUHelper
			// was never called.
			myMRUHelperDescription.SaveMRUItems();
			myMRUHelperRef.SaveMRUItems();

			// The null check covers a call made before InitMRUHelper has created the remark
			// helpers.
			if ( myRemarkNameEntity.IsRemarkSupportMRU( 1 ) && myMRUHelperRemark1 != null )
			{
				myMRUHelperRemark1.SaveMRUItems();
			}

			if ( myRemarkNameEntity.IsRemarkSupportMRU( 2 ) && myMRUHelperRemark2 != null )
			{
				myMRUHelperRemark2.SaveMRUItems();
			}

			if ( myRemarkNameEntity.IsRemarkSupportMRU( 3 ) && myMRUHelperRemark3 != null )
			{
				myMRUHelperRemark3.SaveMRUItems();
			}

			if ( myRemarkNameEntity.IsRemarkSupportMRU( 4 ) && myMRUHelperRemark4 != null )
			{
				myMRUHelperRemark4.SaveMRUItems();
			}
		}
		#endregion


        #region --- Method to call PurchaseOrder ---

        /// <summary>
        /// Subscribes form methods to the purchase order object's events. The object raises these
        /// events to bracket grid updates, reload the inquiry control, pause or resume undo, set
        /// the document number format, report transfer errors and ask the user yes/no questions.
        /// Handlers that return bool pass the user's answer back to the object.
        /// </summary>
        void InitDelegate()
        {
            myPurchaseOrder.GridBeginUpdateEvent += new BeginGridUpdateEventHandler( GridBeginUpdate );
            myPurchaseOrder.GridEndUpdateEvent += new EndGridUpdateEventHandler( GridEndUpdate );
            myPurchaseOrder.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler( ReloadInquiryUserControl );
            // Credit and overdue limit breaches are handled by static default handlers on the
            // violation forms, not by this form.
            myPurchaseOrder.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler( FormViolateCreditLimit.DefaultCreditLimitControlEvent );
            myPurchaseOrder.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler( FormViolateOverdueLimit.DefaultOverdueLimitControlEvent );
            myPurchaseOrder.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler( DisplayErrorMsgFromTransfer );
            myPurchaseOrder.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler( ConfirmUpdateDetailByPriceBook );
			// The over-transferred quantity prompt comes from a shared static helper in
			// CommonFunction.
			myPurchaseOrder.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler( CommonFunction.ConfirmOverTransferQtyForm );
			myPurchaseOrder.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler( ConfirmNotSameMainAddress );
			myPurchaseOrder.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler( ConfirmInactiveItemCode );
			myPurchaseOrder.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler( ConfirmApplyDefaultTaxCode );
			myPurchaseOrder.PauseUndoEvent += new PauseUndoDelegate( PauseUndo );
            myPurchaseOrder.ResumeUndoEvent += new ResumeUndo2Delegate( ResumeUndo );
			myPurchaseOrder.SetDocNoFormatEvent += new SetDocNoFormatEventHandler( SetDocNoFormatName );
			myPurchaseOrder.GeneralConfirmationEvent += new GeneralConfirmationEventHandler( Confirmation );
		}

        /// <summary>
        /// Removes the handlers that InitDelegate added. Each new delegate compares equal to the
        /// one subscribed earlier because it wraps the same target and method, so -= detaches it.
        /// Call this before the purchase order object is replaced or the form goes away, so the
        /// object no longer calls into this form.
        /// </summary>
        void UnlinkDelegate()
        {
            myPurchaseOrder.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler( GridBeginUpdate );
            myPurchaseOrder.GridEndUpdateEvent -= new EndGridUpdateEventHandler( GridEndUpdate );
            myPurchaseOrder.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler( ReloadInquiryUserControl );
            myPurchaseOrder.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler( FormViolateCreditLimit.DefaultCreditLimitControlEvent );
            myPurchaseOrder.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler( FormViolateOverdueLimit.DefaultOverdueLimitControlEvent );
            myPurchaseOrder.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler( DisplayErrorMsgFromTransfer );
            myPurchaseOrder.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler( ConfirmUpdateDetailByPriceBook );
			myPurchaseOrder.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler( CommonFunction.ConfirmOverTransferQtyForm );
			myPurchaseOrder.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler( ConfirmApplyDefaultTaxCode );
			myPurchaseOrder.PauseUndoEvent -= new PauseUndoDelegate( PauseUndo );
            myPurchaseOrder.ResumeUndoEvent -= new ResumeUndo2Delegate( ResumeUndo );
			myPurchaseOrder.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler( SetDocNoFormatName );
			myPurchaseOrder.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler( Confirmation );
		}
        #endregion

		#region --- Method to call Remark ---

		/// <summary>
		/// Loads the remark settings for the "PO" document type. SetupRemark, InitMRUHelper and
		/// SaveMRUHelper all read the entity loaded here.
		/// </summary>
		void InitRemark()
		{
			myRemarkName = RemarkName.Create( myDBSetting );
			myRemarkNameEntity = myRemarkName.GetRemarkName( "PO" );
		}

		/// <summary>
		/// Gives the four remark labels their configured captions. For each remark that does not
		/// support MRU, it disables the matching bar button, barButtonItem10 to barButtonItem13 for
		/// remarks 1 to 4.
		/// </summary>
		void SetupRemark()
		{
			this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName( 1 );
			this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName( 2 );
			this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName( 3 );
			this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName( 4 );

			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 1 ) ) { this.barButtonItem10.Enabled = false; ; }
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 2 ) ) { this.barButtonItem11.Enabled = false; ; }
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 3 ) ) { this.barButtonItem12.Enabled = false; ; }
			if ( !myRemarkNameEntity.IsRemarkSupportMRU( 4 ) ) { this.barButtonItem13.Enabled = false; ; }
		}
		#endregion
		#region --- Method for generic confirmation ---

		/// <summary>
		/// Handler for the object's general confirmation event. It shows the object's message
		/// unchanged and returns the user's answer.
		/// </summary>
		bool Confirmation(string msg)
		{
			return AppMessage.ShowConfirmMessage( msg );
		}
		#endregion

		#region --- Method when Address are not the same ---

		/// <summary>
		/// Asked by the purchase order object when the addresses differ. The returned bool tells
		/// the object whether to go on.
		/// </summary>
		bool ConfirmNotSameMainAddress()
		{
			return AppMessage.ShowConfirmMessage( Localizer.GetString( (PurchaseOrderStringId.ConfirmMessage_POAddressNotSame) ) );
		}
		#endregion

		#region --- Method when PO item is Inactive ---

		/// <summary>
		/// The list of inactive item codes from the purchase order object is placed into the
		/// localized confirmation text.
		/// </summary>
		bool ConfirmInactiveItemCode(string list)
		{
			return AppMessage.ShowConfirmMessage( Localizer.GetString( PurchaseOrderStringId.ConfirmMessage_InactiveItemCode, list) );
		}
		#endregion

		#region --- Method to confirm to let user know the change may be overwritten by other DO ---

		/// <summary>
		/// Asks the user before the default tax code logic is applied. The answer goes back through
		/// ConfirmApplyDefaultTaxCodeEvent.
		/// </summary>
		bool ConfirmApplyDefaultTaxCode()
		{
			return AppMessage.ShowConfirmMessage( Localizer.GetString( PurchaseOrderStringId.ConfirmMessage_ApplyDefaultTaxLogic ));
		}

        /// <summary>
        /// Asks the user before unit price and discount are updated from price book rules. The
        /// answer goes back through ConfimUpdatePriceBookRulesEvent.
        /// </summary>
        bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage( Localizer.GetString( PurchaseOrderStringId.ConfirmMessage_UpdateUnitPriceAndDiscount ) );
        }

        /// <summary>
        /// Decides whether an edit to field fieldName of a detail row may go ahead. It returns true
        /// with no prompt when warnings are off, the row is newly added, the field is UOM or Qty,
        /// or the PO has no transfer target and the row was not partly transferred. Otherwise it
        /// shows FormConfirmModify and returns true only for Yes. isShowChangeWarning is passed by
        /// ref so the caller keeps the user's "don't show again" choice.
        /// </summary>
        bool ConfirmChange( DataRow row, ref bool isShowChangeWarning, string fieldName )
        {
            // After the user ticks "don't show again", later calls return here at once and never
            // open a dialog.
            if ( !isShowChangeWarning )
            {
                return true;
            }

            // A row added since the last accept has never been transferred, so it is always
            // editable.
            if ( row.RowState == DataRowState.Added )
            {
                return true;
            }

            // Quantity and UOM edits are let through here without the transfer warning.
            if ( ( fieldName == "UOM" ) || ( fieldName == "Qty" ) )
            {
                return true;
            }

            bool isYes;

			if ( myPurchaseOrder.MasterRow[ "ToDocType" ] == DBNull.Value && myPurchaseOrder.MasterRow[ "ToDocKey" ] == DBNull.Value )
			{
				if ( DocumentTransferHelper.IsPOPartialTransfered( myDBSetting, CYDETOR.Data.Convert.ToInt64( row[ "DtlKey" ] ) ) )
				{
					using ( FormConfirmModify formConfirmModify = new FormConfirmModify
						( Localizer.GetString( InvoicingStringId.ConfirmModify_PartialTransfer ) ) )
					{
						DialogResult dr = formConfirmModify.ShowDialog();
						// The checkbox is read before the using block disposes the dialog. Ticking
						// it sets the ref flag to false, so the early return applies on the next
						// call.
						isShowChangeWarning = !formConfirmModify.IsNoShowThisMessageAgain;
						isYes = dr == DialogResult.Yes;
					}
				}
				else
				{
					return true;
				}
			}
			else
			{
				string docTypeString = DocumentType.DocTypeToString( myPurchaseOrder.MasterRow[ "ToDocType" ].ToString() );
				using ( FormConfirmModify formConfirmModify = new FormConfirmModify
					( Localizer.GetString( InvoicingStringId.ConfirmModify_Transfer, docTypeString ) ) )
				{
					DialogResult dr = formConfirmModify.ShowDialog();
					isShowChangeWarning = !formConfirmModify.IsNoShowThisMessageAgain;
					isYes = dr == DialogResult.Yes;
				}
			}

            // isYes is set on every path that reaches this point, since the only other branch
            // returns early.
            return isYes;

        }
		#endregion

		#region --- Method used to data Binding ---
		/// <summary>
		/// Binds each header editor to its column in the master table. Each control's bindings are
		/// cleared before the new one is added, because adding a second binding to an already bound
		/// property throws. This lets the method run again after DataTableMaster changes.
		/// </summary>
		void MasterDataBinding()
		{
			this.lookUpEdit_Branch.DataBindings.Clear();
			this.lookUpEdit_Branch.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "BranchCode" );

			this.lookUpEditCreditorCode.DataBindings.Clear();
			this.lookUpEditCreditorCode.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "CreditorCode" );

			this.textEditCreditorName.DataBindings.Clear();
			this.textEditCreditorName.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "CreditorName" );

			this.textEditInvAddr1.DataBindings.Clear();
			this.textEditInvAddr1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "InvAddr1" );

			this.textEditInvAddr2.DataBindings.Clear();
			this.textEditInvAddr2.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "InvAddr2" );

			this.textEditInvAddr3.DataBindings.Clear();
			this.textEditInvAddr3.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "InvAddr3" );

			this.textEditInvAddr4.DataBindings.Clear();
			this.textEditInvAddr4.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "InvAddr4" );

			this.textEditDocNo.DataBindings.Clear();
			this.textEditDocNo.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DocNo" );

			this.dateEditDocDate.DataBindings.Clear();
			this.dateEditDocDate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DocDate" );

			this.lookUpEditDisplayTerm.DataBindings.Clear();
			this.lookUpEditDisplayTerm.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DisplayTerm" );

			this.lookUpEditAgent.DataBindings.Clear();
			this.lookUpEditAgent.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "PurchaseAgent" );

			this.calcEditTotal.DataBindings.Clear();
			this.calcEditTotal.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "TotalExTax" );

			this.textEditFooter1Param.DataBindings.Clear();
			this.textEditFooter1Param.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer1Param" );

			this.textEditFooter2Param.DataBindings.Clear();
			this.textEditFooter2Param.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer2Param" );

			this.textEditFooter3Param.DataBindings.Clear();
			this.textEditFooter3Param.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer3Param" );

			this.calcEditFooter1Amt.DataBindings.Clear();
			this.calcEditFooter1Amt.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer1Amt" );

			this.calcEditFooter2Amt.DataBindings.Clear();
			this.calcEditFooter2Amt.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer2Amt" );

			this.calcEditFooter3Amt.DataBindings.Clear();
			this.calcEditFooter3Amt.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer3Amt" );

			this.calcEditNetTotal.DataBindings.Clear();
			this.calcEditNetTotal.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "NetTotal" );

			this.ckEdtIsRoundAdj.DataBindings.Clear();
			this.ckEdtIsRoundAdj.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "IsRoundAdj" );

			this.calcEditRoundAdj.DataBindings.Clear();
			this.calcEditRoundAdj.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "RoundAdj" );

			this.calcEditFinalTotal.DataBindings.Clear();
			this.calcEditFinalTotal.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "FinalTotal" );

			this.calcEditLocalNetTotal.DataBindings.Clear();
			this.calcEditLocalNetTotal.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "LocalNetTotal" );

			this.calcEditCurrencyRate.DataBindings.Clear();
			this.calcEditCurrencyRate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "CurrencyRate" );

			this.calcEditToTaxCurrencyRate.DataBindings.Clear();
			this.calcEditToTaxCurrencyRate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "ToTaxCurrencyRate" );

			this.textEditCurrencyCode.DataBindings.Clear();
			this.textEditCurrencyCode.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "CurrencyCode" );

			this.memoEditNote.DataBindings.Clear();
			// The note editor binds its Rtf property rather than EditValue, so the column holds
			// rich text.
			this.memoEditNote.DataBindings.Add( "Rtf", myPurchaseOrder.DataTableMaster, "Note" );

			this.checkEdit_Transferable.DataBindings.Clear();
			this.checkEdit_Transferable.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Transferable" );

			this.mruEditDescription.DataBindings.Clear();
			this.mruEditDescription.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Description" );

			this.mruEdit_Ref.DataBindings.Clear();
			this.mruEdit_Ref.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Ref" );

			this.textEditRefDocNo.DataBindings.Clear();
			this.textEditRefDocNo.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "RefDocNo" );

			this.mruEdit_Remark1.DataBindings.Clear();
			this.mruEdit_Remark1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Remark1" );

			this.mruEdit_Remark2.DataBindings.Clear();
			this.mruEdit_Remark2.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Remark2" );

			this.mruEdit_Remark3.DataBindings.Clear();
			this.mruEdit_Remark3.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Remark3" );

			this.mruEdit_Remark4.DataBindings.Clear();
			this.mruEdit_Remark4.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Remark4" );

			this.textEditAttention.DataBindings.Clear();
			this.textEditAttention.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Attention" );

			this.textEditPhone1.DataBindings.Clear();
			this.textEditPhone1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Phone1" );

			this.textEditFax1.DataBindings.Clear();
			this.textEditFax1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Fax1" );


			this.textEditDeliverAddr1.DataBindings.Clear();
			this.textEditDeliverAddr1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverAddr1" );

			this.textEditDeliverAddr2.DataBindings.Clear();
			this.textEditDeliverAddr2.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverAddr2" );

			this.textEditDeliverAddr3.DataBindings.Clear();
			this.textEditDeliverAddr3.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverAddr3" );

			this.textEditDeliverAddr4.DataBindings.Clear();
			this.textEditDeliverAddr4.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverAddr4" );

			this.textEditDeliverContact.DataBindings.Clear();
			this.textEditDeliverContact.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverContact" );

			this.textEditDeliverFax1.DataBindings.Clear();
			this.textEditDeliverFax1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverFax1" );

			this.textEditDeliverPhone1.DataBindings.Clear();
			this.textEditDeliverPhone1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "DeliverPhone1" );

			this.lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter1.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer1TaxType" );
			this.lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter2.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer2TaxType" );
			this.lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter3.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer3TaxType" );

			this.textEditFooter1TaxRate.DataBindings.Clear();
			this.textEditFooter1TaxRate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer1TaxRate" );
			this.textEditFooter2TaxRate.DataBindings.Clear();
			this.textEditFooter2TaxRate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer2TaxRate" );
			this.textEditFooter3TaxRate.DataBindings.Clear();
			this.textEditFooter3TaxRate.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Footer3TaxRate" );


			this.ckEdtInclusiveTax.DataBindings.Clear();
			this.ckEdtInclusiveTax.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "InclusiveTax" );

			this.calcEditTaxableAmt.DataBindings.Clear();
			this.calcEditTaxableAmt.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "TaxableAmt" );

			this.calcEditTax.DataBindings.Clear();
			this.calcEditTax.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "Tax" );

			this.externalLinkBox1.DataBindings.Clear();
			// The external link box binds its Links property to the ExternalLink column.
			this.externalLinkBox1.DataBindings.Add( "Links", myPurchaseOrder.DataTableMaster, "ExternalLink" );

			this.lkpEdtShipVia.DataBindings.Clear();
			this.lkpEdtShipVia.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "ShipVia" );

			this.txtEdtShipInfo.DataBindings.Clear();
			this.txtEdtShipInfo.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "ShipInfo" );

			this.lookUpEditCurrency.DataBindings.Clear();
			this.lookUpEditCurrency.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "CurrencyRate" );
			
            this.lookUpEdit_PurchaseLocation.DataBindings.Clear();
			this.lookUpEdit_PurchaseLocation.DataBindings.Add( "EditValue", myPurchaseOrder.DataTableMaster, "PurchaseLocation" );

            // This is a one-time copy, not a binding: the checkbox does not follow later changes
            // to CalcDiscountOnUnitPrice unless this method runs again.
            this.bChkItmCalcDiscountOnUnitPrice.Checked = this.myPurchaseOrder.CalcDiscountOnUnitPrice;
		}

		/// <summary>
		/// Clears the data bindings of every control in the collection and, recursively, of all
		/// nested child controls. Passing a form's Controls removes every binding in its control
		/// tree. Each element is cast to Control by the foreach, so the collection must hold only
		/// controls.
		/// </summary>
		void ClearDataBinding( System.Collections.IEnumerable controls )
		{
			foreach ( Control ctl in controls )
			{
				ctl.DataBindings.Clear();
				if ( ctl.Controls.Count > 0 )
				{
					ClearDataBinding( ctl.Controls );
				}
			}
		}
		#endregion
	}
}
