/*
 * Defines the exceptions raised when serial-number data fails validation. Each one derives from
 * StandardApplicationException and carries a localized message keyed by a SerialNumber2StringId
 * value. Two patterns appear. In the first, a class passes an empty string to the base
 * constructor, keeps serial numbers or codes in private fields, and overrides Message so the text
 * is built each time it is read. In the second, a class builds the localized text once in its
 * constructor and hands it to the base. The quantity classes choose a short or long message
 * depending on whether a location was given, and InvalidDateException uses the general settings to
 * format the allowed date range.
 */
#region Using

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UI;
using CYDETOR.Misc;
using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.SerialNumber2 {
    #region ChangeItemCodeWhenSNAldTransferedException
    /// <summary>
    /// Raised with the serial number whose item code may not change. The base gets an empty message
    /// because the real text comes from the Message override.
    /// </summary>
    public class ChangeItemCodeWhenSNAldTransferedException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySN = "";
        public ChangeItemCodeWhenSNAldTransferedException(string sn)
            : base("") {
            mySN = sn;
        }
        /// <summary>
        /// Looks up the localized string on every read and fills in the stored serial number, so
        /// the text is produced when Message is read, not when the exception is constructed.
        /// </summary>
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberHasTransfered_CannotChange, mySN); }
        }
    }
    #endregion

    #region SNAlreadyExistException
    /// <summary>
    /// Same lazy-message pattern, with the serial number placed into the
    /// ErrorMessage_SerialNumberExist_Param string.
    /// </summary>
    public class SNAlreadyExistException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySN = "";
        public SNAlreadyExistException(string sn)
            : base("") {
            mySN = sn;
        }
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExist_Param, mySN); }
        }
    }
    #endregion

    #region SNNotExistForTransfer
    public class SNNotExistForTransfer : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySN = "";
        public SNNotExistForTransfer(string sn)
            : base("") {
            mySN = sn;
        }
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist_Param, mySN); }
        }
    }
    #endregion

    #region SNAlreadySoldException
    public class SNAlreadySoldException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySN = "";
        public SNAlreadySoldException(string sn)
            : base("") {
            mySN = sn;
        }
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberUsed_Param, mySN); }
        }
    }
    #endregion

    #region SNNoSamePrefixException
    /// <summary>
    /// Carries both ends of a serial-number range. The Message override passes the start first and
    /// the end second as the two format arguments.
    /// </summary>
    public class SNNoSamePrefixException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string myStartSN = "";
        private string myEndSN = "";
        public SNNoSamePrefixException(string startSN,string endSN)
            : base("") {
            myStartSN = startSN;
            myEndSN=endSN;
        }
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_PrefixNotSameofSerialNumber, myStartSN,myEndSN);}
        }
    }
    #endregion

    #region SNStartLargeThanEndException
    /// <summary>
    /// Takes no arguments, so the localized text is resolved once in the constructor and kept by
    /// the base as a fixed message.
    /// </summary>
    public class SNStartLargeThanEndException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public SNStartLargeThanEndException()
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_StartSNLargerThanEndSN)) {
        }
    }
    #endregion

    #region SNQtyLessThanOneException
    public class SNQtyLessThanOneException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public SNQtyLessThanOneException()
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_QtyMustLargerThanZero)) {
        }
    }
    #endregion

    #region MissingSNTransactionException
    public class MissingSNTransactionException:CYDETOR.TelroNex.ContextException.StandardApplicationException{
        public MissingSNTransactionException()
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_MissingSerialNumberTransaction)) {
        }
    }
    #endregion

    #region SNStartAndEndLengthNoSameException
    /// <summary>
    /// Like SNNoSamePrefixException, it stores the start and end serial numbers and formats them,
    /// start first, into the size-mismatch string when Message is read.
    /// </summary>
    public class SNStartAndEndLengthNoSameException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string myStartSN = "";
        private string myEndSN = "";
        public SNStartAndEndLengthNoSameException(string startSN, string endSN)
            : base("") {
            myStartSN = startSN;
            myEndSN = endSN;
        }
        public override string Message {
            get { return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SizeNotSameofSerialNumber, myStartSN, myEndSN); }
        }
    }
    #endregion

    #region SNAldExistInAnotherLocationException
    /// <summary>
    /// Builds its message eagerly from serial number, item code and location, in that order. The
    /// base keeps that text, so no Message override is needed.
    /// </summary>
    public class SNAldExistInAnotherLocationException : CYDETOR.TelroNex.ContextException.StandardApplicationException {

        public SNAldExistInAnotherLocationException(string startSN, string itemCode, string location)
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeAssociatedWithLocation, startSN, itemCode, location)) {
        }
    }
    #endregion

    #region SNAldExistInAnotherBatchException
    /// <summary>
    /// Same eager pattern as the location variant, with the batch number as the third format
    /// argument.
    /// </summary>
    public class SNAldExistInAnotherBatchException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
       
        public SNAldExistInAnotherBatchException(string startSN, string itemCode, string batchNo)
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeAssociatedWithBatchNo, startSN, itemCode, batchNo)) {
        }
    }
    #endregion

    #region InvalidNonGoodsReturnSN
    public class InvalidNonGoodsReturnSN : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public InvalidNonGoodsReturnSN(string itemCode)
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidNonGoodsReturnSN, itemCode)) {
        }
    }
    #endregion

    #region InvalidSerialNumberDoesNotExistException
    /// <summary>
    /// The item code is passed before the serial number, both in the constructor and as format
    /// arguments.
    /// </summary>
    public class InvalidSerialNumberDoesNotExistException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public InvalidSerialNumberDoesNotExistException(string itemCode, string serialNumber)
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNOfItemCodeNotExist, itemCode, serialNumber)) {
        }
    }
    #endregion

    #region InvalidNoRightToIssueDoesNotExistSNException
    public class InvalidNoRightToIssueDoesNotExistSNException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        public InvalidNoRightToIssueDoesNotExistSNException(string itemCode, string serialNumber)
            : base(CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidNoRightToIssueUnexistSN, itemCode, serialNumber)) {
        }
    }
    #endregion

    #region InvalidSerialNumberQtyException
    /// <summary>
    /// Describes a serial number whose quantity is invalid for an item, optionally narrowed to a
    /// batch and location. The message chosen depends on which constructor was used.
    /// </summary>
    public class InvalidSerialNumberQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySerialNo = "";
        private string myItemCode = "";
        private string myBatchNo = "";
        private string myLocation = "";

        public InvalidSerialNumberQtyException(string sn, string itemcode, string batchNo, string location)
            : base("") {
            mySerialNo = sn;
            myItemCode = itemcode;
            myBatchNo = batchNo;
            myLocation = location;
        }
        /// <summary>
        /// Leaves myBatchNo and myLocation at their empty defaults, and that is what steers Message
        /// to the two-argument text.
        /// </summary>
        public InvalidSerialNumberQtyException(string sn, string itemcode)
            : base("") {
            mySerialNo = sn;
            myItemCode = itemcode;
        }
        public override string Message {
            get {
                // A blank location selects the item-only string. For example, "  " trims to length
                // 0 and gives the two-argument text, while "WH1" gives the four-argument text.
                // Note that the location is passed before the batch number, the reverse of the
                // constructor's order.
                if (myLocation.Trim().Length==0)
                    return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNOfItemCode, mySerialNo, myItemCode);    
                else
                    return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeWithLocationAndBatchNoExist, mySerialNo, myItemCode, myLocation, myBatchNo);    
            }
        }
    }
    #endregion
    #region InvalidSerialNoConsignmentQtyException
    /// <summary>
    /// Mirrors InvalidSerialNumberQtyException for consignment quantities. It has the same pair of
    /// constructors and the same blank-location rule for choosing between the two consignment
    /// strings.
    /// </summary>
    public class InvalidSerialNoConsignmentQtyException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySerialNo = "";
        private string myItemCode = "";
        private string myBatchNo = "";
        private string myLocation = "";

        public InvalidSerialNoConsignmentQtyException(string sn, string itemcode, string batchNo, string location)
            : base("") {
            mySerialNo = sn;
            myItemCode = itemcode;
            myBatchNo = batchNo;
            myLocation = location;
        }
        public InvalidSerialNoConsignmentQtyException(string sn, string itemcode)
            : base("") {
            mySerialNo = sn;
            myItemCode = itemcode;
        }
        public override string Message {
            get {
                if (myLocation.Trim().Length == 0)
                    return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidConsignmentQty, mySerialNo, myItemCode);
                else
                    return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidConsignmentQtyOfItemCodeWithLocationAndBatchNo, mySerialNo, myItemCode, myLocation, myBatchNo);
            }
        }
    }
    #endregion
    #region InvalidSerialNumberForLocationChangingException
    public class InvalidSerialNumberForLocationChangingException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySerialNo = "";

        public InvalidSerialNumberForLocationChangingException(string sn)
            : base("") {
            mySerialNo = sn;
        }
        public override string Message {
            get {
                return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist_SaveAborted, mySerialNo);
            }
        }
    }
    #endregion
    #region SNAldPostToConsignmentException
    public class SNAldPostToConsignmentException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string mySerialNo = "";

        public SNAldPostToConsignmentException(string sn)
            : base("") {
            mySerialNo = sn;
        }
        public override string Message {
            get {
                return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberPosted_SaveAborted, mySerialNo);
            }
        }
    }
    #endregion

    #region NotAllSNQtyIsZeroException
    /// <summary>
    /// Takes only the item code, so this message names no serial number.
    /// </summary>
    public class NotAllSNQtyIsZeroException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string myItemCode = "";

        public NotAllSNQtyIsZeroException(string itemCode)
            : base("") {
            myItemCode = itemCode;
        }
        public override string Message {
            get {
                return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_QtyOfSNMustSameWithQtyOfDoc_SaveAborted, myItemCode);
            }
        }
    }
    #endregion

    #region InvalidDateException
    /// <summary>
    /// Reports a serial number or range whose date of the given type is rejected. The message also
    /// shows the earliest and latest dates from AppConst, formatted through the database's general
    /// settings.
    /// </summary>
    public class InvalidDateException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
        private string myStartSN = "";
        private string myEndSN = "";
        private string myDateType = "";
        private CYDETOR.Data.DBSetting myDBSetting;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

        public InvalidDateException(CYDETOR.Data.DBSetting dbSetting, string startSN, string endSn, string dateType)
            : base("") {
            myStartSN = startSN;
            myEndSN = endSn;
            myDateType = dateType;
            myDBSetting = dbSetting;
            // The general setting is fetched here, at construction, so Message can format dates
            // later without another lookup.
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
        }
        public override string Message {
            get {
                string sn;
                // Shows a range only when the end serial number is present and not blank. Start
                // "S001" with end "S010" becomes "S001 - S010", while a null or blank end shows
                // just "S001".
                if (myEndSN != null && myEndSN.Trim().Length > 0)
                    sn = string.Format("{0} - {1}",myStartSN,myEndSN);
                else
                    sn = myStartSN;
                // The arguments are passed in the order: date type, serial text, formatted
                // MinSqlDateTime, formatted MaxSqlDateTime.
                return CYDETOR.Localization.Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidForSerialNumber,
                    myDateType, sn, myGeneralSetting.FormatDate(CYDETOR.TelroNex.Const.AppConst.MinSqlDateTime),
                                   myGeneralSetting.FormatDate(CYDETOR.TelroNex.Const.AppConst.MaxSqlDateTime));
            }
        }
    }
    #endregion
}
