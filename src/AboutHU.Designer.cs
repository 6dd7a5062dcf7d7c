namespace PCPM_Tool
{
    partial class AboutHU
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
            this.components = new System.ComponentModel.Container();
            this.Name_Label = new System.Windows.Forms.Label();
            this.FWVer_Label = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Name_Label
            // 
            this.Name_Label.AutoSize = true;
            this.Name_Label.Location = new System.Drawing.Point(12, 15);
            this.Name_Label.Name = "Name_Label";
            this.Name_Label.Text = "PCPM_Tool";
            // 
            // FWVer_Label
            // 
            this.FWVer_Label.AutoSize = true;
            this.FWVer_Label.Location = new System.Drawing.Point(12, 40);
            this.FWVer_Label.Name = "FWVer_Label";
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(84, 70);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 0;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AboutHU
            // 
            this.AcceptButton = this.Btn_OK;
            this.ClientSize = new System.Drawing.Size(244, 105);
            this.Controls.Add(this.Name_Label);
            this.Controls.Add(this.FWVer_Label);
            this.Controls.Add(this.Btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutHU";
            this.Text = "About";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AboutHU_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Name_Label;
        private System.Windows.Forms.Label FWVer_Label;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.Timer timer1;
    }
}
