using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class AboutHU : Form
    {
        MainForm mainform;

        public AboutHU(MainForm mainform)
        {
            InitializeComponent();
            this.mainform = mainform;
            // FwVer holds the version times 100, so 105 shows as "1.05"; it is 0 when not connected.
            int ver = mainform.module.FwVer;
            FWVer_Label.Text = "Firmware Version: " + (ver / 100) + "." + (ver % 100).ToString("00");
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Disconnect asks an open window to close through AboutClose.
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (mainform.module.AboutClose)
            {
                mainform.module.AboutClose = false;
                Close();
            }
        }

        private void AboutHU_FormClosed(object sender, FormClosedEventArgs e)
        {
            mainform.module.AboutOpenCnt = 0;
        }
    }
}
