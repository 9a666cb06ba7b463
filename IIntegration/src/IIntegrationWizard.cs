/*
 * Wizard contract: Init takes string arguments; ShowWizard takes a MagDataSet and returns one.
 */
namespace Syvetix
{
	public interface IIntegrationWizard
	{
	  void Init( string[] args );
	  MagDataSet ShowWizard( MagDataSet mds );
	}
}
