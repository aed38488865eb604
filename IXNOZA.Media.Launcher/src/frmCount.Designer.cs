namespace IXNOZA.Media.Launcher
{
    partial class frmCount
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
            this.counter = new IXNOZA.Media.Launcher.TextPanel();
            this.SuspendLayout();
            // 
            // counter
            // 
            this.counter.BackColor = System.Drawing.Color.Black;
            this.counter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.counter.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.counter.ForeColor = System.Drawing.Color.White;
            this.counter.Label = "";
            this.counter.Location = new System.Drawing.Point(0, 0);
            this.counter.Name = "counter";
            this.counter.Size = new System.Drawing.Size(1335, 857);
            this.counter.TabIndex = 2;
            this.counter.TextSize = 2;
            // 
            // frmCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1335, 857);
            this.ControlBox = false;
            this.Controls.Add(this.counter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCount";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        private TextPanel counter;
    }
}
