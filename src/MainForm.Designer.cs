namespace PCPM_Tool
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
        }
    }
}
