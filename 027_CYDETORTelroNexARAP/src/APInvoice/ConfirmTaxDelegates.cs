/*
 * Declares three bool-returning confirmation callbacks for invoice tax handling; the capital goods
 * one receives the account, the tax code and a capital-goods flag.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(String accNo, String taxCode,
        Boolean isCapitalGoodsTaxCode);

    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    public delegate bool ConfirmChangeTaxTransFormEventHandler(CYDETOR.Data.DBSetting dbSetting, DataTable table, TaxTransSeverity taxTransSeverity);
}
