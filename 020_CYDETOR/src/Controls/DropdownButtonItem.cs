/*
 * Defines the entries a DropdownButton menu shows. ButtonItem holds one entry's name, caption,
 * image index and enabled and visible flags, and ButtonItemCollection keeps the entries in order
 * with lookup by position or by name. ButtonItemConverter lets the Windows Forms designer write
 * each item into generated code as a call to the five-argument constructor, which is how content
 * set at design time is kept.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using DevExpress.XtraBars;

namespace CYDETOR.Controls
{
    [TypeConverter(typeof(ButtonItemConverter))]
    public class ButtonItem
    {
        /// <summary>
        /// Name and Text start empty rather than null, and their setters reject null, so lookups
        /// and captions never see a null string.
        /// </summary>
        private string myName = String.Empty;
        private string myText = String.Empty;
        private int myImageIndex = -1;
        private bool myEnabled = true;
        private bool myVisible = true;

        public ButtonItem() { }
        /// <summary>
        /// The parameter order must match the type list in ButtonItemConverter.ConvertTo, which
        /// looks up this constructor by its signature.
        /// </summary>
        public ButtonItem(string name, string text, int imageIndex, bool enabled, bool visible)
        {
            Name = name;
            Text = text;
            ImageIndex = imageIndex;
            Enabled = enabled;
            Visible = visible;
        }

        [DefaultValue("")]
        public string Name
        {
            get { return myName; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                myName = value;
            }
        }

        [DefaultValue("")]
        public string Text
        {
            get { return myText; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                myText = value;
            }
        }

        [DefaultValue(-1)]
        public int ImageIndex
        {
            get { return myImageIndex; }
            set { myImageIndex = value; }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return myEnabled; }
            set { myEnabled = value; }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get { return myVisible; }
            set { myVisible = value; }
        }
    }

    public class ButtonItemCollection : System.Collections.CollectionBase
    {
        public ButtonItem this[int index]
        {
            get { return (ButtonItem)this.List[index]; }
        }

        public ButtonItem this[string name]
        {
            get
            {
                // Linear search with case-sensitive comparison; when names repeat, the item added
                // first wins, and a missing name gives null.
                foreach(ButtonItem item in this.List)
                {
                    if (item.Name == name)
                        return item;
                }
                return null;
            }
        }

        public bool Contains(ButtonItem item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Returns the new item's index; an item whose name is already in the list is not rejected.
        /// </summary>
        public int Add(ButtonItem item)
        {
            return List.Add(item);
        }

        public void AddRange(ButtonItem[] items)
        {
            // Adds the items one at a time in array order.
            for (int i = 0; i < items.Length; i++)
            {
                List.Add(items[i]);
            }
        }

        public void Remove(ButtonItem item)
        {
            List.Remove(item);
        }
    }

    public class ButtonItemConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor is the form that designer code generation asks for; other targets
            // fall back to the base converter.
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) && value is ButtonItem)
            {
                ButtonItem item = value as ButtonItem;
                // The argument values follow the constructor's parameter order, so the generated
                // code recreates the item with all five of its current values.
                return new InstanceDescriptor(
                    typeof(ButtonItem).GetConstructor(
                        new Type[] { typeof(string), typeof(string), typeof(int), typeof(bool), typeof(bool) }),
                    new object[] { item.Name, item.Text, item.ImageIndex, item.Enabled, item.Visible });
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
