namespace Universal_JukeBox
{
    partial class frmScanMethod
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.RadioButton rbComplete;
        private System.Windows.Forms.RadioButton rbFolders;
        private System.Windows.Forms.RadioButton rbFiles;
        private System.Windows.Forms.CheckBox chkClearPlaylists;
        private System.Windows.Forms.Button cmdOK;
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
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.rbComplete = new System.Windows.Forms.RadioButton();
            this.rbFolders = new System.Windows.Forms.RadioButton();
            this.rbFiles = new System.Windows.Forms.RadioButton();
            this.chkClearPlaylists = new System.Windows.Forms.CheckBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.rbComplete);
            this.grpMode.Controls.Add(this.rbFolders);
            this.grpMode.Controls.Add(this.rbFiles);
            this.grpMode.Location = new System.Drawing.Point(12, 12);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(336, 96);
            this.grpMode.TabIndex = 0;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "Scan method";
            // 
            // rbComplete
            // 
            this.rbComplete.AutoSize = true;
            this.rbComplete.Location = new System.Drawing.Point(12, 20);
            this.rbComplete.Name = "rbComplete";
            this.rbComplete.Size = new System.Drawing.Size(250, 17);
            this.rbComplete.TabIndex = 0;
            this.rbComplete.Text = "Complete (clear the library and scan everything)";
            this.rbComplete.UseVisualStyleBackColor = true;
            // 
            // rbFolders
            // 
            this.rbFolders.AutoSize = true;
            this.rbFolders.Location = new System.Drawing.Point(12, 43);
            this.rbFolders.Name = "rbFolders";
            this.rbFolders.Size = new System.Drawing.Size(220, 17);
            this.rbFolders.TabIndex = 1;
            this.rbFolders.Text = "New folders only (skip folders already known)";
            this.rbFolders.UseVisualStyleBackColor = true;
            // 
            // rbFiles
            // 
            this.rbFiles.AutoSize = true;
            this.rbFiles.Checked = true;
            this.rbFiles.Location = new System.Drawing.Point(12, 66);
            this.rbFiles.Name = "rbFiles";
            this.rbFiles.Size = new System.Drawing.Size(220, 17);
            this.rbFiles.TabIndex = 2;
            this.rbFiles.TabStop = true;
            this.rbFiles.Text = "New and changed files only";
            this.rbFiles.UseVisualStyleBackColor = true;
            // 
            // chkClearPlaylists
            // 
            this.chkClearPlaylists.AutoSize = true;
            this.chkClearPlaylists.Location = new System.Drawing.Point(12, 118);
            this.chkClearPlaylists.Name = "chkClearPlaylists";
            this.chkClearPlaylists.Size = new System.Drawing.Size(120, 17);
            this.chkClearPlaylists.TabIndex = 1;
            this.chkClearPlaylists.Text = "Clear the playlists";
            this.chkClearPlaylists.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(192, 146);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "Scan";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(273, 146);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmScanMethod
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(360, 181);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.chkClearPlaylists);
            this.Controls.Add(this.grpMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScanMethod";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scan - Universal JukeBox";
            this.grpMode.ResumeLayout(false);
            this.grpMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
