using System.Collections.Generic;

namespace Universal_JukeBox
{
    public partial class frmRadioSchemes : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbRadioStations;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox lstNoWords;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button cmdRemoveNoWord;
        private System.Windows.Forms.Button cmdAddNoWord;
        private System.Windows.Forms.Button cmdRemoveRadioStation;
        private System.Windows.Forms.Button cmdAddRadioStation;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.ListView lstGenres;
        private System.Windows.Forms.Button cmdEditRadioStation;
        private System.Windows.Forms.Button cmdEditNoWord;
        private System.Windows.Forms.ListBox lstYear;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button cmdEditYear;
        private System.Windows.Forms.Button cmdRemoveYear;
        private System.Windows.Forms.Button cmdAddYear;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button cmdClearPic;
        private System.Windows.Forms.Button cmdLoadPic;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstSelGenres;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectNoneToolStripMenuItem;
        public List<cRadioStation> RadioStations = null;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel txtStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdCheckCount;
        private System.Windows.Forms.Button button1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRadioSchemes));
            this.cmbRadioStations = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cmdRemoveRadioStation = new System.Windows.Forms.Button();
            this.cmdEditRadioStation = new System.Windows.Forms.Button();
            this.cmdAddRadioStation = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.cmdClearPic = new System.Windows.Forms.Button();
            this.cmdLoadPic = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstSelGenres = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstGenres = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lstNoWords = new System.Windows.Forms.ListBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmdEditNoWord = new System.Windows.Forms.Button();
            this.cmdRemoveNoWord = new System.Windows.Forms.Button();
            this.cmdAddNoWord = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lstYear = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmdEditYear = new System.Windows.Forms.Button();
            this.cmdRemoveYear = new System.Windows.Forms.Button();
            this.cmdAddYear = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.txtStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdCheckCount = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbRadioStations
            // 
            this.cmbRadioStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRadioStations.FormattingEnabled = true;
            this.cmbRadioStations.Location = new System.Drawing.Point(6, 19);
            this.cmbRadioStations.Name = "cmbRadioStations";
            this.cmbRadioStations.Size = new System.Drawing.Size(328, 21);
            this.cmbRadioStations.TabIndex = 0;
            this.cmbRadioStations.SelectedIndexChanged += new System.EventHandler(this.cmbRadioStations_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 103);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Radio Stations";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.cmbRadioStations);
            this.groupBox6.Controls.Add(this.cmdRemoveRadioStation);
            this.groupBox6.Controls.Add(this.cmdEditRadioStation);
            this.groupBox6.Controls.Add(this.cmdAddRadioStation);
            this.groupBox6.Location = new System.Drawing.Point(159, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(340, 76);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Station Name:";
            // 
            // cmdRemoveRadioStation
            // 
            this.cmdRemoveRadioStation.Location = new System.Drawing.Point(168, 46);
            this.cmdRemoveRadioStation.Name = "cmdRemoveRadioStation";
            this.cmdRemoveRadioStation.Size = new System.Drawing.Size(75, 23);
            this.cmdRemoveRadioStation.TabIndex = 2;
            this.cmdRemoveRadioStation.Text = "Remove...";
            this.cmdRemoveRadioStation.UseVisualStyleBackColor = true;
            this.cmdRemoveRadioStation.Click += new System.EventHandler(this.cmdRemoveRadioStation_Click);
            // 
            // cmdEditRadioStation
            // 
            this.cmdEditRadioStation.Location = new System.Drawing.Point(87, 46);
            this.cmdEditRadioStation.Name = "cmdEditRadioStation";
            this.cmdEditRadioStation.Size = new System.Drawing.Size(75, 23);
            this.cmdEditRadioStation.TabIndex = 3;
            this.cmdEditRadioStation.Text = "Edit...";
            this.cmdEditRadioStation.UseVisualStyleBackColor = true;
            this.cmdEditRadioStation.Click += new System.EventHandler(this.cmdEditRadioStation_Click);
            // 
            // cmdAddRadioStation
            // 
            this.cmdAddRadioStation.Location = new System.Drawing.Point(6, 46);
            this.cmdAddRadioStation.Name = "cmdAddRadioStation";
            this.cmdAddRadioStation.Size = new System.Drawing.Size(75, 23);
            this.cmdAddRadioStation.TabIndex = 1;
            this.cmdAddRadioStation.Text = "Add...";
            this.cmdAddRadioStation.UseVisualStyleBackColor = true;
            this.cmdAddRadioStation.Click += new System.EventHandler(this.cmdAddRadioStation_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.picLogo);
            this.groupBox5.Controls.Add(this.cmdClearPic);
            this.groupBox5.Controls.Add(this.cmdLoadPic);
            this.groupBox5.Location = new System.Drawing.Point(12, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(141, 76);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Logo:";
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Black;
            this.picLogo.Location = new System.Drawing.Point(11, 19);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(58, 48);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 4;
            this.picLogo.TabStop = false;
            // 
            // cmdClearPic
            // 
            this.cmdClearPic.Location = new System.Drawing.Point(75, 44);
            this.cmdClearPic.Name = "cmdClearPic";
            this.cmdClearPic.Size = new System.Drawing.Size(60, 23);
            this.cmdClearPic.TabIndex = 1;
            this.cmdClearPic.Text = "Clear...";
            this.cmdClearPic.UseVisualStyleBackColor = true;
            this.cmdClearPic.Click += new System.EventHandler(this.cmdClearPic_Click);
            // 
            // cmdLoadPic
            // 
            this.cmdLoadPic.Location = new System.Drawing.Point(75, 19);
            this.cmdLoadPic.Name = "cmdLoadPic";
            this.cmdLoadPic.Size = new System.Drawing.Size(60, 23);
            this.cmdLoadPic.TabIndex = 1;
            this.cmdLoadPic.Text = "Load...";
            this.cmdLoadPic.UseVisualStyleBackColor = true;
            this.cmdLoadPic.Click += new System.EventHandler(this.cmdLoadPic_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstSelGenres);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lstGenres);
            this.groupBox2.Location = new System.Drawing.Point(12, 121);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(506, 148);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Genre\'s:";
            // 
            // lstSelGenres
            // 
            this.lstSelGenres.FormattingEnabled = true;
            this.lstSelGenres.Location = new System.Drawing.Point(262, 32);
            this.lstSelGenres.Name = "lstSelGenres";
            this.lstSelGenres.Size = new System.Drawing.Size(237, 108);
            this.lstSelGenres.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(7, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Available Genres:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(259, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Selected Genre\'s:";
            // 
            // lstGenres
            // 
            this.lstGenres.CheckBoxes = true;
            this.lstGenres.ContextMenuStrip = this.contextMenuStrip1;
            this.lstGenres.FullRowSelect = true;
            this.lstGenres.GridLines = true;
            this.lstGenres.Location = new System.Drawing.Point(6, 32);
            this.lstGenres.Name = "lstGenres";
            this.lstGenres.Size = new System.Drawing.Size(237, 108);
            this.lstGenres.TabIndex = 0;
            this.lstGenres.UseCompatibleStateImageBehavior = false;
            this.lstGenres.View = System.Windows.Forms.View.Details;
            this.lstGenres.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstGenres_ItemChecked);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectNoneToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 26);
            // 
            // selectNoneToolStripMenuItem
            // 
            this.selectNoneToolStripMenuItem.Name = "selectNoneToolStripMenuItem";
            this.selectNoneToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.selectNoneToolStripMenuItem.Text = "Clear All";
            this.selectNoneToolStripMenuItem.Click += new System.EventHandler(this.selectNoneToolStripMenuItem_Click);
            // 
            // lstNoWords
            // 
            this.lstNoWords.FormattingEnabled = true;
            this.lstNoWords.Location = new System.Drawing.Point(6, 19);
            this.lstNoWords.Name = "lstNoWords";
            this.lstNoWords.Size = new System.Drawing.Size(237, 82);
            this.lstNoWords.TabIndex = 5;
            this.lstNoWords.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstNoWords_MouseDoubleClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmdEditNoWord);
            this.groupBox3.Controls.Add(this.cmdRemoveNoWord);
            this.groupBox3.Controls.Add(this.cmdAddNoWord);
            this.groupBox3.Controls.Add(this.lstNoWords);
            this.groupBox3.Location = new System.Drawing.Point(12, 275);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(250, 137);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Explicit words (use + or - to determine culture)";
            // 
            // cmdEditNoWord
            // 
            this.cmdEditNoWord.Location = new System.Drawing.Point(87, 107);
            this.cmdEditNoWord.Name = "cmdEditNoWord";
            this.cmdEditNoWord.Size = new System.Drawing.Size(75, 23);
            this.cmdEditNoWord.TabIndex = 8;
            this.cmdEditNoWord.Text = "Edit...";
            this.cmdEditNoWord.UseVisualStyleBackColor = true;
            this.cmdEditNoWord.Click += new System.EventHandler(this.cmdEditNoWord_Click);
            // 
            // cmdRemoveNoWord
            // 
            this.cmdRemoveNoWord.Location = new System.Drawing.Point(168, 107);
            this.cmdRemoveNoWord.Name = "cmdRemoveNoWord";
            this.cmdRemoveNoWord.Size = new System.Drawing.Size(75, 23);
            this.cmdRemoveNoWord.TabIndex = 7;
            this.cmdRemoveNoWord.Text = "Remove...";
            this.cmdRemoveNoWord.UseVisualStyleBackColor = true;
            this.cmdRemoveNoWord.Click += new System.EventHandler(this.cmdRemoveNoWord_Click);
            // 
            // cmdAddNoWord
            // 
            this.cmdAddNoWord.Location = new System.Drawing.Point(6, 107);
            this.cmdAddNoWord.Name = "cmdAddNoWord";
            this.cmdAddNoWord.Size = new System.Drawing.Size(75, 23);
            this.cmdAddNoWord.TabIndex = 6;
            this.cmdAddNoWord.Text = "Add...";
            this.cmdAddNoWord.UseVisualStyleBackColor = true;
            this.cmdAddNoWord.Click += new System.EventHandler(this.cmdAddNoWord_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(415, 451);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(103, 23);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = "Close";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lstYear
            // 
            this.lstYear.FormattingEnabled = true;
            this.lstYear.Location = new System.Drawing.Point(6, 19);
            this.lstYear.Name = "lstYear";
            this.lstYear.Size = new System.Drawing.Size(237, 82);
            this.lstYear.TabIndex = 5;
            this.lstYear.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstYear_MouseDoubleClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmdEditYear);
            this.groupBox4.Controls.Add(this.cmdRemoveYear);
            this.groupBox4.Controls.Add(this.lstYear);
            this.groupBox4.Controls.Add(this.cmdAddYear);
            this.groupBox4.Location = new System.Drawing.Point(268, 275);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(250, 137);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Year-table:";
            // 
            // cmdEditYear
            // 
            this.cmdEditYear.Location = new System.Drawing.Point(87, 107);
            this.cmdEditYear.Name = "cmdEditYear";
            this.cmdEditYear.Size = new System.Drawing.Size(75, 23);
            this.cmdEditYear.TabIndex = 8;
            this.cmdEditYear.Text = "Edit...";
            this.cmdEditYear.UseVisualStyleBackColor = true;
            this.cmdEditYear.Click += new System.EventHandler(this.cmdEditYear_Click);
            // 
            // cmdRemoveYear
            // 
            this.cmdRemoveYear.Location = new System.Drawing.Point(168, 107);
            this.cmdRemoveYear.Name = "cmdRemoveYear";
            this.cmdRemoveYear.Size = new System.Drawing.Size(75, 23);
            this.cmdRemoveYear.TabIndex = 7;
            this.cmdRemoveYear.Text = "Remove...";
            this.cmdRemoveYear.UseVisualStyleBackColor = true;
            this.cmdRemoveYear.Click += new System.EventHandler(this.cmdRemoveYear_Click);
            // 
            // cmdAddYear
            // 
            this.cmdAddYear.Location = new System.Drawing.Point(6, 107);
            this.cmdAddYear.Name = "cmdAddYear";
            this.cmdAddYear.Size = new System.Drawing.Size(75, 23);
            this.cmdAddYear.TabIndex = 6;
            this.cmdAddYear.Text = "Add...";
            this.cmdAddYear.UseVisualStyleBackColor = true;
            this.cmdAddYear.Click += new System.EventHandler(this.cmdAddYear_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 486);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(530, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txtStatus
            // 
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(515, 17);
            this.txtStatus.Spring = true;
            this.txtStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 415);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(506, 33);
            this.label4.TabIndex = 12;
            this.label4.Text = "In Year-Table: Use % as wildcard for numeric autogenerator (as placeholder for dig" +
                "its)\r\nIn Explicit words: Use % as wildcard and + or - to define if a word \"can\" o" +
                "r \"cannot\" exist within a file.";
            // 
            // cmdCheckCount
            // 
            this.cmdCheckCount.Location = new System.Drawing.Point(12, 451);
            this.cmdCheckCount.Name = "cmdCheckCount";
            this.cmdCheckCount.Size = new System.Drawing.Size(103, 23);
            this.cmdCheckCount.TabIndex = 14;
            this.cmdCheckCount.Text = "Check Count";
            this.cmdCheckCount.UseVisualStyleBackColor = true;
            this.cmdCheckCount.Click += new System.EventHandler(this.cmdCheckCount_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(249, 46);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Copy to...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmRadioSchemes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 508);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCheckCount);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRadioSchemes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Radio Stations - Universal JukeBox";
            this.Load += new System.EventHandler(this.frmRadioSchemes_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
