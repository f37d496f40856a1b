// Stand-in for PresentationControls' CheckBoxComboBox: a combo box whose drop-down is a list of check boxes bound to a
// ListSelectionWrapper (one ObjectSelectionWrapper per item, ticked = Selected), showing the ticked names joined.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>How the check boxes of the drop-down look.</summary>
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>One check box of the drop-down: the data-source item it ticks (ComboBoxItem) and whether it is ticked.</summary>
    public class CheckBoxComboBoxItem
    {
        private readonly CheckBoxComboBox _owner;

        internal CheckBoxComboBoxItem(CheckBoxComboBox owner, object comboBoxItem)
        {
            _owner = owner;
            ComboBoxItem = comboBoxItem;
        }

        public object ComboBoxItem { get; }

        public bool Checked
        {
            get => _owner.ValueOf(ComboBoxItem);
            set => _owner.SetValueOf(ComboBoxItem, value);
        }

        public string Text => ComboBoxItem is IObjectSelectionWrapper wrapper ? wrapper.Name : ComboBoxItem?.ToString();
    }

    public class CheckBoxComboBox : ComboBox
    {
        private readonly ToolStripDropDown _popup = new ToolStripDropDown { AutoClose = true };
        private readonly CheckedListBox _list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };

        public CheckBoxComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            _popup.Items.Add(new ToolStripControlHost(_list) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false });
            _list.ItemCheck += (sender, e) => CheckBoxItems[e.Index].Checked = e.NewValue == CheckState.Checked;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CheckBoxProperties CheckBoxProperties { get; set; } = new CheckBoxProperties();

        /// <summary>The item property shown for each check box.</summary>
        public string DisplayMemberSingleItem { get; set; }

        /// <summary>One check box per item of the data source.</summary>
        [Browsable(false)]
        public List<CheckBoxComboBoxItem> CheckBoxItems =>
            (DataSource as IEnumerable)?.Cast<object>().Select(item => new CheckBoxComboBoxItem(this, item)).ToList() ?? new List<CheckBoxComboBoxItem>();

        internal bool ValueOf(object item)
        {
            object value = string.IsNullOrEmpty(ValueMember) ? null : TypeDescriptor.GetProperties(item)[ValueMember]?.GetValue(item);
            return value is bool ticked && ticked;
        }

        internal void SetValueOf(object item, bool value)
        {
            TypeDescriptor.GetProperties(item)[ValueMember]?.SetValue(item, value);
            RefreshText();
        }

        /// <summary>Shows the ticked items' names (every item's NameConcatenated is the same text).</summary>
        internal void RefreshText()
        {
            if (Items.Count == 0) return;
            RefreshItems();
            SelectedIndex = 0;
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (DataSource is IObjectSelectionList list) list.Changed = RefreshText;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new MethodInvoker(ShowCheckBoxes));
        }

        private void ShowCheckBoxes()
        {
            DroppedDown = false;
            _list.Items.Clear();
            _list.ForeColor = CheckBoxProperties.ForeColor;
            foreach (CheckBoxComboBoxItem item in CheckBoxItems) _list.Items.Add(item.Text, item.Checked);
            _list.Size = new Size(Width, Math.Min(200, Math.Max(1, _list.Items.Count) * _list.ItemHeight + 4));
            _popup.Items[0].Size = _list.Size;
            _popup.Show(this, 0, Height);
        }
    }

    internal interface IObjectSelectionWrapper
    {
        string Name { get; }
    }

    internal interface IObjectSelectionList
    {
        Action Changed { get; set; }
    }

    /// <summary>An item of a ListSelectionWrapper: the wrapped item and whether it is selected.</summary>
    public class ObjectSelectionWrapper<T> : IObjectSelectionWrapper
    {
        private readonly ListSelectionWrapper<T> _list;
        private bool _selected;

        internal ObjectSelectionWrapper(T item, ListSelectionWrapper<T> list)
        {
            Item = item;
            _list = list;
        }

        public T Item { get; }

        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                ((IObjectSelectionList)_list).Changed?.Invoke();
            }
        }

        /// <summary>The item's display property.</summary>
        public string Name => string.IsNullOrEmpty(_list.DisplayPropertyName) ? Item?.ToString()
            : TypeDescriptor.GetProperties(Item)[_list.DisplayPropertyName]?.GetValue(Item)?.ToString();

        /// <summary>The names of all selected items of the list.</summary>
        public string NameConcatenated => _list.SelectedNames;

        public override string ToString() => Name;
    }

    /// <summary>Wraps items for a CheckBoxComboBox, each with its Selected flag.</summary>
    public class ListSelectionWrapper<T> : List<ObjectSelectionWrapper<T>>, IObjectSelectionList
    {
        public ListSelectionWrapper(IEnumerable<T> source, string displayPropertyName)
        {
            DisplayPropertyName = displayPropertyName;
            AddRange(source.Select(item => new ObjectSelectionWrapper<T>(item, this)));
        }

        public string DisplayPropertyName { get; }

        Action IObjectSelectionList.Changed { get; set; }

        internal string SelectedNames => string.Join(", ", this.Where(w => w.Selected).Select(w => w.Name));

        public ObjectSelectionWrapper<T> FindObjectWithItem(T item)
        {
            return this.FirstOrDefault(w => Equals(w.Item, item));
        }
    }
}
