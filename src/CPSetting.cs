using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class CPSetting : Form
    {
        public CPSetting(ref STRUC_CANopenCommonParas setting, MainForm mainform, bool IsSystem)
        {
        }

        public void WriteSetting(ref STRUC_CANopenCommonParas setting)
        {
        }
    }
}
