/*
 * Data-source contract: Init takes string arguments; Extract builds a MagDataSet while updating
 * the given progress bars and label.
 */
using System.Collections;
using System.Windows.Forms;

namespace Syvetix
{
	public interface IIntegration
	{
		MagDataSet Extract( ProgressBar curbar, ProgressBar totbar, Label curlab );
		void Init( string[] args);
		ArrayList GetArgDescriptions();
		string name { get; }
		string PackNum { get; }
	}
}
