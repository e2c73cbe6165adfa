// Stand-in for the commercial UI library (DevExpress.XtraEditors and its Controls, Mask and
// Repository namespaces), built on Windows Forms: each editor is the matching Windows Forms control
// with the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        /// <summary>Test hook: raised when any form of this library is shown, so that a test can drive a modal form.</summary>
        public static event EventHandler FormShown;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FormShown?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Shows a real message box. When <see cref="Answer"/> is set, it is called instead and its
    /// result returned, so a test answers the box without a window opening.
    /// </summary>
    public static class XtraMessageBox
    {
        /// <summary>Test hook: (text, caption, buttons, icon) to the answer; null shows the box.</summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Answer;

        public static DialogResult Show(string text, string caption)
            => ShowCore(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
            => ShowCore(null, text, caption, buttons, MessageBoxIcon.None);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => ShowCore(null, text, caption, buttons, icon);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
            => ShowCore(owner, text, caption, buttons, MessageBoxIcon.None);

        static DialogResult ShowCore(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var answer = Answer;
            if (answer != null) return answer(text, caption, buttons, icon);
            return owner != null ? MessageBox.Show(owner, text, caption, buttons, icon) : MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public enum ImageLocation { Default, TopCenter }

    /// <summary>
    /// A label that sizes to its text once made; one whose designer asks for word wrap keeps the designer's
    /// width (still its own until then) and wraps within it.
    /// </summary>
    public class LabelControl : Label
    {
        /// <summary>
        /// Of these settings the label reads only TextOptions.WordWrap, when it is created; a font
        /// or back color set here never reaches the painted text, unlike the library's label, which
        /// draws with them.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnCreateControl()
        {
            if (Appearance.TextOptions.WordWrap == WordWrap.Wrap) MaximumSize = new Size(Width, 0);
            AutoSize = true;
            base.OnCreateControl();
        }

        public override Size GetPreferredSize(Size proposedSize)
            => MaximumSize.Width == 0 ? base.GetPreferredSize(proposedSize) : TextRenderer.MeasureText(Text, Font, MaximumSize, TextFormatFlags.WordBreak);
    }

    public class SimpleButton : Button
    {
        ImageLocation _imageLocation;

        public ImageLocation ImageLocation
        {
            get => _imageLocation;
            set
            {
                _imageLocation = value;
                TextImageRelation = value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : TextImageRelation.Overlay;
            }
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        string _caption = "";
        bool _showCaption = true;

        public bool ShowCaption
        {
            get => _showCaption;
            set { _showCaption = value; base.Text = value ? _caption : ""; }
        }

        public override string Text
        {
            get => _caption;
            set { _caption = value ?? ""; base.Text = _showCaption ? _caption : ""; }
        }

        /// <summary>Keeps docked children below the caption.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                int top = _showCaption ? Font.Height + 4 : 4;
                return new Rectangle(3, top, Math.Max(0, Width - 6), Math.Max(0, Height - top - 3));
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles _borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    /// <summary>A text box; a RegEx mask refuses typed or assigned text that cannot match it.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties.Owner = this; }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public event EventHandler EditValueChanged;

        public override string Text
        {
            get => base.Text;
            set { if (Properties.Mask.Accepts(value)) base.Text = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            string next = base.Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
            if (!Properties.Mask.Accepts(next)) e.Handled = true;
        }
    }

    /// <summary>
    /// A check box. EditValueChanging may cancel a change; in radio style a click only checks, and
    /// checking unchecks the radio-style siblings with the same RadioGroupIndex before CheckedChanged
    /// is raised, so the editor chosen has the last word.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        int _suppress;

        public CheckEdit()
        {
            AutoCheck = false;
            Properties.Owner = this;
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public event ChangingEventHandler EditValueChanging;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = Properties.CheckStyle == CheckStyles.Radio || !Checked;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (_suppress > 0) return;
            bool now = Checked;
            var args = new ChangingEventArgs(!now, now);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel || !Equals(args.NewValue, now))
            {
                _suppress++;
                try { Checked = !now; } finally { _suppress--; }
                return;
            }

            if (now && Properties.CheckStyle == CheckStyles.Radio && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    if (c != this && c is CheckEdit other && other.Properties.CheckStyle == CheckStyles.Radio &&
                        other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>
    /// A combo box over Properties.Items. EditValueChanging (raised for changes made by the user or
    /// by code) may cancel the change or replace the new value; DrawItem may paint the list items.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        int _lastIndex = -1;
        int _suppress;
        ListBoxDrawItemEventHandler _drawItem;

        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            Properties.Owner = this;
            Properties.Items.Target = this;
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Sync(() => { foreach (object item in properties.Items) base.Items.Add(item); });
        }

        public RepositoryItemComboBox Properties { get; }
        public event ChangingEventHandler EditValueChanging;

        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add { _drawItem += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { _drawItem -= value; }
        }

        public override int SelectedIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value < -1 || value >= base.Items.Count ? -1 : value;
        }

        /// <summary>Runs a change to the list or the selection without raising events.</summary>
        internal void Sync(Action change)
        {
            _suppress++;
            try { change(); }
            finally { _suppress--; _lastIndex = base.SelectedIndex; }
        }

        internal void Detach()
        {
            if (Properties.Items.Target == this) Properties.Items.Target = null;
            if (Properties.Owner == this) Properties.Owner = null;
        }

        object ItemAt(int index) => index >= 0 && index < base.Items.Count ? base.Items[index] : null;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_suppress > 0) return;
            int oldIndex = _lastIndex, newIndex = base.SelectedIndex;
            if (newIndex == oldIndex) return;

            object newValue = ItemAt(newIndex);
            var args = new ChangingEventArgs(ItemAt(oldIndex), newValue);
            EditValueChanging?.Invoke(this, args);
            if (args.Cancel || !Equals(args.NewValue, newValue))
            {
                int target = args.Cancel ? oldIndex : base.Items.IndexOf(args.NewValue);
                Sync(() => base.SelectedIndex = target);
                if (target == oldIndex) return;
            }

            _lastIndex = base.SelectedIndex;
            base.OnSelectedIndexChanged(e);
            Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= base.Items.Count) return;
            object item = base.Items[e.Index];
            if (_drawItem != null)
            {
                var state = (e.State & DrawItemState.Selected) != 0 ? DrawItemState.Selected : DrawItemState.None;
                var args = new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, e.Index, item, state, Font);
                _drawItem(this, args);
                if (args.Handled) return;
            }

            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, int index, object item, DrawItemState state, Font font)
        {
            Graphics = graphics;
            Bounds = bounds;
            Index = index;
            Item = item;
            State = state;
            Appearance.Font = font;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int Index { get; }
        public object Item { get; }
        public DrawItemState State { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Radio buttons for Properties.Items. SelectedIndex raises EditValueChanging (which may cancel)
    /// and then SelectedIndexChanged; an item that is not Enabled cannot be clicked.
    /// </summary>
    public class RadioGroup : Panel
    {
        readonly List<RadioButton> _buttons = new List<RadioButton>();
        int _selectedIndex = -1;

        public RadioGroup()
        {
            Properties.Items.Changed += UpdateButtons;
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public event EventHandler SelectedIndexChanged;
        public event ChangingEventHandler EditValueChanging;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                if (value == _selectedIndex) return;
                object newValue = ValueAt(value);
                var args = new ChangingEventArgs(ValueAt(_selectedIndex), newValue);
                EditValueChanging?.Invoke(this, args);
                int target = args.Cancel ? _selectedIndex : Equals(args.NewValue, newValue) ? value : IndexOfValue(args.NewValue);
                if (target != _selectedIndex)
                {
                    _selectedIndex = target;
                    UpdateButtons();
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    UpdateButtons();
                }
            }
        }

        object ValueAt(int index) => index >= 0 && index < Properties.Items.Count ? Properties.Items[index].Value : null;

        int IndexOfValue(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value)) return i;
            return -1;
        }

        void UpdateButtons()
        {
            var items = Properties.Items;
            while (_buttons.Count < items.Count)
            {
                int index = _buttons.Count;
                var button = new RadioButton { AutoCheck = false };
                button.Click += (s, e) => SelectedIndex = index;
                _buttons.Add(button);
                Controls.Add(button);
            }

            while (_buttons.Count > items.Count)
            {
                var last = _buttons[_buttons.Count - 1];
                _buttons.RemoveAt(_buttons.Count - 1);
                Controls.Remove(last);
                last.Dispose();
            }

            for (int i = 0; i < items.Count; i++)
            {
                _buttons[i].Text = items[i].Description;
                _buttons[i].Enabled = items[i].Enabled;
                _buttons[i].Checked = i == _selectedIndex;
            }

            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int n = _buttons.Count;
            if (n == 0) return;
            var area = DisplayRectangle;
            bool vertical = area.Height >= n * 17;
            for (int i = 0; i < n; i++)
            {
                _buttons[i].Bounds = vertical
                    ? new Rectangle(area.X + 4, area.Y + i * area.Height / n, area.Width - 8, area.Height / n)
                    : new Rectangle(area.X + i * area.Width / n, area.Y, area.Width / n, area.Height);
            }
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        /// <summary>
        /// Returns the item itself in this stub and ignores any ValueMember, whereas the library
        /// returns the item's value member when one is set.
        /// </summary>
        public object GetItemValue(int index) => Items[index];
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A link label; clicking the link raises OpenLink.</summary>
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit() { Properties.Owner = this; }

        public RepositoryItemHyperLinkEdit Properties { get; } = new RepositoryItemHyperLinkEdit();
        public event OpenLinkEventHandler OpenLink;

        public object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }

        /// <summary>Raises OpenLink as a click on the link does.</summary>
        public void PerformClick() => OpenLink?.Invoke(this, new OpenLinkEventArgs(EditValue));

        /// <summary>
        /// Only raises OpenLink in this stub: the Handled flag of the event arguments is never read
        /// and nothing is opened, while the library opens the edit value as a link unless a handler
        /// sets Handled.
        /// </summary>
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            PerformClick();
        }
    }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }

    public class NavigatorButton
    {
        readonly ControlNavigator _owner;

        internal NavigatorButton(ControlNavigator owner, NavigatorButtonType type, string text)
        {
            _owner = owner;
            ButtonType = type;
            Text = text;
        }

        public NavigatorButtonType ButtonType { get; }
        public string Hint { get; set; }
        public bool Visible { get; set; } = true;
        internal string Text { get; }

        /// <summary>Presses the button: raises ButtonClick.</summary>
        public void PerformClick() => _owner.Press(this);
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons(ControlNavigator owner)
        {
            First = new NavigatorButton(owner, NavigatorButtonType.First, "|<");
            PrevPage = new NavigatorButton(owner, NavigatorButtonType.PrevPage, "<<");
            Prev = new NavigatorButton(owner, NavigatorButtonType.Prev, "<");
            Next = new NavigatorButton(owner, NavigatorButtonType.Next, ">");
            NextPage = new NavigatorButton(owner, NavigatorButtonType.NextPage, ">>");
            Last = new NavigatorButton(owner, NavigatorButtonType.Last, ">|");
            Append = new NavigatorButton(owner, NavigatorButtonType.Append, "+");
            Remove = new NavigatorButton(owner, NavigatorButtonType.Remove, "-");
            Edit = new NavigatorButton(owner, NavigatorButtonType.Edit, "Edit");
            EndEdit = new NavigatorButton(owner, NavigatorButtonType.EndEdit, "OK");
            CancelEdit = new NavigatorButton(owner, NavigatorButtonType.CancelEdit, "Cancel");
        }

        public NavigatorButton First { get; }
        public NavigatorButton PrevPage { get; }
        public NavigatorButton Prev { get; }
        public NavigatorButton Next { get; }
        public NavigatorButton NextPage { get; }
        public NavigatorButton Last { get; }
        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }

        internal IEnumerable<NavigatorButton> All => new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
    }

    /// <summary>The strip of record buttons under a grid.</summary>
    public class ControlNavigator : FlowLayoutPanel
    {
        readonly ToolTip _tips = new ToolTip();

        public ControlNavigator()
        {
            Buttons = new NavigatorButtons(this);
            Height = 28;
        }

        public NavigatorButtons Buttons { get; }
        /// <summary>
        /// Stored but never read by this stub, so buttons always show their short symbol text,
        /// whereas the library places or hides captions by this setting.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick;

        /// <summary>
        /// Only raises ButtonClick in this stub: Handled is never read and no record moves, while
        /// the library's navigator carries out the button's own action (first, next, append and so
        /// on) unless a handler sets Handled.
        /// </summary>
        internal void Press(NavigatorButton button) => ButtonClick?.Invoke(this, new NavigatorButtonClickEventArgs(button));

        /// <summary>
        /// Changes to a button's Visible or Hint reach the strip only when this runs, because each
        /// call clears the strip and builds a new control for every visible button; the library's
        /// navigator shows such changes by itself.
        /// </summary>
        internal void RebuildButtons()
        {
            Controls.Clear();
            foreach (var b in Buttons.All)
            {
                if (!b.Visible) continue;
                var nb = b;
                var button = new Button { Text = b.Text, Width = 28, Height = 22, Margin = new Padding(1) };
                button.Click += (s, e) => nb.PerformClick();
                _tips.SetToolTip(button, b.Hint ?? "");
                Controls.Add(button);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio }
    public enum ButtonPredefines { Ellipsis, Combo }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    /// <summary>Combo box items; changes reach the combo box that shows them.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal ComboBoxEdit Target;

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            var t = Target;
            t?.Sync(() => t.Items.Insert(index, item));
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            var t = Target;
            t?.Sync(() => t.Items.RemoveAt(index));
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, item);
            var t = Target;
            t?.Sync(() => t.Items[index] = item);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            var t = Target;
            t?.Sync(() => t.Items.Clear());
        }
    }

    public class RadioGroupItem
    {
        bool _enabled;

        public RadioGroupItem(object value, string description) : this(value, description, true) { }

        public RadioGroupItem(object value, string description, bool enabled)
        {
            Value = value;
            Description = description;
            _enabled = enabled;
        }

        public object Value { get; set; }
        public string Description { get; set; }

        public bool Enabled
        {
            get => _enabled;
            set { _enabled = value; Collection?.OnChanged(); }
        }

        internal RadioGroupItemCollection Collection;
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event Action Changed;
        internal void OnChanged() => Changed?.Invoke();

        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) Add(i); }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            item.Collection = this;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// This stub enforces only RegEx masks: with Simple, Accepts lets any text through, while the
    /// library's Simple mask limits input to what the mask allows.
    /// </summary>
    public enum MaskType { None, Simple, RegEx }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        /// <summary>
        /// Kept but not read: this stub draws no placeholders whatever the value.
        /// </summary>
        public bool ShowPlaceHolders { get; set; } = true;
        public string EditMask { get; set; }

        /// <summary>
        /// True unless a RegEx mask refuses the text. The masks set are character classes with counts
        /// (hex digits, object tags); with their lower counts dropped, text that can still grow into a
        /// match passes and text that never can is refused.
        /// </summary>
        internal bool Accepts(string text)
            => MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask) || Regex.IsMatch(text ?? "", "^(?:" + Regex.Replace(EditMask, @"\{(\d+,)?", "{0,") + @")\z");
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings, shared by a standalone editor (its Properties) or a grid column.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Kept but not applied by this stub, while in the library this setting makes the editor's
        /// height follow its font.
        /// </summary>
        public bool AutoHeight { get; set; } = true;
        public event EventHandler Click;

        internal Control Owner;
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int _maxLength;

        public MaskProperties Mask { get; } = new MaskProperties();

        public int MaxLength
        {
            get => _maxLength;
            // Zero or less caps the owning box at 32767 characters in this stub, whereas in the
            // library zero means no limit.
            set { _maxLength = value; if (Owner is TextBoxBase box) box.MaxLength = value > 0 ? value : 32767; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles _textEditStyle;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle
        {
            get => _textEditStyle;
            set
            {
                _textEditStyle = value;
                if (Owner is ComboBox combo)
                    combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string _caption;

        public string Caption
        {
            get => Owner != null ? Owner.Text : _caption;
            set { _caption = value; if (Owner != null) Owner.Text = value; }
        }

        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        /// <summary>
        /// Kept but not applied by this stub, while the library sizes the check box to fit its
        /// caption when this is set.
        /// </summary>
        public bool AutoWidth { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }
}
