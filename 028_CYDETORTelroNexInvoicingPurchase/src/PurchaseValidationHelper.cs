/*
 * Purchase-side validation and typed row wrappers. One helper can overwrite a document's invoice
 * address with the creditor's address after the user confirms. Two record classes expose purchase
 * master and detail columns as DB-typed properties, whose setters round footer parameters and unit
 * price through the decimal settings their base classes hold.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
	using System;
    using System.Data;
	
	using CYDETOR.Data;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.GeneralMaint;
    using CYDETOR.TelroNex.Stock;
    using Convert = CYDETOR.Data.Convert;
	

	public class PurchaseValidationHelper
	{
        /// <summary>
        /// Runs only when the invoice address was not edited by hand and the user has
        /// SYS_BHV_CHECK_DOC_ADDRESS. Then, if the address differs from the main address and the
        /// callback confirms, the creditor's Address1 to Address4 replace InvAddr1 to InvAddr4 on
        /// the first master row. A null callback leaves the address unchanged.
        /// </summary>
        public static void CheckPurchaseDocumentAddress(DBSetting dbSetting, DataTable masterTable, ConfirmNotSameAddressEventHandler notSameMainAddressEvent, bool isInvoiceAddressEditedManually)
        {
            if (!isInvoiceAddressEditedManually && UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("SYS_BHV_CHECK_DOC_ADDRESS", false))
            {
                // The callback is called only after a mismatch is found, so the user is not asked
                // when the addresses match.
                if (CommonFunction.IsSameMainAddress(masterTable, dbSetting, false) == false && notSameMainAddressEvent != null && notSameMainAddressEvent())
                {
                    DataRow masterRow = masterTable.Rows[0];
                    DataRow debtorRow = InvoicingHelper.GetCreditorRow(dbSetting, masterRow["CreditorCode"].ToString());
                    if (debtorRow != null)
                    {
                        masterRow["InvAddr1"] = debtorRow["Address1"];
                        masterRow["InvAddr2"] = debtorRow["Address2"];
                        masterRow["InvAddr3"] = debtorRow["Address3"];
                        masterRow["InvAddr4"] = debtorRow["Address4"];
                    }
                }
            }
        }
	}
	
	
	
    public class PurchaseCommonMasterRecord : InvoicingCommonMasterRecord
    {
        internal PurchaseCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString CreditorCode
        {
            get { return Convert.ToDBString(myRow["CreditorCode"]); }
            set { myRow["CreditorCode"] = Convert.ToDBObject(value); }
        }

        public DBString CreditorName
        {
            get { return Convert.ToDBString(myRow["CreditorName"]); }
            set { myRow["CreditorName"] = Convert.ToDBObject(value); }
        }

        public DBString Agent
        {
            get { return Convert.ToDBString(myRow["PurchaseAgent"]); }
            set { myRow["PurchaseAgent"] = Convert.ToDBObject(value); }
        }

        public DBString PurchaseLocation
        {
            get { return Convert.ToDBString(myRow["PurchaseLocation"]); }
            set { myRow["PurchaseLocation"] = Convert.ToDBObject(value); }
        }

        public DBDecimal Footer1Param
        {
            get { return Convert.ToDBDecimal(myRow["Footer1Param"]); }
            // Setters store the rounded value, so reading a footer parameter back can differ from
            // what was assigned.
            set { myRow["Footer1Param"] = myDecimalSetting.RoundToPurchaseFooter1ParamDBObject(value); }
        }

        public DBDecimal Footer2Param
        {
            get { return Convert.ToDBDecimal(myRow["Footer2Param"]); }
            set { myRow["Footer2Param"] = myDecimalSetting.RoundToPurchaseFooter2ParamDBObject(value); }
        }

        public DBDecimal Footer3Param
        {
            get { return Convert.ToDBDecimal(myRow["Footer3Param"]); }
            set { myRow["Footer3Param"] = myDecimalSetting.RoundToPurchaseFooter3ParamDBObject(value); }
        }
    }

    public class PurchaseCommonDetailRecord : InvoicingCommonDetailRecord
    {
        internal PurchaseCommonDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBDecimal UnitPrice
        {
            get { return Convert.ToDBDecimal(myRow["UnitPrice"]); }
            // Unit price is stored rounded with the cost rounding setting.
            set { myRow["UnitPrice"] = myDecimalSetting.RoundToCostDBObject(value); }
        }
    }
}
