/*
 * Wizard page holding an explanatory label above a grid of secret keys; the constructor builds
 * both controls, and page setup is passed to the base wizard page.
 */
using IGOConnector;
using System.Windows.Forms;

using Syvetix.WizardControl;

namespace GOSync
{
    public partial class SyncSecretKey : WizardPage
    {
        /// <summary>
        /// Pairs one company with a free-text status string.
        /// </summary>
        public class TheirCompanySyncKey
        {
            public TheirCompany Company;
            public string Status;
        }

        
        public SyncSecretKey()
        {
            // Creates the grid and label and wires the grid's cell-content click to its handler,
            // so it must run before either control is used.
            InitializeComponent();
        }

        public override void WizSetupPage(NavigationDirection nd)
        {
            base.WizSetupPage(nd);
        }

        private void CreateSyncKeyCompanies()
        {
            
        }

        private void LoadCompanies()
        {
            
        }

        private void BindGrid()
        {
            
        }

        private void dgvSecretKeys_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
    }
}
