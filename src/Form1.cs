using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // One line per log line, whether the gateway ended them with CR LF or LF.
            Log_TextBox.Lines = STRUC_Log.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
        }
    }
}
