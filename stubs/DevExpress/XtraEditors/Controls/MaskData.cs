// Stand-in for DevExpress MaskData: the settings of an input mask (type, mask text, placeholder...), copied between editors by Assign.
using System;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public class MaskData
    {
        private MaskType myMaskType = MaskType.None;
        private string myEditMask = string.Empty;

        public event EventHandler Changed;

        public MaskType MaskType
        {
            get { return myMaskType; }
            set { if (myMaskType != value) { myMaskType = value; OnChanged(); } }
        }

        public string EditMask
        {
            get { return myEditMask; }
            set { value = value ?? string.Empty; if (myEditMask != value) { myEditMask = value; OnChanged(); } }
        }

        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool BeepOnError { get; set; }
        public char PlaceHolder { get; set; } = '_';
        public AutoCompleteType AutoComplete { get; set; } = AutoCompleteType.Default;

        public void Assign(MaskData source)
        {
            if (source == null) return;
            myMaskType = source.myMaskType;
            myEditMask = source.myEditMask;
            UseMaskAsDisplayFormat = source.UseMaskAsDisplayFormat;
            IgnoreMaskBlank = source.IgnoreMaskBlank;
            ShowPlaceHolders = source.ShowPlaceHolders;
            SaveLiteral = source.SaveLiteral;
            BeepOnError = source.BeepOnError;
            PlaceHolder = source.PlaceHolder;
            AutoComplete = source.AutoComplete;
            OnChanged();
        }

        protected virtual void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
