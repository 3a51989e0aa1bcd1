/*
 * Holds a named set of colours as plain get/set properties over private fields, and every colour
 * value comes from ResetToDefault. Both constructors run ResetToDefault, so a new scheme starts
 * with the defaults whether or not it is given a name. Calling it later restores the colours but
 * leaves SchemeName as it was. No property checks its value, so the scheme stores whatever a
 * caller or grid assigns.
 */
using System;
using System.Drawing;

namespace Universal_JukeBox
{
    /// <summary>
    /// One set of display colours. Shown in a PropertyGrid, so every value is a public property.
    /// The defaults are the colours the designer gives the controls: the LCDs (red on maroon),
    /// picSpectrum, picVuL / picVuR and the orange radio / external VU panels; the colours that
    /// only cFMODDisplay paints keep its defaults, and the seek and volume bars, which sit on the
    /// black dispPanel, take the display's dot colours.
    /// </summary>
    public class cColorScheme
    {
        /// <summary>
        /// Starts empty rather than null, so an unnamed scheme reads back as ""; the setter still
        /// accepts null.
        /// </summary>
        private string m_SchemeName = "";

        /// <summary>
        /// The colour fields have no initialisers and would be Color.Empty until ResetToDefault
        /// runs, which is why each constructor calls it.
        /// </summary>
        private Color m_DisplayActiveDotColor;
        private Color m_DisplayBackgroundColor;
        private Color m_DisplayInActiveDotColor;
        private Color m_OscilliscopeCenterLineColor;
        private Color m_OscilliscopeLeftLineColor;
        private Color m_OscilliscopeRightLineColor;
        private Color m_OscilliscopeSeparatorColor;
        private Color m_SeekBarBackgroundColor;
        private Color m_SeekBarBorderColor;
        private Color m_SeekBarElapsedColor;
        private Color m_SeekBarWaveFormA;
        private Color m_SeekBarWaveFormB;
        private Color m_SeekLine;
        private Color m_SpectrumBackgroundColor;
        private Color m_SpectrumBorderColor;
        private Color m_SpectrumColor;
        private Color m_VolumeActiveDotColor;
        private Color m_VolumeBackground;
        private Color m_VolumeBorderColor;
        private Color m_VolumeInActiveDotColor;
        private Color m_VUBackgroundColor;
        private Color m_VUBorderColor;
        private Color m_VUMeterLColor;
        private Color m_VUMeterRColor;
        private Color m_SpectrumColorA;
        private Color m_SpectrumColorB;
        private Color m_SpectrumColorC;

        /// <summary>
        /// Unnamed scheme: SchemeName stays "" and the colours take their defaults.
        /// </summary>
        public cColorScheme()
        {
            ResetToDefault();
        }

        /// <summary>
        /// The name is stored before ResetToDefault runs, and ResetToDefault leaves m_SchemeName
        /// alone, so the given name survives.
        /// </summary>
        public cColorScheme(string Name)
        {
            m_SchemeName = Name;
            ResetToDefault();
        }

        /// <summary>
        /// Sets every colour back to its default. The name is kept.
        /// </summary>
        public void ResetToDefault()
        {
            // FromArgb with three arguments gives full opacity (alpha 255). A colour built this
            // way does not equal the named Color.Red under Color.Equals, even though the channels
            // match, and a PropertyGrid shows it by its channel values rather than by name.
            m_DisplayActiveDotColor = Color.FromArgb(255, 0, 0);
            m_DisplayBackgroundColor = Color.Maroon;
            // Inactive dots are red at 64 of 255, a quarter-bright version of the active dot, so
            // unlit dots are a dim shade of lit ones.
            m_DisplayInActiveDotColor = Color.FromArgb(64, 0, 0);
            m_OscilliscopeCenterLineColor = Color.White;
            m_OscilliscopeLeftLineColor = Color.Red;
            m_OscilliscopeRightLineColor = Color.Yellow;
            m_OscilliscopeSeparatorColor = Color.White;
            m_SeekBarBackgroundColor = Color.Black;
            // The seek bar border and elapsed part reuse Maroon, the display background, while the
            // seek line uses the same red as the active dots.
            m_SeekBarBorderColor = Color.Maroon;
            m_SeekBarElapsedColor = Color.Maroon;
            m_SeekBarWaveFormA = Color.FromArgb(255, 0, 0);
            m_SeekBarWaveFormB = Color.FromArgb(255, 128, 0);
            m_SeekLine = Color.FromArgb(255, 0, 0);
            // The spectrum background is grey (64,64,64), and its border is the orange (255,128,0)
            // also used for SeekBarWaveFormB.
            m_SpectrumBackgroundColor = Color.FromArgb(64, 64, 64);
            m_SpectrumBorderColor = Color.FromArgb(255, 128, 0);
            m_SpectrumColor = Color.AliceBlue;
            // The volume dots copy the display's active and inactive values exactly, so changing
            // one pair here and not the other makes the two differ.
            m_VolumeActiveDotColor = Color.FromArgb(255, 0, 0);
            m_VolumeBackground = Color.Black;
            m_VolumeBorderColor = Color.Maroon;
            m_VolumeInActiveDotColor = Color.FromArgb(64, 0, 0);
            // VU defaults are a Lime left meter and a Red right meter on DarkGreen, with a Black
            // border.
            m_VUBackgroundColor = Color.DarkGreen;
            m_VUBorderColor = Color.Black;
            m_VUMeterLColor = Color.Lime;
            m_VUMeterRColor = Color.Red;
            // SpectrumColorA to C are kept apart from SpectrumColor, and a reset sets all four.
            m_SpectrumColorA = Color.Red;
            m_SpectrumColorB = Color.Yellow;
            m_SpectrumColorC = Color.Green;
        }

