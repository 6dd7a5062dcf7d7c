namespace PCPM_Tool
{
    partial class Diag_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diag_Form));
            this.Diag_listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // Diag_listBox
            // 
            this.Diag_listBox.FormattingEnabled = true;
            this.Diag_listBox.ItemHeight = 12;
            this.Diag_listBox.Location = new System.Drawing.Point(12, 5);
            this.Diag_listBox.Name = "Diag_listBox";
            this.Diag_listBox.Size = new System.Drawing.Size(260, 244);
            this.Diag_listBox.TabIndex = 0;
            // 
            // Diag_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.Diag_listBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Diag_Form";
            this.Text = "Diagnosis code";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox Diag_listBox;
    }
}
