// Stand-in for DevExpress.XtraWizard: WizardControl is a panel that shows one page at a time over a
// row of Back / Next (Finish on the last page) / Cancel buttons. Next runs NextClick, the page's
// PageValidating and PageCommit, then SelectedPageChanging (whose handler may redirect or cancel);
// Back runs PrevClick, PageRollback and SelectedPageChanging; Finish and Cancel run FinishClick and
// CancelClick and, unless cancelled, close the form that holds the wizard.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        private bool _allowNext = true;

        public BaseWizardPage()
        {
            Dock = DockStyle.Fill;
        }

        public bool AllowNext
        {
            get { return _allowNext; }
            set { _allowNext = value; WizardControl w = Parent as WizardControl; if (w != null) w.UpdateButtons(); }
        }

        public bool AllowBack { get; set; } = true;
        public string DescriptionText { get; set; }

        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;

        internal bool RaiseValidating(Direction direction)
        {
            var e = new WizardPageValidatingEventArgs(direction);
            PageValidating?.Invoke(this, e);
            return e.Valid;
        }

        internal void RaiseCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
        internal void RaiseRollback() { PageRollback?.Invoke(this, EventArgs.Empty); }
    }

    public class WizardPage : BaseWizardPage { }

    public class WizardPageCollection : List<BaseWizardPage>
    {
        private readonly WizardControl _owner;
        internal WizardPageCollection(WizardControl owner) { _owner = owner; }

        public new void AddRange(IEnumerable<BaseWizardPage> pages)
        {
            base.AddRange(pages);
            _owner.PagesChanged();
        }
    }

    public class WizardViewInfo
    {
        public WizardViewInfo(WizardControl wizard) { Wizard = wizard; }
        public WizardControl Wizard { get; }
    }

    public class WizardControl : Panel, ISupportInitialize
    {
        private readonly Panel _buttons = new Panel();
        private readonly Button _prev = new Button();
        private readonly Button _next = new Button();
        private readonly Button _cancel = new Button();
        private BaseWizardPage _selected;
        private string _nextText = "&Next >";
        private string _finishText = "&Finish";

        public WizardControl()
        {
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection(this);
            ViewInfo = CreateViewInfo();

            _buttons.Dock = DockStyle.Bottom;
            _buttons.Height = 40;
            // Only Back, Next and Cancel are built here, while the DevExpress wizard also has a
            // Help button.
            _prev.Name = "PrevButton"; _prev.Text = "< &Back"; _prev.SetBounds(220, 8, 90, 24);
            _next.Name = "NextButton"; _next.Text = _nextText; _next.SetBounds(315, 8, 90, 24);
            _cancel.Name = "CancelButton"; _cancel.Text = "Cancel"; _cancel.SetBounds(420, 8, 90, 24);
            _prev.Click += delegate { GoBack(); };
            _next.Click += delegate { if (IsLastPage) Finish(); else GoNext(); };
            _cancel.Click += delegate { Cancel(); };
            _buttons.Controls.AddRange(new Control[] { _prev, _next, _cancel });
            base.Controls.Add(_buttons);
        }

        public WizardPageCollection Pages { get; }
        /// <summary>
        /// Nothing in this stub reads LookAndFeel, so a skin set on it changes nothing, unlike the
        /// DevExpress control, which paints from it.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public WizardViewInfo ViewInfo { get; private set; }

        public string PreviousText { get { return _prev.Text; } set { _prev.Text = value; } }
        public string CancelText { get { return _cancel.Text; } set { _cancel.Text = value; } }
        public string NextText { get { return _nextText; } set { _nextText = value; UpdateButtons(); } }
        public string FinishText { get { return _finishText; } set { _finishText = value; UpdateButtons(); } }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        /// <summary>
        /// Both calls do nothing here, so changes made between them take effect at once, whereas
        /// the DevExpress control defers its layout until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The view info built here holds only the wizard and computes no layout, unlike the
        /// DevExpress view info.
        /// </summary>
        protected virtual WizardViewInfo CreateViewInfo()
        {
            return new WizardViewInfo(this);
        }

        public BaseWizardPage SelectedPage
        {
            get { return _selected; }
            set { ShowPage(value); }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(_selected); }
            set { ShowPage(Pages[value]); }
        }

        private bool IsLastPage { get { return _selected != null && Pages.IndexOf(_selected) == Pages.Count - 1; } }

        internal void PagesChanged()
        {
            if (_selected == null && Pages.Count > 0) ShowPage(Pages[0]);
        }

        private void ShowPage(BaseWizardPage page)
        {
            foreach (BaseWizardPage p in Pages)
                p.Visible = p == page;
            if (page != null) page.BringToFront();
            _selected = page;
            UpdateButtons();
        }

        internal void UpdateButtons()
        {
            int index = Pages.IndexOf(_selected);
            _prev.Enabled = index > 0 && _selected.AllowBack;
            _next.Enabled = _selected != null && _selected.AllowNext;
            _next.Text = IsLastPage ? _finishText : _nextText;
        }

        private void GoNext()
        {
            BaseWizardPage current = _selected;
            var click = new WizardCommandButtonClickEventArgs(current);
            NextClick?.Invoke(this, click);
            if (click.Handled) return;
            if (!current.RaiseValidating(Direction.Forward)) return;
            current.RaiseCommit();
            ChangePage(current, Pages[Pages.IndexOf(current) + 1], Direction.Forward);
        }

        private void GoBack()
        {
            BaseWizardPage current = _selected;
            int index = Pages.IndexOf(current);
            if (index <= 0) return;
            var click = new WizardCommandButtonClickEventArgs(current);
            PrevClick?.Invoke(this, click);
            if (click.Handled) return;
            current.RaiseRollback();
            ChangePage(current, Pages[index - 1], Direction.Backward);
        }

        private void ChangePage(BaseWizardPage from, BaseWizardPage to, Direction direction)
        {
            var e = new WizardPageChangingEventArgs(from, to, direction);
            SelectedPageChanging?.Invoke(this, e);
            if (e.Cancel || e.Page == null) return;
            ShowPage(e.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(from, e.Page, direction));
        }

        private void Finish()
        {
            if (!_selected.RaiseValidating(Direction.Forward)) return;
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.OK);
        }

        private void Cancel()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (e.Cancel) return;
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }
    }

    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; }
        public Direction Direction { get; }
        public bool Valid { get; set; } = true;
        /// <summary>
        /// ErrorText is never read in this stub, while DevExpress shows it to the user when a page
        /// fails validation.
        /// </summary>
        public string ErrorText { get; set; }
    }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage; Page = page; Direction = direction;
        }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage; Page = page; Direction = direction;
        }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
}
