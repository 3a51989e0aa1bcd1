/*
 * Managed declarations for FMOD interop: callback delegate signatures through which the native
 * library calls into managed code, structs shaped for marshaling, and enums whose numeric values
 * are the codes passed to the native side. Each DSP_* parameter enum numbers one built-in effect's
 * parameters from zero, so a value only has meaning together with its DSP_TYPE. Because these
 * values cross into native code, renumbering or reordering a member changes what the library
 * receives.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace FMOD
{
    /// <summary>
    /// Native code passes the raw channel handle, not a managed wrapper, and uses the returned
    /// float for the given distance. As with every delegate here, an instance handed to native code
    /// must stay referenced from managed code for as long as it may be called, or the garbage
    /// collector can reclaim it.
    /// </summary>
    public delegate float CB_3D_ROLLOFFCALLBACK(IntPtr channelraw, float distance);

    /// <summary>
    /// Each ByValArray field is marshaled inline as exactly 100 ints, so the native struct has a
    /// fixed size of 301 ints: numtracks, then the min, sec and frame blocks.
    /// </summary>
    public struct CDTOC
    {
        public int numtracks;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public int[] min;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public int[] sec;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public int[] frame;
    }

    public enum CHANNELINDEX
    {
        FREE = -1,
        REUSE = -2
    }

    public delegate RESULT CHANNEL_CALLBACK(IntPtr channelraw, CHANNEL_CALLBACKTYPE type, int command, uint commanddata1, uint commanddata2);

    /// <summary>
    /// MAX equals the count of real callback kinds (three); DELAYTYPE, DSP_FFT_WINDOW and
    /// DSP_RESAMPLER follow the same pattern.
    /// </summary>
    public enum CHANNEL_CALLBACKTYPE
    {
        END = 0,
        VIRTUALVOICE = 1,
        SYNCPOINT = 2,
        MAX = 3
    }

    public enum DELAYTYPE
    {
        END_MS = 0,
        DSPCLOCK_START = 1,
        DSPCLOCK_END = 2,
        MAX = 3
    }

    public enum DSP_CHORUS
    {
        DRYMIX = 0,
        WETMIX1 = 1,
        WETMIX2 = 2,
        WETMIX3 = 3,
        DELAY = 4,
        RATE = 5,
        DEPTH = 6,
        FEEDBACK = 7
    }

    public enum DSP_COMPRESSOR
    {
        THRESHOLD = 0,
        ATTACK = 1,
        RELEASE = 2,
        GAINMAKEUP = 3
    }

    public delegate RESULT DSP_CREATECALLBACK(ref DSP_STATE dsp_state);

    public delegate RESULT DSP_DIALOGCALLBACK(ref DSP_STATE dsp_state, IntPtr hwnd, bool show);

    public enum DSP_DISTORTION
    {
        LEVEL = 0
    }

    public enum DSP_ECHO
    {
        /// <summary>
        /// DELAY is 0 here but 4 in DSP_CHORUS, because indices are numbered per effect, so a
        /// member must be used with its own effect.
        /// </summary>
        DELAY = 0,
        DECAYRATIO = 1,
        MAXCHANNELS = 2,
        DRYMIX = 3,
        WETMIX = 4
    }

    public enum DSP_FFT_WINDOW
    {
        RECT = 0,
        TRIANGLE = 1,
        HAMMING = 2,
        HANNING = 3,
        BLACKMAN = 4,
        BLACKMANHARRIS = 5,
        MAX = 6
    }

    public enum DSP_FLANGE
    {
        DRYMIX = 0,
        WETMIX = 1,
        DEPTH = 2,
        RATE = 3
    }

    /// <summary>
    /// valuestr is a StringBuilder, so the marshaler passes a writable character buffer that the
    /// callback can fill. val is ref, so the value written goes back to the caller.
    /// </summary>
    public delegate RESULT DSP_GETPARAMCALLBACK(ref DSP_STATE dsp_state, int index, ref float val, StringBuilder valuestr);

    public enum DSP_HIGHPASS
    {
        CUTOFF = 0,
        RESONANCE = 1
    }

    public enum DSP_ITECHO
    {
        WETDRYMIX = 0,
        FEEDBACK = 1,
        LEFTDELAY = 2,
        RIGHTDELAY = 3,
        PANDELAY = 4
    }

    public enum DSP_ITLOWPASS
    {
        CUTOFF = 0,
        RESONANCE = 1
    }

    public enum DSP_LOWPASS
    {
        CUTOFF = 0,
        RESONANCE = 1
    }

    public enum DSP_NORMALIZE
    {
        FADETIME = 0,
        THRESHHOLD = 1,
        MAXAMP = 2
    }

    public enum DSP_OSCILLATOR
    {
        TYPE = 0,
        RATE = 1
    }

    public enum DSP_PARAMEQ
    {
        CENTER = 0,
        BANDWIDTH = 1,
        GAIN = 2
    }

    public struct DSP_PARAMETERDESC
    {
        public float min;
        public float max;
        public float defaultval;
        public string name;
        public string label;
        public string description;
    }

    public enum DSP_PITCHSHIFT
    {
        PITCH = 0,
        FFTSIZE = 1,
        OVERLAP = 2,
        MAXCHANNELS = 3
    }

    /// <summary>
    /// The buffers arrive as raw pointers, so managed code reads or writes them through Marshal or
    /// unsafe code, and nothing in this signature bounds that access.
    /// </summary>
    public delegate RESULT DSP_READCALLBACK(ref DSP_STATE dsp_state, IntPtr inbuffer, IntPtr outbuffer, uint length, int inchannels, int outchannels);

    public delegate RESULT DSP_RELEASECALLBACK(ref DSP_STATE dsp_state);

    public enum DSP_RESAMPLER
    {
        NOINTERP = 0,
        LINEAR = 1,
        CUBIC = 2,
        SPLINE = 3,
        MAX = 4
    }

    public delegate RESULT DSP_RESETCALLBACK(ref DSP_STATE dsp_state);

    public enum DSP_REVERB
    {
        ROOMSIZE = 0,
        DAMP = 1,
        WETMIX = 2,
        DRYMIX = 3,
        WIDTH = 4,
        MODE = 5
    }

    public delegate RESULT DSP_SETPARAMCALLBACK(ref DSP_STATE dsp_state, int index, float val);

    public delegate RESULT DSP_SETPOSITIONCALLBACK(ref DSP_STATE dsp_state, uint seeklen);

    public enum DSP_SFXREVERB
    {
        DRYLEVEL = 0,
        ROOM = 1,
        ROOMHF = 2,
        ROOMROLLOFFFACTOR = 3,
        DECAYTIME = 4,
        DECAYHFRATIO = 5,
        REFLECTIONSLEVEL = 6,
        REFLECTIONSDELAY = 7,
        REVERBLEVEL = 8,
        REVERBDELAY = 9,
        DIFFUSION = 10,
        DENSITY = 11,
        HFREFERENCE = 12
    }

    /// <summary>
    /// Passed by ref to each DSP callback, so a callback can update the state it receives. instance
    /// and plugindata are opaque native pointers.
    /// </summary>
    public struct DSP_STATE
    {
        public IntPtr instance;
        public IntPtr plugindata;
        public ushort speakermask;
    }

    public enum DSP_TYPE
    {
        UNKNOWN = 0,
        MIXER = 1,
        OSCILLATOR = 2,
        LOWPASS = 3,
        ITLOWPASS = 4,
        HIGHPASS = 5,
        ECHO = 6,
        FLANGE = 7,
        DISTORTION = 8,
        NORMALIZE = 9,
        PARAMEQ = 10,
        PITCHSHIFT = 11,
        CHORUS = 12,
        REVERB = 13,
        VSTPLUGIN = 14,
        WINAMPPLUGIN = 15,
        ITECHO = 16,
        COMPRESSOR = 17,
        SFXREVERB = 18,
        LOWPASS_SIMPLE = 19
    }

    public delegate RESULT FILE_CLOSECALLBACK(IntPtr handle, IntPtr userdata);

    /// <summary>
    /// filesize, handle and userdata are ref, so values the callback assigns flow back to the
    /// native caller.
    /// </summary>
    public delegate RESULT FILE_OPENCALLBACK(string name, int unicode, ref uint filesize, ref IntPtr handle, ref IntPtr userdata);

    /// <summary>
    /// bytesread is ref so the callback can report how many bytes it placed in buffer.
    /// </summary>
    public delegate RESULT FILE_READCALLBACK(IntPtr handle, IntPtr buffer, uint sizebytes, ref uint bytesread, IntPtr userdata);

    public delegate RESULT FILE_SEEKCALLBACK(IntPtr handle, int pos, IntPtr userdata);
}
