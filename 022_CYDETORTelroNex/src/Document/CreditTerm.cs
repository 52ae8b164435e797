using System;
using System.Text;

namespace CYDETOR.TelroNex.Document
{
    /// <summary>
    /// Represents a credit term.
    /// </summary>
    public class CreditTerm
    {
        /// <summary>
        /// One of Cash, COD, DueInNumberOfDays or DueOnNextMonth; it decides which of the other
        /// fields GetDueDate and ToString read.
        /// </summary>
        private CreditTermType myCreditTermType;
        private int myDays;
        /// <summary>
        /// -1 means no early-payment discount. ToString prints a discount only when both the days
        /// and the percent are above zero.
        /// </summary>
        private int myDiscountDays = -1;
        private decimal myDiscountPercent = -1;
        private int myNumOfMonths = 1;

        /// <summary>
        /// Initialize the instance of CreditTerm with no credit term.
        /// </summary>
        public CreditTerm()
        {
            // An empty term string also parses to COD, so a default instance and CreditTerm("")
            // behave the same.
            myCreditTermType = CreditTermType.COD;
        }

        /// <summary>
        /// Initialize the instance of CreditTerm with an SQL account
        /// credit term string.
        /// </summary>
        /// <param name="termString">An SQL Account credit term string,
        /// such as 'Cash', 'COD', 'Net 30 days', etc.</param>
        public CreditTerm(String termString)
        {
            myCreditTermType = CreditTermType.COD;
            this.ParseTermString(termString);
        }

        /// <summary>
        /// Initialize the instance of CreditTerm with a number of days.
        /// </summary>
        /// <param name="dueInNumberOfDays">Number of days until due date.</param>
        public CreditTerm(int dueInNumberOfDays)
        {
            // Zero or negative days are kept as DueInNumberOfDays here, while ParseTermString
            // turns a day count of zero or less into COD.
            myCreditTermType = CreditTermType.DueInNumberOfDays;
            myDays = dueInNumberOfDays;
        }

        /// <summary>
        /// Set CreditTerm property with the SQL Account credit term string.
        /// </summary>
        /// <param name="termString">An SQL Account credit term string,
        /// such as 'Cash', 'C.O.D.', 'Net 30 days', etc.</param>
        /// <returns>True if parsed successful. False otherwise.</returns>
        public bool ParseTermString(String termString)
        {
            bool result = true;

            // termString must not be null, because Trim is called on it directly.
            termString = termString.Trim();
            if ((termString == "") || (String.Compare(termString, "C.O.D.", true) == 0))
            {
                myCreditTermType = CreditTermType.COD;
            }
            else if (String.Compare(termString, "Cash", true) == 0)
            {
                myCreditTermType = CreditTermType.Cash;
            }
            else
            {
                // Text before the first comma is the discount part. For example, "2% 10, Net 30
                // days" gives percent 2, discount days 10 and leaves "Net 30 days".
                int index = termString.IndexOf(",");
                // Both discount fields are reset, so a term without a comma drops any discount
                // from an earlier parse.
                myDiscountPercent = -1;
                myDiscountDays = -1;
                
                if (index >= 0)
                {
                    String discountString = termString.Substring(0, index);
                    termString = termString.Substring(index + 1);
                    termString = termString.TrimStart(null);

                    int commaIndex = discountString.IndexOf("%");
                    decimal discountPercent;
                    if (commaIndex >= 0)
                    {
                        if (Decimal.TryParse(discountString.Substring(0, commaIndex), out discountPercent))
                        {
                            this.myDiscountPercent = discountPercent;
                        }
                    }

                    int discountDays;
                    // With no '%', the index is -1 and Substring(0) reads the whole discount part
                    // as the day count.
                    if (int.TryParse(discountString.Substring(commaIndex + 1).TrimStart(null), out discountDays))
                    {
                        this.myDiscountDays = discountDays;
                    }
                }

                // Any leading text such as "Net " is skipped up to the first digit or minus sign.
                int offset = 0;
                while (offset < termString.Length)
                {
                    if (char.IsDigit(termString, offset) || (termString[offset] == '-'))
                        break;
                    offset++;
                }

                if (offset > 0)
                {
                    if (offset >= termString.Length)
                        termString = "";
                    else
                        termString = termString.Substring(offset);
                }

                offset = 0;
                StringBuilder sb = new StringBuilder();
                // A leading minus is kept so negative day counts parse. They then fall to COD
                // unless "th Next" follows.
                if ((termString.Length > 0) && (termString[0] == '-'))
                {
                    sb.Append('-');
                    termString = termString.Substring(1);
                }

                while ((offset < termString.Length) && char.IsDigit(termString, offset))
                {
                    sb.Append(termString[offset]);
                    offset++;
                }
                
                String strDays = sb.ToString();
                myDays = 0;
                int days;
                if ((strDays.Length > 0) && (int.TryParse(strDays, out days)))
                {
                    myDays = days;
                }

                if (offset >= termString.Length)
                    termString = "";
                else
                    termString = termString.Substring(offset);

                myNumOfMonths = 1;
                // The 8 characters "th Next " are matched case-insensitively. "Net 15th Next 2
                // Month" gives DueOnNextMonth with day 15 and 2 months.
                if (String.Compare(termString, 0, "th Next ", 0, 8, true) == 0)
                {
                    this.myCreditTermType = CreditTermType.DueOnNextMonth;
                    termString = termString.Substring(8);
                    offset = 0;
                    sb = new StringBuilder();
                    
                    while ((offset < termString.Length) && char.IsDigit(termString, offset))
                    {
                        sb.Append(termString[offset]);
                        offset++;
                    }
                    String strMonths = sb.ToString();
                    int months;
                    // A missing or unparsable month count leaves the default of 1. A zero is
                    // accepted.
                    if ((strMonths.Length > 0) && (int.TryParse(strMonths, out months)) && (months >= 0))
                    {
                        this.myNumOfMonths = months;
                    };
                }
                else if (myDays <= 0)
                {
                    myCreditTermType = CreditTermType.COD;
                }
                else
                {
                    myCreditTermType = CreditTermType.DueInNumberOfDays;
                }
            }

            // Every branch leaves result true.
            return result;
        }

