// Stand-in for Abeo.Controls.Common's ObjectListControl: a list of objects of one type, a property
// grid of the selected one, and a button panel (Add, Remove, Save, Reload and custom buttons).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Abeo.Controls.Common
{
    public class ObjectListControl : UserControl
    {
        public delegate void ItemDoubleClickEventHandler(ObjectListControl sender, object obj);

        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
        private readonly Button _save = new Button { Text = "Save", AutoSize = true };
        private readonly Button _reload = new Button { Text = "Reload", AutoSize = true };
        private readonly Button _load = new Button { Text = "Load", AutoSize = true };
        private readonly ToolTip _tips = new ToolTip();
        private List<object> _items = new List<object>();
        private bool _listing;

        public ObjectListControl()
        {
            _split.Panel1.Controls.Add(_list);
            _split.Panel2.Controls.Add(_grid);
            Controls.Add(_split);
            Controls.Add(_buttons);
            Controls.Add(_title);
            var add = new Button { Text = "Add", AutoSize = true };
            var remove = new Button { Text = "Remove", AutoSize = true };
            _buttons.Controls.AddRange(new Control[] { add, remove, _save, _reload, _load });
            add.Click += (s, e) => AddItem();
            remove.Click += (s, e) => RemoveItem();
            _save.Click += (s, e) => SaveEvent?.Invoke(this, EventArgs.Empty);
            _reload.Click += (s, e) => ReloadEvent?.Invoke(this, EventArgs.Empty);
            _list.SelectedIndexChanged += (s, e) => ShowSelected();
            _list.DoubleClick += (s, e) => ItemDoubleClickEvent?.Invoke(this, _list.SelectedItem);
            _grid.PropertyValueChanged += (s, e) =>
            {
                ObjectPropertyValueChangedEvent?.Invoke(this, e);
                Refresh();
                // An edit of a top-level property may replace the objects below it (a PLC's Type
                // makes a new Setting): the grid loads again, which under Mono collapses it. An
                // edit within an expanded object leaves the grid as it is.
                if (e.ChangedItem.Parent?.GridItemType != GridItemType.Property) _grid.Refresh();
            };
        }

        public event EventHandler SaveEvent;
        public event EventHandler ReloadEvent;
        public event ItemDoubleClickEventHandler ItemDoubleClickEvent;
        public event PropertyValueChangedEventHandler ObjectPropertyValueChangedEvent;

        public string Title
        {
            get => _title.Text;
            set => _title.Text = value;
        }

        /// <summary>
        /// The type of the listed objects; Add makes a new one of it.
        /// </summary>
        public Type ObjectType { get; set; }

        public bool SaveButtonVisible
        {
            get => _save.Visible;
            set => _save.Visible = value;
        }

        public bool ReloadButtonVisible
        {
            get => _reload.Visible;
            set => _reload.Visible = value;
        }

        public bool LoadButtonVisible
        {
            get => _load.Visible;
            set => _load.Visible = value;
        }

        public bool PropertyVisible
        {
            get => !_split.Panel2Collapsed;
            set => _split.Panel2Collapsed = !value;
        }

        public Orientation Orientation
        {
            get => _split.Orientation;
            set => _split.Orientation = value;
        }

        public bool ObjectEditOnDoubleClick { get; set; }
        public string Path { get; set; } = "";

        public int SelectedIndex
        {
            get => _list.SelectedIndex;
            set => _list.SelectedIndex = value < _list.Items.Count ? value : -1;
        }

        public object SelectedItem => _list.SelectedItem;

        /// <summary>
        /// Shows a copy of the list; the edits stay in the copy until GetObjectList.
        /// </summary>
        public void SetObjectList(IList list)
        {
            _items = list.Cast<object>().ToList();
            Refresh();
        }

        public List<T> GetObjectList<T>() => _items.Cast<T>().ToList();

        public void AddCustomButton(string text, Image image, Action action, string tooltip)
        {
            var button = new Button { Text = text, Image = image, AutoSize = true, MinimumSize = new Size(32, 28) };
            button.Click += (s, e) => action();
            _tips.SetToolTip(button, tooltip);
            _buttons.Controls.Add(button);
        }

        public void HideButtonPanel() => _buttons.Visible = false;

        /// <summary>
        /// Lists the objects again, keeping the selection.
        /// </summary>
        public override void Refresh()
        {
            int index = _list.SelectedIndex;
            _listing = true;
            _list.BeginUpdate();
            _list.Items.Clear();
            _list.Items.AddRange(_items.ToArray());
            _list.EndUpdate();
            _list.SelectedIndex = index < _items.Count ? index : -1;
            _listing = false;
            ShowSelected();
            base.Refresh();
        }

        /// <summary>
        /// Shows the selected object in the grid; the grid keeps what it has expanded while the
        /// selection stays the same object, and while the list is filled again.
        /// </summary>
        private void ShowSelected()
        {
            if (!_listing && _grid.SelectedObject != _list.SelectedItem) _grid.SelectedObject = _list.SelectedItem;
        }

        private void AddItem()
        {
            _items.Add(Activator.CreateInstance(ObjectType));
            Refresh();
            _list.SelectedIndex = _items.Count - 1;
        }

        private void RemoveItem()
        {
            if (_list.SelectedIndex < 0) return;
            _items.RemoveAt(_list.SelectedIndex);
            Refresh();
        }
    }
}
