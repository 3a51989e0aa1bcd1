/*
 * Builds a waveform picture of a sound file. DisplayWaveForm decodes the audio through FMOD into
 * per-step peak and mean levels held in _WFData, then Redraw paints those levels as mirrored bars
 * into a bitmap that the instance keeps and reuses. LoadWaveForm and SaveWaveForm move _WFData to
 * and from a cache file through cWaveFormTools, so after a successful load Redraw can be called
 * without decoding. Redraw reads whatever _WFData holds, so _WFData must be filled first. Dispose
 * only raises a flag that the decode and draw loops check so they can stop early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using T = System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


using System.Drawing.Text;

namespace Universal_JukeBox
{
    public class cFMODDisplayWaveForm:IDisposable
    {
        /// <summary>
        /// Redraw returns this same object, so a caller's earlier result is drawn over by the next
        /// Redraw and disposed when a later call asks for another size.
        /// </summary>
        private Bitmap _Buffer;
        
        /// <summary>
        /// Null after a failed LoadWaveForm. Redraw then returns null, because its first access
        /// throws inside its outer try.
        /// </summary>
        public cWaveFormData _WFData = new cWaveFormData();
        /// <summary>
        /// Set only by Dispose. It is checked once per read block in DisplayWaveForm and once per
        /// bar in Redraw.
        /// </summary>
        private bool disposed = false;

        public delegate void ReadingAudioDataHandler(int Progress);
        public event ReadingAudioDataHandler ReadingAudioData;

        ~cFMODDisplayWaveForm()
        {
            Dispose();
        }

        /// <summary>
        /// wScale must equal the value the cache was built with, because the loader rejects a
        /// mismatch. On any miss _WFData becomes null instead of keeping the previous track's data.
        /// </summary>
        public bool LoadWaveForm(string SoundFile, double wScale)
        {
            cWaveFormData _wf = new cWaveFormTools().LoadWaveFormData(SoundFile, wScale,false);

            if (_wf != null)
            {
                _WFData = _wf;
                return true;
            }
            else
            {
                _WFData = null;
                return false;
            }
        }

        /// <summary>
        /// With ReplaceIfExist false, an existing cache file is left alone and the result is still
        /// true. A null _WFData makes the save throw internally and return false.
        /// </summary>
        public bool SaveWaveForm(string SoundFile, bool ReplaceIfExist)
        {
            return new cWaveFormTools().SaveWaveFormData(SoundFile, _WFData, ReplaceIfExist);
        }

        /// <summary>
        /// Decodes SoundFile through an FMOD system of its own and keeps wScale steps per second of
        /// audio in _WFData: peakdata holds the highest and weakdata the mean level (over all
        /// channels) of each step, globalpeak the highest of all and audiolength the number of
        /// steps. File name, size and write time are kept so that a saved ".uwf" matches the track
        /// in cWaveFormTools.LoadWaveFormData. ReadingAudioData reports the percentage read.
        /// Returns the bitmap drawn by Redraw, or null when the file cannot be decoded.
        /// </summary>
        public Bitmap DisplayWaveForm(int Width, int Height, string SoundFile, T.Color BackColor, T.Color WaveColorA, T.Color WaveColorB, bool Smooth, double wScale, enCrossFade CrossFadeType)
        {
            FMOD.System _system = null;
            FMOD.Sound _sound = null;
            IntPtr _buffer = IntPtr.Zero;

            try
            {
                // Each setup step that fails returns null at once, and the finally block still
                // releases whatever was created.
                if (FMOD.Factory.System_Create(ref _system) != FMOD.RESULT.OK) return null;
                if (_system.init(1, FMOD.INITFLAG.NORMAL, IntPtr.Zero) != FMOD.RESULT.OK) return null;
                if (_system.createSound(SoundFile, FMOD.MODE._2D | FMOD.MODE.SOFTWARE | FMOD.MODE.CREATESTREAM | FMOD.MODE.OPENONLY, ref _sound) != FMOD.RESULT.OK) return null;

                // The data is read as 16-bit PCM, the channels interleaved.
                FMOD.SOUND_TYPE _type = 0;
                FMOD.SOUND_FORMAT _format = FMOD.SOUND_FORMAT.NONE;
                int _channels = 0, _bits = 0;
                _sound.getFormat(ref _type, ref _format, ref _channels, ref _bits);

                uint _lengthPCM = 0, _lengthMS = 0;
                // The PCM length counts sample frames per channel. Divided by the millisecond
                // length, it gives the sample rate used for the step length.
                _sound.getLength(ref _lengthPCM, FMOD.TIMEUNIT.PCM);
                _sound.getLength(ref _lengthMS, FMOD.TIMEUNIT.MS);

                // Samples (all channels) in one step. Example: 44100 Hz stereo at wScale 1 gives
                // 88200, one step per second.
                double _stepLength = ((_lengthPCM * 1000d) / (_lengthMS * wScale)) * _channels;
                // The threshold keeps its fraction and grows by _stepLength each step, so rounding
                // never drifts. Example: 22050 Hz mono at wScale 4 gives 5512.5, and steps close
                // at 5513, 11025 and 16538 samples, alternately 5513 and 5512 long.
                double _nextStep = _stepLength;

                // Each read holds 4096 frames of 16-bit samples. Stereo gives 16384 bytes and 8192
                // shorts in _samples.
                uint _bufferSize = (uint)(_channels * 2 * 4096);
                _buffer = Marshal.AllocHGlobal((int)_bufferSize);
                short[] _samples = new short[_bufferSize / 2];

                List<short> _peaks = new List<short>();
                List<short> _weaks = new List<short>();
                int _peak = 0, _globalPeak = 0, _progress = -1;
                // _peak, _sum and _inStep cover the current step only. _total counts samples of
                // all channels since the start and is compared with _nextStep.
                long _sum = 0, _inStep = 0, _total = 0;
                uint _read;
                FMOD.RESULT _result;

                do
                {
                    // Dispose while reading stops it, as it stops Redraw.
                    if (disposed) return null;

                    _read = 0;
                    // _read is the number of bytes actually delivered. A result other than OK, or
                    // a zero count, ends the loop after this block has been processed.
                    _result = _sound.readData(_buffer, _bufferSize, ref _read);
                    Marshal.Copy(_buffer, _samples, 0, (int)(_read / 2));

                    for (int i = 0; i < _read / 2; i++)
                    {
                        // The sample is widened to int first, because Math.Abs on the short -32768
                        // throws. As an int it yields 32768, which Math.Min below clamps to 32767
                        // before it is stored as a short.
                        int _level = Math.Abs((int)_samples[i]);
                        if (_level > _peak) _peak = _level;
                        _sum += _level;
                        _inStep++;
                        _total++;

                        if (_total >= _nextStep)
                        {
                            _peaks.Add((short)Math.Min(_peak, Int16.MaxValue));
                            _weaks.Add((short)(_sum / _inStep));
                            if (_peak > _globalPeak) _globalPeak = _peak;
                            _peak = 0;
                            _sum = 0;
                            _inStep = 0;
                            _nextStep += _stepLength;
                        }
                    }

                    if ((ReadingAudioData != null) && (_lengthPCM > 0))
                    {
                        // _total / _channels is the number of frames read, so the percentage is
                        // measured against the PCM frame length. The event fires only when the
                        // whole-number percent changes, not once per block.
                        int _percent = (int)((_total / _channels) * 100 / _lengthPCM);
                        if (_percent != _progress)
                        {
                            _progress = _percent;
                            ReadingAudioData(_progress);
                        }
                    }
                }
                while ((_result == FMOD.RESULT.OK) && (_read > 0));

                // The last, shorter step.
                if (_inStep > 0)
                {
                    _peaks.Add((short)Math.Min(_peak, Int16.MaxValue));
                    _weaks.Add((short)(_sum / _inStep));
                    if (_peak > _globalPeak) _globalPeak = _peak;
                }

                FileInfo _fileinfo = new FileInfo(SoundFile);

                // LoadWaveForm leaves _WFData null on a miss, so a new one is made.
                _WFData = new cWaveFormData();
                _WFData.filemodfied = _fileinfo.LastWriteTime;
                _WFData.filename = _fileinfo.Name;
                _WFData.filesize = _fileinfo.Length;
                _WFData.wScale = wScale;
                _WFData.audiolength = _peaks.Count;
                _WFData.globalpeak = (short)Math.Min(_globalPeak, Int16.MaxValue);
                _WFData.peakdata = _peaks.ToArray();
                _WFData.weakdata = _weaks.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // This runs on every exit, including the early returns. It frees the buffer, then
                // releases the sound, then closes and releases the system, in reverse order of
                // creation.
                if (_buffer != IntPtr.Zero) Marshal.FreeHGlobal(_buffer);
                if (_sound != null) _sound.release();
                if (_system != null)
                {
                    _system.close();
                    _system.release();
                }
            }

            // WaveColorA becomes Redraw's WeakColor and WaveColorB its PeakColor.
            return Redraw(WaveColorA, WaveColorB, Width, Height, BackColor, Smooth, CrossFadeType);
        }




        /// <summary>
        /// Draws a centre line, one mirrored bar per step and optional cross-fade triangles.
        /// Returns null when disposed mid-draw or on an error outside the inner drawing block.
        /// </summary>
        public Bitmap Redraw(T.Color WeakColor, T.Color PeakColor, int Width, int Height, T.Color BackColor, bool Smooth, enCrossFade CrossFadeType)
        {
            try
            {
                Graphics _g;
                int _pos = 0;
                float _max, _lw;

                float _barWidth;

                if (_Buffer == null) { _Buffer = new Bitmap(Width, Height); }
                else
                {
                    if ((_Buffer.Width != Width) || (_Buffer.Height != Height))
                    {
                        _Buffer.Dispose();
                        _Buffer = new Bitmap(Width, Height);
                    }
                }


                _g = Graphics.FromImage(_Buffer);

                if (Smooth) _g.SmoothingMode = SmoothingMode.AntiAlias;
                else _g.SmoothingMode = SmoothingMode.HighSpeed;


                _g.Clear(BackColor);



                // globalpeak / Height is an integer division, truncated before doubling. With
                // globalpeak 20000 and Height 100 this gives 400, so a 20000 peak draws 50 px
                // above and 50 px below the centre, the full height. If globalpeak is below Height
                // the result is 0, and the check below falls back to full scale: 654 for Height
                // 100.
                _max = _WFData.globalpeak / _Buffer.Height * 2;
                if (_max < 0.1)
                {
                    _max = Int16.MaxValue / _Buffer.Height * 2;
                }

                // Pixels per step. A width of 800 px with 1600 steps gives 0.5, so each bar is
                // half a pixel wide and the loop runs about 1600 times.
                _lw = (float)_Buffer.Width / (float)_WFData.audiolength;

                try
                {
                    RectangleF _recP = new RectangleF(0, 0, 1, _Buffer.Height / 2);
                    // The top half shades from PeakColor at the edge to WeakColor at the centre,
                    // and the bottom half mirrors it, so colour shows the level by height.
                    LinearGradientBrush _lbP = new LinearGradientBrush(_recP, PeakColor, WeakColor, LinearGradientMode.Vertical);

                    RectangleF _recW = new RectangleF(0, _Buffer.Height / 2, 1, _Buffer.Height / 2);
                    LinearGradientBrush _lbW = new LinearGradientBrush(_recW, WeakColor, PeakColor, LinearGradientMode.Vertical);

                    Color _c;

                    if (Smooth) _c = Color.FromArgb(100, WeakColor);
                    else _c = WeakColor;

                    Pen _pen = new Pen(_c);

                    _g.DrawLine(_pen, 0, _Buffer.Height / 2f, _Buffer.Width, _Buffer.Height / 2f);


                    _barWidth = _lw;
                    for (float _wPos = 0; (_wPos < (_Buffer.Width - 1)); _wPos += _lw)
                    {
                        if (disposed) return null;

                        // _pos advances before each bar and stops at the last index. Extra columns
                        // from float rounding therefore repeat the last value instead of reading
                        // past the array.
                        if ((_pos + 1) < _WFData.peakdata.Length) _pos += 1;

                        _recP = new RectangleF(_wPos, (_Buffer.Height / 2f) - ((float)_WFData.peakdata[_pos] / _max), _barWidth, (float)(_WFData.peakdata[_pos]) / _max);
                        _g.FillRectangle(_lbP, _recP);


                        // The lower bar uses the same peakdata value as the upper one, so the
                        // shape is symmetric about the centre line.
                        _recW = new RectangleF(_wPos, (_Buffer.Height / 2f), _barWidth, (float)(_WFData.peakdata[_pos]) / _max);
                        _g.FillRectangle(_lbW, _recW);
                    }

                    Point[] p = new Point[4];
                    Brush _brush = new SolidBrush(Color.FromArgb(200, WeakColor));


                    // Each triangle is Height / 4 wide. At Height 80, FadeIn spans x 0 to 20 with
                    // its tip at the left centre, and FadeOut's tip sits 2 px inside the right
                    // edge. The fourth point repeats the first to close the shape. Disabled
                    // matches no case and draws nothing.
                    switch (CrossFadeType)
                    {
                        case enCrossFade.FadeIn:
                            p[0].X = 0; p[0].Y = _Buffer.Height / 2;
                            p[1].X = _Buffer.Height / 4; p[1].Y = 0;
                            p[2].X = _Buffer.Height / 4; p[2].Y = _Buffer.Height;
                            p[3].X = 0; p[3].Y = _Buffer.Height / 2;

                            _g.FillPolygon(_brush, p);

                            break;
                        case enCrossFade.FadeOut:
                            p[0].X = _Buffer.Width - (_Buffer.Height / 4); p[0].Y = 0;
                            p[1].X = _Buffer.Width - 2; p[1].Y = _Buffer.Height / 2;
                            p[2].X = _Buffer.Width - (_Buffer.Height / 4); p[2].Y = _Buffer.Height;
                            p[3].X = _Buffer.Width - (_Buffer.Height / 4); p[3].Y = 0;

                            _g.FillPolygon(_brush, p);

                            break;
                        case enCrossFade.FadeOutIn:
                            p[0].X = 0; p[0].Y = _Buffer.Height / 2;
                            p[1].X = _Buffer.Height / 4; p[1].Y = 0;
                            p[2].X = _Buffer.Height / 4; p[2].Y = _Buffer.Height;
                            p[3].X = 0; p[3].Y = _Buffer.Height / 2;

                            _g.FillPolygon(_brush, p);

                            p[0].X = _Buffer.Width - (_Buffer.Height / 4); p[0].Y = 0;
                            p[1].X = _Buffer.Width - 2; p[1].Y = _Buffer.Height / 2;
                            p[2].X = _Buffer.Width - (_Buffer.Height / 4); p[2].Y = _Buffer.Height;
                            p[3].X = _Buffer.Width - (_Buffer.Height / 4); p[3].Y = 0;

                            _g.FillPolygon(_brush, p);
                            break;
                    }
                    _lbP.Dispose();
                    _lbW.Dispose();
                    _pen.Dispose();
                    _brush.Dispose();
                }
                catch (Exception)
                { } // END TRYCATCH

                // A failure inside the inner block is swallowed, so the partly drawn bitmap is
                // still returned.
                _g.Dispose();






                return _Buffer;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public enum enCrossFade
        {
            FadeOut = 0,
            FadeIn = 1,
            FadeOutIn = 2,
            Disabled = 3
        }


        public enum enCrossFadeSpeed
        {
            Fast = 0,
            Normal = 1,
            Slow = 2
        }




        /// <summary>
        /// Releases nothing itself. It only sets the flag, so a second call does nothing, and a
        /// running DisplayWaveForm or Redraw returns null at its next check.
        /// </summary>
        public void Dispose() // Implementing IDisposable
        {
            try
            {
                if (!this.disposed)
                {
                    this.disposed = true;
                }
            }
            catch
            { }
        }
        
    }
}
