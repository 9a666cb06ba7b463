using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace XLS_GOConnector
{
    /// <summary>
    /// The three steps of a segmented file sync (check and upload, validate, finalize). The host finds the
    /// progress bars, labels, links and pictures among the direct children by name; the links are in
    /// errorLinkLabelType order.
    /// </summary>
    public class XLSComplexSyncControl : UserControl
    {
        private LinkLabel potentialErrorsLabel;
        private LinkLabel validationErrorsLabel;
        private Label startLabel;
        private Label checkDataTitle;
        private Label validatingTitle;
        private Label finalizingTitle;
        private Label uploadLabel;
        private Label validationLabel;
        private ProgressBar uploadProg;
        private ProgressBar validateProg;
        private ProgressBar finalizeProg;
        private PictureBox checkDataPictureBox;
        private PictureBox validatingPictureBox;
        private PictureBox finalizingPictureBox;

        public XLSComplexSyncControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a step's state: "None", "Working", "Errored" or "Finished".
        /// </summary>
        public void SetImage(PictureBox pb, string state)
        {
            switch (state)
            {
                case "Working":
                    string loader = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Syvetix Software\\Connector"), "loader.gif");
                    pb.Image = File.Exists(loader) ? Image.FromFile(loader) : SystemIcons.Information.ToBitmap();
                    break;
                case "Errored":
                    pb.Image = SystemIcons.Error.ToBitmap();
                    break;
                case "Finished":
                    Bitmap check = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(check))
                    using (Pen pen = new Pen(Color.Green, 3))
                    {
                        g.DrawLines(pen, new[] { new Point(2, 8), new Point(6, 12), new Point(14, 3) });
                    }
                    pb.Image = check;
                    break;
                default:
                    pb.Image = null;
                    break;
            }
            pb.Visible = state != "None";
        }

        private void errorsLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string errorPage = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Syvetix Software\Connector\Errors.htm");
            if (File.Exists(errorPage))
            {
                Process.Start(errorPage);
            }
        }

        private void InitializeComponent()
        {
            startLabel = new Label { Name = "startLabel", Location = new Point(12, 10), Size = new Size(560, 20), Text = "Press Start to check your data files and send them to Syvetix Online." };
            checkDataPictureBox = NewPicture("checkDataPictureBox", 45);
            validatingPictureBox = NewPicture("validatingPictureBox", 115);
            finalizingPictureBox = NewPicture("finalizingPictureBox", 185);
            checkDataTitle = NewLabel("checkDataTitle", 45, "Check and upload data");
            validatingTitle = NewLabel("validatingTitle", 115, "Validate data");
            finalizingTitle = NewLabel("finalizingTitle", 185, "Finalize sync");
            uploadLabel = NewLabel("uploadLabel", 90, "");
            validationLabel = NewLabel("validationLabel", 160, "");
            uploadProg = NewProgressBar("uploadProg", 65, 100);
            validateProg = NewProgressBar("validateProg", 135, 4);
            finalizeProg = NewProgressBar("finalizeProg", 205, 3);
            potentialErrorsLabel = new LinkLabel { Name = "potentialErrorsLabel", Location = new Point(400, 90), Size = new Size(180, 18), Text = "View potential errors", Visible = false };
            validationErrorsLabel = new LinkLabel { Name = "validationErrorsLabel", Location = new Point(400, 160), Size = new Size(180, 18), Text = "View validation errors", Visible = false };
            potentialErrorsLabel.LinkClicked += errorsLabel_LinkClicked;
            validationErrorsLabel.LinkClicked += errorsLabel_LinkClicked;
            SuspendLayout();
            Controls.AddRange(new Control[] { potentialErrorsLabel, validationErrorsLabel, startLabel, checkDataTitle, validatingTitle, finalizingTitle, uploadLabel, validationLabel,
                uploadProg, validateProg, finalizeProg, checkDataPictureBox, validatingPictureBox, finalizingPictureBox });
            Name = "XLSComplexSyncControl";
            Size = new Size(600, 240);
            ResumeLayout(false);
        }

        private static PictureBox NewPicture(string name, int top)
        {
            return new PictureBox { Name = name, Location = new Point(12, top), Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.StretchImage, Visible = false };
        }

        private static Label NewLabel(string name, int top, string text)
        {
            return new Label { Name = name, Location = new Point(36, top), Size = new Size(350, 18), Text = text };
        }

        private static ProgressBar NewProgressBar(string name, int top, int maximum)
        {
            return new ProgressBar { Name = name, Location = new Point(36, top), Size = new Size(540, 18), Maximum = maximum };
        }
    }
}
