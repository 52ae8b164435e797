// Stand-in for DevExpress BaseEdit: base of all editors; holds EditValue, raises EditValueChanging/EditValueChanged (also through its Properties) and applies its Properties.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private RepositoryItem myProperties;
        private object myEditValue;
        private string myToolTip = string.Empty;
        private ToolTip myToolTipComponent;

        public BaseEdit()
        {
            myProperties = CreateRepositoryItem();
            myProperties.OwnerEdit = this;
            myProperties.PropertiesChanged += delegate { OnPropertiesChanged(); };
        }

        /// <summary>Creates the settings object of this editor type; editors override it with their own RepositoryItem subclass.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return myProperties; }
        }

        /// <summary>Raised after EditValue changes; also the change notification for a data binding on "EditValue".</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised before EditValue changes; a handler may cancel the change.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised when validation fails (a Validating handler cancelled or the entered text could not be parsed).</summary>
        public event InvalidValueExceptionEventHandler InvalidValue;

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return myEditValue; }
            set
            {
                if (ValuesEqual(myEditValue, value)) return;
                ChangingEventArgs e = new ChangingEventArgs(myEditValue, value);
                if (EditValueChanging != null) EditValueChanging(this, e);
                if (e.Cancel || !myProperties.RaiseEditValueChanging(this, e))
                {
                    OnEditValueChangeCancelled();
                    return;
                }
                myEditValue = e.NewValue;
                OnEditValueChanged();
            }
        }

        /// <summary>The edit value as text, formatted by Properties.</summary>
        public virtual string DisplayText
        {
            get { return myProperties.GetDisplayText(EditValue); }
        }

        public bool IsModified { get; set; }
        /// <summary>Enter moves the focus to the next control (as Tab does) when set.</summary>
        public bool EnterMoveNextControl { get; set; }

        /// <summary>Error text shown beside the editor (kept here; not drawn).</summary>
        public string ErrorText { get; set; }

        /// <summary>Text shown when the mouse rests on the editor.</summary>
        public string ToolTip
        {
            get { return myToolTip; }
            set
            {
                myToolTip = value ?? string.Empty;
                if (myToolTipComponent == null && myToolTip.Length > 0) myToolTipComponent = new ToolTip();
                if (myToolTipComponent != null) myToolTipComponent.SetToolTip(this, myToolTip);
            }
        }

        /// <summary>True while the editor is in a read-only state (Properties.ReadOnly).</summary>
        public bool ReadOnly
        {
            get { return myProperties.ReadOnly; }
            set { myProperties.ReadOnly = value; }
        }

        protected static bool ValuesEqual(object a, object b)
        {
            if (a == null) return b == null;
            return a.Equals(b);
        }

        /// <summary>Called when a handler cancelled a change of EditValue; text editors show the kept value again.</summary>
        protected virtual void OnEditValueChangeCancelled() { }

        protected virtual void OnEditValueChanged()
        {
            IsModified = true;
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            myProperties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Applies Properties (read-only state, appearance font and colours) to the control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (myProperties.Appearance.Font != null) Font = myProperties.Appearance.Font;
            if (!myProperties.Appearance.ForeColor.IsEmpty) ForeColor = myProperties.Appearance.ForeColor;
            if (!myProperties.Appearance.BackColor.IsEmpty) BackColor = myProperties.Appearance.BackColor;
        }

        /// <summary>Turns the text the user typed into EditValue; false when the text is not a valid value.</summary>
        protected virtual bool CommitEditText()
        {
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            bool parsed = CommitEditText();
            if (!parsed) e.Cancel = true;
            base.OnValidating(e);
            myProperties.RaiseValidating(this, e);
            if (e.Cancel)
            {
                OnInvalidValue(new InvalidValueExceptionEventArgs("Invalid value", EditValue));
            }
        }

        protected virtual void OnInvalidValue(InvalidValueExceptionEventArgs e)
        {
            if (InvalidValue != null) InvalidValue(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled) myProperties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None)
            {
                Control container = Parent;
                while (container != null && !(container is ContainerControl)) container = container.Parent;
                if (container != null) container.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled) myProperties.RaiseKeyUp(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) myProperties.RaiseKeyPress(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            myProperties.RaiseClick(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            myProperties.RaiseDoubleClick(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            myProperties.RaiseEnter(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            myProperties.RaiseLeave(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            myProperties.RaiseMouseDown(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            myProperties.RaiseMouseUp(this, e);
        }

        /// <summary>Validates the editor as leaving it would; true when the value is accepted.</summary>
        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }

        public virtual void Reset()
        {
            EditValue = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myToolTipComponent != null) myToolTipComponent.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The binding manager of the EditValue binding (the bound list's current position), else of the first binding; null when unbound.</summary>
        public BindingManagerBase BindingManager
        {
            get
            {
                Binding b = DataBindings["EditValue"];
                if (b == null && DataBindings.Count > 0) b = DataBindings[0];
                return b == null ? null : b.BindingManagerBase;
            }
        }
    
        /// <summary>Raised by the real editor on the user's first change; the stand-in declares it only.</summary>
        public event EventHandler Modified;

        /// <summary>Whether tool tips show for the editor (kept, not drawn).</summary>
        public bool ShowToolTips { get; set; }

        /// <summary>Hands a key to the editor as if typed (its KeyPress handling runs, as an open drop-down's search).</summary>
        public void SendKey(Message message, KeyPressEventArgs e) { OnKeyPress(e); }

        /// <summary>The key typed on a grid or tree cell that opened this editor over it (text editors start their text with it).</summary>
        internal virtual void SendFirstKey(KeyPressEventArgs e) { SendKey(new Message(), e); }
        /// <summary>The bar manager whose context menus the editor uses; kept only (menus are plain here).</summary>
        public object MenuManager { get; set; }
    }
}
