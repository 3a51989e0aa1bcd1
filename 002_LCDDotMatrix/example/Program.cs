using System;
using System.Drawing;
using System.Windows.Forms;
using LCDDotMatrix;

/// <summary>
/// Hosts the LCD control: the first line is longer than the display and bounces back and
/// forth (LineScrolling), the second line shows a custom heart glyph in place of '@'.
/// </summary>
public class frmExample : Form {

    private LCD lcd = new LCD();

    public frmExample() {
        Text = "LCDDotMatrix example";
        BackColor = Color.Black;

        lcd.AutoSizeDisplay = true;
        lcd.DisplayColCount = 20;
        lcd.DisplayRowCount = 2;
        lcd.ActiveDot = Color.Lime;
        lcd.InactiveDot = Color.FromArgb(0, 48, 0);
        lcd.BackgroundColor = Color.Black;
        lcd.ScrollInterval = 50;
        lcd.BouncePause = 1;
        lcd.Location = new Point(10, 10);

        // One byte per dot row, lowest bit is the rightmost of the 5 columns.
        lcd.EditCustomChar("@", new byte[] { 0x00, 0x0A, 0x1F, 0x1F, 0x0E, 0x04, 0x00 });
        lcd.UseCustomCharacters = true;

        lcd.InitializeDisplay();
        lcd.DisplayText = "THIS LINE IS LONGER THAN THE DISPLAY AND BOUNCES\n  @ CUSTOM GLYPH @";
        lcd.LineScrolling = true;

        Controls.Add(lcd);
        ClientSize = new Size(lcd.Width + 20, lcd.Height + 20);
    }

    [STAThread]
    static void Main() {
        Application.EnableVisualStyles();
        Application.Run(new frmExample());
    }
}
