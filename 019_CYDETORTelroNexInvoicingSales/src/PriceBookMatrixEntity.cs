/*
 * Holds one price book matrix being edited as a DataSet: a single header row in Master, the stored
 * rules in DetailSource, the axis values in Y and X, and an editable grid in Detail with one row
 * per Y value and Price and Disc columns per X value. The constructor prepares display names and
 * search filters from the header, then asks the PriceBookMatrix to load the axes and build the
 * grid. Save turns grid edits back into rule rows, drops rules whose axis values are gone, and can
 * hand the entity to PriceBookMatrix.SaveData. Master must hold its header row before
 * construction, and Save relies on the grid columns that GetMatrixDetailInfo creates.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class PriceBookMatrixEntity
    {
        private DataSet myDs;
        private PriceBookMatrix myMatrix;
        /// <summary>
        /// The first header row; every header property below reads and writes this row, so Master
        /// must already hold at least one row when the constructor runs.
        /// </summary>
        private DataRow myRow;
        private DataTable myMasterTable;
        private PriceBookMatrix.Action myAction;

        public PriceBookMatrixEntity(PriceBookMatrix matrix, DataSet ds, PriceBookMatrix.Action action)
        {
            myMatrix = matrix;
            myDs = ds;
            myMasterTable = myDs.Tables["Master"];
            myRow = myMasterTable.Rows[0];
            myAction = action;

            // The display columns are added only when missing, because adding a column whose name
            // already exists throws, and the same DataSet may be passed in again.
            if (!myMasterTable.Columns.Contains("DisplayY"))
                myMasterTable.Columns.Add(new DataColumn("DisplayY"));
            if (!myMasterTable.Columns.Contains("DisplayX"))
                myMasterTable.Columns.Add(new DataColumn("DisplayX"));

            // A stored axis is converted back to its enum and localized for display. A null axis
            // leaves the new display column empty.
            if (myRow["Y"] != DBNull.Value)
                myRow["DisplayY"] = Localizer.GetString(matrix.ConvertStringToEnum(myRow["Y"].ToString()));
            if (myRow["X"] != DBNull.Value)
                myRow["DisplayX"] = Localizer.GetString(matrix.ConvertStringToEnum(myRow["X"].ToString()));

            // GetColumnName is called with false here, giving the column of the axis source table,
            // and with true in Save, giving the matching rule-table column.
            Filter YFilter = new Filter("", this.PriceBookMatrix.GetColumnName(Y.ToString(), false));

            if (Y.ToString() == MultiDimensionalPriceBookStringId.Item.ToString())
                YFilter.Prefix = MultiDimensionalPriceBookStringId.Item.ToString();

            // Saved criteria text is loaded back into the filter, so the axis values reload with
            // the same restriction that was stored with the matrix.
            if (YCriteria.ToString().Length > 0)
                YFilter.FromFilterTypeString(YCriteria.ToString());

            Filter XFilter = null;

            // X is optional. When it is null, XFilter stays null and the grid is built for Y
            // alone.
            if (X != DBNull.Value)
            {
                XFilter = new Filter("", this.PriceBookMatrix.GetColumnName(X.ToString(), false));

                if (X.ToString() == MultiDimensionalPriceBookStringId.Item.ToString())
                    XFilter.Prefix = MultiDimensionalPriceBookStringId.Item.ToString();

                if (XCriteria.ToString().Length > 0)
                    XFilter.FromFilterTypeString(XCriteria.ToString());
            }


            // Copy is turned into New here, and myAction is not set anywhere else, so the Action
            // property never returns Copy.
            if (myAction == PriceBookMatrix.Action.Copy)
                myAction = PriceBookMatrix.Action.New;

            // The grid is built last, so the header, display names and filters are already
            // prepared.
            GenerateMatrixDetail(YFilter, XFilter);
        }

        /// <summary>
        /// Delegates to the matrix. With PriceBookMatrixSQL this replaces the Y, X and Detail
        /// tables, so any unsaved grid edits are lost.
        /// </summary>
        public void GenerateMatrixDetail(Filter YFilter, Filter XFilter)
        {
            myMatrix.GetMatrixDetailInfo(myDs, YFilter, XFilter);
        }

        /// <summary>
        /// Converts grid edits into DetailSource rule rows: it snapshots the Detail changes,
        /// removes rules whose Y or X value no longer exists, then for each changed grid row and
        /// each X column adds, updates or deletes the matching rule, copies header fields into
        /// rules, and writes to the database only when isSaveToDB is true. An empty MatrixName
        /// throws EmptyMatrixNameException before anything is touched.
        /// </summary>
        public void Save(bool isSaveToDB)
        {
            if (MatrixName.ToString().Length == 0)
                throw new EmptyMatrixNameException();

            // Taken before any edits below. It is null when the grid is unchanged; then only the
            // cleanup and the header copy can run.
            DataTable dtblChanges = myDs.Tables["Detail"].GetChanges();
            DataTable dtblMatrixDetail = myDs.Tables["DetailSource"];
            DataTable dtblY = myDs.Tables["Y"];
            DataTable dtblX = myDs.Tables["X"];
            bool hasPrefixFrom = false;
            bool hasPrefixTo = false;
            bool hasX = false;
            bool XUOMIsItem = false;
            bool YUOMIsItem = false;
            bool gotPrice = Convert.TextToBoolean(myRow["UnitPrice"]);
            bool gotDiscount = Convert.TextToBoolean(myRow["Discount"]);
            string yCol = this.PriceBookMatrix.GetColumnName(myRow["Y"].ToString(), true);
            string xCol = "";
            // Range-keyed rule tables store an axis value in From and To columns. For example, if
            // yCol is C and DetailSource has a FromC column, matching uses FromC and new rules
            // also fill ToC with the same value.
            string yColAfterFromCheck = yCol;
            string xColAfterFromCheck = "";

            if (dtblMatrixDetail.Columns.Contains("From" + yCol))
            {
                hasPrefixFrom = true;
                yColAfterFromCheck = "From" + yColAfterFromCheck;
            }

            if (myRow["X"] != DBNull.Value)
            {
                hasX = true;
                xCol = this.PriceBookMatrix.GetColumnName(myRow["X"].ToString(), true);
                xColAfterFromCheck = xCol;
                if (dtblMatrixDetail.Columns.Contains("From" + xCol))
                {
                    hasPrefixTo = true;
                    xColAfterFromCheck = "From" + xColAfterFromCheck;
                }
            }

            // Only Item axes loaded from ItemUOM carry a uom column, so its presence marks an axis
            // whose values are keyed by code plus unit.
            if (dtblX.Columns.Contains("uom"))
                XUOMIsItem = true;
            if (dtblY.Columns.Contains("uom"))
                YUOMIsItem = true;

            // Rows.Find needs a primary key, so one is set on each axis table: Name alone, or Name
            // and uom for Item axes.
            if (YUOMIsItem == false)
            {
                dtblY.PrimaryKey = new DataColumn[] { dtblY.Columns["Name"] };
            }
            else
            {
                dtblY.PrimaryKey = new DataColumn[] { 
                    dtblY.Columns["Name"], dtblY.Columns["uom"] };
            }

            if (XUOMIsItem == false)
            {
                dtblX.PrimaryKey = new DataColumn[] {
                    dtblX.Columns["Name"] };
            }
            else
            {
                dtblX.PrimaryKey = new DataColumn[] { 
                    dtblX.Columns["Name"], dtblX.Columns["uom"] };
            }
            /* Delete Not Exists Row*/
            if (YUOMIsItem == false)
            {
                // Select() returns a snapshot array, so rows can be deleted inside the loop. A
                // rule is dropped when its Y value is no longer among the loaded axis values.
                foreach (DataRow row in dtblMatrixDetail.Select())
                {
                    if (dtblY.Rows.Find(row[yColAfterFromCheck].ToString()) == null)
                    {
                        row.Delete();
                    }
                }
            }
            else
            {
                foreach (DataRow row in dtblMatrixDetail.Select())
                {
                    // A rule with no unit belongs to the item's base unit, as the grid conditions
                    // below show. It is kept as long as any Y row still has that item name.
                    if (row["uom"] == DBNull.Value)
                    {
                        if (dtblY.Select("Name='" + StringHelper.ToSingleQuoteString(row[yColAfterFromCheck].ToString()) + "'").Length == 0)
                            row.Delete();
                        continue;
                    }
                    object[] obj = new object[2];
                    obj[0] = row[yColAfterFromCheck].ToString();
                    obj[1] = row["uom"].ToString();
                    if (dtblY.Rows.Find(obj) == null)
                    {
                        row.Delete();
                    }
                }
            }

            /* Delete X not Exists Row*/
            if (hasX)
            {
                if (XUOMIsItem == false)
                {
                    // Rows is walked backwards because deleting an Added row removes it from the
                    // collection at once, and going forward would skip the row that slides into
                    // its index. Deleted rows are skipped because reading their values throws.
                    for (int i = dtblMatrixDetail.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dtblMatrixDetail.Rows[i].RowState != DataRowState.Deleted)
                            if (dtblX.Rows.Find(dtblMatrixDetail.Rows[i][xColAfterFromCheck].ToString()) == null)
                            {
                                dtblMatrixDetail.Rows[i].Delete();
                            }
                    }
                }
                else
                {
                    foreach (DataRow row in dtblMatrixDetail.Select())
                    {
                        if (row.RowState == DataRowState.Deleted)
                            continue;

                        if (row["uom"] == DBNull.Value)
                        {
                            if (dtblX.Select("Name='" + StringHelper.ToSingleQuoteString(row[xColAfterFromCheck].ToString()) + "'").Length == 0)
                                row.Delete();
                            continue;
                        }

                        object[] obj = new object[2];
                        obj[0] = row[xColAfterFromCheck].ToString();
                        obj[1] = row["uom"].ToString();

                        if (dtblX.Rows.Find(obj) == null)
                        {
                            row.Delete();
                        }
                    }
                }
            }

            if (dtblChanges != null)
            {
                string yColFilter = yColAfterFromCheck + "='{0}'";

                foreach (DataRow changesRow in dtblChanges.Rows)
                {
                    // colIndex is the position of the X row, matching the Price<n> and Disc<n>
                    // numbering of the grid columns.
                    int colIndex = 0;
                    foreach (DataRow XYRow in dtblX.Rows)
                    {
                        // A cell counts as set when its price is above zero or its discount text
                        // is not blank. For example, Price2 = 0 with Disc2 = "5%" is still set,
                        // while 0 with "" means the cell is empty.
                        bool valueChanged = false;

                        if (gotPrice)
                        {
                            valueChanged = (Convert.ToDecimal(changesRow["Price" + colIndex]) > 0);
                        }

                        if ((valueChanged == false) && (gotDiscount))
                        {
                            valueChanged = (changesRow["Disc" + colIndex].ToString().Trim().Length > 0);
                        }

                        string cond = yColFilter;

                        // A blank X name is the single placeholder column of a matrix without X,
                        // so only the Y condition is used.
                        if (XYRow[0].ToString().Trim().Length > 0)
                        {
                            cond = cond + " AND " + xColAfterFromCheck + "='{1}'";
                            cond = string.Format(cond, StringHelper.ToSingleQuoteString(changesRow["Y"].ToString()),
                                StringHelper.ToSingleQuoteString(XYRow[0].ToString()));

                            if (dtblX.Columns.Contains("uom"))
                            {
                                // For Item X axes, a unit with rate above 1 must match exactly.
                                // The base unit (rate 1 or less) also matches rules whose UOM is
                                // null.
                                if (Convert.ToInt32(XYRow["rate"]) > 1)
                                {
                                    cond = cond + " AND UOM='" + StringHelper.ToSingleQuoteString(XYRow["uom"].ToString()) + "'";
                                }
                                else
                                {
                                    cond = cond + " AND (UOM IS NULL OR UOM='" + StringHelper.ToSingleQuoteString(XYRow["uom"].ToString()) + "')";
                                }
                            }
                        }
                        else
                        {
                            cond = string.Format(cond, StringHelper.ToSingleQuoteString(changesRow["Y"].ToString()));
                        }
                        
                        // Item Y axes add the same kind of unit condition, taken from the grid
                        // row's YUom and YUomRate.
                        if (YUOMIsItem == true)
                        {
                            if (Convert.ToInt32(changesRow["YUomRate"]) > 1)
                            {
                                cond = cond + " AND UOM='" + StringHelper.ToSingleQuoteString(changesRow["YUom"].ToString()) + "'";
                            }
                            else
                            {
                                cond = cond + " AND (UOM IS NULL OR UOM='" + StringHelper.ToSingleQuoteString(changesRow["YUom"].ToString()) + "')";
                            }
                        }

                        // Only the first matching rule is updated or deleted; any further matches
                        // are left as they are.
                        DataRow[] matrixRows = dtblMatrixDetail.Select(cond);

                        if (matrixRows.Length == 0)
                        {
                            // A new rule is created only for a set cell. When X is an Item axis,
                            // its unit is written after the Y unit and overrides it.
                            if (valueChanged)
                            {
                                /* Add New Row */
                                DataRow row = dtblMatrixDetail.NewRow();
                                row[yColAfterFromCheck] = changesRow["Y"].ToString();
                                if (hasPrefixFrom)
                                    row["To" + yCol] = changesRow["Y"].ToString();
                                if (hasX)
                                    row[xColAfterFromCheck] = XYRow[0].ToString();
                                if (hasPrefixTo)
                                    row["To" + xCol] = XYRow[0].ToString();
                                if (YUOMIsItem)
                                    row["UOM"] = changesRow["YUom"].ToString();
                                if (XUOMIsItem == true)
                                    row["UOM"] = XYRow["uom"].ToString();
                                if (gotPrice)
                                    row["UnitPrice"] = changesRow["Price" + colIndex];
                                if (gotDiscount)
                                    row["Discount"] = changesRow["Disc" + colIndex];
                                // The true written to IsActive here is replaced by the header's
                                // IsActive in the loop below, since that loop refreshes every
                                // Added rule.
                                row["Priority"] = Priority;
                                row["IsActive"] = Convert.BooleanToText(true);
                                row["MatrixKey"] = MatrixKey;
                                dtblMatrixDetail.Rows.Add(row);
                            }
                        }
                        else
                        {
                            if (valueChanged)
                            {
                                if (gotPrice)
                                    matrixRows[0]["UnitPrice"] = changesRow["Price" + colIndex];
                                if (gotDiscount)
                                    matrixRows[0]["Discount"] = changesRow["Disc" + colIndex];
                                if (YUOMIsItem == true)
                                    matrixRows[0]["UOM"] = changesRow["YUom"].ToString();
                            }
                            else
                            {
                                // Clearing both price and discount of a cell removes its rule.
                                matrixRows[0].Delete();
                            }
                        }

                        colIndex++;
                    }
                }
            }

            /* Update FromDate, ToDate, GEQty, Priority and IsActive */
            if (myRow.RowState == DataRowState.Modified || myRow.RowState == DataRowState.Added || dtblChanges != null)
            {
                // Rules carry their own copies of the header fields. They are refreshed when the
                // header row is new or modified, new rules always get them, and deleted rows are skipped.
                foreach (DataRow row in dtblMatrixDetail.Rows)
                {
                    if (row.RowState == DataRowState.Added || (row.RowState != DataRowState.Deleted && (myRow.RowState == DataRowState.Modified || myRow.RowState == DataRowState.Added)))
                    {
                        row["FromDate"] = FromDate;
                        row["ToDate"] = ToDate;
                        row["GEQty"] = GEQty;
                        row["Priority"] = Priority;
                        row["IsActive"] = IsActive;
                    }
                }
            }

            // With false, rules change only in this DataSet.
            if (isSaveToDB)
                this.PriceBookMatrix.SaveData(this);
        }

        public void Delete()
        {
            // Deletes by the header's MatrixKey, which must convert to a long.
            this.PriceBookMatrix.DeleteData(Convert.ToInt64(MatrixKey));
        }

        public bool HasChange
        {
            get
            {
                // DetailSource is not checked, so rule changes made only there do not count.
                if (myRow.RowState != DataRowState.Unchanged || myDs.Tables["Detail"].GetChanges() != null)
                    return true;
                return false;
            }
        }

        public PriceBookMatrix PriceBookMatrix
        {
            get { return myMatrix; }
        }

        public DataTable DataTableMaster
        {
            get { return myDs.Tables["Master"]; }
        }

        public DataTable DataTableDetail
        {
            get
            {
                return myDs.Tables["Detail"];
            }
        }

        public DataSet DataSetPriceBookMatrix
        {
            get { return myDs; }
        }

        /// <summary>
        /// The header properties below read and write the header row's columns directly, as untyped
        /// values.
        /// </summary>
        public object MatrixKey
        {
            get { return myRow["MatrixKey"]; }
            set { myRow["MatrixKey"] = value; }
        }

        public object MatrixName
        {
            get { return myRow["MatrixName"]; }
            set { myRow["MatrixName"] = value; }
        }

        public object FromDate
        {
            get { return myRow["FromDate"]; }
            set { myRow["FromDate"] = value; }
        }

        public object ToDate
        {
            get { return myRow["ToDate"]; }
            set { myRow["ToDate"] = value; }
        }

        public object Y
        {
            get { return myRow["Y"]; }
            set { myRow["Y"] = value; }
        }

        public object DisplayY
        {
            // Filled only by the constructor; later changes to Y do not update it.
            get { return myRow["DisplayY"]; }
        }

        public object X
        {
            get { return myRow["X"]; }
            set { myRow["X"] = value; }
        }

        public object DisplayX
        {
            get { return myRow["DisplayX"]; }
        }

        public object GEQty
        {
            get { return myRow["GEQty"]; }
            set { myRow["GEQty"] = value; }
        }

        public object Priority
        {
            get { return myRow["Priority"]; }
            set { myRow["Priority"] = value; }
        }

        public object IsActive
        {
            get { return myRow["IsActive"]; }
            set { myRow["IsActive"] = value; }
        }

        public object YCriteria
        {
            // Written by GetMatrixDetailInfo when the Y filter has conditions, and read back by
            // the constructor to rebuild that filter. XCriteria works the same way for X.
            get { return myRow["YCriteria"]; }
            set { myRow["YCriteria"] = value; }
        }

        public object XCriteria
        {
            get { return myRow["XCriteria"]; }
            set { myRow["XCriteria"] = value; }
        }

        public PriceBookMatrix.Action Action
        {
            get { return myAction; }
        }
    }

    /// <summary>
    /// One axis value: a name and description, plus unit and unit rate when the axis comes from the
    /// ItemUOM query.
    /// </summary>
    public class XYObject
    {
        private string myName;
        private string myDesc;
        private object myUOM;
        private int myUOMRate;
        public XYObject(string name, string desc, object uom, int uomRate)
        {
            myName = name;
            myDesc = desc;
            myUOM = uom;
            myUOMRate = uomRate;
        }
        /// <summary>
        /// Leaves Uom null and UomRate 0; used for axes without units.
        /// </summary>
        public XYObject(string name, string desc)
        {
            myName = name;
            myDesc = desc;
        }

        public string Name
        {
            get { return myName; }
            set { myName = value; }
        }

        public string Desc
        {
            get { return myDesc; }
            set { myDesc = value; }
        }

        public object Uom
        {
            get { return myUOM; }
            set { myUOM = value; }
        }

        public int UomRate
        {
            get { return myUOMRate; }
            set { myUOMRate = value; }
        }
    }

    /// <summary>
    /// Thrown by Save when MatrixName is empty, with a localized message.
    /// </summary>
    public class EmptyMatrixNameException : StandardApplicationException
    {
        public EmptyMatrixNameException()
            : base(Localizer.GetString(MultiDimensionalPriceBookStringId.EmptyMatrixNameException)) { }
    }
}
