/*
 * Builds the data for cash book payment vouchers, official receipts and the cash transaction
 * listing, then previews, prints or exports it through ReportTool. Create picks the implementation
 * type by database server and fills the shared fields that every other method reads: the database
 * setting, decimal setting, user authentication and criteria. Before a voucher is previewed,
 * printed or exported, the code checks the printed-document access rights when that system option
 * is on, and stops at the first refusal. Data flows from LoadReportDataSource into
 * PreparingReportDataSet, which copies the loaded tables, adds derived columns, knock-off,
 * tax-summary and GL tables, and links them with relations. Array previews store their keys in
 * myDocKeys so that the print and export callbacks fired later from the preview can check the same
 * documents.
 */
namespace CYDETOR.TelroNex.GL.CashBook {
    using System;
    using System.Data;
    using System.Text;
    using CYDETOR.Localization;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.Misc;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Data;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// 报表命令对象（工厂方法工厂）。
    /// </summary>
    public class CashBookReportCommand {
        /// <summary>
        /// Loaded by the constructor from the per-user setting file or created with defaults,
        /// replaced by the three-argument Create, and passed to every ReportTool call.
        /// </summary>
        private BasicReportOption myReportOption;
        /// <summary>
        /// Set only by Create. Almost every method dereferences it, so an instance has to come from
        /// Create before it is used.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// May be null, because Create stores whatever it is given. GetGLDTLDataSelectSQL replaces
        /// a null with a default criteria object and stores it back here. GetGLGTLDataGroupBySQL
        /// uses a local default and leaves this field alone. BuildReportOption writes a fixed
        /// default row when it finds null.
        /// </summary>
        protected CashBookReportCriteria myCriteria;

        /// <summary>
        /// Names used to look up tables in the DataSet returned by LoadReportDataSource.
        /// PreparingReportDataSet indexes the first six by name and calls Copy, so each one must
        /// exist in that DataSet or the copy fails on a null table.
        /// </summary>
        protected const string CB_TABLENAME = "CB_Master";
        protected const string CBDTL_TABLENAME = "CB_Detail";
        protected const string CBIGDTL_TABLENAME = "CBIG_Detail";
        protected const string DTL_TABLENAME = "Detail";
        protected const string CBPAYMENTDTL_TABLENAME = "CBPayment_Detail";
        protected const string WITHHOLDINGTAXDOCDTL_TABLENAME = "WithholdingTaxDocDTL";
        /// <summary>
        /// Assigned as TableName to the tables returned by GetGLDTLData and GetGLSummaryData, so
        /// that relations can find them by name.
        /// </summary>
        protected const string GLDTL_TABLENAME = "GL_Detail";
        protected const string GLSUMMARY_TABLENAME = "GL_Summary";
        /// <summary>
        /// The knock-off tables are created in memory under these names, and the relations later
        /// look them up by the same constants, so creation and lookup always agree.
        /// </summary>
        protected const string CBDTLKNOCKOFF_TABLENAME = "CB_Detail_KnockOff";
        protected const string CBDTLKNOCKOFFDTL_TABLENAME = "CB_Detail_KnocfOff_Detail";

        /// <summary>
        /// Report style names passed to ReportTool as the report to use. The setting file name is
        /// the per-user file the constructor reads the report option from.
        /// </summary>
        public const string ListingReportStyle = "Cash Transaction Listing";
        public const string OfficialReceiptReportStyle = "Official Receipt";
        public const string PaymentVoucherReportStyle = "Payment Voucher";
        public const string ReportOptionSettingFileName = "CashBookReportOption.setting";

        /// <summary>
        /// Written by the array overloads of PreviewPaymentVoucher and PreviewOfficialReceipt.
        /// CheckBeforePrint and CheckBeforeExport read it whenever the ReportInfo has no positive
        /// DocKey. It always holds the keys of the most recent array preview on this instance.
        /// </summary>
        private long[] myDocKeys;

        /// <summary>
        /// Both are resolved from the database setting in Create. The decimal setting formats
        /// cheque amounts in GenerateChequeNos, and the user authentication answers every
        /// access-right query.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// 是否启动权限检查。
        /// </summary>
        public bool EnableChecking {
            // Read only by ExportByReportName. When it is false, that method skips both its
            // export-right check and its printed-document check. The preview and print methods
            // check regardless of this flag. Defaults to true.
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }

        private bool myEnableChecking = true;

        /// <summary>
        /// Internal, so code outside the assembly gets instances through Create. Create then fills
        /// the database, decimal, authentication and criteria fields.
        /// </summary>
        internal CashBookReportCommand() {
            try {
                // A failed load or a stored object of a different type throws, and the empty catch
                // absorbs it, leaving the field null.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            } catch { }
            // Any load failure therefore falls back to a default option instead of stopping
            // construction.
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// 获取打印选项。
        /// </summary>
        public BasicReportOption ReportOption {
            get { return myReportOption; }
        }

        /// <summary>
        /// 获取数据库配置。
        /// </summary>
        public DBSetting DBSetting {
            get { return myDBSetting; }
        }

        /// <summary>
        /// 工厂方法。
        /// </summary>
        public static CashBookReportCommand Create(DBSetting dbSetting, CashBookReportCriteria criteria) {
            /// 依据何种数据库返回相应实现类型的实例。
            CashBookReportCommand obj = null;
            // Only MSSQL yields an instance, the CashBookReportCommandSQL type. Any other server
            // type is handed to ThrowServerTypeNotSupportedException, and no instance is created
            // here.
            if (dbSetting.ServerType == DBServerType.MSSQL) {
                obj = new CashBookReportCommandSQL();
            } else
                dbSetting.ThrowServerTypeNotSupportedException();
            // These four assignments form the state that the report, print and check methods rely
            // on.
            obj.myDBSetting = dbSetting;
            obj.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            obj.myCriteria = criteria;
            return obj;
        }

        /// <summary>
        /// Same as the two-argument overload, except the given reportOption replaces the one the
        /// constructor loaded. It is stored as given, without the constructor's null fallback.
        /// </summary>
        public static CashBookReportCommand Create(DBSetting dbSetting, CashBookReportCriteria criteria, BasicReportOption reportOption) {
            /// 依据何种数据库返回相应实现类型的实例。
            CashBookReportCommand obj = null;
            if (dbSetting.ServerType == DBServerType.MSSQL) {
                obj = new CashBookReportCommandSQL();
            } else
                dbSetting.ThrowServerTypeNotSupportedException();
            obj.myDBSetting = dbSetting;
            obj.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            obj.myCriteria = criteria;
            obj.myReportOption = reportOption;
            return obj;
        }

        /// <summary>
        /// Stores the keys for the print and export callbacks, then enforces the printed-document
        /// preview right. If the option is on, every key whose print count is above zero needs
        /// GL_CB_PRINTED_PREVIEW. A single refusal returns before any document is previewed.
        /// </summary>
        public void PreviewPaymentVoucher(long[] docKeys, bool useDefaultReport, bool showModal) {
            myDocKeys = docKeys;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                // The right is queried once for each already-printed key until one is refused.
                // Keys never printed skip the query.
                for (int i = 0; i < docKeys.Length; i++) {
                    long docKey = docKeys[i];
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PREVIEW, Localizer.GetString(BaseStringId.YouHaveNoRightsToPreviewPrintedDocument))) {
                            return;
                        }
                    }
                }
            }