        /// <summary>
        /// Returns a SQL Account credit term string representation of this <see cref="CreditTerm">CreditTerm</see>.
        /// </summary>
        /// <returns>Returns a SQL Account credit term string representation of this</returns>
        public override string ToString()
        {
            if (myCreditTermType == CreditTermType.Cash)
            {
                return "Cash";
            }
            else if (myCreditTermType == CreditTermType.COD)
            {
                return "C.O.D.";
            }
            else
            {
                String discount = "";
                if ((this.myDiscountDays > 0) && (this.myDiscountPercent > 0.0m))
                {
                    discount = String.Format("{0}% {1}, ", this.myDiscountPercent, this.myDiscountDays);
                }

                if (this.myCreditTermType == CreditTermType.DueInNumberOfDays)
                {
                    return discount + String.Format("Net {0} days", myDays);
                }
                else if (this.myNumOfMonths <= 0)
                {
                    return discount + String.Format("Net {0}th Next 0 Month", myDays);
                }
                else
                {
                    return discount + String.Format("Net {0}th Next {1} Month", myDays, myNumOfMonths);
                }
            }
        }

        /// <summary>
        /// Gets or sets the credit term type.
        /// </summary>
        public CreditTermType TermType
        {
            get { return myCreditTermType; }
            set { myCreditTermType = value; }
        }

        /// <summary>
        /// Gets or sets the number of days to be added.
        /// </summary>
        public int Days
        {
            get { return myDays; }
            set { myDays = value; }
        }

        /// <summary>
        /// Gets or sets the number of months to be added.
        /// </summary>
        public int NumOfMonths
        {
            get { return this.myNumOfMonths; }
            set { this.myNumOfMonths = value; }
        }


        /// <summary>
        /// Gets or sets the discount days.
        /// </summary>
        public int DiscountDays
        {
            get { return this.myDiscountDays; }
            set { this.myDiscountDays = value; }
        }

        /// <summary>
        /// Gets or sets the discount percent.
        /// </summary>
        public decimal DiscountPercent
        {
            get { return this.myDiscountPercent; }
            set { this.myDiscountPercent = value; }
        }

        /// <summary>
        /// Returns the due date based on the supplied invoice date.
        /// </summary>
        /// <param name="invoiceDate">The invoice date in posibly the Document 'DocDate' field.</param>
        /// <returns>The calculated due date.</returns>
        public DateTime GetDueDate(DateTime invoiceDate)
        {
            // A term of 30 days on an invoice dated the 10th gives the 9th or 10th of the next
            // month, depending on the month's length.
            if (myCreditTermType == CreditTermType.DueInNumberOfDays)
            {
                return invoiceDate.AddDays(myDays);
            }
            else if (myCreditTermType == CreditTermType.DueOnNextMonth)
            {
                // The count starts from the first of the invoice month. Day 15 with 1 month gives
                // the 15th of the following month, whatever the invoice day. A day past the end of
                // the month spills over: day 31 in a 30-day month gives the 1st of the month
                // after.
                DateTime result = new DateTime(invoiceDate.Year, invoiceDate.Month, 1);
                result = result.AddMonths(myNumOfMonths);

                if (myDays <= 0)
                {
                    // For zero or negative days, one extra month followed by AddDays(myDays - 1)
                    // steps back from a month start. With day 0 and 1 month, the due date is the
                    // last day of the month after the invoice month.
                    result = result.AddMonths(1);
                }
                result = result.AddDays(myDays - 1);

                if (result < invoiceDate)
                {
                    result = new DateTime(invoiceDate.Year, invoiceDate.Month, 1);
                    result = result.AddMonths(myNumOfMonths + 1);
                    // For zero or negative days, this retry lands one month later than the first
                    // attempt.
                    if (myDays <= 0)
                    {
                        result = result.AddMonths(1);
                    }
                    result = result.AddDays(myDays - 1);
                }
                return result;
            }
            else
            {
                // Cash and COD are due on the invoice date itself.
                return invoiceDate;
            }
        }
    }
}
