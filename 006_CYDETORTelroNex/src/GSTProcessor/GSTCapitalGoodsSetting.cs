/*
 * Serializable settings object for capital goods holding one public boolean flag that defaults to
 * false.
 */
using System;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [Serializable]
    public class GSTCapitalGoodsSetting
    {
        public bool CheckKeepAfterSave = false;
    }
}