        /// <summary>
        /// Every property below passes straight through to its field: the getter returns the field
        /// and the setter stores the value unchanged. No event is raised on a change, so anything
        /// showing these colours must read them again after a change.
        /// </summary>
        public string SchemeName
        {
            get { return m_SchemeName; }
            set { m_SchemeName = value; }
        }

        public Color DisplayActiveDotColor
        {
            get { return m_DisplayActiveDotColor; }
            set { m_DisplayActiveDotColor = value; }
        }

        public Color DisplayBackgroundColor
        {
            get { return m_DisplayBackgroundColor; }
            set { m_DisplayBackgroundColor = value; }
        }

        public Color DisplayInActiveDotColor
        {
            get { return m_DisplayInActiveDotColor; }
            set { m_DisplayInActiveDotColor = value; }
        }

        public Color OscilliscopeCenterLineColor
        {
            get { return m_OscilliscopeCenterLineColor; }
            set { m_OscilliscopeCenterLineColor = value; }
        }

        public Color OscilliscopeLeftLineColor
        {
            get { return m_OscilliscopeLeftLineColor; }
            set { m_OscilliscopeLeftLineColor = value; }
        }

        public Color OscilliscopeRightLineColor
        {
            get { return m_OscilliscopeRightLineColor; }
            set { m_OscilliscopeRightLineColor = value; }
        }

        public Color OscilliscopeSeparatorColor
        {
            get { return m_OscilliscopeSeparatorColor; }
            set { m_OscilliscopeSeparatorColor = value; }
        }

        public Color SeekBarBackgroundColor
        {
            get { return m_SeekBarBackgroundColor; }
            set { m_SeekBarBackgroundColor = value; }
        }

        public Color SeekBarBorderColor
        {
            get { return m_SeekBarBorderColor; }
            set { m_SeekBarBorderColor = value; }
        }

        public Color SeekBarElapsedColor
        {
            get { return m_SeekBarElapsedColor; }
            set { m_SeekBarElapsedColor = value; }
        }

        public Color SeekBarWaveFormA
        {
            get { return m_SeekBarWaveFormA; }
            set { m_SeekBarWaveFormA = value; }
        }

        public Color SeekBarWaveFormB
        {
            get { return m_SeekBarWaveFormB; }
            set { m_SeekBarWaveFormB = value; }
        }

        public Color SeekLine
        {
            get { return m_SeekLine; }
            set { m_SeekLine = value; }
        }

        public Color SpectrumBackgroundColor
        {
            get { return m_SpectrumBackgroundColor; }
            set { m_SpectrumBackgroundColor = value; }
        }

        public Color SpectrumBorderColor
        {
            get { return m_SpectrumBorderColor; }
            set { m_SpectrumBorderColor = value; }
        }

        public Color SpectrumColor
        {
            get { return m_SpectrumColor; }
            set { m_SpectrumColor = value; }
        }

        public Color VolumeActiveDotColor
        {
            get { return m_VolumeActiveDotColor; }
            set { m_VolumeActiveDotColor = value; }
        }

        public Color VolumeBackground
        {
            get { return m_VolumeBackground; }
            set { m_VolumeBackground = value; }
        }

        public Color VolumeBorderColor
        {
            get { return m_VolumeBorderColor; }
            set { m_VolumeBorderColor = value; }
        }

        public Color VolumeInActiveDotColor
        {
            get { return m_VolumeInActiveDotColor; }
            set { m_VolumeInActiveDotColor = value; }
        }

        public Color VUBackgroundColor
        {
            get { return m_VUBackgroundColor; }
            set { m_VUBackgroundColor = value; }
        }

        public Color VUBorderColor
        {
            get { return m_VUBorderColor; }
            set { m_VUBorderColor = value; }
        }

        public Color VUMeterLColor
        {
            get { return m_VUMeterLColor; }
            set { m_VUMeterLColor = value; }
        }

        public Color VUMeterRColor
        {
            get { return m_VUMeterRColor; }
            set { m_VUMeterRColor = value; }
        }

        /// <summary>
        /// The letters map one-to-one to m_SpectrumColorA to C, whose defaults are Red, Yellow and
        /// Green in that order.
        /// </summary>
        public Color SpectrumColorA
        {
            get { return m_SpectrumColorA; }
            set { m_SpectrumColorA = value; }
        }

        public Color SpectrumColorB
        {
            get { return m_SpectrumColorB; }
            set { m_SpectrumColorB = value; }
        }

        public Color SpectrumColorC
        {
            get { return m_SpectrumColorC; }
            set { m_SpectrumColorC = value; }
        }
    }
}
