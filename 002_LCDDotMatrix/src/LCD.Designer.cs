namespace LCDDotMatrix {
    partial class LCD {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LCD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "LCD";
            this.Size = new System.Drawing.Size(171, 150);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LCD_Paint);
            this.SizeChanged += new System.EventHandler(this.LCD_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
