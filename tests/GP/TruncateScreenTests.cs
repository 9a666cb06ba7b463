using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GP_GOConnector;
using IGOConnector;
using Xunit;

namespace Syvetix.Tests.GP
{
    public class TruncateScreenTests
    {
        const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;
        static TruncateScreen Screen() => new TruncateScreen(new List<TheirCompany> { new TheirCompany("TWO", "Fabrikam", "") }, "Data Source=127.0.0.1,1;Initial Catalog=TWO;User Id=sa;Password=x;", "srv");
        static T Get<T>(TruncateScreen ts, string f) => (T)typeof(TruncateScreen).GetField(f, Priv).GetValue(ts);
        static void Call(TruncateScreen ts, string m, params object[] a) => typeof(TruncateScreen).GetMethod(m, Priv).Invoke(ts, a);

        [Fact]
        public void CheckedAreaWithoutTablesIsNotReportedAsTruncated()
        {
            var ts = Screen();
            var tree = Get<TreeView>(ts, "treeView1");
            tree.Nodes.Clear();
            var root = new TreeNode("Full");
            var area = new TreeNode("Paystubs");
            area.Nodes.Add(new TreeNode("GO_TaxDetail_CheckSums"));
            root.Nodes.Add(area);
            tree.Nodes.Add(root);
            area.Checked = true;
            Call(ts, "btnTruncate_Click", null, EventArgs.Empty);
            Assert.Equal("Please select a table to truncate", Get<Label>(ts, "labMessage").Text);
        }

        [Fact]
        public void FailedTreeFillKeepsARootForCheckAllAndTruncate()
        {
            var ts = Screen();
            Call(ts, "FillTruncateTree");
            Assert.NotEqual("", Get<Label>(ts, "labMessage").Text);
            Call(ts, "btnCheckAll_Click", null, EventArgs.Empty);
            Call(ts, "btnTruncate_Click", null, EventArgs.Empty);
        }
    }
}
