namespace Syvetix.WizardControl
{
    /// <summary>Direction of a page change, passed to every page hook.</summary>
    public enum NavigationDirection { Next, Back }

    /// <summary>Buttons of the wizard bar: Left = Back, Right = Next.</summary>
    public enum WizardButton { Left, Right, Finish, Quit }

    /// <summary>Which buttons a page shows: Back/Next, or Back/Finish for a closing page.</summary>
    public enum WizardButtonSets { StandardButtons, StandardButtonsWithFinish }

    public enum Orientation { Horizontal, Vertical }

    public delegate void WizardQuitHandler(object sender, WizardButton lastbutton);

    public class WizardButtonState
    {
        public WizardButtonState(bool enabled, string text)
        {
            Enabled = enabled;
            Text = text;
        }
        public bool Enabled { get; }
        public string Text { get; }
    }
}
