using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvetix.WizardControl.WizardFactories;

namespace Syvetix.WizardControl
{
    /// <summary>
    /// Hosts the pages a factory hands out: a header with the page's title and description, the
    /// page, and a Back / Next (or Finish) / Quit bar. Next asks the factory for the page after the
    /// current one (by class name); no further page, Finish and Quit end the wizard through
    /// OnWizardQuit. Back returns through the pages already visited.
    /// </summary>
    public class WizardControl : UserControl
    {
        private readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 64, Padding = new Padding(12, 8, 12, 4) };
        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly Label lblDescription = new Label { Dock = DockStyle.Fill };
        private readonly Panel body = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        private readonly Button btnBack = new Button { Text = "Back" }, btnNext = new Button(), btnFinish = new Button { Text = "Finish" }, btnQuit = new Button { Text = "Quit" };
        private readonly Stack<WizardPage> history = new Stack<WizardPage>();
        private IWizardFactory factory;
        private WizardPage page;
        private bool allowQuit = true;

        public event WizardQuitHandler OnWizardQuit;

        public bool HelpAvailable { get; set; }
        public Orientation DefaultThumbnailOrientation { get; set; }

        public bool AllowQuit
        {
            get { return allowQuit; }
            set { allowQuit = value; btnQuit.Visible = value; }
        }

        public WizardControl()
        {
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            header.Controls.AddRange(new Control[] { lblDescription, lblTitle });
            bar.Controls.AddRange(new Control[] { btnQuit, btnFinish, btnNext, btnBack });
            Controls.AddRange(new Control[] { body, header, bar });
            btnBack.Click += (s, e) => Back();
            btnNext.Click += (s, e) => Next(WizardButton.Right);
            btnFinish.Click += (s, e) => Next(WizardButton.Finish);
            btnQuit.Click += (s, e) => OnWizardQuit?.Invoke(this, WizardButton.Quit);
        }

        public void Init(IWizardFactory wf)
        {
            factory = wf;
            Reset();
        }

        public void LookLikeLTM()
        {
            header.BackColor = Color.White;
            lblTitle.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
        }

        /// <summary>Starts over at the factory's first page.</summary>
        public void Reset()
        {
            history.Clear();
            page = null;
            body.Controls.Clear();
            WizardPage first = factory?.GetFirst();
            if (first != null)
                ShowPage(first, NavigationDirection.Next);
        }

        public void RefreshPage()
        {
            if (page == null)
                return;
            UpdatePage(page);
            page.Refresh();
        }

        public void ClickNextButton()
        {
            Next(WizardButton.Right);
        }

        public void ChangeButton(WizardButton button, WizardButtonState state)
        {
            Button b = button == WizardButton.Left ? btnBack : button == WizardButton.Right ? btnNext : button == WizardButton.Finish ? btnFinish : btnQuit;
            b.Text = state.Text;
            b.Enabled = state.Enabled;
            if (page != null && b == btnNext)
                page.NextEnabled = state.Enabled;
            else if (page != null && b == btnFinish)
                page.FinishEnabled = state.Enabled;
        }

        private void Next(WizardButton button)
        {
            if (page == null || !page.WizLeavingPage(NavigationDirection.Next))
                return;
            WizardPage next = button == WizardButton.Finish ? null : factory.GetNext(page.GetType().Name);
            if (next == null)
            {
                OnWizardQuit?.Invoke(this, button);
                return;
            }
            history.Push(page);
            ShowPage(next, NavigationDirection.Next);
        }

        private void Back()
        {
            if (page == null || history.Count == 0 || (page.NotifyOnBackwards && !page.WizLeavingPage(NavigationDirection.Back)))
                return;
            ShowPage(history.Pop(), NavigationDirection.Back);
        }

        private void ShowPage(WizardPage p, NavigationDirection nd)
        {
            page = p;
            p.State = factory.GetState();
            p.WizardControl = this;
            btnNext.Text = "Next";
            UpdatePage(p);
            body.Controls.Clear();
            p.Dock = DockStyle.Fill;
            body.Controls.Add(p);
            p.WizSetupPage(nd);
            UpdatePage(p);
            p.WizPerformPageAction(nd);
        }

        /// <summary>Shows the current page's title, description and allowed buttons.</summary>
        internal void UpdatePage(WizardPage p)
        {
            if (p != page)
                return;
            lblTitle.Text = p.WizTitle;
            lblDescription.Text = p.WizDescription;
            bool finish = p.DisplayButtons == WizardButtonSets.StandardButtonsWithFinish;
            btnBack.Enabled = p.PrevEnabled && history.Count > 0;
            btnNext.Visible = !finish;
            btnNext.Enabled = p.NextEnabled;
            btnFinish.Visible = finish;
            btnFinish.Enabled = p.FinishEnabled;
        }
    }
}
