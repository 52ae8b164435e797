/*
 * Builds automatic item codes from a pattern and checks such patterns. Create picks the SQL Server
 * subclass from the DBSetting. GenerateItemCode validates the pattern with
 * CheckAutoItemCodeFormat, which stores it in myAutoItemCodeFormat, then expands it through
 * FormatItemCode with a rising number until no item has that code. In a pattern, %G and %T insert
 * short codes looked up for the item group and type, and %%, %< and %> give literal characters.
 * Text between an unescaped '<' and '>' is a .NET numeric format applied to the number, and any
 * rule break raises InvalidAutoItemCodeFormat.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// ShortCode and GenerateItemCode return empty strings in this base type and are overridden by
    /// ItemCodeHelperSql to do the database work.
    /// </summary>
    public class ItemCodeHelper
    {
        /// <summary>
        /// Filled in by Create after construction, so a helper built another way has no connection
        /// settings.
        /// </summary>
        protected DBSetting myDBSetting = null;
        /// <summary>
        /// Stored by CheckAutoItemCodeFormat and mostly indexed by FormatItemCode, so the check
        /// must run first with the same string later passed to FormatItemCode, as GenerateItemCode
        /// does.
        /// </summary>
        protected string myAutoItemCodeFormat;

        protected ItemCodeHelper()
        {
        }

        /// <summary>
        /// An SQL server type gives an ItemCodeHelperSql; any other type calls
        /// ThrowServerTypeNotSupportedException, and if that call returns, null is returned.
        /// </summary>
        public static ItemCodeHelper Create(DBSetting dbSetting)
        {
            ItemCodeHelper helper = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    helper = new ItemCodeHelperSql();
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    return null;
            }
            helper.myDBSetting = dbSetting;
            return helper;
        }
        /// <summary>
        /// Validates in three passes and keeps the pattern in myAutoItemCodeFormat even when a
        /// check then throws; an empty pattern is rejected at once.
        /// </summary>
        public void CheckAutoItemCodeFormat(string itemCodeFormat)
        {
            myAutoItemCodeFormat = itemCodeFormat;
            if (myAutoItemCodeFormat.Length == 0)
                throw new InvalidAutoItemCodeFormat();

            // First pass: each '%' must be followed by G, g, T, t, %, < or >. Pairs are not
            // skipped, so in "%%A" the second '%' is checked against 'A' and fails. A '%' in last
            // place passes only after another '%', as in "AB%%".
            for (int i = 0; i < myAutoItemCodeFormat.Length; i++)
            {
                if (myAutoItemCodeFormat[i] == '%')
                {
                    if (i < myAutoItemCodeFormat.Length - 1)
                    {
                        //Start here to check all parameters are valid
                        if ( myAutoItemCodeFormat[i + 1] != 'G' &&
                            myAutoItemCodeFormat[i + 1] != 'g' &&
                            myAutoItemCodeFormat[i + 1] != 'T' &&
                            myAutoItemCodeFormat[i + 1] != 't' &&
                             myAutoItemCodeFormat[i + 1] != '%' &&
                             myAutoItemCodeFormat[i + 1] != '<' && 
                             myAutoItemCodeFormat[i + 1] != '>')
                            throw new InvalidAutoItemCodeFormat();
                    }
                    else if (i == 0 || myAutoItemCodeFormat[i-1] != '%')
                    {
                        throw new InvalidAutoItemCodeFormat();
                    }
                }
            }

            // Second pass finds the number field: each unescaped '<' pulls endPos back to the last
            // '>' before the old endPos that has no '%' right before it, so a later '<' must close
            // earlier.
            int endPos = myAutoItemCodeFormat.Length;
            for (int i = 0; i < myAutoItemCodeFormat.Length; i++)
            {
                if (myAutoItemCodeFormat[i] == '<') //Check For Begin of Number
                {
                    if (i > 0 && myAutoItemCodeFormat[i - 1] == '%') //Consider of the " % " before " < "
                    {
                        // A '<' after an odd run of '%' is escaped and skipped; an even run, as in
                        // "%%<", leaves it a number start.
                        int count = 0;
                        for (int j = i - 1; j >= 0; j--)
                        {
                            if (myAutoItemCodeFormat[j] != '%') //check the behind of the "<"
                                break;
                            count++;
                        }
                        if (count % 2 != 1)
                        {
                            bool found = false;
                            for (int j = endPos - 1; j > i; j--)
                            {
                                if (myAutoItemCodeFormat[j] == '>' && myAutoItemCodeFormat[j - 1] != '%') //End of number has not % above
                                {
                                    found = true;
                                    endPos = j;
                                    break;
                                }
                            }
                            if (!found)
                                throw new InvalidAutoItemCodeFormat();

                            // A field starting with a letter needs another letter before its
                            // closing '>', so "<A>" fails. A '<' in last place never gets here,
                            // because the '>' search finds nothing and throws.
                            if (char.IsLetter(myAutoItemCodeFormat[i + 1]))
                            {
                                bool foundLetter = false;
                                for (int j = i + 2; j < endPos; j++)
                                {
                                    if (char.IsLetter(myAutoItemCodeFormat[j]))
                                    {
                                        foundLetter = true;
                                        break;
                                    }
                                }
                                if (!foundLetter)
                                    throw new InvalidAutoItemCodeFormat();
                            }
                        }
                    }
                    else
                    {
                        // Same closing search and letter rule for a '<' with no '%' before it.
                        bool found = false;
                        for (int j = endPos - 1; j > i; j--)
                        {
                            if (myAutoItemCodeFormat[j] == '>' && myAutoItemCodeFormat[j - 1] != '%') //End of number has not % above
                            {
                                found = true;
                                endPos = j;
                                break;
                            }
                        }
                        if (!found)
                            throw new InvalidAutoItemCodeFormat();
                        if (char.IsLetter(myAutoItemCodeFormat[i + 1]))
                        {
                            bool foundLetter = false;
                            for (int j = i + 2; j < endPos; j++)
                            {
                                if (char.IsLetter(myAutoItemCodeFormat[j]))
                                {
                                    foundLetter = true;
                                    break;
                                }
                            }
                            if (!foundLetter)
                                throw new InvalidAutoItemCodeFormat();
                        }
                    }
                }
            }

            // Third pass: every '>' before endPos must be escaped by an odd run of '%', so
            // "A>B<0>" fails while "A%>B<0>" passes; characters after endPos are not checked.
            for (int i = 0; i < endPos; i++)
            {
                if (myAutoItemCodeFormat[i] == '>')
                {
                    if (i > 0 && myAutoItemCodeFormat[i - 1] == '%') //Consider of the " % " before " > "
                    {
                        int count = 0;
                        for (int j = i - 1; j >= 0; j--)
                        {
                            if (myAutoItemCodeFormat[j] != '%') //check the behind of the ">"
                                break;
                            count++;
                        }
                        if (count % 2 == 0)
                        {
                            throw new InvalidAutoItemCodeFormat();
                        }
                    }
                    else
                    {
                        throw new InvalidAutoItemCodeFormat();
                    }
                }
            }
        }

        /// <summary>
        /// Expands the checked pattern for one number. Example: "%G-&lt;0000&gt;", a group whose
        /// short code is "AB" and numberingCount 12 give "AB-0012".
        /// </summary>
        protected string FormatItemCode(string itemGroup, string itemType, string itemCodeFormat, int numberingCount)
        {
            string autoItemCode = string.Empty;
            int endPos = myAutoItemCodeFormat.Length;
            for (int i = 0; i < itemCodeFormat.Length; i++)
            {
                // %G and %T insert looked-up short codes, and %%, %< and %> add their second
                // character; each of these consumes two characters. A '%' in last place is copied
                // as is.
                if (myAutoItemCodeFormat[i] == '%')
                {
                    if (i != myAutoItemCodeFormat.Length - 1)
                    {
                        if (myAutoItemCodeFormat[i + 1] == 'G' || myAutoItemCodeFormat[i + 1] == 'g')
                        {
                            autoItemCode += ShortCode("ItemGroup", "ItemGroup", itemGroup);
                            i++;
                        }
                        else if (myAutoItemCodeFormat[i + 1] == 'T' || myAutoItemCodeFormat[i + 1] == 't')
                        {
                            autoItemCode += ShortCode("ItemType", "ItemType", itemType);
                            i++;
                        }
                        else if (myAutoItemCodeFormat[i + 1] == '%' || myAutoItemCodeFormat[i + 1] == '<' || myAutoItemCodeFormat[i + 1] == '>')
                        {
                            autoItemCode += myAutoItemCodeFormat[i + 1].ToString();
                            i++;
                        }
                    }
                    else
                    {
                        autoItemCode += itemCodeFormat[i].ToString();
                    }
                }
                else if (myAutoItemCodeFormat[i] == '<') //Check For Begin of Number
                {
                    // Scans from the end for the closing '>'. An unescaped '>' sets endPos and
                    // stops the scan. For a '>' with '%' before it, the count loop starts on the
                    // '>' itself, so count is 0, endPos is set and the scan continues.
                    for (int j = myAutoItemCodeFormat.Length - 1; j > i; j--)
                    {
                        if (myAutoItemCodeFormat[j] == '>')
                        {
                            if (myAutoItemCodeFormat[j - 1] == '%') //Consider of the " % " before " > "
                            {
                                int count = 0;
                                for (int k = j; k > i; k--)
                                {
                                    if (myAutoItemCodeFormat[k] != '%')
                                        break;
                                    count++;
                                }
                                if (count % 2 == 0)
                                {
                                    endPos = j;
                                }
                            }
                            else
                            {
                                endPos = j;
                                break;
                            }
                        }
                    }
                    // The field text is a custom numeric format, so "0000" with 7 gives "0007";
                    // setting i to endPos makes the loop resume after the '>'.
                    string count2 = myAutoItemCodeFormat.Substring(i + 1, endPos - i -1);
                    autoItemCode += numberingCount.ToString(count2);
                    i = endPos;
                }
                else autoItemCode += itemCodeFormat[i].ToString();
                
            }
            return autoItemCode;
        }

        protected virtual string ShortCode(string tableName, string columnName, string key)
        {
            return string.Empty;
        }
        public virtual string GenerateItemCode(string itemGroup, string itemType, string itemCodeFormat)
        {
            return string.Empty;
        }
    }

    class ItemCodeHelperSql : ItemCodeHelper
    {
        protected override string ShortCode(string tableName, string columnName, string key)
        {
            string shortCode = string.Empty;
            // Table and column names are formatted into the text, while only the key is sent as a
            // parameter; the callers pass fixed names.
            string sql = string.Format("SELECT ShortCode FROM {0} WHERE {1} = @Key", tableName, columnName);
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("@Key", key);
            try
            {
                conn.Open();
                object shortCodeObj = cmd.ExecuteScalar();
                // No matching row gives null and an empty code; a DBNull value also becomes an
                // empty string through ToString.
                if (shortCodeObj == null)
                    return string.Empty;

                return shortCodeObj.ToString();
            }
            catch (SqlException ex)
            {
                // The error goes to DataError and is rethrown so the caller still sees it; finally
                // closes the connection on every path.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        public override string GenerateItemCode(string itemGroup, string itemType, string itemCodeFormat)
        {
            // Counting starts from the ItemCodeFormatStartNumber registry value.
            int incNumber = DBRegistry.Create(myDBSetting).GetInt32(new ItemCodeFormatStartNumber());
            string autoItemCode = string.Empty;
            string lastItemCode = null;
            // Must precede FormatItemCode, which reads the pattern this call stores.
            CheckAutoItemCodeFormat(itemCodeFormat);
            string sql = "SELECT COUNT(*) FROM Item WHERE ItemCode = @ItemCode";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sql, conn);
            try
            {
                conn.Open();
                // One open connection and command serve every try, so parameters are cleared each
                // round. Example: start number 1 with AB-0001 and AB-0002 taken returns AB-0003.
                while (true)
                {
                    autoItemCode = FormatItemCode(itemGroup, itemType, itemCodeFormat, incNumber);
                    // A pattern that gives the same code for the next number cannot give a new one.
                    if (autoItemCode == lastItemCode)
                        throw new InvalidAutoItemCodeFormat();
                    lastItemCode = autoItemCode;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@ItemCode", autoItemCode);
                    // COUNT(*) comes back as an int; zero means the code is free.
                    int ret = (int) cmd.ExecuteScalar();
                    if (ret == 0)
                        break;
                    incNumber++;
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return autoItemCode;
        }
    }

    [Serializable]
    public class InvalidAutoItemCodeFormat : AppException
    {
        /// <summary>
        /// The message comes from the localizer under the InvalidAutoItemCodeFormat string id.
        /// </summary>
        public InvalidAutoItemCodeFormat()
            : base(Localizer.GetString(ItemCodeHelperStringId.InvalidAutoItemCodeFormat))
        { }
    }
}
