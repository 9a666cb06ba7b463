using System.Windows.Forms;

namespace Syvetix.WizardControl
{
    /// <summary>
    /// One wizard screen. The host puts it in its body and then calls WizSetupPage, WizPerformPageAction
    /// once it is set up, and WizLeavingPage before moving on (before going back too when NotifyOnBackwards);
    /// false keeps the page. The WizButtons* calls set which buttons this page allows.
    /// </summary>
    public class WizardPage : UserControl
    {
        private string title, description;
        private WizardButtonSets displayButtons;
        internal bool NextEnabled = true, PrevEnabled = true, FinishEnabled = true;

        public WizardState State { get; internal set; }
        public WizardControl WizardControl { get; internal set; }
        public bool NotifyOnBackwards { get; set; }
        public string StateName { get; set; }

        public string WizTitle
        {
            get { return title; }
            set { title = value; WizardControl?.UpdatePage(this); }
        }

        public string WizDescription
        {
            get { return description; }
            set { description = value; WizardControl?.UpdatePage(this); }
        }

        public WizardButtonSets DisplayButtons
        {
            get { return displayButtons; }
            set { displayButtons = value; WizardControl?.UpdatePage(this); }
        }

        public virtual void WizSetupPage(NavigationDirection nd) { }

        public virtual void WizPerformPageAction(NavigationDirection nd) { }

        public virtual bool WizLeavingPage(NavigationDirection nd)
        {
            return true;
        }

        public void WizButtonsEnableNext() { SetButtons(ref NextEnabled, true); }
        public void WizButtonsDisableNext() { SetButtons(ref NextEnabled, false); }
        public void WizButtonsEnablePrev() { SetButtons(ref PrevEnabled, true); }
        public void WizButtonsDisablePrev() { SetButtons(ref PrevEnabled, false); }
        public void WizButtonsEnableFinish() { SetButtons(ref FinishEnabled, true); }
        public void WizButtonsDisableFinish() { SetButtons(ref FinishEnabled, false); }

        private void SetButtons(ref bool flag, bool on)
        {
            flag = on;
            WizardControl?.UpdatePage(this);
        }
    }
}
