/*
 * Splash form whose bottom label shows the status text Splasher passes in through ISplashForm.
 */
using System.Windows.Forms;

namespace SystemInfo
{
    public partial class SplashScreen : Form, ISplashForm
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        public void SetStatusInfo(string NewStatusInfo)
        {
            lblStatus.Text = NewStatusInfo;
            // Repaints the label at once instead of waiting for a later paint.
            lblStatus.Refresh();
        }
    }
}
