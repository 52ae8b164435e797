/*
 * Builds and validates general-ledger account codes from format strings read from the database
 * registry. The account code format drives the editor mask and the effective length. The auto
 * debtor and creditor formats are templates for generating the next free code. Create supplies
 * every instance, because it picks the SQL subclass and loads the three format strings the other
 * members read. Generation turns a format into a template with '_' slots, then GetNextAccountCode
 * fills the slots with 1, 2, 3 and so on until both IsCodeExists and the optional
 * IsAccNoExistsEvent report the code as unused.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Localization;
using RegistryIDClass = CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Common
{
    using Data = CYDETOR.Data;
    public class AccountCodeHelper
    {
        /// <summary>
        /// Set by Create; the SQL subclass opens its connections from this setting's connection
        /// string.
        /// </summary>
        protected DBSetting myDBSetting = null;
        /// <summary>
        /// Per-position format for account codes. When it is empty, no mask is applied and the auto
        /// format lengths are not compared against it.
        /// </summary>
        protected string myAccountCodeFormat = null;
        protected string myAutoDebtorCodeFormat = null;
        protected string myAutoCreditorCodeFormat = null;
        /// <summary>
        /// Optional second check after the database lookup, letting a caller treat further codes as
        /// taken.
        /// </summary>
        protected IsAccNoExistsDelegate myIsAccNoExistsEvent = null;

        internal AccountCodeHelper() { }

        public static AccountCodeHelper Create(DBSetting aDbSetting)
        {
            AccountCodeHelper result;
            // Only SQL servers are supported; any other server type throws before any registry
            // read.
            if (aDbSetting.ServerType == DBServerType.SQL)
                result = new AccountCodeHelperSQL();
            else
                throw new ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");
            result.myDBSetting = aDbSetting;
            DBRegistry r = DBRegistry.Create(aDbSetting);
            result.myAccountCodeFormat = r.GetString(new RegistryIDClass.AccountCodeFormat());
            result.myAutoDebtorCodeFormat = r.GetString(new RegistryIDClass.AutoDebtorCodeFormat());
            result.myAutoCreditorCodeFormat = r.GetString(new RegistryIDClass.AutoCreditorCodeFormat());
            return result;
        }

        public IsAccNoExistsDelegate IsAccNoExistsEvent
        {
            set { myIsAccNoExistsEvent = value; }
            get { return myIsAccNoExistsEvent; }
        }

        public MaskData GetAccountCodeMaskData()
        {
            MaskData mask = new MaskData();
            // An empty format returns a default MaskData, so the editor is left unmasked.
            if (myAccountCodeFormat.Length > 0)
            {
                mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                mask.EditMask = ">" + myAccountCodeFormat;
                mask.BeepOnError = true;
                mask.SaveLiteral = true;
            }
            return mask;
        }

        public static bool IsValidAccountCode(string accNo)
        {
            return accNo.IndexOf("_") < 0;
        }

        public void SetAccountCodeTextEdit(RepositoryItemTextEdit edit)
        {
            edit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            edit.Mask.Assign(GetAccountCodeMaskData());
        }

        public int GetEffectiveAccountCodeLength()
        {
            // Counts only A, L and 0 positions, so literals such as '-' do not add to the length.
            // For example, format AA-000 gives 5.
            int codeLength = 0;
            foreach (char c in myAccountCodeFormat)
            {
                switch (c)
                {
                    case 'A':
                    case 'L':
                    case '0':
                        codeLength++;
                        break;
                }
            }
            return codeLength;
        }

        public virtual string GetNextDebtorCode(string controlAccountCode, string companyName)
        {
            // Throws InvalidAutoDebtorCodeFormatException before anything is built if the format
            // fails validation.
            CheckAutoDebtorCodeFormat();
            string numberFormat = "";
            // Each '0' in the auto format becomes one digit of a .NET custom number format, so 000
            // pads the counter to three digits.
            foreach (char c in myAutoDebtorCodeFormat)
                if (c == '0')
                    numberFormat += c;

            string codeTemplate = "", companyInitial = "";
            int iFCount = 0, iICount = 0;
            for (int i = 0; i < myAutoDebtorCodeFormat.Length; i++)
            {
                char c = myAutoDebtorCodeFormat[i];
                if (c == 'P')
                {
                    if (controlAccountCode.Length > i)
                        codeTemplate += controlAccountCode[i];
                    else
                        codeTemplate += '0';
                }
                else if (c == 'F')
                {
                    iFCount++;
                    bool isAlphabetOrDigitCode = true;
                    // Digits may fill this position only when the account code format has 'A' at
                    // the same index. Positions beyond the end of the account format allow digits.
                    if (i < myAccountCodeFormat.Length)
                        isAlphabetOrDigitCode = (myAccountCodeFormat[i] == 'A');
                    codeTemplate += GetCharAtCompanyName(companyName, iFCount, isAlphabetOrDigitCode);
                }
                else if (c == 'I')
                {
                    iICount++;
                    bool isAlphabetOrDigitCode = true;
                    if (i < myAccountCodeFormat.Length)
                        isAlphabetOrDigitCode = (myAccountCodeFormat[i] == 'A');
                    if (companyInitial.Length == 0)
                        companyInitial = GetInitialCharFromCompanyName(companyName, isAlphabetOrDigitCode);
                    codeTemplate += GetCharAtCompanyName(companyInitial, iICount, isAlphabetOrDigitCode);
                }
                else if (c == '0')
                    codeTemplate += '_';
                else
                    codeTemplate += c;
            }
            // numberFormat has exactly one character per '_' slot, so each slot receives one digit
            // of the counter.
            return GetNextAccountCode(codeTemplate, numberFormat);
        }

        /// <summary>
        /// Same procedure as GetNextDebtorCode, but with the creditor format and its validation.
        /// </summary>
        public virtual string GetNextCreditorCode(string controlAccountCode, string companyName)
        {
            CheckAutoCreditorCodeFormat();
            string numberFormat = "";
            foreach (char c in myAutoCreditorCodeFormat)
                if (c == '0')
                    numberFormat += c;

            string codeTemplate = "", companyInitial = "";
            int iFCount = 0, iICount = 0;
            for (int i = 0; i < myAutoCreditorCodeFormat.Length; i++)
            {
                char c = myAutoCreditorCodeFormat[i];
                if (c == 'P')
                {
                    if (controlAccountCode.Length > i)
                        codeTemplate += controlAccountCode[i];
                    else
                        codeTemplate += '0';
                }
                else if (c == 'F')
                {
                    iFCount++;
                    bool isAlphabetOrDigitCode = true;
                    if (i < myAccountCodeFormat.Length)
                        isAlphabetOrDigitCode = (myAccountCodeFormat[i] == 'A');
                    codeTemplate += GetCharAtCompanyName(companyName, iFCount, isAlphabetOrDigitCode);
                }
                else if (c == 'I')
                {
                    iICount++;
                    bool isAlphabetOrDigitCode = true;
                    if (i < myAccountCodeFormat.Length)
                        isAlphabetOrDigitCode = (myAccountCodeFormat[i] == 'A');

                    if (companyInitial.Length == 0)
                        companyInitial = GetInitialCharFromCompanyName(companyName, isAlphabetOrDigitCode);
                    codeTemplate += GetCharAtCompanyName(companyInitial, iICount, isAlphabetOrDigitCode);
                }
                else if (c == '0')
                    codeTemplate += '_';
                else
                    codeTemplate += c;
            }
            return GetNextAccountCode(codeTemplate, numberFormat);
        }

        /// <summary>
        /// After upper-casing, returns the index-th (1-based) character that is A to Z, or also 0
        /// to 9 when includeDigit is set. Other characters, including non-ASCII letters, are
        /// skipped. Returns '0' when there are too few matches. For example, Acme Ltd with index 5
        /// and no digits gives L.
        /// </summary>
        private char GetCharAtCompanyName(string companyName, int index, bool includeDigit)
        {
            companyName = companyName.ToUpper();
            int i, iCount = 0;
            for (i = 0; i < companyName.Length; i++)
            {
                char c = companyName[i];

                if (c >= 'A' && c <= 'Z' || (includeDigit && c >= '0' && c <= '9'))
                {
                    iCount++;
                    if (iCount == index)
                        return c;
                }
            }
            return '0';
        }

        /// <summary>
        /// Collects the first usable character of each run of letters or digits. With includeDigit
        /// false, a leading digit is passed over one character at a time, so the next letter of the
        /// same word becomes its initial. For example, Acme 3D Ltd gives ADL, or A3L when digits
        /// are allowed.
        /// </summary>
        private string GetInitialCharFromCompanyName(string companyName, bool includeDigit)
        {
            companyName = companyName.ToUpper();
            string temp = "";
            int i = 0;
            while (i < companyName.Length)
            {
                while (i < companyName.Length && (!char.IsLetterOrDigit(companyName, i)))
                    i++;
                if (i >= companyName.Length)
                    break;
                if (char.IsDigit(companyName[i]) && !includeDigit)
                {
                    i++;
                    while (i < companyName.Length && (!char.IsLetterOrDigit(companyName, i)))
                        i++;
                    continue;
                }
                if (char.IsLetter(companyName[i]) || char.IsDigit(companyName[i]))
                    temp += companyName[i];
                while (i < companyName.Length && char.IsLetterOrDigit(companyName, i))
                    i++;
            }
            return temp;
        }

        /// <summary>
        /// Tries counter values from 1 upward, formatted with numberFormat, and returns the first
        /// filled template that neither check reports as taken. The search ends with an empty
        /// string once the counter needs more digits than the format has (for example 1000 against
        /// 000) or if formatting repeats the previous value.
        /// </summary>
        private string GetNextAccountCode(string codeTemplate, string numberFormat)
        {
            string result = "";
            int codeCount = 1;
            string tempNumber;
            string prevTempNumber = "";
            while (true)
            {
                tempNumber = codeCount.ToString(numberFormat);
                if (tempNumber.Length != numberFormat.Length || tempNumber == prevTempNumber)
                    break;
                string code = "";
                int i = 0;
                foreach (char c in codeTemplate)
                {
                    if (c == '_')
                    {
                        if (i < tempNumber.Length)
                            code += tempNumber[i++];
                        else
                            code += '0';
                    }
                    else
                        code += c;
                }
                if (!IsCodeExists(code))
                {
                    // The event is consulted only after the database check finds no match, and a
                    // null event counts as free.
                    if (myIsAccNoExistsEvent == null || !myIsAccNoExistsEvent(code))
                    {
                        result = code;
                        break;
                    }
                }
                codeCount++;
                prevTempNumber = tempNumber;
            }
            return result;
        }

        /// <summary>
        /// The base class has no storage, so every code counts as free; the SQL subclass overrides
        /// this.
        /// </summary>
        protected virtual bool IsCodeExists(string code)
        {
            return false;
        }

        /// <summary>
        /// A debtor format must be non-empty and use only P, F, I, 0 and the characters / - ( ) {
        /// }. It must also contain at least one 0 for the counter. When an account code format is
        /// set, the lengths must match, because positions are compared index by index.
        /// </summary>
        protected void CheckAutoDebtorCodeFormat()
        {
            if (myAutoDebtorCodeFormat.Length == 0)
                throw new InvalidAutoDebtorCodeFormatException();
            string validCharString = "PFI0/-(){}";
            foreach (char c in myAutoDebtorCodeFormat.ToCharArray())
                if (validCharString.IndexOf(c) < 0)
                    throw new InvalidAutoDebtorCodeFormatException();
            if (myAutoDebtorCodeFormat.IndexOf('0') < 0)
                throw new InvalidAutoDebtorCodeFormatException();
            if (myAccountCodeFormat.Length > 0 && myAutoDebtorCodeFormat.Length != myAccountCodeFormat.Length)
                throw new InvalidAutoDebtorCodeFormatException();
        }

        /// <summary>
        /// Applies the same four rules to the creditor format.
        /// </summary>
        protected void CheckAutoCreditorCodeFormat()
        {
            if (myAutoCreditorCodeFormat.Length == 0)
                throw new InvalidAutoCreditorCodeFormatException();
            string validCharString = "PFI0/-(){}";
            foreach (char c in myAutoCreditorCodeFormat.ToCharArray())
                if (validCharString.IndexOf(c) < 0)
                    throw new InvalidAutoCreditorCodeFormatException();
            if (myAutoCreditorCodeFormat.IndexOf('0') < 0)
                throw new InvalidAutoCreditorCodeFormatException();
            if (myAccountCodeFormat.Length > 0 && myAutoCreditorCodeFormat.Length != myAccountCodeFormat.Length)
                throw new InvalidAutoCreditorCodeFormatException();
        }
    }

    public class AccountCodeHelperSQL : AccountCodeHelper
    {
        /// <summary>
        /// Counts GLMAST rows with this AccNo on a fresh connection, which the finally block closes
        /// and disposes whether or not the query succeeds.
        /// </summary>
        protected override bool IsCodeExists(string code)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM GLMAST WHERE AccNo=@Code", connection);
                cmd.Parameters.AddWithValue("@Code", code);
                object count = cmd.ExecuteScalar();
                if (count != null && Data.Convert.ToInt32(count) > 0)
                    return true;
                return false;
            }
            catch (SqlException e)
            {
                // After DataError.HandleSqlException returns, the code is reported as not
                // existing.
                DataError.HandleSqlException(e);
                return false;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    [Serializable]
    public class InvalidAutoDebtorCodeFormatException : CYDETOR.Application.AppException
    {
        public InvalidAutoDebtorCodeFormatException()
            : base(Localizer.GetString(AccountCodeHelperStringId.InvalidAutoDebtorCodeFormat))
        { }
    }

    [Serializable]
    public class InvalidAutoCreditorCodeFormatException : CYDETOR.Application.AppException
    {
        public InvalidAutoCreditorCodeFormatException()
            : base(Localizer.GetString(AccountCodeHelperStringId.InvalidAutoCreditorCodeFormat))
        { }
    }
}
