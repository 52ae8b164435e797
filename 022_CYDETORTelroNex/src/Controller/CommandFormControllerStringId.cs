/*
 * Default captions for a command form's menu: the record commands New, Edit, View, Preview, Print,
 * Delete and Refresh, the Report menu, and entries for designing report layouts and setting report
 * options.
 */
using System.Windows.Forms;
using System.ServiceModel;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Controller
{
    [LocalizableString()]
    internal enum CommandFormControllerStringId
    {
        [DefaultString("New")]
        MenuNew,

        [DefaultString("Edit")]
        MenuEdit,

        [DefaultString("View")]
        MenuView,

        [DefaultString("Preview")]
        MenuPreview,

        [DefaultString("Print")]
        MenuPrint,

        [DefaultString("Delete")]
        MenuDelete,

        [DefaultString("Refresh")]
        MenuRefresh,

        [DefaultString("Report")]
        MenuReport,

        /// <summary>
        /// The Design entries name each layout that can be designed, from document and listing
        /// style through detail and outstanding listings to payment and receipt vouchers.
        /// </summary>
        [DefaultString("Design Document Style Report")]
        DesignDocumentStyleReport,

        [DefaultString("Design Listing Style Report")]
        DesignListingStyleReport,

        [DefaultString("Design Detail Listing Report")]
        DesignDetailListingReport,

        [DefaultString("Design Outstanding Listing Report")]
        DesignOutstandingListingReport,

        /// <summary>
        /// ReportOption is the only report entry here that is not a design command.
        /// </summary>
        [DefaultString("Report Option")]
        ReportOption,

        [DefaultString("Design Payment Voucher Report")]
        DesignPaymentVoucherReport,

        [DefaultString("Design Receipt Voucher Report")]
        DesignReceiptVoucherReport
    }
}
