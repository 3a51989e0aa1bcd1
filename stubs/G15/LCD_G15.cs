// Stand-in for the Logitech G15 keyboard LCD (a 160x43 monochrome display with four soft buttons
// below it, reached through Logitech's LCD library). The device here is a small window of the
// program's own: it shows each frame sent to it and has four buttons that are held down with the
// left mouse button; a right click keeps a button down until the next right click, so two can be
// held at once as on the keyboard.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    public class LCD_G15
    {
        private const int LCD_WIDTH = 160;
        private const int LCD_HEIGHT = 43;
        private const int ZOOM = 3;
        private static readonly Color PIXEL_OFF = Color.FromArgb(0xB4, 0xC8, 0xA0);
        private static readonly Color PIXEL_ON = Color.FromArgb(0x20, 0x28, 0x20);

        private string m_AppName;
        private Form m_Window;
        private PictureBox m_Screen;
        private Bitmap m_Frame;
        private int m_Buttons;
        private bool m_Closing;

        public LCD_G15(string appName, bool autoStartable)
        {
            m_AppName = appName;
        }

        /// <summary>
        /// Opens the window that plays the device; true once it is shown.
        /// </summary>
        public bool OpenInterface()
        {
            m_Frame = new Bitmap(LCD_WIDTH, LCD_HEIGHT);
            using (Graphics g = Graphics.FromImage(m_Frame))
                g.Clear(PIXEL_OFF);

            m_Window = new Form();
            m_Window.Text = "G15 LCD - " + m_AppName;
            m_Window.FormBorderStyle = FormBorderStyle.FixedSingle;
            m_Window.MaximizeBox = false;
            m_Window.StartPosition = FormStartPosition.Manual;
            m_Window.Location = new Point(0, 0);
            m_Window.ClientSize = new Size(LCD_WIDTH * ZOOM + 16, LCD_HEIGHT * ZOOM + 48);
            m_Window.FormClosing += Window_FormClosing;

            m_Screen = new PictureBox();
            m_Screen.Bounds = new Rectangle(8, 8, LCD_WIDTH * ZOOM, LCD_HEIGHT * ZOOM);
            m_Screen.Paint += Screen_Paint;
            m_Window.Controls.Add(m_Screen);

            // Soft buttons 1 to 4, left to right, are bits 1, 2, 4 and 8.
            for (int i = 0; i < 4; i++)
            {
                Button B = new Button();
                B.Bounds = new Rectangle(8 + i * LCD_WIDTH * ZOOM / 4 + 8, LCD_HEIGHT * ZOOM + 16, LCD_WIDTH * ZOOM / 4 - 16, 24);
                B.Tag = 1 << i;
                B.MouseDown += delegate (object sender, MouseEventArgs e)
                {
                    if (e.Button == MouseButtons.Right)
                        m_Buttons ^= (int)((Button)sender).Tag;
                    else
                        m_Buttons |= (int)((Button)sender).Tag;
                };
                B.MouseUp += delegate (object sender, MouseEventArgs e)
                {
                    if (e.Button == MouseButtons.Left)
                        m_Buttons &= ~(int)((Button)sender).Tag;
                };
                m_Window.Controls.Add(B);
            }

            m_Window.Show();
            return m_Window.Visible;
        }

        public void CloseInterface()
        {
            m_Closing = true;
            m_Window.Close();
            m_Window.Dispose();
            m_Frame.Dispose();
        }

        /// <summary>
        /// Bits 1, 2, 4 and 8 of the soft buttons held down now.
        /// </summary>
        public int GetSoftButtons()
        {
            return m_Buttons;
        }

        /// <summary>
        /// Shows a 160x43 frame; the pixels of the background colour stay off and all others are
        /// lit, as on the monochrome display. topMost keeps the window above the others.
        /// </summary>
        public void DrawBitmap(Bitmap bitmap, Color backColor, bool topMost)
        {
            Rectangle R = new Rectangle(0, 0, LCD_WIDTH, LCD_HEIGHT);
            int[] Pixels = new int[LCD_WIDTH * LCD_HEIGHT];

            using (Bitmap Source = new Bitmap(LCD_WIDTH, LCD_HEIGHT, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(Source))
                    g.DrawImageUnscaled(bitmap, 0, 0);
                BitmapData Data = Source.LockBits(R, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(Data.Scan0, Pixels, 0, Pixels.Length);
                Source.UnlockBits(Data);
            }

            int Back = backColor.ToArgb() & 0xFFFFFF;
            int Off = PIXEL_OFF.ToArgb();
            int On = PIXEL_ON.ToArgb();
            for (int i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] = (Pixels[i] & 0xFFFFFF) == Back ? Off : On;
            }

            BitmapData FrameData = m_Frame.LockBits(R, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(Pixels, 0, FrameData.Scan0, Pixels.Length);
            m_Frame.UnlockBits(FrameData);

            if (m_Window.TopMost != topMost)
                m_Window.TopMost = topMost;
            m_Screen.Invalidate();
        }

        private void Screen_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.DrawImage(m_Frame, 0, 0, LCD_WIDTH * ZOOM, LCD_HEIGHT * ZOOM);
        }

        /// <summary>
        /// The device stays until the program closes the interface.
        /// </summary>
        private void Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !m_Closing)
                e.Cancel = true;
        }
    }
}
