using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Universal_JukeBox
{
    /// <summary>
    /// Scales a picture (a station logo) to a given size.
    /// </summary>
    public class Resizer
    {
        private Bitmap m_Source;

        public Resizer(Bitmap Source)
        {
            m_Source = Source;
        }

        /// <summary>
        /// Returns a Width x Height bitmap. With KeepAspect the picture is scaled to fit inside and
        /// centred, the rest stays transparent; otherwise it is stretched. The result is passed
        /// through Format (with Quality as the JPEG quality, 0-100) and read back.
        /// </summary>
        public Image GetBitmap(int Width, int Height, bool KeepAspect, SmoothingMode Smoothing, InterpolationMode Interpolation, CompositingQuality Compositing, ImageFormat Format, int Quality)
        {
            Rectangle Target = new Rectangle(0, 0, Width, Height);
            if (KeepAspect)
            {
                double Scale = System.Math.Min((double)Width / m_Source.Width, (double)Height / m_Source.Height);
                Target.Width = (int)System.Math.Round(m_Source.Width * Scale);
                Target.Height = (int)System.Math.Round(m_Source.Height * Scale);
                Target.X = (Width - Target.Width) / 2;
                Target.Y = (Height - Target.Height) / 2;
            }

            Bitmap Bmp = new Bitmap(Width, Height);
            Graphics G = Graphics.FromImage(Bmp);
            G.SmoothingMode = Smoothing;
            G.InterpolationMode = Interpolation;
            G.CompositingQuality = Compositing;
            G.DrawImage(m_Source, Target);
            G.Dispose();

            MemoryStream Stream = new MemoryStream();
            EncoderParameters Params = new EncoderParameters(1);
            Params.Param[0] = new EncoderParameter(Encoder.Quality, (long)Quality);
            Bmp.Save(Stream, GetEncoder(Format), Params);
            Bmp.Dispose();

            // The copy keeps no hold on the stream and can be drawn on (Graphics.FromImage).
            Stream.Position = 0;
            Image Saved = Image.FromStream(Stream);
            Bitmap Result = new Bitmap(Saved);
            Saved.Dispose();
            Stream.Close();
            return Result;
        }

        private static ImageCodecInfo GetEncoder(ImageFormat Format)
        {
            foreach (ImageCodecInfo Codec in ImageCodecInfo.GetImageEncoders())
            {
                if (Codec.FormatID == Format.Guid)
                {
                    return Codec;
                }
            }
            return null;
        }
    }
}
