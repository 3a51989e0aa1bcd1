/*
 * Renders text as a simulated dot-matrix LCD inside a Windows Forms user control. Each character
 * is pre-drawn once into a bitmap glyph from seven row bytes; painting then copies one glyph per
 * character cell into an offscreen bitmap, which is blitted to the screen. Lines and LineOffsets
 * are filled by CreateStrings and read by the paint handler and the scroll timer, which shifts the
 * offset of each overlong line back and forth. Glyphs must be built by InitializeDisplay,
 * DesignUpdate or ReCreateCharacters before sizing, because SetSize divides by the cell size those
 * glyphs define.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System;

namespace LCDDotMatrix {
    public partial class LCD : UserControl {
        /// <summary>
        /// Creates no glyphs and starts no scrolling; glyphs come only from InitializeDisplay,
        /// DesignUpdate or a glyph-affecting property while DesignUpdate is on, and the timer runs
        /// only once LineScrolling is set.
        /// </summary>
        public LCD() {
            InitializeComponent();
            // The brushes must exist before any glyph is built, because CreateChar fills every dot
            // with _b_ActiveDot or _b_InActiveDot.
            _b_Background = new SolidBrush(m_BackgroundColor);
            _b_ActiveDot = new SolidBrush(m_ActiveDot);
            _b_InActiveDot = new SolidBrush(m_InactiveDot);
            // The constructor does not copy m_ScrollInterval into the timer, so the timer keeps
            // its own default interval until ScrollInterval is assigned.
            timScrollTimer.Tick += new EventHandler(timScrollTimer_Tick);
        }

        #region Private

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for null before releasing
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sizes the offscreen buffer and guards painting: a zero or negative width or height makes
        /// LCD_Paint return without drawing.
        /// </summary>
        private Rectangle DisplayRect;
        /// <summary>
        /// Pitch of one character cell in pixels, including the spacing strips, copied from the
        /// space glyph; both fields stay zero until InitializeCharacters runs.
        /// </summary>
        private int chrWidth;
        private int chrHeight;

        /// <summary>
        /// Only read by SetSize: true resizes the control to fit the rows and columns, false
        /// derives the rows and columns from the control's size.
        /// </summary>
        private bool m_AutoSizeDisplay = false;

        /// <summary>
        /// Backing value for LineScrolling; the timer is started or stopped whenever it is
        /// assigned.
        /// </summary>
        private bool m_LineScrolling = false;

        private SolidBrush _b_Background;
        private SolidBrush _b_ActiveDot;
        private SolidBrush _b_InActiveDot;

        /// <summary>
        /// Every row is drawn here first and the result is copied to the screen in one call;
        /// SetSize recreates it only when the size changes, disposing the old one.
        /// </summary>
        private Bitmap _OffscreenBuffer;

        /// <summary>
        /// Maps a one-character string, or the keys WIDTHSPACE and HEIGHTSPACE, to a prebuilt glyph
        /// bitmap; the byte-value table beside it keeps the source rows for each key except those
        /// two.
        /// </summary>
        private Hashtable m_buildInCharacters = new Hashtable();
        private Hashtable m_buildInCharactersByteValues = new Hashtable();
        /// <summary>
        /// Custom glyphs win over built-in ones in LCD_Paint only while UseCustomCharacters is
        /// true.
        /// </summary>
        private Hashtable m_customCharacters = new Hashtable();
        /// <summary>
        /// Keeps the source rows of every custom glyph so ReCreateCharacters can redraw them after
        /// a change of pixel size, spacing or color; ReCreateCharacters leaves this table intact.
        /// </summary>
        private Hashtable m_customCharactersByteValues = new Hashtable();

        /// <summary>
        /// Raw text; rows are separated by '\n' and split into Lines by CreateStrings.
        /// </summary>
        private string m_DisplayText = string.Empty;
        private int m_DisplayRowCount = 4;
        private int m_DisplayColCount = 20;
        private Size m_PixelSize = new Size(2, 2);
        private Size m_Spacing = new Size(1, 1);
        private bool m_DotSpacing = true;
        /// <summary>
        /// Lines and LineOffsets are parallel: CreateStrings always adds one entry to each, so
        /// index i in both refers to the same row.
        /// </summary>
        private List<string> Lines = new List<string>();
        /// <summary>
        /// Horizontal scroll state per row; Offset is subtracted from each character's x position
        /// when painting.
        /// </summary>
        private List<Scroll> LineOffsets = new List<Scroll>();
        private Color m_BackgroundColor = Color.Black;
        private Color m_InactiveDot = Color.DarkBlue;
        private Color m_ActiveDot = Color.Blue;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and can touch Lines and call
        /// Invalidate directly.
        /// </summary>
        private System.Windows.Forms.Timer timScrollTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Milliseconds between scroll steps once ScrollInterval has pushed it into the timer.
        /// </summary>
        private int m_ScrollInterval = 10;
        /// <summary>
        /// Seconds a line waits at each end of its scroll range before it moves again.
        /// </summary>
        private int _BouncePause = 2;

        /// <summary>
        /// Backing value for UseCustomCharacters.
        /// </summary>
        private bool _UseCustomChars = false;
        /// <summary>
        /// Backing value for DesignUpdate; while true, glyph-affecting properties rebuild every
        /// glyph as soon as they change.
        /// </summary>
        private bool m_AutoInitialize = false;

        #endregion

        #region Public

        /// <summary>
        /// Setting this to true rebuilds all glyphs and resizes at once; setting it back to false
        /// keeps what was built and only stops later automatic rebuilds.
        /// </summary>
        [Description("Initializes the display douring design (turn off, and use InitializeDisplay() after design)")]
        [Category("Visualization")]
        [ReadOnly(false)]
        public bool DesignUpdate {
            get {
                return m_AutoInitialize;
            }
            set {
                m_AutoInitialize = value;
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                    SetSize(m_AutoSizeDisplay);
                }
            }
        }

        /// <summary>
        /// Compared with TotalSeconds in the timer tick, so 0 removes the pause; the change takes
        /// effect on the next tick.
        /// </summary>
        [Description("Definere bounce-pause (I sekunder) - (hvis LineScrolling er enabled.)")]
        [Category("Effekter")]
        [ReadOnly(false)]
        public int BouncePause {
            get {
                return _BouncePause;
            }
            set {
                _BouncePause = value;
            }
        }

        /// <summary>
        /// Enabling starts the timer; disabling stops it and resets every line's offset to 0, which
        /// shows on the next repaint.
        /// </summary>
        [Description("Om der skal bruges linescrolling eller ej.")]
        [Category("Effekter")]
        [ReadOnly(false)]
        public bool LineScrolling {
            get {
                return m_LineScrolling;
            }
            set {
                m_LineScrolling = value;
                ToggleLineScrolling();
            }
        }

        /// <summary>
        /// The Windows Forms Timer rejects intervals below 1, so a value of 0 or less makes the
        /// setter throw after the field is already stored.
        /// </summary>
        [Description("Scroll interval.")]
        [Category("Effekter")]
        [ReadOnly(false)]
        public int ScrollInterval {
            get {
                return m_ScrollInterval;
            }
            set {
                m_ScrollInterval = value;
                timScrollTimer.Interval = m_ScrollInterval;
            }
        }

        /// <summary>
        /// Not followed by Invalidate, so a change shows only on the next repaint.
        /// </summary>
        public bool UseCustomCharacters {
            get {
                return _UseCustomChars;
            }
            set {
                _UseCustomChars = value;
            }
        }

        /// <summary>
        /// Changes the dot pitch: with spacing each dot takes PixelSize plus one pixel, so the cell
        /// size and chrWidth change after a rebuild.
        /// </summary>
        [Description("Om der skal bruges dotspacing eller ej.")]
        [Category("Visualization")]
        [ReadOnly(false)]
        public bool DotSpacing {
            get {
                return m_DotSpacing;
            }
            set {
                m_DotSpacing = value;
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                    SetSize(m_AutoSizeDisplay);
                }
            }
        }

        /// <summary>
        /// Only stored; it takes effect on the next SetSize call, such as a resize or a change of
        /// row or column count.
        /// </summary>
        public bool AutoSizeDisplay {
            get {
                return m_AutoSizeDisplay;
            }
            set {
                m_AutoSizeDisplay = value;
            }
        }

        /// <summary>
        /// The text is split into rows on '\n'; a "\r\n" pair leaves '\r' at the end of a row, and
        /// since no glyph has that key it is drawn as a space.
        /// </summary>
        [Category("Visualization")]
        [Editor(
            "System.Windows.Forms.Design.StringCollectionEditor, System.Design",
            "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [ReadOnly(false)]
        [Description("Enter text to display :-)")]
        public string DisplayText {
            get {
                return m_DisplayText;
            }
            set {
                // Assigning the same text again does nothing, so scroll offsets are kept; a
                // different text rebuilds Lines and resets every offset to 0.
                if (value != m_DisplayText) {
                    m_DisplayText = value;
                    CreateStrings();
                }
            }
        }

        /// <summary>
        /// With AutoSizeDisplay false, the SetSize call after CreateStrings recomputes both counts
        /// from the control's size once cells have a nonzero size, so the assigned count only lasts
        /// if it matches that size.
        /// </summary>
        [Description("Number lines to show."), Category("Visualization")]
        [ReadOnly(false)]
        public int DisplayRowCount {
            get {
                return m_DisplayRowCount;
            }
            set {
                m_DisplayRowCount = value;
                CreateStrings();
                SetSize(m_AutoSizeDisplay);
            }
        }

        /// <summary>
        /// Same order as DisplayRowCount: pad the lines first, then resize or recompute the counts
        /// from the control's size.
        /// </summary>
        [Description("Number of columns to show."), Category("Visualization")]
        [ReadOnly(false)]
        public int DisplayColCount {
            get {
                return m_DisplayColCount;
            }
            set {
                m_DisplayColCount = value;
                CreateStrings();
                SetSize(m_AutoSizeDisplay);
            }
        }

        /// <summary>
        /// Glyph bitmaps bake in the dot size, so the change shows only after a rebuild, automatic
        /// while DesignUpdate is on or else via InitializeDisplay.
        /// </summary>
        [Description("Size of the pixel dots."), Category("Visualization")]
        [ReadOnly(false)]
        public Size PixelSize {
            get {
                return m_PixelSize;
            }
            set {
                m_PixelSize = value;
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                    SetSize(m_AutoSizeDisplay);
                }
            }
        }

        /// <summary>
        /// Each unit of Width or Height adds one more spacing strip to the right or bottom edge of
        /// every glyph.
        /// </summary>
        [Description("Spacing between characters."), Category("Visualization")]
        [ReadOnly(false)]
        public Size Spacing {
            get {
                return m_Spacing;
            }
            set {
                m_Spacing = value;
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                    SetSize(m_AutoSizeDisplay);
                }
            }
        }

        /// <summary>
        /// The new color is used at once to clear the buffer, but glyphs keep their old background
        /// until they are rebuilt.
        /// </summary>
        [Description("Color of the background."), Category("Visualization-Colors")]
        [ReadOnly(false)]
        public Color BackgroundColor {
            get {
                return m_BackgroundColor;
            }
            set {
                m_BackgroundColor = value;
                // A new brush replaces the previous one on every assignment.
                _b_Background = new SolidBrush(value);
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                }
            }
        }

        /// <summary>
        /// Only glyphs drawn after this change use the new brush; existing glyph bitmaps keep the
        /// old dot color.
        /// </summary>
        [Description("Color of the inactive dots."), Category("Visualization-Colors")]
        [ReadOnly(false)]
        public Color InactiveDot {
            get {
                return m_InactiveDot;
            }
            set {
                m_InactiveDot = value;
                _b_InActiveDot = new SolidBrush(value);
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                }
            }
        }

        /// <summary>
        /// Same as InactiveDot, but for the dots whose row bit is set.
        /// </summary>
        [Description("Color of the active dots."), Category("Visualization-Colors")]
        [ReadOnly(false)]
        public Color ActiveDot {
            get {
                return m_ActiveDot;
            }
            set {
                m_ActiveDot = value;
                _b_ActiveDot = new SolidBrush(value);
                if (m_AutoInitialize) {
                    ReCreateCharacters();
                }
            }
        }

        /// <summary>
        /// Returns the live table that LCD_Paint reads, so entries added or removed through it
        /// affect drawing directly.
        /// </summary>
        public Hashtable BuildinCharacters {
            get {
                return m_buildInCharacters;
            }
        }

        /// <summary>
        /// Returns the live custom table; entries added here directly have no byte values, so
        /// ReCreateCharacters clears them and does not redraw them.
        /// </summary>
        public Hashtable CustomCharacters {
            get {
                return m_customCharacters;
            }
        }

        /// <summary>
        /// The live table of custom glyph rows that ReCreateCharacters uses to redraw custom
        /// glyphs.
        /// </summary>
        public Hashtable CustomCharactersByteValues {
            get {
                return m_customCharactersByteValues;
            }
        }

        /// <summary>
        /// The live table of source rows for built-in glyphs; it is cleared and refilled on every
        /// rebuild.
        /// </summary>
        public Hashtable buildInCharactersByteValues {
            get {
                return m_buildInCharactersByteValues;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Advances every overlong line by one dot per tick, bouncing between offset 0 and the
        /// overflow width, and repaints only if at least one line could scroll.
        /// </summary>
        private void timScrollTimer_Tick(object sender, EventArgs e) {
            bool ChangesMade = false;
            for (int i = 0; i < Lines.Count; i++) {
                // CreateStrings pads shorter lines to exactly the column count, so only lines that
                // were longer in the text pass this test.
                if (Lines[i].Length > m_DisplayColCount) {
                    ChangesMade = true;
                    // Maximum offset in pixels: a 25-character line on 20 columns with chrWidth 18
                    // gives (25 - 20) * 18 = 90.
                    int w = (Lines[i].Length - m_DisplayColCount) * chrWidth;
                    // Offset grows while Direction is right, which moves the text left on screen;
                    // reaching the maximum flips the direction and records the time so the pause
                    // starts.
                    if ((LineOffsets[i].Offset >= w) && (LineOffsets[i].Direction == ScrollDirection.right)) {
                        LineOffsets[i].Direction = ScrollDirection.left;
                        LineOffsets[i].BounceTime = DateTime.Now;
                    }
                    else if ((LineOffsets[i].Offset <= 0) && (LineOffsets[i].Direction == ScrollDirection.left)) {
                        // A new line starts with offset 0 and direction left, so its first tick
                        // flips it to right and starts a pause before it moves at all.
                        LineOffsets[i].Direction = ScrollDirection.right;
                        LineOffsets[i].BounceTime = DateTime.Now;
                    }
                    // During the pause the offset is left alone; after BouncePause seconds the
                    // line moves one dot per tick.
                    if ((DateTime.Now - LineOffsets[i].BounceTime).TotalSeconds >= BouncePause) {
                        switch (LineOffsets[i].Direction) {
                            case ScrollDirection.left: {
                                    // One dot step: PixelSize.Width plus 1 when DotSpacing is on,
                                    // since Convert.ToInt32(true) is 1; with width 2 the step is
                                    // 3, so the limit of 90 is hit exactly after 30 steps, while
                                    // other limits can be passed by less than one step before the
                                    // flip.
                                    LineOffsets[i].Offset -= (m_PixelSize.Width + Convert.ToInt32(m_DotSpacing));
                                    break;
                                }
                            case ScrollDirection.right: {
                                    LineOffsets[i].Offset += (m_PixelSize.Width + Convert.ToInt32(m_DotSpacing));
                                    break;
                                }
                        }
                    }
                }
            }
            // Also repaints during pauses, whenever any line is longer than the column count.
            if (ChangesMade) {
                Invalidate();
            }
        }

        /// <summary>
        /// Applies m_LineScrolling to the timer; callers set the field first, as the LineScrolling
        /// setter does.
        /// </summary>
        private void ToggleLineScrolling() {
            if (m_LineScrolling) {
                timScrollTimer.Enabled = true;
            }
            else {
                timScrollTimer.Enabled = false;
                // Resetting the offsets puts every line back at its first column while scrolling
                // is off.
                for (int i = 0; i < LineOffsets.Count; i++) {
                    LineOffsets[i].Offset = 0;
                }
            }
        }

        /// <summary>
        /// Minimal glyph set used by LCD_Paint when the space glyph is missing; it builds the
        /// spacing strips first, so the space glyph includes them, but unlike InitializeCharacters
        /// it sets neither chrWidth nor chrHeight.
        /// </summary>
        private void SetInitialCharacters() {
            // Hashtable.Add throws ArgumentException for an existing key, so this runs only when
            // WIDTHSPACE is absent.
            m_buildInCharacters.Add("WIDTHSPACE", CreateChar(new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, new Size(1, 7)));

            // HEIGHTSPACE is built after WIDTHSPACE exists, so its width already includes the
            // width strips: with defaults it is 18 by 3 pixels.
            m_buildInCharacters.Add("HEIGHTSPACE", CreateChar(new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, new Size(5, 1)));

            // The space glyph is 5 dots wide and 7 high, matching the seven row bytes passed for
            // it.
            Size CharSize = new Size(5, 7);

            CreateBuildinChar(" ", new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);
        }

        /// <summary>
        /// Fills the built-in table with the spacing strips and every glyph, then takes the cell
        /// size from the space glyph; the tables must be empty first, because Add throws on a key
        /// that already exists.
        /// </summary>
        private void InitializeCharacters() {
            // WidthSpace and HeigtSpace
            m_buildInCharacters.Add("WIDTHSPACE", CreateChar(new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, new Size(1, 7)));

            // Order matters: CreateChar adds strips only for keys already present, so WIDTHSPACE
            // has no strips, HEIGHTSPACE gets width strips, and the glyphs after it get both.
            m_buildInCharacters.Add("HEIGHTSPACE", CreateChar(new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, new Size(5, 1)));

            Size CharSize = new Size(5, 7);

            CreateBuildinChar(" ", new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar("B", new byte[] {
                0x1E,
                0x11,
                0x11,
                0x1E,
                0x11,
                0x11,
                0x1E
            }, CharSize);

            CreateBuildinChar("C", new byte[] {
                0x0E,
                0x11,
                0x10,
                0x10,
                0x10,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("D", new byte[] {
                0x1C,
                0x12,
                0x11,
                0x11,
                0x11,
                0x12,
                0x1C
            }, CharSize);

            CreateBuildinChar("E", new byte[] {
                0x1F,
                0x10,
                0x10,
                0x1E,
                0x10,
                0x10,
                0x1F
            }, CharSize);

            CreateBuildinChar("F", new byte[] {
                0x1F,
                0x10,
                0x10,
                0x1E,
                0x10,
                0x10,
                0x10
            }, CharSize);

            CreateBuildinChar("G", new byte[] {
                0x0E,
                0x11,
                0x10,
                0x17,
                0x11,
                0x11,
                0x0F
            }, CharSize);

            CreateBuildinChar("a", new byte[] {
                0x00,
                0x00,
                0x0E,
                0x01,
                0x0F,
                0x11,
                0x0F
            }, CharSize);

            CreateBuildinChar("b", new byte[] {
                0x10,
                0x10,
                0x16,
                0x19,
                0x11,
                0x11,
                0x1E
            }, CharSize);

            CreateBuildinChar("d", new byte[] {
                0x01,
                0x01,
                0x0D,
                0x13,
                0x11,
                0x11,
                0x0F
            }, CharSize);

            CreateBuildinChar("e", new byte[] {
                0x00,
                0x00,
                0x0E,
                0x11,
                0x1F,
                0x10,
                0x0E
            }, CharSize);

            CreateBuildinChar("f", new byte[] {
                0x06,
                0x09,
                0x08,
                0x1C,
                0x08,
                0x08,
                0x08
            }, CharSize);

            CreateBuildinChar("g", new byte[] {
                0x0F,
                0x11,
                0x11,
                0x0F,
                0x01,
                0x01,
                0x0E
            }, CharSize);

            CreateBuildinChar("A", new byte[] {
                0x0E,
                0x11,
                0x11,
                0x11,
                0x1F,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("2", new byte[] {
                0x0E,
                0x11,
                0x01,
                0x02,
                0x04,
                0x08,
                0x1F
            }, CharSize);

            CreateBuildinChar("X", new byte[] {
                0x11,
                0x11,
                0x0A,
                0x04,
                0x0A,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("Y", new byte[] {
                0x11,
                0x11,
                0x11,
                0x0A,
                0x04,
                0x04,
                0x04
            }, CharSize);

            CreateBuildinChar("Z", new byte[] {
                0x1F,
                0x01,
                0x02,
                0x04,
                0x08,
                0x10,
                0x1F
            }, CharSize);

            CreateBuildinChar("6", new byte[] {
                        0x06,
                0x08,
                0x10,
                0x1E,
                0x11,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("7", new byte[] {
                        0x1F,
                0x01,
                0x02,
                0x04,
                0x08,
                0x08,
                0x08
            }, CharSize);

            CreateBuildinChar("P", new byte[] {
                0x1E,
                0x11,
                0x11,
                0x1E,
                0x10,
                0x10,
                0x10
            }, CharSize);

            CreateBuildinChar("Q", new byte[] {
                0x0E,
                0x11,
                0x11,
                0x11,
                0x15,
                0x12,
                0x0D
            }, CharSize);

            CreateBuildinChar("R", new byte[] {
                0x1E,
                0x11,
                0x11,
                0x1E,
                0x14,
                0x12,
                0x11
            }, CharSize);

            CreateBuildinChar("S", new byte[] {
                0x0F,
                0x10,
                0x10,
                0x0E,
                0x01,
                0x01,
                0x1E
            }, CharSize);

            CreateBuildinChar("T", new byte[] {
                0x1F,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04
            }, CharSize);


            CreateBuildinChar("U", new byte[] {
                0x11,
                0x11,
                0x11,
                0x11,
                0x11,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("V", new byte[] {
                0x11,
                0x11,
                0x11,
                0x11,
                0x11,
                0x0A,
                0x04
            }, CharSize);

            CreateBuildinChar("W", new byte[] {
                0x11,
                0x11,
                0x11,
                0x15,
                0x15,
                0x15,
                0x0A
            }, CharSize);

            CreateBuildinChar("H", new byte[] {
                0x11,
                0x11,
                0x11,
                0x1F,
                0x11,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("I", new byte[] {
                0x0E,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04,
                0x0E
            }, CharSize);

            CreateBuildinChar("J", new byte[] {
                0x07,
                0x02,
                0x02,
                0x02,
                0x02,
                0x12,
                0x0C
            }, CharSize);

            CreateBuildinChar("K", new byte[] {
                0x11,
                0x12,
                0x14,
                0x18,
                0x14,
                0x12,
                0x11
            }, CharSize);

            CreateBuildinChar("L", new byte[] {
                0x10,
                0x10,
                0x10,
                0x10,
                0x10,
                0x10,
                0x1F
            }, CharSize);

            CreateBuildinChar("M", new byte[] {
                0x11,
                0x1B,
                0x15,
                0x15,
                0x11,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("N", new byte[] {
                0x11,
                0x11,
                0x19,
                0x15,
                0x13,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("O", new byte[] {
                0x0E,
                0x11,
                0x11,
                0x11,
                0x11,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("x", new byte[] {
                0x00,
                0x00,
                0x11,
                0x0A,
                0x04,
                0x0A,
                0x11
            }, CharSize);

            CreateBuildinChar("y", new byte[] {
                0x00,
                0x00,
                0x11,
                0x11,
                0x0F,
                0x01,
                0x0E
            }, CharSize);

            CreateBuildinChar("z", new byte[] {
                0x00,
                0x00,
                0x1F,
                0x02,
                0x04,
                0x08,
                0x1F
            }, CharSize);

            CreateBuildinChar("p", new byte[] {
                0x00,
                0x00,
                0x1E,
                0x11,
                0x1E,
                0x10,
                0x10
            }, CharSize);

            CreateBuildinChar("q", new byte[] {
                0x00,
                0x00,
                0x0D,
                0x13,
                0x0F,
                0x01,
                0x01
            }, CharSize);

            CreateBuildinChar("r", new byte[] {
                0x00,
                0x00,
                0x16,
                0x19,
                0x10,
                0x10,
                0x10
            }, CharSize);

            CreateBuildinChar("s", new byte[] {
                0x00,
                0x00,
                0x0F,
                0x10,
                0x0E,
                0x01,
                0x1E
            }, CharSize);

            CreateBuildinChar("t", new byte[] {
                0x08,
                0x08,
                0x1C,
                0x08,
                0x08,
                0x09,
                0x06
            }, CharSize);

            CreateBuildinChar("u", new byte[] {
                0x00,
                0x00,
                0x11,
                0x11,
                0x11,
                0x13,
                0x0D
            }, CharSize);

            CreateBuildinChar("v", new byte[] {
                0x00,
                0x00,
                0x11,
                0x11,
                0x11,
                0x0A,
                0x04
            }, CharSize);

            CreateBuildinChar("w", new byte[] {
                0x00,
                0x00,
                0x11,
                0x11,
                0x15,
                0x15,
                0x0A
            }, CharSize);

            CreateBuildinChar("h", new byte[] {
                0x10,
                0x10,
                0x16,
                0x19,
                0x11,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("i", new byte[] {
                0x04,
                0x00,
                0x0C,
                0x04,
                0x04,
                0x04,
                0x0E
            }, CharSize);

            CreateBuildinChar("j", new byte[] {
                0x02,
                0x00,
                0x06,
                0x02,
                0x02,
                0x12,
                0x0C
            }, CharSize);

            CreateBuildinChar("k", new byte[] {
                0x10,
                0x10,
                0x12,
                0x14,
                0x18,
                0x14,
                0x12
            }, CharSize);

            CreateBuildinChar("l", new byte[] {
                0x0C,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04,
                0x0E
            }, CharSize);

            CreateBuildinChar("m", new byte[] {
                0x00,
                0x00,
                0x1A,
                0x15,
                0x11,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("n", new byte[] {
                0x00,
                0x00,
                0x16,
                0x19,
                0x11,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("o", new byte[] {
                0x00,
                0x00,
                0x0E,
                0x11,
                0x11,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("c", new byte[] {
                0x00,
                0x00,
                0x0E,
                0x10,
                0x10,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("3", new byte[] {
                0x1F,
                0x02,
                0x04,
                0x02,
                0x01,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("4", new byte[] {
                0x02,
                0x06,
                0x0A,
                0x12,
                0x1F,
                0x02,
                0x02
            }, CharSize);


            CreateBuildinChar("5", new byte[] {
                0x1F,
                0x10,
                0x1E,
                0x01,
                0x01,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("å", new byte[] {
                0x0E,
                0x0A,
                0x0E,
                0x01,
                0x0F,
                0x11,
                0x0F
            }, CharSize);

            CreateBuildinChar("Å", new byte[] {
                0x0E,
                0x0A,
                0x0E,
                0x11,
                0x1F,
                0x11,
                0x11
            }, CharSize);

            CreateBuildinChar("Æ", new byte[] {
                0x0F,
                0x14,
                0x14,
                0x1F,
                0x14,
                0x14,
                0x17
            }, CharSize);

            CreateBuildinChar("æ", new byte[] {
                0x00,
                0x00,
                0x1B,
                0x05,
                0x1F,
                0x14,
                0x1F
            }, CharSize);

            CreateBuildinChar("ø", new byte[] {
                0x00,
                0x00,
                0x0E,
                0x13,
                0x15,
                0x19,
                0x0E
            }, CharSize);

            CreateBuildinChar("Ø", new byte[] {
                0x0E,
                0x13,
                0x15,
                0x15,
                0x15,
                0x19,
                0x0E
            }, CharSize);

            CreateBuildinChar("8", new byte[] {
                0x0E,
                0x11,
                0x11,
                0x0E,
                0x11,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("9", new byte[] {
                0x0E,
                0x11,
                0x11,
                0x0F,
                0x01,
                0x02,
                0x0C
            }, CharSize);

            CreateBuildinChar("0", new byte[] {
                0x0E,
                0x11,
                0x13,
                0x15,
                0x19,
                0x11,
                0x0E
            }, CharSize);

            CreateBuildinChar("1", new byte[] {
                0x04,
                0x0C,
                0x04,
                0x04,
                0x04,
                0x04,
                0x0E
            }, CharSize);

            CreateBuildinChar("{", new byte[] {
                0x04,
                0x08,
                0x08,
                0x10,
                0x08,
                0x08,
                0x04
            }, CharSize);

            CreateBuildinChar("}", new byte[] {
                0x04,
                0x02,
                0x02,
                0x01,
                0x02,
                0x02,
                0x04
            }, CharSize);

            CreateBuildinChar("~", new byte[] {
                0x00,
                0x05,
                0x0A,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar("½", new byte[] {
                0x11,
                0x12,
                0x14,
                0x0B,
                0x11,
                0x02,
                0x03
            }, CharSize);

            CreateBuildinChar("[", new byte[] {
                0x1C,
                0x10,
                0x10,
                0x10,
                0x10,
                0x10,
                0x1C
            }, CharSize);

            CreateBuildinChar("\\", new byte[] {
                0x00,
                0x10,
                0x08,
                0x04,
                0x02,
                0x01,
                0x00
            }, CharSize);

            CreateBuildinChar(";", new byte[] {
                0x00,
                0x0C,
                0x0C,
                0x00,
                0x0C,
                0x04,
                0x08
            }, CharSize);

            CreateBuildinChar("<", new byte[] {
                 0x02,
                0x04,
                0x08,
                0x10,
                0x08,
                0x04,
                0x02
            }, CharSize);

            CreateBuildinChar("=", new byte[] {
                        0x00,
                0x00,
                0x1F,
                0x00,
                0x1F,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar(">", new byte[] {
                        0x08,
                0x04,
                0x02,
                0x01,
                0x02,
                0x04,
                0x08
            }, CharSize);

            CreateBuildinChar("?", new byte[] {
                        0x0E,
                0x11,
                0x01,
                0x02,
                0x04,
                0x00,
                0x04
            }, CharSize);

            CreateBuildinChar("^", new byte[] {
                        0x04,
                0x0A,
                0x11,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar(":", new byte[] {
                        0x00,
                0x0C,
                0x0C,
                0x00,
                0x0C,
                0x0C,
                0x00
            }, CharSize);

            CreateBuildinChar("]", new byte[] {
                        0x07,
                0x01,
                0x01,
                0x01,
                0x01,
                0x01,
                0x07
            }, CharSize);

            CreateBuildinChar("_", new byte[] {
                        0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x1F
            }, CharSize);

            CreateBuildinChar("(", new byte[] {
                        0x02,
                0x04,
                0x08,
                0x08,
                0x08,
                0x04,
                0x02
            }, CharSize);

            CreateBuildinChar(")", new byte[] {
                        0x08,
                0x04,
                0x02,
                0x02,
                0x02,
                0x04,
                0x08
            }, CharSize);

            CreateBuildinChar("+", new byte[] {
                        0x00,
                0x04,
                0x04,
                0x1F,
                0x04,
                0x04,
                0x00
            }, CharSize);

            CreateBuildinChar(",", new byte[] {
                        0x00,
                0x00,
                0x00,
                0x00,
                0x0C,
                0x04,
                0x08
            }, CharSize);

            CreateBuildinChar("-", new byte[] {
                        0x00,
                0x00,
                0x00,
                0x1F,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar(".", new byte[] {
                        0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x0C,
                0x0C
            }, CharSize);

            CreateBuildinChar("/", new byte[] {
                        0x00,
                0x01,
                0x02,
                0x04,
                0x08,
                0x10,
                0x00
            }, CharSize);

            CreateBuildinChar("!", new byte[] {
                        0x04,
                0x04,
                0x04,
                0x04,
                0x00,
                0x00,
                0x04
            }, CharSize);

            CreateBuildinChar("\"", new byte[] {
                        0x0A,
                0x0A,
                0x0A,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar("#", new byte[] {
                        0x0A,
                0x0A,
                0x1F,
                0x0A,
                0x1F,
                0x0A,
                0x0A
            }, CharSize);

            CreateBuildinChar("%", new byte[] {
                        0x18,
                0x19,
                0x02,
                0x04,
                0x08,
                0x13,
                0x03
            }, CharSize);

            CreateBuildinChar("&", new byte[] {
                        0x0C,
                0x12,
                0x14,
                0x08,
                0x15,
                0x12,
                0x0D
            }, CharSize);

            CreateBuildinChar("|", new byte[] {
                        0x04,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04,
                0x04
            }, CharSize);

            CreateBuildinChar("*", new byte[] {
                        0x00,
                0x04,
                0x15,
                0x0E,
                0x15,
                0x04,
                0x00
            }, CharSize);

            CreateBuildinChar("'", new byte[] {
                        0x0C,
                0x04,
                0x08,
                0x00,
                0x00,
                0x00,
                0x00
            }, CharSize);

            CreateBuildinChar("$", new byte[] {
                        0x04,
                0x0F,
                0x14,
                0x0E,
                0x05,
                0x1E,
                0x04
            }, CharSize);

            // All glyphs share the 5 by 7 size and the same strips, so the space glyph's size is
            // every cell's size: with PixelSize 2, Spacing 1 and DotSpacing on it is 18 by 24.
            this.chrHeight = ((Bitmap)this.m_buildInCharacters[" "]).Height;
            this.chrWidth = ((Bitmap)this.m_buildInCharacters[" "]).Width;
        }

        /// <summary>
        /// Registers a built-in glyph and keeps its row bytes under the same key; a duplicate
        /// trigger makes Add throw before either table changes.
        /// </summary>
        private void CreateBuildinChar(string trigger, byte[] chr, Size charSize) {
            m_buildInCharacters.Add(trigger, CreateChar(chr, charSize));
            // Stores the caller's array itself, so later changes to that array alter the stored
            // rows but not the glyph already drawn.
            this.m_buildInCharactersByteValues.Add(trigger, chr);
        }

        /// <summary>
        /// Rebuilds every glyph with the current pixel size, spacing and colors, then repaints;
        /// called by InitializeDisplay and by property setters while DesignUpdate is on.
        /// </summary>
        private void ReCreateCharacters() {
            // Clear buildin chars and bytevalues, releasing the old glyph bitmaps
            foreach (Bitmap Glyph in m_buildInCharacters.Values) Glyph.Dispose();
            // Old bitmaps are disposed before the tables are cleared, since nothing else holds
            // them once they leave the tables.
            foreach (Bitmap Glyph in CustomCharacters.Values) Glyph.Dispose();
            // Clearing first lets InitializeCharacters use Add without hitting existing keys.
            m_buildInCharacters.Clear();
            this.m_buildInCharactersByteValues.Clear();
            CustomCharacters.Clear();

            // Recreate
            InitializeCharacters();
            // The keys are copied first because EditCustomChar writes each key back into
            // m_customCharactersByteValues, and changing a Hashtable while enumerating its own key
            // collection throws InvalidOperationException.
            foreach (string key in new ArrayList(m_customCharactersByteValues.Keys)) {
                byte[] value = (byte[])m_customCharactersByteValues[key];
                EditCustomChar(key, value);
            }

            // Every glyph has changed, so the whole control is repainted.
            Invalidate();
        }

        /// <summary>
        /// Adds or replaces the custom glyph for trigger, stores its rows for later rebuilds and
        /// returns the new bitmap; LCD_Paint looks up one character at a time, so only
        /// single-character triggers are ever drawn.
        /// </summary>
        public Bitmap EditCustomChar(string trigger, byte[] chr) {
            // Custom glyphs are always 5 by 7 dots, whatever the length of chr.
            Size CharSize = new Size(5, 7);

            // A Hashtable indexer returns null for a missing key, so this test separates a new
            // trigger from an existing one.
            if (m_customCharacters[trigger] == null) {
                m_customCharacters.Add(trigger, CreateChar(chr, CharSize));
                this.m_customCharactersByteValues[trigger] = chr;
            }
            else {
                m_customCharacters[trigger] = CreateChar(chr, CharSize);
                this.m_customCharactersByteValues[trigger] = chr;
            }

            // Returns the bitmap now stored in the table, which is also what LCD_Paint will draw.
            return (Bitmap)m_customCharacters[trigger];
        }

        /// <summary>
        /// Draws one glyph: each byte is a row of dots from top to bottom, each bit lights or dims
        /// one dot, and the spacing strips are appended at the right and bottom edges.
        /// </summary>
        private Bitmap CreateChar(byte[] chr, Size charSize) {
            // Calc size of bitmap before we create it
            int intWidth = charSize.Width;
            int intHeight = charSize.Height;

            Size ImageSize;
            // With dot spacing each dot takes PixelSize plus one pixel: 5 columns at width 2 give
            // 5 * 2 + 5 = 15, and 7 rows at height 2 give 21.
            if (m_DotSpacing) {
                ImageSize = new Size((intWidth * m_PixelSize.Width) + intWidth, (intHeight * m_PixelSize.Height) + intHeight);
            }
            else {
                ImageSize = new Size((intWidth * m_PixelSize.Width), (intHeight * m_PixelSize.Height));
            }

            // The width strips are added only once WIDTHSPACE exists: the 15 pixels above grow by
            // 3 * Spacing.Width, giving 18 with defaults.
            if (this.m_buildInCharacters["WIDTHSPACE"] != null) {
                ImageSize.Width += ((Bitmap)this.m_buildInCharacters["WIDTHSPACE"]).Width * this.m_Spacing.Width;
            }

            // The height grows in the same way by HEIGHTSPACE's height times Spacing.Height: 21 +
            // 3 = 24 with defaults.
            if (this.m_buildInCharacters["HEIGHTSPACE"] != null) {
                ImageSize.Height += ((Bitmap)this.m_buildInCharacters["HEIGHTSPACE"]).Height * this.m_Spacing.Height;
            }

            // Create
            Bitmap b = new Bitmap(ImageSize.Width, ImageSize.Height);

            // The graphics object is released with Dispose once all dots and strips are drawn.
            Graphics g = Graphics.FromImage(b);
            // Unlit gaps between dots keep this background color, baked into the bitmap.
            g.Clear(m_BackgroundColor);

            int pixelValue;
            // One pass per row byte, so the number of rows drawn follows chr.Length rather than
            // charSize.Height.
            for (int i = 0; i < chr.Length; i++) {
                // Mask starts at the lowest bit for the rightmost column.
                pixelValue = 1;
                // Columns run from right to left while the mask doubles, so bit 0 maps to the last
                // column and bit 4 to column 0 for a 5-wide glyph: a row value with only its
                // lowest bit set lights only the rightmost dot.
                for (int j = charSize.Width - 1; j >= 0; j--) {
                    // Any nonzero result means the bit for this column is set, so the dot is drawn
                    // lit; otherwise it is drawn dim.
                    if ((chr[i] & pixelValue) > 0) {
                        if (m_DotSpacing) {
                            // j + PixelSize.Width * j gives a pitch of PixelSize plus one, so with
                            // width 2 column 2 starts at x = 6 and the third pixel of each pitch
                            // stays background.
                            g.FillRectangle(
                                _b_ActiveDot,
                                new Rectangle(
                                    new Point(
                                        j + (m_PixelSize.Width * j),
                                        i + (m_PixelSize.Height * i)),
                                    m_PixelSize));
                        }
                        else {
                            g.FillRectangle(
                                _b_ActiveDot,
                                new Rectangle(
                                    new Point(
                                        m_PixelSize.Width * j,
                                        m_PixelSize.Height * i),
                                    m_PixelSize));
                        }
                        // Both branches double the mask, so it moves to the next bit whether the
                        // dot was lit or not.
                        pixelValue *= 2;
                    }
                    else {
                        if (m_DotSpacing) {
                            g.FillRectangle(
                                _b_InActiveDot,
                                new Rectangle(
                                    new Point(
                                        j + (m_PixelSize.Width * j),
                                        i + (m_PixelSize.Height * i)),
                                    m_PixelSize));
                        }
                        else {
                            g.FillRectangle(
                                _b_InActiveDot,
                                new Rectangle(
                                    new Point(
                                        m_PixelSize.Width * j,
                                        m_PixelSize.Height * i),
                                    m_PixelSize));
                        }
                        pixelValue *= 2;
                    }
                }
            }

            // Add border
            if (this.m_buildInCharacters["WIDTHSPACE"] != null) {
                // The strips fill the space reserved at the right edge: 18 - 3 * 1 = 15 with
                // defaults.
                int startingPos = ImageSize.Width - (((Bitmap)this.m_buildInCharacters["WIDTHSPACE"]).Width * this.m_Spacing.Width);
                // One copy of WIDTHSPACE per unit of Spacing.Width, placed side by side.
                for (int i = 0; i < this.m_Spacing.Width; i++) {
                    g.DrawImageUnscaled(
                        (Bitmap)this.m_buildInCharacters["WIDTHSPACE"],
                        new Point(startingPos + (((Bitmap)this.m_buildInCharacters["WIDTHSPACE"]).Width * i), 0));
                }
            }

            if (this.m_buildInCharacters["HEIGHTSPACE"] != null) {
                // The bottom strips start at 24 - 3 = 21 with defaults and are stacked once per
                // unit of Spacing.Height.
                int startingPos = ImageSize.Height - (((Bitmap)this.m_buildInCharacters["HEIGHTSPACE"]).Height * this.m_Spacing.Height);
                for (int i = 0; i < this.m_Spacing.Height; i++) {
                    g.DrawImageUnscaled(
                        (Bitmap)this.m_buildInCharacters["HEIGHTSPACE"],
                        new Point(0, startingPos + (((Bitmap)this.m_buildInCharacters["HEIGHTSPACE"]).Height * i)));
                }
            }

            g.Dispose();

            return b;
        }

        /// <summary>
        /// Splits DisplayText into rows, pads to at least DisplayRowCount rows and each of the
        /// first DisplayRowCount rows to at least DisplayColCount characters, resets all scroll
        /// state and repaints.
        /// </summary>
        private void CreateStrings() {
            // An empty text yields one empty row, which the padding below turns into spaces.
            string[] Rows = m_DisplayText.Split('\n');
            Lines.Clear();
            LineOffsets.Clear();

            // Every row gets a fresh offset of 0 and direction left, so any scroll position is
            // lost whenever the text is rebuilt.
            foreach (string s in Rows) {
                Lines.Add(s);
                LineOffsets.Add(new Scroll(0, ScrollDirection.left));
            }

            // Missing rows are filled with a single space and widened by the next loop.
            for (int i = Lines.Count; i < m_DisplayRowCount; i++) {
                Lines.Add(" ");
                LineOffsets.Add(new Scroll(0, ScrollDirection.left));
            }

            // Rows beyond DisplayRowCount are neither padded nor removed, and LCD_Paint still
            // draws them below the last counted row.
            for (int r = 0; r < m_DisplayRowCount; r++) {
                if (Lines[r].Length < m_DisplayColCount) {
                    for (int i = Lines[r].Length; i < m_DisplayColCount; i++) {
                        Lines[r] += " ";
                    }
                }
            }

            // Every row may have changed, so the whole control is repainted.
            Invalidate();
        }

        /// <summary>
        /// Either resizes the control to fit the rows and columns, or recomputes them from the
        /// current size, then makes sure the offscreen buffer matches DisplayRect.
        /// </summary>
        private void SetSize(bool AutoSize) {
            try {
                // The two extra pixels match the one-pixel x offset LCD_Paint adds before the
                // first column.
                DisplayRect = new Rectangle(0, 0, Width + 2, Height);

                // With cells of 18 by 24, 20 columns and 4 rows give a control of 362 by 96.
                if (AutoSize) {
                    int width = m_DisplayColCount * this.chrWidth;
                    int height = m_DisplayRowCount * this.chrHeight;
                    // Assigning a different Size raises SizeChanged, so LCD_SizeChanged runs
                    // SetSize again; that pass computes the same size, sets DisplayRect and the
                    // buffer from the new dimensions, and goes no further.
                    Size = new Size(width + 2, height);
                }
                else {
                    // Rounds up so a partial cell still counts: a width of 171 with chrWidth 18
                    // gives 9.5, so 10 columns; a height of 150 with chrHeight 24 gives 6.25, so 7
                    // rows.
                    int x = (int)Math.Ceiling(Convert.ToDecimal(this.Size.Width) / Convert.ToDecimal(this.chrWidth));
                    int y = (int)Math.Ceiling(Convert.ToDecimal(this.Size.Height) / Convert.ToDecimal(this.chrHeight));
                    // The fields are written directly, skipping the property setters, so SetSize
                    // is not re-entered; CreateStrings then pads the lines to the new counts.
                    this.m_DisplayColCount = x;
                    this.m_DisplayRowCount = y;
                    this.CreateStrings();
                }

                // The buffer is reused while its size matches, and recreated only when it is
                // missing or differs.
                if (_OffscreenBuffer == null) {
                    _OffscreenBuffer = new Bitmap(DisplayRect.Width, DisplayRect.Height);
                }
                else if (_OffscreenBuffer.Width != DisplayRect.Width || _OffscreenBuffer.Height != DisplayRect.Height) {
                    _OffscreenBuffer.Dispose();
                    _OffscreenBuffer = new Bitmap(DisplayRect.Width, DisplayRect.Height);
                }
            }
            catch {
            }
        }

        #endregion

        #region Event methods

        /// <summary>
        /// Keeps the layout and buffer in step with every resize, including one caused by SetSize
        /// itself.
        /// </summary>
        private void LCD_SizeChanged(object sender, EventArgs e) {
            SetSize(m_AutoSizeDisplay);
        }

        #endregion

        /// <summary>
        /// Composes all rows into the offscreen buffer and copies it to the screen in one draw.
        /// </summary>
        private void LCD_Paint(object sender, PaintEventArgs e) {
            // Nothing is drawn until SetSize has created the buffer, so before that the control
            // shows only its default background.
            if (_OffscreenBuffer == null) {
                return;
            }

            // Guards against a zero or negative size in DisplayRect, for which no rows are drawn.
            if ((DisplayRect.Width <= 0) || (DisplayRect.Height <= 0)) {
                return;
            }

            // The buffer is cleared to the background color each time, so characters scrolled out
            // of a cell leave nothing behind.
            Graphics _Screen = Graphics.FromImage(_OffscreenBuffer);
            _Screen.Clear(m_BackgroundColor);

            Bitmap bmp = null;
            int Row = 0;
            int charPos;

            // Every line is drawn, including those beyond DisplayRowCount; anything past the
            // buffer's edge is clipped.
            foreach (string s in Lines) {
                for (charPos = 0; charPos < s.Length; charPos++) {
                    // The lookup key is the single character as a string, so custom triggers
                    // longer than one character never match here.
                    if (this._UseCustomChars) {
                        bmp = (Bitmap)this.m_customCharacters[s[charPos].ToString()];
                    }

                    // Falls back to the built-in glyph when custom glyphs are off or none exists
                    // for this character.
                    if ((bmp == null) || (!this._UseCustomChars)) {
                        bmp = (Bitmap)this.m_buildInCharacters[s[charPos].ToString()];
                    }

                    // Characters with no glyph at all are drawn as a space.
                    if (bmp == null) {
                        bmp = (Bitmap)this.m_buildInCharacters[" "];
                    }

                    // construct null bitmap
                    if (bmp == null) {
                        // Builds a minimal glyph set when even the space is missing, so a glyph is
                        // always drawn.
                        this.SetInitialCharacters();
                        bmp = (Bitmap)this.m_buildInCharacters[" "];
                    }

                    // Cell position: 1 pixel in, minus the row's scroll offset; column 3 at offset
                    // 6 with chrWidth 18 lands at x = 3 * 18 + 1 - 6 = 49, and rows start at y =
                    // Row * chrHeight + 1.
                    _Screen.DrawImageUnscaled(
                        bmp,
                        new Point(charPos * chrWidth + 1 - LineOffsets[Row].Offset,
                        Row * chrHeight + 1));
                }
                Row++;
            }

            _Screen.Dispose();

            // The finished frame replaces the screen contents in one call, which together with
            // DoubleBuffered avoids flicker.
            e.Graphics.DrawImageUnscaled(_OffscreenBuffer, 0, 0);
        }

        /// <summary>
        /// Updates the characters...
        /// </summary>
        public void RefreshDisplay() {
            // Re-splits DisplayText, so any scroll offsets are reset to 0.
            this.CreateStrings();
        }

        /// <summary>
        /// Use InitializeDisplay() when DesignUpdate = false and after design is completed
        /// </summary>
        public void InitializeDisplay() {
            // Recreate chars
            ReCreateCharacters();

            // Must come after the glyph rebuild, because SetSize needs the nonzero cell size that
            // InitializeCharacters sets.
            SetSize(m_AutoSizeDisplay);
            RefreshDisplay();
            // From now on, glyph-affecting properties rebuild immediately, as if DesignUpdate had
            // been set to true.
            m_AutoInitialize = true;
        }
    }
}
