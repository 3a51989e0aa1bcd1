namespace Universal_JukeBox {
        using System;
        
        
        public partial class frmFindTrack : System.Windows.Forms.Form
	{
		#region Designer Fields

                private System.ComponentModel.IContainer components;
                private System.Windows.Forms.TextBox textBox1;
                private System.Windows.Forms.ListView lstFiles;
                private System.Windows.Forms.Button cmdPlay;
                private System.Windows.Forms.Button cmdLocate;
                private System.Windows.Forms.Button cmdCancel;
                private System.Windows.Forms.Label label1;
                private System.Windows.Forms.Button cmdLocateOnly;
                private System.Windows.Forms.Button cmdPlayOnly;
                private System.Windows.Forms.StatusStrip statusStrip1;
                private System.Windows.Forms.ToolStripStatusLabel lbMatch;
                private System.Windows.Forms.Label label2;
                private System.Windows.Forms.Button cmdSearch;
                private System.Windows.Forms.Timer tmrEnabledStates;
                private System.Windows.Forms.ContextMenuStrip ctxFiles;
                private System.Windows.Forms.ToolStripMenuItem addToPlaylistToolStripMenuItem;
                private System.Windows.Forms.ToolStripMenuItem menuContextPlaylists;
                private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
                private System.Windows.Forms.ToolStripMenuItem locateFileToolStripMenuItem;
                private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
                private System.Windows.Forms.ToolStripMenuItem copyToToolStripMenuItem;
                private System.Windows.Forms.ToolStripMenuItem pickFolderToolStripMenuItem;
                private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
                private System.Windows.Forms.ToolStripMenuItem mnuCopyTo;
                private System.Windows.Forms.Button cmdPartyAdd;
                private System.Windows.Forms.Label label3;
                private System.Windows.Forms.Label label4;
                public System.Data.OleDb.OleDbConnection Con;
		#endregion
		
		#region Windows Form Designer generated code
		
		/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null)) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		
		/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
                                this.components = new System.ComponentModel.Container();
                                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindTrack));
                                this.textBox1 = new System.Windows.Forms.TextBox();
                                this.lstFiles = new System.Windows.Forms.ListView();
                                this.ctxFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
                                this.addToPlaylistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                                this.menuContextPlaylists = new System.Windows.Forms.ToolStripMenuItem();
                                this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
                                this.locateFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                                this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
                                this.copyToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                                this.mnuCopyTo = new System.Windows.Forms.ToolStripMenuItem();
                                this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
                                this.pickFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                                this.cmdPlay = new System.Windows.Forms.Button();
                                this.cmdLocate = new System.Windows.Forms.Button();
                                this.cmdCancel = new System.Windows.Forms.Button();
                                this.label1 = new System.Windows.Forms.Label();
                                this.cmdLocateOnly = new System.Windows.Forms.Button();
                                this.cmdPlayOnly = new System.Windows.Forms.Button();
                                this.statusStrip1 = new System.Windows.Forms.StatusStrip();
                                this.lbMatch = new System.Windows.Forms.ToolStripStatusLabel();
                                this.label2 = new System.Windows.Forms.Label();
                                this.cmdSearch = new System.Windows.Forms.Button();
                                this.tmrEnabledStates = new System.Windows.Forms.Timer(this.components);
                                this.cmdPartyAdd = new System.Windows.Forms.Button();
                                this.label3 = new System.Windows.Forms.Label();
                                this.label4 = new System.Windows.Forms.Label();
                                this.ctxFiles.SuspendLayout();
                                this.statusStrip1.SuspendLayout();
                                this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(12, 25);
            this.textBox1.Name = "textBox1";
                        this.textBox1.Size = new System.Drawing.Size(583, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.ContextMenuStrip = this.ctxFiles;
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.GridLines = true;
            this.lstFiles.HideSelection = false;
            this.lstFiles.Location = new System.Drawing.Point(12, 105);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.ShowGroups = false;
                        this.lstFiles.Size = new System.Drawing.Size(648, 287);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            this.lstFiles.DoubleClick += new System.EventHandler(this.lstFiles_DoubleClick);
            this.lstFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstFiles_MouseUp);
            this.lstFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstFiles_ColumnClick);
            this.lstFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstFiles_KeyDown);
            // 
            // ctxFiles
            // 
            this.ctxFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.addToPlaylistToolStripMenuItem,
									this.toolStripMenuItem1,
									this.locateFileToolStripMenuItem,
									this.toolStripMenuItem2,
									this.copyToToolStripMenuItem});
                        this.ctxFiles.Name = "contextMenuPlaylist";
                        this.ctxFiles.Size = new System.Drawing.Size(203, 82);
            // 
            // addToPlaylistToolStripMenuItem
            // 
            this.addToPlaylistToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.menuContextPlaylists});
            this.addToPlaylistToolStripMenuItem.Image = global::Universal_JukeBox.Properties.Resources.playlist_2;
            this.addToPlaylistToolStripMenuItem.Name = "addToPlaylistToolStripMenuItem";
                        this.addToPlaylistToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.addToPlaylistToolStripMenuItem.Text = "Add to playlist";
            // 
            // menuContextPlaylists
            // 
            this.menuContextPlaylists.Name = "menuContextPlaylists";
            this.menuContextPlaylists.Size = new System.Drawing.Size(118, 22);
            this.menuContextPlaylists.Text = "Playlist";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
                        this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 6);
            // 
            // locateFileToolStripMenuItem
            // 
            this.locateFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("locateFileToolStripMenuItem.Image")));
            this.locateFileToolStripMenuItem.Name = "locateFileToolStripMenuItem";
                        this.locateFileToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.locateFileToolStripMenuItem.Text = "Locate File in Explorer...";
            this.locateFileToolStripMenuItem.Click += new System.EventHandler(this.locateFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
                        this.toolStripMenuItem2.Size = new System.Drawing.Size(199, 6);
            // 
            // copyToToolStripMenuItem
            // 
            this.copyToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnuCopyTo,
									this.toolStripMenuItem3,
									this.pickFolderToolStripMenuItem});
            this.copyToToolStripMenuItem.Image = global::Universal_JukeBox.Properties.Resources.copy;
            this.copyToToolStripMenuItem.Name = "copyToToolStripMenuItem";
                        this.copyToToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.copyToToolStripMenuItem.Text = "Copy To";
            this.copyToToolStripMenuItem.DropDownOpening += new System.EventHandler(this.copyToToolStripMenuItem_DropDownOpening);
            // 
            // mnuCopyTo
            // 
            this.mnuCopyTo.Image = global::Universal_JukeBox.Properties.Resources.copy;
            this.mnuCopyTo.Name = "mnuCopyTo";
                        this.mnuCopyTo.Size = new System.Drawing.Size(148, 22);
            this.mnuCopyTo.Text = "Pick Folder!";
            this.mnuCopyTo.Click += new System.EventHandler(this.mnuCopyTo_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
                        this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            // 
            // pickFolderToolStripMenuItem
            // 
            this.pickFolderToolStripMenuItem.Image = global::Universal_JukeBox.Properties.Resources.folder;
            this.pickFolderToolStripMenuItem.Name = "pickFolderToolStripMenuItem";
                        this.pickFolderToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.pickFolderToolStripMenuItem.Text = "Pick Folder...";
            this.pickFolderToolStripMenuItem.Click += new System.EventHandler(this.pickFolderToolStripMenuItem_Click);
            // 
            // cmdPlay
            // 
            this.cmdPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPlay.Enabled = false;
                        this.cmdPlay.Location = new System.Drawing.Point(448, 398);
            this.cmdPlay.Name = "cmdPlay";
            this.cmdPlay.Size = new System.Drawing.Size(103, 23);
            this.cmdPlay.TabIndex = 2;
            this.cmdPlay.Text = "Play and Close";
            this.cmdPlay.UseVisualStyleBackColor = true;
            this.cmdPlay.Click += new System.EventHandler(this.cmdPlay_Click);
            // 
            // cmdLocate
            // 
            this.cmdLocate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLocate.Enabled = false;
                        this.cmdLocate.Location = new System.Drawing.Point(339, 398);
            this.cmdLocate.Name = "cmdLocate";
            this.cmdLocate.Size = new System.Drawing.Size(103, 23);
            this.cmdLocate.TabIndex = 3;
            this.cmdLocate.Text = "Locate and Close";
            this.cmdLocate.UseVisualStyleBackColor = true;
            this.cmdLocate.Click += new System.EventHandler(this.cmdLocate_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.cmdCancel.Location = new System.Drawing.Point(557, 398);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(103, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Enter search string:";
            // 
            // cmdLocateOnly
            // 
            this.cmdLocateOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLocateOnly.Enabled = false;
                        this.cmdLocateOnly.Location = new System.Drawing.Point(230, 398);
            this.cmdLocateOnly.Name = "cmdLocateOnly";
            this.cmdLocateOnly.Size = new System.Drawing.Size(103, 23);
            this.cmdLocateOnly.TabIndex = 6;
            this.cmdLocateOnly.Text = "Locate";
            this.cmdLocateOnly.UseVisualStyleBackColor = true;
            this.cmdLocateOnly.Click += new System.EventHandler(this.cmdLocateOnly_Click);
            // 
            // cmdPlayOnly
            // 
            this.cmdPlayOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPlayOnly.Enabled = false;
                        this.cmdPlayOnly.Location = new System.Drawing.Point(121, 398);
            this.cmdPlayOnly.Name = "cmdPlayOnly";
            this.cmdPlayOnly.Size = new System.Drawing.Size(103, 23);
            this.cmdPlayOnly.TabIndex = 7;
            this.cmdPlayOnly.Text = "Play";
            this.cmdPlayOnly.UseVisualStyleBackColor = true;
            this.cmdPlayOnly.Click += new System.EventHandler(this.cmdPlayOnly_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.lbMatch});
                        this.statusStrip1.Location = new System.Drawing.Point(0, 434);
            this.statusStrip1.Name = "statusStrip1";
                        this.statusStrip1.Size = new System.Drawing.Size(672, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lbMatch
            // 
            this.lbMatch.Name = "lbMatch";
                        this.lbMatch.Size = new System.Drawing.Size(657, 17);
            this.lbMatch.Spring = true;
            this.lbMatch.Text = "0 tracks in list.";
            this.lbMatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Select track:";
            // 
            // cmdSearch
            // 
            this.cmdSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSearch.Location = new System.Drawing.Point(601, 25);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(59, 20);
            this.cmdSearch.TabIndex = 11;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.UseVisualStyleBackColor = true;
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // tmrEnabledStates
            // 
            this.tmrEnabledStates.Enabled = true;
            this.tmrEnabledStates.Interval = 250;
            this.tmrEnabledStates.Tick += new System.EventHandler(this.tmrEnabledStates_Tick);
            // 
            // cmdPartyAdd
            // 
            this.cmdPartyAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPartyAdd.Location = new System.Drawing.Point(12, 398);
            this.cmdPartyAdd.Name = "cmdPartyAdd";
            this.cmdPartyAdd.Size = new System.Drawing.Size(103, 23);
            this.cmdPartyAdd.TabIndex = 12;
            this.cmdPartyAdd.Text = "Add to playlist";
            this.cmdPartyAdd.UseVisualStyleBackColor = true;
            this.cmdPartyAdd.Visible = false;
            this.cmdPartyAdd.Click += new System.EventHandler(this.cmdPartyAdd_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 48);
            this.label3.Name = "label3";
                        this.label3.Size = new System.Drawing.Size(492, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "You may use , to separate several search words. Each word can be prefixed with +" +
    " or - for (and, or Not)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 61);
            this.label4.Name = "label4";
                        this.label4.Size = new System.Drawing.Size(168, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Example: +michael,+jackson, -bad";
            // 
            // frmFindTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
                        this.ClientSize = new System.Drawing.Size(672, 456);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmdPartyAdd);
            this.Controls.Add(this.cmdSearch);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdPlayOnly);
            this.Controls.Add(this.cmdLocateOnly);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdLocate);
            this.Controls.Add(this.cmdPlay);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(680, 298);
            this.Name = "frmFindTrack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Universal JukeBox - Find Track";
            this.Load += new System.EventHandler(this.frmFindTrack_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFindTrack_KeyDown);
            this.ctxFiles.ResumeLayout(false);
                        this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

			}
		
		#endregion
	}
}
