using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XLS_GOConnector
{
    /// <summary>
    /// Lists the errors the last check of the data files found.
    /// </summary>
    public class XLSErrorScreen : UserControl
    {
        private XLSConnectorSettings settings;
        private DataGridView errorGrid;

        public XLSErrorScreen(XLSConnectorSettings settings)
        {
            this.settings = settings;
            errorGrid = new DataGridView { Name = "errorGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
            Controls.Add(errorGrid);
            Name = "XLSErrorScreen";
            Size = new Size(632, 260);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                errorGrid.DataSource = settings.errorList == null ? null : new List<XLSError>(settings.errorList);
            }
        }
    }
}
