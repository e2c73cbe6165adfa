// Stand-in for the commercial UI library (DevExpress.XtraWizard), built on Windows Forms: a control
// that shows one page of Pages at a time under a header, with Back, Next (Finish on the last page)
// and Cancel buttons.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Keeps one page of Pages visible at a time, each sized to fill the space between a 58-pixel
    /// header and a 46-pixel button bar, with Cancel, Next and Back laid out leftward from the
    /// right edge. The header is painted from the selected page's Text in bold and, below it, the
    /// description, introduction or finish text that its page kind supplies. Pages added outside
    /// BeginInit and EndInit make the first one added the selected page, while EndInit shows the
    /// first page if none was chosen. Each page change enables Back only past the first page and
    /// relabels Next as Finish on the last.
    /// </summary>
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Visible = false; }
        internal virtual string HeaderText => null;
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
        internal override string HeaderText => DescriptionText;
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; }
        internal override string HeaderText => IntroductionText;
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; }
        internal override string HeaderText => FinishText;
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }

        /// <summary>The page to show; a handler may replace it.</summary>
        public BaseWizardPage Page { get; set; }

        public Direction Direction { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        readonly WizardControl _owner;
        internal WizardPageCollection(WizardControl owner) { _owner = owner; }

        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            _owner.OnPageAdded(item);
        }
    }

    /// <summary>
    /// Next and Back raise SelectedPageChanging with the neighbouring page in Pages; the handler may
    /// change e.Page or cancel. Next on the last page (or a CompletionWizardPage) is Finish: it raises
    /// FinishClick and, unless cancelled, closes the form with DialogResult.OK. Cancel closes it
    /// with DialogResult.Cancel. Tests press the buttons with
    /// PerformNext, PerformBack, PerformFinish and PerformCancel.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        const int HeaderHeight = 58, ButtonBarHeight = 46;

        readonly SimpleButton _back = new SimpleButton { Text = "< &Back", Size = new Size(85, 25) };
        readonly SimpleButton _next = new SimpleButton { Text = "&Next >", Size = new Size(85, 25) };
        readonly SimpleButton _cancel = new SimpleButton { Text = "Cancel", Size = new Size(85, 25) };
        BaseWizardPage _selected;
        bool _initializing;

        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            SetStyle(ControlStyles.ResizeRedraw, true);
            _back.Click += (s, e) => PerformBack();
            _next.Click += (s, e) => PerformNext();
            _cancel.Click += (s, e) => PerformCancel();
            Controls.Add(_back);
            Controls.Add(_next);
            Controls.Add(_cancel);
            UpdateButtons();
        }

        public WizardPageCollection Pages { get; }
        public ImageLayout ImageLayout { get; set; }
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler FinishClick;

        /// <summary>The page shown. Setting it shows that page without raising SelectedPageChanging.</summary>
        public BaseWizardPage SelectedPage
        {
            get => _selected;
            set => ShowPage(value);
        }

        bool OnLastPage => _selected is CompletionWizardPage || (Pages.Count > 0 && _selected == Pages[Pages.Count - 1]);

        /// <summary>Presses Next (Finish on the last page).</summary>
        public void PerformNext()
        {
            if (OnLastPage) PerformFinish();
            else GoTo(Direction.Forward);
        }

        /// <summary>Presses Back.</summary>
        public void PerformBack() => GoTo(Direction.Backward);

        /// <summary>Presses Finish: raises FinishClick and, unless cancelled, closes the form with OK.</summary>
        public void PerformFinish()
        {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (!e.Cancel) CloseForm(DialogResult.OK);
        }

        /// <summary>Presses Cancel: closes the form with DialogResult.Cancel.</summary>
        public void PerformCancel() => CloseForm(DialogResult.Cancel);

        void GoTo(Direction direction)
        {
            int index = Pages.IndexOf(_selected);
            int target = direction == Direction.Forward ? index + 1 : index - 1;
            if (index < 0 || target < 0 || target >= Pages.Count) return;
            var e = new WizardPageChangingEventArgs(_selected, Pages[target], direction);
            SelectedPageChanging?.Invoke(this, e);
            if (!e.Cancel && e.Page != null) ShowPage(e.Page);
        }

        void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (form.Visible && !form.Modal) form.Close();
        }

        void ShowPage(BaseWizardPage page)
        {
            if (page == null) return;
            _selected = page;
            foreach (var p in Pages) p.Visible = p == page;
            UpdateButtons();
            PerformLayout();
            Invalidate();
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (!Controls.Contains(page)) Controls.Add(page);
            page.Visible = page == _selected;
            if (_selected == null && !_initializing) ShowPage(page);
        }

        void UpdateButtons()
        {
            _back.Enabled = Pages.IndexOf(_selected) > 0;
            _next.Text = OnLastPage ? "&Finish" : "&Next >";
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            if (_selected == null && Pages.Count > 0) ShowPage(Pages[0]);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var area = ClientRectangle;
            foreach (var page in Pages)
                page.Bounds = new Rectangle(0, HeaderHeight, area.Width, Math.Max(0, area.Height - HeaderHeight - ButtonBarHeight));
            int y = area.Height - ButtonBarHeight + (ButtonBarHeight - _next.Height) / 2;
            _cancel.Location = new Point(area.Width - 12 - _cancel.Width, y);
            _next.Location = new Point(_cancel.Left - 12 - _next.Width, y);
            _back.Location = new Point(_next.Left - 4 - _back.Width, y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = ClientSize.Width;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, width, HeaderHeight - 1);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - ButtonBarHeight, width, ClientSize.Height - ButtonBarHeight);
            if (_selected == null) return;
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, _selected.Text, bold, new Rectangle(12, 8, width - 24, 18), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, _selected.HeaderText ?? "", Font, new Rectangle(24, 28, width - 36, HeaderHeight - 30), ForeColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}
