/*
 * Dialog that lists the systems in the main form's current views, leaving out the master system,
 * and asks for a new comparison name. It reads the shared static lists on FrmMain. On OK it stores
 * the trimmed name in differenceName and the checked system names in selectedSystemNameCVS before
 * setting DialogResult, so a caller should read those fields only after an OK result.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SystemInfo
{
    public partial class CurrentViewSystems : Form
    {
        public CurrentViewSystems()
        {
            InitializeComponent();
            // A check made with the space bar changes no selection; OK follows it once it is set.
            checkedLstCVS.ItemCheck += delegate { BeginInvoke(new EventHandler(checkedLstCVS_SelectedIndexChanged), checkedLstCVS, EventArgs.Empty); };
        }

        private void btnCancelCVS_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOkCVS_Click(object sender, EventArgs e)
        {
            if (txtDifferenceName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please Enter the Name in TextBox", "TextBox Empty", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                txtDifferenceName.Select();
                return;
            }
            // Only the first differenceIndex entries of the shared list count as names in use. The
            // comparison is exact after trimming, so "Lab" and "lab" are treated as different
            // names.
            for (int i = 0; i < FrmMain.differenceIndex; i++)
            {
                if (txtDifferenceName.Text.Trim() == FrmMain.differencesSystemNames[i])
                {
                    MessageBox.Show("Textbox Text all ready in DifferenceView \n select the Different Name", "Name Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    txtDifferenceName.Select();
                    return;
                }
            }
            differenceName = txtDifferenceName.Text.Trim();
            // Checked items are copied in list order. OK is enabled only while the handler below
            // sees at least one checked item.
            selectedSystemNameCVS = new string[checkedLstCVS.CheckedIndices.Count];
            for (int i = 0; i < checkedLstCVS.CheckedIndices.Count; i++)
            {
                selectedSystemNameCVS[i] = checkedLstCVS.CheckedItems[i].ToString();
            }
            // Setting DialogResult closes a form shown with ShowDialog, after which the caller can
            // read the two public fields.
            this.DialogResult = DialogResult.OK;
        }

        private void currentViewSystems_Load(object sender, EventArgs e)
        {
            statusCVS.Items.Clear();
            try
            {
                // Only the first currentIndex slots of currentSystemNames are in use. An exception
                // stops the listing but keeps the names already added, and its message goes to the
                // shared error log instead of being shown.
                for (int i = 0; i < FrmMain.currentIndex; i++)
                {
                    if (FrmMain.currentSystemNames[i] != FrmMain.masterName)
                    {
                        checkedLstCVS.Items.Add(FrmMain.currentSystemNames[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
            if (checkedLstCVS.Items.Count != 0)
            {
                statusCVS.Items.Add(checkedLstCVS.Items.Count.ToString() + " currentViews");
            }
            else
                statusCVS.Items.Add("No systems in current views to Compare");
        }

        /// <summary>
        /// Runs on selection change and, through the deferred call set up in the constructor, after
        /// each check change, when CheckedItems already holds the new state. The checked count
        /// appears in the status strip only while an item is selected; otherwise the strip is left
        /// empty.
        /// </summary>
        private void checkedLstCVS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkedLstCVS.CheckedItems.Count != 0)
            {
                btnOkCVS.Enabled = true;
            }
            else
            {
                btnOkCVS.Enabled = false;
            }
            statusCVS.Items.Clear();
            if (checkedLstCVS.SelectedItem != null)
                statusCVS.Items.Add(checkedLstCVS.CheckedItems.Count.ToString() + "Items Selected");
        }
    }
}
