/*
 * Declares the contract for a splash form that can display status text.
 */
using System.Resources;
using System.Windows.Forms;

namespace SystemInfo
{
	public interface ISplashForm
	{
		void SetStatusInfo(string NewStatusInfo);
	}
}
