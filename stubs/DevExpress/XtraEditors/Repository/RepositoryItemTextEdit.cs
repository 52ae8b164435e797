// Stand-in for DevExpress RepositoryItemTextEdit: settings of a single-line text editor (length, mask, casing, null text).
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int myMaxLength;
        private readonly MaskProperties myMask = new MaskProperties();
        private CharacterCasing myCharacterCasing = CharacterCasing.Normal;
        private string myNullText = string.Empty;

        public RepositoryItemTextEdit()
        {
            myMask.Changed += delegate { OnPropertiesChanged(); };
        }

        /// <summary>0 means no limit.</summary>
        public int MaxLength
        {
            get { return myMaxLength; }
            set { if (myMaxLength != value) { myMaxLength = value; OnPropertiesChanged(); } }
        }

        private char myPasswordChar;

        /// <summary>Character shown for each typed character (a password box); '\0' shows the text.</summary>
        public char PasswordChar
        {
            get { return myPasswordChar; }
            set { if (myPasswordChar != value) { myPasswordChar = value; OnPropertiesChanged(); } }
        }

        public MaskProperties Mask
        {
            get { return myMask; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return myCharacterCasing; }
            set { if (myCharacterCasing != value) { myCharacterCasing = value; OnPropertiesChanged(); } }
        }

        /// <summary>Text shown when the edit value is null or DBNull.</summary>
        public string NullText
        {
            get { return myNullText; }
            set { value = value ?? string.Empty; if (myNullText != value) { myNullText = value; OnPropertiesChanged(); } }
        }

        /// <summary>Grey hint shown in an empty editor (not drawn here).</summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }

        /// <summary>Whether Ctrl+Delete / Ctrl+0 may clear the value to null.</summary>
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        public bool ValidateOnEnterKey { get; set; }

        protected override string GetDisplayTextCore(object value)
        {
            if (value == null || value is System.DBNull) return myNullText;
            if (DisplayFormat.IsEmpty && myMask.UseMaskAsDisplayFormat && myMask.MaskType == MaskType.Numeric && myMask.EditMask.Length > 0)
            {
                try
                {
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:" + myMask.EditMask + "}", value);
                }
                catch (System.FormatException) { }
            }
            return base.GetDisplayTextCore(value);
        }

        /// <summary>
        /// Assign copies the length, mask, casing, null text, password character and
        /// AllowNullInput, but leaves NullValuePrompt, NullValuePromptShowForEmptyValue and
        /// ValidateOnEnterKey as they were, unlike DevExpress, whose Assign copies those settings
        /// too.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
            if (source == null) return;
            myMaxLength = source.myMaxLength;
            myMask.Assign(source.myMask);
            myCharacterCasing = source.myCharacterCasing;
            myNullText = source.myNullText;
            myPasswordChar = source.myPasswordChar;
            AllowNullInput = source.AllowNullInput;
        }

        public override BaseEdit CreateEditor()
        {
            TextEdit edit = new TextEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
