/*
 * Hooks that ApplicationStarter calls before exiting, once its last form closes.
 */
using System.Windows.Forms;

namespace Obsaro.Startup
{
	public interface IStartupFormManager
	{
		DialogResult ShowMeatball(bool bIsLastFormClosed);
		void PerformExitCleanup(Form oLastForm);
	}
}
