/*
 * Builds text from lists and from grid layouts. GenerateString joins values into an English-style
 * list, and BuildItemSqlStatement turns the columns of a DevExpress grid view into a column list
 * that starts with a comma, so it can be appended after an existing column list. Known fields get
 * an Item. or ItemUOM. prefix. The one-argument overload only forwards with loadAll false. Both
 * methods are static and keep no state.
 */
using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System.Collections;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class Common
    {
        /// <summary>
        /// Joins items with ", " and puts " and " before the last one. [A, B, C] gives "A, B and
        /// C", [A, B] gives "A and B", one item gives "A", and an empty list gives "". Each
        /// element's ToString is called, so a null element throws.
        /// </summary>
        public static string GenerateString(ArrayList list)
        {
            string stringToGenerate = "";
            for (int index = 0; index < list.Count; index++)
            {
                // The first item sets the string with no separator, so no leading comma appears.
                if (index == 0)
                {
                    stringToGenerate = list[index].ToString();
                }
                else if (index < list.Count - 1)
                {
                    stringToGenerate = stringToGenerate + ", " + list[index].ToString();
                }
                else
                {
                    // Reached only at the last index, which is why a two-item list gets no comma.
                    stringToGenerate = stringToGenerate + " and " + list[index].ToString();
                }
            }

            return stringToGenerate;            
        }

        /// <summary>
        /// Includes only visible columns, because loadAll is false.
        /// </summary>
        public static string BuildItemSqlStatement(ColumnView colView)
        {
            return BuildItemSqlStatement(colView, false);
        }

        /// <summary>
        /// Each kept column adds one entry, in the order of colView.Columns.
        /// </summary>
        public static string BuildItemSqlStatement(ColumnView colView, bool loadAll)
        {
            string result = "";

            foreach (GridColumn col in colView.Columns)
            {
                // A VisibleIndex of -1 or below marks a hidden column. It is kept only when
                // loadAll is set and the column is offered in the customization form.
                if (col.VisibleIndex <= -1 && !(loadAll && col.OptionsColumn.ShowInCustomizationForm))
                {
                    continue;
                }

                // These fields are skipped even when visible or loadAll is set.
                if (col.FieldName == "Delete" || col.FieldName == "Tick"
                    || col.FieldName == "BalQty" || col.FieldName == "ItemCode")
                {
                    continue;
                }

                string tableName;

                // Any field whose name starts with UDF_ also gets the Item. prefix.
                if (col.FieldName == "Description"
                    || col.FieldName == "ItemGroup"
                    || col.FieldName == "Desc2"
                    || col.FieldName == "IsActive"
                    || col.FieldName == "Note"
                    || col.FieldName.StartsWith("UDF_", StringComparison.InvariantCulture))
                {
                    tableName = "Item.";
                }
                else if (col.FieldName == "UOM"
                    || col.FieldName == "Price"
                    || col.FieldName == "Price2"
                    || col.FieldName == "MostRecentlyCost"
                    || col.FieldName == "Shelf"
                    || col.FieldName == "Cost"
                    || col.FieldName == "MinSalesPrice"
                    || col.FieldName == "RealCost"
                    || col.FieldName == "MinQty"
                    || col.FieldName == "MaxSalePrice"
                    || col.FieldName == "MaxQty"
                    || col.FieldName == "NormalLevel"
                    || col.FieldName == "MinPurchasePrice"
                    || col.FieldName == "ReOLevel"
                    || col.FieldName == "ReOQty"
                    || col.FieldName == "MaxPurchasePrice"
                    || col.FieldName == "Weight"
                    || col.FieldName == "WeightUOM"
                    || col.FieldName == "FOCLevel"
                    || col.FieldName == "Volume"
                    || col.FieldName == "VolumeUOM"
                    || col.FieldName == "FOCQty"
                    || col.FieldName == "BarCode"
                    || col.FieldName == "Rate"
                    || col.FieldName == "BonusPointQty"
                    || col.FieldName == "BonusPoint"
                    || col.FieldName == "MinSalePrice"
                    || col.FieldName == "MaxSalePrice"
                    || col.FieldName == "MinPurchasePrice"
                    || col.FieldName == "MaxPurchasePrice")
                {
                    // Fields in the long list above are qualified with the ItemUOM table.
                    tableName = "ItemUOM.";
                }
                else
                {
                    // Any other field is written without a table prefix.
                    tableName = "";
                }

                // Puts the separator only between entries, never before the first.
                if (result != "")
                {
                    result += ", ";
                }

                if (tableName != "")
                {
                    result = result + tableName + col.FieldName;
                }
                else
                {
                    result += col.FieldName;
                }
            }

            // Visible Description, Price and Balance give ", Item.Description, ItemUOM.Price,
            // Balance". With no kept columns the method returns a single space instead of an empty
            // string.
            if (result.Length > 0)
            {
                return ", " + result;
            }
            else
            {
                return " ";
            }
        }
    }
}