            // The ReportInfo carries the voucher title and the document print and export rights.
            // Print counts are updated against the CB document type.
            ReportInfo reportInfo;
            reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            // DocKey is not assigned in this overload, so the callbacks fall back to the keys
            // stored in myDocKeys above.
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            // The whole data set is built before the preview opens, whatever the user then does
            // with it.
            ReportTool.PreviewReport(PaymentVoucherReportStyle, GetPaymentVoucherReportDataSource(PaymentVoucherReportStyle, docKeys), myDBSetting, useDefaultReport, showModal, myReportOption, reportInfo);
        }

        /// <summary>
        /// The single-key form checks only this key. It sets reportInfo.DocKey so the callbacks
        /// check this key instead of myDocKeys, which it leaves unchanged. It also attaches the
        /// email and fax details.
        /// </summary>
        public void PreviewPaymentVoucher(long docKey, bool useDefaultReport, bool showModal, EmailAndFaxInfo emailInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PREVIEW, Localizer.GetString(BaseStringId.YouHaveNoRightsToPreviewPrintedDocument))) {
                        return;
                    }
                }
            }

            ReportInfo reportInfo;
            reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            reportInfo.EmailAndFaxInfo = emailInfo;
            reportInfo.DocKey = docKey;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            ReportTool.PreviewReport(PaymentVoucherReportStyle, GetPaymentVoucherReportDataSource(PaymentVoucherReportStyle, new long[] { docKey }), myDBSetting, useDefaultReport, showModal, myReportOption, reportInfo);
        }

        /// <summary>
        /// Resolves document numbers to keys through the List2 table function, then delegates to
        /// the key-array overload. If no number matches, nothing happens. A repeated number still
        /// yields its document once, because IN matches each CB row at most once. Keys follow the
        /// query's row order, not the order of docNos.
        /// </summary>
        public void PreviewPaymentVoucher(string[] docNos, bool useDefaultReport, bool showModal) {
            DataTable DT = myDBSetting.GetDataTable("SELECT DocKey FROM CB WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (DT != null && DT.Rows.Count > 0) {
                long[] v = new long[DT.Rows.Count];
                for (int i = 0; i < DT.Rows.Count; i++) {
                    // Uses CYDETOR.Data.Convert through the alias at the top, not System.Convert.
                    v[i] = Convert.ToInt64(DT.Rows[i][0]);
                }
                PreviewPaymentVoucher(v, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Mirrors the payment voucher array preview, with the receipt title and the
        /// OfficialReceiptReportStyle report. It stores the keys in myDocKeys for the callbacks as
        /// well.
        /// </summary>
        public void PreviewOfficialReceipt(long[] docKeys, bool useDefaultReport, bool showModal) {
            myDocKeys = docKeys;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                for (int i = 0; i < docKeys.Length; i++) {
                    long docKey = docKeys[i];
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PREVIEW, Localizer.GetString(BaseStringId.YouHaveNoRightsToPreviewPrintedDocument))) {
                            return;
                        }
                    }
                }
            }


            ReportInfo reportInfo;
            reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            ReportTool.PreviewReport(OfficialReceiptReportStyle, GetOfficialReceiptReportDataSource(OfficialReceiptReportStyle, docKeys), myDBSetting, useDefaultReport, showModal, myReportOption, reportInfo);
        }

        /// <summary>
        /// Mirrors the single-key payment voucher preview. DocKey on the ReportInfo makes the
        /// callbacks check only this document.
        /// </summary>
        public void PreviewOfficialReceipt(long docKey, bool useDefaultReport, bool showModal, EmailAndFaxInfo emailInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PREVIEW, Localizer.GetString(BaseStringId.YouHaveNoRightsToPreviewPrintedDocument))) {
                        return;
                    }
                }
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            info.UpdatePrintCountTableName = DocumentType.CB;
            info.EmailAndFaxInfo = emailInfo;
            info.DocKey = docKey;
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            ReportTool.PreviewReport(OfficialReceiptReportStyle, GetOfficialReceiptReportDataSource(OfficialReceiptReportStyle, new long[] { docKey }), myDBSetting, useDefaultReport, showModal, myReportOption, info);
        }

        /// <summary>
        /// Number-to-key lookup as in the payment voucher overload. It previews official receipts
        /// for whatever documents match.
        /// </summary>
        public void PreviewOfficialReceipt(string[] docNos, bool useDefaultReport, bool showModal) {
            DataTable DT = myDBSetting.GetDataTable("SELECT DocKey FROM CB WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (DT != null && DT.Rows.Count > 0) {
                long[] v = new long[DT.Rows.Count];
                for (int i = 0; i < DT.Rows.Count; i++) {
                    v[i] = Convert.ToInt64(DT.Rows[i][0]);
                }
                PreviewOfficialReceipt(v, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// With checking on, it first needs the general export right, then, for an already-printed
        /// document, GL_CB_PRINTED_EXPORT with a message naming the document number from
        /// GetDocumentNo. With checking off, it exports without either check. CashPayment exports
        /// the payment voucher data with DocType PV. Every other cash book type exports the receipt
        /// data with DocType OR.
        /// </summary>
        public void ExportByReportName(CashBookType cashBookType, long docKey, string fileName, ExportFormat exportFormat, string reportName) {
            if (myEnableChecking) {
                if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_DOC_REPORT_EXPORT, true)) {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_EXPORT, Localizer.GetString(CommonStringId.NoPermissionToPreviewPrintedDocument, docNo))) {
                            return;
                        }
                    }
                }
            }
            if (cashBookType == CashBookType.CashPayment) {
                // The access-right codes are empty strings because the rights were already checked
                // above, when checking is on.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), "", "");
                reportInfo.DocType = DocumentType.PV;
                ReportTool.ExportReportByName(reportName, GetPaymentVoucherReportDataSource(PaymentVoucherReportStyle, new long[] { docKey }), myDBSetting, myReportOption, reportInfo, fileName, exportFormat);
            } else {
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), "", "");
                reportInfo.DocType = DocumentType.OR;
                ReportTool.ExportReportByName(reportName, GetOfficialReceiptReportDataSource(OfficialReceiptReportStyle, new long[] { docKey }), myDBSetting, myReportOption, reportInfo, fileName, exportFormat);
            }
        }

        /// <summary>
        /// Looks up the key for docNo and exports only the first returned row. If no document has
        /// that number, nothing is exported.
        /// </summary>
        public void ExportByReportName(CashBookType cashBookType, string docNo, string fileName, ExportFormat exportFormat, string reportName) {
            DataTable DT = myDBSetting.GetDataTable("SELECT DocKey FROM CB WHERE DocNo = ?", false, docNo);
            if (DT != null && DT.Rows.Count > 0) {
                ExportByReportName(cashBookType, Convert.ToInt64(DT.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Runs as the preview's pre-print hook and returns false to stop printing. It returns true
        /// when the printed-document option is off. A positive DocKey means a single-key preview,
        /// so only that document is checked. Otherwise every key in myDocKeys is checked, and the
        /// first refused printed document ends the check with false.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (reportInfo.DocKey > 0) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, reportInfo.DocKey) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(BaseStringId.YouHaveNoRightsToPrintPrintedDocument))) {
                            return false;
                        }
                    }
                } else {
                    // The document number is fetched for every key before the print count is
                    // tested, so that a refusal message can name the document.
                    for (int i = 0; i < myDocKeys.Length; i++) {
                        long docKey = myDocKeys[i];
                        int c = DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey);
                        object docNo = myDBSetting.ExecuteScalar("Select DocNo From CB Where DocKey=?", docKey);
                        if (c > 0) {
                            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(CommonStringId.NoPermissionToPrintPrintedDocument, docNo.ToString()))) {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint. It follows the same DocKey-or-myDocKeys rule but
        /// checks GL_CB_PRINTED_EXPORT and uses the export refusal messages.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (reportInfo.DocKey > 0) {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, reportInfo.DocKey) > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_EXPORT, Localizer.GetString(BaseStringId.YouHaveNoRightsToExportPrintedDocument))) {
                            return false;
                        }
                    }
                } else {
                    for (int i = 0; i < myDocKeys.Length; i++) {
                        long docKey = myDocKeys[i];
                        int c = DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey);
                        object docNo = myDBSetting.ExecuteScalar("Select DocNo From CB Where DocKey=?", docKey);
                        if (c > 0) {
                            if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_EXPORT, Localizer.GetString(CommonStringId.NoPermissionToExportPrintedDocument, docNo.ToString()))) {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 预览账本分类列表。
        /// </summary>
        public void PreviewCashTransactionListing(long[] docKeys, string detailDescription) {
            // The listing has no printed-document check. It uses the listing print and export
            // rights, passes detailDescription into the ReportInfo, and always previews with the
            // default report and without a modal window.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.CashTransactionListing), AccessRightCode.GL_CB_LISTING_REPORT_PRINT,
                                AccessRightCode.GL_CB_LISTING_REPORT_EXPORT, detailDescription);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            ReportTool.PreviewReport(ListingReportStyle, GetCashTransactionListingReportDataSource(ListingReportStyle, docKeys), myDBSetting, true, false, myReportOption, reportInfo);
        }

        /* print methods */
        public void PrintPaymentVoucher(long[] docKeys, bool useDefaultReport) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                for (int i = 0; i < docKeys.Length; i++) {
                    long docKey = docKeys[i];
                    int c = DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey);
                    object docNo = myDBSetting.ExecuteScalar("Select DocNo From CB Where DocKey=?", docKey);
                    if (c > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(CommonStringId.NoPermissionToPrintPrintedDocument, docNo.ToString()))) {
                            return;
                        }
                    }
                }
            }


            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            ReportTool.PrintReport(PaymentVoucherReportStyle, GetPaymentVoucherReportDataSource(PaymentVoucherReportStyle, docKeys), myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// Single-document print. An already-printed document needs GL_CB_PRINTED_PRINT, and the
        /// email and fax details travel with the ReportInfo.
        /// </summary>
        public void PrintPaymentVoucher(long docKey, bool useDefaultReport, EmailAndFaxInfo emailInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(BaseStringId.YouHaveNoRightsToPrintPrintedDocument))) {
                        return;
                    }
                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            reportInfo.EmailAndFaxInfo = emailInfo;
            ReportTool.PrintReport(PaymentVoucherReportStyle, GetPaymentVoucherReportDataSource(PaymentVoucherReportStyle, new long[] { docKey }), myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// Same checks as PrintPaymentVoucher. GetPaymentVoucherReportDataSource and
        /// GetOfficialReceiptReportDataSource both call GetReportDataSource with isListingReport
        /// false, so the data is identical, and OfficialReceiptReportStyle alone selects the
        /// receipt layout.
        /// </summary>
        public void PrintOfficialReceipt(long[] docKeys, bool useDefaultReport) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                for (int i = 0; i < docKeys.Length; i++) {
                    long docKey = docKeys[i];
                    int c = DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey);
                    object docNo = myDBSetting.ExecuteScalar("Select DocNo From CB Where DocKey=?", docKey);
                    if (c > 0) {
                        if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(CommonStringId.NoPermissionToPrintPrintedDocument, docNo.ToString()))) {
                            return;
                        }
                    }
                }
            }


            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            ReportTool.PrintReport(OfficialReceiptReportStyle, GetPaymentVoucherReportDataSource(OfficialReceiptReportStyle, docKeys), myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// Single-document receipt print. The data comes from the same builder as the voucher, and
        /// the receipt style picks the layout.
        /// </summary>
        public void PrintOfficialReceipt(long docKey, bool useDefaultReport, EmailAndFaxInfo emailInfo) {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, DocumentType.CB, docKey) > 0) {
                    if (!myUserAuthentication.AccessRight.IsAccessible(AccessRightCode.GL_CB_PRINTED_PRINT, Localizer.GetString(BaseStringId.YouHaveNoRightsToPrintPrintedDocument))) {
                        return;
                    }
                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""), AccessRightCode.GL_CB_DOC_REPORT_PRINT,
                                AccessRightCode.GL_CB_DOC_REPORT_EXPORT);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            reportInfo.EmailAndFaxInfo = emailInfo;
            ReportTool.PrintReport(OfficialReceiptReportStyle, GetPaymentVoucherReportDataSource(OfficialReceiptReportStyle, new long[] { docKey }), myDBSetting, useDefaultReport, myReportOption, reportInfo);
        }

        /// <summary>
        /// 打印账本分类列表。
        /// </summary>
        public void PrintCashTransactionListing(long[] docKeys, string detailDescription) {
            // Prints the listing with the default report and listing rights, without any
            // printed-document check.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashBookString.CashTransactionListing), AccessRightCode.GL_CB_LISTING_REPORT_PRINT,
                                AccessRightCode.GL_CB_LISTING_REPORT_EXPORT, detailDescription);
            reportInfo.UpdatePrintCountTableName = DocumentType.CB;
            ReportTool.PrintReport(ListingReportStyle, GetCashTransactionListingReportDataSource(ListingReportStyle, docKeys), myDBSetting, true, myReportOption, reportInfo);
        }

        /* sql statement */
        /// <summary>
        /// 获取GLDTL刷选后数据的SQL。
        /// </summary>
        protected string GetGLDTLDataSelectSQL() {
            // Builds the SELECT and FROM part of a GLDTL query. It sums the six amount columns and
            // lists every other column unaggregated. The result must be paired with
            // GetGLGTLDataGroupBySQL, which picks its GROUP BY list from the same four flags. A
            // null criteria is replaced by a default with both reference numbers shown and stored
            // in myCriteria, so later calls see that object.
            if (myCriteria == null) {
                myCriteria = new CashBookReportCriteria(myDBSetting);
                myCriteria.IsShowRefNo1 = true;
                myCriteria.IsShowRefNo2 = true;
            } else {
                myCriteria.DBSetting = myDBSetting;
            }

            string sql = "";
            // Four base variants come from two flags. Transaction description adds A.Description.
            // DE account adds A.DEAccNo plus the description columns from the second GLMast join,
            // C.
            if (myCriteria.IsShowTransactionDescription) {
                if (myCriteria.IsShowDEAccountDescription) {
                    sql = " SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, " +
                           " C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, " +
                           " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, " +
                           " Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, " +
                           " Sum(A.HomeCR) AS HomeCR, A.TransDate, A.Description, A.TaxType, " +
                           " A.SourceType, A.SourceKey";
                } else {
                    sql = " SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, " +
                          " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, " +
                          " Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, " +
                          " Sum(A.HomeCR) AS HomeCR, A.TransDate, A.Description, A.TaxType, " +
                          " A.SourceType, A.SourceKey";
                }
            } else {
                if (myCriteria.IsShowDEAccountDescription) {
                    sql = " SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, A.DEAccNo, " +
                              " C.Description AS DEAccDescription, C.Desc2 AS DEAccDesc2, " +
                              " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, " +
                              " Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, " +
                              " Sum(A.HomeCR) AS HomeCR, A.TransDate, A.TaxType, " +
                              " A.SourceType, A.SourceKey";
                } else {
                    sql = " SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, " +
                          " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, Sum(A.OrgDR) AS OrgDR, " +
                          " Sum(A.OrgCR) AS OrgCR, Sum(A.DR) AS DR, Sum(A.CR) AS CR, Sum(A.HomeDR) AS HomeDR, " +
                          " Sum(A.HomeCR) AS HomeCR, A.TransDate, A.TaxType, " +
                          " A.SourceType, A.SourceKey";
                }
            }
            // Optional columns are appended in the fixed order RefNo1, RefNo2, ProjNo, DeptNo. For
            // example, with RefNo1 only, the list ends with A.SourceKey, A.RefNo1, followed by the
            // FROM clause.
            if (myCriteria.IsShowRefNo1) {
                sql += ", A.RefNo1";
            }
            if (myCriteria.IsShowRefNo2) {
                sql += ", A.RefNo2";
            }
            if (myCriteria.IsShowProject) {
                sql += ", A.ProjNo";
            }
            if (myCriteria.IsShowDepartment) {
                sql += ", A.DeptNo";
            }

            // Alias C is joined only when its columns are selected. The same flag drives both, so
            // the select list and the join stay consistent.
            if (myCriteria.IsShowDEAccountDescription) {
                sql += " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) LEFT OUTER JOIN GLMast C ON (A.DEAccNo=C.AccNo)";
            } else {
                sql += " FROM GLDTL A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo)";
            }
            return sql;
        }

        /// <summary>
        /// 获取GLDTL刷选后分组数据的SQL。
        /// </summary>
        protected string GetGLGTLDataGroupBySQL() {
            // Builds the matching GROUP BY and ORDER BY text. A null criteria gets the same
            // defaults as the select builder, but in a local variable, so myCriteria stays null
            // here. Because the text starts with GROUP BY, any filtering must be placed between
            // the select text and this.
            CashBookReportCriteria c = myCriteria;
            if (c == null) {
                c = new CashBookReportCriteria(myDBSetting);
                c.IsShowRefNo1 = true;
                c.IsShowRefNo2 = true;
            } else {
                c.DBSetting = myDBSetting;
            }

            string sql = "";
            if (c.IsShowTransactionDescription) {
                if (c.IsShowDEAccountDescription) {
                    // Each variant lists exactly the unsummed columns of the matching select
                    // variant. SQL Server rejects a select column that is neither aggregated nor
                    // grouped, so the two builders must change together.
                    sql = " GROUP BY A.AccNo, B.Description, B.Desc2, A.DEAccNo, C.Description, C.Desc2, " +
                               " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, " +
                               " A.Description, A.TaxType, A.SourceType, A.SourceKey";
                } else {
                    sql = " GROUP BY A.AccNo, B.Description, B.Desc2, " +
                          " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, " +
                          " A.Description, A.TaxType, A.SourceType, A.SourceKey";
                }
            } else {
                if (c.IsShowDEAccountDescription) {
                    sql = " GROUP BY A.AccNo, B.Description, B.Desc2, A.DEAccNo, C.Description, C.Desc2, " +
                          " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, " +
                          " A.TaxType, A.SourceType, A.SourceKey";
                } else {
                    sql = " GROUP BY A.AccNo, B.Description, B.Desc2, " +
                          " A.CurrencyCode, A.CurrencyRate, A.ToHomeRate, A.TransDate, " +
                          " A.TaxType, A.SourceType, A.SourceKey";
                }
            }
            // Same optional columns in the same order as the select builder, so both lists line
            // up.
            if (c.IsShowRefNo1) {
                sql += ", A.RefNo1";
            }
            if (c.IsShowRefNo2) {
                sql += ", A.RefNo2";
            }
            if (c.IsShowProject) {
                sql += ", A.ProjNo";
            }
            if (c.IsShowDepartment) {
                sql += ", A.DeptNo";
            }
            // Sorting by SourceType and SourceKey keeps each source document's GL lines together.
            sql += " ORDER BY A.SourceType, A.SourceKey";
            return sql;
        }

        /// <summary>
        /// Returns a one-row "Report Option" table that the report shows as its header information.
        /// With criteria, each readable criterion is followed by a newline; for example, the two
        /// items "A" and "B" become "A\nB\n". Without criteria, fixed defaults are written and the
        /// two dates are left null.
        /// </summary>
        private DataTable BuildReportOption() {
            /* 创建表 */
            DataTable retVal = new DataTable("Report Option");
            retVal.Columns.Add("Criteria", typeof(string));
            retVal.Columns.Add("ShowCriteria", typeof(string));
            retVal.Columns.Add("GroupBy", typeof(string));
            retVal.Columns.Add("SortBy", typeof(string));
            retVal.Columns.Add("FromDate", typeof(DateTime));
            retVal.Columns.Add("ToDate", typeof(DateTime));

            if (myCriteria != null) {
                DataRow newDataRow = retVal.NewRow();
                string s = "";
                foreach (string simpleCriteria in myCriteria.ReadableTextArray) {
                    s += simpleCriteria + "\n";
                }
                newDataRow["Criteria"] = s;
                newDataRow["ShowCriteria"] = myCriteria.IsShowCriteria ? "Yes" : "No";
                newDataRow["GroupBy"] = myCriteria.GroupBy;
                newDataRow["SortBy"] = myCriteria.SortBy;
                newDataRow["FromDate"] = myCriteria.FromDate;
                newDataRow["ToDate"] = myCriteria.ToDate;
                retVal.Rows.Add(newDataRow);
            } else {
                DataRow newDataRow = retVal.NewRow();
                newDataRow["Criteria"] = "Default criteria";
                newDataRow["ShowCriteria"] = "Yes";
                newDataRow["GroupBy"] = "Voucher Type";
                newDataRow["SortBy"] = "Document Date";
                retVal.Rows.Add(newDataRow);
            }
            return retVal;
        }

        /// <summary>
        /// Adds ChequeNos to the master table if it is missing and fills it per document from the
        /// payment rows. One payment row yields its cheque number as is, even when empty. No
        /// payment rows leaves the value null. With several rows, each entry is "number (amount)",
        /// using PaymentMethod when the cheque number is empty. For example, cheque A1 for 100 and
        /// a CASH payment of 50 give "A1 (100), CASH (50)", with amounts as FormatCurrency renders
        /// them.
        /// </summary>
        private void GenerateChequeNos(DataTable cbTable, DataTable cbPaymentDtlTable) {
            if (!cbTable.Columns.Contains("ChequeNos")) {
                cbTable.Columns.Add("ChequeNos", typeof(string));
            }
            foreach (DataRow masterRow in cbTable.Rows) {
                long docKey = Convert.ToInt64(masterRow["DocKey"]);
                // The filter is built from a long, so the value needs no quoting.
                DataRow[] detailRows = cbPaymentDtlTable.Select(string.Format("DocKey = {0}", docKey));
                if (detailRows.Length == 1) {
                    masterRow["ChequeNos"] = detailRows[0]["ChequeNo"].ToString();
                } else if (detailRows.Length > 1) {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < detailRows.Length;i++) {
                        DataRow tmpRow = detailRows[i];
                        string tmpS;
                        if (tmpRow["ChequeNo"].ToString().Length == 0) {
                            tmpS = tmpRow["PaymentMethod"].ToString();
                        } else {
                            tmpS = tmpRow["ChequeNo"].ToString();
                        }
                        // The separator goes before every entry except the first, so the text
                        // never ends with a comma.
                        if (i > 0) {
                            sb.Append(", ");
                        }
                        sb.Append(string.Format("{0} ({1})", tmpS, myDecimalSetting.FormatCurrency(Convert.ToDecimal(tmpRow["PaymentAmt"]))));
                    }
                    masterRow["ChequeNos"] = sb.ToString();
                }
            }
        }

        /// <summary>
        /// Assembles the report DataSet, and the order of steps matters. The derived master columns
        /// must exist before the fill methods write to them. The knock-off tables are filled before
        /// they are added and related. GLSourceKey is computed before the GL tables are fetched and
        /// related. The same path serves the designer's data, through the callers.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet newDS, string dataName, bool isListingReport) {
            DocumentReportDataSet ds;
            ds = new DocumentReportDataSet(myDBSetting, dataName, "Cash Book Master", "Cash Book Detail", "Cash Book Payment Detail");

            // DataTable.Copy duplicates structure and rows. A table can belong to only one
            // DataSet, so the copies are what let these tables join ds, and the loaded DataSet is
            // left unchanged.
            ds.Tables.Add(newDS.Tables[CB_TABLENAME].Copy());
            ds.Tables.Add(newDS.Tables[CBDTL_TABLENAME].Copy());
            ds.Tables.Add(newDS.Tables[CBPAYMENTDTL_TABLENAME].Copy());
            ds.Tables.Add(newDS.Tables[CBIGDTL_TABLENAME].Copy());
            ds.Tables.Add(newDS.Tables[WITHHOLDINGTAXDOCDTL_TABLENAME].Copy());
            ds.Tables.Add(newDS.Tables[DTL_TABLENAME].Copy());

            DataTable cbTable = ds.Tables[CB_TABLENAME];
            DataTable cbDtlTable = ds.Tables[CBDTL_TABLENAME];
            DataTable cbPaymentDtlTable = ds.Tables[CBPAYMENTDTL_TABLENAME];
            DataTable cbDtlIGTable = ds.Tables[CBIGDTL_TABLENAME];
            DataTable withholdingTaxDocDtlTable = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLENAME];
            DataTable dtlTable = ds.Tables[DTL_TABLENAME];
            DataTable cbDtlKnockOffTable = null;
            DataTable cbDtlKnockOffDtlTable = null;

            GenerateChequeNos(cbTable, cbPaymentDtlTable);
            AddDebtorOrCreditorInfoColumns(cbTable);
            // Both create methods ignore the argument passed in and return a newly built table.
            cbDtlKnockOffTable = CreateKnockOffTable(cbDtlKnockOffTable);
            cbDtlKnockOffDtlTable = CreateKnockOffDetailTable(cbDtlKnockOffDtlTable);

            Common.Currency.Create(myDBSetting).AddColumnsToFillNumberWording(cbTable, "NetTotal");
            ds.Tables.Add(BuildReportOption());

            // Deposit and knock-off sources overwrite the debtor and creditor columns just added
            // by AddDebtorOrCreditorInfoColumns.
            FillInDepositInfo(cbTable);
            FillInKnockOffInfo(cbTable, cbDtlTable, cbDtlKnockOffTable, cbDtlKnockOffDtlTable);

            ds.Tables.Add(cbDtlKnockOffTable);
            ds.Tables.Add(cbDtlKnockOffDtlTable);

            CommonFunction.AddTaxDescription(myDBSetting, cbTable, cbDtlTable);

            // Every relation here passes createConstraints false, so no unique or foreign-key
            // constraints are added. Parent keys may repeat, and child rows without a parent are
            // allowed.
            DataRelation CashBookDetailKnockOff_CashBookDetailKnockOffDetailRelation = new DataRelation("CashBookDetailKnockOff_CashBookDetailKnockOffDetailRelation",
                ds.Tables[CBDTLKNOCKOFF_TABLENAME].Columns["KnockOffKey"],
                ds.Tables[CBDTLKNOCKOFFDTL_TABLENAME].Columns["KnockOffKey"], false);
            ds.Relations.Add(CashBookDetailKnockOff_CashBookDetailKnockOffDetailRelation);

            // Both CB_Detail and Detail relate to knock-off rows by DtlKey. FillInKnockOffInfo
            // stamps each knock-off row with the first detail line of its document, or with -1
            // when the document has none.
            DataRelation CashBookDetail_CashBookDetailKnockOffRelation = new DataRelation("CashBookDetail_CashBookDetailKnockOffRelation",
                ds.Tables[CBDTL_TABLENAME].Columns["DtlKey"],
                ds.Tables[CBDTLKNOCKOFF_TABLENAME].Columns["DtlKey"], false);
            ds.Relations.Add(CashBookDetail_CashBookDetailKnockOffRelation);

            DataRelation CashBookDetail_CashBookDetailKnockOffRelation1 = new DataRelation("CashBookDetail_CashBookDetailKnockOffRelation1",
                ds.Tables[DTL_TABLENAME].Columns["DtlKey"],
                ds.Tables[CBDTLKNOCKOFF_TABLENAME].Columns["DtlKey"], false);
            ds.Relations.Add(CashBookDetail_CashBookDetailKnockOffRelation1);

            // The computed tax summary is added only if ds has no table of that name yet. The
            // relation below uses whichever TaxSummary table ds then holds.
            DataTable TaxSummaryDT = CommonFunction.CalculateTaxSummary(myDBSetting, cbTable, cbDtlTable, TaxSummaryCallerType.CashBook);
            if (!ds.Tables.Contains("TaxSummary"))
                ds.Tables.Add(TaxSummaryDT);

            DataRelation CashBookTaxSummaryRelation = new DataRelation("CashBookTaxSummaryRelation",
                ds.Tables[CB_TABLENAME].Columns["DocKey"],
                ds.Tables["TaxSummary"].Columns["DocKey"], false);
            ds.Relations.Add(CashBookTaxSummaryRelation);

            // Chooses the key that the document's GL lines are stored under. If SourceType or
            // SourceKey is null, the document's own DocType and DocKey are used; otherwise the
            // source values are. The keys are joined with commas: a row with no source and DocKey
            // 15, followed by a row with SourceKey 40, gives "15,40". With no master rows the
            // string is empty.
            cbTable.Columns.Add("GLSourceType", typeof(string));
            cbTable.Columns.Add("GLSourceKey", typeof(long));
            StringBuilder docKeys = new StringBuilder();
            foreach (DataRow mRow in cbTable.Rows) {
                long sourceKey;
                if (mRow["SourceType"] == DBNull.Value || mRow["SourceKey"] == DBNull.Value) {
                    mRow["GLSourceType"] = mRow["DocType"];
                    sourceKey = (long)Convert.ToDBInt64(mRow["DocKey"]);
                } else {
                    mRow["GLSourceType"] = mRow["SourceType"];
                    sourceKey = (long)Convert.ToDBInt64(mRow["SourceKey"]);
                }
                mRow["GLSourceKey"] = sourceKey;

                if (docKeys.Length > 0) {
                    docKeys.Append(',');
                }
                docKeys.Append(sourceKey.ToString());
            }
            // The base versions of these two methods return null, and setting TableName on null
            // throws. The type returned by Create must therefore supply real tables.
            DataTable glSummaryTable = GetGLSummaryData(docKeys.ToString());
            glSummaryTable.TableName = GLSUMMARY_TABLENAME;
            DataTable glTable = GetGLDTLData(docKeys.ToString());
            glTable.TableName = GLDTL_TABLENAME;
            ds.Tables.Add(glTable);
            ds.Tables.Add(glSummaryTable);

            // Master-to-detail and master-to-payment relations join on DocKey.
            DataRelation MasterDetailRelation = new DataRelation("MasterDetailRelation",
                cbTable.Columns["DocKey"],
                cbDtlTable.Columns["DocKey"], false);
            ds.Relations.Add(MasterDetailRelation);

            DataRelation MasterPaymentDetailRelation = new DataRelation("MasterPaymentDetailRelation",
                cbTable.Columns["DocKey"],
                cbPaymentDtlTable.Columns["DocKey"], false);
            ds.Relations.Add(MasterPaymentDetailRelation);

            // Links each master to its GL lines through the GLSourceKey chosen above, matching on
            // the key column alone.
            DataRelation MasterGLDetailRelation = new DataRelation("MasterGLDetailRelation",
                cbTable.Columns["GLSourceKey"],
                ds.Tables[GLDTL_TABLENAME].Columns["SourceKey"],
                false);
            ds.Relations.Add(MasterGLDetailRelation);

            // Relates the master to the generic Detail table by DocKey, next to the CB_Detail
            // relation.
            DataRelation ItemCreditNoteMasterGLDetailRelation = new DataRelation("MasterDetailRelation1",
                cbTable.Columns["DocKey"],
                dtlTable.Columns["DocKey"],
                false);
            ds.Relations.Add(ItemCreditNoteMasterGLDetailRelation);
            // Imported-goods rows hang under their CB_Detail line through ParentDtlKey.
            DataRelation CreditNoteDetailIGRelation = new DataRelation("CashBookDetailImportedGoodsRelation",
                cbDtlTable.Columns["DtlKey"],
                cbDtlIGTable.Columns["ParentDtlKey"], false);
            ds.Relations.Add(CreditNoteDetailIGRelation);

            // Withholding tax rows relate to payment detail rows by DtlKey.
            DataRelation WithholdingTaxDocMasterRelation = new DataRelation("WithholdingTaxDocDetailRelation",
                cbPaymentDtlTable.Columns["DtlKey"],
                withholdingTaxDocDtlTable.Columns["DtlKey"],
                false);
            ds.Relations.Add(WithholdingTaxDocMasterRelation);

            ds.AddDefaultTables();
            return ds;
        }

        /// <summary>
        /// Only RS and PS sources are filled. Their invoice address lines, attention, first phone
        /// and first fax overwrite the master's columns. A null row from GetDepositDebtorCreditor,
        /// as the base version returns, leaves the row unchanged.
        /// </summary>
        private void FillInDepositInfo(DataTable cbTable) {
            foreach (DataRow cbRow in cbTable.Rows) {
                string sourceType = cbRow["SourceType"].ToString();
                if (sourceType == DocumentType.RS || sourceType == DocumentType.PS) {
                    long dockey = (long)Convert.ToDBInt64(cbRow["SourceKey"]);
                    DataRow DCRow = GetDepositDebtorCreditor(sourceType, dockey);
                    if (DCRow != null) {
                        cbRow["Address1"] = DCRow["InvAddr1"];
                        cbRow["Address2"] = DCRow["InvAddr2"];
                        cbRow["Address3"] = DCRow["InvAddr3"];
                        cbRow["Address4"] = DCRow["InvAddr4"];
                        cbRow["Attention"] = DCRow["Attention"];
                        cbRow["Phone1"] = DCRow["Phone1"];
                        cbRow["Fax1"] = DCRow["Fax1"];
                    }
                }
            }
        }

        /// <summary>
        /// Handles RP, RF, PP and PF sources. It copies debtor details for RP and RF, or creditor
        /// details for PP and PF, into the master row. It then runs two knock-off queries per
        /// source type, adding rows to the knock-off table. After all masters are done, it loads
        /// the knock-off detail rows.
        /// </summary>
        private void FillInKnockOffInfo(DataTable cbTable, DataTable cbDtlTable, DataTable cbDtlKnockOffTable, DataTable cbDtlKnockOffDtlTable) {
            foreach (DataRow cbRow in cbTable.Rows) {
                string sourceType = cbRow["SourceType"].ToString();
                if (sourceType == DocumentType.RP || sourceType == DocumentType.RF ||
                    sourceType == DocumentType.PP || sourceType == DocumentType.PF) {
                    long dockey = (long)Convert.ToDBInt64(cbRow["SourceKey"]);
                    long cbDetailKey = -1;
                    // The DtlKey used is that of the first detail row Select returns for this
                    // document, or -1 when the document has no detail rows.
                    DataRow[] drDtl = cbDtlTable.Select("DocKey = " + cbRow["DocKey"].ToString());
                    if (drDtl.Length > 0) {
                        cbDetailKey = (long)Convert.ToDBInt64(drDtl[0]["DtlKey"]);
                    } else {
                        cbDetailKey = -1;
                    }
                    // RP and RF count as receipts. This decides both the debtor or creditor lookup
                    // and whether SalesAgent or PurchaseAgent fills Agent.
                    bool isRec = sourceType == DocumentType.RP || sourceType == DocumentType.RF;
                    DataRow debtorCreditorRow;
                    if (isRec) {
                        debtorCreditorRow = GetDebtor(sourceType, dockey);
                    } else {
                        debtorCreditorRow = GetCreditor(sourceType, dockey);
                    }
                    if (debtorCreditorRow != null) {
                        cbRow["Desc2"] = debtorCreditorRow["Desc2"];
                        cbRow["Address1"] = debtorCreditorRow["Address1"];
                        cbRow["Address2"] = debtorCreditorRow["Address2"];
                        cbRow["Address3"] = debtorCreditorRow["Address3"];
                        cbRow["Address4"] = debtorCreditorRow["Address4"];
                        cbRow["PostCode"] = debtorCreditorRow["PostCode"];
                        cbRow["DeliverAddr1"] = debtorCreditorRow["DeliverAddr1"];
                        cbRow["DeliverAddr2"] = debtorCreditorRow["DeliverAddr2"];
                        cbRow["DeliverAddr3"] = debtorCreditorRow["DeliverAddr3"];
                        cbRow["DeliverAddr4"] = debtorCreditorRow["DeliverAddr4"];
                        cbRow["DeliverPostCode"] = debtorCreditorRow["DeliverPostCode"];
                        cbRow["Attention"] = debtorCreditorRow["Attention"];
                        cbRow["Phone1"] = debtorCreditorRow["Phone1"];
                        cbRow["Phone2"] = debtorCreditorRow["Phone2"];
                        cbRow["Fax1"] = debtorCreditorRow["Fax1"];
                        cbRow["Fax2"] = debtorCreditorRow["Fax2"];
                        cbRow["AreaCode"] = debtorCreditorRow["AreaCode"];
                        cbRow["Agent"] = isRec ? debtorCreditorRow["SalesAgent"] : debtorCreditorRow["PurchaseAgent"];
                    }

                    // Each template has a {0} format slot for the DtlKey column and the @DocKey
                    // and @KnockOffDocType parameters. GetCBDTLKnockOffData receives it together
                    // with dockey, a document type code and cbDetailKey. Payment knock-offs add
                    // PaidWithDiscountAmt through COALESCE: a null discount with an amount of 100
                    // gives 100, not null.
                    if (sourceType == DocumentType.RP) {
                        string sqlCmd = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.DocNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, Issue.Outstanding,
 A.DiscountAmt, A.Amount As PaidAmount, COALESCE(A.DiscountAmt,0)+COALESCE(A.Amount,0) AS PaidWithDiscountAmt, A.GainLossDate AS KnockOffDate 
From ARPaymentKnockOff A, ARInvoice Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";

                        string sqlCmd1 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.DocNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, Issue.Outstanding,
 A.DiscountAmt, A.Amount As PaidAmount, COALESCE(A.DiscountAmt,0)+COALESCE(A.Amount,0) AS PaidWithDiscountAmt, A.GainLossDate AS KnockOffDate 
From ARPaymentKnockOff A, ARDN Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";

                        GetCBDTLKnockOffData(sqlCmd, "RI", dockey, cbDetailKey, cbDtlKnockOffTable);
                        GetCBDTLKnockOffData(sqlCmd1, "RD", dockey, cbDetailKey, cbDtlKnockOffTable);
                    } else if (sourceType == DocumentType.RF) {
                        // Refund knock-offs have no discount and report Outstanding as a constant
                        // 0. OrgAmount is PaymentAmt for payments and NetTotal for credit notes.
                        string sqlCmd2 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.DocNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.PaymentAmt As OrgAmount, 0 as Outstanding,
 A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate 
From ARRefundKnockOff A, ARPayment Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        string sqlCmd3 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.DocNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, 0 as Outstanding,
 A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate 
From ARRefundKnockOff A, ARCN Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        GetCBDTLKnockOffData(sqlCmd2, "RP", dockey, cbDetailKey, cbDtlKnockOffTable);
                        GetCBDTLKnockOffData(sqlCmd3, "RC", dockey, cbDetailKey, cbDtlKnockOffTable);
                    } else if (sourceType == DocumentType.PP) {
                        // On the AP side, SupplierDocNo carries the supplier's own invoice, debit
                        // note or credit note number. The AR queries and the payment-refund
                        // queries repeat DocNo there instead.
                        string sqlCmd4 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.SupplierInvoiceNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, Issue.Outstanding,
 A.DiscountAmt, A.Amount As PaidAmount, COALESCE(A.DiscountAmt,0)+COALESCE(A.Amount,0) AS PaidWithDiscountAmt, A.GainLossDate AS KnockOffDate 
From APPaymentKnockOff A, APInvoice Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        string sqlCmd5 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.SupplierDNNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, Issue.Outstanding,
 A.DiscountAmt, A.Amount As PaidAmount, COALESCE(A.DiscountAmt,0)+COALESCE(A.Amount,0) AS PaidWithDiscountAmt, A.GainLossDate AS KnockOffDate 
From APPaymentKnockOff A, APDN Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        GetCBDTLKnockOffData(sqlCmd4, "PB", dockey, cbDetailKey, cbDtlKnockOffTable);
                        GetCBDTLKnockOffData(sqlCmd5, "PD", dockey, cbDetailKey, cbDtlKnockOffTable);
                    } else if (sourceType == DocumentType.PF) {
                        string sqlCmd6 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.DocNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.PaymentAmt As OrgAmount , 0 as Outstanding,
 A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate 
From APRefundKnockOff A, APPayment Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        string sqlCmd7 = @" Select {0} As DtlKey, A.KnockOffDocType As DocType, A.KnockOffDocKey As DocKey, A.DocKey As SourceKey, 
 Issue.DocNo, Issue.SupplierCNNo AS SupplierDocNo, Issue.DocDate, Issue.Description, Issue.NetTotal As OrgAmount, 0 as Outstanding,
 A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate 
From APRefundKnockOff A, APCN Issue
Where A.DocKey = @DocKey AND 
A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = Issue.DocKey 

";
                        GetCBDTLKnockOffData(sqlCmd6, "PP", dockey, cbDetailKey, cbDtlKnockOffTable);
                        GetCBDTLKnockOffData(sqlCmd7, "PC", dockey, cbDetailKey, cbDtlKnockOffTable);
                    }
                }
            }
            // Detail rows are fetched once for the complete knock-off table, after every master
            // has contributed its rows.
            GetCBDTLKnockOffDetailData(cbDtlKnockOffDtlTable, cbDtlKnockOffTable);
        }

        /// <summary>
        /// The parameter is overwritten at once, so the table passed in plays no part. Seq
        /// auto-increments from 0 in steps of 1, and KnockOffKey ties each row to a knock-off row.
        /// </summary>
        private static DataTable CreateKnockOffDetailTable(DataTable cbDtlKnockOffDtlTable) {
            cbDtlKnockOffDtlTable = new DataTable(CBDTLKNOCKOFFDTL_TABLENAME);
            cbDtlKnockOffDtlTable.Columns.Add(new DataColumn("KnockOffKey", typeof(long)));
            DataColumn c;
            c = cbDtlKnockOffDtlTable.Columns.Add("Seq", typeof(long));
            c.AutoIncrement = true;
            c.AutoIncrementSeed = 0;
            cbDtlKnockOffDtlTable.Columns.Add("DocType", typeof(string));
            cbDtlKnockOffDtlTable.Columns.Add("DocKey", typeof(long));
            cbDtlKnockOffDtlTable.Columns.Add("DocNo", typeof(string));
            cbDtlKnockOffDtlTable.Columns.Add("DocDate", typeof(DateTime));
            cbDtlKnockOffDtlTable.Columns.Add("Description", typeof(string));
            cbDtlKnockOffDtlTable.Columns.Add("OrgAmount", typeof(decimal));
            cbDtlKnockOffDtlTable.Columns.Add("PaidAmount", typeof(decimal));
            cbDtlKnockOffDtlTable.Columns.Add("KnockOffDate", typeof(DateTime));
            return cbDtlKnockOffDtlTable;
        }

        /// <summary>
        /// KnockOffKey auto-increments from 0 in steps of 1, giving 0, 1, 2 for the first three
        /// rows. The detail relation joins on it.
        /// </summary>
        private static DataTable CreateKnockOffTable(DataTable cbDtlKnockOffTable) {
            cbDtlKnockOffTable = new DataTable(CBDTLKNOCKOFF_TABLENAME);
            DataColumn c = cbDtlKnockOffTable.Columns.Add("KnockOffKey", typeof(long));
            c.AutoIncrement = true;
            c.AutoIncrementSeed = 0;
            cbDtlKnockOffTable.Columns.Add("DtlKey", typeof(long));
            cbDtlKnockOffTable.Columns.Add("DocType", typeof(string));
            cbDtlKnockOffTable.Columns.Add("DocKey", typeof(long));
            cbDtlKnockOffTable.Columns.Add("SourceKey", typeof(long));
            cbDtlKnockOffTable.Columns.Add("DocNo", typeof(string));
            cbDtlKnockOffTable.Columns.Add("SupplierDocNo", typeof(string));
            cbDtlKnockOffTable.Columns.Add("DocDate", typeof(DateTime));
            cbDtlKnockOffTable.Columns.Add("Description", typeof(string));
            cbDtlKnockOffTable.Columns.Add("OrgAmount", typeof(decimal));
            cbDtlKnockOffTable.Columns.Add("Outstanding", typeof(decimal));
            cbDtlKnockOffTable.Columns.Add("PaidAmount", typeof(decimal));
            cbDtlKnockOffTable.Columns.Add("KnockOffDate", typeof(DateTime));
            return cbDtlKnockOffTable;
        }

        /// <summary>
        /// Adds 18 contact and address columns to the master table. DataColumnCollection.Add throws
        /// on a duplicate name, so the loaded master table must not already contain them, and the
        /// method can run only once per table.
        /// </summary>
        private static void AddDebtorOrCreditorInfoColumns(DataTable cbTable) {
            cbTable.Columns.Add("Desc2", typeof(string));
            cbTable.Columns.Add("Address1", typeof(string));
            cbTable.Columns.Add("Address2", typeof(string));
            cbTable.Columns.Add("Address3", typeof(string));
            cbTable.Columns.Add("Address4", typeof(string));
            cbTable.Columns.Add("PostCode", typeof(string));
            cbTable.Columns.Add("DeliverAddr1", typeof(string));
            cbTable.Columns.Add("DeliverAddr2", typeof(string));
            cbTable.Columns.Add("DeliverAddr3", typeof(string));
            cbTable.Columns.Add("DeliverAddr4", typeof(string));
            cbTable.Columns.Add("DeliverPostCode", typeof(string));
            cbTable.Columns.Add("Attention", typeof(string));
            cbTable.Columns.Add("Phone1", typeof(string));
            cbTable.Columns.Add("Phone2", typeof(string));
            cbTable.Columns.Add("Fax1", typeof(string));
            cbTable.Columns.Add("Fax2", typeof(string));
            cbTable.Columns.Add("AreaCode", typeof(string));
            cbTable.Columns.Add("Agent", typeof(string));
        }

        /// <summary>
        /// Prepares the designer's data in the same way as real data, starting from the DataSet
        /// that LoadReportDesignerDataSource supplies.
        /// </summary>
        public object GetReportDesignerDataSource(string reportDataName) {
            DataSet nullDataSet = LoadReportDesignerDataSource();
            return PreparingReportDataSet(nullDataSet, reportDataName, false);
        }

        public object GetCashTransactionListingReportDesignerDataSource(string reportDataName) {
            DataSet nullDataSet = LoadReportDesignerDataSource();
            return PreparingReportDataSet(nullDataSet, reportDataName, true);
        }

        /// <summary>
        /// The shared path for every public data-source getter: load the DataSet for the keys, then
        /// prepare it.
        /// </summary>
        private object GetReportDataSource(string reportDataName, long[] docKeys, bool isListingReport) {
            DataSet ds = LoadReportDataSource(docKeys);
            return PreparingReportDataSet(ds, reportDataName, isListingReport);
        }

        public object GetPaymentVoucherReportDataSource(string reportDataName, long[] docKeys) {
            return GetReportDataSource(reportDataName, docKeys, false);
        }

        public object GetOfficialReceiptReportDataSource(string reportDataName, long[] docKeys) {
            return GetReportDataSource(reportDataName, docKeys, false);
        }

        public object GetCashTransactionListingReportDataSource(string reportDataName, long[] docKeys) {
            return GetReportDataSource(reportDataName, docKeys, true);
        }

        /// <summary>
        /// The base versions of both searches return 0 and leave resultTable untouched.
        /// </summary>
        public virtual int BasicSearch(string columnSQL, DataTable resultTable, string MultiSelectColumnName) {
            return 0;
        }

        public virtual int AdvanceSearch(AdvancedCashBookCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName) {
            return 0;
        }

        /// <summary>
        /// Data hooks. Here they do nothing or return null, 0 or an empty string, so the report
        /// path gets data only where a derived type overrides them.
        /// </summary>
        protected virtual void GetGLDTLData(string sourceType, long sourceKey, DataTable table) {
        }

        protected virtual DataTable GetGLDTLData(string docKeys) {
            return null;
        }

        protected virtual void GetGLSummaryData(string sourceType, long sourceKey, DataTable table) {
        }

        protected virtual DataTable GetGLSummaryData(string docKeys) {
            return null;
        }

        protected virtual void GetCBDTLKnockOffData(string sqlCmdText, string knockOffDocType, long dockey, long dtlKey, DataTable table) {
        }

        /// <summary>
        /// For each knock-off row, passes its keys to GetCBDTLKnockOffDTLData, with the row's
        /// DocType given both as the knock-off type and as the document type.
        /// </summary>
        protected void GetCBDTLKnockOffDetailData(DataTable detailTable, DataTable knockOffTable) {
            foreach (DataRow row in knockOffTable.Rows) {
                long knockOffKey = Convert.ToInt64(row["KnockOffKey"]);
                long docKey = Convert.ToInt64(row["DocKey"]);
                string docType = row["DocType"].ToString();
                long sourceKey = Convert.ToInt64(row["SourceKey"]);
                GetCBDTLKnockOffDTLData(docType, knockOffKey, docKey, docType, sourceKey, detailTable);
            }
        }

        protected virtual void GetCBDTLKnockOffDTLData(string knockOffDocType, long knockOffKey, long docKey, string docType, long sourceKey, DataTable detailTable) {
        }

        protected virtual DataRow GetCreditor(string docType, long dockey) {
            return null;
        }

        protected virtual DataRow GetDebtor(string docType, long docKey) {
            return null;
        }

        protected virtual DataRow GetDepositDebtorCreditor(string docType, long docKey) {
            return null;
        }

        protected virtual DataSet LoadReportDesignerDataSource() {
            return null;
        }

        protected virtual DataSet LoadReportDataSource(string dockeys) {
            return null;
        }

        protected virtual DataSet LoadReportDataSource(long[] docKeys) {
            return null;
        }

        /// <summary>
        /// Returns an empty string here, so the refusal message in ExportByReportName names no
        /// document unless this is overridden.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey) {
            return "";
        }

        /// <summary>
        /// Builds the email subject and PDF file name from the document's DealWith, DocNo and
        /// DocDate. A missing document yields an empty EmailAndFaxInfo. CashPayment maps to PV and
        /// every other type to OR. For example, a payment voucher numbered X1 for Supplier A gives
        /// the subject "&lt;type&gt; X1, dated &lt;date&gt;, for Supplier A", and the file name is
        /// the same text without the date.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting, CashBookType cbType) {
            String selectCmdText = @"Select A.DealWith As Name, A.DocNo, A.DocDate From CB A WHERE A.DocKey = ?";

            System.Data.DataRow dr = dbSetting.GetFirstDataRow(selectCmdText, docKey);
            if (dr == null) {
                return new EmailAndFaxInfo();
            }

            string docType;
            if (cbType == CashBookType.CashPayment) {
                docType = DocumentType.PV;
            } else {
                docType = DocumentType.OR;
            }

            EmailAndFaxInfo emailInfo = new EmailAndFaxInfo();
            emailInfo.Subject = string.Format("{0} {1}, dated {2}, for {3}",
                            DocumentType.ToLocalizedString(docType),
                            dr["DocNo"].ToString(),
                            GeneralSetting.GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(dr["DocDate"])),
                            dr["Name"].ToString());
            string fileName = string.Format("{0} {1} for {2}",
                            DocumentType.ToLocalizedString(docType),
                            dr["DocNo"].ToString(),
                            dr["Name"].ToString());
            // The file name goes through ConvertToValidFilename, because DocNo and DealWith text
            // become part of the attachment name.
            emailInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(fileName);
            return emailInfo;
        }
    }
}
