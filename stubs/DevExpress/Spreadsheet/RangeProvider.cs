// Stand-in for DevExpress Spreadsheet's range provider (Worksheet.Range): a range by reference,
// "A1" or "A1:L1".
using System;

namespace DevExpress.Spreadsheet
{
    public class RangeProvider
    {
        private readonly Worksheet mySheet;

        internal RangeProvider(Worksheet sheet) { mySheet = sheet; }

        public Range this[string reference]
        {
            get
            {
                // Whole-column or whole-row references such as "A:A" or "1:1" throw here, though
                // DevExpress accepts them.
                string[] parts = reference.Split(':');
                int r1, c1, r2, c2;
                Parse(parts[0], out r1, out c1);
                if (parts.Length > 1)
                    Parse(parts[1], out r2, out c2);
                else
                {
                    r2 = r1;
                    c2 = c1;
                }
                return new Range(mySheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
            }
        }

        /// <summary>"B3" gives row index 2 and column index 1.</summary>
        internal static void Parse(string cellReference, out int rowIndex, out int columnIndex)
        {
            string s = cellReference.Trim().Replace("$", "").ToUpperInvariant();
            int i = 0;
            int col = 0;
            while (i < s.Length && s[i] >= 'A' && s[i] <= 'Z')
            {
                col = col * 26 + (s[i] - 'A' + 1);
                i++;
            }
            if (i == 0 || i == s.Length)
                throw new ArgumentException("Invalid cell reference: " + cellReference);
            columnIndex = col - 1;
            rowIndex = int.Parse(s.Substring(i)) - 1;
        }

        internal static string ColumnHeading(int columnIndex)
        {
            string s = "";
            for (int n = columnIndex + 1; n > 0; n = (n - 1) / 26)
                s = (char)('A' + (n - 1) % 26) + s;
            return s;
        }
    }
}
