using System;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
#if !PocketPC
#endif
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    public class ItemCodeHelper
    {
        protected CYDETOR.Data.DBSetting myDbSetting;
        protected String myAutoItemCodeFormat;

        protected ItemCodeHelper()
        {
        }

        public static ItemCodeHelper Create(CYDETOR.Data.DBSetting aDbSetting)
        {
            ItemCodeHelper helper;
            if (aDbSetting.ServerType == DBServerType.SQL)
                helper = new ItemCodeHelperSql();
            else
                throw new ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");

            helper.myDbSetting = aDbSetting;
            return helper;
        }

        public void CheckAutoItemCodeFormat(String itemCodeFormat)
        {
            myAutoItemCodeFormat = itemCodeFormat;

            if (myAutoItemCodeFormat.Length == 0)
                throw new InvalidAutoItemCodeFormat();

            for (int i = 0; i < myAutoItemCodeFormat.Length; i++)
            {
                if (myAutoItemCodeFormat[i] == '%')
                {
                    if (i < myAutoItemCodeFormat.Length - 1)
                    {
                        if (myAutoItemCodeFormat[i + 1] != 'G' &&
                            myAutoItemCodeFormat[i + 1] != 'g' &&
                            myAutoItemCodeFormat[i + 1] != 'T' &&
                            myAutoItemCodeFormat[i + 1] != 't' &&
                            myAutoItemCodeFormat[i + 1] != '%' &&
                            myAutoItemCodeFormat[i + 1] != '<' &&
                            myAutoItemCodeFormat[i + 1] != '>')
                            throw new InvalidAutoItemCodeFormat();
                    }
                    // if last character it should be %
                    else
                        if (myAutoItemCodeFormat[i - 1] != '%')
                            throw new InvalidAutoItemCodeFormat();
                }
            }

            int endIndex = myAutoItemCodeFormat.Length;
            for (int i = 0; i < myAutoItemCodeFormat.Length; i++)
            {
                if (myAutoItemCodeFormat[i] == '<')
                {
                    // counter % character
                    if (i > 0 && myAutoItemCodeFormat[i - 1] == '%')
                    {
                        int countPrefixPercent = 0;
                        for (int k = i - 1; k >= 0; k--)
                        {
                            if (myAutoItemCodeFormat[k] != '%')
                                break;
                            countPrefixPercent += 1;
                        }
                        if (countPrefixPercent % 2 != 1)
                        {
                            bool found = false;
                            for (int k = endIndex - 1; k > i; k--)
                            {
                                if (myAutoItemCodeFormat[k] == '>' && myAutoItemCodeFormat[k - 1] != '%')
                                {
                                    found = true;
                                    endIndex = k;
                                    break;
                                }
                            }
                            if (!found)
                                throw new InvalidAutoItemCodeFormat();
                            if (Char.IsLetter(myAutoItemCodeFormat[i + 1]))
                            {
                                found = false;
                                for (int k = i + 2; k < endIndex; k++)
                                {
                                    if (Char.IsLetter(myAutoItemCodeFormat[k]))
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                    throw new InvalidAutoItemCodeFormat();
                            }
                        }
                    }
                    else
                    {
                        bool found = false;
                        for (int k = endIndex - 1; k > i; k--)
                        {
                            if (myAutoItemCodeFormat[k] == '>' && myAutoItemCodeFormat[k - 1] != '%')
                            {
                                found = true;
                                endIndex = k;
                                break;
                            }
                        }
                        if (!found)
                            throw new InvalidAutoItemCodeFormat();
                        if (Char.IsLetter(myAutoItemCodeFormat[i + 1]))
                        {
                            found = false;
                            for (int k = i + 2; k < endIndex; k++)
                            {
                                if (Char.IsLetter(myAutoItemCodeFormat[k]))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                                throw new InvalidAutoItemCodeFormat();
                        }
                    }
                }
            }

            for (int i = 0; i < endIndex; i++)
            {
                if (myAutoItemCodeFormat[i] == '>')
                {
                    // counter % character
                    if (i > 0 && myAutoItemCodeFormat[i - 1] == '%')
                    {
                        int countPrefixPercent = 0;
                        for (int k = i - 1; k >= 0; k--)
                        {
                            if (myAutoItemCodeFormat[k] != '%')
                                break;
                            countPrefixPercent += 1;
                        }
                        if (countPrefixPercent % 2 == 0)
                            throw new InvalidAutoItemCodeFormat();
                    }
                    else
                        throw new InvalidAutoItemCodeFormat();
                }
            }
        }

        protected String FormatItemCode(String itemGroup, String itemType, String itemCodeFormat, int numberingCount)
        {
            String autoItemCode = String.Empty;

            int endIndex = myAutoItemCodeFormat.Length;
            for (int i = 0; i < itemCodeFormat.Length; i++)
            {
                if (myAutoItemCodeFormat[i] == '%')
                {
                    if (i != myAutoItemCodeFormat.Length - 1)
                    {
                        if (myAutoItemCodeFormat[i + 1] == 'G' || myAutoItemCodeFormat[i + 1] == 'g')
                        {
                            autoItemCode += ShortCode("ItemGroup", "ItemGroup", itemGroup);
                            i += 1;
                        }
                        else if (myAutoItemCodeFormat[i + 1] == 'T' || myAutoItemCodeFormat[i + 1] == 't')
                        {
                            autoItemCode += ShortCode("ItemType", "ItemType", itemType);
                            i += 1;
                        }
                        else if (myAutoItemCodeFormat[i + 1] == '%' ||
                            myAutoItemCodeFormat[i + 1] == '<' ||
                            myAutoItemCodeFormat[i + 1] == '>')
                        {
                            autoItemCode += myAutoItemCodeFormat[i + 1];
                            i += 1;
                        }
                    }
                    else
                        autoItemCode += itemCodeFormat[i];
                }
                else if (myAutoItemCodeFormat[i] == '<')
                {
                    for (int j = myAutoItemCodeFormat.Length - 1; j > i; j--)
                    {
                        if (myAutoItemCodeFormat[j] == '>')
                        {
                            // checked count '%'
                            if (myAutoItemCodeFormat[j - 1] == '%')
                            {
                                int countPercent = 0;
                                for (int k = j; k > i; k--)
                                {
                                    if (myAutoItemCodeFormat[k] != '%')
                                        break;
                                    countPercent += 1;
                                }
                                if (countPercent % 2 == 0)
                                    endIndex = j;
                            }
                            else
                            {
                                endIndex = j;
                                break;
                            }
                        }
                    }
                    String prefix = myAutoItemCodeFormat.Substring(i + 1, endIndex - i - 1);
                    autoItemCode += numberingCount.ToString(prefix);
                    i = endIndex;
                }
                else
                    autoItemCode += itemCodeFormat[i];
            }

            return autoItemCode;
        }

        protected virtual String ShortCode(String tableName, String columnName, String key)
        {
            return String.Empty;
        }

        public virtual String GenerateItemCode(String itemGroup, String itemType, String itemCodeFormat)
        {
            return String.Empty;
        }
    }

    class ItemCodeHelperSql : ItemCodeHelper
    {
        protected override String ShortCode(String tableName, String columnName, String key)
        {
            String sql = String.Format("SELECT ShortCode FROM {0} WHERE {1} = @Key", tableName, columnName);
            SqlConnection conn = new SqlConnection(myDbSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sql, conn);

            cmd.Parameters.AddWithValue("@Key", key);
            try
            {
                conn.Open();

                object valueObj = cmd.ExecuteScalar();
                if (valueObj == null)
                    return String.Empty;
                else
                    return valueObj.ToString();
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
        }

        public override String GenerateItemCode(String itemGroup, String itemType, String itemCodeFormat)
        {
            int numberingCount = 1; 
            String formattedItemCode = String.Empty;

            CheckAutoItemCodeFormat(itemCodeFormat);
            
            String sqlSelect = "SELECT COUNT(*) FROM Item WHERE ItemCode = @ItemCode";
            SqlConnection conn = new SqlConnection(myDbSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sqlSelect, conn);

            try
            {
                conn.Open();
                String previousItemCode = null;
                while (true)
                {
                    formattedItemCode = FormatItemCode(itemGroup, itemType, itemCodeFormat, numberingCount);
                    if (formattedItemCode == previousItemCode)
                        throw new InvalidAutoItemCodeFormat();
                    previousItemCode = formattedItemCode;

                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@ItemCode", formattedItemCode);

                    if ((Int32)cmd.ExecuteScalar() == 0)
                        break;

                    numberingCount += 1;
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

            return formattedItemCode;
        }
    }

    [global::System.Serializable]
    public class InvalidAutoItemCodeFormat : AppException
    {
        public InvalidAutoItemCodeFormat()
            : base(Localizer.GetString(ItemCodeHelperStringId.InvalidAutoItemCodeFormat)) { }
    }
}
