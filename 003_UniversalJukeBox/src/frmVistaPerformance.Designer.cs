namespace Universal_JukeBox
{
    partial class frmVistaPerformance
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbCPU;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbMemory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lb2D;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lb3D;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbDisk;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbBase;
        private System.Windows.Forms.Button cmdClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbCPU = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbMemory = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lb2D = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lb3D = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbDisk = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbBase = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Processor:";
            // 
            // lbCPU
            // 
            this.lbCPU.AutoSize = true;
            this.lbCPU.Location = new System.Drawing.Point(140, 15);
            this.lbCPU.Name = "lbCPU";
            this.lbCPU.Size = new System.Drawing.Size(60, 13);
            this.lbCPU.TabIndex = 1;
            this.lbCPU.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Memory (RAM):";
            // 
            // lbMemory
            // 
            this.lbMemory.AutoSize = true;
            this.lbMemory.Location = new System.Drawing.Point(140, 39);
            this.lbMemory.Name = "lbMemory";
            this.lbMemory.Size = new System.Drawing.Size(60, 13);
            this.lbMemory.TabIndex = 3;
            this.lbMemory.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Graphics:";
            // 
            // lb2D
            // 
            this.lb2D.AutoSize = true;
            this.lb2D.Location = new System.Drawing.Point(140, 63);
            this.lb2D.Name = "lb2D";
            this.lb2D.Size = new System.Drawing.Size(60, 13);
            this.lb2D.TabIndex = 5;
            this.lb2D.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Gaming graphics:";
            // 
            // lb3D
            // 
            this.lb3D.AutoSize = true;
            this.lb3D.Location = new System.Drawing.Point(140, 87);
            this.lb3D.Name = "lb3D";
            this.lb3D.Size = new System.Drawing.Size(60, 13);
            this.lb3D.TabIndex = 7;
            this.lb3D.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Primary hard disk:";
            // 
            // lbDisk
            // 
            this.lbDisk.AutoSize = true;
            this.lbDisk.Location = new System.Drawing.Point(140, 111);
            this.lbDisk.Name = "lbDisk";
            this.lbDisk.Size = new System.Drawing.Size(60, 13);
            this.lbDisk.TabIndex = 9;
            this.lbDisk.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 135);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Base score:";
            // 
            // lbBase
            // 
            this.lbBase.AutoSize = true;
            this.lbBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbBase.Location = new System.Drawing.Point(140, 135);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(60, 13);
            this.lbBase.TabIndex = 11;
            this.lbBase.Text = "-";
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(137, 165);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // frmVistaPerformance
            // 
            this.AcceptButton = this.cmdClose;
            this.CancelButton = this.cmdClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 200);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lbBase);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbDisk);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lb3D);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lb2D);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbMemory);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbCPU);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVistaPerformance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Windows Performance Index";
            this.Load += new System.EventHandler(this.frmVistaPerformance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
