// Stand-in for DevExpress RepositoryItemButtonEdit: text editor settings plus its buttons (one by default, replaced by those the designer adds) and button events.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection myButtons = new EditorButtonCollection();
        private TextEditStyles myTextEditStyle = TextEditStyles.Standard;
        private int myInitDepth;
        private EditorButton[] myButtonsBeforeInit;

        public RepositoryItemButtonEdit()
        {
            myButtons.Add(new EditorButton(DefaultButtonKind));
        }

        /// <summary>Raised when an editor button is clicked (released over the button).</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Raised when an editor button is pressed down.</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        protected virtual ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Ellipsis; }
        }

        public EditorButtonCollection Buttons
        {
            get { return myButtons; }
        }

        /// <summary>Whether the text box can be typed into (Standard), is read-only (DisableTextEditor) or hidden.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return myTextEditStyle; }
            set { if (myTextEditStyle != value) { myTextEditStyle = value; OnPropertiesChanged(); } }
        }

        /// <summary>Designer code adds all of an editor's buttons between BeginInit and EndInit: those then replace the default button.</summary>
        public override void BeginInit()
        {
            if (myInitDepth++ == 0)
            {
                myButtonsBeforeInit = new EditorButton[myButtons.Count];
                ((System.Collections.ICollection)myButtons).CopyTo(myButtonsBeforeInit, 0);
            }
            base.BeginInit();
        }

        public override void EndInit()
        {
            if (myInitDepth > 0 && --myInitDepth == 0 && myButtons.Count > myButtonsBeforeInit.Length)
                foreach (EditorButton b in myButtonsBeforeInit) myButtons.Remove(b);
            base.EndInit();
        }

        /// <summary>Presses and clicks a button as the user would: ButtonPressed, then ButtonClick.</summary>
        protected internal virtual void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            if (ButtonPressed != null) ButtonPressed(sender, e);
            if (ButtonClick != null) ButtonClick(sender, e);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
            if (source == null) return;
            myTextEditStyle = source.myTextEditStyle;
            myButtons.Clear();
            foreach (EditorButton b in source.myButtons)
            {
                EditorButton copy = new EditorButton(b.Kind, b.Caption);
                copy.Visible = b.Visible;
                copy.Enabled = b.Enabled;
                copy.Tag = b.Tag;
                copy.IsDefaultButton = b.IsDefaultButton;
                myButtons.Add(copy);
            }
        }

        public override BaseEdit CreateEditor()
        {
            ButtonEdit edit = new ButtonEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
