/*
 * Renders FMOD mixer output into WinForms PictureBoxes as a spectrum (line or gradient bars), an
 * oscilloscope trace or a pair of VU meters. It also turns the VU level into an 8-step bar pushed
 * out through PortAddress and the ExternalVUDataChanged event. DrawVisualization picks a renderer
 * by VisType. Each renderer reads spectrum or wave data from the FMOD.System, draws into a
 * back-buffer bitmap, then either makes that bitmap the control's Image or paints it straight onto
 * the control's window. Colour properties only store values; CheckPensAndBrushes copies them into
 * the shared pens and brushes at the start of a draw. Peak-hold arrays, timers and the spectrum
 * back buffer persist in fields, so the draw methods are meant to be called repeatedly, one frame
 * per call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using FMOD;
using System.Runtime.CompilerServices;

namespace Universal_JukeBox
{
    /// <summary>
    /// Defines the FMOD-Display component.
    /// </summary>
    public class cFMODDisplay
    {
        #region Variables

        /// <summary>
        /// Number of FFT bins requested per channel, and the length of spectrum, spectrumL,
        /// spectrumR and both peak arrays. The spectrum loops index these arrays by pixel column,
        /// so this size has to stay larger than the width of any target PictureBox.
        /// </summary>
        private int SPECTRUMSIZE = 4096;
        /// <summary>
        /// Number of samples requested per channel from getWaveData and the length of wavedata,
        /// which the oscilloscope and the VU meters share. The oscilloscope draws at most
        /// WAVEDATASIZE - 1 samples, one per pixel, so a value below the box width leaves the right
        /// part of the trace empty.
        /// </summary>
        private int WAVEDATASIZE = 512;

        /// <summary>
        /// These colour fields only hold the configured values; the pens and brushes further down
        /// are recoloured from them by CheckPensAndBrushes before each draw, so setting a colour
        /// property has no visible effect until the next frame.
        /// </summary>
        private Color m_ControlBorderColor = Color.Black;
        private Color m_ControlBackgroundColor = Color.DarkGreen;
        private Color m_OscilliscopeCenterLineColor = Color.White;
        private Color m_OscilliscopeLeftLineColor = Color.Red;
        private Color m_OscilliscopeRightLineColor = Color.Yellow;
        private Color m_SpectrumColor = Color.AliceBlue;
        private Color m_SpectrumColorA = Color.Red;
        private Color m_SpectrumColorB = Color.Yellow;
        private Color m_SpectrumColorC = Color.Green;
        private Color m_OscilliscopeSeparatorColor = Color.White;
        private Color m_VUMeterLColor = Color.Red;
        private Color m_VUMeterRColor = Color.Yellow;
        private Color m_VUMeterBackgroundColor = Color.DarkGreen;
        private Color m_VUMeterBorderColor = Color.Black;      

        /// <summary>
        /// Column step in pixels for the spectrum loops, and also the bar width in gradient mode.
        /// Because it is the loop increment, it has to be at least 1 for those loops to end.
        /// </summary>
        private int m_SpectrumSeparation = 1;
        /// <summary>
        /// Applied to each back-buffer Graphics before drawing; the setter replaces Invalid and
        /// None with HighSpeed, so this field never holds either of them.
        /// </summary>
        private SmoothingMode m_SmoothingMode = SmoothingMode.HighSpeed;

        /// <summary>
        /// Shared drawing objects, created black and recoloured in place by CheckPensAndBrushes;
        /// they live as long as this object and are reused on every frame.
        /// </summary>
        private SolidBrush _DrawBrush = new SolidBrush(Color.Black);
        private SolidBrush _DrawBrushCompressor = new SolidBrush(Color.Black);
        private SolidBrush _DrawBrushLeftCenterLine = new SolidBrush(Color.Black);
        private SolidBrush _DrawBrushRightCenterLine = new SolidBrush(Color.Black);

        /// <summary>
        /// _DrawPen draws the spectrum line and the peak paths. Peak drawing lowers its alpha and,
        /// in two renderers, changes its width during a frame; the next CheckPensAndBrushes finds
        /// the colour changed and sets it back to the opaque spectrum colour.
        /// </summary>
        private Pen _DrawPen = new Pen(Color.Black);
        private Pen _DrawPenCompressorLine = new Pen(Color.Black);
        private Pen _DrawPenGrid = new Pen(Color.Black);
        private Pen _OscilliscopeCenterLine = new Pen(Color.Black);
        private Pen _ControlBorder = new Pen(Color.Black);
        private Pen _VuMeterBorder = new Pen(Color.Black);
        private Pen _OscilliscopeSeparator = new Pen(Color.Black);
      
        private SolidBrush _ControlBackground = new SolidBrush(Color.Black);
        private SolidBrush _VuMeterBackground = new SolidBrush(Color.Black);
        
        private SolidBrush _VUMeterL = new SolidBrush(Color.Black);
        private SolidBrush _VUMeterR = new SolidBrush(Color.Black);

        /// <summary>
        /// Used for the compressor label in the spectrum renderers; the oscilloscope creates its
        /// own 10-point font for its channel labels.
        /// </summary>
        private Font _Font = new Font("Tahoma", 8.0F);

        /// <summary>
        /// _ShowCompressorInfo and _DrawPeeak are read by the spectrum renderers, and _DrawGrid
        /// decides whether they draw the 8-pixel background grid.
        /// </summary>
        private bool _ShowCompressorInfo = true;
        private bool _DrawPeeak = true;
        private bool _DrawGrid = true;

        #endregion

        #region VUMeter Visibility
        /// <summary>
        /// When true, and the caller does not pass NoExternal, _DrawVUMeters also sets PortAddress
        /// bits and raises ExternalVUDataChanged after drawing the meters.
        /// </summary>
        private bool _UseExternalVU = false;

        /// <summary>
        /// Use External VU-Meters or not.
        /// </summary>
        [Category("VU-Meter")]
        [ReadOnly(false)]
        [Description("Defines if the External (parallel) VU-Meter is activated.")]
        public bool UseExternalVU
        {
            get
            {
                return _UseExternalVU;
            }
            set
            {
                _UseExternalVU = value;
            }
        }
        #endregion

        #region FFT Event Handler
        /// <summary>
        /// Provides information about External VU-Meter data send via the parallel (Printer) port.
        /// </summary>
        /// <param name="Bits">Bits which are set in the parallel port.</param>
        public delegate void ExternalVUData(bool[] Bits);

        /// <summary>
        /// Backing delegate for ExternalVUDataChanged. It is raised from _DrawVUMeters and
        /// ResetPortAddress with an array of 8 flags.
        /// </summary>
        ExternalVUData _ExternalVUDataChanged;

        /// <summary>
        /// Raised when the bits of the External VU-Meter are updated.
        /// </summary>
        public event ExternalVUData ExternalVUDataChanged
        {
            // Synchronized makes the add and remove accessors lock on this instance, so
            // subscribers added or removed from different threads do not overwrite each other's
            // delegate combination.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ExternalVUDataChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ExternalVUDataChanged -= value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Defines if the compressor information is shown.
        /// </summary>
        [Category("Spectrum")]
        [ReadOnly(false)]
        [Description("Defines if the Compressor Information is to be shown.")]
        public bool ShowCompressorInfo
        {
            get
            {
                return _ShowCompressorInfo;
            }
            set
            {
                _ShowCompressorInfo = value;
            }
        }

        /// <summary>
        /// Defines the font used in the visualization area.
        /// </summary>
        [Category("General")]
        [ReadOnly(false)]
        [Description("Defines the font used to print in the visualization area.")]
        [Browsable(false)]
        public Font Font
        {
            get
            {
                return _Font;
            }
            // The new font is used from the next compressor label onward; the oscilloscope labels
            // do not use it.
            set
            {
                _Font = value;
            }
        }

        /// <summary>
        /// Defines if the grid should be drawn for the spectrum visualization.
        /// </summary>
        [Category("Spectrum")]
        [ReadOnly(false)]
        [Description("Defines if the Grid should be drawn.")]
        public bool DrawGrid
        {
            get
            {
                return _DrawGrid;
            }
            set
            {
                _DrawGrid = value;
            }
        }

        /// <summary>
        /// Defines if the peak value should be drawn directly on the control (For now, it only works for the spectrum).
        /// </summary>
        [Category("Spectrum")]
        [ReadOnly(false)]
        [Description("Defines if the Peak-Values should be drawn.")]
         public bool DrawPeak
        {
            get
            {
                return _DrawPeeak;
            }
            set
            {
                _DrawPeeak = value;
            }
        }

        /// <summary>
        /// True: the finished bitmap becomes the PictureBox Image. False: the bitmap is painted
        /// directly onto the control's window, so the control keeps no image of it and the picture
        /// is lost on the control's next repaint.
        /// </summary>
        private bool m_AutoRedraw = true;

        /// <summary>
        /// Defines if the result buffer for the visualization will be used as it is, or it will be painted over the input visualization.
        /// </summary>
        [Category("General")]
        [ReadOnly(false)]
        [Description("Defines if the buffer should be auto-redrawn. (This does not include the VUMeters.)")]
        public bool AutoRedraw
        {
            get
            {
                return m_AutoRedraw;
            }
            set
            {
                m_AutoRedraw = value;
            }
        }

        /// <summary>
        /// Defines the spectrum (fft) data widht (precision). The higher the width, the longer FMOD takes to calculate positions.
        /// </summary>
        [Category("Spectrum")]
        [ReadOnly(false)]
        [Description("Defines the Spectrum Data Width. The higher the more accurate, but may decrease the performance. Spectrum Data Width is used for both Spectrum and Oscilliscope calculations.")]
        [TypeConverter(typeof(DefaultBufferSize))]
        public int SpectrumSize
        {
            // The setter replaces every spectrum-sized array with a new zero-filled one, which
            // also discards the stored peak history. The FFT buffer itself is kept in place.
            get
            {
                return SPECTRUMSIZE;
            }
            set
            {
                SPECTRUMSIZE = value;
                
                spectrum = new float[SPECTRUMSIZE];
                _PeakSpectrum = new float[SPECTRUMSIZE];
                _PeakSpectrumReset = new bool[SPECTRUMSIZE];
                spectrumL = new float[SPECTRUMSIZE];
                spectrumR = new float[SPECTRUMSIZE];
            }
        }

        /// <summary>
        /// Defines the wave data size. This is used for VUMeter calculations.
        /// </summary>
        [Category("Oscilliscope")]
        [ReadOnly(false)]
        [Description("Defines the Wave Data Width. The higher the more accurate, but may decrease the performance. Wave Data Width is only used for VU Meter Visualization calculations.")]
        [TypeConverter(typeof(DefaultBufferSize))]
        public int WaveSize
        {
            get
            {
                return WAVEDATASIZE;
            }
            set
            {
                // Reallocates the shared sample buffer; the oscilloscope and VU meters pick up the
                // new size on their next call.
                WAVEDATASIZE = value;
                wavedata = new float[WAVEDATASIZE];
            }
        }

        /// <summary>
        /// Defines the background color of the controls.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumBackColor
        {
            get
            {
                return m_ControlBackgroundColor;
            }
            set
            {
                m_ControlBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defines the border color of the controls.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumBorderColor
        {
            get
            {
                return m_ControlBorderColor;
            }
            set
            {
                m_ControlBorderColor = value;
            }
        }

        /// <summary>
        /// Defines the background color of the control.
        /// </summary>
        [Browsable(false)]
        public Color VUMeterBackColor
        {
            get
            {
                return m_VUMeterBackgroundColor;
            }
            set
            {
                m_VUMeterBackgroundColor = value;
            }
        }

        /// <summary>
        /// Defines the border color of the control.
        /// </summary>
        [Browsable(false)]
        public Color VUMeterBorderColor
        {
            get
            {
                return m_VUMeterBorderColor;
            }
            set
            {
                m_VUMeterBorderColor = value;
            }
        }

        /// <summary>
        /// Defines the center line color of the Oscilliscope.
        /// </summary>
        [Browsable(false)]
        public Color OscilliscopeCenterLineColor
        {
            get
            {
                return m_OscilliscopeCenterLineColor;
            }
            set
            {
                m_OscilliscopeCenterLineColor = value;
            }
        }

        /// <summary>
        /// Defines the left line color of the Oscilliscope.
        /// </summary>
        [Browsable(false)]
        public Color OscilliscopeLeftLineColor
        {
            get
            {
                return m_OscilliscopeLeftLineColor;
            }
            set
            {
                m_OscilliscopeLeftLineColor = value;
            }
        }

        /// <summary>
        /// Defines the right line color of the Oscilliscope.
        /// </summary>
        [Browsable(false)]
        public Color OscilliscopeRightLineColor
        {
            get
            {
                return m_OscilliscopeRightLineColor;
            }
            set
            {
                m_OscilliscopeRightLineColor = value;
            }
        }
        
        /// <summary>
        /// Defines the spectrum color.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumColor
        {
            get
            {
                return m_SpectrumColor;
            }
            set
            {
                m_SpectrumColor = value;
            }
        }

        /// <summary>
        /// Defines the first spectrum color for gradient visualization.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumColorA
        {
            get
            {
                return m_SpectrumColorA;
            }
            set
            {
                m_SpectrumColorA = value;
            }
        }

        /// <summary>
        /// Defines the second spectrum color for gradient visualization.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumColorB
        {
            get
            {
                return m_SpectrumColorB;
            }
            set
            {
                m_SpectrumColorB = value;
            }
        }

        /// <summary>
        /// Defines the third spectrum color for gradient visualization.
        /// </summary>
        [Browsable(false)]
        public Color SpectrumColorC
        {
            get
            {
                return m_SpectrumColorC;
            }
            set
            {
                m_SpectrumColorC = value;
            }
        }
        
        /// <summary>
        /// Defines the Oscilliscope Separator line color.
        /// </summary>
        [Browsable(false)]
        public Color OscilliscopeSeparatorColor
        {
            get
            {
                return m_OscilliscopeSeparatorColor;
            }
            set
            {
                m_OscilliscopeSeparatorColor = value;
            }
        }

        /// <summary>
        /// Defines the VU-Meter L color.
        /// </summary>
        [Browsable(false)]
        public Color VUMeterLColor
        {
            get
            {
                return m_VUMeterLColor;
            }
            set
            {
                m_VUMeterLColor = value;
            }
        }

        /// <summary>
        /// Defines the VU-Meter R color.
        /// </summary>
        [Browsable(false)]
        public Color VUMeterRColor
        {
            get
            {
                return m_VUMeterRColor;
            }
            set
            {
                m_VUMeterRColor = value;
            }
        }

        /// <summary>
        /// Defines the Spectrum separation. This is used to "separate" the frequencies.
        /// </summary>
        [Category("Spectrum")]
        [ReadOnly(false)]
        [Description("Defines the Spectrum separation.")]
        [TypeConverter(typeof(DefaultSpectrumSeparation))]
        public int SpectrumSeparation
        {
            get
            {
                return m_SpectrumSeparation;
            }
            set
            {
                m_SpectrumSeparation = value;
            }
        }

        
        /// <summary>
        /// Defines the drawing method.
        /// </summary>
        [Category("General")]
        [ReadOnly(false)]
        [Description("Defines the drawing method.")]
        public SmoothingMode SmoothingMode
        {
            get
            {
                return m_SmoothingMode;
            }
            set
            {
                // Invalid and None are replaced with HighSpeed, so the Graphics objects always get
                // a usable smoothing value.
                if (value == SmoothingMode.Invalid || value == SmoothingMode.None)
                {
                    m_SmoothingMode = SmoothingMode.HighSpeed;
                }
                else
                {
                    m_SmoothingMode = value;
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Defines the object and initializes with 4096 spectrum width.
        /// </summary>
        public cFMODDisplay()
        {
            // Uses the field defaults, 4096 bins and 512 samples, so the arrays exist before any
            // draw call.
            Init(SPECTRUMSIZE, WAVEDATASIZE);
        }

        /// <summary>
        /// Defines the object and initializes with the Spectrum bandwidth that you set.
        /// </summary>
        /// <param name="SpectrumSize">Defines the spectrum bandwidth.</param>
        /// <param name="WaveSize">Defines the wave data width.</param>
        public cFMODDisplay(int SpectrumSize, int WaveSize)
        {
            // The sizes given here become the initial SpectrumSize and WaveSize; either can be
            // changed later through its property.
            Init(SpectrumSize, WaveSize);
        }
        #endregion

        #region Init
        /// <summary>
        /// Initializes the calculation.
        /// </summary>
        /// <param name="SpectrumSize">Spectrum width.</param>
        /// <param name="WaveSize">Wave width.</param>
        private void Init(int SpectrumSize, int WaveSize)
        {
            // Both sizes are stored before the arrays are built, because the property getters and
            // all drawing loops read these fields.
            SPECTRUMSIZE = SpectrumSize;
            WAVEDATASIZE = WaveSize;

            spectrum = new float[SPECTRUMSIZE];
            wavedata = new float[WAVEDATASIZE];
            _PeakSpectrum = new float[SPECTRUMSIZE];
            _PeakSpectrumReset = new bool[SPECTRUMSIZE];
            spectrumL = new float[SPECTRUMSIZE];
            spectrumR = new float[SPECTRUMSIZE];
            
            // Sets the external output to 0 when the object is created, so no bits are lit before
            // the first VU frame.
            PortAddress.SetValue(0);
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Finalizer that clears the external bits when the garbage collector reclaims this object.
        /// When that happens depends on the collector, so callers wanting the output cleared at a
        /// given moment use ResetPortAddress.
        /// </summary>
        ~cFMODDisplay()
        {
            PortAddress.ResetBits();
        }
        #endregion

        #region Variables
        /// <summary>
        /// Averaged left/right bin values, rewritten for the visible columns on every spectrum
        /// frame.
        /// </summary>
        private float[] spectrum;
        private float[] wavedata;
        /// <summary>
        /// Per-column peak values. drawSpectrum stores them in spectrum units, while drawSpectrumX
        /// and drawSpectrumXS store pixel heights, so switching between those renderers
        /// reinterprets the same numbers.
        /// </summary>
        private float[] _PeakSpectrum;
        /// <summary>
        /// Per-column flags set on the once-a-second peak tick; a flagged peak sinks each frame
        /// until a louder value clears its flag.
        /// </summary>
        private bool[] _PeakSpectrumReset;
        private float[] spectrumL;
        private float[] spectrumR;
        /// <summary>
        /// Bitmap shared by the spectrum renderers and ClearSpectrum. It is reused across frames
        /// and replaced only when the PictureBox size changes.
        /// </summary>
        private Bitmap _BackBuffer;
        /// <summary>
        /// Time the VU peak last rose. It is shared by both channels and starts the 500 ms hold
        /// before peaks decay.
        /// </summary>
        private DateTime _PeakTimer;
        private float _PeakL;
        private float _PeakR;
        private DateTime _SpectrumPeakTimer;
        /// <summary>
        /// Highest peak value seen by drawSpectrum, reset to 0 once a second and used to scale its
        /// peak lines.
        /// </summary>
        private float peak_max;
        #endregion

        #region Enums
        /// <summary>
        /// Defines the visualization type.
        /// <list type="table"><listheader><term>Term</term><description>Definition</description></listheader>
        /// <item><term>Spectrum</term><description>Shows a standard output spectrum. (Left is subwoofer, right are high pitches).</description></item>
        /// <item><term>Oscilliscope</term><description>Shows the Left and the Right channels in the same input.</description></item>
        /// <item><term>OscilliscopeDouble</term><description>Shows the Left and the Right channels in double Scope (Left position shows left channel, right position shows right channel).</description></item>
        /// <item><term>OscilliscopeL</term><description>Shows the Left channel only.</description></item>
        /// <item><term>OscilliscopeR</term><description>Shows the Right channel only.</description></item>
        /// <item><term>SpectrumLinearGradient</term><description>Shows the spectrum in linear gradient style.</description></item>
        /// </list>
        /// </summary>
        public enum VisType : int
        {

            /// <summary>
            /// Is a standard Spectrum visualization.
            /// <para>Definition: Spectrum</para>
            /// <para>Values: <c>0</c></para>
            /// </summary>
            Spectrum = 0,
            /// <summary>
            /// Is a standard Oscilliscope visualization.
            /// <para>Definition: Oscilliscope</para>
            /// <para>Values: <c>1</c></para>
            /// </summary>
            Oscilliscope = 1,

            /// <summary>
            /// Is a standard Oscilliscope visualization that diplays the wave in double.
            /// <para>Definition: OscilliscopeDouble</para>
            /// <para>Values: <c>2</c></para>
            /// </summary>
            OscilliscopeDouble = 2,

            /// <summary>
            /// Is a standard Oscilliscope visualization.
            /// <para>Definition: OscilliscopeL</para>
            /// <para>Values: <c>3</c></para>
            /// </summary>
            OscilliscopeL = 3,

            /// <summary>
            /// Is a standard Oscilliscope visualization.
            /// <para>Definition: OscilliscopeR</para>
            /// <para>Values: <c>4</c></para>
            /// </summary>
            OscilliscopeR = 4,

            /// <summary>
            /// Is a standard spectrum visualization, in linear gradient style.
            /// <para>Definition: SpectrumLinearGradient</para>
            /// <para>Values: <c>5</c></para>
            /// </summary>
            SpectrumLinearGradient = 5,
        }
        #endregion

        #region Drawing

        /// <summary>
        /// Draws the selected visualization type.
        /// </summary>
        /// <param name="system">FMOD system.</param>
        /// <param name="TargetPictureBox">Target control.</param>
        /// <param name="OsType">Visualization type.</param>
        /// <param name="ShowInfo">Defines if the information text is shown.</param>
        public void DrawVisualization(ref FMOD.System system, ref PictureBox TargetPictureBox, ref VisType OsType, bool ShowInfo)
        {
            // The four oscilloscope types share drawOscilliscope, which switches on OsType again;
            // Spectrum goes to drawSpectrumX and SpectrumLinearGradient to drawSpectrumXS. Any
            // other value draws nothing. ShowInfo only matters for the oscilloscope labels.
            switch (OsType)
            {
                case VisType.Oscilliscope:
                    drawOscilliscope(ref system, ref TargetPictureBox, OsType, ShowInfo);
                    break;
                case VisType.OscilliscopeDouble:
                    drawOscilliscope(ref system, ref TargetPictureBox, OsType, ShowInfo);
                    break;
                case VisType.OscilliscopeL:
                    drawOscilliscope(ref system, ref TargetPictureBox, OsType, ShowInfo);
                    break;
                case VisType.OscilliscopeR:
                    drawOscilliscope(ref system, ref TargetPictureBox, OsType, ShowInfo);
                    break;
                case VisType.Spectrum:
                    drawSpectrumX(ref system, ref TargetPictureBox, ShowInfo);
                    break;
                case VisType.SpectrumLinearGradient:
                    drawSpectrumXS(ref system, ref TargetPictureBox, ShowInfo);
                    break;
            }
        }

        #region Spectrum

        /// <summary>
        /// Line spectrum with filled peak columns. Channel spectra are averaged, each column is
        /// scaled against the loudest column of the frame, and peaks decay by 0.1 per frame in
        /// spectrum units. Peaks are drawn as vertical lines scaled against peak_max, which
        /// restarts from zero each second.
        /// </summary>
        private void drawSpectrum(ref FMOD.System system, ref PictureBox TargetPictureBox, bool ShowInfo)
        {
            
            int numchannels = 0;
            int mixrate = 0;
            FMOD.SOUND_FORMAT format = FMOD.SOUND_FORMAT.NONE;
            FMOD.DSP_RESAMPLER resampler = FMOD.DSP_RESAMPLER.LINEAR;
            float maxpower = 0;
            float power = 0;
            Graphics g;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath pathpeak = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath path2 = new System.Drawing.Drawing2D.GraphicsPath();
            // The back buffer is rebuilt when it is missing or when either dimension differs from
            // the control; otherwise the bitmap from the previous frame is cleared and reused.
            if (_BackBuffer == null)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Width != TargetPictureBox.Width)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Height != TargetPictureBox.Height)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            // Must run before drawing so the pens and brushes carry the current colour settings
            // and any alpha changed in the previous frame is restored.
            CheckPensAndBrushes();
            
            g = Graphics.FromImage(_BackBuffer);
            g.SmoothingMode = m_SmoothingMode;
            g.Clear(m_ControlBackgroundColor);

            #region Grid Drawing

            if (_DrawGrid == true)
            {
                // Vertical grid lines every 8 pixels from the left. The horizontal ones are
                // measured up from the bottom edge, so the bottom row of cells is always a full 8
                // pixels tall.
                for (int i = 8; i < TargetPictureBox.Width; i += 8)
                {
                    g.DrawLine(_DrawPenGrid, i, 0, i, TargetPictureBox.Height);
                }
                for (int i = 8; i < TargetPictureBox.Height; i += 8)
                {
                    g.DrawLine(_DrawPenGrid, 0, (TargetPictureBox.Height - i), TargetPictureBox.Width, (TargetPictureBox.Height - i));
                }
            }

            #endregion

            #region Spectrum Drawing
            
            // Fills the output format into the locals; the same mixrate variable receives three of
            // the outputs. The spectrum renderers do not read any of these values afterwards.
            system.getSoftwareFormat(ref mixrate, ref format, ref numchannels, ref mixrate, ref resampler, ref mixrate);
            // Bins for channel 0 and channel 1 are fetched into separate arrays with a triangle
            // window and averaged per column below.
            system.getSpectrum(spectrumL, SPECTRUMSIZE, 0, FMOD.DSP_FFT_WINDOW.TRIANGLE);
            system.getSpectrum(spectrumR, SPECTRUMSIZE, 1, FMOD.DSP_FFT_WINDOW.TRIANGLE);

            #region Peak

            if (_DrawPeeak == true)
            {
                // Every second peak_max drops to 0, so the peak scaling adapts again when the
                // music gets quieter.
                if ((DateTime.Now - _SpectrumPeakTimer).TotalMilliseconds >= 1000)
                {
                    _SpectrumPeakTimer = DateTime.Now;
                    peak_max = 0;
                }
            }
            #endregion

            // Only the first Width bins are used: column i shows bin i. With 4096 bins and a
            // 300-pixel box, bins 0 to 299 are drawn and the rest are ignored.
            for (int i = 0; i < TargetPictureBox.Width; i++)
            {
                
                // The plain mean of the two channels; maxpower below is the largest mean among the
                // visible columns.
                spectrum[i] = (spectrumL[i] + spectrumR[i]) / 2;

                //compressorpower
                if (maxpower < spectrum[i])
                {
                    maxpower = spectrum[i];
                }

                if (_DrawPeeak == true)
                {
                    #region and Peak
                    // A peak above the current value sinks by 0.1 per frame; once the value
                    // reaches the peak, the peak follows it directly.
                    if (_PeakSpectrum[i] > spectrum[i])
                    {
                        _PeakSpectrum[i] -= 0.1f;
                    }
                    else
                    {
                        _PeakSpectrum[i] = spectrum[i];
                    }
                    #endregion 
                }
            } //{loop to the width of the picturebox}

            #region Drawing Spectrum
            for (int i = 0; i < TargetPictureBox.Width; i += m_SpectrumSeparation)
            {
                
                #region Drawing Spectrum (1 for each frequency)
                // Heights are relative to the loudest visible bin. Example: maxpower 0.4, bin 0.1,
                // height 100 gives 25, clamped to 0..99, then flipped to y 75. A silent frame
                // gives 0 everywhere.
                power = (maxpower > 0 ? spectrum[i] / maxpower * TargetPictureBox.Height : 0);
                if (power >= TargetPictureBox.Height)
                {
                    power = TargetPictureBox.Height - 1;
                }
                if (power < 0)
                {
                    power = 0;
                }
                // GDI+ y grows downward, so the height is turned into a distance from the top
                // edge.
                power = TargetPictureBox.Height - power;
                #endregion

                #region Drawings Peak (It is always 1)
                if (_DrawPeeak == true)
                {
                    #region Get Maximum Peak

                    // Rescans all columns for every drawn column. peak_max can only grow within
                    // the current one-second window, so later columns may be scaled against a
                    // larger maximum than earlier ones.
                    for (int x = 0; x < TargetPictureBox.Width; x+=m_SpectrumSeparation)
                    {
                        if (peak_max < _PeakSpectrum[x])
                        {
                            peak_max = _PeakSpectrum[x];
                        }
                    }
                    #endregion

                    #region Calculate Power
                    // Example: peak 0.2, peak_max 0.4, height 100 gives 50, then y 50 after the
                    // flip.
                    float PeakPower = ((_PeakSpectrum[i] / peak_max) * TargetPictureBox.Height);
                    if (PeakPower >= TargetPictureBox.Height)
                    {
                        PeakPower = TargetPictureBox.Height - 1;
                    }
                    if (PeakPower < 0)
                    {
                        PeakPower = 0;
                    }
                    PeakPower = TargetPictureBox.Height - PeakPower;
                    #endregion

                    // A line from the peak down to the bottom edge; CloseFigure starts a new
                    // figure so each column stays a separate stroke instead of joining the next
                    // one.
                    path.AddLine(i, PeakPower, i, TargetPictureBox.Height);
                    path.CloseFigure();
                    
                }
                #endregion

                #region Spectrum Drawing
                // Zero-length segment at the column's height. Successive AddLine calls in one open
                // figure are joined, so path2 becomes a single polyline across all columns.
                path2.AddLine(i, power, i, power);
                
                #endregion

                
            }
            #endregion

            #region Draw

            g.DrawPath(_DrawPen, path2);

            #endregion

            #endregion

            #region CompressorInformation

            if (_ShowCompressorInfo == true)
            {
                int trace1distance = 10;
                
                g.SmoothingMode = SmoothingMode.HighSpeed;

                // 22050 / SPECTRUMSIZE is integer division: 4096 gives 5, so with maxpower 0.4
                // frequency is 2.0. The loops below then write 10 dashes on each side of the label
                // 10.0.
                float frequency = 22050 / SPECTRUMSIZE * maxpower;
                string tracer1col = "";
                for (int i = 0; i < (frequency * trace1distance) / 2 ; i++)
                {
                    tracer1col += "-";
                }
                tracer1col += ((frequency * trace1distance) / 2).ToString("0.0");
                for (int i = 0; i < (frequency * trace1distance) / 2; i++)
                {
                    tracer1col += "-";
                }
                tracer1col = "[" + tracer1col + "]";
                // Centred horizontally using the measured string width; y is maxpower times the
                // height, so maxpower 0.4 in a 100-pixel box puts the label at y 40.
                g.DrawString(tracer1col, _Font, _DrawBrushCompressor, (TargetPictureBox.Width / 2) - (g.MeasureString(tracer1col, _Font).Width / 2), maxpower * TargetPictureBox.Height);
            }
            
            #endregion

            #region Peak Drawing

            if (_DrawPeeak == true)
            {
                // Peak columns use the spectrum colour at alpha 100; the next CheckPensAndBrushes
                // restores the opaque colour.
                _DrawPen.Color = Color.FromArgb(100, _DrawPen.Color);
                g.DrawPath(_DrawPen, path);
            }
            #endregion

            g.DrawRectangle(_ControlBorder, 0, 0, TargetPictureBox.Width - 1, TargetPictureBox.Height - 1);

            // Without AutoRedraw the Image is detached so the control does not paint an old bitmap
            // over the direct drawing. The buffer is then painted once onto the window through a
            // Graphics made from its handle.
            if (m_AutoRedraw == false )
            {
                if (TargetPictureBox.Image != null)
                {
                    TargetPictureBox.Image = null;
                }
                g.Dispose();
                g = Graphics.FromHwnd(TargetPictureBox.Handle);
                g.DrawImageUnscaled(_BackBuffer, 0, 0);
            }
            else
            {
                // The same _BackBuffer object is handed to the control on every frame while the
                // size is unchanged.
                TargetPictureBox.Image = _BackBuffer;
            }
            g.Dispose();

        }

        /// <summary>
        /// Clears all Vu meters.
        /// </summary>
        /// <param name="picVuL">Target control.</param>
        /// <param name="picVuR">Target control.</param>
        /// <param name="Horisontal">Defines if the control direction.</param>
        public void ClearVu(ref PictureBox picVuL, ref PictureBox picVuR, bool Horisontal)
        {
            Bitmap backbufL = null;
            Bitmap backbufR = null;
            Graphics g;
            // A null box is skipped, so one meter can be cleared alone by passing null for the
            // other.
            if (picVuL != null)
            {
                backbufL = new Bitmap(picVuL.Width, picVuL.Height);
            }
            if (picVuR != null)
            {
                backbufR = new Bitmap(picVuR.Width, picVuR.Height);
            }

            if (Horisontal == false)
            {
                if (backbufL != null)
                {
                    g = Graphics.FromImage(backbufL);
                    g.FillRectangle(_VuMeterBackground, 0, 0, picVuL.Width, picVuL.Height);
                    g.DrawRectangle(_VuMeterBorder, 0, 0, picVuL.Width - 1, picVuL.Height - 1);
                    g.Dispose();
                    if (picVuL.Image != null) picVuL.Image.Dispose();
                    picVuL.Image = backbufL;
                }

                if (backbufR != null)
                {
                    g = Graphics.FromImage(backbufR);
                    g.FillRectangle(_VuMeterBackground, 0, 0, picVuR.Width, picVuR.Height);
                    g.DrawRectangle(_VuMeterBorder, 0, 0, picVuR.Width - 1, picVuR.Height - 1);
                    g.Dispose();
                    if (picVuR.Image != null) picVuR.Image.Dispose();
                    picVuR.Image = backbufR;
                }
            }
            else
            {
                if (backbufL != null)
                {
                    g = Graphics.FromImage(backbufL);
                    g.FillRectangle(_VuMeterBackground, 0, 0, picVuL.Width, picVuL.Height);
                    g.DrawRectangle(_VuMeterBorder, 0, 0, picVuL.Width - 1, picVuL.Height - 1);
                    g.Dispose();
                    if (picVuL.Image != null) picVuL.Image.Dispose();
                    picVuL.Image = backbufL;
                }

                if (backbufR != null)
                {
                    g = Graphics.FromImage(backbufR);
                    g.FillRectangle(_VuMeterBackground, 0, 0, picVuR.Width, picVuR.Height);
                    g.DrawRectangle(_VuMeterBorder, 0, 0, picVuR.Width - 1, picVuR.Height - 1);
                    g.Dispose();
                    if (picVuR.Image != null) picVuR.Image.Dispose();
                    picVuR.Image = backbufR;
                }
            }
        }

        /// <summary>
        /// Clears the sentrum box.
        /// </summary>
        /// <param name="TargetPictureBox">Target control.</param>
        public void ClearSpectrum(ref PictureBox TargetPictureBox)
        {
            // Uses and keeps the shared spectrum back buffer, resizing it like the renderers do,
            // and draws background and border without the grid.
            if (_BackBuffer == null)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Width != TargetPictureBox.Width)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Height != TargetPictureBox.Height)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            CheckPensAndBrushes();
            Graphics g;
            g = Graphics.FromImage(_BackBuffer);
            g.Clear(m_ControlBackgroundColor);
            g.DrawRectangle(_ControlBorder, 0, 0, TargetPictureBox.Width - 1, TargetPictureBox.Height - 1);

            // Same two output paths as the renderers: direct window painting when AutoRedraw is
            // off, otherwise the buffer becomes the Image.
            if (m_AutoRedraw == false)
            {
                if (TargetPictureBox.Image != null)
                {
                    TargetPictureBox.Image = null;
                }
                g.Dispose();
                g = Graphics.FromHwnd(TargetPictureBox.Handle);
                g.DrawImageUnscaled(_BackBuffer, 0, 0);
            }
            else
            {
                TargetPictureBox.Image = _BackBuffer;
            }
            g.Dispose();
        }

        /// <summary>
        /// Line spectrum with a peak-hold line and a cross marking the highest stored peak. Peaks
        /// are kept in pixel heights: they rise with the current bar, are flagged on a one-second
        /// tick, and flagged peaks then sink 2 pixels per frame.
        /// </summary>
        private void drawSpectrumX(ref FMOD.System system, ref PictureBox TargetPictureBox, bool ShowInfo)
        {

            int numchannels = 0;
            int mixrate = 0;
            FMOD.SOUND_FORMAT format = FMOD.SOUND_FORMAT.NONE;
            FMOD.DSP_RESAMPLER resampler = FMOD.DSP_RESAMPLER.LINEAR;
            float maxpower = 0;
            float power = 0;
            // Column and height of the highest stored peak; they are updated during the drawing
            // loop and placed the cross after the loop.
            int max_peak_i = 0;
            // True for exactly one frame per second while peak drawing is on; in that frame peaks
            // are flagged rather than raised.
            bool fire_peak = false;
            float maximum_peak = 0;
            Graphics g;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath path2 = new System.Drawing.Drawing2D.GraphicsPath();
            if (_BackBuffer == null)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Width != TargetPictureBox.Width)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Height != TargetPictureBox.Height)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            CheckPensAndBrushes();

            g = Graphics.FromImage(_BackBuffer);
            g.SmoothingMode = m_SmoothingMode;
            g.Clear(m_ControlBackgroundColor);

            int GridSpacing = 8;
            #region Grid Drawing

            if (_DrawGrid == true)
            {
                for (int i = GridSpacing; i < TargetPictureBox.Width; i += GridSpacing)
                {
                    g.DrawLine(_DrawPenGrid, i, 0, i, TargetPictureBox.Height);
                }
                for (int i = GridSpacing; i < TargetPictureBox.Height; i += GridSpacing)
                {
                    g.DrawLine(_DrawPenGrid, 0, (TargetPictureBox.Height - i), TargetPictureBox.Width, (TargetPictureBox.Height - i));
                }
            }

            #endregion

            #region Spectrum Drawing

            // Same format query and two-channel spectrum fetch as the other renderers; the bins
            // are averaged per column below.
            system.getSoftwareFormat(ref mixrate, ref format, ref numchannels, ref mixrate, ref resampler, ref mixrate);
            system.getSpectrum(spectrumL, SPECTRUMSIZE, 0, FMOD.DSP_FFT_WINDOW.TRIANGLE);
            system.getSpectrum(spectrumR, SPECTRUMSIZE, 1, FMOD.DSP_FFT_WINDOW.TRIANGLE);

            #region Peak

            if (_DrawPeeak == true)
            {
                if ((DateTime.Now - _SpectrumPeakTimer).TotalMilliseconds >= 1000)
                {
                    _SpectrumPeakTimer = DateTime.Now;
                    fire_peak = true;
                }
            }
            #endregion

            // Averages the visible columns and finds the loudest one, which the drawing loop uses
            // to scale every bar.
            for (int i = 0; i < TargetPictureBox.Width; i++)
            {

                spectrum[i] = (spectrumL[i] + spectrumR[i]) / 2;

                //compressorpower
                if (maxpower < spectrum[i])
                {
                    maxpower = spectrum[i];
                }
            } //{loop to the width of the picturebox}

            #region Drawing Spectrum
            // The bound is inclusive, so index Width is read as well; this is why SpectrumSize
            // must exceed the box width.
            for (int i = 0; i <= TargetPictureBox.Width; i += m_SpectrumSeparation)
            {

                #region Drawing Spectrum (1 for each frequency)
                // Heights are relative to the loudest bin in view, so the tallest bin always
                // reaches Height - 1. When all bins are zero, maxpower is 0 and every height is 0.
                power = (maxpower > 0 ? spectrum[i] / maxpower * TargetPictureBox.Height : 0);
                if (power >= TargetPictureBox.Height)
                {
                    power = TargetPictureBox.Height - 1;
                }
                if (power < 0)
                {
                    power = 0;
                }
                #endregion

                #region Drawings Peak (It is always 1)
                if (_DrawPeeak == true)
                {

                    // Finds the highest peak stored before this column is updated; ties keep the
                    // leftmost column.
                    if (_PeakSpectrum[i] > maximum_peak)
                    {
                        maximum_peak = _PeakSpectrum[i];
                        max_peak_i = i;
                    }

                    // A louder current bar lifts the peak and stops its decay. On the tick frame
                    // every column is flagged instead, even a louder one. Afterwards flagged peaks
                    // sink 2 pixels per frame: a peak of 80 over a bar of 60 goes 78, 76, and so
                    // on until a bar passes it.
                    if (power > _PeakSpectrum[i] && fire_peak == false)
                    {
                        _PeakSpectrum[i] = power;
                        _PeakSpectrumReset[i] = false;
                    }
                    else if (fire_peak == true)
                    {
                        _PeakSpectrumReset[i] = true;
                    }
                    else if (_PeakSpectrumReset[i] == true)
                    {
                        _PeakSpectrum[i] -= 2;
                    }
                    // The peak is stored as a height, so it is flipped to a y coordinate;
                    // successive segments join into one peak line across the columns.
                    path.AddLine(i, (TargetPictureBox.Height - _PeakSpectrum[i]), i, (TargetPictureBox.Height - _PeakSpectrum[i]));
                }
                #endregion

                // The flip happens after the peak update because _PeakSpectrum is compared with
                // heights, not with y coordinates.
                power = TargetPictureBox.Height - power;

                path2.AddLine(i, power, i, power);

                #endregion


            }
            #endregion

            #region Draw

            g.DrawPath(_DrawPen, path2);

            #endregion

            #endregion

            #region Peak Drawing

            // Draws a cross 8 pixels wide, centred 5 pixels below the top peak. Example: height
            // 100 and peak 60 give a horizontal line at y 45 from max_peak_i - 4 to + 4 and a
            // vertical one from y 41 to 49.
            if (_DrawPeeak == true)
            {
                _DrawPen.Width = 2;
                g.DrawLine(_DrawPen, (max_peak_i-4), TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 5, max_peak_i + 4, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 5);
                g.DrawLine(_DrawPen, max_peak_i, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] - 4 + 5, max_peak_i, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 4 + 5);
                // The peak line is drawn faintly at alpha 50. The width goes back to 1 here, while
                // the colour is restored by the next CheckPensAndBrushes.
                _DrawPen.Color = Color.FromArgb(50, _DrawPen.Color);
                g.DrawPath(_DrawPen, path);
                _DrawPen.Width = 1;
            }
            #endregion

            #region CompressorInformation

            if (_ShowCompressorInfo == true)
            {
                int trace1distance = 10;

                g.SmoothingMode = SmoothingMode.HighSpeed;

                // Same label rule as drawSpectrum: integer 22050 / SPECTRUMSIZE times the loudest
                // averaged bin decides both the dash count and the printed number.
                float frequency = 22050 / SPECTRUMSIZE * maxpower;
                string tracer1col = "";
                for (int i = 0; i < (frequency * trace1distance) / 2; i++)
                {
                    tracer1col += "-";
                }
                tracer1col += ((frequency * trace1distance) / 2).ToString("0.0");
                for (int i = 0; i < (frequency * trace1distance) / 2; i++)
                {
                    tracer1col += "-";
                }
                tracer1col = "[" + tracer1col + "]";
                g.DrawString(tracer1col, _Font, _DrawBrushCompressor, (TargetPictureBox.Width / 2) - (g.MeasureString(tracer1col, _Font).Width / 2), maxpower * TargetPictureBox.Height);
            }

            #endregion


            // The border is drawn last so grid, bars and labels never cover it.
            g.DrawRectangle(_ControlBorder, 0, 0, TargetPictureBox.Width - 1, TargetPictureBox.Height - 1);

            if (m_AutoRedraw == false)
            {
                if (TargetPictureBox.Image != null)
                {
                    TargetPictureBox.Image = null;
                }
                g.Dispose();
                g = Graphics.FromHwnd(TargetPictureBox.Handle);
                g.DrawImageUnscaled(_BackBuffer, 0, 0);
            }
            else
            {
                TargetPictureBox.Image = _BackBuffer;
            }
            g.Dispose();

        }
   
        /// <summary>
        /// Gradient-bar spectrum. Peak and scaling logic match drawSpectrumX, but each column is
        /// filled as a bar whose upper half shades from colour A to B and lower half from B to C.
        /// The gradient depends only on y, so a bar shows the colours of the heights it reaches.
        /// </summary>
        private void drawSpectrumXS(ref FMOD.System system, ref PictureBox TargetPictureBox, bool ShowInfo)
        {

            int numchannels = 0;
            int mixrate = 0;
            FMOD.SOUND_FORMAT format = FMOD.SOUND_FORMAT.NONE;
            FMOD.DSP_RESAMPLER resampler = FMOD.DSP_RESAMPLER.LINEAR;
            float maxpower = 0;
            float power = 0;
            int max_peak_i = 0;
            bool fire_peak = false;
            float maximum_peak = 0;
            Graphics g;
            RectangleF Area;
            LinearGradientBrush lgbU;
            LinearGradientBrush lgbL;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath path2 = new System.Drawing.Drawing2D.GraphicsPath();
            // Gradient areas are 1 pixel wide; with the brush's default tiling they repeat across
            // every x. Area2 starts one pixel above the middle so the two gradients meet without a
            // gap; for height 100, Area covers 0..50 and Area2 49..100.
            Area = new RectangleF(0, 0, 1, TargetPictureBox.Height / 2);
            RectangleF Area2 = new RectangleF(0, TargetPictureBox.Height / 2 - 1, 1, TargetPictureBox.Height / 2 + 1);
            // Both brushes are rebuilt on each call, so colour changes to A, B and C apply on the
            // next frame without CheckPensAndBrushes.
            lgbU = new LinearGradientBrush(Area, m_SpectrumColorA, m_SpectrumColorB, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            lgbL = new LinearGradientBrush(Area2, m_SpectrumColorB, m_SpectrumColorC, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            if (_BackBuffer == null)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Width != TargetPictureBox.Width)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            else if (_BackBuffer.Height != TargetPictureBox.Height)
            {
                _BackBuffer = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
            }
            
            

            CheckPensAndBrushes();

            g = Graphics.FromImage(_BackBuffer);
            g.SmoothingMode = m_SmoothingMode;
            g.Clear(m_ControlBackgroundColor);

            int GridSpacing = 8;
            #region Grid Drawing

            if (_DrawGrid == true)
            {
                for (int i = GridSpacing; i < TargetPictureBox.Width; i += GridSpacing)
                {
                    g.DrawLine(_DrawPenGrid, i, 0, i, TargetPictureBox.Height);
                }
                for (int i = GridSpacing; i < TargetPictureBox.Height; i += GridSpacing)
                {
                    g.DrawLine(_DrawPenGrid, 0, (TargetPictureBox.Height - i), TargetPictureBox.Width, (TargetPictureBox.Height - i));
                }
            }

            #endregion

            #region Spectrum Drawing

            system.getSoftwareFormat(ref mixrate, ref format, ref numchannels, ref mixrate, ref resampler, ref mixrate);
            system.getSpectrum(spectrumL, SPECTRUMSIZE, 0, FMOD.DSP_FFT_WINDOW.TRIANGLE);
            system.getSpectrum(spectrumR, SPECTRUMSIZE, 1, FMOD.DSP_FFT_WINDOW.TRIANGLE);

            #region Peak

            // The one-second tick is armed here before the loop, so every column in that frame
            // sees the same fire_peak value.
            if (_DrawPeeak == true)
            {
                if ((DateTime.Now - _SpectrumPeakTimer).TotalMilliseconds >= 1000)
                {
                    _SpectrumPeakTimer = DateTime.Now;
                    fire_peak = true;
                }
            }
            #endregion

            for (int i = 0; i < TargetPictureBox.Width; i++)
            {

                spectrum[i] = (spectrumL[i] + spectrumR[i]) / 2;

                //compressorpower
                if (maxpower < spectrum[i])
                {
                    maxpower = spectrum[i];
                }
            } //{loop to the width of the picturebox}

            #region Drawing Spectrum
            // Inclusive bound like drawSpectrumX, so bin index Width is drawn too.
            for (int i = 0; i <= TargetPictureBox.Width; i += m_SpectrumSeparation)
            {

                #region Drawing Spectrum (1 for each frequency)
                power = (maxpower > 0 ? spectrum[i] / maxpower * TargetPictureBox.Height : 0);
                if (power >= TargetPictureBox.Height)
                {
                    power = TargetPictureBox.Height - 1;
                }
                if (power < 0)
                {
                    power = 0;
                }
                #endregion

                #region Drawings Peak (It is always 1)
                if (_DrawPeeak == true)
                {

                    if (_PeakSpectrum[i] > maximum_peak)
                    {
                        maximum_peak = _PeakSpectrum[i];
                        max_peak_i = i;
                    }

                    // Same peak state machine as drawSpectrumX: rise with the bar, flag on the
                    // tick frame, then sink 2 pixels per frame while flagged.
                    if (power > _PeakSpectrum[i] && fire_peak == false)
                    {
                        _PeakSpectrum[i] = power;
                        _PeakSpectrumReset[i] = false;
                    }
                    else if (fire_peak == true)
                    {
                        _PeakSpectrumReset[i] = true;
                    }
                    else if (_PeakSpectrumReset[i] == true)
                    {
                        _PeakSpectrum[i] -= 2;
                    }
                    path.AddLine(i, (TargetPictureBox.Height - _PeakSpectrum[i]), i, (TargetPictureBox.Height - _PeakSpectrum[i]));
                }
                #endregion

                #region Spectrum Drawing

                // Bars that stay in the lower half use only the lower gradient. Taller bars get
                // the upper gradient from their top to the middle plus the full lower half.
                // Example, height 100: power 70 gives top 30, so 30..50 upper and 50..100 lower;
                // power 20 gives top 80, so 80..100 lower.
                RectangleF Area3;
                float BarTop = TargetPictureBox.Height - power;
                // The bar is as wide as the column step, so adjacent bars touch without gaps.
                float BarWidth = m_SpectrumSeparation;

                if (BarTop > TargetPictureBox.Height / 2)
                {
                    Area3 = new RectangleF(i, BarTop, BarWidth, power);
                    g.FillRectangle(lgbL, Area3);
                }
                else
                {
                    Area3 = new RectangleF(i, BarTop, BarWidth, (TargetPictureBox.Height / 2) - BarTop);
                    g.FillRectangle(lgbU, Area3);
                    Area3 = new RectangleF(i, TargetPictureBox.Height / 2, BarWidth, TargetPictureBox.Height / 2);
                    g.FillRectangle(lgbL, Area3);
                }
                #endregion
            }
            #endregion

            #region Draw

            g.DrawPath(_DrawPen, path2);

            #endregion

            #endregion

            #region Peak Drawing

            // Peak cross and faint peak line drawn on top of the bars, with the same offsets and
            // pen handling as drawSpectrumX.
            if (_DrawPeeak == true)
            {
                _DrawPen.Width = 2;
                g.DrawLine(_DrawPen, (max_peak_i - 4), TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 5, max_peak_i + 4, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 5);
                g.DrawLine(_DrawPen, max_peak_i, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] - 4 + 5, max_peak_i, TargetPictureBox.Height - _PeakSpectrum[max_peak_i] + 4 + 5);
                _DrawPen.Color = Color.FromArgb(50, _DrawPen.Color);
                g.DrawPath(_DrawPen, path);
                _DrawPen.Width = 1;
            }
            #endregion

            #region CompressorInformation

            if (_ShowCompressorInfo == true)
            {
                int trace1distance = 10;

                g.SmoothingMode = SmoothingMode.HighSpeed;

                // Same compressor label rule as the other spectrum renderers: integer bin spacing
                // times the loudest averaged bin.
                float frequency = 22050 / SPECTRUMSIZE * maxpower;
                string tracer1col = "";
                for (int i = 0; i < (frequency * trace1distance) / 2; i++)
                {
                    tracer1col += "-";
                }
                tracer1col += ((frequency * trace1distance) / 2).ToString("0.0");
                for (int i = 0; i < (frequency * trace1distance) / 2; i++)
                {
                    tracer1col += "-";
                }
                tracer1col = "[" + tracer1col + "]";
                g.DrawString(tracer1col, _Font, _DrawBrushCompressor, (TargetPictureBox.Width / 2) - (g.MeasureString(tracer1col, _Font).Width / 2), maxpower * TargetPictureBox.Height);
            }

            #endregion


            g.DrawRectangle(_ControlBorder, 0, 0, TargetPictureBox.Width - 1, TargetPictureBox.Height - 1);

            if (m_AutoRedraw == false)
            {
                if (TargetPictureBox.Image != null)
                {
                    TargetPictureBox.Image = null;
                }
                g.Dispose();
                g = Graphics.FromHwnd(TargetPictureBox.Handle);
                g.DrawImageUnscaled(_BackBuffer, 0, 0);
            }
            else
            {
                TargetPictureBox.Image = _BackBuffer;
            }
            g.Dispose();

        }

        #endregion

        /// <summary>
        /// Copies each configured colour into its pen or brush only when it differs. Derived pens
        /// use fixed alphas: 150 for centre line, separator and compressor, and 30 for the grid. It
        /// also undoes the alpha that peak drawing leaves on _DrawPen.
        /// </summary>
        private void CheckPensAndBrushes()
        {
            #region Brushes

            if (_DrawBrushLeftCenterLine.Color != m_OscilliscopeLeftLineColor)
            {
                _DrawBrushLeftCenterLine.Color = m_OscilliscopeLeftLineColor;
            }

            if (_DrawBrushRightCenterLine.Color != m_OscilliscopeRightLineColor)
            {
                _DrawBrushRightCenterLine.Color = m_OscilliscopeRightLineColor;
            }

            if (_ControlBorder.Color != m_ControlBorderColor)
            {
                _ControlBorder.Color = m_ControlBorderColor;
            }

            // Comparing against the derived alpha colour keeps this assignment from running on
            // every call once the pen is already up to date.
            if (_OscilliscopeCenterLine.Color != Color.FromArgb(150,m_OscilliscopeCenterLineColor))
            {
                _OscilliscopeCenterLine.Color = Color.FromArgb(150, m_OscilliscopeCenterLineColor);
            }

            if (_OscilliscopeSeparator.Color != Color.FromArgb(150, m_OscilliscopeSeparatorColor))
            {
                _OscilliscopeSeparator.Color = Color.FromArgb(150, m_OscilliscopeSeparatorColor);
            }

            if (_DrawBrush.Color != m_SpectrumColor)
            {
                _DrawBrush.Color = m_SpectrumColor;
            }

            if (_DrawBrushCompressor.Color !=  Color.FromArgb(150,m_SpectrumColor))
            {
                _DrawBrushCompressor.Color = Color.FromArgb(150, m_SpectrumColor);
            }

            #endregion

            #region Pens

            if (_DrawPen.Color != m_SpectrumColor)
            {
                _DrawPen.Color = m_SpectrumColor;
            }
            if (_DrawPenCompressorLine.Color != Color.FromArgb(150, m_SpectrumColor))
            {
                _DrawPenCompressorLine.Color = Color.FromArgb(150, m_SpectrumColor);
            }
            if (_DrawPenGrid.Color != Color.FromArgb(30, m_SpectrumColor))
            {
                _DrawPenGrid.Color = Color.FromArgb(30, m_SpectrumColor);
            }
            if (_ControlBackground.Color != m_ControlBackgroundColor)
            {
                _ControlBackground.Color = m_ControlBackgroundColor;
            }

            #endregion

            #region Vumeter
            if (_VuMeterBackground.Color != m_VUMeterBackgroundColor)
            {
                _VuMeterBackground.Color = m_VUMeterBackgroundColor;
            }
            if (_VuMeterBorder.Color != m_VUMeterBorderColor)
            {
                _VuMeterBorder.Color = m_VUMeterBorderColor;
            }
            if (_VUMeterL.Color != m_VUMeterLColor)
            {
                _VUMeterL.Color = m_VUMeterLColor;
            }
            if (_VUMeterR.Color != m_VUMeterRColor)
            {
                _VUMeterR.Color = m_VUMeterRColor;
            }
            #endregion
        }

        /// <summary>
        /// Draws one oscilloscope frame into a new bitmap for every call. Samples in -1..1 map to
        /// the full height and one sample goes to each pixel column. Even channels use the left
        /// colour and odd channels the right. Any exception leaves the method without drawing and
        /// without being reported.
        /// </summary>
        private void drawOscilliscope(ref FMOD.System system, ref PictureBox TargetPictureBox, VisType OsType, bool ShowInfo)
        {
            try
            {
                if (system == null)
                {
                    return;
                }

                #region Pens and Brushes Checkup

                // Label font for this frame; it is disposed once the labels are drawn.
                Font _cFont = new System.Drawing.Font("Tahoma", 10.0F);

                CheckPensAndBrushes();

                #region Points

                GraphicsPath path = new GraphicsPath();
                GraphicsPath path2 = new GraphicsPath();

                #endregion

                #region Settings

                int numchannels = 0;
                int mixrate = 0;
                FMOD.SOUND_FORMAT format = FMOD.SOUND_FORMAT.NONE;
                FMOD.DSP_RESAMPLER resampler = FMOD.DSP_RESAMPLER.LINEAR;
                int i = 0;
                int y = 0;

                // Unlike the spectrum renderers, a fresh bitmap is made per frame, so the previous
                // Image can be disposed when it is replaced.
                Bitmap backbuf = new Bitmap(TargetPictureBox.Width, TargetPictureBox.Height);
                Graphics g = Graphics.FromImage(backbuf);
                g.SmoothingMode = m_SmoothingMode;
                g.Clear(m_ControlBackgroundColor);

                #endregion

                // numchannels from the output format decides how many channels the combined and
                // double modes read.
                system.getSoftwareFormat(ref mixrate, ref format, ref numchannels, ref mixrate, ref resampler, ref mixrate);

                float Y0;
                switch (OsType)
                {
                    case VisType.Oscilliscope:
                        // Every channel is read into the same buffer and appended to a path before
                        // the next read overwrites it. With 4 channels, channels 0 and 2 both go
                        // into path, the second trace joined back from the end of the first.
                        for (i = 0; i < numchannels; i++)
                        {
                            system.getWaveData(wavedata, WAVEDATASIZE, i);

                            // Stops after WAVEDATASIZE - 1 samples or once x passes the width,
                            // whichever comes first.
                            for (y = 0; y < WAVEDATASIZE - 1; y++)
                            {
                                /*Reduce data*/

                                if (y > TargetPictureBox.Width)
                                {
                                    break;
                                }
                                // Maps -1..1 onto 0..Height: sample 0 lands at the centre and 0.5
                                // at three quarters of the height. Because y grows downward,
                                // positive samples appear below the centre line.
                                Y0 = ((wavedata[y] + 1) / 2.0f) * TargetPictureBox.Height;

                                if (i % 2 == 0)
                                {
                                    path.AddLine(y, Y0, y, Y0);
                                }
                                else
                                {
                                    path2.AddLine(y, Y0, y, Y0);
                                }
                            }
                        }
                        using (Pen LinePen = new Pen(_DrawBrushLeftCenterLine)) g.DrawPath(LinePen, path);
                        using (Pen LinePen = new Pen(_DrawBrushRightCenterLine)) g.DrawPath(LinePen, path2);
                        if (ShowInfo == true)
                        {
                            g.DrawString("L+R", _cFont, Brushes.Yellow, 1, 0);
                        }
                        break;
                    // Each channel gets half the width; odd channels are shifted right by Width /
                    // 2 so left and right sit side by side.
                    case VisType.OscilliscopeDouble:
                        for (i = 0; i < numchannels; i++)
                        {
                            system.getWaveData(wavedata, WAVEDATASIZE, i);

                            for (y = 0; y < WAVEDATASIZE - 1; y++)
                            {
                                /*Reduce data*/

                                if (y > TargetPictureBox.Width / 2)
                                {
                                    break;
                                }
                                Y0 = ((wavedata[y] + 1) / 2.0f) * TargetPictureBox.Height;

                                if (i % 2 == 0)
                                {
                                    path.AddLine(y, Y0, y, Y0);
                                    if (ShowInfo == true)
                                    {
                                        g.DrawString("L", _cFont, Brushes.Yellow, 1, 0);
                                    }
                                }
                                else
                                {
                                    path2.AddLine(y + TargetPictureBox.Width / 2, Y0, y + TargetPictureBox.Width / 2, Y0);
                                    if (ShowInfo == true)
                                    {
                                        g.DrawString("R", _cFont, Brushes.Yellow, TargetPictureBox.Width / 2 + 1, 0);
                                    }
                                }
                            }
                        }
                        using (Pen LinePen = new Pen(_DrawBrushLeftCenterLine)) g.DrawPath(LinePen, path);
                        using (Pen LinePen = new Pen(_DrawBrushRightCenterLine)) g.DrawPath(LinePen, path2);
                        break;
                    case VisType.OscilliscopeL:
                        // Channel 0 only, whatever numchannels reports; OscilliscopeR below reads
                        // channel 1.
                        system.getWaveData(wavedata, WAVEDATASIZE, 0);

                        for (y = 0; y < WAVEDATASIZE - 1; y++)
                        {
                            /*Reduce data*/

                            if (y > TargetPictureBox.Width)
                            {
                                break;
                            }
                            Y0 = ((wavedata[y] + 1) / 2.0f) * TargetPictureBox.Height;

                            path.AddLine(y, Y0, y, Y0);

                        }
                        using (Pen LinePen = new Pen(_DrawBrushLeftCenterLine)) g.DrawPath(LinePen, path);
                        if (ShowInfo == true)
                        {
                            g.DrawString("L", _cFont, Brushes.Yellow, 1, 0);
                        }
                        break;
                    case VisType.OscilliscopeR:
                        system.getWaveData(wavedata, WAVEDATASIZE, 1);

                        for (y = 0; y < WAVEDATASIZE - 1; y++)
                        {
                            /*Reduce data*/

                            if (y > TargetPictureBox.Width)
                            {
                                break;
                            }
                            Y0 = ((wavedata[y] + 1) / 2.0f) * TargetPictureBox.Height;

                            path2.AddLine(y, Y0, y, Y0);

                        }
                        using (Pen LinePen = new Pen(_DrawBrushRightCenterLine)) g.DrawPath(LinePen, path2);
                        if (ShowInfo == true)
                        {
                            g.DrawString("R", _cFont, Brushes.Yellow, 1, 0);
                        }
                        break;
                }

                // The separator marks the half-width split used by the double mode; the centre
                // line marks sample value 0 in all modes.
                if (OsType == VisType.OscilliscopeDouble)
                {
                    g.DrawLine(_OscilliscopeSeparator, TargetPictureBox.Width / 2, 0, TargetPictureBox.Width / 2, TargetPictureBox.Height);
                }
                g.DrawLine(_OscilliscopeCenterLine, 0, TargetPictureBox.Height / 2, TargetPictureBox.Width, TargetPictureBox.Height / 2);
                g.DrawRectangle(_ControlBorder, 0, 0, TargetPictureBox.Width - 1, TargetPictureBox.Height - 1);

                _cFont.Dispose();
                if (m_AutoRedraw == false)
                {
                    if (TargetPictureBox.Image != null)
                    {
                        TargetPictureBox.Image = null;
                    }
                    // backbuf is not attached to the control in this branch, so it and its
                    // graphics are released once it is drawn.
                    g.Dispose();
                    g = Graphics.FromHwnd(TargetPictureBox.Handle);
                    g.DrawImageUnscaled(backbuf, 0, 0);
                    backbuf.Dispose();
                }
                else
                {
                    // The last frame is released, unless it is the spectrum's shared back buffer.
                    if (TargetPictureBox.Image != null && TargetPictureBox.Image != _BackBuffer) TargetPictureBox.Image.Dispose();
                    TargetPictureBox.Image = backbuf;
                }
                g.Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws both meters; either box may be null to draw only one side.
        /// </summary>
        public void DrawVUMeters(ref FMOD.System system, ref PictureBox TargetPictureBoxL, ref PictureBox TargetPictureBoxR, bool Horisontal, bool NoExternal, bool NoBorder)
        {
            _DrawVUMeters(ref system, ref TargetPictureBoxL, ref TargetPictureBoxR, Horisontal, NoExternal, NoBorder);
        }
        /// <summary>
        /// Single-meter form: the unused side is passed as null, which _DrawVUMeters skips, while
        /// the level and peak state for both channels is still updated.
        /// </summary>
        public void DrawVUMeters(ref FMOD.System system, ref PictureBox TargetPictureBox, bool IsRight, bool Horisontal, bool NoExternal, bool NoBorder)
        {
            PictureBox NoPictureBox = null;
            if (IsRight == true)
            {
                _DrawVUMeters(ref system, ref NoPictureBox, ref TargetPictureBox, Horisontal, NoExternal, NoBorder);
            }
            else
            {
                _DrawVUMeters(ref system, ref TargetPictureBox, ref NoPictureBox, Horisontal, NoExternal, NoBorder);
            }
        }
        /// <summary>
        /// Drawing Vumeters
        /// </summary>
        /// <param name="system"></param>
        /// <param name="picVuL"></param>
        /// <param name="picVuR"></param>
        private void _DrawVUMeters(ref FMOD.System system, ref PictureBox picVuL, ref PictureBox picVuR, bool Horisontal, bool NoExternal, bool NoBorder)
        {

            // Computes a level for each side as the largest positive sample in the current wave
            // data, even channels left and odd channels right. It applies a peak hold with delayed
            // decay, draws bars plus peak lines vertically or horizontally, and optionally drives
            // the external bits. Exceptions end the frame with no report.
            try
            {
                if (system == null)
                {
                    return;
                }

                float dataL = 0, dataR = 0;
                int numchannels = 0;

                // vu_peak is both the peak-line pen width and the margin used to keep that line
                // inside the bitmap; vu_peak_deley is how far a held peak falls per call.
                float vu_peak = 2;
                float vu_peak_deley = 0.01F;
                FMOD.SOUND_FORMAT format = FMOD.SOUND_FORMAT.NONE;
                FMOD.DSP_RESAMPLER resampler = FMOD.DSP_RESAMPLER.LINEAR;

                int mixrate = 0, i, y;
                Rectangle rcBar = new Rectangle();

                system.getSoftwareFormat(ref mixrate, ref format, ref numchannels, ref mixrate, ref resampler, ref mixrate);

                // Only values above 0 raise a level, so a silent frame or one with only negative
                // samples gives level 0.
                for (y = 0; y < numchannels; y++)
                {
                    system.getWaveData(wavedata, WAVEDATASIZE, y);

                    for (i = 0; i < WAVEDATASIZE - 1; i++)
                    {
                        if (y % 2 == 0)
                        {
                            if (dataL < wavedata[i])
                            {
                                dataL = wavedata[i];
                            }
                        }
                        else
                        {
                            if (dataR < wavedata[i])
                            {
                                dataR = wavedata[i];
                            }
                        }
                    }
                }
                Bitmap backbufL = null;
                Bitmap backbufR = null;
                if (picVuL != null)
                {
                    backbufL = new Bitmap(picVuL.Width, picVuL.Height);
                }
                if (picVuR != null)
                {
                    backbufR = new Bitmap(picVuR.Width, picVuR.Height);
                }

                #region VU-Meter 'Peak'


                // Peaks are held for 500 ms after the last rise, then fall by 0.01 per call while
                // above the current level. The timer is shared, so a rise on either side restarts
                // the hold for both. Example: peak 0.8 over level 0.3 goes 0.79, 0.78 and so on.
                if ((DateTime.Now - _PeakTimer).TotalMilliseconds >= 500)
                {
                    if (_PeakL > dataL)
                    {
                        _PeakL -= vu_peak_deley;
                    }

                    if (_PeakR > dataR)
                    {
                        _PeakR -= vu_peak_deley;
                    }


                }

                // A new high raises the peak at once and restarts the hold timer.
                if (dataL > _PeakL)
                {
                    _PeakL = dataL;
                    _PeakTimer = DateTime.Now;
                }
                if (dataR > _PeakR)
                {
                    _PeakR = dataR;
                    _PeakTimer = DateTime.Now;
                }

                #endregion

                Graphics g;

                if (Horisontal == false)
                {
                    if (backbufL != null)
                    {
                        g = Graphics.FromImage(backbufL);
                        g.FillRectangle(_VuMeterBackground, 0, 0, picVuL.Width, picVuL.Height);

                        rcBar.X = 0;
                        // Height / 100 times level × 100 is the height scaled by the level: a
                        // 200-pixel box at level 0.35 gives a 70-pixel bar starting at y 130.
                        rcBar.Y = picVuL.Height - (int)((picVuL.Height / 100.0) * (dataL * 100.0f));
                        rcBar.Width = picVuL.Width;
                        rcBar.Height = picVuL.Height - rcBar.Y;
                        g.FillRectangle(_VUMeterL, rcBar);

                        rcBar.X = 0;
                        rcBar.Y = picVuL.Height - (int)((picVuL.Height / 100.0) * (_PeakL * 100.0f));
                        rcBar.Width = picVuL.Width;
                        rcBar.Height = 1;

                        // Keeps the 2-pixel peak line at least 2 pixels below the top edge so a
                        // full-scale peak stays visible.
                        if (rcBar.Y < (int)vu_peak)
                        {
                            rcBar.Y = (int)vu_peak;
                        }

                        using (Pen PeakPen = new Pen(_VUMeterL, vu_peak)) g.DrawLine(PeakPen, 0, rcBar.Y, picVuL.Width, rcBar.Y);
                        if (NoBorder == false)
                        {
                            g.DrawRectangle(_VuMeterBorder, 0, 0, picVuL.Width - 1, picVuL.Height - 1);
                        }
                        g.Dispose();
                        // Each frame's bitmap replaces and disposes the previous one, so these
                        // boxes own their Image.
                        if (picVuL.Image != null) picVuL.Image.Dispose();
                        picVuL.Image = backbufL;
                    }

                    if (backbufR != null)
                    {
                        g = Graphics.FromImage(backbufR);
                        g.FillRectangle(_VuMeterBackground, 0, 0, picVuR.Width, picVuR.Height);

                        rcBar.X = 0;
                        rcBar.Y = picVuR.Height - (int)((picVuR.Height / 100.0) * (dataR * 100.0f));
                        rcBar.Width = picVuR.Width;
                        rcBar.Height = picVuR.Height - rcBar.Y;
                        g.FillRectangle(_VUMeterR, rcBar);

                        rcBar.X = 0;
                        rcBar.Y = picVuR.Height - (int)((picVuR.Height / 100.0) * (_PeakR * 100.0f));
                        rcBar.Width = picVuR.Width;
                        rcBar.Height = 1;

                        if (rcBar.Y < (int)vu_peak)
                        {
                            rcBar.Y = (int)vu_peak;
                        }

                        using (Pen PeakPen = new Pen(_VUMeterR, vu_peak)) g.DrawLine(PeakPen, 0, rcBar.Y, picVuR.Width, rcBar.Y);
                        if (NoBorder == false)
                        {
                            g.DrawRectangle(_VuMeterBorder, 0, 0, picVuR.Width - 1, picVuR.Height - 1);
                        }
                        g.Dispose();
                        if (picVuR.Image != null) picVuR.Image.Dispose();
                        picVuR.Image = backbufR;
                    }
                }
                else
                {
                    if (backbufL != null)
                    {
                        g = Graphics.FromImage(backbufL);
                        g.FillRectangle(_VuMeterBackground, 0, 0, picVuL.Width, picVuL.Height);

                        rcBar.X = 0;
                        rcBar.Y = 0;
                        // Horizontal meters grow from the left: width times level, e.g. 300 pixels
                        // at 0.5 gives 150.
                        rcBar.Width = (int)((picVuL.Width / 100.0) * (dataL * 100.0f));
                        rcBar.Height = picVuL.Height;
                        g.FillRectangle(_VUMeterL, rcBar);

                        rcBar.X = (int)((picVuL.Width / 100.0) * (_PeakL * 100.0f));
                        rcBar.Y = 0;
                        rcBar.Width = 1;
                        rcBar.Height = picVuL.Height;

                        // Keeps the peak line at most 2 pixels from the right edge so it stays
                        // fully inside the bitmap.
                        if (rcBar.X > picVuL.Width - (int)vu_peak)
                        {
                            rcBar.X = picVuL.Width - (int)vu_peak;
                        }

                        using (Pen PeakPen = new Pen(_VUMeterL, vu_peak)) g.DrawLine(PeakPen, rcBar.X, 0, rcBar.X, rcBar.Height);
                        if (NoBorder == false)
                        {
                            g.DrawRectangle(_VuMeterBorder, 0, 0, picVuL.Width - 1, picVuL.Height - 1);
                        }
                        g.Dispose();
                        if (picVuL.Image != null) picVuL.Image.Dispose();
                        picVuL.Image = backbufL;
                    }

                    if (backbufR != null)
                    {
                        g = Graphics.FromImage(backbufR);
                        g.FillRectangle(_VuMeterBackground, 0, 0, picVuR.Width, picVuR.Height);
                        rcBar.X = 0;
                        rcBar.Y = 0;
                        rcBar.Width = (int)((picVuR.Width / 100.0) * (dataR * 100.0f));
                        rcBar.Height = picVuR.Height;
                        g.FillRectangle(_VUMeterR, rcBar);

                        rcBar.X = (int)((picVuR.Width / 100.0) * (_PeakR * 100.0f));
                        rcBar.Y = 0;
                        rcBar.Width = 1;
                        rcBar.Height = picVuR.Height;

                        if (rcBar.X > picVuR.Width - (int)vu_peak)
                        {
                            rcBar.X = picVuR.Width - (int)vu_peak;
                        }

                        using (Pen PeakPen = new Pen(_VUMeterR, vu_peak)) g.DrawLine(PeakPen, rcBar.X, 0, rcBar.X, rcBar.Height);
                        if (NoBorder == false)
                        {
                            g.DrawRectangle(_VuMeterBorder, 0, 0, picVuR.Width - 1, picVuR.Height - 1);
                        }
                        g.Dispose();
                        if (picVuR.Image != null) picVuR.Image.Dispose();
                        picVuR.Image = backbufR;
                    }
                }
                if (_UseExternalVU == true && NoExternal == false)
                {
                    // Average of both levels as a percentage, then 8 percent per bit rounded up
                    // and clamped to 0..8. Example: levels 0.5 and 0.3 give 40, 0.08 × 40 is 3.2,
                    // so 4 bits (0 to 3) are lit; 100 or more lights all 8.
                    int CurrentValue = (int)((dataL + dataR) / 2.0f * 100.0f);
                    // All bits are cleared first so bits lit in the previous frame go dark when
                    // the level drops.
                    PortAddress.ResetBits();

                    int LitBits = (int)Math.Ceiling(0.08 * CurrentValue);
                    bool[] Bits = new bool[8];
                    if (LitBits < 0)
                    {
                        LitBits = 0;
                    }
                    if (LitBits > 8)
                    {
                        LitBits = 8;
                    }
                    for (int ii = 0; ii < LitBits; ii++)
                    {
                        PortAddress.SetBit(ii, true);
                        Bits[ii] = true;
                    }
                    // Handlers get a new 8-element array each frame with the same lit bits as the
                    // port, so they may keep it.
                    if (_ExternalVUDataChanged != null)
                    {
                        _ExternalVUDataChanged.Invoke(Bits);
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Resets Port Address to 0
        /// </summary>
        public void ResetPortAddress()
        {
            // Clears the external bits and reports all 8 as off to subscribers, for example after
            // playback stops.
            bool[] Bits = new bool[8];
            PortAddress.ResetBits();
            if (_ExternalVUDataChanged != null)
            {
                _ExternalVUDataChanged.Invoke(Bits);
            }
        }
        #endregion
    }
}
