/*
 * Implements the PriceBookMatrix storage operations against SQL Server through myDBSetting:
 * listing matrices, loading one matrix's header and rules, saving them in one transaction,
 * deleting a matrix, and building the editing grid. GetMatrixDetailInfo queries the Y and X axis
 * values, which search filters can narrow, and FinalizeMatrixDetail then lays these values out as
 * the Detail table and fills its cells from the stored rules. LoadData has to run first, because
 * building the grid reads the header and rule tables it creates. Once the grid has been filled
 * from rules it is accepted, so only later edits reach PriceBookMatrixEntity.Save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class PriceBookMatrixSQL : PriceBookMatrix
    {
        #region PriceBookMatrix Members

        public override DataTable GetPriceBookMatrix()
        {
            // Y and X are replaced by their localized names, so this table is meant for display
            // and no longer holds the stored enum text.
            DataTable dtbl = this.myDBSetting.GetDataTable("SELECT * FROM PriceBookMatrix", true);
            foreach (DataRow row in dtbl.Rows)
            {
                if (row["Y"].ToString().Trim().Length > 0)
                    row["Y"] = Localizer.GetString((Enum)ConvertStringToEnum(row["Y"].ToString()));
                if (row["X"].ToString().Trim().Length > 0)
                    row["X"] = Localizer.GetString((Enum)ConvertStringToEnum(row["X"].ToString()));
            }
            return dtbl;
        }

        public override DataSet LoadData(long matrixKey)
        {
            DataSet ds = new DataSet();
            // Both queries take the key as a parameter. The header query is expected to return one
            // row, which later code reads as Rows[0].
            this.myDBSetting.LoadDataSet(ds, MASTERTABLENAME, "SELECT * FROM PriceBookMatrix WHERE MatrixKey=?", true, matrixKey);
            this.myDBSetting.LoadDataSet(ds, DETAILSOURCETABLENAME, "SELECT * FROM PriceBookRule WHERE MatrixKey=?", true, matrixKey);
            return ds;
        }

        public override void SaveData(PriceBookMatrixEntity entity)
        {
            // The save calls get copies, so they work on separate tables from the ones the entity
            // keeps editing.
            DataTable dtblMatrix = entity.DataSetPriceBookMatrix.Tables[MASTERTABLENAME].Copy();
            DataTable dtblDetail = entity.DataSetPriceBookMatrix.Tables[DETAILSOURCETABLENAME].Copy();

            // The header and all rule changes go through one transaction, committed only after the
            // last step succeeds.
            using (DBSetting dbSetting = this.myDBSetting.StartTransaction())
            {
                dbSetting.SimpleSaveDataTable(dtblMatrix, "SELECT * FROM PriceBookMatrix");

                // Deleted rules are removed one by one by RuleNo. A deleted row only keeps its
                // Original version, so the key is read from that version.
                DataTable dtblDeleted = dtblDetail.GetChanges(DataRowState.Deleted);
                if (dtblDeleted != null)
                {
                    foreach (DataRow row in dtblDeleted.Rows)
                    {
                        long ruleNo = Convert.ToInt64(row["RuleNo", DataRowVersion.Original]);
                        dbSetting.ExecuteScalar("DELETE FROM PriceBookRule WHERE RuleNo=?", ruleNo);
                    }
                }

                // Added and modified rules are saved together; deletions were handled above, so
                // this table holds none.
                DataTable dtblAddedAndModified = dtblDetail.GetChanges(DataRowState.Added | DataRowState.Modified);
                if (dtblAddedAndModified != null)
                {
                    dbSetting.SimpleSaveDataTable(dtblAddedAndModified, "SELECT * FROM PriceBookRule");
                }

                dbSetting.Commit();
            }
        }

        public override void DeleteData(long matrixKey)
        {            
            // Zero affected rows means the matrix no longer exists, which is reported with the
            // concurrency error message.
            int numRowAffected = this.myDBSetting.ExecuteNonQuery("DELETE FROM PriceBookMatrix WHERE MatrixKey=?", matrixKey);
            if (numRowAffected == 0)
            {
                throw new AppException(
                    Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorMessage_FailDeleteConcurrecy));
            }
        }

        /// <summary>
        /// Rebuilds the Y and X tables from the axis sources, then the Detail grid. Either filter
        /// may be null. A filter with conditions also has its text written to YCriteria or
        /// XCriteria on the header row, so the next load restores it.
        /// </summary>
        public override void GetMatrixDetailInfo(DataSet ds, TelroNex.SearchFilter.Filter YFilter, TelroNex.SearchFilter.Filter XFilter)
        {
            // Old axis tables are dropped so their columns are recreated to fit the current axis
            // type.
            if (ds.Tables.Contains("Y")) ds.Tables.Remove("Y");
            if (ds.Tables.Contains("X")) ds.Tables.Remove("X");
            ds.Tables.Add(new DataTable("Y"));
            ds.Tables.Add(new DataTable("X"));

            DataTable dtblMatrix = ds.Tables[MASTERTABLENAME];
            object coreYType = dtblMatrix.Rows[0]["Y"];
            object coreXType = dtblMatrix.Rows[0]["X"];

            if (coreYType != DBNull.Value)
            {
                string Ycond = "";
                // The SqlCommand only collects the parameters that BuildSQL adds for the
                // condition. They are copied into an array for LoadDataSet, and the command itself
                // is never executed.
                SqlCommand cmd = new SqlCommand();

                #region Y Param

                TelroNex.SearchFilter.SearchCriteria sc = new TelroNex.SearchFilter.SearchCriteria();

                if (YFilter != null)
                {
                    sc.AddFilter(YFilter);
                    Ycond = sc.BuildSQL(cmd);
                    if (YFilter.Count > 0)
                        dtblMatrix.Rows[0]["YCriteria"] = YFilter.ToFilterTypeString();
                }

                string name = GetColumnName(coreYType.ToString(), false);
                string desc = GetColumnDesc(coreYType.ToString());
                string sql = "";
                // An Item axis lists one row per item and unit from ItemUOM, ordered by item code
                // then rate, which adds uom and rate columns. Other axes read Name and Description
                // from the table named after the axis type. In both queries {0} marks where the
                // WHERE clause goes.
                if (string.Compare(coreYType.ToString(), CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook.MultiDimensionalPriceBookStringId.Item.ToString(), false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    sql = @"SELECT Item.ItemCode AS Name,  
                                   Item.Description AS Description, uom, rate 
                            FROM ItemUOM 
                            LEFT OUTER JOIN Item ON Item.ItemCode=ItemUOM.ItemCode{0} 
                            ORDER BY Item.ItemCode, rate";
                else
                {
                    sql = string.Format("SELECT {0} AS Name, {1} AS Description FROM {2}", name, desc, coreYType.ToString());
                    string Yorder = string.Format("ORDER BY {0}", name);
                    sql += "{0} " + Yorder;
                }

                // For example, with a condition, {0} becomes " WHERE " plus that condition; with
                // none it becomes empty, leaving only the ORDER BY.
                if (Ycond != "")
                {
                    sql = string.Format(sql, " WHERE " + Ycond);
                    object[] param = new object[cmd.Parameters.Count];
                    cmd.Parameters.CopyTo(param, 0);
                    myDBSetting.LoadDataSet(ds, "Y", sql, false, param);
                }
                else
                {
                    sql = string.Format(sql, "");
                    myDBSetting.LoadDataSet(ds, "Y", sql, false);
                }


                #endregion
            }

            if (coreXType != DBNull.Value)
            {
                string Xcond = "";
                SqlCommand cmd = new SqlCommand();

                #region X Param

                // The X axis goes through the same steps as Y.
                TelroNex.SearchFilter.SearchCriteria sc = new TelroNex.SearchFilter.SearchCriteria();

                if (XFilter != null)
                {
                    sc.AddFilter(XFilter);
                    Xcond = sc.BuildSQL(cmd);
                    if (XFilter.Count > 0)
                        dtblMatrix.Rows[0]["XCriteria"] = XFilter.ToFilterTypeString();
                }

                string name = GetColumnName(coreXType.ToString(), false);
                string desc = GetColumnDesc(coreXType.ToString());
                string sql = "";
                if (string.Compare(coreXType.ToString(), "Item", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    sql = @"SELECT Item.ItemCode AS Name, Item.Description AS Description, uom, rate 
                            FROM ItemUOM 
                            LEFT OUTER JOIN Item ON Item.ItemCode=ItemUOM.ItemCode{0} ORDER BY Item.ItemCode, rate";
                else
                {
                    sql = string.Format("SELECT {0} AS Name, {1} AS Description FROM {2}", name, desc, coreXType.ToString());
                    string Xorder = string.Format("ORDER BY {0}", name);
                    sql += "{0} " + Xorder;
                }

                if (Xcond != "")
                {
                    sql = string.Format(sql, " WHERE " + Xcond);
                    object[] param = new object[cmd.Parameters.Count];
                    cmd.Parameters.CopyTo(param, 0);
                    myDBSetting.LoadDataSet(ds, "X", sql, false, param);
                }
                else
                {
                    sql = string.Format(sql, "");
                    myDBSetting.LoadDataSet(ds, "X", sql, false);
                }

                #endregion
            }
            else // y without x 
            {
                // Without an X axis, X gets one placeholder row whose name is a single space. The
                // grid then has exactly one Price0/Disc0 pair, and Save recognizes the blank name.
                ds.Tables["X"].Columns.Add("Name");
                ds.Tables["X"].Columns.Add("Description");

                DataRow row = ds.Tables["X"].NewRow();
                row["Name"] = " ";
                row["Description"] = " ";
                ds.Tables["X"].Rows.Add(row);
            }

            FinalizeMatrixDetail(ds);
        }

        /// <summary>
        /// Turns the Y and X tables into the Detail grid and fills it from the DetailSource rules.
        /// An axis table with more than two columns is an Item axis that carries uom and rate.
        /// </summary>
        private void FinalizeMatrixDetail(DataSet ds)
        {
            List<XYObject> YObject = new List<XYObject>();
            List<XYObject> XObject = new List<XYObject>();
            DataTable dtblDetailSource = ds.Tables[DETAILSOURCETABLENAME];
            #region Y List

            if (ds.Tables["Y"].Columns.Count > 2)
            {
                foreach (DataRow row in ds.Tables["Y"].Rows)
                {
                    // For Item axes, the unit and rate are the third and fourth columns of the
                    // ItemUOM query.
                    YObject.Add(new XYObject(row[0].ToString(), row[1].ToString(), row[2].ToString(), Convert.ToInt32(row[3])));
                }
            }
            else
            {
                foreach (DataRow row in ds.Tables["Y"].Rows)
                {
                    YObject.Add(new XYObject(row[0].ToString(), row[1].ToString()));
                }
            }
            #endregion

            #region X List
            if (ds.Tables["X"].Columns.Count > 2)
            {
                foreach (DataRow row in ds.Tables["X"].Rows)
                {
                    XObject.Add(new XYObject(row[0].ToString(), row[1].ToString(), row[2].ToString(), Convert.ToInt32(row[3])));
                }
            }
            else
            {
                foreach (DataRow row in ds.Tables["X"].Rows)
                {
                    XObject.Add(new XYObject(row[0].ToString(), row[1].ToString()));
                }
            }

            #endregion
            // The grid is recreated each time, so any earlier grid and its edits are discarded.
            if (ds.Tables.Contains(DETAILTABLENAME))
                ds.Tables.Remove(DETAILTABLENAME);
            ds.Tables.Add(new DataTable(DETAILTABLENAME));
            DataTable dtblDetail = ds.Tables[DETAILTABLENAME];

            dtblDetail.Columns.Add("Y");
            dtblDetail.Columns.Add("YDesc");
            if (ds.Tables["Y"].Columns.Count > 2)
            {
                dtblDetail.Columns.Add("YUom");
                dtblDetail.Columns.Add("YUomRate");
            }
            int count = 0;
            bool gotPrice = Convert.TextToBoolean(ds.Tables[MASTERTABLENAME].Rows[0]["UnitPrice"]);
            bool gotDiscount = Convert.TextToBoolean(ds.Tables[MASTERTABLENAME].Rows[0]["Discount"]);

            // One column pair is added per X value, numbered by position. For example, three X
            // values with both price and discount on give Price0, Disc0, Price1, Disc1, Price2,
            // Disc2, with prices as decimals and discounts as text.
            XObject.ForEach(delegate(XYObject obj)
            {
                if (gotPrice)
                    dtblDetail.Columns.Add("Price" + count, Type.GetType("System.Decimal"));
                if (gotDiscount)
                    dtblDetail.Columns.Add("Disc" + count, Type.GetType("System.String"));
                count++;
            });

            // One grid row per Y value; for Item axes, each unit of an item gets its own row.
            YObject.ForEach(delegate(XYObject obj)
            {
                DataRow row = dtblDetail.NewRow();
                row["Y"] = obj.Name;
                row["YDesc"] = obj.Desc;
                if (dtblDetail.Columns.Contains("YUom"))
                {
                    row["YUom"] = obj.Uom;
                    row["YUomRate"] = obj.UomRate;
                }
                dtblDetail.Rows.Add(row);
            });

            // These early returns skip the AcceptChanges at the end, so the new grid rows stay
            // Added and count as changes.
            if (dtblDetailSource.Rows.Count < 1)
                return;
            if (dtblDetail.Rows.Count < 1)
                return;

            // Rule columns are resolved as in Save, using From<col> when the rule table has range
            // columns.
            string yCol = GetColumnName(ds.Tables[MASTERTABLENAME].Rows[0]["Y"].ToString(), true);
            string xCol = "";
            if (dtblDetailSource.Columns.Contains("From" + yCol))
                yCol = "From" + yCol;

            if (ds.Tables[MASTERTABLENAME].Rows[0]["X"] != DBNull.Value)
            {
                xCol = GetColumnName(ds.Tables[MASTERTABLENAME].Rows[0]["X"].ToString(), true);
                if (dtblDetailSource.Columns.Contains("From" + xCol))
                    xCol = "From" + xCol;
            }

            DataRow detailRow = dtblDetail.Rows[0];
            string findFilter = "Y='{0}'";

            bool YIsItem = (ds.Tables[MASTERTABLENAME].Rows[0]["Y"].ToString() == "Item");
            bool XIsItem = (ds.Tables[MASTERTABLENAME].Rows[0]["X"].ToString() == "Item");

            // Rules are read in Y order, so for non-Item axes, consecutive rules for the same Y
            // value reuse the last grid row found instead of selecting again.
            dtblDetailSource.DefaultView.Sort = yCol;

            for (int i = 0; i < dtblDetailSource.DefaultView.Count; i++)
            {
                string Ycondition = findFilter;
                // For Item Y axes each rule is looked up with its unit: a rule with a unit matches
                // that YUom row, and one with a null unit matches the base row where YUomRate is
                // 1.
                if (YIsItem)
                {
                    if (dtblDetailSource.DefaultView[i]["UOM"] != DBNull.Value)
                        Ycondition += " AND YUom='" + StringHelper.ToSingleQuoteString(dtblDetailSource.DefaultView[i]["UOM"].ToString()) + "'";
                    else
                        Ycondition += " AND YUomRate=1";

                    DataRow[] yRows = dtblDetail.Select(string.Format(Ycondition, StringHelper.ToSingleQuoteString(dtblDetailSource.DefaultView[i][yCol].ToString())));
                    detailRow = yRows.Length > 0 ? yRows[0] : null;
                }
                else if (detailRow == null || detailRow["Y"].ToString() != dtblDetailSource.DefaultView[i][yCol].ToString())
                {
                    DataRow[] yRows = dtblDetail.Select(string.Format(Ycondition, StringHelper.ToSingleQuoteString(dtblDetailSource.DefaultView[i][yCol].ToString())));
                    detailRow = yRows.Length > 0 ? yRows[0] : null;
                }

                // col is the X position that picks the Price<col> and Disc<col> cells. It stays -1
                // when the rule's X value is not among the loaded values, matched by name ignoring
                // case and, for Item X, also by unit; such rules are not shown.
                int col = -1;
                XYObject objXfound = null;

                if (xCol != "")
                {
                    if (XIsItem == false)
                        objXfound = XObject.Find(delegate(XYObject ob)
                        {
                            return string.Compare(ob.Name, dtblDetailSource.DefaultView[i][xCol].ToString(), true) == 0;
                        });
                    else
                        objXfound = XObject.Find(delegate(XYObject ob)
                        {
                            return (string.Compare(ob.Name, dtblDetailSource.DefaultView[i][xCol].ToString(), true) == 0)
                                && (string.Compare(ob.Uom.ToString(), dtblDetailSource.DefaultView[i]["UOM"].ToString(), true,
                                    System.Globalization.CultureInfo.InvariantCulture) == 0);
                        });

                }
                else
                    objXfound = XObject.Find(delegate(XYObject ob)
                    {
                        // Without an X axis, every rule maps to the single-space placeholder
                        // column.
                        return string.Compare(ob.Name, " ", true) == 0;
                    });

                if (objXfound != null)
                    col = XObject.IndexOf(objXfound);

                if (col > -1 && detailRow != null)
                {
                    if (gotPrice)
                        detailRow["Price" + col] = dtblDetailSource.DefaultView[i]["UnitPrice"];
                    if (gotDiscount)
                        detailRow["Disc" + col] = dtblDetailSource.DefaultView[i]["Discount"];
                }
            }

            // Accepting the filled grid marks it unchanged, so only later user edits appear in
            // GetChanges for Save and HasChange.
            dtblDetail.AcceptChanges();
        }

        #endregion
    }
}
