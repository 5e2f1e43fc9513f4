using System;
using System.Management;
using System.Windows.Forms;

namespace SystemInfo
{
    public partial class SystemsInDomain : Form
    {
        /// <summary>
        /// The chosen computer, read by NewSystem when the dialog returns OK.
        /// </summary>
        public string systemName;

        public SystemsInDomain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the domain's computers from the directory's LDAP namespace, the way
        /// SERVER.server.GetServerName reads it. A failure is logged and the list stays empty.
        /// </summary>
        private void SystemsInDomain_Load(object sender, EventArgs e)
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\directory\LDAP", "SELECT * FROM ds_computer");
                foreach (ManagementObject computer in searcher.Get())
                {
                    lstSystems.Items.Add(computer["ds_cn"].ToString());
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstSystems.SelectedItem != null)
            {
                systemName = lstSystems.SelectedItem.ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
