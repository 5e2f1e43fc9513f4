using System;
using System.Windows.Forms;

namespace SystemInfo
{
    public partial class AdminLogin : Form
    {
        /// <summary>
        /// Credentials that NewSystem.GetScope hands to every remote connection. They are kept for
        /// the whole session and only OK replaces them.
        /// </summary>
        public static string userName;
        public static string passWord;

        public AdminLogin()
        {
            InitializeComponent();
        }

        private void AdminLogin_Load(object sender, EventArgs e)
        {
            txtUserName.Text = userName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            userName = txtUserName.Text.Trim();
            passWord = txtPassword.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
