namespace IXNOZA.Media.Launcher.ConfigForms
{
    partial class ctlFilenameCommandCondition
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
            this.lblCondition = new System.Windows.Forms.Label();
            this.lstCondition = new System.Windows.Forms.ComboBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblCondition
            // 
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new System.Drawing.Point(3, 9);
            this.lblCondition.Name = "lblCondition";
            this.lblCondition.Text = "File name:";
            // 
            // lstCondition
            // 
            this.lstCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstCondition.FormattingEnabled = true;
            this.lstCondition.Location = new System.Drawing.Point(120, 6);
            this.lstCondition.Name = "lstCondition";
            this.lstCondition.Size = new System.Drawing.Size(300, 21);
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(3, 38);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Text = "Pattern:";
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(120, 35);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(300, 20);
            // 
            // ctlFilenameCommandCondition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtPattern);
            this.Controls.Add(this.lblPattern);
            this.Controls.Add(this.lstCondition);
            this.Controls.Add(this.lblCondition);
            this.Name = "ctlFilenameCommandCondition";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCondition;
        private System.Windows.Forms.ComboBox lstCondition;
        private System.Windows.Forms.Label lblPattern;
        private System.Windows.Forms.TextBox txtPattern;
    }
}
