// Stand-in for DevExpress RepositoryItemSpinEdit: settings of a numeric spin editor (range, step, whole or fractional values).
using System;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>Lowest value; with MaxValue, no range while both are 0.</summary>
        public decimal MinValue { get; set; }

        /// <summary>Highest value; with MinValue, no range while both are 0.</summary>
        public decimal MaxValue { get; set; }

        /// <summary>Step of one spin.</summary>
        public decimal Increment { get; set; } = 1m;

        /// <summary>Whether fractional values are kept; false rounds values to whole numbers.</summary>
        public bool IsFloatValue { get; set; } = true;

        /// <summary>The value rounded (when not IsFloatValue) and kept within the range.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = Math.Round(value, 0, MidpointRounding.AwayFromZero);
            if (MinValue != 0m || MaxValue != 0m)
            {
                if (value < MinValue) value = MinValue;
                if (value > MaxValue) value = MaxValue;
            }
            return value;
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
            if (source == null) return;
            MinValue = source.MinValue;
            MaxValue = source.MaxValue;
            Increment = source.Increment;
            IsFloatValue = source.IsFloatValue;
        }

        public override BaseEdit CreateEditor()
        {
            SpinEdit edit = new SpinEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
