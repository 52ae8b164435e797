/*
 * Defines the column caption keys for supplier consignment documents. Each member is paired with
 * its default English caption through DefaultString, and the enum is marked LocalizableString from
 * the imported CYDETOR.Localization namespace. Values follow declaration order, from
 * SupplierConsignment at 0 to Remark4 at 23.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
        #region SupplierConsignmentColumnStringId

        [LocalizableString]
        public enum SupplierConsignmentColumnStringId
        {
            [DefaultString("Supplier Consignment")]
            SupplierConsignment,	//"Supplier Consignment"

            [DefaultString("Document No.")]
            DocumentNo, //"Document No."		

            [DefaultString("Date")]
            Date, //"Date"					

            [DefaultString("Creditor Code")]
            CreditorCode, //"Creditor Code"		

            [DefaultString("Creditor Name")]
            CreditorName, //"Creditor Name"		

            [DefaultString("Branch Code")]
            BranchCode, //"Branch Code"		

            /// <summary>
            /// The slash in "D/O" is part of the caption text.
            /// </summary>
            [DefaultString("Supplier D/O No.")]
            SupplierDONo, //"Supplier D/O No."	

            [DefaultString("Purchase Agent")]
            PurchaseAgent,//"Purchase Agent"		

            /// <summary>
            /// The four invoice address members are consecutive, at 8 to 11. Reordering them would
            /// change their values.
            /// </summary>
            [DefaultString("Invoice Address 1")]
            InvoiceAddress1, //"Invoice Address 1"	

            [DefaultString("Invoice Address 2")]
            InvoiceAddress2, //"Invoice Address 2"	

            [DefaultString("Invoice Address 3")]
            InvoiceAddress3, //"Invoice Address 3"	

            [DefaultString("Invoice Address 4")]
            InvoiceAddress4, //"Invoice Address 4"	
            
            [DefaultString("Phone 1")]
            Phone1, //"Phone 1"			
            
            [DefaultString("Fax 1")]
            Fax1, //"Fax 1"				
            
            [DefaultString("Attention")]
            Attention, //"Attention"			
            
            [DefaultString("Description")]
            Description, //"Description"		
            
            /// <summary>
            /// Ref (16) and RefDocNo (17) are separate keys with different captions: "Ref" and
            /// "Ref. Doc. No.".
            /// </summary>
            [DefaultString("Ref")]
            Ref, //"Ref"					
            
            [DefaultString("Ref. Doc. No.")]
            RefDocNo, //"Ref. Doc. No."		

            [DefaultString("Ship Via")]
            ShipVia, //"Ship Via"				

            [DefaultString("Ship Info")]
            ShipInfo, //"Ship Info"		

            [DefaultString("Remark 1")]
            Remark1, //"Remark 1"			
            
            [DefaultString("Remark 2")]
            Remark2, //"Remark 2"			
            
            [DefaultString("Remark 3")]
            Remark3, //"Remark 3"			
            
            /// <summary>
            /// Remark4 is last, at 23. New members added after it leave all existing values
            /// unchanged, but inserting earlier would shift them.
            /// </summary>
            [DefaultString("Remark 4")]
            Remark4, //"Remark 4"			
        }

        #endregion
}
