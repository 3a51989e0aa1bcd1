namespace Universal_JukeBox
{
    partial class frmCopyFile
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lbCaption;
        public System.Windows.Forms.Label lbCurProgress;
        public System.Windows.Forms.Label lbOverallProgress;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ProgressBar progressBar2;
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
            this.lbCaption = new System.Windows.Forms.Label();
            this.lbCurProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbOverallProgress = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCaption
            // 
            this.lbCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCaption.Location = new System.Drawing.Point(12, 9);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(376, 18);
            this.lbCaption.TabIndex = 0;
            this.lbCaption.Text = "Copying files...";
            // 
            // lbCurProgress
            // 
            this.lbCurProgress.AutoEllipsis = true;
            this.lbCurProgress.Location = new System.Drawing.Point(12, 33);
            this.lbCurProgress.Name = "lbCurProgress";
            this.lbCurProgress.Size = new System.Drawing.Size(376, 16);
            this.lbCurProgress.TabIndex = 1;
            this.lbCurProgress.Text = "...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 52);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(376, 18);
            this.progressBar1.TabIndex = 2;
            // 
            // lbOverallProgress
            // 
            this.lbOverallProgress.Location = new System.Drawing.Point(12, 80);
            this.lbOverallProgress.Name = "lbOverallProgress";
            this.lbOverallProgress.Size = new System.Drawing.Size(376, 16);
            this.lbOverallProgress.TabIndex = 3;
            this.lbOverallProgress.Text = "...";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(12, 99);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(376, 18);
            this.progressBar2.TabIndex = 4;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(313, 128);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmCopyFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(400, 162);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.lbOverallProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lbCurProgress);
            this.Controls.Add(this.lbCaption);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy - Universal JukeBox";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
