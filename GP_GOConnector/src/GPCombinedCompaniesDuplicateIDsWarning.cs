/*
 * Warning shown when employee IDs repeat across the databases chosen to be combined into one
 * company.
 */
using System;
using System.Windows.Forms;

namespace GP_GOConnector
{
    public partial class GPCombinedCompaniesDuplicateIDsWarning : Form
    {
        public GPCombinedCompaniesDuplicateIDsWarning()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
