/*
 * Receipt shapes: selection by an integer Period, and import records whose ReceiptType is a plain
 * string. ReceiptType supplies PCB and CP38 as values, but nothing restricts the field to them.
 */
using System;

namespace TelroNex.Payroll.Migration.Models
{
    public class ReceiptSelectionModel
    {
        public int Period { get; set; }
    }

    public class ImportReceiptModel
    {
        public string ReceiptType { get; set; }
        public int Period { get; set; }
        public string ReceiptNo { get; set; }
        public DateTime? ReceiptDate { get; set; }
        public decimal? Amount { get; set; }
    }

    public class ReceiptType
    {
        public const string PCB = "PCB";
        public const string CP38 = "CP38";
    }
}
