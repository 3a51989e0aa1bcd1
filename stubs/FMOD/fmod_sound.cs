// Stand-in for the FMOD audio engine's Sound (see fmod_system.cs). No sound is played: the whole
// file is decoded at creation to 16-bit PCM held in memory, WAV by its RIFF chunks and MPEG layer
// 1/2/3 (.mp1, .mp2, .mp3) through NLayer.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FMOD
{
    public class Sound
    {
        /// <summary>
        /// OK once a file is decoded; a sound never created or already released answers an
        /// invalid handle, and the CD drive sound answers that there is no disc.
        /// </summary>
        internal RESULT m_Result = RESULT.ERR_INVALID_HANDLE;
        /// <summary>Interleaved 16-bit signed little-endian samples.</summary>
        internal byte[] m_Data;
        internal int m_Channels;
        internal int m_Rate;
        internal long m_Frames;
        private SOUND_TYPE m_Type = SOUND_TYPE.UNKNOWN;
        private long m_ReadPos = 0;

        internal RESULT Open(string name)
        {
            if (!File.Exists(name))
            {
                return RESULT.ERR_FILE_NOTFOUND;
            }
            string ext = Path.GetExtension(name).ToLower();
            try
            {
                using (FileStream fs = File.OpenRead(name))
                {
                    byte[] head = new byte[4];
                    if (fs.Read(head, 0, 4) == 4 && head[0] == 'R' && head[1] == 'I' && head[2] == 'F' && head[3] == 'F')
                    {
                        m_Type = SOUND_TYPE.WAV;
                        ReadWav(new BinaryReader(fs));
                    }
                    else if (ext == ".mp3" || ext == ".mp2" || ext == ".mp1")
                    {
                        m_Type = SOUND_TYPE.MPEG;
                        fs.Position = 0;
                        ReadMpeg(fs);
                    }
                }
            }
            catch (Exception)
            {
                m_Data = null;
            }
            // A file that is neither RIFF nor named .mp1, .mp2 or .mp3, such as an Ogg Vorbis
            // file, ends here with ERR_FORMAT in this stub, whereas FMOD opens many more formats.
            if (m_Data == null || m_Data.Length == 0 || m_Channels < 1 || m_Rate < 1)
            {
                m_Data = null;
                return RESULT.ERR_FORMAT;
            }
            m_Frames = m_Data.Length / (2 * m_Channels);
            m_Result = RESULT.OK;
            return RESULT.OK;
        }

        /// <summary>
        /// PCM (tag 1) of 8, 16, 24 or 32 bits and 32-bit float (tag 3), also inside
        /// WAVE_FORMAT_EXTENSIBLE. Anything else leaves m_Data null.
        /// </summary>
        private void ReadWav(BinaryReader br)
        {
            br.ReadInt32();
            if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "WAVE")
            {
                return;
            }
            int tag = 0, bits = 0;
            Stream s = br.BaseStream;
            while (s.Position + 8 <= s.Length)
            {
                string id = Encoding.ASCII.GetString(br.ReadBytes(4));
                long size = br.ReadUInt32();
                long next = s.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    tag = br.ReadUInt16();
                    m_Channels = br.ReadUInt16();
                    m_Rate = br.ReadInt32();
                    br.ReadBytes(6);
                    bits = br.ReadUInt16();
                    if (tag == 0xFFFE && size >= 26)
                    {
                        br.ReadBytes(8);
                        tag = br.ReadUInt16();
                    }
                }
                else if (id == "data" && tag != 0)
                {
                    int bps = bits / 8;
                    byte[] raw = br.ReadBytes((int)Math.Min(size, s.Length - s.Position));
                    int count = raw.Length / bps;
                    m_Data = new byte[count * 2];
                    for (int i = 0; i < count; i++)
                    {
                        int o = i * bps;
                        int v;
                        if (tag == 3 && bits == 32)
                        {
                            v = (int)Math.Round(Math.Max(-1f, Math.Min(1f, BitConverter.ToSingle(raw, o))) * 32767);
                        }
                        else if (tag == 1 && bits == 8)
                        {
                            v = (raw[o] - 128) << 8;
                        }
                        else if (tag == 1 && (bits == 16 || bits == 24 || bits == 32))
                        {
                            v = (short)(raw[o + bps - 2] | (raw[o + bps - 1] << 8));
                        }
                        else
                        {
                            m_Data = null;
                            return;
                        }
                        m_Data[i * 2] = (byte)v;
                        m_Data[i * 2 + 1] = (byte)(v >> 8);
                    }
                    return;
                }
                s.Position = next;
            }
        }

        private void ReadMpeg(Stream fs)
        {
            using (NLayer.MpegFile mpeg = new NLayer.MpegFile(fs))
            {
                m_Channels = mpeg.Channels;
                m_Rate = mpeg.SampleRate;
                MemoryStream pcm = new MemoryStream();
                byte[] buf = new byte[65536];
                int n;
                while ((n = mpeg.ReadSamplesInt16(buf, 0, buf.Length)) > 0)
                {
                    pcm.Write(buf, 0, n);
                }
                m_Data = pcm.ToArray();
            }
        }

        /// <summary>
        /// Sample i (interleaved index) as -1..1.
        /// </summary>
        internal float Sample(long i)
        {
            return (short)(m_Data[i * 2] | (m_Data[i * 2 + 1] << 8)) / 32768f;
        }

        public RESULT release()
        {
            m_Data = null;
            m_Result = RESULT.ERR_INVALID_HANDLE;
            return RESULT.OK;
        }

        public RESULT getLength(ref uint length, TIMEUNIT lengthtype)
        {
            if (m_Result != RESULT.OK)
            {
                return m_Result;
            }
            switch (lengthtype)
            {
                case TIMEUNIT.MS: length = (uint)(m_Frames * 1000 / m_Rate); return RESULT.OK;
                case TIMEUNIT.PCM: length = (uint)m_Frames; return RESULT.OK;
            }
            // Any unit other than MS and PCM, RAWBYTES included, gives ERR_INVALID_PARAM in this
            // stub, whereas FMOD also reports the length in raw bytes.
            return RESULT.ERR_INVALID_PARAM;
        }

        /// <summary>
        /// Only the CD drive sound would have subsounds (its tracks); without a disc the subsound
        /// comes back null.
        /// </summary>
        public RESULT getSubSound(int index, ref Sound subsound)
        {
            subsound = null;
            return m_Result == RESULT.OK ? RESULT.ERR_INVALID_PARAM : m_Result;
        }

        public RESULT getFormat(ref SOUND_TYPE type, ref SOUND_FORMAT format, ref int channels, ref int bits)
        {
            if (m_Result != RESULT.OK)
            {
                return m_Result;
            }
            type = m_Type;
            // This stub always reports PCM16 and 16 bits, whatever the file held, whereas FMOD
            // reports the sound's own format, such as PCM8 with 8 bits for an 8-bit WAV.
            format = SOUND_FORMAT.PCM16;
            channels = m_Channels;
            bits = 16;
            return RESULT.OK;
        }

        /// <summary>
        /// Copies up to lenbytes of the decoded PCM from the read position on and advances it.
        /// </summary>
        public RESULT readData(IntPtr buffer, uint lenbytes, ref uint read)
        {
            if (m_Result != RESULT.OK)
            {
                return m_Result;
            }
            int n = (int)Math.Min(lenbytes, m_Data.Length - m_ReadPos);
            read = (uint)n;
            if (n == 0)
            {
                return RESULT.ERR_FILE_EOF;
            }
            Marshal.Copy(m_Data, (int)m_ReadPos, buffer, n);
            m_ReadPos += n;
            return RESULT.OK;
        }
    }
}
