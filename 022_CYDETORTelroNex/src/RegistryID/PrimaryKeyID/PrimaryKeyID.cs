namespace CYDETOR.TelroNex.RegistryID.PrimaryKeyID {
    #region Special Key
    /// <summary>
    /// 全局唯一键
    /// </summary>
    public class GlobalUniqueKey : CYDETOR.Data.BaseRegistryID {

        /// <summary>
        /// Special keys use consecutive IDs 32768 (0x8000) to 32773, apart from the 12288-based
        /// document and line keys. Each defaults to 1.
        /// </summary>
        protected override void Init() {
            myID = 32768;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 用于提取 GL Account Header 的唯一键
    /// </summary>
    public class DoubleEntryKey : CYDETOR.Data.BaseRegistryID {

        /// <summary>
        /// All IDs from 32768 to 32773 are in use, so a new special key must take 32774 or above.
        /// </summary>
        protected override void Init() {
            myID = 32769;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// Account Summary Key
    /// </summary>
    public class GLDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 32770;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// UTD Stock Cost Key
    /// </summary>
    public class UTDStockCostKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 32771;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// Stock Detail Key
    /// </summary>
    public class StockDTLKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 32772;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 用于提取 AP_PaymentAllocation 的唯一键
    /// </summary>
    public class GLTrxID : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 32773;
            myDefaultValue = 1;
        }
    }
    #endregion

    #region Standard Module Key

    /// <summary>
    /// 报价单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class QTDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // A document number key is 12288 plus a module offset, and that module's line key is
            // always 256 higher: QTDocKey 12293 + 256 = QTDtlKey 12549. A new module needs both of
            // its IDs free.
            myID = 12293;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 报价单明细 (Line Sequence)  ID
    /// </summary>
    public class QTDtlKey : CYDETOR.Data.BaseRegistryID {

        /// <summary>
        /// Each line key defaults to 1, like its document key, so a new company starts both
        /// numberings at 1.
        /// </summary>
        protected override void Init() {
            myID = 12549;
            myDefaultValue = 1;
        }
    }    

    /// <summary>
    /// 订货单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class SODocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12294;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 订货单明细 (Line Sequence)  ID
    /// </summary>
    public class SODtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12550;
            myDefaultValue = 1;
        }
    }    

    /// <summary>
    /// 送货单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class DODocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Sales documents hold offsets 0 to 6 in ID order: IV 12288, DO 12289, CS 12290, CN
            // 12291, DN 12292, QT 12293, SO 12294. The class order in this file differs from that
            // order.
            myID = 12289;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 送货单明细 (Line Sequence)  ID
    /// </summary>
    public class DODtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // 12289 + 256 = 12545, which pairs this line key with DODocKey.
            myID = 12545;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 销货发票单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class IVDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Offset 0 gives the lowest document ID, so IVDtlKey is 12288 + 256 = 12544, the
            // lowest line ID.
            myID = 12288;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 销货发票明细 (Line Sequence)  ID
    /// </summary>
    public class IVDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12544;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 现金销售单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class CSDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12290;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 现金销售单明细 (Line Sequence)  ID
    /// </summary>
    public class CSDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12546;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 销货退货单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class CNDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12291;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 销货退货单明细 (Line Sequence)  ID
    /// </summary>
    public class CNDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12547;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 销货退回单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class DNDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12292;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 销货退回单明细 (Line Sequence)  ID
    /// </summary>
    public class DNDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12548;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 询价单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class PQDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12315;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 询价单明细 (Line Sequence)  ID
    /// </summary>
    public class PQDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12571;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 采购单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class PODocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // Purchase and stock documents start at 12304 (offset 16): PO 12304, GN 12305, PR
            // 12306, AS 12308, SA 12309, SI 12310, SR 12311, PI 12312, CP 12313, PQ 12315, SW
            // 12317. Their line keys run from 12560 to 12573 by the same +256 rule.
            myID = 12304;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 采购单明细 (Line Sequence)  ID
    /// </summary>
    public class PODtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12560;
            // 12304 + 256 = 12560, the first line key of the purchase block.
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 进货单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class GNDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12305;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 进货单明细 (Line Sequence)  ID
    /// </summary>
    public class GNDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12561;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 采购发票单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class PIDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12312;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 采购发票明细 (Line Sequence)  ID
    /// </summary>
    public class PIDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12568;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 现金采购单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class CPDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12313;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 现金采购单明细 (Line Sequence)  ID
    /// </summary>
    public class CPDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12569;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 采购退货单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class PRDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // PRDocKey 12306 comes just before AS at 12308; no key in this namespace takes 12307.
            myID = 12306;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 采购退货单明细 (Line Sequence)  ID
    /// </summary>
    public class PRDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12562;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 产品历史售价 KEY
    /// </summary>
    public class ItemPriceKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // ItemPriceKey (77825) lies outside both the module and special ranges and has no
            // paired line key.
            myID = 77825;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 资产单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class SADocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12309;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 资产单单明细 (Line Sequence)  ID
    /// </summary>
    public class SADtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12565;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 库存调整单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class SWDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            // SW has the highest document ID here, 12317, and its line key 12573 is the highest
            // line ID.
            myID = 12317;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 库存调整单单明细 (Line Sequence)  ID
    /// </summary>
    public class SWDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12573;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 领料单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class SIDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12310;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 领料单明细 (Line Sequence)  ID
    /// </summary>
    public class SIDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12566;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 退料单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class SRDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12311;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 退料单明细 (Line Sequence)  ID
    /// </summary>
    public class SRDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12567;
            myDefaultValue = 1;
        }
    }

    /// <summary>
    /// 调整单单据编号（默认数据保存在 PublicDataSetting 表格中）
    /// </summary>
    public class ASDocKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12308;
            myDefaultValue = 1;
        }

    }

    /// <summary>
    /// 调整单明细 (Line Sequence)  ID
    /// </summary>
    public class ASDtlKey : CYDETOR.Data.BaseRegistryID {

        protected override void Init() {
            myID = 12564;
            myDefaultValue = 1;
        }
    }
    #endregion
}
