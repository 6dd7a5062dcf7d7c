using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class AboutHU : Form
    {
        public AboutHU(MainForm mainform)
        {
        }
    }
}
