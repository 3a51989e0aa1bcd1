// Stand-in for the FMOD audio engine's Channel (see fmod_system.cs). No sound is played: the
// channel's position runs on a real-time clock while it is not paused, and it stops at the end of
// its sound. A channel that was stopped, whose sound was released, or that the system freed after
// its end (System.update) answers ERR_INVALID_HANDLE and leaves the out values as they were.
using System;
using System.Diagnostics;

namespace FMOD
{
    public class Channel
    {
        private Sound m_Sound;
        private Stopwatch m_Clock = new Stopwatch();
        private long m_StartFrame = 0;
        private bool m_Paused;
        private bool m_Stopped = false;
        private float m_Volume = 1f;

        internal Channel(Sound sound, bool paused)
        {
            m_Sound = sound;
            m_Paused = paused;
            if (!paused)
            {
                m_Clock.Start();
            }
        }

        internal bool IsLive()
        {
            return !m_Stopped && m_Sound.m_Data != null;
        }

        /// <summary>
        /// The current position in sample frames; it holds at the end of the sound.
        /// </summary>
        private long Frame()
        {
            return Math.Min(m_Sound.m_Frames, m_StartFrame + (long)(m_Clock.Elapsed.TotalSeconds * m_Sound.m_Rate));
        }

        internal bool Ended()
        {
            return IsLive() && Frame() >= m_Sound.m_Frames;
        }

        /// <summary>
        /// Adds the numvalues samples before the current position, resampled to mixrate and scaled
        /// by the volume, to wave. A paused or finished channel adds nothing.
        /// </summary>
        internal void Mix(float[] wave, int numvalues, int channeloffset, int mixrate)
        {
            if (!IsLive() || m_Paused || Ended())
            {
                return;
            }
            double step = (double)m_Sound.m_Rate / mixrate;
            double start = Frame() - numvalues * step;
            int ch = Math.Min(channeloffset, m_Sound.m_Channels - 1);
            for (int k = 0; k < numvalues; k++)
            {
                long f = (long)Math.Floor(start + k * step);
                if (f >= 0 && f < m_Sound.m_Frames)
                {
                    wave[k] += m_Sound.Sample(f * m_Sound.m_Channels + ch) * m_Volume;
                }
            }
        }

        public RESULT stop()
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            m_Stopped = true;
            m_Clock.Stop();
            return RESULT.OK;
        }

        public RESULT setPaused(bool paused)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            if (paused && !m_Paused)
            {
                m_StartFrame = Frame();
                m_Clock.Reset();
            }
            else if (!paused && m_Paused)
            {
                m_Clock.Start();
            }
            m_Paused = paused;
            return RESULT.OK;
        }

        public RESULT getPaused(ref bool paused)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            paused = m_Paused;
            return RESULT.OK;
        }

        /// <summary>
        /// A paused channel is still playing; one at the end of its sound is not.
        /// </summary>
        public RESULT isPlaying(ref bool isplaying)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            isplaying = !Ended();
            return RESULT.OK;
        }

        public RESULT setVolume(float volume)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            m_Volume = Math.Max(0f, Math.Min(1f, volume));
            return RESULT.OK;
        }

        public RESULT getVolume(ref float volume)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            volume = m_Volume;
            return RESULT.OK;
        }

        public RESULT setPosition(uint position, TIMEUNIT postype)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            long frame;
            switch (postype)
            {
                case TIMEUNIT.MS: frame = (long)position * m_Sound.m_Rate / 1000; break;
                case TIMEUNIT.PCM: frame = position; break;
                default: return RESULT.ERR_INVALID_PARAM;
            }
            m_StartFrame = Math.Min(frame, m_Sound.m_Frames);
            if (m_Paused)
            {
                m_Clock.Reset();
            }
            else
            {
                m_Clock.Restart();
            }
            return RESULT.OK;
        }

        /// <summary>
        /// At the end of the sound (until System.update frees the channel) this is the sound's
        /// length, which is how the player's tick sees that a track is over.
        /// </summary>
        public RESULT getPosition(ref uint position, TIMEUNIT postype)
        {
            if (!IsLive())
            {
                return RESULT.ERR_INVALID_HANDLE;
            }
            switch (postype)
            {
                case TIMEUNIT.MS: position = (uint)(Frame() * 1000 / m_Sound.m_Rate); return RESULT.OK;
                case TIMEUNIT.PCM: position = (uint)Frame(); return RESULT.OK;
            }
            return RESULT.ERR_INVALID_PARAM;
        }
    }
}
