namespace Universal_JukeBox
{
    partial class frmWaveformGenerator
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Label lbFile;
        private System.Windows.Forms.PictureBox picWave;
        private System.Windows.Forms.ProgressBar progressFile;
        private System.Windows.Forms.ProgressBar progressFiles;
        private System.Windows.Forms.Button cmdCancel;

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
            this.lbCount = new System.Windows.Forms.Label();
            this.lbFile = new System.Windows.Forms.Label();
            this.picWave = new System.Windows.Forms.PictureBox();
            this.progressFile = new System.Windows.Forms.ProgressBar();
            this.progressFiles = new System.Windows.Forms.ProgressBar();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picWave)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCount
            // 
            this.lbCount.AutoSize = true;
            this.lbCount.Location = new System.Drawing.Point(12, 9);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(0, 13);
            this.lbCount.TabIndex = 0;
            // 
            // lbFile
            // 
            this.lbFile.AutoEllipsis = true;
            this.lbFile.Location = new System.Drawing.Point(12, 27);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(400, 16);
            this.lbFile.TabIndex = 1;
            // 
            // picWave
            // 
            this.picWave.Location = new System.Drawing.Point(12, 48);
            this.picWave.Name = "picWave";
            this.picWave.Size = new System.Drawing.Size(400, 60);
            this.picWave.TabIndex = 2;
            this.picWave.TabStop = false;
            // 
            // progressFile
            // 
            this.progressFile.Location = new System.Drawing.Point(12, 116);
            this.progressFile.Name = "progressFile";
            this.progressFile.Size = new System.Drawing.Size(400, 12);
            this.progressFile.TabIndex = 3;
            // 
            // progressFiles
            // 
            this.progressFiles.Location = new System.Drawing.Point(12, 134);
            this.progressFiles.Name = "progressFiles";
            this.progressFiles.Size = new System.Drawing.Size(400, 18);
            this.progressFiles.TabIndex = 4;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(337, 162);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmWaveformGenerator
            // 
            this.CancelButton = this.cmdCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 197);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.progressFiles);
            this.Controls.Add(this.progressFile);
            this.Controls.Add(this.picWave);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.lbCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaveformGenerator";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Waveforms - Universal JukeBox";
            this.Shown += new System.EventHandler(this.frmWaveformGenerator_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWaveformGenerator_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picWave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
