/*
 * Defines the serial-number validation errors the module raises, each a
 * StandardApplicationException whose text comes from a SerialNumber2StringId entry. Two patterns
 * are used. Some classes localize their text once in the constructor and hand it to the base. The
 * others pass an empty string to the base, keep their arguments in fields, and override Message so
 * the text is looked up through Localizer each time it is read. The quantity and consignment
 * classes choose between a short and a long message depending on whether a location was given, and
 * InvalidDateException also reads general settings to print the allowed date range.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2
{
    public class ChangeItemCodeWhenSNAldTransferedException : StandardApplicationException
    {
        /// <summary>
        /// The base message is empty, so this stored serial number is the only input Message has
        /// for building the text.
        /// </summary>
        private string mySN = "";

        public ChangeItemCodeWhenSNAldTransferedException(string sn)
            : base("")
        {
           mySN = sn;
        }

        /// <summary>
        /// The text is built when Message is read, not in the constructor, so it uses whatever
        /// Localizer returns at that moment.
        /// </summary>
        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberHasTransfered_CannotChange, mySN);
            }
        }
    }

    public class SNAlreadyExistException : StandardApplicationException
    {
        /// <summary>
        /// Same deferred pattern: the stored serial number is the single parameter of the localized
        /// text.
        /// </summary>
        private string mySN = "";

        public SNAlreadyExistException(string sn)
            : base("")
        {
           mySN = sn;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberExist_Param, mySN);
            }
        }
    }

    /// <summary>
    /// Stores one serial number for the not-exist message. Unlike most classes here, its name has
    /// no Exception suffix, so searching by suffix will miss it.
    /// </summary>
    public class SNNotExistForTransfer : StandardApplicationException
    {
        private string mySN = "";

        public SNNotExistForTransfer(string sn)
            : base("")
        {
           mySN = sn;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist_Param, mySN);
            }
        }
    }

    public class SNAlreadySoldException : StandardApplicationException
    {
        /// <summary>
        /// The serial number is formatted into ErrorMessage_SerialNumberUsed_Param only when
        /// Message is read.
        /// </summary>
        private string mySN = "";

        public SNAlreadySoldException(string sn)
            : base("")
        {
            mySN = sn;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberUsed_Param, mySN);
            }
        }
    }

    public class SNNoSamePrefixException : StandardApplicationException
    {
        /// <summary>
        /// Both ends of the range are kept so the message can quote start and end as its two
        /// parameters, in that order.
        /// </summary>
        private string myStartSN = "";
        private string myEndSN = "";

        public SNNoSamePrefixException(string startSN, string endSN)
            : base("")
        {
            myStartSN = startSN;
            myEndSN = endSN;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_PrefixNotSameofSerialNumber, myStartSN, myEndSN);
            }
        }
    }

    /// <summary>
    /// Takes no arguments, so the text is localized once at construction and passed to the base.
    /// Message is not overridden.
    /// </summary>
    public class SNStartLargeThanEndException : StandardApplicationException
    {
        public SNStartLargeThanEndException()
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_StartSNLargerThanEndSN))
        {
        }
    }
    

    /// <summary>
    /// Like the class above, the quantity message is fixed when the exception is constructed.
    /// </summary>
    public class SNQtyLessThanOneException : StandardApplicationException
    {
        public SNQtyLessThanOneException()
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_QtyMustLargerThanZero))
        {
        }
    }

    /// <summary>
    /// Eagerly localized with no parameters, like the two classes above.
    /// </summary>
    public class MissingSNTransactionException : StandardApplicationException
    {
        public MissingSNTransactionException()
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_MissingSerialNumberTransaction))
        {
        }
    }
    

    /// <summary>
    /// Mirrors SNNoSamePrefixException, but reports start and end serials of unequal length through
    /// a different string id.
    /// </summary>
    public class SNStartAndEndLengthNoSameException : StandardApplicationException
    {
        private string myStartSN = "";
        private string myEndSN = "";

        public SNStartAndEndLengthNoSameException(string startSN, string endSN)
            : base("")
        {
            myStartSN = startSN;
            myEndSN = endSN;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SizeNotSameofSerialNumber, myStartSN, myEndSN);
            }
        }
    }

    /// <summary>
    /// Localized at construction with three parameters in this order: serial number, item code,
    /// then location.
    /// </summary>
    public class SNAldExistInAnotherLocationException : StandardApplicationException
    {
        public SNAldExistInAnotherLocationException (string startSN, string itemCode, string location)
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeAssociatedWithLocation, startSN, itemCode, location))
        {
        }
    }

    /// <summary>
    /// Same as the location variant, with the batch number as the third parameter.
    /// </summary>
    public class SNAldExistInAnotherBatchException : StandardApplicationException
    {
        public SNAldExistInAnotherBatchException(string startSN, string itemCode, string batchNo)
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeAssociatedWithBatchNo, startSN, itemCode, batchNo))
        {
        }
    }

    public class InvalidNonGoodsReturnSN : StandardApplicationException
    {
        public InvalidNonGoodsReturnSN(string itemCode)
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidNonGoodsReturnSN, itemCode))
        {
        }
    }

    /// <summary>
    /// The parameter order is item code first, then serial number, which is the reverse of
    /// InvalidSerialNumberQtyException's constructors.
    /// </summary>
    public class InvalidSerialNumberDoesNotExistException : StandardApplicationException
    {
        public InvalidSerialNumberDoesNotExistException(string itemCode, string serialNumber)
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNOfItemCodeNotExist, itemCode, serialNumber))
        {
        }
    }

    public class InvalidNoRightToIssueDoesNotExistSNException : StandardApplicationException
    {
        public InvalidNoRightToIssueDoesNotExistSNException(string itemCode, string serialNumber)
            : base(Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidNoRightToIssueUnexistSN, itemCode, serialNumber))
        {
        }
    }

    public class InvalidSerialNumberQtyException : StandardApplicationException
    {
        /// <summary>
        /// These fields default to "" so that the two-argument constructor leaves batch and
        /// location blank instead of null.
        /// </summary>
        private string mySerialNo = "";
        private string myItemCode = "";
        private string myBatchNo = "";
        private string myLocation = "";

        public InvalidSerialNumberQtyException(string sn, string itemcode, string batchNo, string location)
            : base("")
        {
            mySerialNo = sn;
            myItemCode = itemcode;
            myBatchNo = batchNo;
            myLocation = location;
        }

        /// <summary>
        /// Leaves myBatchNo and myLocation at "", which sends Message down the short two-parameter
        /// branch.
        /// </summary>
        public InvalidSerialNumberQtyException(string sn, string itemcode)
            : base("")
        {
            mySerialNo = sn;
            myItemCode = itemcode;
        }

        public override string Message
        {
            get
            {
                // A location that is empty or all whitespace selects the short form. Otherwise all
                // four values are used, with location placed before batch number even though the
                // constructor takes batch first. For example, ("S1","IT","B1","L1") formats as S1,
                // IT, L1, B1.
                if (myLocation.Trim().Length == 0)
                {
                    return Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidQtyForSNOfItemCode, mySerialNo, myItemCode);
                }
                else
                {
                    return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SNOfItemCodeWithLocationAndBatchNoExist, mySerialNo, myItemCode, myLocation, myBatchNo);
                }
            }
        }
    }

    /// <summary>
    /// Same two-form structure as InvalidSerialNumberQtyException, using the consignment-quantity
    /// string ids.
    /// </summary>
    public class InvalidSerialNoConsignmentQtyException : StandardApplicationException
    {
        private string mySerialNo = "";
        private string myItemCode = "";
        private string myBatchNo = "";
        private string myLocation = "";

        public InvalidSerialNoConsignmentQtyException(string sn, string itemcode, string batchNo, string location)
            : base("")
        {
            mySerialNo = sn;
            myItemCode = itemcode;
            myBatchNo = batchNo;
            myLocation = location;
        }

        public InvalidSerialNoConsignmentQtyException(string sn, string itemcode)
            : base("")
        {
            mySerialNo = sn;
            myItemCode = itemcode;
        }

        public override string Message
        {
            get
            {
                // A blank location gives the serial-and-item message. A non-blank one adds
                // location and then batch number.
                if (myLocation.Trim().Length == 0)
                {
                    return Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidConsignmentQty, mySerialNo, myItemCode);
                }
                else
                {
                    return Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidConsignmentQtyOfItemCodeWithLocationAndBatchNo, mySerialNo, myItemCode, myLocation, myBatchNo);
                }
            }
        }
    }

    public class InvalidSerialNumberForLocationChangingException : StandardApplicationException
    {
        /// <summary>
        /// Read only by Message, which formats it into the save-aborted not-exist text.
        /// </summary>
        private string mySerialNo = "";

        public InvalidSerialNumberForLocationChangingException(string sn)
            : base("")
        {
            mySerialNo = sn;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberNotExist_SaveAborted, mySerialNo);
            }
        }
    }

    public class SNAldPostToConsignmentException : StandardApplicationException
    {
        /// <summary>
        /// Stored for the posted-to-consignment message, which is resolved on each read of Message.
        /// </summary>
        private string mySerialNo = "";

        public SNAldPostToConsignmentException(string sn)
            : base("")
        {
            mySerialNo = sn;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_SerialNumberPosted_SaveAborted, mySerialNo);
            }
        }
    }

    public class NotAllSNQtyIsZeroException : StandardApplicationException
    {
        /// <summary>
        /// The item code is the only parameter of the quantity-mismatch message.
        /// </summary>
        private string myItemCode = "";

        public NotAllSNQtyIsZeroException(string itemCode)
            : base("")
        {
            myItemCode = itemCode;
        }

        public override string Message
        {
            get
            {
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_QtyOfSNMustSameWithQtyOfDoc_SaveAborted, myItemCode);
            }
        }
    }

    /// <summary>
    /// Reports a serial number or range together with the lowest and highest dates SQL accepts,
    /// formatted through the general settings of the database.
    /// </summary>
    public class InvalidDateException : StandardApplicationException
    {
        private string myStartSN = "";
        private string myEndSN = "";
        private string myDateType = "";
        private CYDETOR.Data.DBSetting myDBSetting;
        private TelroNex.Settings.GeneralSetting myGeneralSetting;

        public InvalidDateException(CYDETOR.Data.DBSetting dbSetting, string startSN, string endSn, string dateType)
            : base("")
        {
            myStartSN = startSN;
            myEndSN = endSn;
            myDateType = dateType;
            myDBSetting = dbSetting;
            // Settings are fetched here, so the lookup runs when the exception is constructed, and
            // Message only formats dates with them.
            myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
         
        }

        public override string Message
        {
            get
            {
                string snString = "";

                // An end serial that is null or blank reduces the text to the start serial alone.
                // Otherwise, for example, "A001" and "A010" become "A001 - A010".
                if (myEndSN != null && myEndSN.Trim().Length > 0)
                {
                    snString = string.Format("{0} - {1}", myStartSN, myEndSN);
                }
                else
                {
                    snString = myStartSN;
                }
                // Parameters are passed in this order: date type, serial text, then
                // AppConst.MinSqlDateTime and MaxSqlDateTime formatted as dates.
                return Localizer.GetString(SerialNumber2StringId.ErrorMessage_InvalidForSerialNumber, myDateType, snString, myGeneralSetting.FormatDate(TelroNex.Const.AppConst.MinSqlDateTime), myGeneralSetting.FormatDate(TelroNex.Const.AppConst.MaxSqlDateTime));
            }
        }
    }
}
