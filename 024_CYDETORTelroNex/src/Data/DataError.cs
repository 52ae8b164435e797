/*
 * Turns database constraint exceptions into user-facing exceptions. A primary-key violation whose
 * constraint name ends in "_DocNo" is treated as a duplicate document number. The code just before
 * that suffix is mapped to a localized document-type name and wrapped in
 * DuplicateDocumentNoException. A foreign-key violation named "FK_<table>_<field>" becomes
 * MissingMasterDataException, with the table code turned into a display name by
 * DataHelper.GetDisplayName. In both cases the event args are rewritten in place and marked
 * handled; any other exception or name shape leaves them untouched.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Data
{
    public class DataError
    {
        /// <summary>
        /// The event args are the only output. When a name pattern is recognized, e.Exception is
        /// overwritten and e.Handled is set; otherwise nothing on e changes.
        /// </summary>
        public static void ExceptionHandler(ExceptionHandlerEventArgs e)
        {
            if ((e.Exception as CYDETOR.Data.PrimaryKeyException) != null)
            {
                // The duplicate-number case is recognized only from the shape of this name, so the
                // database's constraint naming is what selects the branch.
                string ConstraintName = (e.Exception as CYDETOR.Data.PrimaryKeyException).ConstraintName;
                int len = ConstraintName.Length;
                // The length guard keeps Substring from throwing on names shorter than six
                // characters. The suffix test ignores case, so "PK_IV_DOCNO" qualifies too.
                // Primary-key names without this suffix skip the block and leave e unchanged.
                if( len >= 6 && string.Compare( ConstraintName.Substring(len-6, 6), "_DocNo", true) == 0 )
                {
                    // Start one character left of the "_DocNo" suffix, then scan backwards for the
                    // underscore that ends the prefix.
                    int p = len - 7;
                    // For "PK_IV_DocNo" (length 11), p starts at 4 ('V'), steps to 3 and stops at
                    // 2, the underscore after "PK".
                    while( p >= 0 && ConstraintName[p] != '_' )
                        p --;
                    // The loop stops only below zero or on an underscore, so this step always
                    // moves p one place right, onto the first character of the item code. That is
                    // 3 in the example, or 0 for a name with no earlier underscore such as
                    // "IV_DocNo".
                    if( p < 0 || ConstraintName[p] == '_' )
                        p++;
                    // The length runs from p to just before the suffix: 11 - 6 - 3 = 2, giving
                    // "IV". A bare "_DocNo" or "PK__DocNo" yields an empty code.
                    string itemName = ConstraintName.Substring(p, len - 6 -p);
                    string text;

                    // Codes are compared ignoring case and must match whole, so "ASM" and
                    // "ASMOrder" do not collide. Texts come from BaseStringId, not the
                    // DataErrorStringId set used by DataHelper. An unlisted or empty code becomes
                    // the text itself.
                    if (string.Compare(itemName, "CB", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CashBook);
                    else if (string.Compare(itemName, "JE", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.JournalEntry);
                    else if (string.Compare(itemName, "ARInvoice", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARInvoice);
                    else if (string.Compare(itemName, "ARDN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARDebitNote);
                    else if (string.Compare(itemName, "ARCN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARCreditNote);
                    else if (string.Compare(itemName, "ARPayment", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARPayment);
                    else if (string.Compare(itemName, "ARRefund", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARRefund);
                    else if (string.Compare(itemName, "ARAPContra", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.ARAPContra);
                    else if (string.Compare(itemName, "APInvoice", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.APInvoice);
                    else if (string.Compare(itemName, "APDN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.APDebitNote);
                    else if (string.Compare(itemName, "APCN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.APCreditNote);
                    else if (string.Compare(itemName, "APPayment", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.APPayment);
                    else if (string.Compare(itemName, "APRefund", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.APRefund);
                    else if (string.Compare(itemName, "QT", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.Quotation);
                    else if (string.Compare(itemName, "SO", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.SalesOrder);
                    else if (string.Compare(itemName, "DO", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.DeliveryOrder);
                    else if (string.Compare(itemName, "IV", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.Invoice);
                    else if (string.Compare(itemName, "CS", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CashSale);
                    else if (string.Compare(itemName, "CN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CreditNote);
                    else if (string.Compare(itemName, "DN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.DebitNote);
                    else if (string.Compare(itemName, "XS", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CancelSO);
                    else if (string.Compare(itemName, "DR", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.DeliveryReturn);
                    else if (string.Compare(itemName, "CSGN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.Consignment);
                    else if (string.Compare(itemName, "RQ", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.RequestQuotation);
                    else if (string.Compare(itemName, "PO", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.PurchaseOrder);
                    else if (string.Compare(itemName, "GR", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.GoodsReceive);
                    else if (string.Compare(itemName, "PI", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.PurchaseInvoice);
                    else if (string.Compare(itemName, "CP", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CashPurchase);
                    else if (string.Compare(itemName, "PR", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.PurchaseReturn);
                    else if (string.Compare(itemName, "XP", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.CancelPO);
                    else if (string.Compare(itemName, "GT", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.GoodsReturn);
                    else if (string.Compare(itemName, "SupplierCSGN", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.SupplierConsignment);
                    else if (string.Compare(itemName, "ADJ", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockAdjustment);
                    else if (string.Compare(itemName, "ISS", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockIssue);
                    else if (string.Compare(itemName, "RCV", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockReceive);
                    else if (string.Compare(itemName, "XFER", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockTransfer);
                    else if (string.Compare(itemName, "WOFF", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockWriteOff);
                    else if (string.Compare(itemName, "UOMConv", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.UOMConversion);
                    else if (string.Compare(itemName, "UpdateCost", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.UpdateCost);
                    else if (string.Compare(itemName, "ASM", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.StockAssembly);
                    else if (string.Compare(itemName, "ASMOrder", true) == 0)
                        text = Localizer.GetString((Enum)BaseStringId.AssemblyOrder);
                    else
                        text = itemName;
                    // The new exception carries only the document-type text; the constraint name
                    // and the conflicting number are not passed on.
                    e.Exception = new DuplicateDocumentNoException(text);
                    e.Handled = true;
                    return;
                }
            }
            else if ((e.Exception as CYDETOR.Data.ForeignKeyException) != null)
            {
                // Splitting on underscores expects "FK_<table>_<field>". For example,
                // "FK_IVDTL_ItemUOM" gives ["FK", "IVDTL", "ItemUOM"]; segments after the third
                // are ignored.
                string[] constraintName = (e.Exception as CYDETOR.Data.ForeignKeyException).ConstraintName.Split( new char[]{ '_'} );
                // Fewer than three segments, or a first segment other than "FK" in any case,
                // leaves the exception unhandled.
                if (constraintName.Length >= 3 &&  string.Compare(constraintName[0], "FK", true) == 0 )
                {
                    // Known table codes become localized names, so "IVDTL" gives the InvoiceDetail
                    // text; unknown codes come back unchanged.
                    string referTableText = DataHelper.GetDisplayName(constraintName[1]);
                    string main = constraintName[2];

                    // These four field codes are matched ignoring case and replaced with fixed
                    // English phrases naming both columns. Unlike the table name, these phrases do
                    // not go through Localizer; any other field code is shown as-is.
                    if( string.Compare( main,  "ItemUOM", true) == 0)
                        main = "ItemCode and UOM";
                    else if( string.Compare( main,  "ItemFromuom", true) == 0)
                        main = "ItemCode and FromUOM";
                    else if( string.Compare( main,  "Itemtouom", true) == 0)
                        main = "ItemCode and ToUOM";
                    else if( string.Compare( main,  "ItemBatch", true) == 0)
                        main = "ItemCode and BatchNo";

                    // The message pairs the field text with the table text, e.g. "ItemCode and
                    // UOM" with the localized invoice-detail name.
                    e.Exception = new MissingMasterDataException(main, referTableText);
                    e.Handled = true;
                }
            }
        }
    }
}
