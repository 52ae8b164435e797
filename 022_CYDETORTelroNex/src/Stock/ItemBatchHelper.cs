/*
 * Checks the batch numbers on document detail rows in a DataTable with ItemCode and BatchNo
 * columns before a save, and returns true when the save may go on. The first check takes rows that
 * have an item but no batch and asks the database which of those items require batch numbers. A
 * registry setting then decides whether the user may confirm the save anyway or is shown an error.
 * The second check takes rows that have both item and batch. It rejects the save if any pair has
 * no ItemBatch record whose last sale date is on or after the document date, or empty.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Stock
{
    public class ItemBatchHelper
    {
        /// <summary>
        /// Returns true when no row lacks a batch number, or when none of those items is
        /// batch-controlled, or when the user confirms; otherwise false.
        /// </summary>
        public static bool CheckEmptyItemBatch(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table)
        {
            System.Data.DataRow[] rows = table.Select("ItemCode IS NOT NULL AND BatchNo IS NULL");

            if (rows.Length > 0)
            {
                string[] itemCodes = new string[rows.Length];


                for (int i = 0; i < rows.Length; i++)
                {
                    itemCodes[i] = rows[i]["ItemCode"].ToString();
                }

                // All codes are joined into one string and passed as a single parameter to LIST2,
                // so one query checks every code; only items with HasBatchNo='T' come back.
                string itemCodeList = CYDETOR.Misc.StringHelper.ToList2String(itemCodes);

                System.Data.DataTable itemBatchTable = dbSetting.GetDataTable("SELECT ItemCode FROM ITEM WHERE ItemCode IN (SELECT * FROM LIST2(@p1)) AND HasBatchNo='T'",
                    false, new SqlParameter("@p1", itemCodeList));

                if (itemBatchTable.Rows.Count > 0)
                {
                    System.Text.StringBuilder ret = new StringBuilder();
                    // Builds a comma-separated list of the offending codes for the message, e.g.
                    // "A01, B02", with no separator after the last one.
                    for (int i = 0; i < itemBatchTable.Rows.Count; i++)
                    {
                        ret.Append(itemBatchTable.Rows[i]["ItemCode"].ToString());
                        if (i < itemBatchTable.Rows.Count - 1)
                        {
                            ret.Append(", ");
                        }
                    }
                    // The AllowToSaveEmptyBatchNo registry setting decides whether the user may
                    // override; the confirm dialog's answer becomes the result.
                    if (CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.AllowToSaveEmptyBatchNo()))
                    {
                        return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(ItemBatchHelperStringId.MissingItemBatchNo_ConfirmSave, ret.ToString()));
                    }
                    else
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ItemBatchHelperStringId.MissingItemBatchNo_SaveAborted, ret.ToString()));
                        return false;
                    }
                }

                // Some rows lack a batch, but none of their items requires one, so the save may
                // proceed.
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns false and shows an error listing each failing item and batch pair; rows without
        /// an item or batch are not checked here.
        /// </summary>
        public static bool CheckInvalidItemBatchLastSaleDate(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable table, DateTime docDate)
        {
            System.Data.DataRow[] rows = table.Select("ItemCode IS NOT NULL AND BatchNo IS NOT NULL");

            if (rows.Length > 0)
            {
                System.Text.StringBuilder details = new StringBuilder();

                // Uses its own connection so one command can be prepared once and run for every
                // row.
                SqlConnection conn = new SqlConnection(dbSetting.ConnectionString);
                try
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM ItemBatch WHERE ItemCode = @ItemCode AND BatchNo = @BatchNo and (LastSaleDate >= @LastSaleDate OR LastSaleDate IS NULL)", conn);
                    // The date parameter is the same for every row; the item and batch parameters
                    // are added on the first pass and only have their values replaced after that.
                    cmd.Parameters.Add(new SqlParameter("@LastSaleDate", docDate));

                    for (int i = 0; i < rows.Length; i++)
                    {
                        string itemCode = rows[i]["ItemCode"].ToString();
                        string batchNo = rows[i]["BatchNo"].ToString();
                        if (cmd.Parameters.Contains("@ItemCode"))
                        {
                            cmd.Parameters["@ItemCode"].Value = itemCode;
                        }
                        else
                        {
                            cmd.Parameters.Add(new SqlParameter("@ItemCode", itemCode));
                        }

                        if (cmd.Parameters.Contains("@BatchNo"))
                        {
                            cmd.Parameters["@BatchNo"].Value = batchNo;
                        }
                        else
                        {
                            cmd.Parameters.Add(new SqlParameter("@BatchNo", batchNo));
                        }

                        // A count of zero means that pair has no ItemBatch record, or its
                        // LastSaleDate is earlier than docDate; such pairs are collected one per
                        // line.
                        int cnt = (int)cmd.ExecuteScalar();
                        if (cnt == 0)
                        {
                            details.AppendLine(itemCode + ", " + batchNo);
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // The error goes to HandleSqlException; if that returns, the pairs collected
                    // so far are still reported below.
                    CYDETOR.Data.DataError.HandleSqlException(ex);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }

                // The message gets docDate formatted by the general setting plus the collected
                // pairs.
                if (details.Length > 0)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ItemBatchHelperStringId.ItemBatchNoLastSaleDateExpired_SaveAborted,
                        CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(docDate),
                        details.ToString()));
                    return false;
                }
            }

            return true;
        }
    }
}
