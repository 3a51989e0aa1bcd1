// Stand-in for the FMOD audio engine (the native fmodex library and its C# wrapper), written from
// the calls the jukebox makes. No sound is played: this host has no sound device. Files are decoded
// to PCM in memory (fmod_sound.cs), channels keep their position on a real-time clock
// (fmod_channel.cs), and the spectrum and wave data are computed from what the playing channels
// would mix at that moment.
using System;
using System.Collections.Generic;

namespace FMOD
{
    public enum RESULT
    {
        OK,
        ERR_CDDA_NODISC,
        ERR_FILE_EOF,
        ERR_FILE_NOTFOUND,
        ERR_FORMAT,
        ERR_INVALID_HANDLE,
        ERR_INVALID_PARAM
    }

    public class Error
    {
        public static string String(RESULT errcode)
        {
            switch (errcode)
            {
                case RESULT.OK: return "No errors.";
                case RESULT.ERR_CDDA_NODISC: return "No disc is in the CD drive.";
                case RESULT.ERR_FILE_EOF: return "End of file reached while reading data.";
                case RESULT.ERR_FILE_NOTFOUND: return "File not found.";
                case RESULT.ERR_FORMAT: return "Unsupported file or audio format.";
                case RESULT.ERR_INVALID_HANDLE: return "An invalid object handle was used.";
                case RESULT.ERR_INVALID_PARAM: return "An invalid parameter was passed to this function.";
            }
            return "Unknown error.";
        }
    }

    public class VERSION
    {
        public const uint number = 0x00010000;
    }

    [Flags]
    public enum INITFLAG
    {
        NORMAL = 0
    }

    [Flags]
    public enum TIMEUNIT
    {
        MS = 1,
        PCM = 2,
        RAWBYTES = 8
    }

    [Flags]
    public enum MODE
    {
        _2D = 0x8,
        CREATESTREAM = 0x80,
        SOFTWARE = 0x40,
        OPENONLY = 0x100
    }

    public enum SOUND_FORMAT
    {
        NONE,
        PCM16
    }

    public enum SOUND_TYPE
    {
        UNKNOWN,
        WAV,
        MPEG
    }

    public class Factory
    {
        public static RESULT System_Create(ref System system)
        {
            system = new System();
            return RESULT.OK;
        }
    }

    /// <summary>
    /// The mixer: a fixed 44.1 kHz stereo 16-bit output, made of the channels it started.
    /// </summary>
    public class System
    {
        private const int MIXRATE = 44100;
        private const int OUTCHANNELS = 2;
        private List<Channel> m_Channels = new List<Channel>();

        public RESULT getVersion(ref uint version)
        {
            version = VERSION.number;
            return RESULT.OK;
        }

        public RESULT init(int maxchannels, INITFLAG flags, IntPtr extradriverdata)
        {
            return RESULT.OK;
        }

        public RESULT setStreamBufferSize(int filebuffersize, TIMEUNIT filebuffersizetype)
        {
            return RESULT.OK;
        }

        public RESULT close()
        {
            foreach (Channel c in m_Channels)
            {
                c.stop();
            }
            m_Channels.Clear();
            return RESULT.OK;
        }

        public RESULT release()
        {
            return close();
        }

        public RESULT createStream(string name, MODE mode, ref Sound sound)
        {
            return createSound(name, mode, ref sound);
        }

        /// <summary>
        /// A drive name ("D:", as the CD code passes it) gives a drive sound without a disc; a file
        /// is decoded whole. On other failures the sound is left as it was.
        /// </summary>
        public RESULT createSound(string name, MODE mode, ref Sound sound)
        {
            if (name.Length == 2 && name[1] == ':')
            {
                sound = new Sound();
                sound.m_Result = RESULT.ERR_CDDA_NODISC;
                return RESULT.ERR_CDDA_NODISC;
            }
            Sound s = new Sound();
            RESULT result = s.Open(name);
            if (result == RESULT.OK)
            {
                sound = s;
            }
            return result;
        }

        public RESULT playSound(CHANNELINDEX channelid, Sound sound, bool paused, ref Channel channel)
        {
            if (sound == null)
            {
                return RESULT.ERR_INVALID_PARAM;
            }
            if (sound.m_Result != RESULT.OK)
            {
                return sound.m_Result;
            }
            channel = new Channel(sound, paused);
            m_Channels.Add(channel);
            return RESULT.OK;
        }

