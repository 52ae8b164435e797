// Stand-in for DevExpress RepositoryItem: the settings object behind an editor (standalone Properties or an in-grid editor); also carries the editor events, raised with the editor as sender.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>The accessibility role given to editors made from this item.</summary>
        public System.Windows.Forms.AccessibleRole AccessibleRole { get; set; }

        private readonly AppearanceObject myAppearance = new AppearanceObject();
        private readonly AppearanceObject myAppearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject myAppearanceFocused = new AppearanceObject();
        private readonly AppearanceObject myAppearanceReadOnly = new AppearanceObject();
        private readonly FormatInfo myDisplayFormat = new FormatInfo();
        private readonly FormatInfo myEditFormat = new FormatInfo();
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();
        private bool myReadOnly;
        private bool myEnabled = true;
        private BorderStyles myBorderStyle = BorderStyles.Default;
        private int myInitCount;

        public RepositoryItem()
        {
            EventHandler changed = delegate { OnPropertiesChanged(); };
            myAppearance.Changed += changed;
            myAppearanceDisabled.Changed += changed;
            myAppearanceFocused.Changed += changed;
            myAppearanceReadOnly.Changed += changed;
            myDisplayFormat.Changed += changed;
            AutoHeight = true;
        }

        /// <summary>Raised when a setting that affects the editor's look or behaviour changes.</summary>
        public event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoHeight { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }

        /// <summary>The standalone editor owning these properties; null for repository (in-grid) items.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public AppearanceObject Appearance { get { return myAppearance; } }
        public AppearanceObject AppearanceDisabled { get { return myAppearanceDisabled; } }
        public AppearanceObject AppearanceFocused { get { return myAppearanceFocused; } }
        public AppearanceObject AppearanceReadOnly { get { return myAppearanceReadOnly; } }
        public UserLookAndFeel LookAndFeel { get { return myLookAndFeel; } }

        /// <summary>Format of the value when shown (not being edited).</summary>
        public FormatInfo DisplayFormat { get { return myDisplayFormat; } }

        /// <summary>Format of the value while it is being edited.</summary>
        public FormatInfo EditFormat { get { return myEditFormat; } }

        public bool ReadOnly
        {
            get { return myReadOnly; }
            set { if (myReadOnly != value) { myReadOnly = value; OnPropertiesChanged(); } }
        }

        public bool Enabled
        {
            get { return myEnabled; }
            set { if (myEnabled != value) { myEnabled = value; OnPropertiesChanged(); } }
        }

        public BorderStyles BorderStyle
        {
            get { return myBorderStyle; }
            set { if (myBorderStyle != value) { myBorderStyle = value; OnPropertiesChanged(); } }
        }

        /// <summary>
        /// Text shown for an edit value: FormatEditValue handlers may convert the value first, then
        /// GetDisplayTextCore formats it, then CustomDisplayText handlers may replace the text.
        /// </summary>
        public virtual string GetDisplayText(object editValue)
        {
            object value = editValue;
            if (FormatEditValue != null)
            {
                ConvertEditValueEventArgs ce = new ConvertEditValueEventArgs(value);
                FormatEditValue(EventSender, ce);
                if (ce.Handled) value = ce.Value;
            }
            string text = GetDisplayTextCore(value);
            if (CustomDisplayText != null)
            {
                CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(EventSender, e);
                text = e.DisplayText ?? string.Empty;
            }
            return text;
        }

        public string GetDisplayText(FormatInfo format, object editValue)
        {
            if (format == null || format.IsEmpty) return GetDisplayText(editValue);
            return format.GetDisplayText(editValue);
        }

        /// <summary>Formats a value: empty for null/DBNull, else DisplayFormat (or the value's string).</summary>
        protected virtual string GetDisplayTextCore(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (!myDisplayFormat.IsEmpty) return myDisplayFormat.GetDisplayText(value);
            return Convert.ToString(value);
        }

        /// <summary>Runs ParseEditValue handlers on a value parsed from text; returns the value they settle on.</summary>
        protected internal object RaiseParseEditValue(object value)
        {
            if (ParseEditValue == null) return value;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(EventSender, e);
            return e.Handled ? e.Value : value;
        }

        /// <summary>The sender of events: the owning editor, or this item.</summary>
        protected object EventSender
        {
            get { return (object)OwnerEdit ?? this; }
        }

        protected internal virtual bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (EditValueChanging != null) EditValueChanging(sender, e);
            return !e.Cancel;
        }

        protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e)
        {
            if (EditValueChanged != null) EditValueChanged(sender, e);
        }

        protected internal void RaiseKeyDown(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(sender, e); }
        protected internal void RaiseKeyUp(object sender, KeyEventArgs e) { if (KeyUp != null) KeyUp(sender, e); }
        protected internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { if (KeyPress != null) KeyPress(sender, e); }
        protected internal void RaiseClick(object sender, EventArgs e) { if (Click != null) Click(sender, e); }
        protected internal void RaiseDoubleClick(object sender, EventArgs e) { if (DoubleClick != null) DoubleClick(sender, e); }
        protected internal void RaiseEnter(object sender, EventArgs e) { if (Enter != null) Enter(sender, e); }
        protected internal void RaiseLeave(object sender, EventArgs e) { if (Leave != null) Leave(sender, e); }
        protected internal void RaiseValidating(object sender, CancelEventArgs e) { if (Validating != null) Validating(sender, e); }
        protected internal void RaiseMouseDown(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(sender, e); }
        protected internal void RaiseMouseUp(object sender, MouseEventArgs e) { if (MouseUp != null) MouseUp(sender, e); }

        /// <summary>Copies the settings of another item of the same kind.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginInit();
            try
            {
                myReadOnly = item.myReadOnly;
                myEnabled = item.myEnabled;
                myBorderStyle = item.myBorderStyle;
                AutoHeight = item.AutoHeight;
                myDisplayFormat.Assign(item.myDisplayFormat);
                myEditFormat.Assign(item.myEditFormat);
                myAppearance.Assign(item.myAppearance);
            }
            finally
            {
                EndInit();
            }
        }

        /// <summary>Creates an editor control of this item's kind, with these settings copied.</summary>
        public virtual BaseEdit CreateEditor()
        {
            BaseEdit edit = new BaseEdit();
            edit.Properties.Assign(this);
            return edit;
        }

        /// <summary>An editor of this kind over a grid or tree cell: it holds the cell's value, raises the handlers the code put on
        /// this item, and a check box shows no caption.</summary>
        internal BaseEdit CreateInPlaceEditor(object value, System.Drawing.Rectangle bounds)
        {
            BaseEdit edit = CreateEditor();
            CheckEdit check = edit as CheckEdit;
            if (check != null) check.Properties.Caption = string.Empty;
            edit.EditValue = value is DBNull ? null : value;
            edit.IsModified = false;
            edit.Properties.AddEventHandlersFrom(this);
            edit.Bounds = bounds;
            return edit;
        }

        /// <summary>Adds the handlers of another item's events (those of its class and bases, but PropertiesChanged)
        /// to this item's, so a grid's in-place editor made from a column's item raises what the code handles on it.</summary>
        private void AddEventHandlersFrom(RepositoryItem source)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                if (!t.IsInstanceOfType(source)) continue;
                foreach (System.Reflection.EventInfo ev in t.GetEvents(flags))
                {
                    System.Reflection.FieldInfo field = t.GetField(ev.Name, flags);
                    if (ev.Name == "PropertiesChanged" || field == null || !typeof(Delegate).IsAssignableFrom(field.FieldType)) continue;
                    field.SetValue(this, Delegate.Combine((Delegate)field.GetValue(this), (Delegate)field.GetValue(source)));
                }
            }
        }

        public virtual void BeginInit() { myInitCount++; }

        public virtual void EndInit()
        {
            if (myInitCount > 0 && --myInitCount == 0) OnPropertiesChanged();
        }

        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        protected bool IsLoading { get { return myInitCount > 0; } }

        protected virtual void OnPropertiesChanged()
        {
            if (myInitCount == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        /// <summary>Whether the editor may take the focus (true by default).</summary>
        public bool AllowFocused { get; set; } = true;
    }
}
