/*
 * Read-only view of one item in one unit of measure, built from the joined Item and ItemUOM row
 * that CommonRecordUtils.GetItem returns. Plain text and flag columns are read as in the other
 * records. Every decimal quantity, price, cost, weight, volume and percent is passed raw to a
 * DecimalSetting rounding method chosen by the kind of value. That setting is fetched once per
 * record from the DBSetting given at construction, so a record reports rounded values for the
 * database it came from. Getters read the row on each call, so two reads of the same property can
 * differ if the row changes in between.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Data
{
    public class ItemRecord : BaseRecord
    {
        /// <summary>
        /// Held for the life of the record so the rounding rules are looked up once rather than on
        /// every property read.
        /// </summary>
        DecimalSetting decimalSetting;
        /// <summary>
        /// Takes the DBSetting as well as the row, so this type cannot be built from a bare DataRow
        /// the way the other records are.
        /// </summary>
        internal ItemRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            // GetOrCreate is given the same DBSetting that produced the row, which keeps the
            // rounding tied to that database.
            this.decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public string ItemCode
        {
            get
            {
                return this.myRow["ItemCode"].ToString();
            }
        }

        public string Description
        {
            get
            {
                return this.myRow["Description"].ToString();
            }
        }

        public string Desc2
        {
            get
            {
                return this.myRow["Desc2"].ToString();
            }
        }

        public string FurtherDescription
        {
            get
            {
                return this.myRow["FurtherDescription"].ToString();
            }
        }

        public string ItemGroup
        {
            get
            {
                return this.myRow["ItemGroup"].ToString();
            }
        }

        public string ItemType
        {
            get
            {
                return this.myRow["ItemType"].ToString();
            }
        }

        /// <summary>
        /// AssemblyCost uses the cost rounding, the same method used for Cost, RealCost and the
        /// purchase price limits below.
        /// </summary>
        public decimal AssemblyCost
        {
            get
            {
				return this.decimalSetting.RoundCost(this.myRow["AssemblyCost"]);
            }
        }

        public string LeadTime
        {
            get
            {
                return this.myRow["LeadTime"].ToString();
            }
        }

        public bool StockControl
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["StockControl"]);
            }
        }

        public bool HasSerialNo
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["HasSerialNo"]);
            }
        }

        public bool HasBatchNo
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["HasBatchNo"]);
            }
        }

        /// <summary>
        /// DutyRate is rounded as a percent rather than as money.
        /// </summary>
        public decimal DutyRate
        {
            get
            {
				return this.decimalSetting.RoundPercent(this.myRow["DutyRate"]);
            }
        }

        public string TaxType
        {
            get
            {
                return this.myRow["TaxType"].ToString();
            }
        }

        public string Note
        {
            get
            {
                return this.myRow["Note"].ToString();
            }
        }

        public string ImageFileName
        {
            get
            {
                return this.myRow["ImageFileName"].ToString();
            }
        }

        /// <summary>
        /// The stored number is cast straight to the enum. A C# cast accepts any value, so a stored
        /// number with no named CostingMethod member still produces an enum value rather than an
        /// error.
        /// </summary>
        public CostingMethod CostingMethod
        {
            get
            {
                return (CostingMethod)CYDETOR.Data.Convert.ToInt16(this.myRow["CostingMethod"]);
            }
        }

        public string SalesUOM
        {
            get
            {
                return this.myRow["SalesUOM"].ToString();
            }
        }

        public string PurchaseUOM
        {
            get
            {
                return this.myRow["PurchaseUOM"].ToString();
            }
        }

        public string ReportUOM
        {
            get
            {
                return this.myRow["ReportUOM"].ToString();
            }
        }

        public DateTime LastModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(this.myRow["LastModified"]);
            }
        }

        public string LastModifiedUserID
        {
            get
            {
                return this.myRow["LastModifiedUserID"].ToString();
            }
        }

        public DateTime CreatedTimeStamp
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(this.myRow["CreatedTimeStamp"]);
            }
        }

        public string CreatedUserID
        {
            get
            {
                return this.myRow["CreatedUserID"].ToString();
            }
        }

        public bool IsActive
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsActive"]);
            }
        }

        /// <summary>
        /// UOM is the unit that GetItem filtered on, so it matches the uom argument of the lookup
        /// that built this record.
        /// </summary>
        public string UOM
        {
            get
            {
                return this.myRow["UOM"].ToString();
            }
        }

        /// <summary>
        /// The property name differs from its column: UOMRate reads the Rate column and rounds it
        /// as a quantity.
        /// </summary>
        public decimal UOMRate
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["Rate"]);
            }
        }

        public string Shelf
        {
            get
            {
                return this.myRow["Shelf"].ToString();
            }
        }

        /// <summary>
        /// Price and the sale price limits use the sales price rounding, while purchase-side values
        /// use the cost rounding, so the two sides can round to different precisions.
        /// </summary>
        public decimal Price
        {
            get
            {
				return this.decimalSetting.RoundSalesPrice(this.myRow["Price"]);
            }
        }

        /// <summary>
        /// Cost and RealCost are separate columns that share the same cost rounding.
        /// </summary>
        public decimal Cost
        {
            get
            {
				return this.decimalSetting.RoundCost(this.myRow["Cost"]);
            }
        }

        public decimal RealCost
        {
            get
            {
				return this.decimalSetting.RoundCost(this.myRow["RealCost"]);
            }
        }

        public decimal MinSalePrice
        {
            get
            {
				return this.decimalSetting.RoundSalesPrice(this.myRow["MinSalePrice"]);
            }
        }

        public decimal MaxSalePrice
        {
            get
            {
				return this.decimalSetting.RoundSalesPrice(this.myRow["MaxSalePrice"]);
            }
        }

        /// <summary>
        /// Purchase price limits are rounded as costs, not as sales prices.
        /// </summary>
        public decimal MinPurchasePrice
        {
            get
            {
				return this.decimalSetting.RoundCost(this.myRow["MinPurchasePrice"]);
            }
        }

        public decimal MaxPurchasePrice
        {
            get
            {
				return this.decimalSetting.RoundCost(this.myRow["MaxPurchasePrice"]);
            }
        }

        /// <summary>
        /// OnHandQty is read from the BalQty column, not from a column named OnHandQty, and is
        /// rounded as a quantity.
        /// </summary>
        public decimal OnHandQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["BalQty"]);
            }
        }

        /// <summary>
        /// The stock level and reorder fields from here through BonusPointQty all use quantity
        /// rounding.
        /// </summary>
        public decimal MinQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["MinQty"]);
            }
        }

        public decimal MaxQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["MaxQty"]);
            }
        }

        public decimal NormalLevel
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["NormalLevel"]);
            }
        }

        public decimal ReOLevel
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["ReOLevel"]);
            }
        }

        public decimal ReOQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["ReOQty"]);
            }
        }

        public decimal FOCLevel
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["FOCLevel"]);
            }
        }

        public decimal FOCQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["FOCQty"]);
            }
        }

        public decimal BonusPointQty
        {
            get
            {
				return this.decimalSetting.RoundQuantity(this.myRow["BonusPointQty"]);
            }
        }

        /// <summary>
        /// BonusPoint is a whole number read with ToInt32 and is not rounded, unlike the decimal
        /// fields around it.
        /// </summary>
        public int BonusPoint
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(this.myRow["BonusPoint"]);
            }
        }

        /// <summary>
        /// Weight and Volume each have their own rounding method, and their unit columns are kept
        /// as separate text fields.
        /// </summary>
        public decimal Weight
        {
            get
            {
				return this.decimalSetting.RoundWeight(this.myRow["Weight"]);
            }
        }

        public string WeightUOM
        {
            get
            {
                return this.myRow["WeightUOM"].ToString();
            }
        }

        public decimal Volume
        {
            get
            {
				return this.decimalSetting.RoundVolume(this.myRow["Volume"]);
            }
        }

        public string VolumeUOM
        {
            get
            {
                return this.myRow["VolumeUOM"].ToString();
            }
        }

        /// <summary>
        /// Read as plain text, so any leading zeros in a stored bar code stay as they are.
        /// </summary>
        public string BarCode
        {
            get
            {
                return this.myRow["BarCode"].ToString();
            }
        }
    }
}
