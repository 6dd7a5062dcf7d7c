namespace PCPM_Tool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Log_TextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Log_TextBox
            // 
            this.Log_TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Log_TextBox.Multiline = true;
            this.Log_TextBox.Name = "Log_TextBox";
            this.Log_TextBox.ReadOnly = true;
            this.Log_TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Log_TextBox.WordWrap = false;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.Log_TextBox);
            this.Name = "Form1";
            this.Text = "Log";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox Log_TextBox;
    }
}
