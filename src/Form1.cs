using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class Form1 : Form
    {
        public Form1()
        {
        }
    }
}
