/*
 * Defines caption keys for supplier consignment detail lines, each with its default English text.
 * Values follow declaration order, from Detail at 0 to SerialNoList at 10.
 */
using System.Collections.Generic;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
        #region SupplierConsignmentDetailColumnStringId

        [LocalizableString]
        public enum SupplierConsignmentDetailColumnStringId
        {
            [DefaultString("Detail")]
            Detail, 		   //"Detail"

            [DefaultString("Item Code")]
            ItemCode, 	 //"Item Code"

            [DefaultString("UOM")]
            UOM,		  //"UOM"

            [DefaultString("Description")]
            Description,	//"Description"

            [DefaultString("Location")]
            Location,	  //"Location"

            [DefaultString("Batch No.")]
            BatchNo,		  //"Batch No."

            [DefaultString("Project No.")]
            ProjectNo,	//"Project No."

            [DefaultString("Department No.")]
            DepartmentNo,	//"Department No."

            [DefaultString("Quantity")]
            Quantity,	  //"Quantity"

            [DefaultString("Remark")]
            Remark,		 //"Remark"

            /// <summary>
            /// SerialNoList is the last member, at 10. Adding new members after it keeps the
            /// earlier values stable.
            /// </summary>
            [DefaultString("Serial No List")]
            SerialNoList, //"Serial No List"

        }

        #endregion
}