        /// <summary>
        /// Channels that reached the end of their sound are freed here, as are stopped ones.
        /// </summary>
        public RESULT update()
        {
            for (int i = m_Channels.Count - 1; i >= 0; i--)
            {
                if (m_Channels[i].Ended())
                {
                    m_Channels[i].stop();
                }
                if (!m_Channels[i].IsLive())
                {
                    m_Channels.RemoveAt(i);
                }
            }
            return RESULT.OK;
        }

        public RESULT getSoftwareFormat(ref int samplerate, ref SOUND_FORMAT format, ref int numoutputchannels, ref int maxinputchannels, ref DSP_RESAMPLER resamplemethod, ref int bits)
        {
            samplerate = MIXRATE;
            format = SOUND_FORMAT.PCM16;
            numoutputchannels = OUTCHANNELS;
            maxinputchannels = OUTCHANNELS;
            resamplemethod = DSP_RESAMPLER.LINEAR;
            bits = 16;
            return RESULT.OK;
        }

        /// <summary>
        /// The latest numvalues samples (-1..1) of output channel channeloffset, oldest first.
        /// </summary>
        public RESULT getWaveData(float[] wavearray, int numvalues, int channeloffset)
        {
            Array.Clear(wavearray, 0, numvalues);
            foreach (Channel c in m_Channels)
            {
                c.Mix(wavearray, numvalues, channeloffset, MIXRATE);
            }
            return RESULT.OK;
        }

        /// <summary>
        /// Magnitudes of the bins 0..numvalues-1 of an FFT over the latest 2 * numvalues samples (bin
        /// i is at i * 44100 / (2 * numvalues) Hz). A full-scale sine gives about 1 in its bin.
        /// </summary>
        public RESULT getSpectrum(float[] spectrumarray, int numvalues, int channeloffset, DSP_FFT_WINDOW windowtype)
        {
            int n = 1;
            while (n < numvalues * 2)
            {
                n *= 2;
            }
            float[] wave = new float[n];
            getWaveData(wave, n, channeloffset);

            double[] re = new double[n];
            double[] im = new double[n];
            double wsum = 0;
            for (int i = 0; i < n; i++)
            {
                double x = (double)i / (n - 1);
                double w;
                switch (windowtype)
                {
                    case DSP_FFT_WINDOW.TRIANGLE: w = 1 - Math.Abs(2 * x - 1); break;
                    case DSP_FFT_WINDOW.HAMMING: w = 0.54 - 0.46 * Math.Cos(2 * Math.PI * x); break;
                    case DSP_FFT_WINDOW.HANNING: w = 0.5 - 0.5 * Math.Cos(2 * Math.PI * x); break;
                    case DSP_FFT_WINDOW.BLACKMAN: w = 0.42 - 0.5 * Math.Cos(2 * Math.PI * x) + 0.08 * Math.Cos(4 * Math.PI * x); break;
                    case DSP_FFT_WINDOW.BLACKMANHARRIS: w = 0.35875 - 0.48829 * Math.Cos(2 * Math.PI * x) + 0.14128 * Math.Cos(4 * Math.PI * x) - 0.01168 * Math.Cos(6 * Math.PI * x); break;
                    default: w = 1; break;
                }
                re[i] = wave[i] * w;
                wsum += w;
            }
            FFT(re, im);
            for (int i = 0; i < numvalues; i++)
            {
                spectrumarray[i] = (float)(2 * Math.Sqrt(re[i] * re[i] + im[i] * im[i]) / wsum);
            }
            return RESULT.OK;
        }

        /// <summary>
        /// In-place radix-2 FFT; the length is a power of two.
        /// </summary>
        private static void FFT(double[] re, double[] im)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double ang = -2 * Math.PI / len;
                double wr = Math.Cos(ang), wi = Math.Sin(ang);
                for (int i = 0; i < n; i += len)
                {
                    double cr = 1, ci = 0;
                    for (int k = 0; k < len / 2; k++)
                    {
                        int a = i + k, b = i + k + len / 2;
                        double tr = re[b] * cr - im[b] * ci;
                        double ti = re[b] * ci + im[b] * cr;
                        re[b] = re[a] - tr; im[b] = im[a] - ti;
                        re[a] += tr; im[a] += ti;
                        double nr = cr * wr - ci * wi;
                        ci = cr * wi + ci * wr;
                        cr = nr;
                    }
                }
            }
        }
    }
}
